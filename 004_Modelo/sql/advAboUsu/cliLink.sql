-- advAboUsu: the links to files and folders kept for each entry of a client's history, keyed by client, entry and link day and line; id is the identity.
CREATE TABLE [dbo].[cliLink] (
    [icodcli] int NOT NULL,
    [dfechaactuacion] datetime NOT NULL,
    [lineaactuacion] int NOT NULL,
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
    CONSTRAINT [PK_cliLink] PRIMARY KEY CLUSTERED ([icodcli] ASC, [dfechaactuacion] ASC, [lineaactuacion] ASC, [fechaLink] ASC, [lineaLink] ASC)
)
GO
