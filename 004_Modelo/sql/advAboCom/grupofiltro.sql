-- advAboCom: which filters (filtro.idfiltro) each query-manager group (idgrupo) shows.
CREATE TABLE [dbo].[grupofiltro] (
    [idgrupo] int NOT NULL,
    [idfiltro] int NOT NULL,
    CONSTRAINT [PK_grupofiltro] PRIMARY KEY CLUSTERED ([idgrupo] ASC, [idfiltro] ASC)
)
GO
