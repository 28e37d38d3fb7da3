/*
 * Data holder for a phase with a description and a type string.
 */
namespace Modelo.Entidades {
    using Modelo.DAOs.Factorias;

    public class fases {
        public int id { get; set; }
        public string descripcion { get; set; }
        public string tipo { get; set; }
    }
}
