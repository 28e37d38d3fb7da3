-- advAboUsu: the text documents written for an action of a client (segcli), keyed by action and document day and line; idAdjun is the identity.
CREATE TABLE [dbo].[clidcto] (
    [icodcli] int NOT NULL,
    [fechaactuacion] datetime NOT NULL,
    [linea] int NOT NULL,
    [fechadcto] datetime NOT NULL,
    [lineadcto] int NOT NULL,
    [nombrecarta] nvarchar(255) NULL,
    [titulo2] nvarchar(255) NULL,
    [titulo3] nvarchar(255) NULL,
    [titulo4] nvarchar(255) NULL,
    [fechaFTP] datetime NULL,
    [subidoFTP] smallint NULL,
    [fase] nvarchar(255) NULL,
    [tipodocumento] nvarchar(255) NULL,
    [campo1] nvarchar(255) NULL,
    [campo2] nvarchar(255) NULL,
    [campo3] nvarchar(255) NULL,
    [campo4] nvarchar(255) NULL,
    [clasificacion] int NULL,
    [idcarpeta] int NULL,
    [enviar] smallint NULL,
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    [titulo] nvarchar(255) NULL,
    [publicar] smallint NULL,
    CONSTRAINT [PK_clidcto] PRIMARY KEY CLUSTERED ([icodcli] ASC, [fechaactuacion] ASC, [linea] ASC, [fechadcto] ASC, [lineadcto] ASC)
)
GO
