/*
 * Record describing one column: ancho, alineacion, formato, orden, key and label field names, an
 * sql string, listado values, visibility and read-only flags, and a System.Data.DbType.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class gestortareacolumna
    {
        /// <summary>
        /// agrupada and numeracion are int, while fija, sololectura and visible are bool.
        /// </summary>
        public int agrupada { get; set; }
        public string alineacion { get; set; }
        public int ancho { get; set; }
        public string campoClave { get; set; }
        public string campoEtiqueta { get; set; }
        public string campoTexto { get; set; }
        /// <summary>
        /// DbType is the ADO.NET data-type enum; an unset instance holds its zero value,
        /// DbType.AnsiString.
        /// </summary>
        public System.Data.DbType DBType { get; set; }
        public bool fija { get; set; }
        public string formato { get; set; }
        public int numeracion { get; set; }
        public int orden { get; set; }
        public string origenDato { get; set; }
        public string origenEtiqueta { get; set; }
        public bool sololectura { get; set; }
        public string sql { get; set; }
        public string tipoListado { get; set; }
        public string valoresListado { get; set; }
        public bool visible { get; set; }
        public string visualizacion { get; set; }
    }
}
