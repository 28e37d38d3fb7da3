-- ClinicaSaludReproductiva: the permissions a role can hold: name, description and code (Nuevo_Permiso); Id_Permiso is the identity.
CREATE TABLE [dbo].[Permisos] (
    [Id_Permiso] int IDENTITY(1,1) NOT NULL,
    [Nombre] nvarchar(255) NULL,
    [Descripcion] nvarchar(255) NULL,
    [Codigo] int NULL,
    CONSTRAINT [PK_Permisos] PRIMARY KEY CLUSTERED ([Id_Permiso] ASC)
)
GO
