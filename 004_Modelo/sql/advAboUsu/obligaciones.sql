-- advAboUsu: the predefined obligations (tax and accounting filings), grouped by indice; codigo is numbered by the code (MAX + 1).
CREATE TABLE [dbo].[obligaciones] (
    [codigo] int NOT NULL,
    [indice] int NULL,
    [descripcion] nvarchar(255) NULL,
    [modelo] nvarchar(255) NULL,
    [periodicidad] int NULL,
    [fecha1obligacion] datetime NULL,
    [codsubusu] int NULL,
    CONSTRAINT [PK_obligaciones] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
