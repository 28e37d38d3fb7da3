-- advAboUsu: the documents attached to each due date of a client (idcliven); id is the identity.
CREATE TABLE [dbo].[cliVenAdj] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idcliven] int NULL,
    [adjunto] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [fechaftp] datetime NULL,
    [subidoftp] smallint NULL,
    [ubicacion] nvarchar(255) NULL,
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
    [idcarpeta] int NULL,
    [fecha] datetime NULL,
    CONSTRAINT [PK_cliVenAdj] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
