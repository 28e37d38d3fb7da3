using System;
using System.Collections.Generic;

namespace Comun.ElmeRel.Elementos
{
    /// <summary> Forma compacta de un elemento de configuración: P (clave) y V (valores) </summary>
    public class ElementoComprimido
    {
        private const string SEPARADOR = "|";

        public string P { get; set; }
        public List<Object> V { get; set; } = new List<Object>();

        /// <summary> Une las partes de la clave; Separar es su inversa </summary>
        public static string Concatenar(params string[] partes)
        {
            return string.Join(SEPARADOR, partes);
        }

        /// <summary> Separa la clave en a lo sumo numPartes partes </summary>
        public static string[] Separar(string clave, int numPartes)
        {
            return (clave ?? string.Empty).Split(new[] { SEPARADOR }, numPartes, StringSplitOptions.None);
        }
    }
}
