using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Valor rellenado en un formulario de pruebas para una entidad (tipoentidad, identidad).
    /// </summary>
    public class pruebasvaloresceldas : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idcelda { get; set; }
        public int identidad { get; set; }
        public int tipoentidad { get; set; }
        public string valor { get; set; }
    }
}
