-- advAboUsu: the co-litigants (colitiga.codcolit) of each case (numexp, iyear), with their position and reference; keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expcolit] (
    [numexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [codcolit] int NULL,
    [numreferencia] nvarchar(255) NULL,
    [posicion] nvarchar(255) NULL,
    CONSTRAINT [PK_expcolit] PRIMARY KEY CLUSTERED ([numexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
