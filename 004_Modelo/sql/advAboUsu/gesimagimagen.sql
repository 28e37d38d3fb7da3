-- advAboUsu: the images of the image manager (codigo, ruta) with their scale reference (two points, distance and unit); id is the identity.
CREATE TABLE [dbo].[gesimagimagen] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codigo] nvarchar(255) NULL,
    [ruta] nvarchar(255) NULL,
    [posX1] int NULL,
    [posY1] int NULL,
    [posX2] int NULL,
    [posY2] int NULL,
    [distancia] decimal(18, 4) NULL,
    [unidadmedida] nvarchar(255) NULL,
    CONSTRAINT [PK_gesimagimagen] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
