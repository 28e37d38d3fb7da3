-- advAboCom: the mail shortcuts (atajos RPA) of each module: mail template, optional Word template and menu folder; id is the identity.
CREATE TABLE [dbo].[RpaCorreo] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [modulo] tinyint NULL,
    [Carpeta] nvarchar(255) NULL,
    [idPlantillaCorreo] int NULL,
    [rutaPlantillaWord] nvarchar(255) NULL,
    [orden] smallint NULL,
    CONSTRAINT [PK_RpaCorreo] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
