/*
 * Only three distinct values exist: ActuacionCliente 0, ActuacionExpediente 1 and Predefinida 2.
 * The six other names alias them, so Cliente equals ActuacionCliente.
 */
namespace Modelo.Entidades
{

    public enum OrigenRecordatorio
    {
        ActuacionCliente,
        ActuacionExpediente,
        Predefinida,
        actuacionCliente = ActuacionCliente,
        actuacionExpediente = ActuacionExpediente,
        Cliente = ActuacionCliente,
        Expediente = ActuacionExpediente,
        actuaciones = Predefinida,
        ActuacionPredefinida = Predefinida
    }
}
