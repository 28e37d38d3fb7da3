-- advAboUsu: the documents attached to each opportunity (icodopor) of a client; id is the identity.
CREATE TABLE [dbo].[oporadjun] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [linea] int NULL,
    [icodopor] int NULL,
    [imagen] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [ubicacion] nvarchar(255) NULL,
    [origen] int NULL,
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
    [fecha] datetime NULL,
    CONSTRAINT [PK_oporadjun] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
