-- ClinicaSaludReproductiva: the reception's users: login name, password hash, dates, active flag and the patient, appointment and case file they deal with (Nuevo_Recepcion); Id_Recepcion is the identity.
CREATE TABLE [dbo].[Recepcion] (
    [Id_Recepcion] int IDENTITY(1,1) NOT NULL,
    [nombre_usuario] nvarchar(255) NULL,
    [contrasena_hash] nvarchar(255) NULL,
    [fecha_registro] datetime NULL,
    [ultimo_acceso] time NULL,
    [activo] int NULL,
    [Id_Paciente] int NULL,
    [Id_Cita] int NULL,
    [Id_Paciente_Existe] int NULL,
    [Id_Expediente] int NULL,
    CONSTRAINT [PK_Recepcion] PRIMARY KEY CLUSTERED ([Id_Recepcion] ASC)
)
GO
