-- advAboUsu: the top-ups of a client voucher (idbono = Bonos.id): sessions, amount or time available and used before, and added; id is the identity.
CREATE TABLE [dbo].[BonosRecarga] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idbono] int NULL,
    [fecha] datetime NULL,
    [tipobono] int NULL,
    [sesionesDisponibles] int NULL,
    [sesionesConsumidas] int NULL,
    [sesionesRecarga] int NULL,
    [importeDisponible] decimal(18, 4) NULL,
    [importeConsumido] decimal(18, 4) NULL,
    [importeRecarga] decimal(18, 4) NULL,
    [tiempoDisponible] int NULL,
    [tiempoConsumido] int NULL,
    [tiempoRecarga] int NULL,
    CONSTRAINT [PK_BonosRecarga] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
