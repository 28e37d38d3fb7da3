-- advAboCom: each user's own tab order (orden; 0 = not open) and folder (idcarpeta = gestorcarpeta.idcarpeta) of a query-manager query (consulta.idconsulta).
CREATE TABLE [dbo].[consultausuario] (
    [guidConsulta] nvarchar(255) NULL,
    [idConsulta] int NOT NULL,
    [Codusu] int NOT NULL,
    [orden] int NULL,
    [idcarpeta] int NULL,
    CONSTRAINT [PK_consultausuario] PRIMARY KEY CLUSTERED ([idConsulta] ASC, [Codusu] ASC)
)
GO
