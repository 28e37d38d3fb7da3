/*
 * Attachment row with an id, icodcli, fecha and linea, an image path and description. It also
 * holds an optional upload date and flag, a location, an optional concept date and line, a phase
 * and a document type.
 */
using System;

namespace Modelo.Entidades
{
    public class oporcuentasadjun
    {
        public int id { get; set; }
        public int icodcli { get; set; }
        public DateTime fecha { get; set; }
        public int linea { get; set; }
        public string imagen { get; set; }
        public string descripcion { get; set; }
        public DateTime? fechaftp { get; set; }
        public Int16? subidoftp { get; set; }
        public string ubicacion { get; set; }
        public DateTime? fechaconcepto { get; set; }
        public int? lineaconcepto { get; set; }
        public string fase { get; set; }
        public string tipodocumento { get; set; }
    }
}
