-- advAboUsu: the representatives (LexnetSujetos.dn) of each party of a LexNET message (LexnetIntervinientes.id); id is the identity.
CREATE TABLE [dbo].[LexnetRepresentantes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idLexnetIntervinientes] int NOT NULL,
    [dnLexnetSujetos] nvarchar(255) NULL,
    CONSTRAINT [PK_LexnetRepresentantes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
