-- advAboCom: the values of the lists (combos) of each table and field shared by every company; id is the identity.
CREATE TABLE [dbo].[combovalores] (
    [campo] nvarchar(255) NULL,
    [color] nvarchar(255) NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [selec] int NULL,
    [selec2] int NULL,
    [tipo] nvarchar(255) NULL,
    [idPrestashop] bigint NULL,
    [tabla] nvarchar(255) NULL,
    [valor] nvarchar(255) NULL,
    [estado] nvarchar(255) NULL,
    [mideTiempo] smallint NULL,
    [pestañaDinamica] smallint NULL,
    CONSTRAINT [PK_combovalores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
