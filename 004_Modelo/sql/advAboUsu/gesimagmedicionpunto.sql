-- advAboUsu: the points (posX, posY) of each measurement (idMedicion = gesimagmedicion.id), in their order; id is the identity.
CREATE TABLE [dbo].[gesimagmedicionpunto] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idMedicion] int NOT NULL,
    [posX] int NOT NULL DEFAULT ((0)),
    [posY] int NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_gesimagmedicionpunto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
