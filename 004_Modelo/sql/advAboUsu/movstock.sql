-- advAboUsu: stock movements of the articles, by article, day and line.
CREATE TABLE [dbo].[movstock] (
    [idarticulo] int NOT NULL,
    [fecha] datetime NOT NULL,
    [linea] int NOT NULL,
    [idsegclider] int NULL,
    CONSTRAINT [PK_movstock] PRIMARY KEY CLUSTERED ([idarticulo] ASC, [fecha] ASC, [linea] ASC)
)
GO
