using System;

namespace Modelo.Entidades.Generic
{
    /// <summary>
    /// Configuración recomendada que guarda y devuelve el servicio de configuraciones: la
    /// configuración comprimida en json, para un colectivo y una versión del programa.
    /// </summary>
    public class configuracionMNRecomendada
    {
        public int id { get; set; }
        public string descripcion { get; set; }
        public DateTime fecha { get; set; }
        public bool esGeneral { get; set; }
        public string colectivo { get; set; }
        public string version { get; set; }
        public bool esPorDefecto { get; set; }
        public string json { get; set; }
    }
}
