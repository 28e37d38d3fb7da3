-- advAboUsu: the predefined vouchers (BonosPredef) as their list reads them, one row each; descatalogado tells the discontinued ones.
CREATE VIEW [dbo].[vListadoBonosPredef] AS
SELECT id, TipoBono, Referencia, Descripcion, Importe, duracion, comision, unidades, saldo, descuento, total,
    notas, notas2, notas3, notas4, notas5, notas6, Estado, recargable, descatalogado
FROM [dbo].[BonosPredef]
GO
