-- advAboUsu: the experts (peritos.codigo) linked to each case, with their reference; keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expperitos] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [codper] int NULL,
    [numreferencia] nvarchar(255) NULL,
    CONSTRAINT [PK_expperitos] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
