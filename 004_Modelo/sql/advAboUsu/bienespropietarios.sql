-- advAboUsu: the owners of a property and their share.
CREATE TABLE [dbo].[bienespropietarios] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idBien] int NOT NULL,
    [nombre] nvarchar(255) NULL,
    [porcentaje] decimal(18, 4) NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_bienespropietarios] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
