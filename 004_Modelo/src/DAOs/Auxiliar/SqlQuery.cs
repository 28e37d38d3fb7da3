/*
 * Pairs SQL statement text with the Parametro list its placeholders use, so GenericDao can pass a
 * whole query around as one value.
 */
using System.Collections.Generic;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.Auxiliar
{
    public class SqlQuery
    {
        public string Consulta;
        public List<Parametro> Parametros;

        public SqlQuery(string consulta, List<Parametro> parametros)
        {
            this.Consulta = consulta;
            this.Parametros = parametros;
        }

        /// <summary>
        /// The params overload copies the array into a new list, so a call with no parameters gives
        /// an empty list.
        /// </summary>
        public SqlQuery(string consulta, params Parametro[] parametros) : this(consulta, new List<Parametro>(parametros))
        {
        }
    }
}
