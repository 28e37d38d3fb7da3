/*
 * Combines both InformesAutomaticos interfaces and adds a read-only integer,
 * infAutomaticoActuacionID.
 */
namespace Modelo.Entidades
{
    public interface IInformesAutomaticosActuacion : InformesAutomaticosCliente, InformesAutomaticosUsuario
    {
        int infAutomaticoActuacionID { get; }
    }
}
