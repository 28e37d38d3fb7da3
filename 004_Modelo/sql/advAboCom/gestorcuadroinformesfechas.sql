-- advAboCom: when each dashboard mailing (idGestorCuadroInformes = gestorcuadroinformes.id) is sent: weekly (diaSemana) or monthly (diames) at hora; id is the identity.
CREATE TABLE [dbo].[gestorcuadroinformesfechas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idGestorCuadroInformes] int NULL,
    [periodicidad] smallint NULL,
    [diaSemana] int NULL,
    [diames] int NULL,
    [hora] datetime NULL,
    CONSTRAINT [PK_gestorcuadroinformesfechas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
