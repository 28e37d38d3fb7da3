-- advAboUsu: the predefined activities (actuaci.codigo) a client voucher (idbono) covers, with the units allowed; id is the identity.
CREATE TABLE [dbo].[bonosActuAutorizadas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idbono] int NULL,
    [codigo] int NULL,
    [unidades] int NULL,
    CONSTRAINT [PK_bonosActuAutorizadas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
