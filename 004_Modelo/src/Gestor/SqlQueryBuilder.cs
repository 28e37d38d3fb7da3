/*
 * Builds SQL SELECT text by string concatenation from a column list, filter clauses, group-by
 * columns and an optional list of child builders; no query parameters are used. With no children,
 * Build emits SELECT, then the column list, then Body (the rest of the statement), then the
 * grouped filter conditions, and a GROUP BY for aggregation queries. With two or more children,
 * Build joins each child's query with union all and wraps the result in an outer query that sums
 * valor. Callers fill the lists through the Add methods before calling Build. No results are
 * cached, so Build can run again after more items are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Gestor {
    public class SqlColumn {
        public string Field { get; set; }
        public string SqlField { get; set; }

        /// <summary>
        /// With one argument the output name and the SQL expression are the same text.
        /// </summary>
        public SqlColumn(string field) {
            Field = field;
            SqlField = field;
        }
        public SqlColumn(string field, string sql) {
            Field = field;
            SqlField = sql;
        }
    }

    public class SqlQueryBuilder {
        /// <summary>
        /// Its name is inserted verbatim, padded with spaces, between clauses that share a group
        /// and field, and between fields within a group.
        /// </summary>
        public SqlLogicOperation operation { get; set; }
        public QueryType type { get; set; }
        public object Tag { get; set; }

        protected List<SqlColumn> columns = new List<SqlColumn>();
        protected List<WhereClause> filters = new List<WhereClause>();
        protected List<SqlColumn> groupby = new List<SqlColumn>();
        /// <summary>
        /// When this list is non-empty, Build uses only the children and ignores this builder's own
        /// Body and filters.
        /// </summary>
        public List<SqlQueryBuilder> queries = new List<SqlQueryBuilder>();
        public string Body;

        private string OperationString {
            get { return " " + operation.ToString() + " "; }
        }

        public void AddQuery(SqlQueryBuilder query) {
            queries.Add(query);
        }
        public void AddWhereClause(WhereClause clause) {
            filters.Add(clause);
        }
        public void AddColumn(SqlColumn column) {
            columns.Add(column);
        }
        public void AddGroupBy(SqlColumn column) {
            groupby.Add(column);
        }

        public string Build() {
            if (queries.Count > 0) return Composite();
            else {
                // For non-aggregation queries the column list is empty, so Body must supply the
                // selected columns itself.
                string sql = "SELECT " + getColumnsSql() + " " + Body;
                sql = combineFilterSql(sql, getFilterSql());
                if (type == QueryType.AGGREGATION)
                    sql = combineGroupBy(sql);
                return sql;
            }
        }

        public string Composite() {
            // A single child is returned as built, without the outer summing wrapper.
            if (queries.Count == 0) return "";
            else if (queries.Count == 1) return queries[0].Build();
            else {
                string sqlOperations = "";
                foreach (SqlQueryBuilder query in queries)
                    sqlOperations += string.Format("{0}({1}) ", sqlOperations != "" ? " union all " : "", query.Build());
                return wrapAggregationQuery(sqlOperations);
            }
        }

        #region Metodos Sql
        private string getColumnsSql() {
            if (type == QueryType.AGGREGATION)
                return getResumeColumnsSql();
            else return getSelectColumnsSql();
        }

        /// <summary>
        /// The value column is COUNT(*) unless a column has a SqlField, in which case it is SUM of
        /// the last such column. Columns with only a Field become "0 as Field" placeholders, and
        /// group-by columns are appended as "SqlField as Field". The one-argument SqlColumn
        /// constructor always sets SqlField, so a placeholder only appears when SqlField was later
        /// set to null or empty.
        /// </summary>
        private string getResumeColumnsSql() {
            string sqlColumns = "";
            string valorSql = "COUNT(*)";
            foreach (SqlColumn column in columns) {
                if (!string.IsNullOrEmpty(column.SqlField))
                    valorSql = string.Format("SUM({0})", column.SqlField);
                else if (!string.IsNullOrEmpty(column.Field))
                    sqlColumns = GestorContextoSinCache.concatenarString(sqlColumns, "0 as " + column.Field, ", ");
            }
            valorSql += "as valor";

            sqlColumns = GestorContextoSinCache.concatenarString(valorSql, sqlColumns, ", ");

            foreach (SqlColumn column in groupby)
                sqlColumns = GestorContextoSinCache.concatenarString(sqlColumns, column.SqlField + " as " + column.Field, ", ");
            return sqlColumns;
        }

        private string getSelectColumnsSql() {
            return "";
        }

        /// <summary>
        /// Clauses are grouped by Group, then by Field, with a null Field stored as "". Group must
        /// not be null, because it is a dictionary key. Example with operation OR, clauses
        /// (g1,a,"a=1"), (g1,a,"a=2") and (g2,b,"b=3") gives "( ( a=1 OR a=2 ) ) AND ( ( b=3 ) )".
        /// A clause that renders empty still creates its entries but adds no text.
        /// </summary>
        private string getFilterSql() {
            string sql = "";
            Dictionary<string, Dictionary<string, string>> groups = new Dictionary<string, Dictionary<string, string>>();
            foreach (WhereClause clause in filters) {
                sql = "";
                string filterSql = AddEmptyValues(clause);

                if (!groups.Keys.Contains(clause.Group))
                    groups.Add(clause.Group, new Dictionary<string, string>());
                Dictionary<string, String> groupFilter = groups[clause.Group];
                string filterKey = clause.Field == null ? "" : clause.Field;
                if (groupFilter.Keys.Contains(filterKey))
                    sql = groupFilter[filterKey];
                else groupFilter.Add(filterKey, "");

                if (!string.IsNullOrEmpty(filterSql))
                    sql += (sql != "" ? OperationString : "") + filterSql;
                groupFilter[filterKey] = sql;
            }

            sql = "";
            foreach (string groupKey in groups.Keys) {
                Dictionary<string, string> group = groups[groupKey];
                string groupSql = "";
                foreach (string fieldKey in group.Keys) {
                    if (group[fieldKey].Trim() != "")
                        groupSql +=
                            (groupSql != ""? OperationString : "") +
                            "( " +
                                group[fieldKey] +
                            " )";
                }
                if (groupSql != "")
                    sql +=
                    (sql != "" ?" AND ": "" ) +
                    "( " +
                        groupSql +
                    " )";
            }

            return sql;
        }

        /// <summary>
        /// Any "WHERE" in the statement, in any letter case, counts as an existing WHERE. This
        /// includes one inside a subquery or an identifier, and in that case the filter is appended
        /// with AND.
        /// </summary>
        private string combineFilterSql(string bodySql, string filterSql) {
            if (string.IsNullOrEmpty(filterSql)) return bodySql;

            string sql = bodySql;
            if (sql.ToUpper().Contains("WHERE"))
                sql = sql + " AND ( " + filterSql + " )";
            else sql += " WHERE " + filterSql;
            return sql;
        }

        /// <summary>
        /// EmptyValues 1 also accepts a null or empty SqlField, and -1 also accepts a non-null,
        /// non-empty SqlField. Both are ORed with SqlQuery when it exists, or used alone when it
        /// does not. A value of 0, or any other value, returns SqlQuery unchanged.
        /// </summary>
        private string AddEmptyValues(WhereClause filter) {
            if (string.IsNullOrEmpty(filter.SqlQuery)) {
                if (filter.EmptyValues == 0)
                    return filter.SqlQuery;
                else if (filter.EmptyValues == 1)
                    return string.Format(" ( {0} is null or CONVERT( VARCHAR, {0}) = '' ) ", filter.SqlField);
                else if (filter.EmptyValues == -1)
                    return string.Format(" ( {0} is not null and CONVERT( VARCHAR, {0}) <> '' ) ", filter.SqlField);
            } else {
                if (filter.EmptyValues == 1)
                    return string.Format(" ( ({0}) OR ( {1} is null or CONVERT( VARCHAR, {1}) = ''  ) ) ",
                        filter.SqlQuery, filter.SqlField);
                else if (filter.EmptyValues == -1)
                    return string.Format(" ( ({0}) OR ( {1} is not null and CONVERT( VARCHAR, {1}) <> ''  ) ) ",
                        filter.SqlQuery, filter.SqlField);
            }
            return filter.SqlQuery;
        }

        /// <summary>
        /// The outer query selects sum(valor) plus each column's Field name and groups by each
        /// group-by Field name. Every child must therefore expose columns named valor and those
        /// names.
        /// </summary>
        private string wrapAggregationQuery(string innerSql) {
            string columns = "sum(valor) as valor";
            foreach (SqlColumn column in this.columns)
                columns = GestorContextoSinCache.concatenarString(columns, column.Field, ", ");

            string groupBy = "";
            foreach(SqlColumn column in this.groupby)
                groupBy = GestorContextoSinCache.concatenarString(groupBy, column.Field, ", ");

            return string.Format("SELECT {0} FROM ({1}) T {2} {3}",
                columns,
                innerSql,
                groupBy != "" ? "GROUP BY" : "",
                groupBy);
        }

        private string combineGroupBy(string sql) {
            string groupby = "";
            // GROUP BY uses the SQL expressions rather than the aliases. ISNULL and NULLIF are
            // removed before the test, so "ISNULL(x, 0)" is kept, while any other text containing
            // null, such as "x is not null", is dropped.
            foreach (SqlColumn column in this.groupby) {
                // Group expressions containing a null literal (such as constant null columns) are
                // left out of GROUP BY, since a constant needs no grouping.
                if (!string.IsNullOrEmpty(column.SqlField) &&
                   !column.SqlField.ToLower().Trim().Replace("isnull", "").Replace("nullif", "").Contains("null"))
                    groupby = GestorContextoSinCache.concatenarString(groupby, column.SqlField, ", ");
            }

            if(groupby != "")
                return sql + " GROUP BY " + groupby;
            return sql;
        }
        #endregion
    }

    /// <summary>
    /// Group and Field decide how clauses are combined; SqlQuery is the condition text. SqlField is
    /// the column that the empty-value tests use. EmptyValues is read as 0, 1 or -1.
    /// </summary>
    public class WhereClause {
        public String Group { get; set; }
        public string Field { get; set; }
        public string SqlField { get; set; }
        public string SqlQuery { get; set; }
        public int EmptyValues { get; set; }
    }
}
