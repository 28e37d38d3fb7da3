-- advAboUsu: the opposing solicitors (procurad.icodpro) of each case, optionally tied to one of its courts (idExpJuzga), keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[exprocon] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodpro] int NULL,
    [numreferencia] nvarchar(255) NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    [idExpJuzga] int NULL,
    [principal] bit NULL,
    CONSTRAINT [PK_exprocon] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
