-- advAboCom: the towns of each province (idprovincia = provincias.id) with their postal code; bank holidays (festivos.idpoblacion) point to them; id is the identity.
CREATE TABLE [dbo].[poblaciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idprovincia] int NULL,
    [nombre] nvarchar(255) NULL,
    [codpostal] nvarchar(255) NULL,
    CONSTRAINT [PK_poblaciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
