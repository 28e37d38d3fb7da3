-- advAboUsu: the links to files and folders kept for each client, keyed by client, day and line; id is the identity.
CREATE TABLE [dbo].[cliprallink] (
    [icodcli] int NOT NULL,
    [fechaLink] datetime NOT NULL,
    [lineaLink] int NOT NULL,
    [nombreLink] nvarchar(255) NULL,
    [titulo] nvarchar(255) NULL,
    [fase] nvarchar(255) NULL,
    [tipodocumento] nvarchar(255) NULL,
    [idPadre] int NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [nombreCarpetaFic] nvarchar(255) NULL,
    [idraizpadre] int NULL,
    [beslinkcarpeta] smallint NULL,
    [sincronizar] smallint NULL,
    [codigodocsage] nvarchar(255) NULL,
    CONSTRAINT [PK_cliprallink] PRIMARY KEY CLUSTERED ([icodcli] ASC, [fechaLink] ASC, [lineaLink] ASC)
)
GO
