-- advAboUsu: the documents attached to each fulfilment of a client's obligation (id_cliobligdetail); id is the identity.
CREATE TABLE [dbo].[cliobligdetailadj] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_cliobligdetail] int NULL,
    [adjunto] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [ubicacion] nvarchar(255) NULL,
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
    CONSTRAINT [PK_cliobligdetailadj] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
