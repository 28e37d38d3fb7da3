/*
 * Carries a OneDrive file's name, id and web address.
 */
namespace Modelo.MSApi.Entidades
{
    public class ArchivoOneDrive
    {
        public string Nombre;
        public string Id;
        public string WebUrl;
    }
}
