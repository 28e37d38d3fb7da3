-- advAboCom: the messages of each chat conversation (IdConversacion = ChatConversaciones.id), with sender operator (Remitente) and date; Id is the identity.
CREATE TABLE [dbo].[ChatMensajes] (
    [Id] int IDENTITY(1,1) NOT NULL,
    [IdConversacion] int NOT NULL,
    [Remitente] int NOT NULL,
    [FechaEnvio] datetime NULL,
    [Texto] nvarchar(max) NULL,
    CONSTRAINT [PK_ChatMensajes] PRIMARY KEY CLUSTERED ([Id] ASC)
)
GO
