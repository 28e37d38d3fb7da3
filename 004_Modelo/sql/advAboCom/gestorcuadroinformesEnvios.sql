-- advAboCom: the dashboard mailings sent (idInforme = gestorcuadroinformes.id, idmail = the mail sent), with the time each was due (fechaEnvioProgramado) and sent; id is the identity.
CREATE TABLE [dbo].[gestorcuadroinformesEnvios] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idInforme] int NOT NULL,
    [idmail] int NOT NULL,
    [fechaEnvioProgramado] datetime NOT NULL,
    [fechaEnvioMensaje] datetime NOT NULL,
    CONSTRAINT [PK_gestorcuadroinformesEnvios] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
