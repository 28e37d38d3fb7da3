-- advAboCom: the context-menu options of each query-manager group (idgrupo), nested through idpadre; id is the identity.
CREATE TABLE [dbo].[gestoropcion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idgrupo] int NOT NULL,
    [idpadre] int NULL,
    [nombre] nvarchar(255) NOT NULL,
    [texto] nvarchar(255) NOT NULL,
    [campo] nvarchar(255) NOT NULL,
    [control] nvarchar(255) NULL,
    [accion] nvarchar(255) NULL,
    [campoVisibilidad] nvarchar(255) NULL,
    [orden] int NULL,
    [tipo] int NULL,
    CONSTRAINT [PK_gestoropcion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
