-- advAboUsu: for each tooth chart treatment (segodont, idOdontograma), what has been collected for it through payment forecast lines (TratamientosCobros.idlineprevcobro, lines not invoiced), billed on client account entries (TratamientosFacturas, cuencli.fsalidaseuro) and paid by the insurer (TratamientosCobros.idcobroMutua, controlmutua); NULL where nothing is, float (the code takes a total only as a double).
CREATE VIEW [dbo].[vCobradoTratamiento] AS
SELECT so.id AS idsegodont, so.idOdontograma,
    CAST((SELECT SUM(lp.total) FROM [dbo].[TratamientosCobros] tc INNER JOIN [dbo].[lineprevcobros] lp ON lp.id = tc.idlineprevcobro
        WHERE tc.idsegodont = so.id AND ISNULL(lp.factura, 0) = 0) AS float) AS totalcobrado,
    CAST((SELECT SUM(cu.fsalidaseuro) FROM [dbo].[TratamientosFacturas] tf
        INNER JOIN [dbo].[cuencli] cu ON cu.icodcli = tf.cuenta_icodcli AND cu.dfecha = tf.cuenta_dfecha AND cu.linea = tf.cuenta_linea
        WHERE tf.idsegodont = so.id) AS float) AS totalfacturado,
    CAST((SELECT SUM(cm.fimporte) FROM [dbo].[TratamientosCobros] tc INNER JOIN [dbo].[controlmutua] cm ON cm.id = tc.idcobroMutua
        WHERE tc.idsegodont = so.id) AS float) AS totalcobradomutua
FROM [dbo].[segodont] so
GO
