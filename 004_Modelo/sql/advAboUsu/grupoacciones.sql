-- advAboUsu: the action groups of subsidised training (grupo) with their official code (codigo); id is the identity.
CREATE TABLE [dbo].[grupoacciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codigo] nvarchar(255) NULL,
    [grupo] nvarchar(255) NULL,
    CONSTRAINT [PK_grupoacciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
