/*
 * Configuration record with a name, summary text and control, a SQL query string, a template
 * table, user and sort field names, and lists of groups and filters. The lists are not created
 * here, so they read null until assigned.
 */
using System.Collections.Generic;

namespace Modelo.Entidades
{
    public class tipogestor
    {
        public int idtipogestor { get; set; }
        public string nombre { get; set; }
        public string textoResumen { get; set; }
        public string controlResumen { get; set; }
        public string consultasql { get; set; }
        public string tablaPlantillas { get; set; }
        public string campoUsuario { get; set; }
        public string campoOrdenar { get; set; }
        public List<Entidades.grupogestor> Grupos { get; set; }
        public List<filtro> Filtros { get; set; }
    }
}
