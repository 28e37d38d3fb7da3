/*
 * Gives names to the two tipoActuacion values of ValoracionActuacionCliente. The short backing
 * type requires both constants to be compile-time values that fit in a short.
 */
using Modelo.Entidades;

namespace Modelo.DAOs.ValoracionActuacionClienteDao
{
    /// <summary>
    /// Valores de ValoracionActuacionCliente.tipoActuacion.
    /// </summary>
    public enum TipoActuacion : short
    {
        expediente = ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_EXPEDIENTE,
        cliente = ValoracionActuacionCliente.TIPO_VALORACION_ACTUACION_CLIENTE
    }
}
