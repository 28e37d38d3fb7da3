-- advAboUsu: the payment plans (plazos de cobro) of invoices, pro formas, clients and expense invoices (their idplazos), whose instalments are in lineplazosc; id is the identity.
CREATE TABLE [dbo].[plazosc] (
    [id] int IDENTITY(1,1) NOT NULL,
    [orden] int NULL,
    [descripcion] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    [referencia] nvarchar(255) NULL,
    [itipoimporte] int NULL,
    [stipoplazo] nvarchar(255) NULL,
    [idiacobro] int NULL,
    [iddiascobro] int NULL,
    CONSTRAINT [PK_plazosc] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
