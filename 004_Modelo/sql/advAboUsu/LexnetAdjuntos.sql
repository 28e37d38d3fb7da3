-- advAboUsu: the files of each LexNET message (idLexnet), numbered by idAdjunto; idAdjun is the identity the document properties (propiedadesAdjun) point to.
CREATE TABLE [dbo].[LexnetAdjuntos] (
    [idAdjunto] int NOT NULL,
    [idLexnet] bigint NOT NULL,
    [nombreAdjunto] nvarchar(255) NULL,
    [esPrincipal] smallint NULL,
    [ruta] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [subtipo] nvarchar(255) NULL,
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_LexnetAdjuntos] PRIMARY KEY CLUSTERED ([idLexnet] ASC, [idAdjunto] ASC)
)
GO
