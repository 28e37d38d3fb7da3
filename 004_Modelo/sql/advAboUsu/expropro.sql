-- advAboUsu: the case's own lawyers besides the main one (icodpro holds abogados.icodabo), keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expropro] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodpro] int NULL,
    [numreferencia] nvarchar(255) NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    CONSTRAINT [PK_expropro] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
