-- advAboCom: the addresses each operator's mass mailings must skip (bounces, unsubscribes), per sender; motivo is the reason; id is the identity.
CREATE TABLE [dbo].[mandrillBlacklist] (
    [id] int IDENTITY(1,1) NOT NULL,
    [CodOpe] int NOT NULL,
    [email] nvarchar(255) NULL,
    [remitente] nvarchar(255) NULL,
    [motivo] smallint NOT NULL,
    [caducidad] datetime NULL,
    CONSTRAINT [PK_mandrillBlacklist] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
