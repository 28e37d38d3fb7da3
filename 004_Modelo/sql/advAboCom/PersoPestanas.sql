-- advAboCom: the custom tabs (pestanas) of each kind of record; id is the identity.
CREATE TABLE [dbo].[PersoPestanas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [entidad] int NULL,
    [etiqueta] nvarchar(255) NULL,
    [verEtiqColumnas] smallint NULL,
    [columna1] nvarchar(255) NULL,
    [columna2] nvarchar(255) NULL,
    [columna3] nvarchar(255) NULL,
    [visualizar] smallint NULL,
    [tipoPestaña] int NULL,
    [columnas] int NULL,
    [tipopestana] nvarchar(255) NULL,
    CONSTRAINT [PK_PersoPestanas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
