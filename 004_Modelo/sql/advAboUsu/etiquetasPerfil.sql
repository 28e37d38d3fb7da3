-- advAboUsu: the client profile's fields (perfil): column, kind, name, label, shown and used in the percentage; id numbers them.
CREATE TABLE [dbo].[etiquetasPerfil] (
    [id] int NOT NULL,
    [columna] int NOT NULL,
    [tipoCampo] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    [etiqueta] nvarchar(255) NULL,
    [visualizar] smallint NULL,
    [usarEnCalculo] smallint NULL,
    CONSTRAINT [PK_etiquetasPerfil] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
