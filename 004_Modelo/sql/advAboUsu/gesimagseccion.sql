-- advAboUsu: the sections (boxes) of each image-report template (idPlantilla): value, position, size, kind and order; id is the identity.
CREATE TABLE [dbo].[gesimagseccion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPlantilla] int NOT NULL,
    [valor] nvarchar(max) NULL,
    [posX] int NOT NULL DEFAULT ((0)),
    [posY] int NOT NULL DEFAULT ((0)),
    [ancho] int NOT NULL DEFAULT ((0)),
    [alto] int NOT NULL DEFAULT ((0)),
    [tipo] nvarchar(255) NULL,
    [tipoVisual] nvarchar(255) NULL,
    [orden] int NOT NULL DEFAULT ((0)),
    [formato] nvarchar(255) NULL,
    CONSTRAINT [PK_gesimagseccion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
