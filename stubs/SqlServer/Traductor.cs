// Stands in for SQL Server: carries the T-SQL forms that the project's SQL uses over to SQLite
// (dbo. prefixes, [names], N'..', TOP, OFFSET/FETCH, GETDATE, ISNULL, CONVERT/CAST, string +,
// DELETE without FROM, UPDATE ... FROM, SCOPE_IDENTITY, table hints, OBJECT_ID, sys.objects, sys.columns,
// INFORMATION_SCHEMA.TABLES/COLUMNS, SELECT ... INTO #temporary, PIVOT ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
    /// <summary>A select-list column as written; a * stands in the list as a null entry.</summary>
    public sealed class ColumnaPista
    {
        public string Nombre;      // alias or column name; "" for an unnamed expression; null when unknown
        public TipoSql Tipo;       // type worked out from the expression, or null
    }

    public sealed class Traduccion
    {
        public string Sql;
        public string Clase;                 // SELECT, INSERT, UPDATE, DELETE, OTRA
        public string TablaDestino;
        public List<ColumnaPista> Columnas;  // a null entry for each *
        public List<string> Asignaciones;    // SELECT @a = ..., in order
    }

    public sealed class Traductor
    {
        private static readonly HashSet<string> Reservadas = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "ON", "SET", "THEN", "ELSE", "WHEN", "CASE", "AS", "BY", "IN", "IS",
            "LIKE", "VALUES", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "FULL", "CROSS", "GROUP", "ORDER", "HAVING", "UNION",
            "ALL", "DISTINCT", "TOP", "INTO", "INSERT", "UPDATE", "DELETE", "EXISTS", "BETWEEN", "ASC", "DESC", "WITH",
            "OVER", "PARTITION", "RETURN", "IF", "BEGIN", "DECLARE", "EXEC", "EXECUTE", "OUTPUT", "LIMIT", "OFFSET", "ESCAPE",
            "COLLATE", "PERCENT", "ROWS", "FETCH", "NEXT", "ONLY", "EXCEPT", "INTERSECT", "APPLY", "WHILE", "PRINT", "USE"
        };

        private static readonly HashSet<string> Sugerencias = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "READUNCOMMITTED", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "PAGLOCK",
            "NOWAIT", "XLOCK", "SERIALIZABLE", "READCOMMITTED", "REPEATABLEREAD", "INDEX", "FORCESEEK", "NOEXPAND"
        };

        // the catalogue views the project's SQL reads, over sqlite_master and pragma_table_info
        private const string ObjetosSqlite = " FROM sqlite_master m WHERE m.type IN ('table', 'view', 'trigger') AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!'";
        private const string ColumnasSqlite = " FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!'";

        /// <summary>
        /// These views list only SQLite's tables, views and triggers, with the rowid as object_id
        /// and only a handful of columns; TABLE_SCHEMA is always 'dbo'. SQL Server's sys.objects
        /// also lists procedures, functions, constraints and other objects, and its
        /// INFORMATION_SCHEMA views carry more columns, such as TABLE_CATALOG and IS_NULLABLE.
        /// </summary>
        private static readonly Dictionary<string, string> Catalogo = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["sys.objects"] = "SELECT m.rowid AS object_id, m.name COLLATE TSQL AS name, CASE m.type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE 'TR' END AS type, "
                + "CASE m.type WHEN 'table' THEN 'USER_TABLE' WHEN 'view' THEN 'VIEW' ELSE 'SQL_TRIGGER' END AS type_desc" + ObjetosSqlite,
            ["sys.columns"] = "SELECT m.rowid AS object_id, p.name COLLATE TSQL AS name, p.cid + 1 AS column_id" + ColumnasSqlite,
            ["INFORMATION_SCHEMA.TABLES"] = "SELECT 'dbo' AS TABLE_SCHEMA, m.name COLLATE TSQL AS TABLE_NAME, CASE m.type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE"
                + ObjetosSqlite + " AND m.type <> 'trigger'",
            ["INFORMATION_SCHEMA.COLUMNS"] = "SELECT 'dbo' AS TABLE_SCHEMA, m.name COLLATE TSQL AS TABLE_NAME, p.name COLLATE TSQL AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, "
                + "lower(CASE WHEN p.type = 'INTEGER' THEN 'int' WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) ELSE p.type END) COLLATE TSQL AS DATA_TYPE, "
                + "CASE WHEN p.type LIKE '%(max)' THEN -1 WHEN p.type LIKE '%char(%' OR p.type LIKE '%binary(%' THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH"
                + ColumnasSqlite
        };

        private readonly Sesion sesion;
        private readonly Esquema esquema;
        private List<Token> t;

        public Traductor(Sesion sesion, Esquema esquema = null)
        {
            this.sesion = sesion;
            this.esquema = esquema ?? sesion?.Esquema;
        }

        // ------------------------------------------------------------------ helpers over the token list

        private static int Cierre(List<Token> t, int abre)
        {
            int nivel = 0;
            for (int i = abre; i < t.Count; i++)
            {
                if (t[i].EsSimbolo("(")) nivel++;
                else if (t[i].EsSimbolo(")")) { nivel--; if (nivel == 0) return i; }
            }
            throw new ErrorSql(102, 15, "Incorrect syntax near '('.");
        }

        private static int Apertura(List<Token> t, int cierra)
        {
            int nivel = 0;
            for (int i = cierra; i >= 0; i--)
            {
                if (t[i].EsSimbolo(")")) nivel++;
                else if (t[i].EsSimbolo("(")) { nivel--; if (nivel == 0) return i; }
            }
            throw new ErrorSql(102, 15, "Incorrect syntax near ')'.");
        }

        private static int FinCase(List<Token> t, int inicio)
        {
            int nivel = 0;
            for (int i = inicio; i < t.Count; i++)
            {
                if (t[i].Es("CASE")) nivel++;
                else if (t[i].Es("END")) { nivel--; if (nivel == 0) return i; }
            }
            throw new ErrorSql(102, 15, "Incorrect syntax near 'CASE'.");
        }

        private static int InicioCase(List<Token> t, int fin)
        {
            int nivel = 0;
            for (int i = fin; i >= 0; i--)
            {
                if (t[i].Es("END")) nivel++;
                else if (t[i].Es("CASE")) { nivel--; if (nivel == 0) return i; }
            }
            throw new ErrorSql(102, 15, "Incorrect syntax near 'END'.");
        }

        private static bool EsFinOperando(Token x)
        {
            switch (x.Clase)
            {
                case ClaseToken.Numero:
                case ClaseToken.Cadena:
                case ClaseToken.Variable:
                case ClaseToken.Identificador:
                case ClaseToken.Binario:
                    return true;
                case ClaseToken.Palabra:
                    return x.Es("END") || x.Es("NULL") || !Reservadas.Contains(x.Texto);
                default:
                    return x.EsSimbolo(")");
            }
        }

        private static bool EsNombreLibre(Token x) => x.Clase == ClaseToken.Identificador || (x.Clase == ClaseToken.Palabra && !Reservadas.Contains(x.Texto));

        /// <summary>Splits tokens [desde, hasta) at commas of depth 0.</summary>
        private static List<(int, int)> PartirPorComas(List<Token> t, int desde, int hasta)
        {
            var partes = new List<(int, int)>();
            int nivel = 0, inicio = desde, casos = 0;
            for (int i = desde; i < hasta; i++)
            {
                if (t[i].EsSimbolo("(")) nivel++;
                else if (t[i].EsSimbolo(")")) nivel--;
                else if (t[i].Es("CASE")) casos++;
                else if (t[i].Es("END") && casos > 0) casos--;
                else if (t[i].EsSimbolo(",") && nivel == 0 && casos == 0)
                {
                    partes.Add((inicio, i));
                    inicio = i + 1;
                }
            }
            partes.Add((inicio, hasta));
            return partes;
        }

        private static int BuscarNivel0(List<Token> t, int desde, int hasta, Func<Token, bool> condicion)
        {
            int nivel = 0;
            for (int i = desde; i < hasta; i++)
            {
                if (t[i].EsSimbolo("(")) nivel++;
                else if (t[i].EsSimbolo(")")) { nivel--; if (nivel < 0) return -1; }
                else if (nivel == 0 && condicion(t[i])) return i;
            }
            return -1;
        }

        private static Token Palabra(string s) => new Token(ClaseToken.Palabra, s);
        private static Token Simbolo(string s) => new Token(ClaseToken.Simbolo, s);
        private static Token Cadena(string s) => new Token(ClaseToken.Cadena, s);

        private static Token Literal(object v)
        {
            switch (v)
            {
                case null: return Palabra("NULL");
                case string s: return Cadena(s);
                case double d: return new Token(ClaseToken.Numero, d.ToString("R", CultureInfo.InvariantCulture));
                case decimal m: return new Token(ClaseToken.Numero, m.ToString(CultureInfo.InvariantCulture));
                default: return new Token(ClaseToken.Numero, Convert.ToString(v, CultureInfo.InvariantCulture));
            }
        }

        // ------------------------------------------------------------------ names

        /// <summary>Drops dbo. prefixes and database names (db.dbo.t, db..t) and table hints.</summary>
        public static void QuitarPrefijos(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                // db.dbo.t here and db..t below lose their database name, so the one SQLite
                // database is always read, whichever database SQL Server would have used.
                if (i + 4 < t.Count && t[i].EsNombre && t[i + 1].EsSimbolo(".") && t[i + 2].EsNombre && t[i + 2].Texto.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 3].EsSimbolo(".") && t[i + 4].EsNombre
                    && !(i > 0 && t[i - 1].EsSimbolo(".")))
                {
                    t.RemoveRange(i, 4);
                    continue;
                }
                if (i + 3 < t.Count && t[i].EsNombre && t[i + 1].EsSimbolo(".") && t[i + 2].EsSimbolo(".") && t[i + 3].EsNombre)
                {
                    t.RemoveRange(i, 3);
                    continue;
                }
                if (i + 2 < t.Count && t[i].EsNombre && t[i].Texto.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 1].EsSimbolo(".") && t[i + 2].EsNombre && !(i > 0 && t[i - 1].EsSimbolo(".")))
                {
                    t.RemoveRange(i, 2);
                    continue;
                }
                // Table hints such as NOLOCK, UPDLOCK or HOLDLOCK are removed, so they have none
                // of the locking or isolation effect they have in SQL Server.
                if (t[i].Es("WITH") && i + 2 < t.Count && t[i + 1].EsSimbolo("(") && t[i + 2].Clase == ClaseToken.Palabra && Sugerencias.Contains(t[i + 2].Texto))
                {
                    int fin = Cierre(t, i + 1);
                    t.RemoveRange(i, fin - i + 1);
                    i--;
                    continue;
                }
                if (t[i].EsSimbolo("(") && i + 2 < t.Count && t[i + 1].Clase == ClaseToken.Palabra && Sugerencias.Contains(t[i + 1].Texto) && t[i + 2].EsSimbolo(")")
                    && i > 0 && EsNombreLibre(t[i - 1]) || (t[i].EsSimbolo("(") && i + 2 < t.Count && t[i + 1].Es("NOLOCK") && t[i + 2].EsSimbolo(")")))
                {
                    t.RemoveRange(i, 3);
                    i--;
                    continue;
                }
                // A COLLATE clause and its collation name are removed, so the comparison or sort
                // uses the default collation rather than the one SQL Server would apply.
                if (t[i].Es("COLLATE") && i + 1 < t.Count)
                {
                    t.RemoveRange(i, 2);
                    i--;
                }
            }
        }

        /// <summary>Tables named in the statement, with their aliases (alias or name, in lower case, to table).</summary>
        private Dictionary<string, string> TablasReferidas(List<Token> t)
        {
            var tablas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!(t[i].Es("FROM") || t[i].Es("JOIN") || t[i].Es("UPDATE") || t[i].Es("INTO") || (t[i].EsSimbolo(",") && tablas.Count > 0)))
                    continue;
                int j = i + 1;
                if (!t[j].EsNombre || (t[j].Clase == ClaseToken.Palabra && Reservadas.Contains(t[j].Texto)))
                    continue;
                string tabla = t[j].Texto;
                if (!esquema.Tablas.ContainsKey(tabla))
                    continue;
                tablas[tabla] = tabla;
                int k = j + 1;
                if (k < t.Count && t[k].Es("AS")) k++;
                if (k < t.Count && EsNombreLibre(t[k]))
                    tablas[t[k].Texto] = tabla;
            }
            return tablas;
        }

        // ------------------------------------------------------------------ types of expressions

        private TipoSql TipoDeColumna(Dictionary<string, string> tablas, string calificador, string columna)
        {
            if (calificador != null)
            {
                if (tablas.TryGetValue(calificador, out string tabla))
                    return esquema.TipoColumna(tabla, columna);
                return null;
            }
            foreach (string tabla in tablas.Values.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                TipoSql tipo = esquema.TipoColumna(tabla, columna);
                if (tipo != null)
                    return tipo;
            }
            return null;
        }

        private static TipoSql Mayor(TipoSql a, TipoSql b)
        {
            if (a == null) return b;
            if (b == null) return a;
            int Rango(TipoSql x)
            {
                switch (x.Familia)
                {
                    case Familia.Texto: return 0;
                    case Familia.Bit: return 1;
                    case Familia.Entero: return x.Nombre == "bigint" ? 3 : 2;
                    case Familia.Moneda: return 4;
                    case Familia.Decimal: return 5;
                    case Familia.Flotante: return 6;
                    case Familia.Fecha: case Familia.FechaHora: case Familia.FechaHora2: return 7;
                    default: return 0;
                }
            }
            return Rango(a) >= Rango(b) ? a : b;
        }

        public TipoSql InferirTipo(List<Token> t, int desde, int hasta, Dictionary<string, string> tablas)
        {
            while (hasta - desde >= 2 && t[desde].EsSimbolo("(") && Cierre(t, desde) == hasta - 1)
            {
                desde++;
                hasta--;
            }
            int n = hasta - desde;
            if (n <= 0)
                return null;
            Token a = t[desde];
            if (n == 1)
            {
                switch (a.Clase)
                {
                    // A number written with an exponent, such as 1e5, is typed as decimal here,
                    // whereas SQL Server types such a literal as float.
                    case ClaseToken.Numero: return a.Texto.Contains('.') || a.Texto.Contains('e') || a.Texto.Contains('E') ? TipoSql.Parsear("decimal(18," + Math.Max(0, a.Texto.Length - a.Texto.IndexOf('.') - 1) + ")") : TipoSql.Int;
                    case ClaseToken.Cadena: return TipoSql.Parsear((a.Unicode ? "nvarchar(" : "varchar(") + Math.Max(1, a.Texto.Length) + ")");
                    case ClaseToken.Binario: return TipoSql.VarbinaryMax;
                    case ClaseToken.Variable:
                        if (a.Texto.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) return TipoSql.Identidad;
                        if (a.Texto.StartsWith("@@")) return TipoSql.Int;
                        return sesion?.TipoVariable(a.Texto);
                    case ClaseToken.Palabra:
                    case ClaseToken.Identificador:
                        if (a.Es("NULL")) return null;
                        if (a.Es("CURRENT_TIMESTAMP")) return TipoSql.DateTime;
                        return TipoDeColumna(tablas, null, a.Texto);
                }
                return null;
            }
            if (n == 3 && a.EsNombre && t[desde + 1].EsSimbolo(".") && t[desde + 2].EsNombre)
                return TipoDeColumna(tablas, a.Texto, t[desde + 2].Texto);

            // binary operators at depth 0
            int nivel = 0, casos = 0;
            TipoSql combinado = null;
            bool hayOperador = false;
            int inicio = desde;
            for (int i = desde; i < hasta; i++)
            {
                if (t[i].EsSimbolo("(")) nivel++;
                else if (t[i].EsSimbolo(")")) nivel--;
                else if (t[i].Es("CASE")) casos++;
                else if (t[i].Es("END")) casos--;
                else if (nivel == 0 && casos == 0 && i > desde && (t[i].EsSimbolo("+") || t[i].EsSimbolo("-") || t[i].EsSimbolo("*") || t[i].EsSimbolo("/") || t[i].EsSimbolo("%")) && EsFinOperando(t[i - 1]))
                {
                    hayOperador = true;
                    TipoSql parte = InferirTipo(t, inicio, i, tablas);
                    // Any + with a text operand is typed nvarchar(4000) here. SQL Server works out
                    // the result type and length from the operands, giving varchar(4) for 'ab' +
                    // 'cd'.
                    if (parte != null && parte.Familia == Familia.Texto && t[i].EsSimbolo("+")) return TipoSql.NVarchar;
                    combinado = Mayor(combinado, parte);
                    inicio = i + 1;
                }
            }
            if (hayOperador)
            {
                TipoSql ultima = InferirTipo(t, inicio, hasta, tablas);
                if (ultima != null && ultima.Familia == Familia.Texto) return TipoSql.NVarchar;
                return Mayor(combinado, ultima);
            }

            if (a.Es("CASE") && FinCase(t, desde) == hasta - 1)
            {
                for (int i = desde + 1; i < hasta - 1; i++)
                {
                    if (t[i].Es("CASE")) { i = FinCase(t, i); continue; }
                    if (t[i].Es("THEN") || t[i].Es("ELSE"))
                    {
                        int fin = i + 1;
                        int prof = 0;
                        while (fin < hasta - 1)
                        {
                            if (t[fin].EsSimbolo("(")) prof++;
                            else if (t[fin].EsSimbolo(")")) prof--;
                            else if (t[fin].Es("CASE")) { fin = FinCase(t, fin) + 1; continue; }
                            else if (prof == 0 && (t[fin].Es("WHEN") || t[fin].Es("ELSE") || t[fin].Es("END"))) break;
                            fin++;
                        }
                        TipoSql rama = InferirTipo(t, i + 1, fin, tablas);
                        if (rama != null) return rama;
                        i = fin - 1;
                    }
                }
                return null;
            }

            if (a.EsNombre && t[desde + 1].EsSimbolo("(") && Cierre(t, desde + 1) == hasta - 1)
            {
                var argumentos = PartirPorComas(t, desde + 2, hasta - 1);
                TipoSql Arg(int i) => i < argumentos.Count ? InferirTipo(t, argumentos[i].Item1, argumentos[i].Item2, tablas) : null;
                switch (a.Mayus)
                {
                    case "CAST":
                    case "TRY_CAST":
                    {
                        int como = -1;
                        for (int i = hasta - 2; i > desde + 1; i--)
                            if (t[i].Es("AS")) { como = i; break; }
                        return como < 0 ? null : TipoSql.Parsear(Lexico.Unir(t.GetRange(como + 1, hasta - 1 - como - 1)).Replace("\"", ""));
                    }
                    case "CONVERT":
                    case "TRY_CONVERT":
                        return TipoSql.Parsear(Lexico.Unir(t.GetRange(argumentos[0].Item1, argumentos[0].Item2 - argumentos[0].Item1)).Replace("\"", ""));
                    case "COUNT": return TipoSql.Int;
                    case "COUNT_BIG": case "ROW_NUMBER": case "RANK": case "DENSE_RANK": return TipoSql.BigInt;
                    case "SUM": case "AVG":
                    {
                        TipoSql x = Arg(0);
                        if (x != null && (x.Familia == Familia.Entero || x.Familia == Familia.Bit)) return x.Nombre == "bigint" ? TipoSql.BigInt : TipoSql.Int;
                        if (x != null && x.Familia == Familia.Decimal) return TipoSql.Parsear("decimal(38," + x.Escala + ")");
                        return x;
                    }
                    case "MIN": case "MAX": case "ABS": case "ROUND": case "CEILING": case "FLOOR":
                        return Arg(0);
                    case "ISNULL": case "COALESCE": case "IIF":
                    {
                        int primero = a.Mayus == "IIF" ? 1 : 0;
                        for (int i = primero; i < argumentos.Count; i++)
                        {
                            TipoSql x = Arg(i);
                            if (x != null) return x;
                        }
                        return null;
                    }
                    case "NULLIF": return Arg(0);
                    // All of these are typed datetime here. In SQL Server, DATEADD takes the type
                    // of its date argument, EOMONTH returns date and SYSDATETIME returns
                    // datetime2.
                    case "GETDATE": case "GETUTCDATE": case "SYSDATETIME": case "DATEADD": case "EOMONTH": case "SMALLDATETIMEFROMPARTS": case "DATETIMEFROMPARTS":
                        return TipoSql.DateTime;
                    case "DATEFROMPARTS": return TipoSql.Parsear("date");
                    case "DATEDIFF": case "DATEPART": case "YEAR": case "MONTH": case "DAY": case "LEN": case "CHARINDEX": case "PATINDEX": case "DATALENGTH": case "ISNUMERIC": case "ISDATE": case "SIGN":
                        return TipoSql.Int;
                    case "SCOPE_IDENTITY": case "IDENT_CURRENT": return TipoSql.Identidad;
                    case "NEWID": case "NEWSEQUENTIALID": return TipoSql.Parsear("uniqueidentifier");
                    case "RAND": case "POWER": case "SQRT": case "LOG": case "EXP": return TipoSql.Float;
                    // These string functions are typed nvarchar(4000) whatever their arguments.
                    // SQL Server returns varchar for varchar arguments to UPPER, LEFT or REPLACE,
                    // for example.
                    case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "SUBSTRING": case "LEFT": case "RIGHT": case "REPLACE":
                    case "STUFF": case "CONCAT": case "SPACE": case "REPLICATE": case "STR": case "FORMAT": case "DATENAME": case "DB_NAME": case "REVERSE":
                    case "SUSER_SNAME": case "HOST_NAME": case "APP_NAME": case "USER_NAME": case "CHAR": case "NCHAR": case "OBTENERHORA":
                        return TipoSql.NVarchar;
                }
                return null;
            }
            if (a.EsSimbolo("-") && n >= 2)
                return InferirTipo(t, desde + 1, hasta, tablas);
            return null;
        }

        // ------------------------------------------------------------------ the select list

        // A UNION's column takes the type of highest precedence among its members' items (SQL Server): a string
        // literal of the first member, '01/01/1900' AS fechaactuacion, becomes datetime where a later member has a
        // datetime column there. Each later member's names are looked up among its own tables.
        private void TiparLiteralesCompuesta(List<Token> t, int inicio, List<ColumnaPista> columnas)
        {
            bool EsOperacion(Token x) => x.Es("UNION") || x.Es("EXCEPT") || x.Es("INTERSECT");
            int FinExpresion(int a, int b) => b - a >= 3 && t[b - 2].Es("AS") ? b - 2
                : b - a >= 2 && EsNombreLibre(t[b - 1]) && !t[b - 2].EsSimbolo(".") && EsFinOperando(t[b - 2]) ? b - 1 : b;
            List<(int, int)> Lista(int desde, int hasta)
            {
                int fin = BuscarNivel0(t, desde, hasta, x => x.Es("FROM") || x.Es("WHERE") || x.Es("GROUP") || x.Es("HAVING"));
                return PartirPorComas(t, desde, fin < 0 ? hasta : fin);
            }
            int siguiente = BuscarNivel0(t, inicio, t.Count, x => EsOperacion(x) || x.Es("ORDER") || x.EsSimbolo(";"));
            if (siguiente < 0 || !EsOperacion(t[siguiente]))
                return;
            var primera = Lista(inicio, siguiente);
            if (primera.Count != columnas.Count)
                return;
            var literales = Enumerable.Range(0, primera.Count).Where(i => columnas[i] != null && t[primera[i].Item1].Clase == ClaseToken.Cadena
                && FinExpresion(primera[i].Item1, primera[i].Item2) == primera[i].Item1 + 1).ToList();
            while (literales.Count > 0 && siguiente >= 0 && EsOperacion(t[siguiente]))
            {
                int select = BuscarNivel0(t, siguiente, t.Count, x => x.Es("SELECT"));
                if (select < 0)
                    return;
                int desde = select + 1;
                if (desde < t.Count && (t[desde].Es("DISTINCT") || t[desde].Es("ALL"))) desde++;
                siguiente = BuscarNivel0(t, desde, t.Count, x => EsOperacion(x) || x.Es("ORDER") || x.EsSimbolo(";"));
                int hasta = siguiente < 0 ? t.Count : siguiente;
                var partes = Lista(desde, hasta);
                if (partes.Count != columnas.Count)
                    continue;
                var tablasMiembro = TablasReferidas(t.GetRange(select, hasta - select));
                foreach (int i in literales)
                    columnas[i].Tipo = Mayor(columnas[i].Tipo, InferirTipo(t, partes[i].Item1, FinExpresion(partes[i].Item1, partes[i].Item2), tablasMiembro));
            }
        }

        // alias.* of a derived table, FROM (SELECT ...) alias: the columns of that query's select list, with their
        // types (a CAST there has no declared type in SQLite); null when it is no derived table or a column is unknown.
        private List<ColumnaPista> ColumnasDerivada(List<Token> t, int desde, string alias)
        {
            int nivel = 0;
            for (int i = BuscarNivel0(t, desde, t.Count, x => x.Es("FROM")); i >= 0 && i < t.Count; i++)
            {
                if (t[i].EsSimbolo("("))
                {
                    if (nivel == 0 && i + 1 < t.Count && t[i + 1].Es("SELECT"))
                    {
                        int cierre = Cierre(t, i);
                        int k = cierre + 1;
                        if (k < t.Count && t[k].Es("AS")) k++;
                        if (k < t.Count && EsNombreLibre(t[k]) && t[k].Texto.Equals(alias, StringComparison.OrdinalIgnoreCase))
                        {
                            var consulta = t.GetRange(i + 1, cierre - i - 1);
                            var derivada = new Traduccion();
                            AnalizarListaSelect(consulta, derivada, TablasReferidas(consulta));
                            return derivada.Columnas == null || derivada.Columnas.Contains(null) ? null : derivada.Columnas;
                        }
                        i = cierre;
                        continue;
                    }
                    nivel++;
                }
                else if (t[i].EsSimbolo(")"))
                {
                    if (--nivel < 0) return null;
                }
                else if (nivel == 0 && (t[i].Es("UNION") || t[i].Es("EXCEPT") || t[i].Es("INTERSECT") || t[i].Es("WHERE") || t[i].Es("GROUP") || t[i].Es("ORDER")))
                    return null;
            }
            return null;
        }

        // * over a view alone: the view's columns, with the types of its select list (an expression has no declared type in
        // SQLite); null when the query reads anything else.
        private List<ColumnaPista> ColumnasVista(Dictionary<string, string> tablas)
        {
            var nombres = tablas.Values.Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (nombres.Count != 1 || !esquema.Tablas.TryGetValue(nombres[0], out TablaEsquema vista) || !vista.Vista)
                return null;
            return vista.Columnas.Select(c => new ColumnaPista { Nombre = c.Nombre, Tipo = c.Tipo }).ToList();
        }

        private void AnalizarListaSelect(List<Token> t, Traduccion traduccion, Dictionary<string, string> tablas)
        {
            int select = BuscarNivel0(t, 0, t.Count, x => x.Es("SELECT"));
            if (select < 0)
                return;
            int inicio = select + 1;
            if (inicio < t.Count && (t[inicio].Es("DISTINCT") || t[inicio].Es("ALL"))) inicio++;
            if (inicio < t.Count && t[inicio].Es("TOP"))
            {
                inicio += t[inicio + 1].EsSimbolo("(") ? Cierre(t, inicio + 1) - inicio + 1 : 2;
                if (inicio < t.Count && t[inicio].Es("PERCENT")) inicio++;
                if (inicio + 1 < t.Count && t[inicio].Es("WITH") && t[inicio + 1].Es("TIES")) inicio += 2;
            }
            int fin = BuscarNivel0(t, inicio, t.Count, x => x.Es("FROM") || x.Es("INTO") || x.Es("WHERE") || x.Es("UNION") || x.Es("EXCEPT") || x.Es("INTERSECT") || x.Es("ORDER") || x.Es("GROUP") || x.Es("HAVING") || x.EsSimbolo(";"));
            if (fin < 0) fin = t.Count;
            var columnas = new List<ColumnaPista>();
            var asignaciones = new List<string>();
            var partes = PartirPorComas(t, inicio, fin);
            for (int p = partes.Count - 1; p >= 0; p--)
            {
                var (a, b) = partes[p];
                if (b <= a) continue;
                if (b - a >= 2 && t[a].Clase == ClaseToken.Variable && !t[a].Texto.StartsWith("@@") && (t[a + 1].EsSimbolo("=") || t[a + 1].EsSimbolo("+=")))
                {
                    asignaciones.Insert(0, t[a].Texto);
                    if (t[a + 1].EsSimbolo("+="))
                    {
                        t[a + 1] = Simbolo("+");
                        continue;
                    }
                    t.RemoveRange(a, 2);
                    continue;
                }
                if (b - a >= 3 && (t[a].EsNombre || t[a].Clase == ClaseToken.Cadena) && t[a + 1].EsSimbolo("=") && (t[a].Clase != ClaseToken.Palabra || !Reservadas.Contains(t[a].Texto)))
                {
                    // alias = expression
                    Token alias = t[a];
                    t.RemoveRange(a, 2);
                    int finExpr = b - 2;
                    t.Insert(finExpr, Palabra("AS"));
                    t.Insert(finExpr + 1, new Token(ClaseToken.Identificador, alias.Texto));
                    b = finExpr + 2;
                }
                if (t[b - 1].EsSimbolo("*"))
                {
                    List<ColumnaPista> derivada = b - a == 3 && t[a].EsNombre ? ColumnasDerivada(t, b, t[a].Texto) : b - a == 1 ? ColumnasVista(tablas) : null;
                    if (derivada != null)
                        columnas.InsertRange(0, derivada);
                    else
                        columnas.Insert(0, null);
                    continue;
                }
                string nombre = null;
                int finExpresion = b;
                if (b - a >= 3 && t[b - 2].Es("AS"))
                {
                    nombre = t[b - 1].Texto;
                    finExpresion = b - 2;
                }
                else if (b - a >= 2 && (t[b - 1].Clase == ClaseToken.Identificador || t[b - 1].Clase == ClaseToken.Cadena || (t[b - 1].Clase == ClaseToken.Palabra && !Reservadas.Contains(t[b - 1].Texto)))
                         && !t[b - 2].EsSimbolo(".") && EsFinOperando(t[b - 2]))
                {
                    nombre = t[b - 1].Texto;
                    finExpresion = b - 1;
                    if (t[b - 1].Clase == ClaseToken.Cadena)
                        t[b - 1] = new Token(ClaseToken.Identificador, nombre);
                }
                else if (finExpresion - a == 1 && t[a].EsNombre)
                    nombre = t[a].Texto;
                else if (finExpresion - a == 3 && t[a].EsNombre && t[a + 1].EsSimbolo(".") && t[a + 2].EsNombre)
                    nombre = t[a + 2].Texto;
                else
                    nombre = "";
                columnas.Insert(0, new ColumnaPista { Nombre = nombre, Tipo = InferirTipo(t, a, finExpresion, tablas) });
            }
            if (asignaciones.Count > 0)
                traduccion.Asignaciones = asignaciones;
            TiparLiteralesCompuesta(t, inicio, columnas);
            traduccion.Columnas = columnas;
            CalificarOrderBy(t, inicio);
        }

        // ORDER BY name: SQL Server takes the select item of that name (p.fecha) before the columns of the joined
        // tables, SQLite only an alias; a bare name that a qualified, unaliased select item has gets its qualifier.
        private static void CalificarOrderBy(List<Token> t, int inicio)
        {
            int orden = BuscarNivel0(t, inicio, t.Count, x => x.Es("ORDER"));
            if (orden < 0 || orden + 1 >= t.Count || !t[orden + 1].Es("BY"))
                return;
            if (BuscarNivel0(t, inicio, orden, x => x.Es("UNION") || x.Es("EXCEPT") || x.Es("INTERSECT")) >= 0)
            {
                NombrarOrderByCompuesto(t, inicio, orden);
                return;
            }
            int fin = BuscarNivel0(t, inicio, orden, x => x.Es("FROM") || x.Es("INTO") || x.Es("WHERE") || x.Es("GROUP") || x.Es("HAVING"));
            var calificados = new Dictionary<string, Token>(StringComparer.OrdinalIgnoreCase);
            var nombres = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var (a, b) in PartirPorComas(t, inicio, fin < 0 ? orden : fin))
            {
                if (b - a == 3 && t[a].EsNombre && t[a + 1].EsSimbolo(".") && t[a + 2].EsNombre && !calificados.ContainsKey(t[a + 2].Texto))
                    calificados[t[a + 2].Texto] = t[a];
                else if (b - a >= 2 && t[b - 2].Es("AS"))
                    nombres.Add(t[b - 1].Texto);
                else if (b - a == 1 && t[a].EsNombre)
                    nombres.Add(t[a].Texto);
            }
            var items = PartirPorComas(t, orden + 2, t.Count);
            for (int i = items.Count - 1; i >= 0; i--)
            {
                var (a, b) = items[i];
                if (b > a && t[a].EsNombre && (b - a == 1 || t[a + 1].Es("ASC") || t[a + 1].Es("DESC"))
                    && !nombres.Contains(t[a].Texto) && calificados.TryGetValue(t[a].Texto, out Token tabla))
                    t.InsertRange(a, new[] { tabla, Simbolo(".") });
            }
        }

        // ORDER BY name after a UNION: SQL Server takes the first member's item of that name (act.fecha), SQLite only
        // an alias; the first qualified, unaliased item of that name in the first member gets it as its alias.
        private static void NombrarOrderByCompuesto(List<Token> t, int inicio, int orden)
        {
            var pedidos = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var (a, b) in PartirPorComas(t, orden + 2, t.Count))
                if (b > a && t[a].EsNombre && (b - a == 1 || t[a + 1].Es("ASC") || t[a + 1].Es("DESC")))
                    pedidos.Add(t[a].Texto);
            int fin = BuscarNivel0(t, inicio, orden, x => x.Es("FROM") || x.Es("UNION") || x.Es("EXCEPT") || x.Es("INTERSECT"));
            var partes = PartirPorComas(t, inicio, fin < 0 ? orden : fin);
            foreach (var (a, b) in partes)
                if (b - a >= 2 && t[b - 2].Es("AS") || b - a == 1 && t[a].EsNombre)
                    pedidos.Remove(t[b - 1].Texto);
            var nombrar = new List<int>();
            foreach (var (a, b) in partes)
                if (b - a == 3 && t[a].EsNombre && t[a + 1].EsSimbolo(".") && t[a + 2].EsNombre && pedidos.Remove(t[a + 2].Texto))
                    nombrar.Add(b);
            for (int i = nombrar.Count - 1; i >= 0; i--)
                t.InsertRange(nombrar[i], new[] { Palabra("AS"), t[nombrar[i] - 1] });
        }

        // ------------------------------------------------------------------ functions

        private void TraducirFunciones(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                Token x = t[i];
                if (x.Clase == ClaseToken.Variable)
                {
                    switch (x.Texto.ToUpperInvariant())
                    {
                        case "@@IDENTITY": t[i] = Literal(sesion?.UltimaIdentidadGlobal); break;
                        case "@@ROWCOUNT": t[i] = Literal(sesion?.FilasUltimaSentencia ?? 0); break;
                        case "@@TRANCOUNT": t[i] = Literal(sesion?.NivelTransaccion ?? 0); break;
                        // @@ERROR is always 0 here, while SQL Server gives the error number of the
                        // previous statement.
                        case "@@ERROR": t[i] = Literal(0); break;
                        case "@@SPID": t[i] = Literal((int)(sesion?.Spid ?? 0)); break;
                        // @@VERSION and @@SERVERNAME are fixed strings here, not the server's real
                        // version text and name.
                        case "@@VERSION": t[i] = Cadena("Microsoft SQL Server (stand-in on SQLite)"); break;
                        case "@@SERVERNAME": t[i] = Cadena("localhost"); break;
                    }
                    continue;
                }
                if (x.Clase != ClaseToken.Palabra)
                    continue;
                if (x.Es("CURRENT_TIMESTAMP") && !(i + 1 < t.Count && t[i + 1].EsSimbolo("(")))
                {
                    t[i] = Palabra("tsql_getdate");
                    t.Insert(i + 1, Simbolo("("));
                    t.Insert(i + 2, Simbolo(")"));
                    continue;
                }
                if (x.Es("SYSTEM_USER") || x.Es("CURRENT_USER") || x.Es("SESSION_USER"))
                {
                    // SYSTEM_USER, CURRENT_USER and SESSION_USER all give the session's login name
                    // here, or sa when there is no session. SQL Server's CURRENT_USER and
                    // SESSION_USER give the database user name, such as dbo.
                    t[i] = Cadena(sesion?.Usuario ?? "sa");
                    continue;
                }
                if (!(i + 1 < t.Count && t[i + 1].EsSimbolo("(")) || (i > 0 && t[i - 1].EsSimbolo(".")))
                    continue;
                int cierre = Cierre(t, i + 1);
                switch (x.Mayus)
                {
                    case "ISNULL": x.Texto = "ifnull"; break;
                    case "SUBSTRING": x.Texto = "tsql_substring"; break;
                    case "LEN": x.Texto = "tsql_len"; break;
                    case "DATALENGTH": x.Texto = "tsql_datalength"; break;
                    case "CHARINDEX": x.Texto = "tsql_charindex"; break;
                    // SYSDATETIMEOFFSET gives the same value as GETDATE here, with no offset,
                    // unlike SQL Server's datetimeoffset result.
                    case "GETDATE": case "SYSDATETIME": case "SYSDATETIMEOFFSET": x.Texto = "tsql_getdate"; break;
                    case "GETUTCDATE": case "SYSUTCDATETIME": x.Texto = "tsql_getutcdate"; break;
                    case "NEWID": case "NEWSEQUENTIALID": x.Texto = "tsql_newid"; break;
                    case "LEFT": x.Texto = "tsql_left"; break;
                    case "RIGHT": x.Texto = "tsql_right"; break;
                    case "SPACE": x.Texto = "tsql_space"; break;
                    case "REPLICATE": x.Texto = "tsql_replicate"; break;
                    case "STR": x.Texto = "tsql_str"; break;
                    case "CEILING": x.Texto = "tsql_ceiling"; break;
                    case "FLOOR": x.Texto = "tsql_floor"; break;
                    case "POWER": x.Texto = "tsql_power"; break;
                    case "SQRT": x.Texto = "tsql_sqrt"; break;
                    case "ISNUMERIC": x.Texto = "tsql_isnumeric"; break;
                    case "ISDATE": x.Texto = "tsql_isdate"; break;
                    case "UPPER": x.Texto = "tsql_upper"; break;
                    case "LOWER": x.Texto = "tsql_lower"; break;
                    case "STUFF": x.Texto = "tsql_stuff"; break;
                    case "REVERSE": x.Texto = "tsql_reverse"; break;
                    case "CONCAT": x.Texto = "tsql_concat"; break;
                    case "EOMONTH": x.Texto = "tsql_eomonth"; break;
                    case "FORMAT": x.Texto = "tsql_format"; break;
                    case "ROUND": x.Texto = "tsql_round"; break;
                    case "RAND": x.Texto = "tsql_rand"; break;
                    case "TRIM": x.Texto = "trim"; break;
                    case "COUNT_BIG": x.Texto = "count"; break;
                    // CHAR and NCHAR both use SQLite's char, which takes a Unicode code point. SQL
                    // Server's CHAR uses the collation's code page and gives NULL above 255.
                    case "CHAR": x.Texto = "char"; break;
                    case "NCHAR": x.Texto = "char"; break;
                    // ASCII also maps to unicode, so it gives a character's Unicode code point
                    // rather than its code-page byte as SQL Server does; the two differ outside
                    // the ASCII range.
                    case "ASCII": case "UNICODE": x.Texto = "unicode"; break;
                    case "DATEFROMPARTS": x.Texto = "tsql_datefromparts"; break;
                    case "YEAR": case "MONTH": case "DAY":
                        t.Insert(i + 2, Cadena(x.Texto.ToLowerInvariant()));
                        t.Insert(i + 3, Simbolo(","));
                        x.Texto = "tsql_datepart";
                        break;
                    case "DATEADD": case "DATEDIFF": case "DATEPART": case "DATENAME":
                        if (t[i + 2].EsNombre)
                            t[i + 2] = Cadena(t[i + 2].Texto.ToLowerInvariant());
                        x.Texto = "tsql_" + x.Texto.ToLowerInvariant();
                        break;
                    case "SCOPE_IDENTITY":
                        t.RemoveRange(i, cierre - i + 1);
                        t.Insert(i, Literal(sesion?.UltimaIdentidad));
                        break;
                    case "IDENT_CURRENT":
                    {
                        string tabla = t[i + 2].Texto;
                        t.RemoveRange(i, cierre - i + 1);
                        t.Insert(i, Literal(sesion?.IdentidadActual(tabla)));
                        break;
                    }
                    case "DB_NAME":
                        t.RemoveRange(i, cierre - i + 1);
                        t.Insert(i, Cadena(sesion?.BaseDatos ?? esquema?.Nombre));
                        break;
                    // USER_NAME and SUSER_NAME ignore any id argument and, like SUSER_SNAME, give
                    // the login name. SQL Server's USER_NAME gives a database user name.
                    case "SUSER_SNAME": case "USER_NAME": case "SUSER_NAME":
                        t.RemoveRange(i, cierre - i + 1);
                        t.Insert(i, Cadena(sesion?.Usuario ?? "sa"));
                        break;
                    case "HOST_NAME":
                        t.RemoveRange(i, cierre - i + 1);
                        t.Insert(i, Cadena(sesion?.Equipo ?? ""));
                        break;
                    case "APP_NAME":
                        t.RemoveRange(i, cierre - i + 1);
                        t.Insert(i, Cadena(sesion?.Aplicacion ?? ""));
                        break;
                    case "OBJECT_ID":
                    {
                        var argumentos = PartirPorComas(t, i + 2, cierre);
                        var nombre = t.GetRange(argumentos[0].Item1, argumentos[0].Item2 - argumentos[0].Item1);
                        if (nombre.Count == 1 && nombre[0].Clase == ClaseToken.Cadena)
                        {
                            string texto = nombre[0].Texto;
                            nombre[0] = Cadena(texto.Substring(texto.LastIndexOf('.') + 1).Trim('[', ']'));
                        }
                        // Only the name is kept. The optional type argument is dropped, and any
                        // kind of sqlite_master entry, an index included, matches. SQL Server's
                        // OBJECT_ID filters by the type given.
                        var nuevos = Lexico.Dividir("(SELECT rowid FROM sqlite_master WHERE name =");
                        nuevos.AddRange(nombre);
                        nuevos.AddRange(Lexico.Dividir("COLLATE TSQL)"));
                        t.RemoveRange(i, cierre - i + 1);
                        t.InsertRange(i, nuevos);
                        break;
                    }
                    case "CONVERT":
                    case "TRY_CONVERT":
                    {
                        var argumentos = PartirPorComas(t, i + 2, cierre);
                        string tipo = Lexico.Unir(t.GetRange(argumentos[0].Item1, argumentos[0].Item2 - argumentos[0].Item1)).Replace("\"", "");
                        t.RemoveRange(argumentos[0].Item1, argumentos[0].Item2 - argumentos[0].Item1);
                        t.Insert(argumentos[0].Item1, Cadena(tipo));
                        x.Texto = x.Mayus == "CONVERT" ? "tsql_convert" : "tsql_tryconvert";
                        if (argumentos.Count == 2)
                        {
                            int c = Cierre(t, i + 1);
                            t.Insert(c, Simbolo(","));
                            t.Insert(c + 1, Palabra("NULL"));
                        }
                        break;
                    }
                    case "CAST":
                    case "TRY_CAST":
                    {
                        int como = -1;
                        int nivel = 0;
                        for (int k = i + 2; k < cierre; k++)
                        {
                            if (t[k].EsSimbolo("(")) nivel++;
                            else if (t[k].EsSimbolo(")")) nivel--;
                            else if (nivel == 0 && t[k].Es("AS")) como = k;
                        }
                        if (como < 0) break;
                        string tipo = Lexico.Unir(t.GetRange(como + 1, cierre - como - 1)).Replace("\"", "");
                        var expresion = t.GetRange(i + 2, como - i - 2);
                        t.RemoveRange(i + 2, cierre - i - 2);
                        var nuevos = new List<Token> { Cadena(tipo), Simbolo(",") };
                        nuevos.AddRange(expresion);
                        nuevos.Add(Simbolo(","));
                        nuevos.Add(Palabra("NULL"));
                        t.InsertRange(i + 2, nuevos);
                        x.Texto = x.Mayus == "CAST" ? "tsql_convert" : "tsql_tryconvert";
                        break;
                    }
                }
            }
        }

        // ------------------------------------------------------------------ TOP and OFFSET ... FETCH

        private void TraducirTop(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Es("TOP"))
                    continue;
                int anterior = i - 1;
                if (anterior >= 0 && (t[anterior].Es("DISTINCT") || t[anterior].Es("ALL"))) anterior--;
                bool enSelect = anterior >= 0 && t[anterior].Es("SELECT");
                int finTop;
                List<Token> limite;
                if (t[i + 1].EsSimbolo("("))
                {
                    finTop = Cierre(t, i + 1);
                    limite = t.GetRange(i + 1, finTop - i);
                }
                else
                {
                    finTop = i + 1;
                    limite = new List<Token> { t[i + 1] };
                }
                bool porcentaje = finTop + 1 < t.Count && t[finTop + 1].Es("PERCENT");
                if (porcentaje) finTop++;
                if (finTop + 2 < t.Count && t[finTop + 1].Es("WITH") && t[finTop + 2].Es("TIES")) finTop += 2;
                // TOP with PERCENT, or TOP outside a select list, is removed without any LIMIT, so
                // all rows are read or changed. WITH TIES is dropped too, so rows tied with the
                // nth one are not returned, as SQL Server would return them.
                t.RemoveRange(i, finTop - i + 1);
                if (!enSelect || porcentaje)
                {
                    i--;
                    continue;
                }
                // the end of this SELECT: the ')' that closes its group, or the end of the statement
                int nivel = 0;
                int fin = t.Count;
                for (int k = i; k < t.Count; k++)
                {
                    if (t[k].EsSimbolo("(")) nivel++;
                    else if (t[k].EsSimbolo(")")) { if (nivel == 0) { fin = k; break; } nivel--; }
                    else if (nivel == 0 && (t[k].EsSimbolo(";") || t[k].Es("UNION") || t[k].Es("EXCEPT") || t[k].Es("INTERSECT") || t[k].Es("FOR"))) { fin = k; break; }
                }
                var insertar = new List<Token> { Palabra("LIMIT") };
                insertar.AddRange(limite);
                t.InsertRange(fin, insertar);
                i--;
            }
        }

        private static void TraducirOffset(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Es("OFFSET") || i + 2 >= t.Count)
                    continue;
                int j = i + 1;
                int finN = j;
                if (t[j].EsSimbolo("(")) finN = Cierre(t, j);
                var desplazamiento = t.GetRange(j, finN - j + 1);
                int k = finN + 1;
                if (k < t.Count && (t[k].Es("ROWS") || t[k].Es("ROW"))) k++;
                List<Token> cuantos = new List<Token> { Literal(-1) };
                if (k + 1 < t.Count && t[k].Es("FETCH"))
                {
                    int m = k + 2;
                    int finM = m;
                    if (t[m].EsSimbolo("(")) finM = Cierre(t, m);
                    cuantos = t.GetRange(m, finM - m + 1);
                    k = finM + 1;
                    if (k < t.Count && (t[k].Es("ROWS") || t[k].Es("ROW"))) k++;
                    if (k < t.Count && t[k].Es("ONLY")) k++;
                }
                t.RemoveRange(i, k - i);
                var nuevos = new List<Token> { Palabra("LIMIT") };
                nuevos.AddRange(cuantos);
                nuevos.Add(Palabra("OFFSET"));
                nuevos.AddRange(desplazamiento);
                t.InsertRange(i, nuevos);
                i += nuevos.Count - 1;
            }
        }

        // ------------------------------------------------------------------ string and number +

        private int InicioUnidad(List<Token> t, int j)
        {
            if (j < 0) return -1;
            int k;
            if (t[j].EsSimbolo(")"))
            {
                k = Apertura(t, j);
                if (k - 1 >= 0 && t[k - 1].EsNombre && !(t[k - 1].Clase == ClaseToken.Palabra && Reservadas.Contains(t[k - 1].Texto)))
                    k--;
            }
            else if (t[j].Es("END"))
                k = InicioCase(t, j);
            else if (EsFinOperando(t[j]))
                k = j;
            else
                return -1;
            while (k - 2 >= 0 && t[k - 1].EsSimbolo(".") && t[k - 2].EsNombre)
                k -= 2;
            if (k - 1 >= 0 && (t[k - 1].EsSimbolo("-") || t[k - 1].EsSimbolo("~")) && (k - 2 < 0 || !EsFinOperando(t[k - 2])))
                k--;
            return k;
        }

        private int FinUnidad(List<Token> t, int j)
        {
            if (j >= t.Count) return -1;
            if (t[j].EsSimbolo("-") || t[j].EsSimbolo("+") || t[j].EsSimbolo("~"))
                return FinUnidad(t, j + 1);
            if (t[j].EsSimbolo("("))
                return Cierre(t, j);
            if (t[j].Es("CASE"))
                return FinCase(t, j);
            if (!EsFinOperando(t[j]) && !t[j].EsNombre)
                return -1;
            int k = j;
            while (k + 2 < t.Count && t[k + 1].EsSimbolo(".") && t[k + 2].EsNombre)
                k += 2;
            if (k + 1 < t.Count && t[k + 1].EsSimbolo("(") && t[k].EsNombre)
                k = Cierre(t, k + 1);
            return k;
        }

        private void TraducirSumas(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].EsSimbolo("+"))
                    continue;
                if (i == 0 || !EsFinOperando(t[i - 1]))
                {
                    t.RemoveAt(i);
                    i--;
                    continue;
                }
                int inicio = InicioUnidad(t, i - 1);
                while (inicio > 1 && (t[inicio - 1].EsSimbolo("*") || t[inicio - 1].EsSimbolo("/") || t[inicio - 1].EsSimbolo("%") || t[inicio - 1].EsSimbolo("-")) && EsFinOperando(t[inicio - 2]))
                {
                    int otro = InicioUnidad(t, inicio - 2);
                    if (otro < 0) break;
                    inicio = otro;
                }
                int fin = FinUnidad(t, i + 1);
                while (fin >= 0 && fin + 2 < t.Count && (t[fin + 1].EsSimbolo("*") || t[fin + 1].EsSimbolo("/") || t[fin + 1].EsSimbolo("%")))
                {
                    int otro = FinUnidad(t, fin + 2);
                    if (otro < 0) break;
                    fin = otro;
                }
                if (inicio < 0 || fin < 0)
                    continue;
                var izquierda = t.GetRange(inicio, i - inicio);
                var derecha = t.GetRange(i + 1, fin - i);
                t.RemoveRange(inicio, fin - inicio + 1);
                var nuevos = new List<Token> { Palabra("tsql_add"), Simbolo("(") };
                nuevos.AddRange(izquierda);
                nuevos.Add(Simbolo(","));
                nuevos.AddRange(derecha);
                nuevos.Add(Simbolo(")"));
                t.InsertRange(inicio, nuevos);
                i = inicio;
            }
        }

        // ------------------------------------------------------------------ DELETE and UPDATE

        private void TraducirDelete(List<Token> t)
        {
            // DELETE [TOP (n)] [FROM] x [FROM ...] [WHERE ...]
            int i = 1;
            if (i < t.Count && t[i].Es("FROM")) i++;
            else t.Insert(i++, Palabra("FROM"));
            int objetivo = i;
            int segundoFrom = BuscarNivel0(t, objetivo + 1, t.Count, x => x.Es("FROM"));
            if (segundoFrom < 0)
                return;
            string nombre = t[objetivo].Texto;
            int finFrom = BuscarNivel0(t, segundoFrom + 1, t.Count, x => x.Es("WHERE") || x.EsSimbolo(";"));
            if (finFrom < 0) finFrom = t.Count;
            string tabla = nombre;
            for (int k = segundoFrom + 1; k + 1 < finFrom; k++)
            {
                if (t[k].EsNombre && (t[k + 1].Texto.Equals(nombre, StringComparison.OrdinalIgnoreCase) || (t[k + 1].Es("AS") && k + 2 < finFrom && t[k + 2].Texto.Equals(nombre, StringComparison.OrdinalIgnoreCase))))
                {
                    tabla = t[k].Texto;
                    break;
                }
            }
            var resto = t.GetRange(segundoFrom, t.Count - segundoFrom);
            var nuevos = new List<Token> { Palabra("DELETE"), Palabra("FROM"), new Token(ClaseToken.Identificador, tabla), Palabra("WHERE"), Palabra("rowid"), Palabra("IN"), Simbolo("("), Palabra("SELECT"), new Token(ClaseToken.Identificador, nombre), Simbolo("."), Palabra("rowid") };
            nuevos.AddRange(resto);
            nuevos.Add(Simbolo(")"));
            t.Clear();
            t.AddRange(nuevos);
        }

        private void TraducirUpdate(List<Token> t)
        {
            int set = BuscarNivel0(t, 1, t.Count, x => x.Es("SET"));
            if (set < 0)
                return;
            int from = BuscarNivel0(t, set + 1, t.Count, x => x.Es("FROM"));
            int where = BuscarNivel0(t, set + 1, t.Count, x => x.Es("WHERE"));
            int finSet = from >= 0 ? from : where >= 0 ? where : t.Count;
            // SET a.col = ... -> SET col = ...
            foreach (var (a, b) in Enumerable.Reverse(PartirPorComas(t, set + 1, finSet)))
            {
                if (b - a >= 4 && t[a].EsNombre && t[a + 1].EsSimbolo(".") && t[a + 2].EsNombre)
                    t.RemoveRange(a, 2);
            }
            from = BuscarNivel0(t, set + 1, t.Count, x => x.Es("FROM"));
            if (from < 0)
                return;
            where = BuscarNivel0(t, from + 1, t.Count, x => x.Es("WHERE"));
            int finFrom = where >= 0 ? where : t.Count;
            string objetivo = t[1].Texto;
            // find the target among the FROM items: "tabla alias" or "tabla"
            int k = from + 1;
            string tabla = null, alias = null;
            int finPrimero = -1;
            if (k < finFrom && t[k].EsNombre)
            {
                string primero = t[k].Texto;
                int m = k + 1;
                string aliasPrimero = null;
                if (m < finFrom && t[m].Es("AS")) m++;
                if (m < finFrom && EsNombreLibre(t[m])) { aliasPrimero = t[m].Texto; m++; }
                if (primero.Equals(objetivo, StringComparison.OrdinalIgnoreCase) || (aliasPrimero != null && aliasPrimero.Equals(objetivo, StringComparison.OrdinalIgnoreCase)))
                {
                    tabla = primero;
                    alias = aliasPrimero;
                    finPrimero = m;
                }
            }
            var condiciones = new List<Token>();
            var resto = new List<Token>();
            if (tabla == null)
            {
                // the target joined after other items: FROM x ... [INNER] JOIN target [alias] ON cond
                // -> FROM x ..., cond goes to WHERE
                for (int u = BuscarNivel0(t, from + 1, finFrom, x => x.Es("JOIN")); u >= 0 && tabla == null; u = BuscarNivel0(t, u + 1, finFrom, x => x.Es("JOIN")))
                {
                    if (u + 1 >= finFrom || !t[u + 1].EsNombre) continue;
                    int m = u + 2;
                    string aliasUnido = null;
                    if (m < finFrom && t[m].Es("AS")) m++;
                    if (m < finFrom && EsNombreLibre(t[m])) { aliasUnido = t[m].Texto; m++; }
                    if (!(t[u + 1].Texto.Equals(objetivo, StringComparison.OrdinalIgnoreCase) || (aliasUnido != null && aliasUnido.Equals(objetivo, StringComparison.OrdinalIgnoreCase))) || m >= finFrom || !t[m].Es("ON"))
                        continue;
                    int finOn = BuscarNivel0(t, m + 1, finFrom, x => x.Es("JOIN") || x.Es("INNER") || x.Es("LEFT") || x.Es("RIGHT") || x.Es("CROSS") || x.Es("FULL"));
                    if (finOn < 0) finOn = finFrom;
                    int inicioUnion = u > from + 1 && t[u - 1].Es("INNER") ? u - 1 : u;
                    tabla = t[u + 1].Texto;
                    alias = aliasUnido;
                    resto.AddRange(t.GetRange(from + 1, inicioUnion - from - 1));
                    resto.AddRange(t.GetRange(finOn, finFrom - finOn));
                    condiciones.Add(Simbolo("("));
                    condiciones.AddRange(t.GetRange(m + 1, finOn - m - 1));
                    condiciones.Add(Simbolo(")"));
                    finPrimero = finFrom;
                }
                if (tabla == null)
                    return;
            }
            int j = finPrimero;
            // first join: [INNER | RIGHT | LEFT [OUTER]] JOIN x [alias] ON cond  -> FROM x [alias], cond goes to WHERE (a right join
            // updates only the target rows it matches, as an inner join does; a left join's unmatched target rows are left as
            // they are here, where SQL Server would set them from NULLs)
            if (j < finFrom && (t[j].Es("INNER") || t[j].Es("RIGHT") || t[j].Es("LEFT") || t[j].Es("JOIN")))
            {
                while (!t[j].Es("JOIN")) j++;
                j++;
                int on = BuscarNivel0(t, j, finFrom, x => x.Es("ON"));
                if (on < 0) return;
                resto.AddRange(t.GetRange(j, on - j));
                int finOn = BuscarNivel0(t, on + 1, finFrom, x => x.Es("JOIN") || x.Es("INNER") || x.Es("LEFT") || x.Es("RIGHT") || x.Es("CROSS") || x.Es("FULL"));
                if (finOn < 0) finOn = finFrom;
                condiciones.Add(Simbolo("("));
                condiciones.AddRange(t.GetRange(on + 1, finOn - on - 1));
                condiciones.Add(Simbolo(")"));
                resto.AddRange(t.GetRange(finOn, finFrom - finOn));
            }
            else if (j < finFrom && t[j].EsSimbolo(","))
                resto.AddRange(t.GetRange(j + 1, finFrom - j - 1));
            var nuevos = new List<Token> { Palabra("UPDATE"), new Token(ClaseToken.Identificador, tabla) };
            if (alias != null)
            {
                nuevos.Add(Palabra("AS"));
                nuevos.Add(new Token(ClaseToken.Identificador, alias));
            }
            nuevos.AddRange(t.GetRange(set, from - set));
            if (resto.Count > 0)
            {
                nuevos.Add(Palabra("FROM"));
                nuevos.AddRange(resto);
            }
            if (condiciones.Count > 0 || where >= 0)
            {
                nuevos.Add(Palabra("WHERE"));
                nuevos.AddRange(condiciones);
                if (where >= 0)
                {
                    if (condiciones.Count > 0) nuevos.Add(Palabra("AND"));
                    nuevos.Add(Simbolo("("));
                    nuevos.AddRange(t.GetRange(where + 1, t.Count - where - 1));
                    nuevos.Add(Simbolo(")"));
                }
            }
            t.Clear();
            t.AddRange(nuevos);
        }

        private static void TraducirOutput(List<Token> t)
        {
            int output = BuscarNivel0(t, 0, t.Count, x => x.Es("OUTPUT"));
            if (output < 0)
                return;
            int fin = BuscarNivel0(t, output + 1, t.Count, x => x.Es("VALUES") || x.Es("SELECT") || x.Es("WHERE") || x.Es("FROM") || x.Es("DEFAULT") || x.Es("INTO"));
            if (fin < 0) fin = t.Count;
            var columnas = t.GetRange(output + 1, fin - output - 1);
            t.RemoveRange(output, fin - output);
            for (int i = 0; i + 1 < columnas.Count; i++)
            {
                if ((columnas[i].Es("INSERTED") || columnas[i].Es("DELETED")) && columnas[i + 1].EsSimbolo("."))
                {
                    // The inserted. and deleted. prefixes are dropped and the list becomes
                    // RETURNING. In an UPDATE, deleted.col therefore gives the new value, since
                    // SQLite's RETURNING reports rows after the change, while SQL Server gives the
                    // old value.
                    columnas.RemoveRange(i, 2);
                    i--;
                }
            }
            int puntoYComa = BuscarNivel0(t, 0, t.Count, x => x.EsSimbolo(";"));
            int donde = puntoYComa < 0 ? t.Count : puntoYComa;
            t.Insert(donde, Palabra("RETURNING"));
            t.InsertRange(donde + 1, columnas);
        }

        // ------------------------------------------------------------------ (SELECT ... FOR XML PATH('')) string aggregation

        private static void TraducirForXml(List<Token> t)
        {
            for (int i = 0; i + 2 < t.Count; i++)
            {
                if (!(t[i].Es("FOR") && t[i + 1].Es("XML") && t[i + 2].Es("PATH")))
                    continue;
                int abre = -1, nivel = 0;
                for (int k = i - 1; k >= 0; k--)
                {
                    if (t[k].EsSimbolo(")")) nivel++;
                    else if (t[k].EsSimbolo("(")) { if (nivel == 0) { abre = k; break; } nivel--; }
                }
                if (abre < 0 || !t[abre + 1].Es("SELECT"))
                    continue;
                int cierre = Cierre(t, abre);
                int inicioLista = abre + 2;
                bool distinto = t[inicioLista].Es("DISTINCT");
                if (distinto) inicioLista++;
                int from = BuscarNivel0(t, inicioLista, i, x => x.Es("FROM"));
                if (from < 0)
                    continue;
                var expresion = t.GetRange(inicioLista, from - inicioLista);
                if (expresion.Count >= 2 && expresion[expresion.Count - 2].Es("AS"))
                    expresion.RemoveRange(expresion.Count - 2, 2);
                var resto = t.GetRange(from, i - from);
                int fin = cierre;
                if (fin + 1 < t.Count && t[fin + 1].EsSimbolo(".") && fin + 3 < t.Count && t[fin + 2].Es("value") && t[fin + 3].EsSimbolo("("))
                    fin = Cierre(t, fin + 3);
                // The PATH element name and any TYPE directive are dropped, and values are joined
                // without XML escaping. SQL Server's FOR XML PATH('') escapes characters such as &
                // and <, and a non-empty PATH wraps each value in an element.
                var nuevos = new List<Token> { Simbolo("("), Palabra("SELECT"), Palabra("group_concat"), Simbolo("("), Palabra("v"), Simbolo(","), Cadena(""), Simbolo(")"), Palabra("FROM"), Simbolo("("), Palabra("SELECT") };
                if (distinto) nuevos.Add(Palabra("DISTINCT"));
                nuevos.AddRange(expresion);
                nuevos.Add(Palabra("AS"));
                nuevos.Add(Palabra("v"));
                nuevos.AddRange(resto);
                nuevos.Add(Simbolo(")"));
                nuevos.Add(Simbolo(")"));
                t.RemoveRange(abre, fin - abre + 1);
                t.InsertRange(abre, nuevos);
                i = abre;
            }
        }

        // ------------------------------------------------------------------ #temporary tables, SELECT ... INTO #t, PIVOT

        /// <summary>#name and ##name are a session's temporary tables: quoted names, which SQLite looks up in its
        /// connection's temp schema first.</summary>
        private static void NombresTemporales(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
                if (t[i].Clase == ClaseToken.Palabra && t[i].Texto.Length > 1 && t[i].Texto[0] == '#')
                    t[i] = new Token(ClaseToken.Identificador, t[i].Texto);
        }

        /// <summary>SELECT list INTO #t FROM ... -> CREATE TEMP TABLE #t AS SELECT list FROM ...</summary>
        private static void TraducirSelectInto(List<Token> t)
        {
            int into = BuscarNivel0(t, 1, t.Count, x => x.Es("INTO") || x.Es("FROM"));
            if (into < 0 || !t[into].Es("INTO") || into + 1 >= t.Count || !t[into + 1].Texto.StartsWith("#"))
                return;
            Token tabla = t[into + 1];
            t.RemoveRange(into, 2);
            // SQLite's CREATE TABLE ... AS gives the new columns only affinity-based declared
            // types, so column lengths and an identity property are lost. SQL Server's SELECT INTO
            // can carry these over.
            t.InsertRange(0, new[] { Palabra("CREATE"), Palabra("TEMP"), Palabra("TABLE"), tabla, Palabra("AS") });
        }

        /// <summary>
        /// source [alias] PIVOT (AGG(value) FOR column IN ([a], [b] ...)) alias -> (SELECT the source's other columns,
        /// AGG(CASE WHEN column = 'a' THEN value END) AS [a], ... FROM source [alias] GROUP BY the other columns) alias.
        /// The source's columns are asked of SQLite, so this needs the session.
        /// </summary>
        private void TraducirPivot(List<Token> t)
        {
            for (int i = 1; i + 1 < t.Count; i++)
            {
                if (!t[i].Es("PIVOT") || !t[i + 1].EsSimbolo("(") || sesion == null)
                    continue;
                int cierre = Cierre(t, i + 1);
                int para = BuscarNivel0(t, i + 2, cierre, x => x.Es("FOR"));
                if (para < 0 || !t[i + 2].EsNombre || !t[i + 3].EsSimbolo("(") || para + 3 >= cierre || !t[para + 2].Es("IN") || !t[para + 3].EsSimbolo("("))
                    continue;
                var valor = t.GetRange(i + 4, Cierre(t, i + 3) - i - 4);
                Token columna = t[para + 1];
                var valores = PartirPorComas(t, para + 4, Cierre(t, para + 3)).Select(v => t[v.Item1].Texto).ToList();
                int fin = cierre + 1;
                if (fin < t.Count && t[fin].Es("AS")) fin++;
                var alias = fin < t.Count && EsNombreLibre(t[fin]) ? new List<Token> { t[fin++] } : new List<Token>();
                int inicio = i;
                if (i >= 2 && EsNombreLibre(t[i - 1]) && (t[i - 2].EsSimbolo(")") || EsNombreLibre(t[i - 2]) || t[i - 2].Es("AS")))
                    inicio = t[i - 2].Es("AS") ? i - 2 : i - 1;
                inicio = t[inicio - 1].EsSimbolo(")") ? Apertura(t, inicio - 1) : inicio - 1;
                while (inicio >= 2 && t[inicio - 1].EsSimbolo(".") && t[inicio - 2].EsNombre) inicio -= 2;
                var fuente = t.GetRange(inicio, i - inicio);

                // tokens are copied where they are used again: the translation rewrites some in place
                IEnumerable<Token> Copia(IEnumerable<Token> x) => x.Select(k => new Token(k.Clase, k.Texto) { Unicode = k.Unicode }).ToList();
                var prueba = new List<Token> { Palabra("SELECT"), Simbolo("*"), Palabra("FROM") };
                prueba.AddRange(Copia(fuente));
                string sql = new Traductor(sesion, esquema).Traducir(prueba).Sql;
                var usadas = new HashSet<string>(valor.Where(k => k.EsNombre).Select(k => k.Texto), StringComparer.OrdinalIgnoreCase) { columna.Texto };
                var grupo = sesion.Consultar("SELECT * FROM (" + sql + ") LIMIT 0").Nombres.Where(n => !usadas.Contains(n))
                    .Select(n => new Token(ClaseToken.Identificador, n)).ToList();

                var nuevos = new List<Token> { Simbolo("("), Palabra("SELECT") };
                foreach (Token g in grupo)
                    nuevos.AddRange(new[] { g, Simbolo(",") });
                foreach (string v in valores)
                {
                    nuevos.AddRange(Copia(new[] { t[i + 2], Simbolo("("), Palabra("CASE"), Palabra("WHEN"), columna, Simbolo("="), Cadena(v), Palabra("THEN") }));
                    nuevos.AddRange(Copia(valor));
                    nuevos.AddRange(new[] { Palabra("END"), Simbolo(")"), Palabra("AS"), new Token(ClaseToken.Identificador, v), Simbolo(",") });
                }
                nuevos.RemoveAt(nuevos.Count - 1);
                nuevos.Add(Palabra("FROM"));
                nuevos.AddRange(fuente);
                if (grupo.Count > 0)
                {
                    nuevos.AddRange(new[] { Palabra("GROUP"), Palabra("BY") });
                    foreach (Token g in Copia(grupo))
                        nuevos.AddRange(new[] { g, Simbolo(",") });
                    nuevos.RemoveAt(nuevos.Count - 1);
                }
                nuevos.Add(Simbolo(")"));
                nuevos.AddRange(alias);
                t.RemoveRange(inicio, fin - inicio);
                t.InsertRange(inicio, nuevos);
                i = inicio + nuevos.Count - 1;
            }
        }

        // ------------------------------------------------------------------ catalogue views

        private static void TraducirCatalogo(List<Token> t)
        {
            for (int i = 0; i + 2 < t.Count; i++)
            {
                if (!(t[i].EsNombre && t[i + 1].EsSimbolo(".") && t[i + 2].EsNombre && Catalogo.TryGetValue(t[i].Texto + "." + t[i + 2].Texto, out string vista)))
                    continue;
                var nuevos = Lexico.Dividir("(" + vista + ")");
                t.RemoveRange(i, 3);
                t.InsertRange(i, nuevos);
                i += nuevos.Count - 1;
            }
        }

        // ------------------------------------------------------------------ entry points

        public List<Token> TraducirExpresion(List<Token> expresion)
        {
            var t = new List<Token>(expresion);
            QuitarPrefijos(t);
            TraducirForXml(t);
            TraducirFunciones(t);
            TraducirTop(t);
            TraducirSumas(t);
            return t;
        }

        /// <summary>
        /// T-SQL allows each member of a UNION/EXCEPT/INTERSECT in parentheses, "(SELECT ...) UNION ALL (SELECT ...)";
        /// SQLite does not: those parentheses go. A parenthesised query after IN, FROM, EXISTS ... keeps them.
        /// </summary>
        private static void QuitarParentesisCompuestas(List<Token> t)
        {
            bool EsOperacion(Token x) => x.Es("UNION") || x.Es("ALL") || x.Es("EXCEPT") || x.Es("INTERSECT");
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!t[i].EsSimbolo("(") || !t[i + 1].Es("SELECT")) continue;
                bool previaOperacion = i > 0 && EsOperacion(t[i - 1]);
                if (!previaOperacion && !(i == 0 || t[i - 1].EsSimbolo("("))) continue;
                int cierre = Cierre(t, i);
                bool siguienteOperacion = cierre + 1 < t.Count && EsOperacion(t[cierre + 1]);
                if (!previaOperacion && !siguienteOperacion) continue;
                t.RemoveAt(cierre);
                t.RemoveAt(i);
                i--;
            }
        }

        public Traduccion Traducir(List<Token> sentencia)
        {
            t = new List<Token>(sentencia);
            while (t.Count > 0 && t[t.Count - 1].EsSimbolo(";"))
                t.RemoveAt(t.Count - 1);
            QuitarPrefijos(t);
            NombresTemporales(t);
            QuitarParentesisCompuestas(t);
            TraducirPivot(t);
            TraducirForXml(t);
            var traduccion = new Traduccion { Clase = "OTRA" };
            Token primero = t[0];
            int cuerpo = 0;
            if (primero.Es("WITH"))
            {
                // a common table expression: the statement kind is the first DML word after it
                int dml = BuscarNivel0(t, 1, t.Count, x => x.Es("SELECT") || x.Es("INSERT") || x.Es("UPDATE") || x.Es("DELETE"));
                if (dml >= 0) { primero = t[dml]; cuerpo = dml; }
            }
            var tablas = TablasReferidas(t);
            switch (primero.Mayus)
            {
                case "SELECT":
                    traduccion.Clase = "SELECT";
                    AnalizarListaSelect(t, traduccion, tablas);
                    break;
                case "INSERT":
                {
                    traduccion.Clase = "INSERT";
                    int k = cuerpo + 1;
                    if (k < t.Count && !t[k].Es("INTO"))
                        t.Insert(k, Palabra("INTO"));
                    traduccion.TablaDestino = t[k + 1].Texto;
                    if (k + 2 < t.Count && t[k + 2].EsSimbolo("("))
                    {
                        // INSERT INTO t (a.x, ...) -> (x, ...)
                        int cierreColumnas = Cierre(t, k + 2);
                        for (int m = cierreColumnas - 1; m > k + 2; m--)
                            if (t[m].EsSimbolo(".") && t[m - 1].EsNombre)
                            {
                                t.RemoveRange(m - 1, 2);
                                m--;
                            }
                    }
                    else if (k + 2 < t.Count && (t[k + 2].Es("SELECT") || t[k + 2].Es("VALUES")) && esquema.Tablas.TryGetValue(traduccion.TablaDestino, out TablaEsquema destino) && destino.Identidad != null)
                    {
                        // INSERT INTO t SELECT|VALUES ... with no column list fills the columns after the identity, as SQL Server does
                        var lista = new List<Token> { Simbolo("(") };
                        foreach (var c in destino.Columnas.Where(c => !c.Identidad))
                            lista.AddRange(new[] { new Token(ClaseToken.Identificador, c.Nombre), Simbolo(",") });
                        lista[lista.Count - 1] = Simbolo(")");
                        t.InsertRange(k + 2, lista);
                    }
                    TraducirOutput(t);
                    break;
                }
                case "UPDATE":
                    traduccion.Clase = "UPDATE";
                    if (cuerpo == 0)
                    {
                        // UPDATE TOP (n) and, below, DELETE TOP (n) lose their TOP entirely, so
                        // every matching row is changed, not only the n rows SQL Server would
                        // limit the statement to.
                        if (t.Count > 1 && t[1].Es("TOP"))
                            t.RemoveRange(1, t[2].EsSimbolo("(") ? Cierre(t, 2) : 2);
                        TraducirUpdate(t);
                    }
                    TraducirOutput(t);
                    break;
                case "DELETE":
                    traduccion.Clase = "DELETE";
                    if (cuerpo == 0)
                    {
                        if (t.Count > 1 && t[1].Es("TOP"))
                            t.RemoveRange(1, t[2].EsSimbolo("(") ? Cierre(t, 2) : 2);
                        TraducirOutput(t);
                        TraducirDelete(t);
                    }
                    break;
                case "TRUNCATE":
                    traduccion.Clase = "DELETE";
                    t = new List<Token> { Palabra("DELETE"), Palabra("FROM"), t[t.Count - 1] };
                    break;
            }
            TraducirFunciones(t);
            TraducirTop(t);
            TraducirOffset(t);
            TraducirSumas(t);
            TraducirCatalogo(t);
            if (traduccion.Clase == "SELECT" && cuerpo == 0)
                TraducirSelectInto(t);
            traduccion.Sql = Lexico.Unir(t);
            return traduccion;
        }
    }
}
