-- advAboUsu: the assembled units of each kit (idkit), by warehouse; once invoiced they carry the invoice key and its line.
CREATE TABLE [dbo].[kitsfabric] (
    [id] int IDENTITY(1,1) NOT NULL,
    [numerokit] int NULL,
    [fechaalta] datetime NULL,
    [descripcion] nvarchar(255) NULL,
    [nombrecli] nvarchar(255) NULL,
    [origen] nvarchar(255) NULL,
    [codsubusu] int NULL,
    [factura] smallint NULL,
    [yearfact] int NULL,
    [inumfactura] int NULL,
    [subusufact] int NULL,
    [serie] nvarchar(255) NULL,
    [tipoprof] int NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [idkit] int NULL,
    [idalmacen] int NULL,
    [fechalinefact] datetime NULL,
    [linealinefact] int NULL,
    CONSTRAINT [PK_kitsfabric] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
