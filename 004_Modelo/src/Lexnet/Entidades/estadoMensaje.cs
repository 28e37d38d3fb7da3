/*
 * PendienteEnvioCloud (-2) and PendienteDescarga (-1) sit below Recibido at 0; Borrador stands
 * apart at 10.
 */
namespace Modelo.Lexnet.Entidades
{
    public enum estadoMensaje
    {
        PendienteEnvioCloud = -2,
        PendienteDescarga = -1,
        Recibido = 0,
        Enviando = 1,
        Enviado = 2,
        ExcesoCabida = 3,
        Borrador = 10,
    }
}
