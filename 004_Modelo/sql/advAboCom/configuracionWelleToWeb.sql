-- advAboCom: the settings of the web module, one value per parameter name.
CREATE TABLE [dbo].[configuracionWelleToWeb] (
    [parametro] nvarchar(255) NOT NULL,
    [valor] nvarchar(max) NULL,
    CONSTRAINT [PK_configuracionWelleToWeb] PRIMARY KEY CLUSTERED ([parametro] ASC)
)
GO
