-- ClinicaSaludReproductiva: the permissions (Id_Permiso) of each role (Id_Rol), keyed by the pair (Nuevo_Rol_Permiso); no id of its own.
CREATE TABLE [dbo].[Rol_Permisos] (
    [Id_Rol] int NOT NULL,
    [Id_Permiso] int NOT NULL,
    CONSTRAINT [PK_Rol_Permisos] PRIMARY KEY CLUSTERED ([Id_Rol] ASC, [Id_Permiso] ASC)
)
GO
