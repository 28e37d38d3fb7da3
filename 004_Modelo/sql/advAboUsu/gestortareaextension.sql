-- advAboUsu: the extra data of each task manager task (idTarea is gestortarea.id), one value (dato) per column name (columna).
CREATE TABLE [dbo].[gestortareaextension] (
    [idTarea] int NOT NULL,
    [columna] nvarchar(255) NOT NULL,
    [dato] nvarchar(255) NULL,
    CONSTRAINT [PK_gestortareaextension] PRIMARY KEY CLUSTERED ([idTarea] ASC, [columna] ASC)
)
GO
