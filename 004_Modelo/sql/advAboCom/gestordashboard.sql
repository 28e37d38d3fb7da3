-- advAboCom: the dashboard layout of a query-manager query (idconsulta) for each group (idgrupo): columns, indicators and charted values as '|' lists, chart type.
CREATE TABLE [dbo].[gestordashboard] (
    [idconsulta] int NULL,
    [idgrupo] int NOT NULL,
    [columnas] nvarchar(max) NULL,
    [indicadores] nvarchar(max) NULL,
    [valoresgraficados] nvarchar(max) NULL,
    [tipografico] int NULL,
    [veretiquetas] bit NULL,
    [dragcolumnas] nvarchar(max) NULL,
    [columnasIndicador] nvarchar(max) NULL,
    [indicadoresOrden] nvarchar(max) NULL
)
GO
