-- advAboCom: the images of each mass-mailing signature (Firmasemailer: icodope, linea), numbered by lineaimagen: the image file (RutaImagenVisual) and its name.
CREATE TABLE [dbo].[ImagenFirmasEmailer] (
    [icodope] int NOT NULL,
    [linea] int NOT NULL,
    [lineaimagen] int NOT NULL,
    [RutaImagenVisual] nvarchar(max) NULL,
    [NombreImagen] nvarchar(255) NULL,
    CONSTRAINT [PK_ImagenFirmasEmailer] PRIMARY KEY CLUSTERED ([icodope] ASC, [linea] ASC, [lineaimagen] ASC)
)
GO
