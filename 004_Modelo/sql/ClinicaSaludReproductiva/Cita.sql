-- ClinicaSaludReproductiva: the appointments: date, time, reason, doctor, patient and consulting room (Citas); Id_Cita is the identity.
CREATE TABLE [dbo].[Cita] (
    [Id_Cita] int IDENTITY(1,1) NOT NULL,
    [Fecha] date NULL,
    [Hora] time NULL,
    [Motivo] nvarchar(255) NULL,
    [Id_Medico] int NULL,
    [Id_Paciente] int NULL,
    [id_consultorio] int NULL,
    CONSTRAINT [PK_Cita] PRIMARY KEY CLUSTERED ([Id_Cita] ASC)
)
GO
