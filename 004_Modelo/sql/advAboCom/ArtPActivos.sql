-- advAboCom: the catalogue of active ingredients (principios activos) an article or medication can name, by id and description.
CREATE TABLE [dbo].[ArtPActivos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_ArtPActivos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
