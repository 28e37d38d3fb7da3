-- ClinicaSaludReproductiva: the roles (Id_Rol) of each reception user (Id_Recepcion) and when they were given, keyed by the pair (Nuevo_Usuario_Rol); no id of its own.
CREATE TABLE [dbo].[Usuario_Roles] (
    [Id_Recepcion] int NOT NULL,
    [Id_Rol] int NOT NULL,
    [Fecha_Asignacion] datetime NULL,
    CONSTRAINT [PK_Usuario_Roles] PRIMARY KEY CLUSTERED ([Id_Recepcion] ASC, [Id_Rol] ASC)
)
GO
