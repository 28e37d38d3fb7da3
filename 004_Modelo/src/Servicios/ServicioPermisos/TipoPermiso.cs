/*
 * Describes one permission type by its name, description, the tablas it applies to and its
 * pestaña. The constructor only stores the values, and porNombrePestaña is true unless another
 * value is passed.
 */
namespace Modelo.Servicios.ServicioPermisos
{
    public class TipoPermiso
    {
        public string nombre { get; set; }
        public TipoTabla[] tablas { get; set; }
        public string descripcion { get; set; }
        public string pestaña { get; set; }
        public bool porNombrePestaña { get; set; }

        public TipoPermiso(string nombre, TipoTabla[] tablas, string descripcion, string pestaña, bool porNombrePestaña = true)
        {
            this.nombre = nombre;
            this.tablas = tablas;
            this.descripcion = descripcion;
            this.pestaña = pestaña;
            this.porNombrePestaña = porNombrePestaña;
        }
    }
}
