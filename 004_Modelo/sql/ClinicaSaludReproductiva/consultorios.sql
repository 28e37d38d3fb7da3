-- ClinicaSaludReproductiva: the consulting rooms: name, place, description and active flag (Consultorio); id_consultorio is the identity.
CREATE TABLE [dbo].[consultorios] (
    [id_consultorio] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [ubicacion] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [activo] int NULL,
    CONSTRAINT [PK_consultorios] PRIMARY KEY CLUSTERED ([id_consultorio] ASC)
)
GO
