/*
 * Carries the data for one attachment between callers: paths, optional folder id, title, date, raw
 * bytes and version fields, all plain settable properties with no checks.
 */
using Modelo;
using System;

namespace Comun.Auxiliar
{
    public  class AdjuntoClase
    {

        public string rutaAdjunto { get; set; }
        public string rutaDestino { get; set; }
        public int? idcarpeta { get; set; }
        public string titulo { get; set; }
        public DateTime? fechaDocumento { get; set; }
        public byte[] contenido { get; set; }
        public bool eliminarOrigen { get; set; }
        public string NombrePorDefecto { get; set; }
        public bool YaEnRutaDestino { get; set; }
        public Int16 Version { get; set; }
        public Guid GuidVersion { get; set; }

        public AdjuntoClase( ) { }

        /// <summary>
        /// Sets only the source path and optional folder id; every other property keeps its
        /// default.
        /// </summary>
        public AdjuntoClase(string s, int? id = null)
        {
            this.rutaAdjunto = s;
            this.idcarpeta = id;
        }
    }
}
