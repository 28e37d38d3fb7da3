using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;
using System.Collections.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Bloque de un formulario de pruebas (campo, notas o tabla), en su orden.
    /// </summary>
    public class pruebascontrolesformulario : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idform { get; set; }
        public string titulo { get; set; }
        public int tipo { get; set; }
        public int subtipo { get; set; }
        public int orden { get; set; }
        public bool eliminado { get; set; }

        /// <summary> Celdas del bloque tabla </summary>
        [Campo(Ignore = true)]
        public List<pruebastablacelda> celdas { get; set; }
    }
}
