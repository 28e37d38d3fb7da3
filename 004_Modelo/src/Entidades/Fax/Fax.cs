/*
 * Maps one fax to the Fax table through EntidadClase and EntidadCampo, each property tied to a
 * column of the same name; the class adds no logic of its own.
 */
using System;

namespace Modelo.Entidades.Fax
{
    [EntidadClase("Fax")]
    public class Fax : Entidad
    {
        [EntidadCampo("id_externo")]
        public string id_externo { get; set; }

        [EntidadCampo("codsubusu")]
        public int codsubusu { get; set; }

        [EntidadCampo("remitente")]
        public string remitente { get; set; }

        [EntidadCampo("destinatario")]
        public string destinatario { get; set; }

        [EntidadCampo("asunto")]
        public string asunto { get; set; }

        /// <summary>
        /// fecha is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        [EntidadCampo("fecha")]
        public DateTime fecha { get; set; }

        [EntidadCampo("paginas")]
        public int paginas { get; set; }

        [EntidadCampo("prioridad")]
        public int prioridad { get ; set; }
    }
}
