/*
 * Numbers fifteen client report indicators, 0 to 14. They cover client counts by contact data,
 * missing, overdue or dormant history, open or lost opportunities, active and dropped clients,
 * debt, billing and amounts collected.
 */
namespace Modelo.Serivicios.ServicioDatosInformes
{
    public enum Indicadores
    {
        num_Clientes =0,
        num_Clientes_Correo = 1,
        num_Clientes_Movil = 2,
        num_Clientes_Sin_Historial = 3,
        num_Clientes_Actu_Retrasadas = 4,
        num_Clientes_Actu_Prioritarias_Retrasadas = 5,
        num_Clientes_Dormido_Historial = 6,
        num_Clientes_Opor_Abiertas = 7,
        num_Clientes_Opor_Perdidas = 8,
        num_Clientes_Dormido_Opor = 9,
        num_Clientes_Activos = 10,
        num_Clientes_Bajas = 11,
        num_Morosidad_15 = 12,
        num_Clientes_Facturacion = 13,
        num_Clientes_Total_Cobrado = 14,
    }
}
