-- advAboCom: the indicators of each dashboard (idCuadro = gestorcuadro.id): a summary (idResumen = gestorresumen.id) of a query (idConsulta) with its date, filter, format and order; id is the identity.
CREATE TABLE [dbo].[gestorindicador] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idCuadro] int NOT NULL,
    [idConsulta] int NOT NULL,
    [idResumen] int NOT NULL,
    [nombre] nvarchar(255) NULL,
    [descripcion] nvarchar(max) NULL,
    [fecha] nvarchar(255) NULL,
    [filtro] nvarchar(max) NULL,
    [formato] nvarchar(255) NULL,
    [activacion] nvarchar(255) NULL,
    [orden] int NOT NULL,
    [campoDato] nvarchar(255) NULL,
    CONSTRAINT [PK_gestorindicador] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
