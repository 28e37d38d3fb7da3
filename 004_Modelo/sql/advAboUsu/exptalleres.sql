-- advAboUsu: the workshops (talleres.codigo) linked to each case, with their reference; keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[exptalleres] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [codtar] int NULL,
    [numreferencia] nvarchar(255) NULL,
    CONSTRAINT [PK_exptalleres] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
