// Stands in for SQL Server: T-SQL data types, their TDS TYPE_INFO and value encodings, and the
// conversions between them and the values kept in SQLite.
using System;
using System.Globalization;
using System.Text;

namespace SqlServerStandIn
{
    public enum Familia { Entero, Bit, Decimal, Moneda, Flotante, Texto, Binario, FechaHora, Fecha, Hora, FechaHora2, Guid }

    public sealed class TipoSql
    {
        public const string FormatoFecha = "yyyy-MM-dd HH:mm:ss.fff";
        /// <summary>
        /// Every text column's TYPE_INFO carries this one fixed collation, whatever collation the
        /// column was declared with. SQL Server sends each column's own collation.
        /// </summary>
        public static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public string Nombre;
        public Familia Familia;
        public int Longitud;      // characters or bytes; -1 is max
        public byte Precision;
        public byte Escala;

        public static TipoSql Int => Parsear("int");
        public static TipoSql BigInt => Parsear("bigint");
        public static TipoSql Float => Parsear("float");
        public static TipoSql NVarchar => Parsear("nvarchar(4000)");
        public static TipoSql NVarcharMax => Parsear("nvarchar(max)");
        public static TipoSql VarbinaryMax => Parsear("varbinary(max)");
        public static TipoSql DateTime => Parsear("datetime");
        public static TipoSql Identidad => Parsear("numeric(38,0)");

        public override string ToString()
        {
            switch (Familia)
            {
                case Familia.Texto:
                case Familia.Binario:
                    return Nombre + "(" + (Longitud < 0 ? "max" : Longitud.ToString(CultureInfo.InvariantCulture)) + ")";
                case Familia.Decimal:
                    return Nombre + "(" + Precision + "," + Escala + ")";
                default:
                    return Nombre;
            }
        }

        /// <summary>Reads a declared type such as "nvarchar(50)", "decimal(18, 2)" or "varbinary(max)".</summary>
        public static TipoSql Parsear(string declarado)
        {
            if (string.IsNullOrWhiteSpace(declarado))
                return null;
            string texto = declarado.Trim().ToLowerInvariant().Replace("[", "").Replace("]", "");
            if (texto.StartsWith("dbo."))
                texto = texto.Substring(4);
            string nombre = texto;
            string[] argumentos = new string[0];
            int parentesis = texto.IndexOf('(');
            if (parentesis >= 0)
            {
                nombre = texto.Substring(0, parentesis).Trim();
                int cierre = texto.IndexOf(')', parentesis);
                argumentos = texto.Substring(parentesis + 1, (cierre < 0 ? texto.Length : cierre) - parentesis - 1).Split(',');
            }
            nombre = nombre.Replace(" varying", "").Trim();
            var tipo = new TipoSql { Nombre = nombre };
            int Arg(int i, int defecto)
            {
                if (argumentos.Length <= i)
                    return defecto;
                string a = argumentos[i].Trim();
                if (a == "max" || a == "-1")
                    return -1;
                return int.TryParse(a, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defecto;
            }
            switch (nombre)
            {
                case "tinyint": case "smallint": case "int": case "integer": case "bigint":
                    tipo.Familia = Familia.Entero; break;
                case "bit":
                    tipo.Familia = Familia.Bit; break;
                case "decimal": case "numeric": case "dec":
                    tipo.Familia = Familia.Decimal;
                    tipo.Precision = (byte)Math.Min(38, Math.Max(1, Arg(0, 18)));
                    tipo.Escala = (byte)Math.Min(tipo.Precision, Math.Max(0, Arg(1, 0)));
                    tipo.Nombre = "decimal";
                    break;
                case "money": case "smallmoney":
                    tipo.Familia = Familia.Moneda; break;
                case "float": case "real": case "double precision":
                    tipo.Familia = Familia.Flotante; break;
                case "char": case "varchar": case "nchar": case "nvarchar": case "sysname":
                    tipo.Familia = Familia.Texto;
                    tipo.Longitud = nombre == "sysname" ? 128 : Arg(0, nombre.EndsWith("char") && parentesis < 0 ? 1 : 4000);
                    break;
                case "text": case "ntext": case "xml":
                    tipo.Familia = Familia.Texto; tipo.Longitud = -1; break;
                case "binary": case "varbinary":
                    tipo.Familia = Familia.Binario; tipo.Longitud = Arg(0, 8000); break;
                case "image": case "timestamp": case "rowversion":
                    tipo.Familia = Familia.Binario; tipo.Longitud = nombre == "image" ? -1 : 8; break;
                case "datetime": case "smalldatetime":
                    tipo.Familia = Familia.FechaHora; break;
                case "date":
                    tipo.Familia = Familia.Fecha; break;
                case "time":
                    tipo.Familia = Familia.Hora; tipo.Escala = (byte)Arg(0, 7); break;
                case "datetime2": case "datetimeoffset":
                    // datetimeoffset is kept as datetime2 here, so its offset is lost and its
                    // columns are described as datetime2. SQL Server keeps datetimeoffset as a
                    // type of its own, with the offset.
                    tipo.Familia = Familia.FechaHora2; tipo.Escala = (byte)Arg(0, 7); break;
                case "uniqueidentifier":
                    tipo.Familia = Familia.Guid; break;
                // Any other name, such as sql_variant, hierarchyid or the spatial types, gives
                // null here, though SQL Server defines them.
                default:
                    return null;
            }
            return tipo;
        }

        private int BytesEntero()
        {
            switch (Nombre)
            {
                case "tinyint": return 1;
                case "smallint": return 2;
                case "bigint": return 8;
                default: return 4;
            }
        }

        private static int BytesDecimal(int precision) => precision <= 9 ? 4 : precision <= 19 ? 8 : precision <= 28 ? 12 : 16;
        private static int BytesHora(int escala) => escala <= 2 ? 3 : escala <= 4 ? 4 : 5;
        private bool EsMax => Longitud < 0 || (Familia == Familia.Texto && Longitud > 4000) || (Familia == Familia.Binario && Longitud > 8000);

        public void EscribirTypeInfo(EscritorBytes e)
        {
            switch (Familia)
            {
                case Familia.Entero: e.Byte(0x26); e.Byte((byte)BytesEntero()); break;
                case Familia.Bit: e.Byte(0x68); e.Byte(1); break;
                case Familia.Decimal: e.Byte(0x6A); e.Byte((byte)(1 + BytesDecimal(Precision))); e.Byte(Precision); e.Byte(Escala); break;
                case Familia.Moneda: e.Byte(0x6E); e.Byte((byte)(Nombre == "smallmoney" ? 4 : 8)); break;
                case Familia.Flotante: e.Byte(0x6D); e.Byte((byte)(Nombre == "real" ? 4 : 8)); break;
                // smalldatetime columns are announced and sent as 8-byte datetime here, where SQL
                // Server uses a length of 4 for them.
                case Familia.FechaHora: e.Byte(0x6F); e.Byte(8); break;
                case Familia.Fecha: e.Byte(0x28); break;
                case Familia.Hora: e.Byte(0x29); e.Byte(Escala); break;
                case Familia.FechaHora2: e.Byte(0x2A); e.Byte(Escala); break;
                case Familia.Guid: e.Byte(0x24); e.Byte(16); break;
                case Familia.Texto:
                    // char, varchar, text, ntext, xml and sysname all go out as nvarchar (UTF-16)
                    // here. SQL Server describes each with its own TDS type and sends char and
                    // varchar data as single-byte code-page text.
                    e.Byte(0xE7);
                    e.UShort(EsMax ? (ushort)0xFFFF : (ushort)(Longitud * 2));
                    e.Bytes(Intercalacion);
                    break;
                case Familia.Binario:
                    // binary, image, timestamp and rowversion all go out as varbinary here. SQL
                    // Server sends fixed binary for binary(n), timestamp and rowversion, and image
                    // as a type of its own.
                    e.Byte(0xA5);
                    e.UShort(EsMax ? (ushort)0xFFFF : (ushort)Longitud);
                    break;
            }
        }

        public void EscribirValor(EscritorBytes e, object valor)
        {
            bool nulo = valor == null || valor is DBNull;
            switch (Familia)
            {
                case Familia.Entero:
                    if (nulo) { e.Byte(0); break; }
                    long entero = Convert.ToInt64(valor, CultureInfo.InvariantCulture);
                    switch (BytesEntero())
                    {
                        case 1: e.Byte(1); e.Byte((byte)entero); break;
                        case 2: e.Byte(2); e.Short((short)entero); break;
                        case 8: e.Byte(8); e.Long(entero); break;
                        default: e.Byte(4); e.Int((int)entero); break;
                    }
                    break;
                case Familia.Bit:
                    if (nulo) { e.Byte(0); break; }
                    e.Byte(1); e.Byte((byte)(Convert.ToBoolean(valor, CultureInfo.InvariantCulture) ? 1 : 0));
                    break;
                case Familia.Decimal:
                    if (nulo) { e.Byte(0); break; }
                    EscribirDecimal(e, Convert.ToDecimal(valor, CultureInfo.InvariantCulture));
                    break;
                case Familia.Moneda:
                    if (nulo) { e.Byte(0); break; }
                    long diezmilesimas = (long)decimal.Round(Convert.ToDecimal(valor, CultureInfo.InvariantCulture) * 10000m);
                    if (Nombre == "smallmoney") { e.Byte(4); e.Int((int)diezmilesimas); }
                    else { e.Byte(8); e.Int((int)(diezmilesimas >> 32)); e.UInt((uint)diezmilesimas); }
                    break;
                case Familia.Flotante:
                    if (nulo) { e.Byte(0); break; }
                    if (Nombre == "real") { e.Byte(4); e.Float(Convert.ToSingle(valor, CultureInfo.InvariantCulture)); }
                    else { e.Byte(8); e.Double(Convert.ToDouble(valor, CultureInfo.InvariantCulture)); }
                    break;
                case Familia.FechaHora:
                {
                    if (nulo) { e.Byte(0); break; }
                    var f = (System.DateTime)valor;
                    int dias = (int)(f.Date - Base1900).TotalDays;
                    uint tics = (uint)Math.Round(f.TimeOfDay.TotalMilliseconds * 0.3);
                    e.Byte(8); e.Int(dias); e.UInt(tics);
                    break;
                }
                case Familia.Fecha:
                {
                    if (nulo) { e.Byte(0); break; }
                    var f = (System.DateTime)valor;
                    e.Byte(3); EscribirDias(e, f);
                    break;
                }
                case Familia.Hora:
                {
                    if (nulo) { e.Byte(0); break; }
                    TimeSpan t = valor is TimeSpan ts ? ts : ((System.DateTime)valor).TimeOfDay;
                    int n = BytesHora(Escala);
                    e.Byte((byte)n); EscribirHora(e, t, n);
                    break;
                }
                case Familia.FechaHora2:
                {
                    if (nulo) { e.Byte(0); break; }
                    var f = (System.DateTime)valor;
                    int n = BytesHora(Escala);
                    e.Byte((byte)(n + 3)); EscribirHora(e, f.TimeOfDay, n); EscribirDias(e, f);
                    break;
                }
                case Familia.Guid:
                    if (nulo) { e.Byte(0); break; }
                    e.Byte(16); e.Bytes(((System.Guid)valor).ToByteArray());
                    break;
                case Familia.Texto:
                {
                    byte[] b = nulo ? null : Encoding.Unicode.GetBytes(Convert.ToString(valor, CultureInfo.InvariantCulture));
                    if (EsMax) e.Plp(b);
                    else if (b == null) e.UShort(0xFFFF);
                    else { e.UShort((ushort)b.Length); e.Bytes(b); }
                    break;
                }
                case Familia.Binario:
                {
                    byte[] b = nulo ? null : (byte[])valor;
                    if (EsMax) e.Plp(b);
                    else if (b == null) e.UShort(0xFFFF);
                    else { e.UShort((ushort)b.Length); e.Bytes(b); }
                    break;
                }
            }
        }

        private void EscribirHora(EscritorBytes e, TimeSpan t, int n)
        {
            long unidades = t.Ticks / (long)Math.Pow(10, 7 - Escala);
            for (int i = 0; i < n; i++)
                e.Byte((byte)(unidades >> (8 * i)));
        }

        private static void EscribirDias(EscritorBytes e, System.DateTime f)
        {
            int dias = (int)(f.Date - System.DateTime.MinValue).TotalDays;
            e.Byte((byte)dias); e.Byte((byte)(dias >> 8)); e.Byte((byte)(dias >> 16));
        }

        private void EscribirDecimal(EscritorBytes e, decimal v)
        {
            v = decimal.Round(v, Escala, MidpointRounding.AwayFromZero);
            decimal entero = Math.Abs(v);
            for (int i = 0; i < Escala; i++)
                entero *= 10;
            entero = decimal.Truncate(entero);
            int[] partes = decimal.GetBits(entero);
            int n = BytesDecimal(Precision);
            e.Byte((byte)(n + 1));
            e.Byte((byte)(v < 0 ? 0 : 1));
            for (int i = 0; i < n / 4; i++)
                e.Int(i < 3 ? partes[i] : 0);
        }

        // ---- parameters of RPC requests: TYPE_INFO followed by the value ----

        public static TipoSql LeerParametro(LectorBytes l, out object valor)
        {
            byte t = l.Byte();
            TipoSql tipo;
            switch (t)
            {
                case 0x1F: valor = null; return NVarchar;
                case 0x30: valor = l.Byte(); return Parsear("tinyint");
                case 0x32: valor = l.Byte() != 0; return Parsear("bit");
                case 0x34: valor = l.Short(); return Parsear("smallint");
                case 0x38: valor = l.Int(); return Int;
                case 0x7F: valor = l.Long(); return BigInt;
                case 0x3B: valor = (double)l.Float(); return Parsear("real");
                case 0x3E: valor = l.Double(); return Float;
                case 0x3C: valor = LeerMoneda(l, 8); return Parsear("money");
                case 0x7A: valor = LeerMoneda(l, 4); return Parsear("smallmoney");
                case 0x3D: valor = LeerFechaHora(l, 8); return DateTime;
                case 0x3A: valor = LeerFechaHora(l, 4); return Parsear("smalldatetime");
                case 0x26:
                case 0x68:
                case 0x6D:
                case 0x6E:
                case 0x6F:
                case 0x24:
                {
                    byte maximo = l.Byte();
                    byte n = l.Byte();
                    if (t == 0x26) tipo = Parsear(maximo == 1 ? "tinyint" : maximo == 2 ? "smallint" : maximo == 8 ? "bigint" : "int");
                    else if (t == 0x68) tipo = Parsear("bit");
                    else if (t == 0x6D) tipo = Parsear(maximo == 4 ? "real" : "float");
                    else if (t == 0x6E) tipo = Parsear(maximo == 4 ? "smallmoney" : "money");
                    else if (t == 0x6F) tipo = Parsear(maximo == 4 ? "smalldatetime" : "datetime");
                    else tipo = Parsear("uniqueidentifier");
                    if (n == 0) { valor = null; return tipo; }
                    switch (t)
                    {
                        case 0x26: valor = n == 1 ? (object)l.Byte() : n == 2 ? (object)l.Short() : n == 8 ? (object)l.Long() : l.Int(); break;
                        case 0x68: valor = l.Byte() != 0; break;
                        case 0x6D: valor = n == 4 ? (double)l.Float() : l.Double(); break;
                        case 0x6E: valor = LeerMoneda(l, n); break;
                        case 0x6F: valor = LeerFechaHora(l, n); break;
                        default: valor = new System.Guid(l.Bytes(16)); break;
                    }
                    return tipo;
                }
                case 0x6A:
                case 0x6C:
                {
                    l.Byte();
                    byte precision = l.Byte();
                    byte escala = l.Byte();
                    tipo = Parsear("decimal(" + precision + "," + escala + ")");
                    byte n = l.Byte();
                    if (n == 0) { valor = null; return tipo; }
                    byte signo = l.Byte();
                    byte[] magnitud = l.Bytes(n - 1);
                    var partes = new int[4];
                    for (int i = 0; i < Math.Min(3, magnitud.Length / 4); i++)
                        partes[i] = BitConverter.ToInt32(magnitud, i * 4);
                    valor = new decimal(partes[0], partes[1], partes[2], signo == 0, escala);
                    return tipo;
                }
                case 0x28:
                {
                    tipo = Parsear("date");
                    byte n = l.Byte();
                    valor = n == 0 ? null : (object)LeerDias(l);
                    return tipo;
                }
                case 0x29:
                case 0x2A:
                case 0x2B:
                {
                    byte escala = l.Byte();
                    tipo = Parsear((t == 0x29 ? "time(" : "datetime2(") + escala + ")");
                    byte n = l.Byte();
                    if (n == 0) { valor = null; return tipo; }
                    int bytesHora = BytesHora(escala);
                    long unidades = 0;
                    for (int i = 0; i < bytesHora; i++)
                        unidades |= (long)l.Byte() << (8 * i);
                    var hora = new TimeSpan(unidades * (long)Math.Pow(10, 7 - escala));
                    if (t == 0x29) { valor = hora; return tipo; }
                    System.DateTime fecha = LeerDias(l).Add(hora);
                    // A datetimeoffset parameter is typed as datetime2 here, and its offset
                    // minutes are folded into the clock value and then dropped. SQL Server keeps
                    // the value as a datetimeoffset with its offset.
                    if (t == 0x2B)
                        fecha = fecha.AddMinutes(l.Short());
                    valor = fecha;
                    return tipo;
                }
                case 0xA5:
                case 0xAD:
                case 0xA7:
                case 0xAF:
                case 0xE7:
                case 0xEF:
                {
                    ushort maximo = l.UShort();
                    bool texto = t == 0xA7 || t == 0xAF || t == 0xE7 || t == 0xEF;
                    bool unicode = t == 0xE7 || t == 0xEF;
                    byte[] intercalacion = texto ? l.Bytes(5) : null;
                    string nombre = t == 0xA5 ? "varbinary" : t == 0xAD ? "binary" : t == 0xA7 ? "varchar" : t == 0xAF ? "char" : t == 0xE7 ? "nvarchar" : "nchar";
                    int longitud = maximo == 0xFFFF ? -1 : unicode ? maximo / 2 : maximo;
                    tipo = Parsear(nombre + "(" + (longitud < 0 ? "max" : longitud.ToString(CultureInfo.InvariantCulture)) + ")");
                    byte[] bytes;
                    if (maximo == 0xFFFF)
                        bytes = l.Plp();
                    else
                    {
                        ushort n = l.UShort();
                        bytes = n == 0xFFFF ? null : l.Bytes(n);
                    }
                    valor = bytes == null ? null : !texto ? bytes : unicode ? Encoding.Unicode.GetString(bytes) : (object)CodificacionDe(intercalacion).GetString(bytes);
                    return tipo;
                }
                case 0x22:
                case 0x23:
                case 0x63:
                {
                    l.Int();
                    byte[] intercalacion = t != 0x22 ? l.Bytes(5) : null;
                    tipo = Parsear(t == 0x22 ? "image" : t == 0x23 ? "text" : "ntext");
                    int n = l.Int();
                    byte[] bytes = n < 0 ? null : l.Bytes(n);
                    valor = bytes == null ? null : t == 0x22 ? bytes : t == 0x63 ? Encoding.Unicode.GetString(bytes) : (object)CodificacionDe(intercalacion).GetString(bytes);
                    return tipo;
                }
                case 0xF1:
                {
                    byte esquema = l.Byte();
                    // The schema collection names are read and ignored, so a typed xml parameter
                    // is handled like untyped xml here, without the schema validation SQL Server
                    // applies.
                    if (esquema != 0) { l.BVarchar(); l.BVarchar(); l.UsVarchar(); }
                    tipo = Parsear("xml");
                    byte[] bytes = l.Plp();
                    valor = bytes == null ? null : Encoding.Unicode.GetString(bytes);
                    return tipo;
                }
                default:
                    // Parameter types not listed above, such as table-valued parameters or
                    // sql_variant, are rejected here, while SQL Server accepts them.
                    throw new NotSupportedException("Tipo TDS no admitido en parámetros: 0x" + t.ToString("X2"));
            }
        }

        private static Encoding CodificacionDe(byte[] intercalacion)
        {
            // The collation bytes are ignored and code page 1252 is always used to decode varchar,
            // char and text values. SQL Server uses the code page of the collation that was sent.
            return Encoding.GetEncoding(1252);
        }

        private static decimal LeerMoneda(LectorBytes l, int n)
        {
            if (n == 4)
                return l.Int() / 10000m;
            long alto = l.Int();
            uint bajo = l.UInt();
            return ((alto << 32) | bajo) / 10000m;
        }

        private static System.DateTime LeerFechaHora(LectorBytes l, int n)
        {
            if (n == 4)
            {
                ushort d = l.UShort();
                ushort m = l.UShort();
                return Base1900.AddDays(d).AddMinutes(m);
            }
            int dias = l.Int();
            uint tics = l.UInt();
            return Base1900.AddDays(dias).AddMilliseconds(Math.Round(tics / 0.3));
        }

        private static System.DateTime LeerDias(LectorBytes l)
        {
            int dias = l.Byte() | (l.Byte() << 8) | (l.Byte() << 16);
            return System.DateTime.MinValue.AddDays(dias);
        }

        // ---- values between .NET and SQLite ----

        /// <summary>A .NET value as SQLite keeps it: integers, reals, text, blobs or null.</summary>
        public static object ASqlite(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case bool b: return b ? 1L : 0L;
                case byte _: case sbyte _: case short _: case ushort _: case int _: case uint _: case long _:
                    return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                case ulong u: return (long)u;
                case float f: return (double)f;
                case double d: return d;
                case decimal m: return (double)m;
                // Date-times are stored with millisecond precision, so datetime2 fractions finer
                // than a millisecond are dropped. SQL Server keeps them down to 100 ns.
                case System.DateTime f: return f.ToString(FormatoFecha, CultureInfo.InvariantCulture);
                // Only the local clock time is kept; the offset that SQL Server stores with a
                // datetimeoffset is lost.
                case DateTimeOffset o: return o.DateTime.ToString(FormatoFecha, CultureInfo.InvariantCulture);
                case TimeSpan t: return new System.DateTime(t.Ticks).ToString("HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                case System.Guid g: return g.ToString("D").ToUpperInvariant();
                case char c: return c.ToString();
                case string s: return s;
                case byte[] b: return b;
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        private static readonly string[] FormatosFecha =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.FFF", "yyyyMMdd HH:mm", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm",
            "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "dd-MM-yyyy", "dd.MM.yyyy", "HH:mm:ss.FFFFFFF", "HH:mm:ss", "HH:mm"
        };

        public static bool IntentarFecha(string s, out System.DateTime fecha)
        {
            return System.DateTime.TryParseExact(s.Trim(), FormatosFecha, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.NoCurrentDateDefault, out fecha);
        }

        public static bool EsTextoFecha(object v)
        {
            return v is string s && s.Length == 23 && s[4] == '-' && s[7] == '-' && s[10] == ' ' && s[13] == ':' && s[16] == ':' && s[19] == '.';
        }

        /// <summary>A value read from SQLite as the .NET value of this type (null when it cannot be converted).</summary>
        public object DesdeSqlite(object v)
        {
            if (v == null || v is DBNull)
                return null;
            var ci = CultureInfo.InvariantCulture;
            try
            {
                switch (Familia)
                {
                    case Familia.Entero:
                    {
                        long n = v is long l ? l : v is double d ? (long)Math.Truncate(d) : v is string s ? (long)decimal.Truncate(decimal.Parse(s.Trim(), NumberStyles.Float, ci)) : 0;
                        switch (Nombre)
                        {
                            case "tinyint": return (byte)n;
                            case "smallint": return (short)n;
                            case "bigint": return n;
                            default: return (int)n;
                        }
                    }
                    case Familia.Bit:
                        if (v is string sb)
                            return sb.Trim() == "1" || sb.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                        return Convert.ToDouble(v, ci) != 0;
                    case Familia.Decimal:
                    case Familia.Moneda:
                    {
                        decimal m = v is string s ? decimal.Parse(s.Trim(), NumberStyles.Float, ci) : Convert.ToDecimal(v, ci);
                        return decimal.Round(m, Familia == Familia.Moneda ? 4 : Escala, MidpointRounding.AwayFromZero);
                    }
                    case Familia.Flotante:
                        return v is string sf ? double.Parse(sf.Trim(), NumberStyles.Float, ci) : Convert.ToDouble(v, ci);
                    case Familia.Texto:
                        if (v is byte[] bt) return Encoding.UTF8.GetString(bt);
                        if (v is double dd) return dd.ToString("R", ci);
                        return Convert.ToString(v, ci);
                    case Familia.Binario:
                        if (v is byte[]) return v;
                        if (v is string sbin) return Encoding.UTF8.GetBytes(sbin);
                        return BitConverter.GetBytes(Convert.ToInt64(v, ci));
                    case Familia.FechaHora:
                    case Familia.Fecha:
                    case Familia.FechaHora2:
                    {
                        System.DateTime f;
                        if (v is string s)
                        {
                            if (!IntentarFecha(s, out f))
                                return null;
                        }
                        else if (v is long l && l >= 10000101 && l <= 99991231)
                            f = System.DateTime.ParseExact(l.ToString(ci), "yyyyMMdd", ci);
                        else
                            f = Base1900.AddDays(Convert.ToDouble(v, ci));
                        return Familia == Familia.Fecha ? f.Date : f;
                    }
                    case Familia.Hora:
                    {
                        if (v is string s && IntentarFecha(s, out System.DateTime f))
                            return f.TimeOfDay;
                        return null;
                    }
                    case Familia.Guid:
                        if (v is byte[] bg && bg.Length == 16) return new System.Guid(bg);
                        return System.Guid.Parse(Convert.ToString(v, ci));
                }
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            return null;
        }
    }
}
