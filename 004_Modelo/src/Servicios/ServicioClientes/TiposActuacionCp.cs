/*
 * Gives the two valuation type codes short names: Expediente maps to the case constant and Cita to
 * the client constant of ValoracionActuacionCliente.
 */
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioClientes
{
    public static class TiposActuacionCp
    {
        public const short Expediente = ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_EXPEDIENTE;
        public const short Cita = ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_CLIENTE;
    }
}
