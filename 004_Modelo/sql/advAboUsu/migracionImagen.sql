-- advAboUsu: the images (relative file paths and their dates) attached to each data migration (idMigracion is migracion.id), in order; id is the identity.
CREATE TABLE [dbo].[migracionImagen] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idMigracion] int NOT NULL,
    [notas] nvarchar(max) NULL,
    [imagen1] nvarchar(255) NULL,
    [imagen2] nvarchar(255) NULL,
    [imagen3] nvarchar(255) NULL,
    [orden] int NULL,
    [fecha1] datetime NULL,
    [fecha2] datetime NULL,
    [fecha3] datetime NULL,
    [fechaCreacion] datetime NULL,
    [descripcion] nvarchar(255) NULL,
    [comprobada] bit NULL,
    CONSTRAINT [PK_migracionImagen] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
