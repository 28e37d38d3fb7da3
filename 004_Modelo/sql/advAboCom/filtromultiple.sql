-- advAboCom: the multiple-choice settings of a query-manager filter (one row per filtro.idfiltro): the lookup query, its columns and search fields.
CREATE TABLE [dbo].[filtromultiple] (
    [idfiltro] int NOT NULL,
    [columnas] nvarchar(max) NULL,
    [campoId] nvarchar(255) NULL,
    [consultaSql] nvarchar(max) NULL,
    [nombreBusqueda] nvarchar(255) NULL,
    [campoBusqueda] nvarchar(255) NULL,
    [usarTablaComun] int NULL,
    [usarCodigo] int NULL,
    [incluirFiltro] int NULL,
    [consultaTablaAparte] nvarchar(max) NULL,
    CONSTRAINT [PK_filtromultiple] PRIMARY KEY CLUSTERED ([idfiltro] ASC)
)
GO
