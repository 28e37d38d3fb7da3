-- advAboUsu: the status history (idEstado of estadosCita) of each appointment or activity (idAct, of table kind tabla): start, end, time spent and user; id is the identity.
CREATE TABLE [dbo].[historialEstadoCita] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idAct] int NOT NULL,
    [tabla] smallint NOT NULL DEFAULT ((0)),
    [idEstado] smallint NOT NULL,
    [fInicio] datetime NOT NULL,
    [ffin] datetime NULL,
    [tiempo] int NOT NULL DEFAULT ((0)),
    [usuario] nvarchar(255) NULL,
    CONSTRAINT [PK_historialEstadoCita] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
