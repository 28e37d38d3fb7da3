-- advAboUsu: the work shifts of each worker (icodCli): date, hours, type, availability and the series (idPeriodica) it belongs to; id is the identity.
CREATE TABLE [dbo].[Turno] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodCli] int NULL,
    [descripcion] nvarchar(255) NULL,
    [referencia] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [horaIni] datetime NULL,
    [horaFin] datetime NULL,
    [tiempo] int NULL,
    [tipoTurno] nvarchar(255) NULL,
    [disponibilidad] bit NULL,
    [notas] nvarchar(max) NULL,
    [idCentros] int NULL,
    [idPeriodica] int NULL,
    CONSTRAINT [PK_Turno] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
