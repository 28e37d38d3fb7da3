-- advAboUsu: the documents attached to each opposing party (icodclicon), keyed by party, day and line; idAdjun is the identity.
CREATE TABLE [dbo].[contadjun] (
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    [icodclicon] int NOT NULL,
    [linea] int NOT NULL,
    [fechaftp] datetime NULL,
    [subidoftp] smallint NULL,
    [descripcion] nvarchar(255) NULL,
    [imagen] nvarchar(255) NULL,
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
    [fecha] datetime NOT NULL,
    CONSTRAINT [PK_contadjun] PRIMARY KEY CLUSTERED ([icodclicon] ASC, [fecha] ASC, [linea] ASC)
)
GO
