-- advAboUsu: each user's own LexNET folders (iCodUsu), as a tree by idPadre; id is the identity.
CREATE TABLE [dbo].[LexnetCarpetas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPadre] int NULL,
    [nombre] nvarchar(255) NULL,
    [iCodUsu] int NOT NULL,
    [posicion] int NOT NULL,
    [tipo] int NOT NULL,
    CONSTRAINT [PK_LexnetCarpetas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
