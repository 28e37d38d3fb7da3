-- advAboUsu: the signers (LexnetSujetos.dn) of each LexNET message.
CREATE TABLE [dbo].[LexnetFirmantesMensaje] (
    [idLexnet] bigint NOT NULL,
    [dnFirmante] nvarchar(255) NOT NULL,
    CONSTRAINT [PK_LexnetFirmantesMensaje] PRIMARY KEY CLUSTERED ([idLexnet] ASC, [dnFirmante] ASC)
)
GO
