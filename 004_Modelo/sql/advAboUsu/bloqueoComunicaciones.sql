-- advAboUsu: the blocked communication addresses (valor, e.g. a mail or phone, of kind tipo) and their state; id is the identity.
CREATE TABLE [dbo].[bloqueoComunicaciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tipo] int NULL,
    [valor] nvarchar(255) NULL,
    [estado] nvarchar(255) NULL,
    CONSTRAINT [PK_bloqueoComunicaciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
