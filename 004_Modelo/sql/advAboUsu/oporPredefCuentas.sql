-- advAboUsu: the concept lines of a predefined opportunity (icodopor = the product's code), copied to the opportunities made from it; id is the identity.
CREATE TABLE [dbo].[oporPredefCuentas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodopor] int NULL,
    [sdescripcion] nvarchar(255) NULL,
    [capituloconcepto] nvarchar(255) NULL,
    [subcapitulo] nvarchar(255) NULL,
    [fpreciounitario] decimal(18, 4) NULL,
    [total] decimal(18, 4) NULL,
    [previsto] decimal(18, 4) NULL,
    [unidades] decimal(18, 4) NULL,
    [tipocuenta] nvarchar(255) NULL,
    [idarticulo] int NULL,
    [indicehono] int NULL,
    [ordenhono] int NULL,
    [descriphono] nvarchar(255) NULL,
    [dcto] decimal(18, 4) NULL,
    CONSTRAINT [PK_oporPredefCuentas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
