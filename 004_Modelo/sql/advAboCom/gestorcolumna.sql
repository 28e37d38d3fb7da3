-- advAboCom: the columns of each query-manager group (idgrupo): label, field, kind, order and SQL part; idcolumna is the identity (the program also inserts its own ids with IDENTITY_INSERT).
CREATE TABLE [dbo].[gestorcolumna] (
    [idcolumna] int IDENTITY(1,1) NOT NULL,
    [idgrupo] int NULL,
    [nombre] nvarchar(255) NULL,
    [texto] nvarchar(255) NULL,
    [campo] nvarchar(max) NULL,
    [tipo] int NOT NULL DEFAULT ((0)),
    [orden] int NULL,
    [imagenes] nvarchar(255) NULL,
    [usarEtiquetasIni] int NULL,
    [tabla] nvarchar(255) NULL,
    [desglosable] int NULL,
    [actualizable] int NULL,
    [campoVisualizacion] nvarchar(255) NULL,
    [anchoPropio] int NULL,
    [tablaorigen] nvarchar(255) NULL,
    [parteSql] nvarchar(max) NULL,
    [parteSqlIdgestorbasedatos] int NULL,
    [parteSqlResto] nvarchar(max) NULL,
    [verColumnaDefecto] int NULL,
    CONSTRAINT [PK_gestorcolumna] PRIMARY KEY CLUSTERED ([idcolumna] ASC)
)
GO
