-- ClinicaSaludReproductiva: the doctors: name, speciality and contact data (Medicos); Id_Medico is the identity.
CREATE TABLE [dbo].[Medico] (
    [Id_Medico] int IDENTITY(1,1) NOT NULL,
    [Nombre] nvarchar(255) NULL,
    [Apellido_P] nvarchar(255) NULL,
    [Apellido_M] nvarchar(255) NULL,
    [Especialidad] nvarchar(255) NULL,
    [Telefono] nvarchar(255) NULL,
    [correo] nvarchar(255) NULL,
    [Id_Resultados] int NULL,
    CONSTRAINT [PK_Medico] PRIMARY KEY CLUSTERED ([Id_Medico] ASC)
)
GO
