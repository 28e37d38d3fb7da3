-- advAboUsu: the centres (idCentro = centrospredef.id) each client (icodcli) is linked to besides its own (clientes.idcentros).
CREATE TABLE [dbo].[CentrosClientes] (
    [icodcli] int NOT NULL,
    [idCentro] int NOT NULL
)
GO
