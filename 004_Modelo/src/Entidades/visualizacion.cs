/*
 * Describes one display setting: which field on which panel, for which client database type,
 * whether it is visible, its order and a description. The constructors chain into the
 * five-argument one, so visible defaults to true and orden to 0; id, tipobd and tipoOpor are only
 * set through their properties.
 */
using Modelo.Configuracion;
using Modelo.Servicios.ServicioClientes;

namespace Modelo.Entidades
{
    public class visualizacion
    {
        public Visualizacion.IdCampos idCampo { get; set; }
        public Visualizacion.IdPaneles idPanel { get; set; }
        public ServicioClientes.tipoCliente tipobd { get; set; }

        public bool visible { get; set; }
        public int id { get; set; }
        public int orden { get; set; }
        public string descripcion { get; set; }
        public string tipoOpor { get; set; }

        public visualizacion() { }
        public visualizacion(Visualizacion.IdCampos c, Visualizacion.IdPaneles p, string d) : this(c, p, d, true) { }
        public visualizacion(Visualizacion.IdCampos c, Visualizacion.IdPaneles p, string d, bool v) : this(c, p, d, v, 0) { }
        public visualizacion(Visualizacion.IdCampos c, Visualizacion.IdPaneles p, string d, bool v, int o)
        {
            idCampo = c;
            idPanel = p;
            descripcion = d;
            visible = v;
            orden = o;
        }
    }
}
