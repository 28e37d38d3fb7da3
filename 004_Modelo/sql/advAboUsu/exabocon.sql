-- advAboUsu: the opposing lawyers (abogados.icodabo) of each case, keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[exabocon] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodabo] int NULL,
    [numreferencia] nvarchar(255) NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    CONSTRAINT [PK_exabocon] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
