using System.Linq.Expressions;

namespace Modelo.Entidades
{
    /// <summary>
    /// Configuration entry for an operator, stored as a key and value pair. The operator code may
    /// be null.
    /// </summary>
    public class configLED
    {
        /// <summary>
        /// There are no comments for the configLED constructor in the schema.
        /// </summary>
        public configLED()
        {
        }

        public int id { get; set; }
        public int? codope { get; set; }
        public string llave { get; set; }
        public string valor { get; set; }
    }
}
