-- advAboUsu: which fields each panel shows, per client kind (tipobd) and entity type (tipoOpor), in what order; id is the identity.
CREATE TABLE [dbo].[visualizacion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idCampo] int NOT NULL,
    [idPanel] int NOT NULL,
    [tipobd] int NULL,
    [tipoOpor] nvarchar(255) NULL,
    [visible] bit NULL,
    [orden] int NULL,
    [descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_visualizacion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
