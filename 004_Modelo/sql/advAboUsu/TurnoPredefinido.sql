-- advAboUsu: the predefined shifts (description, reference, hours, time and type) offered when creating a worker's shift; id is the identity.
CREATE TABLE [dbo].[TurnoPredefinido] (
    [id] int IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [referencia] nvarchar(255) NULL,
    [horaIni] datetime NULL,
    [horaFin] datetime NULL,
    [tiempo] int NULL,
    [tipoTurno] nvarchar(255) NULL,
    CONSTRAINT [PK_TurnoPredefinido] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
