/*
 * Data holder for a catalogue entry of medical controls, with an ordering index, a description and
 * a predefined flag.
 */
namespace Modelo.Entidades
{
    using Modelo.DAOs.Factorias;

    public class ControlesMedicosPredef
    {
        public int id { get; set; }
        public int indice { get; set; }
        public string descripcion { get; set; }
        public bool predefinido { get; set; }


        }
}
