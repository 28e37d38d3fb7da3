-- advAboCom: the fields of each custom tab (idPestana of PersoPestanas): label, kind and position; id is the identity.
CREATE TABLE [dbo].[PersoCampos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPestana] int NULL,
    [tipoCampo] int NULL,
    [etiqueta] nvarchar(255) NULL,
    [columna] int NULL,
    [visualizar] smallint NULL,
    [marcaControl] smallint NULL,
    [info] nvarchar(255) NULL,
    [orden] int NULL,
    [esCampoFijo] int NULL,
    [idPestaña] int NULL,
    CONSTRAINT [PK_PersoCampos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
