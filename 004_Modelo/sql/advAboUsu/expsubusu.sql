-- advAboUsu: the company users (subusu.icodsubusu) assigned to each case, with their rate (tarifa); one row per case and user.
CREATE TABLE [dbo].[expsubusu] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [icodsubusu] int NOT NULL,
    [tarifa] float NULL,
    CONSTRAINT [PK_expsubusu] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [icodsubusu] ASC)
)
GO
