/*
 * Record mixing stored values with in-memory ones: most members are strings, ints and nullable
 * ints, while DatoEvaluado and Tipo carry an object and a TipoResumen. Filter text is held twice,
 * as filtroWhere and FiltroWhereFormateado, plus a separate filtro2.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorresumen
    {
        /// <summary>
        /// calculado and crearFormula are int, not bool, so any numeric value fits, not just 0 and
        /// 1.
        /// </summary>
        public int calculado { get; set; }
        public string campo { get; set; }
        public string campoVisualizacion { get; set; }
        public string caseSql { get; set; }
        public int? codusu { get; set; }
        public string controlPadre { get; set; }
        public int crearFormula { get; set; }
        /// <summary>
        /// DatoEvaluado is typed object, so it can hold any value and readers must cast it to use
        /// it.
        /// </summary>
        public object DatoEvaluado { get; set; }
        public string expresion { get; set; }
        public string expresionUnBound { get; set; }
        public string filtro2 { get; set; }
        public string filtroWhere { get; set; }
        public string FiltroWhereFormateado { get; set; }
        public int id { get; set; }
        public int? idgrupo { get; set; }
        public int idtipogestor { get; set; }
        public bool kpi { get; set; }
        public string nombre { get; set; }
        public int? ordenForm { get; set; }
        public int? ordenPanel { get; set; }
        public string texto { get; set; }
        public Modelo.Entidades.TipoResumen Tipo { get; set; }
        public int? tipoFormato { get; set; }
        public int? visibleForm { get; set; }
        public int? visiblePanel { get; set; }
    }
}
