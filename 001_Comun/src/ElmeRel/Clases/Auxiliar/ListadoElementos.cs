/*
 * Serializable copy: a description, a date and compressed elements grouped by an integer key,
 * written and read as JSON with Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using Comun.ElmeRel.Elementos;
using Newtonsoft.Json;

namespace Comun.ElmeRel.Clases.Auxiliar
{
    /// <summary> Copia de configuración: elementos comprimidos por tipo de configuración </summary>
    public class ListadoElementos
    {
        public string Descripcion { get; set; }
        public DateTime Fecha { get; set; }
        /// <summary>
        /// Starts as an empty dictionary; Json.NET writes the int keys as JSON property-name
        /// strings, and FromJson of the text "null" returns null.
        /// </summary>
        public Dictionary<int, List<ElementoComprimido>> DicElementos { get; set; } = new Dictionary<int, List<ElementoComprimido>>();

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ListadoElementos FromJson(string json)
        {
            return JsonConvert.DeserializeObject<ListadoElementos>(json);
        }
    }
}
