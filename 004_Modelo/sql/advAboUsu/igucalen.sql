-- advAboUsu: the calendar of retainer fee (iguala) charges of each client (icodcli, fecha), with the invoice and invoice line that bills each one.
CREATE TABLE [dbo].[igucalen] (
    [icodcli] int NULL,
    [fecha] datetime NULL,
    [facturado] smallint NULL,
    [inumfactura] int NULL,
    [yearfact] int NULL,
    [codsubusu] int NULL,
    [serie] nvarchar(255) NULL,
    [linealinefact] int NULL
)
GO
