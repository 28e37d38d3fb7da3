-- advAboUsu: the lawyer (icodabo) and court representative (icodpro) of each co-litigant (codcolit) in a case; one row per co-litigant and case.
CREATE TABLE [dbo].[abosprocusenexpcolitiga] (
    [codcolit] int NOT NULL,
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [icodabo] int NULL,
    [icodpro] int NULL,
    CONSTRAINT [PK_abosprocusenexpcolitiga] PRIMARY KEY CLUSTERED ([codcolit] ASC, [inumexp] ASC, [iyear] ASC)
)
GO
