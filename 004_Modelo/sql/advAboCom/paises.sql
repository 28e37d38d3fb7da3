-- advAboCom: the countries of addresses, with the name of their tax id (stitnif); id is the identity.
CREATE TABLE [dbo].[paises] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [stitnif] nvarchar(255) NULL,
    CONSTRAINT [PK_paises] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
