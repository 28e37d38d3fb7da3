-- advAboCom: each user's own order and visibility (verfiltro) of the query-manager filters and buttons (filtro.idfiltro).
CREATE TABLE [dbo].[filtroconfig] (
    [idfiltro] int NOT NULL,
    [Codusu] int NOT NULL,
    [verfiltro] int NULL,
    [orden] int NULL,
    CONSTRAINT [PK_filtroconfig] PRIMARY KEY CLUSTERED ([idfiltro] ASC, [Codusu] ASC)
)
GO
