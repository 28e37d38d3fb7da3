-- advAboUsu: the prices of each article (idarticulo): sale price with and without tax, cost, margin, per client type or supplier (icodprov); principal marks the main one; id is the identity.
CREATE TABLE [dbo].[preciosart] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idarticulo] int NOT NULL,
    [preciovenSI] decimal(18, 4) NULL,
    [preciovenI] decimal(18, 4) NULL,
    [preciocoste] decimal(18, 4) NULL,
    [tipomargen] int NULL,
    [pormargen] float NULL,
    [margen] float NULL,
    [descripcion] nvarchar(255) NULL,
    [principal] smallint NULL,
    [tipocliente] nvarchar(255) NULL,
    [icodprov] int NULL,
    CONSTRAINT [PK_preciosart] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
