-- advAboCom: the operators (codOpe) of each chat conversation (idConversacion = ChatConversaciones.id) and the last message each has reached and read; id is the identity.
CREATE TABLE [dbo].[ChatUsuariosConversacion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idConversacion] int NOT NULL,
    [codOpe] int NOT NULL,
    [IdUltimoMensaje] int NULL,
    [IdUltimoMensajeLeido] int NULL,
    [FechaUltimoMensajeLeido] datetime NULL,
    CONSTRAINT [PK_ChatUsuariosConversacion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
