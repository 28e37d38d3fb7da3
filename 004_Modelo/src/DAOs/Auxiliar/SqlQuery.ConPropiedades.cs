/*
 * Pairs a SQL text with its list of Parametro values; the params constructor copies the array into
 * a new list and delegates to the list constructor.
 */
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.DAOs.Auxiliar
{
    public class SqlQuery
    {
        public SqlQuery(string consulta, List<Parametro> parametros)
        {
            this.Consulta = consulta;
            this.Parametros = parametros;
        }

        /// <summary>
        /// Calling it with no arguments gives an empty list, while an explicit null array makes
        /// ToList throw.
        /// </summary>
        public SqlQuery(string consulta, params Parametro[] parametros) : this(consulta, parametros.ToList())
        {
        }

        public string Consulta { get; set; }
        public List<Parametro> Parametros { get; set; }
    }
}
