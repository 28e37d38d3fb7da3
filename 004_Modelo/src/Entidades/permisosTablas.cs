/*
 * Record declared in the Modelo namespace rather than Modelo.Entidades, with id, codPermiso,
 * codOpe, tipotabla and a bool valor.
 */
namespace Modelo
{
    public class permisosTablas
    {
        public int id { get; set; }
        public int codPermiso { get; set; }
        public int codOpe { get; set; }
        public int tipotabla { get; set; }
        public bool valor { get; set; }
    }
}
