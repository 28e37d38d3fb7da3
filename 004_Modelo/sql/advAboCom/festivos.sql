-- advAboCom: the holidays that working-day counts skip, for every town (idpoblacion empty or 0) or one town; id is the identity.
CREATE TABLE [dbo].[festivos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [fecha] datetime NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [idpoblacion] int NULL,
    CONSTRAINT [PK_festivos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
