-- ClinicaSaludReproductiva: the patients: name, birth date, sex and contact data (Nuevo_Paciente); Id_Paciente is the identity.
CREATE TABLE [dbo].[Paciente_Nuevo] (
    [Id_Paciente] int IDENTITY(1,1) NOT NULL,
    [Nombre] nvarchar(255) NULL,
    [Apellido_P] nvarchar(255) NULL,
    [Apellido_M] nvarchar(255) NULL,
    [Fecha_Nacimiento] date NULL,
    [sexo] nvarchar(255) NULL,
    [telefono] nvarchar(255) NULL,
    [correo] nvarchar(255) NULL,
    CONSTRAINT [PK_Paciente_Nuevo] PRIMARY KEY CLUSTERED ([Id_Paciente] ASC)
)
GO
