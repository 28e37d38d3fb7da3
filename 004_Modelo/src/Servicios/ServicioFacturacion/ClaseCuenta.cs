/*
 * Lists the classes of billing document at 0 to 5, each with a Description label for display.
 * Negative values mark special selections (COBRO_DESCUENTO -1, NoConstar -2, Todas -3), and
 * cuenexpe, at 6, carries no label.
 */
using System.ComponentModel;

namespace Modelo.Servicios.ServicioFacturacion
{
    public enum ClaseCuenta
    {
        //0 facturas, 1 proformas, 2 presupuestos, 3 albaranes, 4 pedidos, 5 partes de trabajo

        COBRO_DESCUENTO = -1,
        NoConstar = -2,
        Todas = -3,
        [Description("Factura")] OFICIAL = 0,
        [Description("Proforma")] PROFORMA = 1,
        [Description("Presupuesto")] PRESUPUESTO = 2,
        [Description("Albarán")] ALBARAN = 3,
        [Description("Pedido")] PEDIDO = 4,
        [Description("Orden de Trabajo")] PARTE_TRABAJO = 5,
        cuenexpe = 6
    }
}
