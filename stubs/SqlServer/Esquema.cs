// Stands in for SQL Server: reads the T-SQL schema (CREATE TABLE, CREATE INDEX, CREATE VIEW) into a catalogue of
// tables, columns, keys and identities, and writes the matching SQLite DDL (a view's query translated as a query is).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SqlServerStandIn
{
    public sealed class ColumnaEsquema
    {
        public string Nombre;
        public TipoSql Tipo;
        public string Declarado;
        public bool Identidad;
        public long Semilla = 1;
        public bool NoNulo;
        public List<Token> Defecto;
    }

    public sealed class Restriccion
    {
        public string Nombre;
        public List<string> Columnas = new List<string>();
        public bool EsIndice;
        public bool EsClavePrimaria;
    }

    public sealed class TablaEsquema
    {
        public string Nombre;
        public bool Vista;
        public List<ColumnaEsquema> Columnas = new List<ColumnaEsquema>();
        public List<Restriccion> Unicas = new List<Restriccion>();
        public ColumnaEsquema Identidad => Columnas.FirstOrDefault(c => c.Identidad);
        public ColumnaEsquema Columna(string nombre) => Columnas.FirstOrDefault(c => c.Nombre.Equals(nombre, StringComparison.OrdinalIgnoreCase));
    }

    public sealed class Esquema
    {
        public readonly Dictionary<string, TablaEsquema> Tablas = new Dictionary<string, TablaEsquema>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Ddl = new List<string>();
        public readonly List<List<Token>> Datos = new List<List<Token>>();
        public string Nombre;

        public static Esquema Cargar(string nombre, IEnumerable<string> ficheros)
        {
            var esquema = new Esquema { Nombre = nombre };
            foreach (string fichero in ficheros.OrderBy(f => f, StringComparer.Ordinal))
            {
                try
                {
                    esquema.Aplicar(File.ReadAllText(fichero));
                }
                catch (ErrorSql e)
                {
                    throw new InvalidDataException(fichero + ": " + e.Message);
                }
            }
            return esquema;
        }

        public TipoSql TipoColumna(string tabla, string columna)
        {
            if (tabla != null && Tablas.TryGetValue(tabla, out TablaEsquema t))
                return t.Columna(columna)?.Tipo;
            return null;
        }

        /// <summary>Reads T-SQL DDL; returns the SQLite statements it gives (they are also kept in Ddl).</summary>
        public List<string> Aplicar(string tsql)
        {
            var salida = new List<string>();
            var tokens = Lexico.Dividir(tsql);
            foreach (var sentencia in Partir(tokens))
            {
                if (sentencia.Count == 0)
                    continue;
                var s = new List<Token>(sentencia);
                Traductor.QuitarPrefijos(s);
                if (s[0].Es("CREATE") && s.Count > 1 && s[1].Es("TABLE"))
                    salida.AddRange(CrearTabla(s));
                else if (s[0].Es("CREATE") && s.Count > 4 && s[1].Es("VIEW") && s[3].Es("AS"))
                    salida.Add(CrearVista(s));
                else if (s[0].Es("CREATE") && s.Any(x => x.Es("INDEX")))
                    salida.AddRange(CrearIndice(s));
                else if (s[0].Es("ALTER") && s.Count > 3 && s[1].Es("TABLE"))
                    salida.AddRange(AlterarTabla(s));
                else if (s[0].Es("INSERT"))
                    Datos.Add(s);
            }
            Ddl.AddRange(salida);
            return salida;
        }

        private static IEnumerable<List<Token>> Partir(List<Token> tokens)
        {
            var actual = new List<Token>();
            int nivel = 0;
            foreach (Token x in tokens)
            {
                if (x.EsSimbolo("(")) nivel++;
                else if (x.EsSimbolo(")")) nivel--;
                bool corte = nivel == 0 && (x.Es("GO") || x.EsSimbolo(";") || x.Es("CREATE") || x.Es("ALTER") || x.Es("INSERT") || x.Es("SET") || x.Es("USE"));
                if (corte)
                {
                    if (actual.Count > 0 && !actual[0].Es("SET") && !actual[0].Es("USE"))
                        yield return actual;
                    actual = new List<Token>();
                    if (x.Es("GO") || x.EsSimbolo(";"))
                        continue;
                }
                actual.Add(x);
            }
            if (actual.Count > 0 && !actual[0].Es("SET") && !actual[0].Es("USE"))
                yield return actual;
        }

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

        private static List<(int, int)> Partes(List<Token> t, int desde, int hasta)
        {
            var partes = new List<(int, int)>();
            int nivel = 0, inicio = desde;
            for (int i = desde; i < hasta; i++)
            {
                if (t[i].EsSimbolo("(")) nivel++;
                else if (t[i].EsSimbolo(")")) nivel--;
                else if (nivel == 0 && t[i].EsSimbolo(","))
                {
                    partes.Add((inicio, i));
                    inicio = i + 1;
                }
            }
            partes.Add((inicio, hasta));
            return partes;
        }

        private static List<string> ListaColumnas(List<Token> t, int abre)
        {
            int cierre = Cierre(t, abre);
            var columnas = new List<string>();
            foreach (var (a, b) in Partes(t, abre + 1, cierre))
                if (b > a) columnas.Add(t[a].Texto);
            return columnas;
        }

        private static string Q(string nombre) => "\"" + nombre.Replace("\"", "\"\"") + "\"";

        private List<string> CrearTabla(List<Token> t)
        {
            string nombre = t[2].Texto;
            int abre = 3;
            if (!t[abre].EsSimbolo("("))
                throw new ErrorSql(102, 15, "Incorrect syntax near '" + nombre + "'.");
            int cierre = Cierre(t, abre);
            var tabla = new TablaEsquema { Nombre = nombre };
            var restricciones = new List<string>();
            var claves = new List<Restriccion>();
            foreach (var (a, b) in Partes(t, abre + 1, cierre))
            {
                if (b <= a) continue;
                int i = a;
                string nombreRestriccion = null;
                if (t[i].Es("CONSTRAINT")) { nombreRestriccion = t[i + 1].Texto; i += 2; }
                if (t[i].Es("PRIMARY") || t[i].Es("UNIQUE"))
                {
                    bool primaria = t[i].Es("PRIMARY");
                    int abreCols = i;
                    while (!t[abreCols].EsSimbolo("(")) abreCols++;
                    var r = new Restriccion { Nombre = nombreRestriccion ?? ((primaria ? "PK_" : "UQ_") + nombre), Columnas = ListaColumnas(t, abreCols), EsClavePrimaria = primaria };
                    claves.Add(r);
                    continue;
                }
                if (t[i].Es("FOREIGN"))
                {
                    int abreCols = i + 2;
                    var columnas = ListaColumnas(t, abreCols);
                    int referencias = Cierre(t, abreCols) + 1;
                    string destino = t[referencias + 1].Texto;
                    var columnasDestino = referencias + 2 < b && t[referencias + 2].EsSimbolo("(") ? ListaColumnas(t, referencias + 2) : new List<string>();
                    string fk = "FOREIGN KEY (" + string.Join(",", columnas.Select(Q)) + ") REFERENCES " + Q(destino) + (columnasDestino.Count > 0 ? " (" + string.Join(",", columnasDestino.Select(Q)) + ")" : "");
                    for (int k = referencias; k + 2 < b; k++)
                        if (t[k].Es("ON") && (t[k + 1].Es("DELETE") || t[k + 1].Es("UPDATE")))
                            fk += " ON " + t[k + 1].Mayus + " " + (t[k + 2].Es("NO") ? "NO ACTION" : t[k + 2].Es("SET") ? "SET " + t[k + 3].Mayus : t[k + 2].Mayus);
                    restricciones.Add(fk);
                    continue;
                }
                if (t[i].Es("CHECK"))
                    continue;
                tabla.Columnas.Add(LeerColumna(t, i, b, tabla, claves));
            }
            Tablas[nombre] = tabla;

            Restriccion pk = claves.FirstOrDefault(c => c.EsClavePrimaria);
            ColumnaEsquema identidad = tabla.Identidad;
            bool identidadEsClave = identidad != null && pk != null && pk.Columnas.Count == 1 && pk.Columnas[0].Equals(identidad.Nombre, StringComparison.OrdinalIgnoreCase);
            var lineas = new List<string>();
            foreach (var c in tabla.Columnas)
            {
                string linea = Q(c.Nombre) + " ";
                if (c.Identidad && identidadEsClave)
                    linea += "INTEGER PRIMARY KEY AUTOINCREMENT";
                else
                {
                    linea += c.Declarado;
                    if (c.Tipo != null && c.Tipo.Familia == Familia.Texto)
                        linea += " COLLATE TSQL";
                    if (c.NoNulo && !c.Identidad)
                        linea += " NOT NULL";
                    if (c.Defecto != null)
                        linea += " DEFAULT (" + Lexico.Unir(new Traductor(null, this).TraducirExpresion(c.Defecto)) + ")";
                }
                lineas.Add(linea);
            }
            foreach (var r in claves)
            {
                if (r.EsClavePrimaria && identidadEsClave)
                    continue;
                lineas.Add("CONSTRAINT " + Q(r.Nombre) + (r.EsClavePrimaria ? " PRIMARY KEY (" : " UNIQUE (") + string.Join(",", r.Columnas.Select(Q)) + ")");
            }
            lineas.AddRange(restricciones);
            tabla.Unicas.AddRange(claves);
            var ddl = new List<string> { "CREATE TABLE " + Q(nombre) + " (" + string.Join(", ", lineas) + ")" };
            if (identidad != null && !identidadEsClave)
                ddl.Add("CREATE TRIGGER " + Q(nombre + "__identidad") + " AFTER INSERT ON " + Q(nombre) + " WHEN NEW." + Q(identidad.Nombre) + " IS NULL BEGIN UPDATE " + Q(nombre) + " SET " + Q(identidad.Nombre)
                        + " = (SELECT ifnull(max(" + Q(identidad.Nombre) + "), " + (identidad.Semilla - 1) + ") + 1 FROM " + Q(nombre) + ") WHERE rowid = NEW.rowid; END");
            else if (identidad != null && identidad.Semilla != 1)
                ddl.Add("INSERT INTO sqlite_sequence (name, seq) VALUES ('" + nombre.Replace("'", "''") + "', " + (identidad.Semilla - 1) + ")");
            return ddl;
        }

        private static ColumnaEsquema LeerColumna(List<Token> t, int i, int b, TablaEsquema tabla, List<Restriccion> claves)
        {
            var c = new ColumnaEsquema { Nombre = t[i].Texto };
            int j = i + 1;
            if (j < b && t[j].Es("AS"))
            {
                // computed column: kept as a plain column
                c.Declarado = "nvarchar(4000)";
                c.Tipo = TipoSql.NVarchar;
                return c;
            }
            string tipo = t[j].Texto;
            j++;
            if (j < b && t[j].EsSimbolo("("))
            {
                int fin = Cierre(t, j);
                tipo += "(" + string.Join(",", t.GetRange(j + 1, fin - j - 1).Where(x => !x.EsSimbolo(",")).Select(x => x.Texto.Equals("max", StringComparison.OrdinalIgnoreCase) ? "-1" : x.Texto)) + ")";
                j = fin + 1;
            }
            c.Tipo = TipoSql.Parsear(tipo);
            if (c.Tipo == null)
                throw new ErrorSql(2715, 16, "Column, parameter, or variable #" + (tabla.Columnas.Count + 1) + ": Cannot find data type " + tipo + ".");
            c.Declarado = tipo.ToLowerInvariant();
            while (j < b)
            {
                Token x = t[j];
                if (x.Es("IDENTITY"))
                {
                    c.Identidad = true;
                    if (j + 1 < b && t[j + 1].EsSimbolo("("))
                    {
                        int fin = Cierre(t, j + 1);
                        if (long.TryParse(t[j + 2].Texto, out long semilla)) c.Semilla = semilla;
                        j = fin + 1;
                        continue;
                    }
                }
                else if (x.Es("NOT") && j + 1 < b && t[j + 1].Es("NULL")) { c.NoNulo = true; j++; }
                else if (x.Es("DEFAULT"))
                {
                    int fin = j + 1;
                    if (t[fin].EsSimbolo("(")) fin = Cierre(t, fin);
                    else if (t[fin].EsSimbolo("-")) fin++;
                    else if (fin + 1 < b && t[fin].EsNombre && t[fin + 1].EsSimbolo("(")) fin = Cierre(t, fin + 1);
                    c.Defecto = t.GetRange(j + 1, fin - j);
                    j = fin;
                }
                else if (x.Es("PRIMARY"))
                    claves.Add(new Restriccion { Nombre = "PK_" + tabla.Nombre, Columnas = { c.Nombre }, EsClavePrimaria = true });
                else if (x.Es("UNIQUE"))
                    claves.Add(new Restriccion { Nombre = "UQ_" + tabla.Nombre + "_" + c.Nombre, Columnas = { c.Nombre } });
                else if (x.Es("CONSTRAINT"))
                {
                    string nombre = t[j + 1].Texto;
                    j += 2;
                    if (j < b && t[j].Es("PRIMARY"))
                        claves.Add(new Restriccion { Nombre = nombre, Columnas = { c.Nombre }, EsClavePrimaria = true });
                    else if (j < b && t[j].Es("UNIQUE"))
                        claves.Add(new Restriccion { Nombre = nombre, Columnas = { c.Nombre } });
                    continue;
                }
                else if (x.Es("CHECK") || x.Es("REFERENCES"))
                {
                    // kept out: checks and column references are not enforced here
                    while (j + 1 < b && !t[j + 1].EsSimbolo("(")) j++;
                    if (j + 1 < b) j = Cierre(t, j + 1);
                }
                j++;
            }
            if (claves.Any(k => k.EsClavePrimaria && k.Columnas.Contains(c.Nombre, StringComparer.OrdinalIgnoreCase)))
                c.NoNulo = true;
            return c;
        }

        // CREATE VIEW v AS SELECT ...: the query translated as a query is; the view's columns, with the types its select
        // list gives, go into the catalogue, so that queries over the view learn them (SQLite declares none for expressions).
        private string CrearVista(List<Token> t)
        {
            var traduccion = new Traductor(null, this).Traducir(t.GetRange(4, t.Count - 4));
            var vista = new TablaEsquema { Nombre = t[2].Texto, Vista = true };
            foreach (var c in traduccion.Columnas ?? new List<ColumnaPista>())
                if (!string.IsNullOrEmpty(c?.Nombre))
                    vista.Columnas.Add(new ColumnaEsquema { Nombre = c.Nombre, Tipo = c.Tipo });
            Tablas[vista.Nombre] = vista;
            return "CREATE VIEW " + Q(vista.Nombre) + " AS " + traduccion.Sql;
        }

        private List<string> CrearIndice(List<Token> t)
        {
            bool unico = t.Take(4).Any(x => x.Es("UNIQUE"));
            int indice = t.FindIndex(x => x.Es("INDEX"));
            string nombre = t[indice + 1].Texto;
            int on = t.FindIndex(x => x.Es("ON"));
            string tabla = t[on + 1].Texto;
            var columnas = ListaColumnas(t, on + 2);
            if (Tablas.TryGetValue(tabla, out TablaEsquema te) && unico)
                te.Unicas.Add(new Restriccion { Nombre = nombre, Columnas = columnas, EsIndice = true });
            return new List<string> { "CREATE " + (unico ? "UNIQUE " : "") + "INDEX " + Q(nombre) + " ON " + Q(tabla) + " (" + string.Join(",", columnas.Select(Q)) + ")" };
        }

        private List<string> AlterarTabla(List<Token> t)
        {
            // ALTER TABLE t ADD [CONSTRAINT n] UNIQUE (cols) | ADD col type ...
            string tabla = t[2].Texto;
            if (!t[3].Es("ADD") || !Tablas.TryGetValue(tabla, out TablaEsquema te))
                return new List<string>();
            int i = 4;
            string nombre = null;
            if (t[i].Es("CONSTRAINT")) { nombre = t[i + 1].Texto; i += 2; }
            if (t[i].Es("UNIQUE") || t[i].Es("PRIMARY"))
            {
                int abre = t.FindIndex(i, x => x.EsSimbolo("("));
                var columnas = ListaColumnas(t, abre);
                nombre = nombre ?? ("UQ_" + tabla);
                te.Unicas.Add(new Restriccion { Nombre = nombre, Columnas = columnas, EsClavePrimaria = t[i].Es("PRIMARY") });
                return new List<string> { "CREATE UNIQUE INDEX " + Q(nombre) + " ON " + Q(tabla) + " (" + string.Join(",", columnas.Select(Q)) + ")" };
            }
            if (t[i].Es("DEFAULT") || t[i].Es("FOREIGN") || t[i].Es("CHECK"))
                return new List<string>();
            var columna = LeerColumna(t, i, t.Count, te, new List<Restriccion>());
            te.Columnas.Add(columna);
            string linea = Q(columna.Nombre) + " " + columna.Declarado + (columna.Tipo.Familia == Familia.Texto ? " COLLATE TSQL" : "");
            if (columna.Defecto != null)
                linea += " DEFAULT (" + Lexico.Unir(new Traductor(null, this).TraducirExpresion(columna.Defecto)) + ")";
            return new List<string> { "ALTER TABLE " + Q(tabla) + " ADD COLUMN " + linea };
        }

        public Restriccion BuscarUnica(string tabla, List<string> columnas)
        {
            if (!Tablas.TryGetValue(tabla, out TablaEsquema te))
                return null;
            foreach (var r in te.Unicas)
                if (r.Columnas.Count == columnas.Count && r.Columnas.All(c => columnas.Contains(c, StringComparer.OrdinalIgnoreCase)))
                    return r;
            var identidad = te.Identidad;
            if (identidad != null && columnas.Count == 1 && columnas[0].Equals(identidad.Nombre, StringComparison.OrdinalIgnoreCase))
                return new Restriccion { Nombre = "PK_" + tabla, Columnas = columnas, EsClavePrimaria = true };
            return null;
        }
    }
}
