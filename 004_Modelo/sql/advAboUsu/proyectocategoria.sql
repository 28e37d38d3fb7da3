-- advAboUsu: the categories (tipo, descripcion, orden) under which the predefined projects are grouped; id is the identity.
CREATE TABLE [dbo].[proyectocategoria] (
    [id] int IDENTITY(1,1) NOT NULL,
    [orden] int NULL,
    [tipo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_proyectocategoria] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
