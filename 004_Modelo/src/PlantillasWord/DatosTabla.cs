/*
 * Holds an index, a list of CampoWord fields and a nested list of string values, both lists
 * created empty by the constructor.
 */
using System.Collections.Generic;

namespace Modelo.PlantillasWord
{
    public class DatosTabla
    {
        public DatosTabla(int indice)
        {
            this.indice = indice;
            Campos = new List<CampoWord>();
            Valores = new List<List<string>>();
        }

        public int indice { get; set; }
        /// <summary>
        /// The setter is private, so callers fill this list and Valores in place and cannot replace
        /// them.
        /// </summary>
        public List<CampoWord> Campos { get; private set; }
        public List<List<string>> Valores { get; private set; }
    }
}
