-- advAboUsu: the commission agents (icodcli) of a case (inumexp, iyear) and how their commission is reckoned (amount or percentage in importe, tipocobro); id is the identity.
CREATE TABLE [dbo].[comisionista] (
    [id] int IDENTITY(1,1) NOT NULL,
    [concepto] nvarchar(255) NULL,
    [icodcli] int NULL,
    [importe] decimal(18, 4) NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [tipocomision] nvarchar(255) NULL,
    [orden] int NULL,
    [restoprevias] bit NULL,
    [TipoImporte] int NULL,
    [TipoLiquidacion] int NULL,
    [tipocobro] int NULL,
    CONSTRAINT [PK_comisionista] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
