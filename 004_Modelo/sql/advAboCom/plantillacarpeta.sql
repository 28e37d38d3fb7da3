-- advAboCom: the folders of the HTML templates (tree by idCarpetaPadre), with their type, subtype, data source, title and permission; idCarpeta is the identity.
CREATE TABLE [dbo].[plantillacarpeta] (
    [idCarpeta] int IDENTITY(1,1) NOT NULL,
    [idCarpetaPadre] int NULL,
    [nombre] nvarchar(255) NULL,
    [rtf] nvarchar(255) NULL,
    [permiso] nvarchar(255) NULL,
    [origentitulo] int NULL,
    [tablatitulo] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [subtipo] nvarchar(255) NULL,
    [idOrigen] int NULL,
    [predefinida] bit NULL,
    [titulo] nvarchar(255) NULL,
    CONSTRAINT [PK_plantillacarpeta] PRIMARY KEY CLUSTERED ([idCarpeta] ASC)
)
GO
