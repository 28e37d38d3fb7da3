-- advAboUsu: the predefined activities (actuaci by indice, orden, descripcion) a predefined voucher (idbono = BonosPredef.id) covers, with the units allowed; id is the identity.
CREATE TABLE [dbo].[bonosPredefActuAutorizadas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idbono] int NULL,
    [indice] int NULL,
    [orden] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [unidades] int NULL,
    CONSTRAINT [PK_bonosPredefActuAutorizadas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
