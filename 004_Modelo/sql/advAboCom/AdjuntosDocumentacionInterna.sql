-- advAboCom: the images attached to an internal document (idDocumentacionInterna), by file name in the mail folder; id is the identity.
CREATE TABLE [dbo].[AdjuntosDocumentacionInterna] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idDocumentacionInterna] int NULL,
    [idPlantilla] int NULL,
    [ruta] nvarchar(255) NULL,
    CONSTRAINT [PK_AdjuntosDocumentacionInterna] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
