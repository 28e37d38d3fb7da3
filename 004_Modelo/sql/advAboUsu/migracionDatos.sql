-- advAboUsu: the counters and notes of each item (elemento) carried over by a data migration (idMigracion is migracion.id).
CREATE TABLE [dbo].[migracionDatos] (
    [idMigracion] int NOT NULL,
    [elemento] nvarchar(255) NOT NULL,
    [notas] nvarchar(max) NULL,
    [contador1] int NULL,
    [contador2] int NULL,
    [contador3] int NULL,
    CONSTRAINT [PK_migracionDatos] PRIMARY KEY CLUSTERED ([idMigracion] ASC, [elemento] ASC)
)
GO
