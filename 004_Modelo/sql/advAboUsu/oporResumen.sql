-- advAboUsu: one summary row per opportunity (icodopor) with the indicators the recalculation keeps: last and next action, time and costs of related actions, recovered balance, renewal increase.
CREATE TABLE [dbo].[oporResumen] (
    [icodopor] int NOT NULL,
    [fechaUltimaActuacion] datetime NULL,
    [descripcionUltimaActuacion] nvarchar(255) NULL,
    [fechaProximaActuacion] datetime NULL,
    [horaProximaActuacion] datetime NULL,
    [descripcionProximaActuacion] nvarchar(255) NULL,
    [descuadre] decimal(18, 4) NULL,
    [numTrabajos] int NULL,
    [incPrecioRenovacion] decimal(18, 4) NULL,
    [sumTiempoTR] int NULL,
    [sumCosteSegcliNoGastos] decimal(18, 4) NULL,
    [sumCosteSegcliGastos] decimal(18, 4) NULL,
    [saldorecobros] decimal(18, 4) NULL,
    [ingresosRealesTR] decimal(18, 4) NULL,
    CONSTRAINT [PK_oporResumen] PRIMARY KEY CLUSTERED ([icodopor] ASC)
)
GO
