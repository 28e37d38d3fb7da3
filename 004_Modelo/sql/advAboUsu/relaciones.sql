-- advAboUsu: the links between documents (a case with another case, ...): origin document (Origen, inumDcto, iyear, Linea) and related one (origenrel, inumdctorel, iyearrel).
CREATE TABLE [dbo].[relaciones] (
    [Origen] nvarchar(255) NOT NULL,
    [inumDcto] int NOT NULL,
    [Linea] int NOT NULL,
    [iyear] int NOT NULL,
    [origenrel] nvarchar(255) NULL,
    [inumdctorel] int NULL,
    [iyearrel] int NULL,
    CONSTRAINT [PK_relaciones] PRIMARY KEY CLUSTERED ([Origen] ASC, [inumDcto] ASC, [Linea] ASC, [iyear] ASC)
)
GO
