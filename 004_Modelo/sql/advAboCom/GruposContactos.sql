-- advAboCom: the mail contact groups, each public or of one operator (icodope); their members are GruposContactosMails rows; id is the identity.
CREATE TABLE [dbo].[GruposContactos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodope] int NULL,
    [nombreGrupo] nvarchar(255) NULL,
    [publico] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_GruposContactos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
