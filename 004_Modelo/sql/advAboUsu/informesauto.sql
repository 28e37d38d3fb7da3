-- advAboUsu: the automatic reports: template (idPlantilla), owner (codsubusu), schedule (hour, frequency, weekdays) and next run; the clients they go to are informesautocli rows; id is the identity.
CREATE TABLE [dbo].[informesauto] (
    [id] int IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [activado] bit NULL,
    [fechaalta] datetime NULL,
    [fechainicio] datetime NULL,
    [fechafin] datetime NULL,
    [fechaproximo] datetime NULL,
    [codsubusu] int NULL,
    [idPlantilla] int NULL,
    [hora] datetime NULL,
    [frecuencia] int NULL,
    [repetircada] int NULL,
    [repetirmeses] int NULL,
    [mesrepeticion] int NULL,
    [lunes] bit NULL,
    [martes] bit NULL,
    [miercoles] bit NULL,
    [jueves] bit NULL,
    [viernes] bit NULL,
    [sabado] bit NULL,
    [domingo] bit NULL,
    CONSTRAINT [PK_informesauto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
