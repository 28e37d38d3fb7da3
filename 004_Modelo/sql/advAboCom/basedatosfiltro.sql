-- advAboCom: which query-manager filters (filtro.idfiltro) apply to each database of the manager (gestorbasedatos.id).
CREATE TABLE [dbo].[basedatosfiltro] (
    [idbasedatos] int NOT NULL,
    [idfiltro] int NOT NULL,
    CONSTRAINT [PK_basedatosfiltro] PRIMARY KEY CLUSTERED ([idbasedatos] ASC, [idfiltro] ASC)
)
GO
