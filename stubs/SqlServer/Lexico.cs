// Stands in for SQL Server: splits T-SQL text into tokens.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    public enum ClaseToken { Palabra, Identificador, Cadena, Numero, Variable, Simbolo, Binario }

    public sealed class Token
    {
        public ClaseToken Clase;
        public string Texto;       // words as written; identifiers without brackets; strings without quotes
        public bool Unicode;       // N'...'

        public Token(ClaseToken clase, string texto)
        {
            Clase = clase;
            Texto = texto;
        }

        public string Mayus => Texto.ToUpperInvariant();
        public bool Es(string palabra) => Clase == ClaseToken.Palabra && string.Equals(Texto, palabra, StringComparison.OrdinalIgnoreCase);
        public bool EsSimbolo(string s) => Clase == ClaseToken.Simbolo && Texto == s;
        public bool EsNombre => Clase == ClaseToken.Palabra || Clase == ClaseToken.Identificador;

        public string Sqlite()
        {
            switch (Clase)
            {
                case ClaseToken.Identificador: return "\"" + Texto.Replace("\"", "\"\"") + "\"";
                case ClaseToken.Cadena: return "'" + Texto.Replace("'", "''") + "'";
                case ClaseToken.Variable: return Texto.StartsWith("@@") ? Texto : "@" + Texto.Substring(1).ToLowerInvariant();
                case ClaseToken.Binario: return "X'" + Texto + "'";
                default: return Texto;
            }
        }

        public override string ToString() => Clase == ClaseToken.Cadena ? "'" + Texto + "'" : Texto;
    }

    public static class Lexico
    {
        public static List<Token> Dividir(string sql)
        {
            var tokens = new List<Token>();
            int i = 0;
            int n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int nivel = 0;
                    while (i < n)
                    {
                        if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { nivel++; i += 2; }
                        else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { nivel--; i += 2; if (nivel == 0) break; }
                        else i++;
                    }
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'')
                {
                    i++;
                    var t = new Token(ClaseToken.Cadena, LeerEntre(sql, ref i, '\'', '\'')) { Unicode = true };
                    tokens.Add(t);
                    continue;
                }
                if (c == '\'')
                {
                    tokens.Add(new Token(ClaseToken.Cadena, LeerEntre(sql, ref i, '\'', '\'')));
                    continue;
                }
                if (c == '[')
                {
                    // SQL Server compares identifiers as strings: trailing blanks do not count
                    tokens.Add(new Token(ClaseToken.Identificador, LeerEntre(sql, ref i, '[', ']').TrimEnd(' ')));
                    continue;
                }
                // Double-quoted text is always an identifier here; SQL Server reads it as a string
                // literal when QUOTED_IDENTIFIER is OFF.
                if (c == '"')
                {
                    tokens.Add(new Token(ClaseToken.Identificador, LeerEntre(sql, ref i, '"', '"')));
                    continue;
                }
                if (c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X'))
                {
                    int inicio = i + 2;
                    i = inicio;
                    while (i < n && Uri.IsHexDigit(sql[i])) i++;
                    string hex = sql.Substring(inicio, i - inicio);
                    if (hex.Length % 2 == 1) hex = "0" + hex;
                    tokens.Add(new Token(ClaseToken.Binario, hex));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int inicio = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || ((sql[i + 1] == '-' || sql[i + 1] == '+') && i + 2 < n && char.IsDigit(sql[i + 2]))))
                    {
                        i += 2;
                        while (i < n && char.IsDigit(sql[i])) i++;
                    }
                    tokens.Add(new Token(ClaseToken.Numero, sql.Substring(inicio, i - inicio)));
                    continue;
                }
                if (c == '@')
                {
                    int inicio = i;
                    i++;
                    if (i < n && sql[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#' || sql[i] == '@')) i++;
                    tokens.Add(new Token(ClaseToken.Variable, sql.Substring(inicio, i - inicio)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    int inicio = i;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#' || sql[i] == '@')) i++;
                    tokens.Add(new Token(ClaseToken.Palabra, sql.Substring(inicio, i - inicio)));
                    continue;
                }
                string dos = i + 1 < n ? sql.Substring(i, 2) : null;
                // SQL Server also has the compound operators %=, &=, ^= and |=; this list leaves
                // them out, so each of those comes out as two one-character symbols.
                if (dos == "<=" || dos == ">=" || dos == "<>" || dos == "!=" || dos == "!<" || dos == "!>" || dos == "+=" || dos == "-=" || dos == "*=" || dos == "/=" || dos == "||")
                {
                    tokens.Add(new Token(ClaseToken.Simbolo, dos));
                    i += 2;
                    continue;
                }
                tokens.Add(new Token(ClaseToken.Simbolo, c.ToString()));
                i++;
            }
            return tokens;
        }

        private static string LeerEntre(string sql, ref int i, char abre, char cierra)
        {
            var sb = new StringBuilder();
            i++;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == cierra)
                {
                    if (i + 1 < sql.Length && sql[i + 1] == cierra)
                    {
                        sb.Append(c);
                        i += 2;
                        continue;
                    }
                    i++;
                    return sb.ToString();
                }
                sb.Append(c);
                i++;
            }
            throw new ErrorSql(105, 15, "Unclosed quotation mark after the character string '" + sb + "'.");
        }

        public static string Unir(IEnumerable<Token> tokens)
        {
            var sb = new StringBuilder();
            Token anterior = null;
            foreach (var t in tokens)
            {
                bool pegado = anterior != null && (t.EsSimbolo(".") || anterior.EsSimbolo(".") || t.EsSimbolo(",") || t.EsSimbolo(")") || anterior.EsSimbolo("(") || (t.EsSimbolo("(") && anterior.EsNombre));
                if (sb.Length > 0 && !pegado)
                    sb.Append(' ');
                sb.Append(t.Sqlite());
                anterior = t;
            }
            return sb.ToString();
        }
    }
}
