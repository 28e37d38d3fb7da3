
namespace Modelo.Entidades
{
    /// <summary>
    /// class para que se utilice en widget y en botones desde lugares donde no se podia utilizar un row
    /// </summary>
    public class nivelpermisos
    {
        public int? nivel { get; set; }
        public bool existePermiso { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, so a permission with no password can still
        /// be compared or concatenated without a null check.
        /// </summary>
        public string password { get; set; } = "";
        public string descripcion { get; set; }
    }
}
