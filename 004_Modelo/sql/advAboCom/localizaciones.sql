-- advAboCom: the positions reported for each operator (codope), with the address looked up for them; id is the identity.
CREATE TABLE [dbo].[localizaciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codope] int NULL,
    [latitud] float NULL,
    [longitud] float NULL,
    [fecha] datetime NULL,
    [automatico] bit NULL,
    [dispositivo] nvarchar(255) NULL,
    [direccion] nvarchar(255) NULL,
    [poblacion] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    [codpostal] nvarchar(255) NULL,
    [pais] nvarchar(255) NULL,
    CONSTRAINT [PK_localizaciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
