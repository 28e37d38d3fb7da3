/*
 * Maps one line of a prevcobros record between a typed object and the database layer.
 * crearParametrosLineprevcobros turns an existing line into named Parametro values tagged with a
 * DbType. getLineprevcobrosFromDataRow rebuilds a line from a result row using the same column
 * names. crearParametrosLineaPrevisionCobro builds the parameters for a line straight from a
 * prevcobros header rather than from a lineprevcobros object. Parameter names and row columns
 * match the property names one to one, so renaming a property, column or parameter means changing
 * every method that uses it.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    /// <summary>
    /// Each line refers to its header through idprevcobros. id, idprevcobros and fecha are the only
    /// non-nullable members; every other member starts as null and may stay null.
    /// </summary>
    public class lineprevcobros : ICloneable
    {
        /// <summary>
        /// MemberwiseClone makes a shallow copy, but every member is a value type, a nullable value
        /// type or an immutable string. Setting a property on the copy therefore never changes the
        /// original. The result is typed object and must be cast back to lineprevcobros.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// id defaults to 0 on a new object, and crearParametrosLineprevcobros still sends it as
        /// the id parameter.
        /// </summary>
        public int id { get; set; }
        public int idprevcobros { get; set; }
        /// <summary>
        /// fecha is a plain DateTime, so a line built without setting it carries DateTime.MinValue,
        /// and that value is sent instead of null.
        /// </summary>
        public DateTime fecha { get; set; }
        public int? codsubusu { get; set; }
        public string ctaingreso { get; set; }
        public string concepto { get; set; }
        public decimal? baseimp { get; set; }
        public decimal? iva { get; set; }
        public decimal? irpf { get; set; }
        public decimal? total { get; set; }
        public int? yearfact { get; set; }
        public int? inumfactura { get; set; }
        public int? subusufact { get; set; }
        public string serie { get; set; }
        public int? tipoprof { get; set; }
        public int? linealinefact { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        /// <summary>
        /// unidades is the only double-typed quantity; crearParametrosLineprevcobros sends it as
        /// DbType.Double and the row mapping reads it through getNullableDouble.
        /// </summary>
        public double? unidades { get; set; }
        public decimal? fpreciounitario { get; set; }
        public decimal? porrecargo { get; set; }
        public decimal? poriva { get; set; }
        public decimal? porirpf { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// bhonoarticulo, factura, bselloteauto and bmovstock are short? and travel as DbType.Int16
        /// in both directions.
        /// </summary>
        public short? bhonoarticulo { get; set; }
        public int? lineacuentas { get; set; }
        public DateTime? fechaSeg { get; set; }
        public int? lineaSeg { get; set; }
        public int? inumexpSeg { get; set; }
        public int? iyearSeg { get; set; }
        public int? icodcliSeg { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public string origen { get; set; }
        public short? factura { get; set; }
        public int? idarticulo { get; set; }
        public int? idalmacen { get; set; }
        public string lote { get; set; }
        public string tipounidad { get; set; }
        public short? bselloteauto { get; set; }
        public string referencia { get; set; }
        public decimal? pordctolinea { get; set; }
        public decimal? fimportedcto { get; set; }
        public short? bmovstock { get; set; }
        public int? idlineCor { get; set; }
        public decimal? totlineCor { get; set; }
        public string notas { get; set; }
        public int? inumexpalum { get; set; }
        public int? iyearexpalum { get; set; }
        public int? ilineaexpalum { get; set; }
        public int? icodclirelacionado { get; set; }
        public int? idSegCliDer { get; set; }
        public int? idsegodont { get; set; }

        /// <summary>
        /// Emits 46 parameters in property declaration order, each named exactly like its property.
        /// Each DbType follows the property's C# type: int to Int32, short to Int16, decimal to
        /// Decimal, double to Double, DateTime to DateTime and string to String. A nullable
        /// property with no value is boxed as a null reference, so the Parametro gets null rather
        /// than a default number.
        /// </summary>
        public static List<Parametro> crearParametrosLineprevcobros(lineprevcobros lineprevcobros)
        {
            var parametros = new List<Parametro>();
            // A null argument fails here with a NullReferenceException, before any parameter is
            // added.
            parametros.Add(new Parametro(DbType.Int32, "id", lineprevcobros.id));
            parametros.Add(new Parametro(DbType.Int32, "idprevcobros", lineprevcobros.idprevcobros));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", lineprevcobros.fecha));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", lineprevcobros.codsubusu));
            parametros.Add(new Parametro(DbType.String, "ctaingreso", lineprevcobros.ctaingreso));
            parametros.Add(new Parametro(DbType.String, "concepto", lineprevcobros.concepto));
            parametros.Add(new Parametro(DbType.Decimal, "baseimp", lineprevcobros.baseimp));
            parametros.Add(new Parametro(DbType.Decimal, "iva", lineprevcobros.iva));
            parametros.Add(new Parametro(DbType.Decimal, "irpf", lineprevcobros.irpf));
            parametros.Add(new Parametro(DbType.Decimal, "total", lineprevcobros.total));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", lineprevcobros.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", lineprevcobros.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", lineprevcobros.subusufact));
            parametros.Add(new Parametro(DbType.String, "serie", lineprevcobros.serie));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", lineprevcobros.tipoprof));
            parametros.Add(new Parametro(DbType.Int32, "linealinefact", lineprevcobros.linealinefact));
            parametros.Add(new Parametro(DbType.String, "ctaiva", lineprevcobros.ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", lineprevcobros.ctairpf));
            parametros.Add(new Parametro(DbType.Double, "unidades", lineprevcobros.unidades));
            parametros.Add(new Parametro(DbType.Decimal, "fpreciounitario", lineprevcobros.fpreciounitario));
            parametros.Add(new Parametro(DbType.Decimal, "porrecargo", lineprevcobros.porrecargo));
            parametros.Add(new Parametro(DbType.Decimal, "poriva", lineprevcobros.poriva));
            parametros.Add(new Parametro(DbType.Decimal, "porirpf", lineprevcobros.porirpf));
            parametros.Add(new Parametro(DbType.String, "tipo", lineprevcobros.tipo));
            parametros.Add(new Parametro(DbType.Int16, "bhonoarticulo", lineprevcobros.bhonoarticulo));
            parametros.Add(new Parametro(DbType.Int32, "lineacuentas", lineprevcobros.lineacuentas));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", lineprevcobros.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", lineprevcobros.iyear));
            parametros.Add(new Parametro(DbType.String, "origen", lineprevcobros.origen));
            parametros.Add(new Parametro(DbType.Int16, "factura", lineprevcobros.factura));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", lineprevcobros.idarticulo));
            parametros.Add(new Parametro(DbType.Int32, "idalmacen", lineprevcobros.idalmacen));
            parametros.Add(new Parametro(DbType.String, "lote", lineprevcobros.lote));
            parametros.Add(new Parametro(DbType.String, "tipounidad", lineprevcobros.tipounidad));
            parametros.Add(new Parametro(DbType.Int16, "bselloteauto", lineprevcobros.bselloteauto));
            parametros.Add(new Parametro(DbType.String, "referencia", lineprevcobros.referencia));
            parametros.Add(new Parametro(DbType.Decimal, "pordctolinea", lineprevcobros.pordctolinea));
            parametros.Add(new Parametro(DbType.Decimal, "fimportedcto", lineprevcobros.fimportedcto));
            parametros.Add(new Parametro(DbType.Int16, "bmovstock", lineprevcobros.bmovstock));
            parametros.Add(new Parametro(DbType.Int32, "idlineCor", lineprevcobros.idlineCor));
            parametros.Add(new Parametro(DbType.Decimal, "totlineCor", lineprevcobros.totlineCor));
            parametros.Add(new Parametro(DbType.String, "notas", lineprevcobros.notas));
            parametros.Add(new Parametro(DbType.Int32, "inumexpalum", lineprevcobros.inumexpalum));
            parametros.Add(new Parametro(DbType.Int32, "iyearexpalum", lineprevcobros.iyearexpalum));
            parametros.Add(new Parametro(DbType.Int32, "ilineaexpalum", lineprevcobros.ilineaexpalum));
            parametros.Add(new Parametro(DbType.Int32, "icodclirelacionado", lineprevcobros.icodclirelacionado));
            return parametros;
        }

        /// <summary>
        /// The row must contain all 46 columns named in crearParametrosLineprevcobros, because the
        /// DataRow indexer throws ArgumentException for a missing column, so a narrower SELECT
        /// cannot be passed. id, idprevcobros and fecha go through Convert, which throws
        /// InvalidCastException on DBNull, so those columns must not be null. Every other column
        /// goes through the FactoriaConexionSqlServer helper that matches the property's nullable
        /// type. Properties outside this mapping, such as fechaSeg, idSegCliDer and idsegodont, are
        /// left null on the result.
        /// </summary>
        public static lineprevcobros getLineprevcobrosFromDataRow(
          DataRow fila)
        {
            return new lineprevcobros()
            {
                id = Convert.ToInt32(fila["id"]),
                idprevcobros = Convert.ToInt32(fila["idprevcobros"]),
                fecha = Convert.ToDateTime(fila["fecha"]),
                codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]),
                ctaingreso = FactoriaConexionSqlServer.getNullableString(fila["ctaingreso"]),
                concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]),
                baseimp = FactoriaConexionSqlServer.getNullableDecimal(fila["baseimp"]),
                iva = FactoriaConexionSqlServer.getNullableDecimal(fila["iva"]),
                irpf = FactoriaConexionSqlServer.getNullableDecimal(fila["irpf"]),
                total = FactoriaConexionSqlServer.getNullableDecimal(fila["total"]),
                yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]),
                inumfactura = FactoriaConexionSqlServer.getNullableInt(fila["inumfactura"]),
                subusufact = FactoriaConexionSqlServer.getNullableInt(fila["subusufact"]),
                serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]),
                tipoprof = FactoriaConexionSqlServer.getNullableInt(fila["tipoprof"]),
                linealinefact = FactoriaConexionSqlServer.getNullableInt(fila["linealinefact"]),
                ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]),
                ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]),
                unidades = FactoriaConexionSqlServer.getNullableDouble(fila["unidades"]),
                fpreciounitario = FactoriaConexionSqlServer.getNullableDecimal(fila["fpreciounitario"]),
                porrecargo = FactoriaConexionSqlServer.getNullableDecimal(fila["porrecargo"]),
                poriva = FactoriaConexionSqlServer.getNullableDecimal(fila["poriva"]),
                porirpf = FactoriaConexionSqlServer.getNullableDecimal(fila["porirpf"]),
                tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]),
                bhonoarticulo = FactoriaConexionSqlServer.getNullableShort(fila["bhonoarticulo"]),
                lineacuentas = FactoriaConexionSqlServer.getNullableInt(fila["lineacuentas"]),
                inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]),
                iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]),
                origen = FactoriaConexionSqlServer.getNullableString(fila["origen"]),
                factura = FactoriaConexionSqlServer.getNullableShort(fila["factura"]),
                idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]),
                idalmacen = FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]),
                lote = FactoriaConexionSqlServer.getNullableString(fila["lote"]),
                tipounidad = FactoriaConexionSqlServer.getNullableString(fila["tipounidad"]),
                bselloteauto = FactoriaConexionSqlServer.getNullableShort(fila["bselloteauto"]),
                referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]),
                pordctolinea = FactoriaConexionSqlServer.getNullableDecimal(fila["pordctolinea"]),
                fimportedcto = FactoriaConexionSqlServer.getNullableDecimal(fila["fimportedcto"]),
                bmovstock = FactoriaConexionSqlServer.getNullableShort(fila["bmovstock"]),
                idlineCor = FactoriaConexionSqlServer.getNullableInt(fila["idlineCor"]),
                totlineCor = FactoriaConexionSqlServer.getNullableDecimal(fila["totlineCor"]),
                notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]),
                inumexpalum = FactoriaConexionSqlServer.getNullableInt(fila["inumexpalum"]),
                iyearexpalum = FactoriaConexionSqlServer.getNullableInt(fila["iyearexpalum"]),
                ilineaexpalum = FactoriaConexionSqlServer.getNullableInt(fila["ilineaexpalum"]),
                icodclirelacionado = FactoriaConexionSqlServer.getNullableInt(fila["icodclirelacionado"])
            };
        }

        /// <summary>
        /// Builds 29 parameters for a line from a prevcobros header: the header's id becomes
        /// idprevcobros, and most other values are copied under the same names. There is no id
        /// parameter, so the line's own key is not set here. linealinefact, lineacuentas,
        /// idalmacen, lote, referencia, the discount, stock, notas and expalum fields are not sent
        /// either.
        /// </summary>
        public static List<Parametro> crearParametrosLineaPrevisionCobro(
          prevcobros prevision)
        {
            // tipo is always the literal HONORARIO and tipounidad always Ud, whatever the header
            // holds, so every line built here carries those two constants. The (object) casts box
            // each header value for the Parametro constructor. prevision must not be null, since
            // the first element reads prevision.id.
            return new List<Parametro>()
            {
                new Parametro(DbType.Int32, "idprevcobros", (object) prevision.id),
                new Parametro(DbType.DateTime, "fecha", (object) prevision.fecha),
                new Parametro(DbType.Int32, "codsubusu", (object) prevision.codsubusu),
                new Parametro(DbType.String, "ctaingreso", (object) prevision.ctaingreso),
                new Parametro(DbType.String, "concepto", (object) prevision.concepto),
                new Parametro(DbType.Decimal, "baseimp", (object) prevision.baseimp),
                new Parametro(DbType.Decimal, "iva", (object) prevision.iva),
                new Parametro(DbType.Decimal, "irpf", (object) prevision.irpf),
                new Parametro(DbType.Decimal, "total", (object) prevision.total),
                new Parametro(DbType.Int32, "yearfact", (object) prevision.yearfact),
                new Parametro(DbType.Int32, "inumfactura", (object) prevision.inumfactura),
                new Parametro(DbType.Int32, "subusufact", (object) prevision.subusufact),
                new Parametro(DbType.String, "serie", (object) prevision.serie),
                new Parametro(DbType.Int32, "tipoprof", (object) prevision.tipoprof),
                new Parametro(DbType.String, "ctaiva", (object) prevision.ctaiva),
                new Parametro(DbType.String, "ctairpf", (object) prevision.ctairpf),
                new Parametro(DbType.Decimal, "unidades", (object) prevision.unidades),
                new Parametro(DbType.Decimal, "fpreciounitario", (object) prevision.fpreciounitario),
                new Parametro(DbType.Decimal, "porrecargo", (object) prevision.porrecargo),
                new Parametro(DbType.Decimal, "poriva", (object) prevision.poriva),
                new Parametro(DbType.Decimal, "porirpf", (object) prevision.porirpf),
                new Parametro(DbType.String, "tipo", (object) "HONORARIO"),
                new Parametro(DbType.Int16, "bhonoarticulo", (object) prevision.bhonoarticulo),
                new Parametro(DbType.Int32, "inumexp", (object) prevision.inumexp),
                new Parametro(DbType.Int32, "iyear", (object) prevision.iyear),
                new Parametro(DbType.String, "origen", (object) prevision.origen),
                new Parametro(DbType.Int16, "factura", (object) prevision.factura),
                new Parametro(DbType.Int32, "idarticulo", (object) prevision.idarticulo),
                new Parametro(DbType.String, "tipounidad", (object) "Ud")
            };
        }
    }
}
