-- advAboUsu: the documents attached to each power of attorney (inumpoder), keyed by power, day and line; idAdjun is the identity.
CREATE TABLE [dbo].[podeadj] (
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    [inumpoder] int NOT NULL,
    [linea] int NOT NULL,
    [Imagen] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [ubicacion] nvarchar(255) NULL,
    [fechaFtp] datetime NULL,
    [subidoFtp] smallint NULL,
    [idcarpeta] int NULL,
    [titulo2] nvarchar(255) NULL,
    [titulo3] nvarchar(255) NULL,
    [titulo4] nvarchar(255) NULL,
    [fase] nvarchar(255) NULL,
    [tipodocumento] nvarchar(255) NULL,
    [campo1] nvarchar(255) NULL,
    [campo2] nvarchar(255) NULL,
    [campo3] nvarchar(255) NULL,
    [campo4] nvarchar(255) NULL,
    [clasificacion] int NULL,
    [fecha] datetime NOT NULL,
    CONSTRAINT [PK_podeadj] PRIMARY KEY CLUSTERED ([inumpoder] ASC, [fecha] ASC, [linea] ASC)
)
GO
