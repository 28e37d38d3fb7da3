/*
 * Plain record linking idOrigen to idOrigenAsociado, with optional filtro, consultasql and campos
 * text and several bool flags.
 */
using System;

namespace Modelo.Entidades
{
    public class plantillaorigenasociado
    {
        public string campos { get; set; }
        public string consultasql { get; set; }
        public string filtro { get; set; }
        public int? idCarpeta { get; set; }
        public int idOrigen { get; set; }
        public int idOrigenAsociado { get; set; }
        public bool multiple { get; set; }
        /// <summary>
        /// origen1 and origen2 start null; nothing in this class ties them to idOrigen or
        /// idOrigenAsociado.
        /// </summary>
        public Modelo.Entidades.plantillaorigen origen1 { get; set; }
        public Modelo.Entidades.plantillaorigen origen2 { get; set; }
        public string prefijo { get; set; }
        public bool seleccionarFila { get; set; }
        public string texto { get; set; }
        public bool usarConsulta { get; set; }
        public string vinculo { get; set; }
    }
}
