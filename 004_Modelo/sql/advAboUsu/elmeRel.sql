-- advAboUsu: the saved configurations of the program (json file and text, departments and users it applies to), listed whole with SELECT *; id is the identity.
CREATE TABLE [dbo].[elmeRel] (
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
    CONSTRAINT [PK_elmeRel] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
