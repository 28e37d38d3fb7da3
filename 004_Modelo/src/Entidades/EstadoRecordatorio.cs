/*
 * Four states, 0 to 3; Propuesto is an alias of Pendiente (0).
 */
namespace Modelo.Entidades
{

    public enum EstadoRecordatorio
    {
        Pendiente,
        Enviado,
        EnBandejaSalida,
        Cancelado,
        Propuesto = Pendiente
    }
}
