-- advAboUsu: the documents attached to each article (id), keyed by article, day and line; idAdjun is the identity.
CREATE TABLE [dbo].[artadjun] (
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    [id] int NOT NULL,
    [fecha] datetime NOT NULL,
    [linea] int NOT NULL,
    [imagen] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [fechaFTP] datetime NULL,
    [subidoFTP] smallint NULL,
    [ubicacion] nvarchar(255) NULL,
    [principal] bit NULL,
    [titulo2] nvarchar(255) NULL,
    [titulo3] nvarchar(255) NULL,
    [titulo4] nvarchar(255) NULL,
    CONSTRAINT [PK_artadjun] PRIMARY KEY CLUSTERED ([id] ASC, [fecha] ASC, [linea] ASC)
)
GO
