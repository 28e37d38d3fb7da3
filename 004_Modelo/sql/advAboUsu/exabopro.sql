-- advAboUsu: the case's own solicitors besides the main one (icodabo holds procurad.icodpro), keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[exabopro] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodabo] int NULL,
    [numreferencia] nvarchar(255) NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    CONSTRAINT [PK_exabopro] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
