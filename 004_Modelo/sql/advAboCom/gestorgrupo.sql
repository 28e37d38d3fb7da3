-- advAboCom: the groups (tabs) of each query-manager type (idtipogestor): their SQL, summary and detail controls, keys, dashboard defaults, order and visibility; idgrupo is the identity.
CREATE TABLE [dbo].[gestorgrupo] (
    [idgrupo] int IDENTITY(1,1) NOT NULL,
    [idtipogestor] int NOT NULL,
    [nombre] nvarchar(255) NOT NULL,
    [consultasql] nvarchar(max) NULL,
    [consulta2sql] nvarchar(max) NULL,
    [controleditar] nvarchar(255) NULL,
    [controlresumen] nvarchar(255) NULL,
    [resumenExp] nvarchar(max) NULL,
    [resumenFichero] nvarchar(max) NULL,
    [resumenTodo] nvarchar(max) NULL,
    [llaveExp] nvarchar(255) NULL,
    [llaveFichero] nvarchar(255) NULL,
    [detalleExp] nvarchar(max) NULL,
    [detalleFichero] nvarchar(max) NULL,
    [tipoConsulta] int NOT NULL,
    [campoVisualizacion] nvarchar(255) NULL,
    [campoOrdenacion] nvarchar(255) NULL,
    [orden] int NULL,
    [columnasDashboardPorDefecto] nvarchar(max) NULL,
    [indicadoresDashboardPorDefecto] nvarchar(max) NULL,
    [visible] bit NOT NULL,
    CONSTRAINT [PK_gestorgrupo] PRIMARY KEY CLUSTERED ([idgrupo] ASC)
)
GO
