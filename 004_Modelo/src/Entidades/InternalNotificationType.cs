/*
 * Ten values numbered 0 to 9 in declaration order, from Correo at 0 to Comunicaciones at 9.
 */
namespace Modelo.Entidades
{
    public enum InternalNotificationType
    {
        Correo,
        Agenda,
        Actuaciones,
        Boletines,
        Evento,
        Expedientes,
        Clientes,
        AvisoExpediente,
        AvisoCliente,
        Comunicaciones
    }
}
