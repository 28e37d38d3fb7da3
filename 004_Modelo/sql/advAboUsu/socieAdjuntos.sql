-- advAboUsu: the documents attached to a client's company data (tipo, linea); id is the identity.
CREATE TABLE [dbo].[socieAdjuntos] (
    [id] int IDENTITY(1,1) NOT NULL,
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
    [icodcli] int NULL,
    [tipo] int NULL,
    [linea] int NULL,
    [fecha] datetime NULL,
    [titulo] nvarchar(255) NULL,
    [ruta] nvarchar(255) NULL,
    CONSTRAINT [PK_socieAdjuntos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
