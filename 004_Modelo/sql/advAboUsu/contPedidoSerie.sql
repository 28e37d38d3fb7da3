-- advAboUsu: the numbering counters of the purchase-order series (contador per serie); id is the identity.
CREATE TABLE [dbo].[contPedidoSerie] (
    [id] int IDENTITY(1,1) NOT NULL,
    [serie] nvarchar(255) NULL,
    [contador] int NULL,
    CONSTRAINT [PK_contPedidoSerie] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
