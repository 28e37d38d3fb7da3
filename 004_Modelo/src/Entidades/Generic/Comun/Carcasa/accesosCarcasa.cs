/*
 * Node record with a primary key id that is not an identity, so callers supply it, plus a parent
 * id and a label.
 */
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun.Carcasa
{
    public class accesosCarcasa : IGenericEntity
    {
        [Campo(PrimaryKey = true)]
        public int id { get; set; }
        public int idPadre { get; set; }
        public string etiqueta { get; set; }
    }
}
