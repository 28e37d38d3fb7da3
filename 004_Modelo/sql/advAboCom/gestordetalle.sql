-- advAboCom: the detail fields shown for each query-manager group (idgrupo); id is the identity.
CREATE TABLE [dbo].[gestordetalle] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idgrupo] int NULL,
    [nombre] nvarchar(255) NOT NULL,
    [texto] nvarchar(255) NOT NULL,
    [campo] nvarchar(max) NOT NULL,
    [campoVisualizacion] nvarchar(255) NULL,
    CONSTRAINT [PK_gestordetalle] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
