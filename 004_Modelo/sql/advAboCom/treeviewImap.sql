-- advAboCom: the IMAP folders of each operator's mail account (iCodOpe, iLinea), with the last UIDs read; id is the identity.
CREATE TABLE [dbo].[treeviewImap] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [contenedora] bit NULL,
    [iCodOpe] int NULL,
    [iLinea] int NULL,
    [ultimoUID] int NULL,
    [nextUID] bigint NULL,
    [nombreReal] nvarchar(255) NULL,
    CONSTRAINT [PK_treeviewImap] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
