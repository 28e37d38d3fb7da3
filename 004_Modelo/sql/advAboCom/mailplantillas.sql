-- advAboCom: the mail templates of each operator (operador), by group; id is the identity.
CREATE TABLE [dbo].[mailplantillas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [ubicacion] nvarchar(255) NULL,
    [operador] int NULL,
    [grupo] nvarchar(255) NULL,
    [asunto] nvarchar(255) NULL,
    [texto] nvarchar(max) NULL,
    [favorito] bit NULL,
    CONSTRAINT [PK_mailplantillas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
