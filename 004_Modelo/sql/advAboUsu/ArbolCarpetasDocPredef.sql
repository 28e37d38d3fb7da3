-- advAboUsu: the predefined document folder trees, one per origin (0 case, 1 client) and type (-1 every type); their folders are carpetasDoc rows with idArbolPredef = id.
CREATE TABLE [dbo].[ArbolCarpetasDocPredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [origen] int NOT NULL,
    [tipo] int NOT NULL,
    CONSTRAINT [PK_ArbolCarpetasDocPredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
