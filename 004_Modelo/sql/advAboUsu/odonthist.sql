-- advAboUsu: the undo history of tooth positions on an odontogram (idOdontograma, pieza); activo = 0 marks undone steps; id is the identity.
CREATE TABLE [dbo].[odonthist] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idOdontograma] int NOT NULL,
    [pieza] int NOT NULL,
    [movX] int NOT NULL,
    [movY] int NOT NULL,
    [angulo] int NOT NULL,
    [fecha] datetime NOT NULL,
    [activo] bit NULL,
    CONSTRAINT [PK_odonthist] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
