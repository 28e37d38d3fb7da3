-- advAboCom: the data sources of the HTML templates (consultasql and its filters, the table, parent and real source, title), ordered by orden; id is the identity.
CREATE TABLE [dbo].[plantillaorigen] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [origendatos] int NULL,
    [consultasql] nvarchar(max) NULL,
    [permiso] nvarchar(255) NULL,
    [orden] int NULL,
    [tipo] nvarchar(255) NULL,
    [filtroEntidad] nvarchar(max) NULL,
    [idOrigenPadre] int NULL,
    [filtroPropio] nvarchar(max) NULL,
    [finalConsulta] nvarchar(max) NULL,
    [tabla] nvarchar(255) NULL,
    [idCarpetaGeneral] int NULL,
    [prefijo] nvarchar(255) NULL,
    [idOrigenReal] int NULL,
    [idModuloControl] int NULL,
    [titulo] nvarchar(255) NULL,
    [origentitulo] int NULL,
    [tablatitulo] nvarchar(255) NULL,
    CONSTRAINT [PK_plantillaorigen] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
