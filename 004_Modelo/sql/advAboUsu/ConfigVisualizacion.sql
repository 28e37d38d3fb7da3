-- advAboUsu: display settings, a name/value row each, read onto the config entity.
CREATE TABLE [dbo].[ConfigVisualizacion] (
    [nombre] nvarchar(255) NOT NULL,
    [valor] bit NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_ConfigVisualizacion] PRIMARY KEY CLUSTERED ([nombre] ASC)
)
GO
