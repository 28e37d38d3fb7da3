-- advAboCom: the internal chat conversations between operators (grupo = 0 for a private one between two); id is the identity.
CREATE TABLE [dbo].[ChatConversaciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [Nombre] nvarchar(255) NULL,
    [grupo] bit NULL,
    CONSTRAINT [PK_ChatConversaciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
