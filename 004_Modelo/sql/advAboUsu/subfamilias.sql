-- advAboUsu: the sub-families of the item families (idfamilia is familias.id); id is the identity.
CREATE TABLE [dbo].[subfamilias] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idfamilia] int NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_subfamilias] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
