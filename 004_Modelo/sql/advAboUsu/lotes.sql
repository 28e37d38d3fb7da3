-- advAboUsu: the batches (lote, expiry date) of the units of each stock movement (movstock: idarticulo, fecha, linea); id is the identity.
CREATE TABLE [dbo].[lotes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idarticulo] int NULL,
    [fecha] datetime NULL,
    [linea] int NULL,
    [fechacaducidad] datetime NULL,
    [lote] nvarchar(255) NULL,
    [unidades] float NULL,
    CONSTRAINT [PK_lotes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
