-- advAboUsu: the links to files and folders kept for each entry of a case's history, keyed by case, entry and link day and line; id is the identity.
CREATE TABLE [dbo].[expLink] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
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
    CONSTRAINT [PK_expLink] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [dfechaactuacion] ASC, [lineaactuacion] ASC, [fechaLink] ASC, [lineaLink] ASC)
)
GO
