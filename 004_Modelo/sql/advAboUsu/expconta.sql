-- advAboUsu: the contacts linked to each case file, keyed by case and line.
CREATE TABLE [dbo].[expconta] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [codcontacto] int NULL,
    CONSTRAINT [PK_expconta] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
