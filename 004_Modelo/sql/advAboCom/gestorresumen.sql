-- advAboCom: the summaries and indicators (KPIs) of the query manager (idtipogestor), general or of one group (idgrupo) or user (codusu); id is the identity (the program also inserts its own ids with IDENTITY_INSERT).
CREATE TABLE [dbo].[gestorresumen] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idgrupo] int NULL,
    [nombre] nvarchar(255) NULL,
    [texto] nvarchar(255) NULL,
    [campo] nvarchar(max) NULL,
    [campoVisualizacion] nvarchar(255) NULL,
    [tipoFormato] int NULL,
    [filtroWhere] nvarchar(max) NULL,
    [crearFormula] int NULL,
    [codusu] int NULL,
    [idtipogestor] int NOT NULL,
    [calculado] int NULL,
    [expresion] nvarchar(max) NULL,
    [visiblePanel] int NULL,
    [visibleForm] int NULL,
    [controlPadre] nvarchar(255) NULL,
    [ordenPanel] int NULL,
    [ordenForm] int NULL,
    [expresionUnBound] nvarchar(max) NULL,
    [caseSql] nvarchar(max) NULL,
    [kpi] bit NOT NULL DEFAULT ((0)),
    [filtro2] nvarchar(max) NULL,
    [ocultarIndicador] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_gestorresumen] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
