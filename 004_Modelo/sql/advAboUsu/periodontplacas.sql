-- advAboUsu: the plaque and gingivitis marks of each tooth (pieza) on a periodontogram (idPeriodontograma), by tooth face.
CREATE TABLE [dbo].[periodontplacas] (
    [idPeriodontograma] int NOT NULL,
    [pieza] int NOT NULL,
    [exploracion] bit NULL,
    [placas1] bit NULL,
    [placas2] bit NULL,
    [placas3] bit NULL,
    [placas4] bit NULL,
    [gengivitis1] bit NULL,
    [gengivitis2] bit NULL,
    [gengivitis3] bit NULL,
    [gengivitis4] bit NULL,
    CONSTRAINT [PK_periodontplacas] PRIMARY KEY CLUSTERED ([idPeriodontograma] ASC, [pieza] ASC)
)
GO
