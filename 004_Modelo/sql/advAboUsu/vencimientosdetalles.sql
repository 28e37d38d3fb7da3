-- advAboUsu: the detail descriptions of each expiry type (codvencimiento is vencimientos.id); id is the identity.
CREATE TABLE [dbo].[vencimientosdetalles] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codvencimiento] int NULL,
    [descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_vencimientosdetalles] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
