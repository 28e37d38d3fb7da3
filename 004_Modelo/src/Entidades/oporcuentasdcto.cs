/*
 * Document row with an id, icodcli, the parent date and line, and the document's own date and
 * line. It also holds a title, a letter name, an optional upload date, optional subidoftp and
 * enviar values, a phase and a document type.
 */
using System;

namespace Modelo.Entidades
{
    public class oporcuentasdcto
    {
        public int id { get; set; }
        public int icodcli { get; set; }
        public DateTime fechaoportunidad { get; set; }
        public int linea { get; set; }
        public DateTime fechadcto { get; set; }
        public int lineadcto { get; set; }
        public string titulo { get; set; }
        public string nombrecarta { get; set; }
        public DateTime? fechaftp { get; set; }
        public Int16? subidoftp { get; set; }
        public Int16? enviar { get; set; }
        public string fase { get; set; }
        public string tipodocumento { get; set; }
    }
}
