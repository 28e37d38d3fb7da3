-- advAboUsu: the stages (idEtapa, a combovalores value) each opportunity (idOpor) has passed through, from fecha, with the seconds spent (tiempo, NULL while open); id is the identity.
CREATE TABLE [dbo].[historialEtapa] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idEtapa] int NOT NULL,
    [idOpor] int NOT NULL,
    [fecha] datetime NOT NULL,
    [tiempo] int NULL,
    CONSTRAINT [PK_historialEtapa] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
