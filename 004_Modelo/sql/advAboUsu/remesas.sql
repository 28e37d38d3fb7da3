-- advAboUsu: the bank remittances (remesas) of receipts; idremesa is the identity.
CREATE TABLE [dbo].[remesas] (
    [banco] nvarchar(255) NULL,
    [comentario] nvarchar(255) NULL,
    [cuentacorriente] nvarchar(255) NULL,
    [empresa] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [IBAN] nvarchar(255) NULL,
    [idremesa] int IDENTITY(1,1) NOT NULL,
    [importe] decimal(18, 4) NULL,
    [linea] int NULL,
    [nifempresa] nvarchar(255) NULL,
    CONSTRAINT [PK_remesas] PRIMARY KEY CLUSTERED ([idremesa] ASC)
)
GO
