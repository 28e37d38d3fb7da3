-- advAboUsu: named template settings (nombre, valor); id is the identity.
CREATE TABLE [dbo].[configplantillas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [valor] int NULL,
    CONSTRAINT [PK_configplantillas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
