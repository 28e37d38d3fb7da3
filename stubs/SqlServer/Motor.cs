// Stands in for SQL Server: splits a T-SQL batch into statements (IF/ELSE, BEGIN..END, WHILE,
// DECLARE, SET, USE, transactions, DML), runs them on SQLite and writes their results as TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SQLitePCL;

namespace SqlServerStandIn
{
    public abstract class Sentencia { }
    public sealed class SentenciaSql : Sentencia { public List<Token> Tokens; }
    public sealed class SentenciaBloque : Sentencia { public List<Sentencia> Cuerpo = new List<Sentencia>(); }
    public sealed class SentenciaSi : Sentencia { public List<Token> Condicion; public Sentencia Entonces; public Sentencia Sino; public bool Mientras; }
    public sealed class SentenciaDeclarar : Sentencia { public List<(string Nombre, TipoSql Tipo, List<Token> Valor)> Variables = new List<(string, TipoSql, List<Token>)>(); }
    public sealed class SentenciaAsignar : Sentencia { public string Variable; public string Operador; public List<Token> Expresion; }
    public sealed class SentenciaOpcion : Sentencia { public List<Token> Tokens; }
    public sealed class SentenciaUsar : Sentencia { public string BaseDatos; }
    public sealed class SentenciaTransaccion : Sentencia { public string Accion; }
    public sealed class SentenciaRetorno : Sentencia { }
    public sealed class SentenciaImprimir : Sentencia { public List<Token> Expresion; }
    public sealed class SentenciaLanzar : Sentencia { public List<Token> Tokens; }
    public sealed class SentenciaEjecutar : Sentencia { public List<Token> Tokens; }
    public sealed class SentenciaIntentar : Sentencia { public Sentencia Intento; public Sentencia Captura; }
    public sealed class SentenciaDdl : Sentencia { public List<Token> Tokens; }

    /// <summary>Splits a batch's tokens into statements.</summary>
    public sealed class AnalizadorLote
    {
        private static readonly HashSet<string> Inicios = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "DECLARE", "IF", "WHILE", "BEGIN", "RETURN", "PRINT", "EXEC", "EXECUTE",
            "USE", "COMMIT", "ROLLBACK", "CREATE", "DROP", "ALTER", "TRUNCATE", "RAISERROR", "THROW", "MERGE", "GO", "SAVE", "WITH",
            "BREAK", "CONTINUE"
        };

        private readonly List<Token> t;
        private int p;

        public AnalizadorLote(List<Token> tokens)
        {
            t = tokens;
        }

        private Token Actual => p < t.Count ? t[p] : null;
        private bool Es(int i, string palabra) => i < t.Count && t[i].Es(palabra);

        public List<Sentencia> Lote()
        {
            var lista = new List<Sentencia>();
            while (p < t.Count)
            {
                var s = Siguiente();
                if (s != null) lista.Add(s);
            }
            return lista;
        }

        private bool EsInicio(int i)
        {
            Token x = t[i];
            if (x.Clase != ClaseToken.Palabra || !Inicios.Contains(x.Texto))
                return false;
            if (x.Es("WITH"))
                return i + 1 < t.Count && t[i + 1].EsNombre && !t[i + 1].Es("TIES") && !t[i + 1].Es("CHECK");
            return true;
        }

        private List<Token> HastaFin()
        {
            int inicio = p;
            Token primero = t[p];
            bool esCte = primero.Es("WITH");
            int nivel = 0, casos = 0;
            bool vistoSet = false, vistoValues = false, vistoSelect = false, vistoDml = false;
            while (p < t.Count)
            {
                Token x = t[p];
                if (p > inicio && nivel == 0 && casos == 0)
                {
                    if (x.EsSimbolo(";")) { p++; break; }
                    if (primero.Es("MERGE")) { p++; continue; }
                    if (x.Es("END") || x.Es("ELSE")) break;
                    if (EsInicio(p))
                    {
                        Token previo = t[p - 1];
                        bool sigue = false;
                        if (x.Es("SELECT"))
                            sigue = previo.Es("UNION") || previo.Es("ALL") || previo.Es("EXCEPT") || previo.Es("INTERSECT")
                                || (primero.Es("INSERT") && !vistoValues && !vistoSelect) || (esCte && !vistoDml);
                        else if (x.Es("SET"))
                            sigue = (primero.Es("UPDATE") || (esCte && vistoDml)) && !vistoSet;
                        else if (x.Es("INSERT") || x.Es("UPDATE") || x.Es("DELETE"))
                            sigue = (esCte && !vistoDml) || previo.Es("ON");
                        if (!sigue) break;
                        if (x.Es("SET")) vistoSet = true;
                        if (esCte) vistoDml = true;
                        if (x.Es("SELECT")) vistoSelect = true;
                    }
                    if (x.Es("VALUES")) vistoValues = true;
                }
                if (x.EsSimbolo("(")) nivel++;
                else if (x.EsSimbolo(")")) nivel--;
                else if (x.Es("CASE")) casos++;
                else if (x.Es("END") && casos > 0) casos--;
                p++;
            }
            var r = t.GetRange(inicio, p - inicio);
            while (r.Count > 0 && r[r.Count - 1].EsSimbolo(";")) r.RemoveAt(r.Count - 1);
            return r;
        }

        private List<Token> Condicion()
        {
            int inicio = p;
            int nivel = 0;
            while (p < t.Count)
            {
                Token x = t[p];
                if (nivel == 0 && p > inicio && EsInicio(p))
                    break;
                if (x.EsSimbolo("(")) nivel++;
                else if (x.EsSimbolo(")")) nivel--;
                p++;
            }
            return t.GetRange(inicio, p - inicio);
        }

        private void SaltarNombreTransaccion()
        {
            if (Es(p, "TRAN") || Es(p, "TRANSACTION") || Es(p, "WORK")) p++;
            if (p < t.Count && (t[p].Clase == ClaseToken.Identificador || t[p].Clase == ClaseToken.Variable || (t[p].Clase == ClaseToken.Palabra && !EsInicio(p) && !t[p].Es("END") && !t[p].Es("ELSE")))) p++;
        }

        private Sentencia Siguiente()
        {
            while (p < t.Count && t[p].EsSimbolo(";")) p++;
            if (p >= t.Count) return null;
            Token x = Actual;
            switch (x.Clase == ClaseToken.Palabra ? x.Mayus : "")
            {
                // SQL Server itself rejects GO as a syntax error, since only client tools treat it
                // as a batch separator; here the word is skipped and the statements on both sides
                // of it run in the same batch.
                case "GO":
                    p++;
                    return null;
                case "BEGIN":
                    if (Es(p + 1, "TRAN") || Es(p + 1, "TRANSACTION") || Es(p + 1, "DISTRIBUTED"))
                    {
                        p++;
                        if (Es(p, "DISTRIBUTED")) p++;
                        SaltarNombreTransaccion();
                        return new SentenciaTransaccion { Accion = "BEGIN" };
                    }
                    if (Es(p + 1, "TRY"))
                    {
                        p += 2;
                        var intento = new SentenciaBloque();
                        while (p < t.Count && !(Es(p, "END") && Es(p + 1, "TRY")))
                        {
                            var s = Siguiente();
                            if (s != null) intento.Cuerpo.Add(s);
                        }
                        p += 2;
                        var captura = new SentenciaBloque();
                        if (Es(p, "BEGIN") && Es(p + 1, "CATCH"))
                        {
                            p += 2;
                            while (p < t.Count && !(Es(p, "END") && Es(p + 1, "CATCH")))
                            {
                                var s = Siguiente();
                                if (s != null) captura.Cuerpo.Add(s);
                            }
                            p += 2;
                        }
                        return new SentenciaIntentar { Intento = intento, Captura = captura };
                    }
                    {
                        p++;
                        var bloque = new SentenciaBloque();
                        while (p < t.Count && !Es(p, "END"))
                        {
                            var s = Siguiente();
                            if (s != null) bloque.Cuerpo.Add(s);
                            while (p < t.Count && t[p].EsSimbolo(";")) p++;
                        }
                        p++;
                        return bloque;
                    }
                case "IF":
                case "WHILE":
                {
                    p++;
                    var si = new SentenciaSi { Mientras = x.Es("WHILE"), Condicion = Condicion() };
                    si.Entonces = Siguiente();
                    int guarda = p;
                    while (p < t.Count && t[p].EsSimbolo(";")) p++;
                    if (!si.Mientras && Es(p, "ELSE"))
                    {
                        p++;
                        si.Sino = Siguiente();
                    }
                    else
                        p = guarda;
                    return si;
                }
                case "DECLARE":
                {
                    p++;
                    var d = new SentenciaDeclarar();
                    while (p < t.Count && t[p].Clase == ClaseToken.Variable)
                    {
                        string nombre = t[p++].Texto;
                        if (Es(p, "AS")) p++;
                        string tipo = t[p++].Texto;
                        if (p < t.Count && t[p].EsSimbolo("("))
                        {
                            int inicio = p;
                            while (!t[p].EsSimbolo(")")) p++;
                            tipo += "(" + string.Join(",", t.GetRange(inicio + 1, p - inicio - 1).Where(k => !k.EsSimbolo(",")).Select(k => k.Texto)) + ")";
                            p++;
                        }
                        TipoSql tipoSql = TipoSql.Parsear(tipo);
                        if (tipoSql == null)
                            throw new ErrorSql(2715, 16, "Column, parameter, or variable #1: Cannot find data type " + tipo + ".");
                        List<Token> valor = null;
                        if (p < t.Count && t[p].EsSimbolo("="))
                        {
                            p++;
                            int inicio = p, nivel = 0, casos = 0;
                            while (p < t.Count)
                            {
                                if (nivel == 0 && casos == 0 && (t[p].EsSimbolo(",") || t[p].EsSimbolo(";") || (p > inicio && (EsInicio(p) || t[p].Es("END") || t[p].Es("ELSE")))))
                                    break;
                                if (t[p].EsSimbolo("(")) nivel++;
                                else if (t[p].EsSimbolo(")")) nivel--;
                                else if (t[p].Es("CASE")) casos++;
                                else if (t[p].Es("END") && casos > 0) casos--;
                                p++;
                            }
                            valor = t.GetRange(inicio, p - inicio);
                        }
                        d.Variables.Add((nombre, tipoSql, valor));
                        if (p < t.Count && t[p].EsSimbolo(",")) p++;
                        else break;
                    }
                    return d;
                }
                case "SET":
                    if (p + 1 < t.Count && t[p + 1].Clase == ClaseToken.Variable)
                    {
                        string variable = t[p + 1].Texto;
                        string operador = t[p + 2].Texto;
                        p += 3;
                        var expresion = HastaFinExpresion();
                        return new SentenciaAsignar { Variable = variable, Operador = operador, Expresion = expresion };
                    }
                    {
                        int inicio = p;
                        p++;
                        while (p < t.Count && !t[p].EsSimbolo(";") && !(EsInicio(p) && !t[p].Es("SET") || t[p].Es("END") || t[p].Es("ELSE")) && !(t[p].Es("SET")))
                            p++;
                        return new SentenciaOpcion { Tokens = t.GetRange(inicio, p - inicio) };
                    }
                case "USE":
                    p += 2;
                    return new SentenciaUsar { BaseDatos = t[p - 1].Texto };
                case "COMMIT":
                // In SQL Server, ROLLBACK TRANSACTION with a savepoint name rolls back only to
                // that savepoint; here the name is skipped, so the statement runs the same as a
                // plain ROLLBACK.
                case "ROLLBACK":
                    p++;
                    SaltarNombreTransaccion();
                    return new SentenciaTransaccion { Accion = x.Mayus };
                // SAVE TRANSACTION yields no statement here, so no savepoint is recorded, unlike
                // SQL Server, which keeps one for a later named ROLLBACK.
                case "SAVE":
                    p++;
                    SaltarNombreTransaccion();
                    return null;
                case "RETURN":
                    p++;
                    if (p < t.Count && !EsInicio(p) && !t[p].Es("END") && !t[p].Es("ELSE") && !t[p].EsSimbolo(";"))
                        HastaFinExpresion();
                    return new SentenciaRetorno();
                // BREAK and CONTINUE become the same statement as RETURN, which ends the whole
                // batch when run; in SQL Server, BREAK leaves only the innermost WHILE and
                // CONTINUE starts that loop's next pass.
                case "BREAK":
                case "CONTINUE":
                    p++;
                    return new SentenciaRetorno();
                case "PRINT":
                    p++;
                    return new SentenciaImprimir { Expresion = HastaFinExpresion() };
                case "RAISERROR":
                case "THROW":
                    return new SentenciaLanzar { Tokens = HastaFin() };
                case "EXEC":
                case "EXECUTE":
                    return new SentenciaEjecutar { Tokens = HastaFin() };
                case "CREATE":
                case "DROP":
                case "ALTER":
                    return new SentenciaDdl { Tokens = HastaFin() };
                default:
                    return new SentenciaSql { Tokens = HastaFin() };
            }
        }

        private List<Token> HastaFinExpresion()
        {
            int inicio = p, nivel = 0, casos = 0;
            while (p < t.Count)
            {
                Token x = t[p];
                if (nivel == 0 && casos == 0 && p > inicio && (x.EsSimbolo(";") || EsInicio(p) || x.Es("END") || x.Es("ELSE")))
                    break;
                if (x.EsSimbolo("(")) nivel++;
                else if (x.EsSimbolo(")")) nivel--;
                else if (x.Es("CASE")) casos++;
                else if (x.Es("END") && casos > 0) casos--;
                p++;
            }
            var r = t.GetRange(inicio, p - inicio);
            if (p < t.Count && t[p].EsSimbolo(";")) p++;
            return r;
        }
    }

    public sealed class ResultadoSqlite
    {
        public string[] Nombres;
        public string[] Declarados;
        public string[] TablasOrigen;
        public string[] ColumnasOrigen;
        public List<object[]> Filas = new List<object[]>();
        public int Cambios;
    }

    public sealed partial class Sesion
    {
        private sealed class FinLote : Exception { }

        // ------------------------------------------------------------------ helpers for the translator

        public TipoSql TipoVariable(string nombre) => Variables.TryGetValue(nombre, out Variable v) ? v.Tipo : null;

        /// <summary>
        /// A table with no sqlite_sequence row gives null here, while SQL Server's IDENT_CURRENT
        /// returns the identity seed for a table that has never held rows.
        /// </summary>
        public object IdentidadActual(string tabla)
        {
            var r = Consultar("SELECT seq FROM sqlite_sequence WHERE name = '" + tabla.Replace("'", "''").Trim('[', ']') + "'");
            return r.Filas.Count > 0 ? r.Filas[0][0] : null;
        }

        // ------------------------------------------------------------------ batches

        /// <summary>Runs a batch; returns true when it stopped on an error (already written).</summary>
        private bool EjecutarTexto(string sql)
        {
            List<Sentencia> sentencias;
            try
            {
                sentencias = new AnalizadorLote(Lexico.Dividir(sql)).Lote();
            }
            catch (ErrorSql e)
            {
                Registrar(e, sql, null);
                Error(e);
                Done(enRpc ? (byte)0xFF : (byte)0xFD, (ushort)(DoneError | DoneMas), 0, 0);
                return true;
            }
            catch (Exception e) when (e is ArgumentOutOfRangeException || e is NullReferenceException)
            {
                var error = new ErrorSql(102, 15, "Incorrect syntax near the end of the batch.");
                Registrar(error, sql, null);
                Error(error);
                Done(enRpc ? (byte)0xFF : (byte)0xFD, (ushort)(DoneError | DoneMas), 0, 0);
                return true;
            }
            try
            {
                foreach (var s in sentencias)
                    Ejecutar(s);
            }
            catch (FinLote)
            {
            }
            catch (ErrorSql e)
            {
                // Any error from a statement ends the rest of the batch here; in SQL Server, many
                // run-time errors, such as a key or constraint violation, end only that statement
                // and the batch goes on.
                Error(e);
                Done(enRpc ? (byte)0xFF : (byte)0xFD, (ushort)(DoneError | DoneMas), 0, 0);
                return true;
            }
            return false;
        }

        private void Registrar(ErrorSql e, string tsql, string sqlite)
        {
            if (e.Numero == 2627 || e.Numero == 2601 || e.Numero == 547 || e.Numero == 515 || e.Numero == 50000)
            {
                if (!servidor.Detalle) return;
            }
            Console.Error.WriteLine("[" + BaseDatos + "] error " + e.Numero + ": " + e.Message);
            if (tsql != null) Console.Error.WriteLine("    T-SQL:  " + tsql.Trim());
            if (sqlite != null) Console.Error.WriteLine("    SQLite: " + sqlite);
        }

        private void Ejecutar(Sentencia s)
        {
            switch (s)
            {
                case SentenciaSql sql:
                    EjecutarSql(sql.Tokens);
                    break;
                case SentenciaBloque bloque:
                    foreach (var x in bloque.Cuerpo)
                        Ejecutar(x);
                    break;
                case SentenciaSi si:
                    if (si.Mientras)
                    {
                        int vueltas = 0;
                        // The loop stops silently after 1,000,000 passes, whereas SQL Server puts
                        // no cap on the number of WHILE iterations.
                        while (Condicion(si.Condicion) && vueltas++ < 1000000)
                        {
                            if (si.Entonces is SentenciaRetorno) break;
                            Ejecutar(si.Entonces);
                        }
                    }
                    else if (Condicion(si.Condicion))
                    {
                        if (si.Entonces != null) Ejecutar(si.Entonces);
                    }
                    else if (si.Sino != null)
                        Ejecutar(si.Sino);
                    break;
                case SentenciaDeclarar declarar:
                    // A repeated DECLARE of a name just replaces the variable here, and a DECLARE
                    // in a branch that does not run declares nothing. SQL Server refuses a second
                    // declaration of the same name in a batch and declares every variable from its
                    // DECLARE onward, whatever the control flow.
                    foreach (var (nombre, tipo, valor) in declarar.Variables)
                        Variables[nombre] = new Variable { Tipo = tipo, Valor = valor == null ? null : Evaluar(valor, tipo) };
                    break;
                case SentenciaAsignar asignar:
                {
                    if (!Variables.TryGetValue(asignar.Variable, out Variable v))
                        throw new ErrorSql(137, 15, "Must declare the scalar variable \"" + asignar.Variable + "\".");
                    var expresion = asignar.Expresion;
                    if (asignar.Operador.Length == 2)
                    {
                        expresion = new List<Token> { new Token(ClaseToken.Variable, asignar.Variable), new Token(ClaseToken.Simbolo, asignar.Operador.Substring(0, 1)), new Token(ClaseToken.Simbolo, "(") };
                        expresion.AddRange(asignar.Expresion);
                        expresion.Add(new Token(ClaseToken.Simbolo, ")"));
                    }
                    v.Valor = Evaluar(expresion, v.Tipo);
                    break;
                }
                // Only NOCOUNT, FMTONLY and NO_BROWSETABLE change anything, and only when ON or
                // OFF follows the option name directly. Every other SET option, such as XACT_ABORT
                // or DATEFORMAT, is accepted and ignored, unlike in SQL Server.
                case SentenciaOpcion opcion:
                    if (opcion.Tokens.Count >= 3 && opcion.Tokens[1].Es("NOCOUNT"))
                        sinCuenta = opcion.Tokens[2].Es("ON");
                    else if (opcion.Tokens.Count >= 3 && opcion.Tokens[1].Es("FMTONLY"))
                        soloFormato = opcion.Tokens[2].Es("ON");
                    else if (opcion.Tokens.Count >= 3 && opcion.Tokens[1].Es("NO_BROWSETABLE"))
                        infoClaves = opcion.Tokens[2].Es("ON");
                    break;
                case SentenciaUsar usar:
                {
                    string anterior = BaseDatos;
                    AbrirBaseDatos(usar.BaseDatos);
                    EnvChange(1, BaseDatos, anterior);
                    Informacion("Changed database context to '" + BaseDatos + "'.");
                    break;
                }
                case SentenciaTransaccion tx:
                    if (tx.Accion == "BEGIN") Comenzar();
                    else if (tx.Accion == "COMMIT") Confirmar(false);
                    else Deshacer();
                    break;
                case SentenciaRetorno _:
                    throw new FinLote();
                case SentenciaImprimir imprimir:
                    Informacion(Convert.ToString(Evaluar(imprimir.Expresion, TipoSql.NVarcharMax), CultureInfo.InvariantCulture));
                    break;
                case SentenciaLanzar lanzar:
                    Lanzar(lanzar.Tokens);
                    break;
                // Only EXECUTE (string) and sp_executesql with a literal first argument run; any
                // other procedure call gives error 2812. The inner batch shares this session's
                // variables, the sp_executesql parameter list is not applied, and a RETURN inside
                // it ends the outer batch too. SQL Server runs dynamic SQL in its own scope, with
                // the declared parameters.
                case SentenciaEjecutar ejecutar:
                {
                    int i = 1;
                    if (i + 1 < ejecutar.Tokens.Count && ejecutar.Tokens[i].Clase == ClaseToken.Variable && ejecutar.Tokens[i + 1].EsSimbolo("=")) i += 2;
                    string nombre = ejecutar.Tokens.Count > i ? ejecutar.Tokens[i].Texto : "";
                    if (ejecutar.Tokens.Count > 2 && ejecutar.Tokens[1].EsSimbolo("(") && ejecutar.Tokens[ejecutar.Tokens.Count - 1].EsSimbolo(")"))
                    {
                        // EXECUTE (string expression): the batch that the expression gives; NULL runs nothing
                        string texto = (string)Evaluar(ejecutar.Tokens.GetRange(2, ejecutar.Tokens.Count - 3), TipoSql.NVarcharMax);
                        foreach (var x in new AnalizadorLote(Lexico.Dividir(texto ?? "")).Lote())
                            Ejecutar(x);
                        break;
                    }
                    if (nombre.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) && ejecutar.Tokens.Count > i + 1 && ejecutar.Tokens[i + 1].Clase == ClaseToken.Cadena)
                    {
                        foreach (var x in new AnalizadorLote(Lexico.Dividir(ejecutar.Tokens[i + 1].Texto)).Lote())
                            Ejecutar(x);
                        break;
                    }
                    throw new ErrorSql(2812, 16, "Could not find stored procedure '" + nombre + "'.");
                }
                // Every ErrorSql is caught here, whatever its severity or kind. SQL Server does
                // not catch errors of severity 20 or more that end the session, nor syntax or
                // object-name errors raised at the same level as the TRY block.
                case SentenciaIntentar intentar:
                    try
                    {
                        Ejecutar(intentar.Intento);
                    }
                    catch (ErrorSql)
                    {
                        Ejecutar(intentar.Captura);
                    }
                    break;
                case SentenciaDdl ddl:
                    EjecutarDdl(ddl.Tokens);
                    break;
            }
        }

        private void Lanzar(List<Token> tokens)
        {
            // The error number and the message are each taken from a single token, and the state
            // is ignored. A THROW with no arguments, which rethrows the caught error in SQL
            // Server, falls through to the RAISERROR handling below.
            if (tokens[0].Es("THROW") && tokens.Count >= 4)
            {
                int numero = Convert.ToInt32(Evaluar(new List<Token> { tokens[1] }, TipoSql.Int));
                string texto = Convert.ToString(Evaluar(new List<Token> { tokens[3] }, TipoSql.NVarcharMax));
                throw new ErrorSql(numero, 16, texto);
            }
            // Arguments after the state are not substituted into %s or %d markers in the message,
            // and a numeric first argument is used as the message text itself. SQL Server fills in
            // the markers and looks a number up as a message id.
            int abre = tokens.FindIndex(x => x.EsSimbolo("("));
            var partes = new List<List<Token>> { new List<Token>() };
            int nivel = 0;
            for (int i = abre + 1; i < tokens.Count; i++)
            {
                if (tokens[i].EsSimbolo("(")) nivel++;
                else if (tokens[i].EsSimbolo(")")) { if (nivel == 0) break; nivel--; }
                if (nivel == 0 && tokens[i].EsSimbolo(",")) { partes.Add(new List<Token>()); continue; }
                partes[partes.Count - 1].Add(tokens[i]);
            }
            string mensaje = Convert.ToString(Evaluar(partes[0], TipoSql.NVarcharMax));
            int severidad = partes.Count > 1 ? Convert.ToInt32(Evaluar(partes[1], TipoSql.Int)) : 16;
            if (severidad <= 10)
            {
                Informacion(mensaje);
                return;
            }
            throw new ErrorSql(50000, severidad, mensaje);
        }

        private void EjecutarDdl(List<Token> tokens)
        {
            // Only CREATE TABLE, CREATE ... INDEX, ALTER TABLE name ADD and DROP TABLE are carried
            // out. Views, procedures, functions and other DDL end in error 2812, which in SQL
            // Server means a stored procedure could not be found.
            if (tokens.Count > 1 && tokens[0].Es("CREATE") && (tokens[1].Es("TABLE") || tokens.Any(x => x.Es("INDEX"))) || (tokens[0].Es("ALTER") && tokens.Count > 3 && tokens[1].Es("TABLE") && tokens[3].Es("ADD")))
            {
                var texto = string.Join(" ", tokens.Select(x => x.Clase == ClaseToken.Identificador ? "[" + x.Texto + "]" : x.Clase == ClaseToken.Cadena ? "N'" + x.Texto.Replace("'", "''") + "'" : x.Texto));
                foreach (string ddl in Esquema.Aplicar(texto))
                    Consultar(ddl);
                Done(enRpc ? (byte)0xFF : (byte)0xFD, DoneMas, 0, 0);
                return;
            }
            var t = new List<Token>(tokens);
            Traductor.QuitarPrefijos(t);
            // Only the first name after TABLE is dropped, and a missing table raises no error
            // because of IF EXISTS. SQL Server drops every listed table and raises error 3701 for
            // one that does not exist.
            if (t.Count > 2 && t[0].Es("DROP") && t[1].Es("TABLE"))
            {
                Esquema.Tablas.Remove(t[2].Texto);
                Consultar("DROP TABLE IF EXISTS \"" + t[2].Texto + "\"");
                Done(enRpc ? (byte)0xFF : (byte)0xFD, DoneMas, 0, 0);
                return;
            }
            throw new ErrorSql(2812, 16, "Statement not supported by the SQL Server stand-in: " + string.Join(" ", tokens.Take(3).Select(x => x.Texto)));
        }

        private bool Condicion(List<Token> condicion)
        {
            var expresion = new List<Token> { new Token(ClaseToken.Palabra, "CASE"), new Token(ClaseToken.Palabra, "WHEN"), new Token(ClaseToken.Simbolo, "(") };
            expresion.AddRange(condicion);
            expresion.AddRange(new[] { new Token(ClaseToken.Simbolo, ")"), new Token(ClaseToken.Palabra, "THEN"), new Token(ClaseToken.Numero, "1"), new Token(ClaseToken.Palabra, "ELSE"), new Token(ClaseToken.Numero, "0"), new Token(ClaseToken.Palabra, "END") });
            return Convert.ToInt64(Evaluar(expresion, TipoSql.Int)) != 0;
        }

        private object Evaluar(List<Token> expresion, TipoSql tipo)
        {
            var t = new List<Token> { new Token(ClaseToken.Palabra, "SELECT") };
            t.AddRange(expresion);
            var traduccion = new Traductor(this).Traducir(t);
            var r = Consultar(traduccion.Sql, string.Join(" ", expresion));
            object v = r.Filas.Count > 0 ? r.Filas[0][0] : null;
            if (tipo == null)
                tipo = traduccion.Columnas?.FirstOrDefault()?.Tipo ?? Inferir(r, 0);
            return tipo.DesdeSqlite(v);
        }

        // ------------------------------------------------------------------ DML

        private static readonly Dictionary<string, ushort> Comandos = new Dictionary<string, ushort>
        {
            { "SELECT", 0xC1 }, { "INSERT", 0xC3 }, { "DELETE", 0xC4 }, { "UPDATE", 0xC5 }
        };

        private object conexionAdjuntas;
        private readonly HashSet<string> adjuntas = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A table of another database, [advabousu1].dbo.segexp (or advabousu1..segexp), is read from that database's
        /// file, attached to the connection under the database's name: the name becomes advabousu1.segexp.
        /// </summary>
        private List<Token> AdjuntarBasesDatos(List<Token> tokens)
        {
            List<Token> t = tokens;
            for (int i = 0; i + 3 < t.Count; i++)
            {
                if (!t[i].EsNombre || (i > 0 && t[i - 1].EsSimbolo(".")) || !t[i + 1].EsSimbolo(".") || string.Equals(t[i].Texto, BaseDatos, StringComparison.OrdinalIgnoreCase))
                    continue;
                int quitar = t[i + 2].EsSimbolo(".") && t[i + 3].EsNombre ? 1
                    : i + 4 < t.Count && t[i + 2].EsNombre && t[i + 2].Texto.Equals("dbo", StringComparison.OrdinalIgnoreCase) && t[i + 3].EsSimbolo(".") && t[i + 4].EsNombre ? 2 : 0;
                if (quitar == 0)
                    continue;
                if (conexionAdjuntas != Conexion)
                {
                    adjuntas.Clear();
                    conexionAdjuntas = Conexion;
                }
                string baseDatos = t[i].Texto;
                string existente = System.IO.Directory.GetFiles(servidor.CarpetaDatos, "*.sqlite")
                    .FirstOrDefault(f => string.Equals(System.IO.Path.GetFileName(f), Servidor.NombreFichero(baseDatos), StringComparison.OrdinalIgnoreCase));
                if (existente != null)
                    baseDatos = System.IO.Path.GetFileNameWithoutExtension(existente);
                if (!adjuntas.Contains(baseDatos))
                {
                    servidor.Abrir(baseDatos, out Esquema _).Dispose();
                    using (var c = Conexion.CreateCommand())
                    {
                        c.CommandText = "ATTACH DATABASE $ruta AS \"" + baseDatos.Replace("\"", "\"\"") + "\"";
                        c.Parameters.AddWithValue("$ruta", System.IO.Path.Combine(servidor.CarpetaDatos, Servidor.NombreFichero(baseDatos)));
                        c.ExecuteNonQuery();
                    }
                    adjuntas.Add(baseDatos);
                }
                if (t == tokens)
                    t = new List<Token>(tokens);
                t.RemoveRange(i + 2, quitar);
            }
            return t;
        }

        private void EjecutarSql(List<Token> tokens)
        {
            tokens = AdjuntarBasesDatos(tokens);
            string tsql = string.Join(" ", tokens.Select(x => x.ToString()));
            Traduccion tr;
            try
            {
                tr = new Traductor(this).Traducir(tokens);
            }
            catch (ErrorSql e)
            {
                Registrar(e, tsql, null);
                throw;
            }
            catch (Exception e) when (e is ArgumentOutOfRangeException || e is NullReferenceException || e is InvalidOperationException)
            {
                var error = new ErrorSql(102, 15, "Incorrect syntax near '" + tokens.Last().Texto + "'.");
                Registrar(error, tsql, null);
                throw error;
            }
            if (soloFormato && tr.Clase != "SELECT")
                return;
            ResultadoSqlite r = Consultar(tr.Sql, tsql);
            if (soloFormato)
                r.Filas.Clear();
            long filas = r.Nombres.Length > 0 ? r.Filas.Count : r.Cambios;
            if (tr.Clase == "INSERT" && r.Cambios > 0 && tr.TablaDestino != null && Esquema.Tablas.TryGetValue(tr.TablaDestino, out TablaEsquema tabla) && tabla.Identidad != null)
            {
                var id = Consultar("SELECT \"" + tabla.Identidad.Nombre + "\" FROM \"" + tabla.Nombre + "\" WHERE rowid = last_insert_rowid()");
                if (id.Filas.Count > 0 && id.Filas[0][0] != null)
                    UltimaIdentidad = UltimaIdentidadGlobal = Convert.ToDecimal(id.Filas[0][0], CultureInfo.InvariantCulture);
            }
            FilasUltimaSentencia = filas;
            ushort comando = Comandos.TryGetValue(tr.Clase, out ushort c) ? c : (ushort)0xC1;
            if (tr.Asignaciones != null)
            {
                if (r.Filas.Count > 0)
                {
                    object[] ultima = r.Filas[r.Filas.Count - 1];
                    for (int i = 0; i < tr.Asignaciones.Count && i < ultima.Length; i++)
                    {
                        if (!Variables.TryGetValue(tr.Asignaciones[i], out Variable v))
                            throw new ErrorSql(137, 15, "Must declare the scalar variable \"" + tr.Asignaciones[i] + "\".");
                        v.Valor = v.Tipo.DesdeSqlite(ultima[i]);
                    }
                }
                Done(enRpc ? (byte)0xFF : (byte)0xFD, (ushort)(DoneMas | (sinCuenta ? 0 : DoneCuenta)), comando, filas);
                return;
            }
            if (r.Nombres.Length > 0)
                EscribirResultado(r, tr);
            Done(enRpc ? (byte)0xFF : (byte)0xFD, (ushort)(DoneMas | (sinCuenta ? 0 : DoneCuenta)), comando, filas);
        }

        private TipoSql TipoDeclarado(ResultadoSqlite r, int i)
        {
            string declarado = r.Declarados[i];
            if (declarado == null)
                return null;
            if (declarado == "INTEGER")
            {
                if (r.TablasOrigen[i] != null && r.ColumnasOrigen[i] != null)
                    return Esquema.TipoColumna(r.TablasOrigen[i], r.ColumnasOrigen[i]) ?? TipoSql.Int;
                return TipoSql.Int;
            }
            return TipoSql.Parsear(declarado);
        }

        private static TipoSql Inferir(ResultadoSqlite r, int i)
        {
            bool entero = false, real = false, texto = false, binario = false, fechas = true, grande = false;
            int largo = 1;
            foreach (var fila in r.Filas)
            {
                object v = fila[i];
                switch (v)
                {
                    case null: break;
                    case long l: entero = true; if (l > int.MaxValue || l < int.MinValue) grande = true; break;
                    case double _: real = true; break;
                    case string s: texto = true; largo = Math.Max(largo, s.Length); if (!TipoSql.EsTextoFecha(s)) fechas = false; break;
                    case byte[] _: binario = true; break;
                }
            }
            if (texto && !entero && !real && !binario)
                return fechas ? TipoSql.DateTime : largo > 4000 ? TipoSql.NVarcharMax : TipoSql.NVarchar;
            if (texto)
                return TipoSql.NVarcharMax;
            if (binario)
                return TipoSql.VarbinaryMax;
            if (real)
                return TipoSql.Float;
            if (entero)
                return grande ? TipoSql.BigInt : TipoSql.Int;
            return TipoSql.Int;
        }

        /// <summary>The select list's column for result column i: around a single *, the columns before it
        /// count from the first result column and those after it from the last.</summary>
        private static ColumnaPista Pista(Traduccion tr, int i, int n)
        {
            if (tr.Columnas == null)
                return null;
            int estrella = tr.Columnas.IndexOf(null);
            if (estrella < 0)
                return tr.Columnas.Count == n ? tr.Columnas[i] : null;
            if (tr.Columnas.LastIndexOf(null) != estrella || tr.Columnas.Count - 1 > n)
                return null;
            if (i < estrella)
                return tr.Columnas[i];
            int desdeFin = n - i;
            return desdeFin < tr.Columnas.Count - estrella ? tr.Columnas[tr.Columnas.Count - desdeFin] : null;
        }

                private void EscribirResultado(ResultadoSqlite r, Traduccion tr)
        {
            int n = r.Nombres.Length;
            var tipos = new TipoSql[n];
            var nombres = new string[n];
            for (int i = 0; i < n; i++)
            {
                TipoSql tipo = TipoDeclarado(r, i);
                ColumnaPista pista = Pista(tr, i, n);
                if (tipo == null && pista != null) tipo = pista.Tipo;
                if (tipo == null) tipo = Inferir(r, i);
                if (tipo.Familia == Familia.Texto && tipo.Longitud > 0 && tipo.Longitud <= 4000)
                {
                    int maximo = r.Filas.Select(f => f[i] is string s ? s.Length : 0).DefaultIfEmpty(0).Max();
                    if (maximo > tipo.Longitud)
                        tipo = maximo > 4000 ? TipoSql.NVarcharMax : TipoSql.NVarchar;
                }
                tipos[i] = tipo;
                nombres[i] = pista?.Nombre ?? r.Nombres[i];
            }
            var columnasEsquema = new ColumnaEsquema[n];
            var tablas = new List<string>();
            for (int i = 0; i < n; i++)
            {
                if (r.TablasOrigen[i] != null && Esquema.Tablas.TryGetValue(r.TablasOrigen[i], out TablaEsquema te))
                {
                    columnasEsquema[i] = te.Columna(r.ColumnasOrigen[i]);
                    if (!tablas.Contains(te.Nombre, StringComparer.OrdinalIgnoreCase))
                        tablas.Add(te.Nombre);
                }
            }
            salida.Byte(0x81);
            salida.UShort((ushort)n);
            for (int i = 0; i < n; i++)
            {
                var ce = columnasEsquema[i];
                // Every column is flagged nullable (0x01) in the column metadata, NOT NULL columns
                // included, whereas SQL Server reports each column's actual nullability.
                ushort banderas = (ushort)(0x01 | (ce != null && ce.Identidad ? 0x18 : 0x08));
                salida.UInt(0);
                salida.UShort(banderas);
                tipos[i].EscribirTypeInfo(salida);
                salida.BVarchar(nombres[i]);
            }
            if (infoClaves)
            {
                var tn = new EscritorBytes();
                foreach (string tabla in tablas)
                {
                    tn.Byte(1);
                    tn.UsVarchar(tabla);
                }
                salida.Byte(0xA4);
                salida.UShort((ushort)tn.Longitud);
                salida.Bytes(tn.ToArray());
                var ci = new EscritorBytes();
                for (int i = 0; i < n; i++)
                {
                    var ce = columnasEsquema[i];
                    int tabla = ce == null ? 0 : tablas.FindIndex(x => x.Equals(r.TablasOrigen[i], StringComparison.OrdinalIgnoreCase)) + 1;
                    bool clave = ce != null && Esquema.Tablas[r.TablasOrigen[i]].Unicas.Any(u => u.EsClavePrimaria && u.Columnas.Contains(ce.Nombre, StringComparer.OrdinalIgnoreCase));
                    bool otroNombre = ce != null && !ce.Nombre.Equals(nombres[i], StringComparison.Ordinal);
                    ci.Byte((byte)(i + 1));
                    ci.Byte((byte)tabla);
                    ci.Byte((byte)((ce == null ? 0x20 : 0) | (clave ? 0x08 : 0) | (otroNombre ? 0x04 : 0)));
                    if (otroNombre)
                        ci.BVarchar(ce.Nombre);
                }
                salida.Byte(0xA5);
                salida.UShort((ushort)ci.Longitud);
                salida.Bytes(ci.ToArray());
            }
            foreach (var fila in r.Filas)
            {
                salida.Byte(0xD1);
                for (int i = 0; i < n; i++)
                    tipos[i].EscribirValor(salida, tipos[i].DesdeSqlite(fila[i]));
            }
        }

        // ------------------------------------------------------------------ SQLite

        public ResultadoSqlite Consultar(string sql, string tsql = null)
        {
            sqlite3 db = Conexion.Handle;
            int rc = raw.sqlite3_prepare_v2(db, sql, out sqlite3_stmt stmt);
            if (rc != raw.SQLITE_OK)
                throw Traducir(db, sql, tsql);
            using (stmt)
            {
                int parametros = raw.sqlite3_bind_parameter_count(stmt);
                for (int i = 1; i <= parametros; i++)
                {
                    string nombre = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
                    if (!Variables.TryGetValue(nombre, out Variable v))
                    {
                        var e = new ErrorSql(137, 15, "Must declare the scalar variable \"" + nombre + "\".");
                        Registrar(e, tsql, sql);
                        throw e;
                    }
                    switch (TipoSql.ASqlite(v.Valor))
                    {
                        case null: raw.sqlite3_bind_null(stmt, i); break;
                        case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                        case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                        case byte[] b: raw.sqlite3_bind_blob(stmt, i, b); break;
                        case string s: raw.sqlite3_bind_text(stmt, i, s); break;
                    }
                }
                int columnas = raw.sqlite3_column_count(stmt);
                var r = new ResultadoSqlite
                {
                    Nombres = new string[columnas],
                    Declarados = new string[columnas],
                    TablasOrigen = new string[columnas],
                    ColumnasOrigen = new string[columnas]
                };
                for (int i = 0; i < columnas; i++)
                {
                    r.Nombres[i] = raw.sqlite3_column_name(stmt, i).utf8_to_string();
                    r.Declarados[i] = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                    r.TablasOrigen[i] = raw.sqlite3_column_table_name(stmt, i).utf8_to_string();
                    r.ColumnasOrigen[i] = raw.sqlite3_column_origin_name(stmt, i).utf8_to_string();
                }
                while (true)
                {
                    rc = raw.sqlite3_step(stmt);
                    if (rc == raw.SQLITE_DONE)
                        break;
                    if (rc != raw.SQLITE_ROW)
                        throw Traducir(db, sql, tsql);
                    var fila = new object[columnas];
                    for (int i = 0; i < columnas; i++)
                    {
                        switch (raw.sqlite3_column_type(stmt, i))
                        {
                            case raw.SQLITE_INTEGER: fila[i] = raw.sqlite3_column_int64(stmt, i); break;
                            case raw.SQLITE_FLOAT: fila[i] = raw.sqlite3_column_double(stmt, i); break;
                            case raw.SQLITE_TEXT: fila[i] = raw.sqlite3_column_text(stmt, i).utf8_to_string(); break;
                            case raw.SQLITE_BLOB: fila[i] = raw.sqlite3_column_blob(stmt, i).ToArray(); break;
                            default: fila[i] = null; break;
                        }
                    }
                    r.Filas.Add(fila);
                }
                r.Cambios = raw.sqlite3_changes(db);
                return r;
            }
        }

        private ErrorSql Traducir(sqlite3 db, string sql, string tsql)
        {
            string mensaje = raw.sqlite3_errmsg(db).utf8_to_string() ?? "";
            int extendido = raw.sqlite3_extended_errcode(db);
            ErrorSql e = Convertir(mensaje, extendido);
            Registrar(e, tsql, sql);
            return e;
        }

        private ErrorSql Convertir(string mensaje, int extendido)
        {
            if (mensaje.StartsWith("[[") && mensaje.Contains("]]"))
            {
                int fin = mensaje.IndexOf("]]", StringComparison.Ordinal);
                string[] partes = mensaje.Substring(2, fin - 2).Split('|');
                return new ErrorSql(int.Parse(partes[0], CultureInfo.InvariantCulture), int.Parse(partes[1], CultureInfo.InvariantCulture), mensaje.Substring(fin + 2));
            }
            const string unico = "UNIQUE constraint failed: ";
            if (mensaje.StartsWith(unico))
            {
                var columnas = mensaje.Substring(unico.Length).Split(',').Select(x => x.Trim()).ToList();
                string tabla = columnas[0].Contains('.') ? columnas[0].Substring(0, columnas[0].IndexOf('.')) : "";
                columnas = columnas.Select(x => x.Contains('.') ? x.Substring(x.IndexOf('.') + 1) : x).ToList();
                Restriccion rs = Esquema.BuscarUnica(tabla, columnas);
                bool clave = rs?.EsClavePrimaria ?? extendido == 1555;
                if (rs != null && rs.EsIndice)
                    return new ErrorSql(2601, 14, "Cannot insert duplicate key row in object 'dbo." + tabla + "' with unique index '" + rs.Nombre + "'.");
                return new ErrorSql(2627, 14, "Violation of " + (clave ? "PRIMARY KEY" : "UNIQUE KEY") + " constraint '" + (rs?.Nombre ?? (clave ? "PK_" : "UQ_") + tabla) + "'. Cannot insert duplicate key in object 'dbo." + tabla + "'.");
            }
            const string nulo = "NOT NULL constraint failed: ";
            if (mensaje.StartsWith(nulo))
            {
                string[] partes = mensaje.Substring(nulo.Length).Split('.');
                // The text always ends in "INSERT fails", even when an UPDATE broke the rule; SQL
                // Server names the statement that failed.
                return new ErrorSql(515, 16, "Cannot insert the value NULL into column '" + partes.Last() + "', table '" + BaseDatos + ".dbo." + partes[0] + "'; column does not allow nulls. INSERT fails.");
            }
            // SQL Server's 547 message names the constraint, the database, the table and the
            // column; this one names none of them.
            if (mensaje.StartsWith("FOREIGN KEY constraint failed"))
                return new ErrorSql(547, 16, "The statement conflicted with the FOREIGN KEY constraint.");
            if (mensaje.StartsWith("no such table: "))
                return new ErrorSql(208, 16, "Invalid object name '" + mensaje.Substring("no such table: ".Length) + "'.");
            if (mensaje.StartsWith("no such column: "))
                return new ErrorSql(207, 16, "Invalid column name '" + mensaje.Substring("no such column: ".Length) + "'.");
            if (mensaje.StartsWith("no such function: "))
                return new ErrorSql(195, 15, "'" + mensaje.Substring("no such function: ".Length) + "' is not a recognized built-in function name.");
            if (mensaje.Contains("syntax error"))
                return new ErrorSql(102, 15, "Incorrect syntax (" + mensaje + ").");
            if (mensaje.StartsWith("ambiguous column name: "))
                return new ErrorSql(209, 16, "Ambiguous column name '" + mensaje.Substring("ambiguous column name: ".Length) + "'.");
            if (mensaje.Contains("database is locked") || mensaje.Contains("busy"))
                return new ErrorSql(1222, 16, "Lock request time out period exceeded.");
            return new ErrorSql(8180, 16, "Statement(s) could not be prepared (" + mensaje + ").");
        }
    }
}
