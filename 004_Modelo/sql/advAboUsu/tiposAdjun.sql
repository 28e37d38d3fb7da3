-- advAboUsu: the kinds of attachment the company allows; id is the identity.
CREATE TABLE [dbo].[tiposAdjun] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [ruta] nvarchar(255) NULL,
    CONSTRAINT [PK_tiposAdjun] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
