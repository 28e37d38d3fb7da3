namespace Modelo.Entidades
{
    /// <summary>
    /// Named visibility switch.
    /// </summary>
    public class ConfigVisualizacion
    {
        //no se parsea pero es una referencia a la tabla
        public int id { get; set; }
        /// <summary>
        /// Lookups are by name, so the text has to match exactly.
        /// </summary>
        public string nombre { get; set; }
        public bool valor { get; set; }
    }
}
