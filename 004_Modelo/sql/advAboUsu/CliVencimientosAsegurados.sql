-- advAboUsu: the insured persons (id_asegurado = Asegurados.id) named on a client's due date (id_clivencimiento = clivencimientos.id).
CREATE TABLE [dbo].[CliVencimientosAsegurados] (
    [id_clivencimiento] int NOT NULL,
    [id_asegurado] int NOT NULL
)
GO
