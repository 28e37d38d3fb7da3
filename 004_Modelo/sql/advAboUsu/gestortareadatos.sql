-- advAboUsu: the own data of a task (idTarea = gestortarea.id) that is no client or case action: description, assignee, done flag and notes.
CREATE TABLE [dbo].[gestortareadatos] (
    [idTarea] int NOT NULL,
    [subusu] int NULL,
    [descripcion] nvarchar(max) NULL,
    [realizada] bit NULL,
    [fechaRealizada] datetime NULL,
    [notas] nvarchar(max) NULL,
    [notas2] nvarchar(max) NULL,
    [notas3] nvarchar(max) NULL,
    [notas4] nvarchar(max) NULL,
    [notas5] nvarchar(max) NULL,
    [notas6] nvarchar(max) NULL,
    CONSTRAINT [PK_gestortareadatos] PRIMARY KEY CLUSTERED ([idTarea] ASC)
)
GO
