-- advAboUsu: the public bodies (organism.codorgan) of each case (numexp, iyear), with the case number there (snumasunto); keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[exporgan] (
    [numexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [codorgan] int NULL,
    [snumasunto] nvarchar(255) NULL,
    CONSTRAINT [PK_exporgan] PRIMARY KEY CLUSTERED ([numexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
