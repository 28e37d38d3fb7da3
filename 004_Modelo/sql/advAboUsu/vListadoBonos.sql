-- advAboUsu: each client voucher (Bonos) with its type by name, its template's Referencia, what its actions (segcli.idbono) used and what is left of its sessions (unidades), amount (saldo) and time (duracion, seconds), and what its payment forecasts (prevcobros.idBonos) collected; consumido, disponible and totalresumen show the figures of the voucher's own type.
CREATE VIEW [dbo].[vListadoBonos] AS
SELECT b.id, b.icodcliClientes, b.idBonosPredef,
    CASE b.TipoBono WHEN 0 THEN 'Sesiones' WHEN 1 THEN 'Monetario' WHEN 2 THEN 'Tiempo' END AS TipoBono,
    bp.Referencia, b.Descripcion, b.Importe, b.NumBono, b.Realizado, b.FechaAlta, b.FechaCaducidad, b.estado,
    b.duracion, b.unidades, b.saldo, b.descuento, b.total, b.notas, b.notas2, b.notas3, b.notas4, b.notas5, b.notas6,
    b.recargable, b.unidadesRecarga, b.duracionRecarga, b.saldoRecarga, b.comision, b.descatalogado,
    ISNULL(u.sesiones, 0) AS SesionesConsumidas, b.unidades - ISNULL(u.sesiones, 0) AS SesionesDisponibles,
    CAST(ISNULL(u.importe, 0) AS decimal(18, 4)) AS ImporteConsumido, b.saldo - ISNULL(u.importe, 0) AS ImporteDisponible,
    ISNULL(u.tiempo, 0) AS TiempoConsumido, b.duracion - ISNULL(u.tiempo, 0) AS TiempoDisponible,
    CAST(ISNULL(c.importe, 0) AS decimal(18, 4)) AS ImporteCobrado,
    CASE WHEN ISNULL(c.importe, 0) >= b.total THEN 1 ELSE 0 END AS cobrado,
    CASE b.TipoBono WHEN 0 THEN CONVERT(nvarchar(20), ISNULL(u.sesiones, 0))
        WHEN 1 THEN CONVERT(nvarchar(20), CAST(ISNULL(u.importe, 0) AS decimal(18, 2)))
        ELSE dbo.ObtenerHora(ISNULL(u.tiempo, 0)) END AS consumido,
    CASE b.TipoBono WHEN 0 THEN CONVERT(nvarchar(20), b.unidades - ISNULL(u.sesiones, 0))
        WHEN 1 THEN CONVERT(nvarchar(20), CAST(b.saldo - ISNULL(u.importe, 0) AS decimal(18, 2)))
        ELSE dbo.ObtenerHora(b.duracion - ISNULL(u.tiempo, 0)) END AS disponible,
    CASE b.TipoBono WHEN 0 THEN CONVERT(nvarchar(20), b.unidades)
        WHEN 1 THEN CONVERT(nvarchar(20), CAST(b.saldo AS decimal(18, 2)))
        ELSE dbo.ObtenerHora(b.duracion) END AS totalresumen
FROM [dbo].[Bonos] b
LEFT JOIN [dbo].[BonosPredef] bp ON bp.id = b.idBonosPredef
LEFT JOIN (SELECT idbono, COUNT(*) AS sesiones, SUM(precio) AS importe, SUM(tiempo) AS tiempo
    FROM [dbo].[segcli] WHERE idbono IS NOT NULL GROUP BY idbono) u ON u.idbono = b.id
LEFT JOIN (SELECT idBonos, SUM(total) AS importe
    FROM [dbo].[prevcobros] WHERE cobrado > 0 GROUP BY idBonos) c ON c.idBonos = b.id
GO
