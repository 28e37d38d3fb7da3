-- advAboCom: each operator's (CodOpe) favourite or unwanted (nodeseado) addresses; id is the identity.
CREATE TABLE [dbo].[mailfavoritos] (
    [CodOpe] int NULL,
    [correo] nvarchar(255) NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [nodeseado] bit NULL,
    CONSTRAINT [PK_mailfavoritos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
