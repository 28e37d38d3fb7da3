-- advAboUsu: the fields whose changes are recorded in the history, per panel; idActuaci is the predefined action created on a change.
CREATE TABLE [dbo].[camposHistorial] (
    [idPanel] int NOT NULL,
    [idCampo] int NOT NULL,
    [etiqueta] nvarchar(255) NULL,
    [idActuaci] int NULL,
    [visible] int NOT NULL,
    CONSTRAINT [PK_camposHistorial] PRIMARY KEY CLUSTERED ([idPanel] ASC, [idCampo] ASC)
)
GO
