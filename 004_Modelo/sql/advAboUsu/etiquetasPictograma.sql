-- advAboUsu: the labels of the pictograms, each with its colour (rojo, verde, azul); id is the identity.
CREATE TABLE [dbo].[etiquetasPictograma] (
    [id] int IDENTITY(1,1) NOT NULL,
    [rojo] smallint NOT NULL DEFAULT ((0)),
    [verde] smallint NOT NULL DEFAULT ((0)),
    [azul] smallint NOT NULL DEFAULT ((0)),
    [etiqueta] nvarchar(255) NULL,
    CONSTRAINT [PK_etiquetasPictograma] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
