-- advAboUsu: each fulfilment (due date, realisation) of a client's obligations (codobligacion); id is the identity.
CREATE TABLE [dbo].[clientesobligdetalles] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [codobligacion] int NULL,
    [fecha] datetime NULL,
    [realizada] bit NULL,
    [fecharealizada] datetime NULL,
    [fechafinal] datetime NULL,
    [resultado] float NULL,
    [fecharecepcion] datetime NULL,
    [fechapreparacion] datetime NULL,
    [fechaautorizacion] datetime NULL,
    [fechagestion] datetime NULL,
    [cobrada] smallint NULL,
    [codsubusu] int NULL,
    [notas] nvarchar(255) NULL,
    CONSTRAINT [PK_clientesobligdetalles] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
