-- advAboUsu: a client's running totals (billing, payments, outstanding balance), one row per clientes row.
CREATE TABLE [dbo].[clientesresumen] (
    [icodcli] int NOT NULL,
    [totalFacturacion] decimal(18, 4) NULL,
    [totalFacturacionExp] decimal(18, 4) NULL,
    [totalBaseImponible] decimal(18, 4) NULL,
    [totalBaseImponibleExp] decimal(18, 4) NULL,
    [totalCobrado] decimal(18, 4) NULL,
    [totalCobradoExp] decimal(18, 4) NULL,
    [saldoVencidoNoCobrado] decimal(18, 4) NULL,
    [saldoVencidoNoCobradoExp] decimal(18, 4) NULL,
    [totalTratamientos] decimal(18, 4) NULL,
    [totalCobrosTratamientos] decimal(18, 4) NULL,
    [totalCobrosMutua] decimal(18, 4) NULL,
    CONSTRAINT [PK_clientesresumen] PRIMARY KEY CLUSTERED ([icodcli] ASC)
)
GO
