-- advAboCom: the images of each mail signature (firmas: icodope, linea), numbered by lineaimagen: the image file (RutaImagenVisual) and its name.
CREATE TABLE [dbo].[ImagenFirmas] (
    [icodope] int NOT NULL,
    [linea] int NOT NULL,
    [lineaimagen] int NOT NULL,
    [RutaImagenVisual] nvarchar(max) NULL,
    [NombreImagen] nvarchar(255) NULL,
    CONSTRAINT [PK_ImagenFirmas] PRIMARY KEY CLUSTERED ([icodope] ASC, [linea] ASC, [lineaimagen] ASC)
)
GO
