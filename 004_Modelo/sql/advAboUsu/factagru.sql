-- advAboUsu: the grouped lines (agrupacion) of an invoice (yearfact, inumfactura, codsubusu, serie) with their totals, keyed by invoice and group.
CREATE TABLE [dbo].[factagru] (
    [yearfact] int NOT NULL,
    [inumfactura] int NOT NULL,
    [codsubusu] int NOT NULL,
    [agrupacion] smallint NOT NULL,
    [serie] nvarchar(255) NOT NULL,
    [tipo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [entrada] decimal(18, 4) NULL,
    [salida] decimal(18, 4) NULL,
    [entradaeuro] decimal(18, 4) NULL,
    [salidaeuro] decimal(18, 4) NULL,
    [Iva] decimal(18, 4) NULL,
    [Irpf] decimal(18, 4) NULL,
    [Dcto] decimal(18, 4) NULL,
    [TotalIva] decimal(18, 4) NULL,
    [TotalIvaEuro] decimal(18, 4) NULL,
    [TotalIrpf] decimal(18, 4) NULL,
    [TotalIrpfEuro] decimal(18, 4) NULL,
    [TotalDcto] decimal(18, 4) NULL,
    [TotalDctoEuro] decimal(18, 4) NULL,
    [TotalEuro] decimal(18, 4) NULL,
    [Total] decimal(18, 4) NULL,
    [Origen] nvarchar(255) NULL,
    [dctolinea] decimal(18, 4) NULL,
    CONSTRAINT [PK_factagru] PRIMARY KEY CLUSTERED ([yearfact] ASC, [inumfactura] ASC, [codsubusu] ASC, [agrupacion] ASC, [serie] ASC)
)
GO
