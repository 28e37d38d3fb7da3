-- advAboUsu: the articles (products) that can be sold and kept in stock.
CREATE TABLE [dbo].[articulos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codigo] nvarchar(50) NULL,
    [referencia] nvarchar(255) NULL,
    CONSTRAINT [PK_articulos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
