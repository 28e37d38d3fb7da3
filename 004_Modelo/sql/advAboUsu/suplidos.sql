-- advAboUsu: the predefined outlays (suplidos) that can be added to invoices, keyed by description, with account, amount and counterpart.
CREATE TABLE [dbo].[suplidos] (
    [descripcion] nvarchar(255) NOT NULL,
    [cuenta] nvarchar(255) NULL,
    [importe] decimal(18, 4) NULL,
    [notas] nvarchar(max) NULL,
    [contrapartida] nvarchar(255) NULL,
    CONSTRAINT [PK_suplidos] PRIMARY KEY CLUSTERED ([descripcion] ASC)
)
GO
