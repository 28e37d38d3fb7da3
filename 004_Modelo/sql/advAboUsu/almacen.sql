-- advAboUsu: the stores (warehouses) articles are kept in.
CREATE TABLE [dbo].[almacen] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_almacen] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
