-- advAboCom: the internal documentation (templates with subject and body) of one operator or of all (operador -1), filed by group (grupo, a path of ArbolDocumentacionInterna); id is the identity.
CREATE TABLE [dbo].[DocumentacionInterna] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [ubicacion] nvarchar(255) NULL,
    [operador] int NOT NULL DEFAULT ((-1)),
    [grupo] nvarchar(255) NULL,
    [asunto] nvarchar(255) NULL,
    [texto] nvarchar(max) NULL,
    CONSTRAINT [PK_DocumentacionInterna] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
