using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Formulario de pruebas predefinido: referencia, descripción y tipo de actuación que propone.
    /// </summary>
    public class pruebasformulario : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public string referencia { get; set; }
        public string descripcion { get; set; }
        public string tipo { get; set; }
        public int clase { get; set; }
        public bool eliminado { get; set; }
    }
}
