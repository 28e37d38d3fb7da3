-- advAboCom: the intranet tree: folders and documents (html body) under their parent (idPadre), public or of an operator, by kind (tipo) and security level; id is the identity.
CREATE TABLE [dbo].[intranetarbol] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPadre] int NULL,
    [ruta] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    [html] nvarchar(max) NULL,
    [publico] bit NOT NULL DEFAULT ((0)),
    [operador] nvarchar(255) NULL,
    [tipo] smallint NOT NULL DEFAULT ((0)),
    [nivelseguridad] smallint NULL,
    CONSTRAINT [PK_intranetarbol] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
