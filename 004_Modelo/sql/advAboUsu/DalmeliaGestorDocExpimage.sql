-- advAboUsu: the case attachments (expimage, by its six key columns) that belong to each document batch (idDalmeliaGestorDoc).
CREATE TABLE [dbo].[DalmeliaGestorDocExpimage] (
    [idDalmeliaGestorDoc] int NOT NULL,
    [inumexpExpimage] int NOT NULL,
    [iyearExpimage] int NOT NULL,
    [dfechaactuacionExpimage] datetime NOT NULL,
    [lineaactuExpimage] int NOT NULL,
    [fechaExpimage] datetime NOT NULL,
    [lineaExpimage] int NOT NULL,
    CONSTRAINT [PK_DalmeliaGestorDocExpimage] PRIMARY KEY CLUSTERED ([idDalmeliaGestorDoc] ASC, [inumexpExpimage] ASC, [iyearExpimage] ASC, [dfechaactuacionExpimage] ASC, [lineaactuExpimage] ASC, [fechaExpimage] ASC, [lineaExpimage] ASC)
)
GO
