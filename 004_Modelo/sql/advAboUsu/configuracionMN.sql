-- advAboUsu: the saved program configurations that ElmeRelDao creates, finds and deletes by id (json file and text, departments and users it applies to), the same columns as elmeRel; id is the identity.
CREATE TABLE [dbo].[configuracionMN] (
    [id] int IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [fecha] datetime NOT NULL,
    [fechaRestauracion] datetime NULL,
    [nomFicheroJson] nvarchar(255) NULL,
    [textoJson] nvarchar(max) NULL,
    [departamentos] nvarchar(max) NULL,
    [usuarios] nvarchar(max) NULL,
    [esGeneral] bit NOT NULL DEFAULT ((0)),
    [esRecomendadaMN] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_configuracionMN] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
