/*
 * Plain data holder pairing an id and account with a modify flag.
 */
namespace Modelo.Entidades
{
    public class permisosGoogleDrive
    {
        public int id { get; set; }
        public string cuenta { get; set; }
        public bool modificar { get; set; }
    }
}
