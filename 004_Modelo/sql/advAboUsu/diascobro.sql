-- advAboUsu: the payment days (dias de cobro) that can be set on clients and invoices; id is the identity.
CREATE TABLE [dbo].[diascobro] (
    [id] int IDENTITY(1,1) NOT NULL,
    [orden] int NULL,
    [descripcion] nvarchar(255) NULL,
    [notas] nvarchar(255) NULL,
    [referencia] nvarchar(255) NULL,
    CONSTRAINT [PK_diascobro] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
