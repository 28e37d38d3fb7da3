-- advAboUsu: the share movements (purchases and sales: acciones, valorAcc, prima) of each shareholder (icodcli, linea of sociesoc) by date.
CREATE TABLE [dbo].[HistorialEconomicoSocio] (
    [icodcli] int NOT NULL,
    [linea] int NOT NULL,
    [fecha] datetime NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [acciones] int NOT NULL DEFAULT ((0)),
    [valorAcc] float NOT NULL DEFAULT ((0)),
    [prima] float NOT NULL DEFAULT ((0)),
    [tipo] nvarchar(255) NULL,
    CONSTRAINT [PK_HistorialEconomicoSocio] PRIMARY KEY CLUSTERED ([icodcli] ASC, [linea] ASC, [fecha] ASC)
)
GO
