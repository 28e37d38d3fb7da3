-- advAboUsu: the tree of tabs (idPadre) that group the company's predefined items of each kind (tipo); id is the identity.
CREATE TABLE [dbo].[pestanasPredefinidas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPadre] int NULL,
    [nombre] nvarchar(255) NULL,
    [tipo] smallint NOT NULL,
    CONSTRAINT [PK_pestanasPredefinidas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
