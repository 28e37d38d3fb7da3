-- advAboUsu: the computed summary of each case file (indicators), keyed by number and year.
CREATE TABLE [dbo].[expedienteresumen] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [totalCobrado] decimal(18, 4) NULL,
    [TotalProvSolicitadas] decimal(18, 4) NULL,
    [saldovarios] decimal(18, 4) NULL,
    [plazasOcupadas] int NULL,
    [plazasDisponibles] int NULL,
    CONSTRAINT [PK_expedienteresumen] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC)
)
GO
