-- advAboCom: the labels the practice gives to the program's fields, by section and label; id is the identity.
CREATE TABLE [dbo].[etiquetasini] (
    [id] int IDENTITY(1,1) NOT NULL,
    [seccion] nvarchar(255) NULL,
    [etiqueta] nvarchar(255) NULL,
    [valor] nvarchar(255) NULL,
    CONSTRAINT [PK_etiquetasini] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
