-- advAboUsu: the concepts allowed on a predefined opportunity (icodopor = the product's code): an article (idarticulo) or a fee (indicehono, ordenhono, descriphono); id is the identity.
CREATE TABLE [dbo].[oporPredefConceptosPermitidos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodopor] int NULL,
    [idarticulo] int NULL,
    [indicehono] int NULL,
    [ordenhono] int NULL,
    [descriphono] nvarchar(255) NULL,
    [tipocuenta] nvarchar(255) NULL,
    CONSTRAINT [PK_oporPredefConceptosPermitidos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
