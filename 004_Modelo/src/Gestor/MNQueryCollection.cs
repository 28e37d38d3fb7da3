/*
 * Keeps the MNQuery list that MNQueryBuilder turns into child queries, merging queries that carry
 * a client type into the first such query, so one SQL text covers several client types.
 */
using System.Collections.Generic;
using System.Collections;

namespace Modelo.Gestor
{
    public class MNQueryCollection : IEnumerable
    {
        List<MNQuery> queries;
        public MNQueryCollection()
        {
            this.queries = new List<MNQuery>();
        }
        public void AddQuery(MNQuery query)
        {
            // Only TipoCliente is checked: the new type is appended to the first stored query with
            // a non-negative type, and the new query is dropped. Types 1, 2 and 3 give one stored
            // query of type 1 with list [2, 3].
            if (query.TipoCliente >= 0)
            {
                foreach (MNQuery q in queries)
                {
                    if (q.TipoCliente >= 0)
                    {
                        q.ListaTiposCliente.Add(query.TipoCliente);
                        return;
                    }
                }
            }
            this.queries.Add(query);
        }
        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return this.queries.GetEnumerator();
        }

        #endregion
    }
}
