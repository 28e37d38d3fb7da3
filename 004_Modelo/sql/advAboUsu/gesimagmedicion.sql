-- advAboUsu: the measurements drawn on each image (idImagen = gesimagimagen.id): colour, length and unit; their points are gesimagmedicionpunto rows; id is the identity.
CREATE TABLE [dbo].[gesimagmedicion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idImagen] int NOT NULL,
    [color] int NOT NULL DEFAULT ((0)),
    [descripcion] nvarchar(255) NULL,
    [distancia] decimal(18, 4) NOT NULL DEFAULT ((0)),
    [unidadmedida] nvarchar(255) NULL,
    [visible] bit NOT NULL DEFAULT ((1)),
    CONSTRAINT [PK_gesimagmedicion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
