-- advAboUsu: a user's text style (bold, italic, font, alignment, colours) for a task (idTarea) or a whole list (idLista); id is the identity.
CREATE TABLE [dbo].[gestortareaestilo] (
    [id] int IDENTITY(1,1) NOT NULL,
    [usuario] int NOT NULL,
    [idTarea] int NULL,
    [idLista] int NULL,
    [columna] nvarchar(255) NULL,
    [negrita] bit NULL,
    [cursiva] bit NULL,
    [subrayado] bit NULL,
    [fuente] nvarchar(255) NULL,
    [letra] int NULL,
    [alineacion] nvarchar(255) NULL,
    [colorfondo] int NULL,
    [colorletra] int NULL,
    CONSTRAINT [PK_gestortareaestilo] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
