/*
 * Interface exposing a message text meant for display to the user.
 */
namespace Modelo.Auxiliar.Excepciones
{
    public interface IMostrableAlUsuario
    {
        string MessageUsuario { get; }
    }
}
