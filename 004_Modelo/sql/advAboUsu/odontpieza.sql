-- advAboUsu: the position and rotation of each moved tooth (pieza) on an odontogram (idOdontograma).
CREATE TABLE [dbo].[odontpieza] (
    [idOdontograma] int NOT NULL,
    [pieza] int NOT NULL,
    [movX] int NOT NULL,
    [movY] int NOT NULL,
    [angulo] int NOT NULL,
    [fecha] datetime NOT NULL,
    CONSTRAINT [PK_odontpieza] PRIMARY KEY CLUSTERED ([idOdontograma] ASC, [pieza] ASC)
)
GO
