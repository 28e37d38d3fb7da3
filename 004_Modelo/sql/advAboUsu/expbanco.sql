-- advAboUsu: the banks (bancos.id) linked to each case, keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expbanco] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [id] int NULL,
    CONSTRAINT [PK_expbanco] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
