-- advAboCom: each user's own order, width and visibility of the columns (gestorcolumna.idcolumna) of a query-manager query (consulta.idconsulta).
CREATE TABLE [dbo].[columnaconfig] (
    [guidConsulta] nvarchar(255) NULL,
    [idconsulta] int NOT NULL,
    [idcolumna] int NOT NULL,
    [codusu] int NOT NULL,
    [orden] int NULL,
    [ancho] int NULL,
    [vercolumna] int NULL,
    CONSTRAINT [PK_columnaconfig] PRIMARY KEY CLUSTERED ([idconsulta] ASC, [idcolumna] ASC, [codusu] ASC)
)
GO
