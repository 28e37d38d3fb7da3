-- advAboUsu: the groups into which each user (usuario) sorts his task lists, with their order; id is the identity.
CREATE TABLE [dbo].[gestortareagrupo] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [usuario] int NULL,
    [orden] int NULL,
    CONSTRAINT [PK_gestortareagrupo] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
