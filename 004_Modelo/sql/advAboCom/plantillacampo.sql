-- advAboCom: the merge fields of the HTML templates' data sources (idorigen and idOrigenAsociado are plantillaorigen.id): name, title, source column, format, folder (idCarpeta is plantillacampocarpeta.id) and grouping; id is the identity.
CREATE TABLE [dbo].[plantillacampo] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [titulo] nvarchar(255) NULL,
    [tablatitulo] nvarchar(255) NULL,
    [origentitulo] int NULL,
    [campo] nvarchar(255) NULL,
    [idorigen] int NULL,
    [orden] int NULL,
    [formato] nvarchar(255) NULL,
    [permiso] nvarchar(255) NULL,
    [idCarpeta] int NULL,
    [idOrigenAsociado] int NULL,
    [camposAgrupados] nvarchar(max) NULL,
    [agrupa] bit NULL,
    CONSTRAINT [PK_plantillacampo] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
