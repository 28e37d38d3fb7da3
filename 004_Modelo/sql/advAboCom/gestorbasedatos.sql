-- advAboCom: the databases (data sources) of each query-manager group (idgrupo): their data, detail and cache queries, keys and fields; idPrincipal points at the one whose SQL fragments it shares; id is the identity.
CREATE TABLE [dbo].[gestorbasedatos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idgrupo] int NOT NULL,
    [nombre] nvarchar(255) NOT NULL,
    [consultaDatos] nvarchar(max) NOT NULL,
    [consultaDetalle] nvarchar(max) NOT NULL,
    [llaves] nvarchar(255) NOT NULL,
    [campoVisualizacion] nvarchar(255) NULL,
    [usarEtiquetasIni] int NULL,
    [tabla] nvarchar(255) NULL,
    [texto] nvarchar(255) NULL,
    [consultaCache] nvarchar(max) NULL,
    [consultaParteFrom] nvarchar(max) NULL,
    [idPrincipal] int NULL,
    [campos] nvarchar(max) NULL,
    CONSTRAINT [PK_gestorbasedatos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
