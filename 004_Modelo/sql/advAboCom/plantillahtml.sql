-- advAboCom: the HTML templates (title, html body, file path ruta) of each template folder (idcarpeta is plantillacarpeta.idCarpeta) and data source (idOrigen is plantillaorigen.id); id is the identity.
CREATE TABLE [dbo].[plantillahtml] (
    [id] int IDENTITY(1,1) NOT NULL,
    [titulo] nvarchar(255) NULL,
    [idcarpeta] int NULL,
    [html] nvarchar(max) NULL,
    [idOrigen] int NULL,
    [ruta] nvarchar(255) NULL,
    CONSTRAINT [PK_plantillahtml] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
