/*
 * Lists copy directions between Cliente and Expediente; the values start at 1, so 0 matches no
 * member.
 */
namespace Modelo.Servicios.ServicioHistorial
{
    public enum TipoCopiaActuacion
    {
        ClienteACliente = 1, ClienteAExpediente = 2, ExpedienteACliente = 3, ExpedienteAExpediente = 4
    }
}
