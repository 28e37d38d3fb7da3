-- advAboUsu: the recipients (LexnetSujetos.dn) of each LexNET message; esCopia marks a copy.
CREATE TABLE [dbo].[LexnetDestinosMensaje] (
    [idLexnet] bigint NOT NULL,
    [dnDestino] nvarchar(255) NOT NULL,
    [esCopia] smallint NULL,
    CONSTRAINT [PK_LexnetDestinosMensaje] PRIMARY KEY CLUSTERED ([idLexnet] ASC, [dnDestino] ASC)
)
GO
