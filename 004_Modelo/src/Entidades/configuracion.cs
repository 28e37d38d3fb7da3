/*
 * Data holder for a setting keyed by section and identity, with its value always stored as a
 * string.
 */
namespace Modelo.Entidades {
    using Modelo.DAOs.Factorias;

    public class configuracion {
        public int id { get; set; }
        public string seccion { get; set; }
        public string identidad { get; set; }
        public string valor { get; set; }

        public configuracion() { }

        public configuracion(int id, string seccion, string identidad, string valor) {
            this.id = id;
            this.seccion = seccion;
            this.identidad = identidad;
            this.valor = valor;
        }
        /// <summary>
        /// Sets id to 0, which the parameterless constructor also leaves, so only the four-argument
        /// form gives a nonzero id.
        /// </summary>
        public configuracion(string seccion, string identidad, string valor) {
            this.id = 0;
            this.seccion = seccion;
            this.identidad = identidad;
            this.valor = valor;
        }
    }
}
