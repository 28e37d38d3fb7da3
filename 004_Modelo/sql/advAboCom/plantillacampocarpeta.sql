-- advAboCom: the folders (tree by idPadre) in which the merge fields of each HTML template data source (idOrigen, and idOrigenCampos for an associated source) are shown; id is the identity.
CREATE TABLE [dbo].[plantillacampocarpeta] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [idPadre] int NULL,
    [idOrigen] int NULL,
    [orden] int NULL,
    [idOrigenCampos] int NULL,
    [heredartitulo] bit NULL,
    [permiso] nvarchar(255) NULL,
    [origentitulo] int NULL,
    [tablatitulo] nvarchar(255) NULL,
    [titulo] nvarchar(255) NULL,
    [tipo] int NULL,
    CONSTRAINT [PK_plantillacampocarpeta] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
