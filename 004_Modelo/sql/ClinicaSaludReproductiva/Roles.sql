-- ClinicaSaludReproductiva: the roles of the reception's users: name and description (Nuevo_Rol); Id_Rol is the identity.
CREATE TABLE [dbo].[Roles] (
    [Id_Rol] int IDENTITY(1,1) NOT NULL,
    [Nombre] nvarchar(255) NULL,
    [Descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_Roles] PRIMARY KEY CLUSTERED ([Id_Rol] ASC)
)
GO
