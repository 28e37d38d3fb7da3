-- advAboCom: the groups (tree nodes) of the internal documentation, by dotted path (ruta, e.g. 3.1) and name; id is the identity.
CREATE TABLE [dbo].[ArbolDocumentacionInterna] (
    [id] int IDENTITY(1,1) NOT NULL,
    [ruta] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_ArbolDocumentacionInterna] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
