/*
 * Collects column comparisons and produces the WHERE text and parameter list that DAO.FindWhere
 * uses. All conditions are joined by AND or all by OR. Every Add must come before CreateWhere and
 * CreateParams, and the two outputs belong together because each condition refers to the parameter
 * name Add chose.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.Factorias
{
    public class SqlFilter
    {
        private readonly OperadorLogico operador;
        private readonly List<string> condiciones = new List<string>();
        private readonly List<string> campos = new List<string>();
        private readonly List<Parametro> parametros = new List<Parametro>();

        public SqlFilter(OperadorLogico operador)
        {
            this.operador = operador;
        }

        public int ParamsCount
        {
            get { return parametros.Count; }
        }

        public void Add(string campo, TipoComparacion comparacion, object valor, DbType tipo)
        {
            // A column filtered more than once gets numbered parameter names: the first id is @id,
            // the second @id_1 and the third @id_2, so each value stays a separate parameter.
            int repetidos = parametros.Count(p => p.nombre == campo || p.nombre.StartsWith(campo + "_"));
            string nombre = repetidos == 0 ? campo : campo + "_" + repetidos;
            campos.Add(campo);
            condiciones.Add(string.Format("{0} @{1}", operadorSql(comparacion), nombre));
            parametros.Add(new Parametro(tipo, nombre, valor ?? DBNull.Value));
        }

        public string CreateWhere()
        {
            return CreateWhere(string.Empty);
        }

        public string CreateWhere(string prefijo)
        {
            // The prefix goes before every column: prefix t. with filters on id and nombre gives
            // t.id = @id AND t.nombre = @nombre. A filter with no conditions yields an empty
            // string.
            return string.Join(operador == OperadorLogico.OR ? " OR " : " AND ", condiciones.Select((c, i) => prefijo + campos[i] + " " + c));
        }

        public List<Parametro> CreateParams()
        {
            // Returns a copy, so changes to the returned list do not alter the filter.
            return new List<Parametro>(parametros);
        }

        private static string operadorSql(TipoComparacion comparacion)
        {
            // EQ and any comparison not listed become =.
            switch (comparacion)
            {
                case TipoComparacion.NE: return "<>";
                case TipoComparacion.GT: return ">";
                case TipoComparacion.LT: return "<";
                case TipoComparacion.GE: return ">=";
                case TipoComparacion.LE: return "<=";
                case TipoComparacion.LIKE: return "LIKE";
                default: return "=";
            }
        }
    }
}
