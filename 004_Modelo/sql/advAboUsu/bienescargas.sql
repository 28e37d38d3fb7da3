-- advAboUsu: the charges on a property.
CREATE TABLE [dbo].[bienescargas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idBien] int NOT NULL,
    [tipoCarga] nvarchar(255) NULL,
    [acreedor] nvarchar(255) NULL,
    [importe] decimal(18, 4) NULL,
    CONSTRAINT [PK_bienescargas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
