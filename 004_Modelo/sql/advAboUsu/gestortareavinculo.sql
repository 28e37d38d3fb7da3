-- advAboUsu: which tasks (idTarea is gestortarea.id) each task list (idLista is gestorlistatareas.id) holds, and their order in that list (ordenlocal).
CREATE TABLE [dbo].[gestortareavinculo] (
    [idLista] int NOT NULL,
    [idTarea] int NOT NULL,
    [ordenlocal] decimal(18, 4) NULL,
    CONSTRAINT [PK_gestortareavinculo] PRIMARY KEY CLUSTERED ([idLista] ASC, [idTarea] ASC)
)
GO
