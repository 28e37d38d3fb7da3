-- advAboUsu: which task lists (idLista = gestorlistatareas.id) each user has open, in which of the user's groups (idGrupo = gestortareagrupo.id) and order; id is the identity.
CREATE TABLE [dbo].[gestorlistagrupo] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idGrupo] int NULL,
    [idLista] int NOT NULL,
    [usuario] int NOT NULL,
    [importar] bit NULL,
    [orden] int NULL,
    [ordenGlobal] int NULL,
    CONSTRAINT [PK_gestorlistagrupo] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
