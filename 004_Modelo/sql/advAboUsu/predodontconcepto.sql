-- advAboUsu: the concept lines of each predefined tooth chart treatment (idpredodont is predodont.id): price, units, discount, item and notes, copied onto the treatment's concepts (segodontconcepto); idconcepto is the identity.
CREATE TABLE [dbo].[predodontconcepto] (
    [idconcepto] int IDENTITY(1,1) NOT NULL,
    [idpredodont] int NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [precio] decimal(18, 4) NOT NULL,
    [tipounidad] nvarchar(255) NULL,
    [codusu] int NULL,
    [concepto] nvarchar(255) NULL,
    [unidades] int NULL,
    [precioUnidad] decimal(18, 4) NULL,
    [descuento] decimal(18, 4) NULL,
    [idarticulo] int NULL,
    [notas] nvarchar(max) NULL,
    [importe] decimal(18, 4) NULL,
    CONSTRAINT [PK_predodontconcepto] PRIMARY KEY CLUSTERED ([idconcepto] ASC)
)
GO
