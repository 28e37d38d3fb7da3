-- advAboUsu: the task products (productos.icodproducto) assigned to each case type (itipoexp).
CREATE TABLE [dbo].[tareastipoexp] (
    [itipoexp] int NOT NULL,
    [icodproducto] int NOT NULL,
    CONSTRAINT [PK_tareastipoexp] PRIMARY KEY CLUSTERED ([itipoexp] ASC, [icodproducto] ASC)
)
GO
