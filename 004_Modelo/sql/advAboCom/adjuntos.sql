-- advAboCom: the attachments of each mail message (mail.id), keyed by message and line; idAdjun is the identity the attachment properties refer to.
CREATE TABLE [dbo].[adjuntos] (
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    [Id] int NOT NULL,
    [Linea] int NOT NULL,
    [Descripcion] nvarchar(255) NULL,
    [Archivo] nvarchar(255) NULL,
    [ContentID] nvarchar(255) NULL,
    [oculto] bit NULL,
    CONSTRAINT [PK_adjuntos] PRIMARY KEY CLUSTERED ([Id] ASC, [Linea] ASC)
)
GO
