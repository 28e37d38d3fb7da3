-- advAboUsu: the price of each predefined periodontal treatment (idpredperiodont) in each tariff (idtarifa).
CREATE TABLE [dbo].[predperiodonttarifa] (
    [idpredperiodont] int NOT NULL,
    [idtarifa] int NOT NULL,
    [precio] decimal(18, 4) NULL,
    CONSTRAINT [PK_predperiodonttarifa] PRIMARY KEY CLUSTERED ([idpredperiodont] ASC, [idtarifa] ASC)
)
GO
