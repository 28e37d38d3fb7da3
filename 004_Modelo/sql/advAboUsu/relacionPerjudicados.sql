-- advAboUsu: the injured parties (perjudicados) listed on a pro forma or invoice (yearfact, inumfactura, codsubusu, tipoprof); id is the identity.
CREATE TABLE [dbo].[relacionPerjudicados] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [piso] nvarchar(255) NULL,
    [telefono] nvarchar(255) NULL,
    [inumfactura] int NULL,
    [yearfact] int NULL,
    [codsubusu] int NULL,
    [tipoprof] int NULL,
    CONSTRAINT [PK_relacionPerjudicados] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
