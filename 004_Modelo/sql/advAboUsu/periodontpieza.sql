-- advAboUsu: the position and rotation of each moved tooth (pieza) on a periodontogram (idPeriodontograma).
CREATE TABLE [dbo].[periodontpieza] (
    [idPeriodontograma] int NOT NULL,
    [pieza] int NOT NULL,
    [movX] int NOT NULL,
    [movY] int NOT NULL,
    [angulo] int NOT NULL,
    [fecha] datetime NOT NULL,
    CONSTRAINT [PK_periodontpieza] PRIMARY KEY CLUSTERED ([idPeriodontograma] ASC, [pieza] ASC)
)
GO
