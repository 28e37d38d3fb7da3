using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Celda de un bloque tabla de un formulario de pruebas. La fila 0 y la columna 0 son las cabeceras.
    /// </summary>
    public class pruebastablacelda : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idcontrol { get; set; }
        public int fila { get; set; }
        public int columna { get; set; }
        public int tipo { get; set; }
        public string etiqueta { get; set; }
    }
}
