-- advAboUsu: the LexNET module's settings, one value per key (llave).
CREATE TABLE [dbo].[LexnetConfig] (
    [llave] nvarchar(255) NOT NULL,
    [valor] nvarchar(255) NULL,
    CONSTRAINT [PK_LexnetConfig] PRIMARY KEY CLUSTERED ([llave] ASC)
)
GO
