-- advAboCom: the provinces of each country, with the two leading postal-code digits (filtro) that pick them; id is the identity.
CREATE TABLE [dbo].[provincias] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idpais] int NULL,
    [nombre] nvarchar(255) NULL,
    [filtro] nvarchar(255) NULL,
    CONSTRAINT [PK_provincias] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
