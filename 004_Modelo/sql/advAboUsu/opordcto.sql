-- advAboUsu: the text documents written for each opportunity (icodopor) of a client; id is the identity.
CREATE TABLE [dbo].[opordcto] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [fechaoportunidad] datetime NULL,
    [linea] int NULL,
    [icodopor] int NULL,
    [fechadcto] datetime NULL,
    [lineadcto] int NULL,
    [nombrecarta] nvarchar(255) NULL,
    [enviar] smallint NULL,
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
    [titulo] nvarchar(255) NULL,
    CONSTRAINT [PK_opordcto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
