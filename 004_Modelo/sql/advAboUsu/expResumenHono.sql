-- advAboUsu: each user's (codsubusu) fee estimate for a case: estimated share and hours, hourly fee and cost, billed flag; id is the identity.
CREATE TABLE [dbo].[expResumenHono] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [codsubusu] int NOT NULL,
    [porcenEstimado] decimal(18, 4) NOT NULL DEFAULT ((0)),
    [horasEstimadas] decimal(18, 4) NOT NULL DEFAULT ((0)),
    [honorarioHora] decimal(18, 4) NOT NULL DEFAULT ((0)),
    [costeHora] decimal(18, 4) NOT NULL DEFAULT ((0)),
    [facturado] bit NOT NULL DEFAULT ((0)),
    [porcenDesvioFact] decimal(18, 4) NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_expResumenHono] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
