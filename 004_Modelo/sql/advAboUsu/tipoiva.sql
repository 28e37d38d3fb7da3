-- advAboUsu: the VAT types, each with its rate.
CREATE TABLE [dbo].[tipoiva] (
    [idiva] int IDENTITY(1,1) NOT NULL,
    [iva] float NULL,
    [descripcion] nvarchar(255) NULL,
    [recequ] float NULL,
    CONSTRAINT [PK_tipoiva] PRIMARY KEY CLUSTERED ([idiva] ASC)
)
GO
