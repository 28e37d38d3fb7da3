-- advAboUsu: the faxes sent and received (id_externo is the fax service's id), each filed in a folder through FaxCarpetas; id is the identity.
CREATE TABLE [dbo].[Fax] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_externo] nvarchar(255) NULL,
    [codsubusu] int NULL,
    [remitente] nvarchar(255) NULL,
    [destinatario] nvarchar(255) NULL,
    [asunto] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [paginas] int NULL,
    [prioridad] int NULL,
    CONSTRAINT [PK_Fax] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
