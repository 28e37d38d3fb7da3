-- advAboUsu: the predefined vouchers (templates) a client voucher can be made from; id is the identity.
CREATE TABLE [dbo].[BonosPredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [TipoBono] int NOT NULL,
    [Referencia] nvarchar(255) NULL,
    [Descripcion] nvarchar(255) NULL,
    [Importe] decimal(18, 4) NULL,
    [duracion] int NULL,
    [comision] decimal(18, 4) NULL,
    [unidades] int NULL,
    [saldo] decimal(18, 4) NULL,
    [descuento] decimal(18, 4) NULL,
    [total] decimal(18, 4) NULL,
    [notas] nvarchar(max) NULL,
    [notas2] nvarchar(max) NULL,
    [notas3] nvarchar(max) NULL,
    [notas4] nvarchar(max) NULL,
    [notas5] nvarchar(max) NULL,
    [notas6] nvarchar(max) NULL,
    [Estado] nvarchar(255) NULL,
    [recargable] bit NOT NULL,
    [descatalogado] bit NULL,
    CONSTRAINT [PK_BonosPredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
