-- advAboUsu: the documents attached to each personal record (codcolab) of a kind (tipo), keyed by record, kind, day and line; idAdjun is the identity.
CREATE TABLE [dbo].[attach] (
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    [codcolab] int NOT NULL,
    [linea] int NOT NULL,
    [tipo] int NOT NULL,
    [imagen] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [fechaFTP] datetime NULL,
    [ubicacion] nvarchar(255) NULL,
    [principal] smallint NULL,
    [titulo2] nvarchar(255) NULL,
    [titulo3] nvarchar(255) NULL,
    [titulo4] nvarchar(255) NULL,
    [subidoFTP] smallint NULL,
    [fase] nvarchar(255) NULL,
    [tipodocumento] nvarchar(255) NULL,
    [campo1] nvarchar(255) NULL,
    [campo2] nvarchar(255) NULL,
    [campo3] nvarchar(255) NULL,
    [campo4] nvarchar(255) NULL,
    [clasificacion] int NULL,
    [idcarpeta] int NULL,
    [fecha] datetime NOT NULL,
    CONSTRAINT [PK_attach] PRIMARY KEY CLUSTERED ([codcolab] ASC, [tipo] ASC, [fecha] ASC, [linea] ASC)
)
GO
