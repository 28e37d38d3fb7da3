/*
 * Value type pairing a nombre string with a principal flag; its default holds null and false.
 */
namespace Modelo.Lexnet.AccesoServicios
{
    public struct adjuntoMensaje
    {
        public string nombre;
        public bool principal;
    }
}
