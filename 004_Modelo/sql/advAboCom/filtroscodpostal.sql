-- advAboCom: the leading postal-code digits (filtro) that pick each province (provincias.id); id is the identity.
CREATE TABLE [dbo].[filtroscodpostal] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idprovincia] int NULL,
    [filtro] nvarchar(255) NULL,
    CONSTRAINT [PK_filtroscodpostal] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
