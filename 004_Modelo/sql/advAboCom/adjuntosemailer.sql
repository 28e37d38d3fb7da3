-- advAboCom: the attachments of each mass-mailing message (mailemailer.id), keyed by message and line, as adjuntos is for mail; idAdjun is the identity the attachment properties refer to.
CREATE TABLE [dbo].[adjuntosemailer] (
    [idAdjun] int IDENTITY(1,1) NOT NULL,
    [Id] int NOT NULL,
    [Linea] int NOT NULL,
    [Descripcion] nvarchar(255) NULL,
    [Archivo] nvarchar(255) NULL,
    [ContentID] nvarchar(255) NULL,
    [oculto] bit NULL,
    CONSTRAINT [PK_adjuntosemailer] PRIMARY KEY CLUSTERED ([Id] ASC, [Linea] ASC)
)
GO
