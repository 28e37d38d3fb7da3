-- advAboCom: the filters, date fields and buttons of the query manager (idtipogestor), grouped through grupofiltro; idfiltro is the identity (the program also inserts its own ids with IDENTITY_INSERT).
CREATE TABLE [dbo].[filtro] (
    [idfiltro] int IDENTITY(1,1) NOT NULL,
    [idtipogestor] int NOT NULL,
    [nombre] nvarchar(255) NOT NULL,
    [imagen] nvarchar(255) NULL,
    [texto] nvarchar(255) NOT NULL,
    [consultaSql] nvarchar(max) NULL,
    [tipoFiltro] int NOT NULL DEFAULT ((0)),
    [subTipo] int NOT NULL DEFAULT ((0)),
    [campo] nvarchar(255) NOT NULL,
    [tabla] int NULL,
    [winform] nvarchar(255) NULL,
    [orden] int NULL,
    [grupo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [campoVisualizacion] nvarchar(255) NULL,
    [usarEtiquetasIni] int NULL,
    [nivelFiltro] smallint NOT NULL DEFAULT ((0)),
    [otroscampos] nvarchar(max) NULL,
    [valorDefecto] nvarchar(255) NULL,
    [verFiltroDefecto] int NULL,
    CONSTRAINT [PK_filtro] PRIMARY KEY CLUSTERED ([idfiltro] ASC)
)
GO
