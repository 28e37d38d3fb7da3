-- advAboUsu: the price of each predefined dental treatment (idpredodont) in each tariff (idtarifa).
CREATE TABLE [dbo].[predodonttarifa] (
    [idpredodont] int NOT NULL,
    [idtarifa] int NOT NULL,
    [precio] decimal(18, 4) NULL,
    CONSTRAINT [PK_predodonttarifa] PRIMARY KEY CLUSTERED ([idpredodont] ASC, [idtarifa] ASC)
)
GO
