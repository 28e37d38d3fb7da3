-- advAboUsu: the concept lines of each tooth chart treatment (idsegodont is segodont.id): price, units, discount, item and budget line; idconcepto is the identity.
CREATE TABLE [dbo].[segodontconcepto] (
    [idconcepto] int IDENTITY(1,1) NOT NULL,
    [idsegodont] int NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [precio] decimal(18, 4) NOT NULL,
    [tipounidad] nvarchar(255) NULL,
    [presufecha] datetime NULL,
    [presulinea] int NULL,
    [presuyear] int NULL,
    [presunum] int NULL,
    [presucodusu] int NULL,
    [codusu] int NULL,
    [concepto] nvarchar(255) NULL,
    [unidades] int NULL,
    [precioUnidad] decimal(18, 4) NULL,
    [descuento] decimal(18, 4) NULL,
    [idarticulo] int NULL,
    [notas] nvarchar(max) NULL,
    [importe] decimal(18, 4) NULL,
    CONSTRAINT [PK_segodontconcepto] PRIMARY KEY CLUSTERED ([idconcepto] ASC)
)
GO
