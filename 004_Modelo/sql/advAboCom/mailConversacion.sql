-- advAboCom: the mail conversations, by name (a new one takes the first message's subject); id is the identity.
CREATE TABLE [dbo].[mailConversacion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_mailConversacion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
