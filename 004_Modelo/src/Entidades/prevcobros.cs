/*
 * Defines the prevcobros record, a serializable entity made of nullable, column-shaped properties,
 * and the routines that move it to and from the data layer. getPrevcobrosFromDataRow fills a new
 * instance from a DataRow through the FactoriaConexionSqlServer getNullable helpers, and
 * crearParametrosPrevcobros turns an instance into a list of named, typed Parametro objects. Nueva
 * builds a fresh record dated today. RellenarCamposOportunidad copies three link values from an
 * IOpor, and EsPrevCobrada derives the collected state from cobrado and diariocobro. No state is
 * shared beyond the instance itself, but the column names written as strings in the two mapping
 * methods must stay in step with each other and with the properties.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Entidades
{
    /// <summary>
    /// Marks the type for the runtime's serializers; every property is an auto-property of int,
    /// DateTime, decimal, double, short, bool, string or a nullable form of these, so an instance
    /// can be serialized as a whole.
    /// </summary>
    [Serializable()]
    public class prevcobros
    {
        /// <summary>
        /// _Fields lists only id, so anything keyed on this enum sees only the key column; the
        /// other columns are named by string literals in the two mapping methods below.
        /// </summary>
        public enum _Fields { id }

        /// <summary>
        /// Key of the record. getPrevcobrosFromDataRow reads it with Convert.ToInt32, so a DBNull
        /// id throws. An instance from Nueva keeps 0 until something else assigns it.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Non-nullable, unlike the other dates, so the source column must hold a value when the
        /// record is read; Nueva sets it to DateTime.Today, which is midnight of the current day.
        /// </summary>
        public DateTime fecha { get; set; }
        public Nullable<int> codsubusu { get; set; }
        /// <summary>
        /// When getPrevcobrosFromDataRow runs with ignorarCamposNoExistentes set and the row has no
        /// fechaingreso column, this value is taken from a column named fechagasing instead.
        /// </summary>
        public Nullable<DateTime> fechaingreso { get; set; }
        /// <summary>
        /// ctaingreso and ctacliente also have fallback columns in getPrevcobrosFromDataRow,
        /// ctagasing and ctaacrcli; ctacajban has none and is always required.
        /// </summary>
        public string ctaingreso { get; set; }
        public string ctacliente { get; set; }
        public string ctacajban { get; set; }
        public string concepto { get; set; }
        public string formapago { get; set; }
        /// <summary>
        /// baseimp, iva, irpf and total are decimal? and go out as DbType.Decimal; Nueva fills only
        /// total and leaves the other three null.
        /// </summary>
        public Nullable<decimal> baseimp { get; set; }
        public Nullable<decimal> iva { get; set; }
        public Nullable<decimal> irpf { get; set; }
        public Nullable<decimal> total { get; set; }
        /// <summary>
        /// Short flags such as factura, cobrado, impagado, facturar and periodica are sent as
        /// DbType.Int16 and read back with getNullableShort, so their type must match in both
        /// methods.
        /// </summary>
        public Nullable<short> factura { get; set; }
        public Nullable<int> yearfact { get; set; }
        /// <summary>
        /// With missing-column tolerance on, this may be read from a column named inumfact when
        /// inumfactura is absent.
        /// </summary>
        public Nullable<int> inumfactura { get; set; }
        public Nullable<int> subusufact { get; set; }
        public string serie { get; set; }
        public Nullable<int> tipoprof { get; set; }
        public Nullable<int> inumexp { get; set; }
        public Nullable<int> iyear { get; set; }
        public string origen { get; set; }
        /// <summary>
        /// With missing-column tolerance on and no nombrecli column, the name is read from a column
        /// named cliente.
        /// </summary>
        public string nombrecli { get; set; }
        public string notas { get; set; }
        /// <summary>
        /// EsPrevCobrada treats only the value 1 as collected, and Nueva writes 1 or 0. With
        /// tolerance on and no cobrado column, the value comes from a column named realizada.
        /// </summary>
        public Nullable<short> cobrado { get; set; }
        /// <summary>
        /// Nueva sets it to today only when cobrada is true and leaves it null otherwise; with
        /// tolerance on it may come from a column named fecharealizada.
        /// </summary>
        public Nullable<DateTime> fechacobro { get; set; }
        public Nullable<int> lineacobro { get; set; }
        /// <summary>
        /// Besides cobrado, a value of exactly "S" here also makes EsPrevCobrada return true; the
        /// comparison is ordinal and case-sensitive, so "s" does not count.
        /// </summary>
        public string diariocobro { get; set; }
        public Nullable<int> yearcontacobro { get; set; }
        public Nullable<int> asientocobro { get; set; }
        /// <summary>
        /// The impagado group (flag, date, line, journal, year, entry and account) is read
        /// unconditionally, so these columns must exist even when tolerance is on.
        /// </summary>
        public Nullable<short> impagado { get; set; }
        public Nullable<DateTime> fechaimpagado { get; set; }
        public Nullable<int> lineaimpagado { get; set; }
        public string diarioimpagado { get; set; }
        public Nullable<int> yearcontaimpagado { get; set; }
        public Nullable<int> asientoimpagado { get; set; }
        public string ctacobrado { get; set; }
        public string ctaimpagado { get; set; }
        public Nullable<short> bproformarel { get; set; }
        public Nullable<int> inumproformarel { get; set; }
        public Nullable<int> yearproformarel { get; set; }
        public Nullable<int> codsubusuproformarel { get; set; }
        public Nullable<int> tipoproformarel { get; set; }
        public Nullable<int> inumexprelacionado { get; set; }
        public Nullable<int> iyearrelacionado { get; set; }
        public Nullable<short> facturar { get; set; }
        public Nullable<int> linealinefact { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        public Nullable<DateTime> fechaconceplinefact { get; set; }
        public Nullable<short> periodica { get; set; }
        /// <summary>
        /// unidades is double?, as are importeimpdef and importealcobro, while the other amounts
        /// are decimal?. The DbType chosen in crearParametrosPrevcobros follows this (Double versus
        /// Decimal), so changing a type means changing both mapping methods.
        /// </summary>
        public Nullable<double> unidades { get; set; }
        public Nullable<decimal> fpreciounitario { get; set; }
        public Nullable<decimal> porrecargo { get; set; }
        public Nullable<decimal> poriva { get; set; }
        public Nullable<decimal> porirpf { get; set; }
        public Nullable<decimal> importeimpagado { get; set; }
        public string tipoimpago { get; set; }
        public Nullable<int> numticket { get; set; }
        /// <summary>
        /// idcierrecajaCob and idcierrecajaImp are plain nullable ints, sent as DbType.Int32 and
        /// always read from the row.
        /// </summary>
        public Nullable<Int32> idcierrecajaCob { get; set; }
        public Nullable<Int32> idcierrecajaImp { get; set; }
        public Nullable<short> impdef { get; set; }
        public Nullable<System.DateTime> fechaimpdef { get; set; }
        public string conceptoimpdef { get; set; }
        public string observacionesimpdef { get; set; }
        public Nullable<double> importeimpdef { get; set; }
        public Nullable<short> alcobro { get; set; }
        public Nullable<System.DateTime> fechaalcobro { get; set; }
        public string conceptoalcobro { get; set; }
        public string observacionesalcobro { get; set; }
        public Nullable<double> importealcobro { get; set; }
        public Nullable<Int32> idalcobro { get; set; }
        /// <summary>
        /// bool? read with getNullableBool and sent as DbType.Boolean, so it may go out as null,
        /// unlike bSaldoOdontograma.
        /// </summary>
        public Nullable<bool> cobroOdontograma { get; set; }
        /// <summary>
        /// icodcliOpor, dfechaOpor and lineaOpor are set together by RellenarCamposOportunidad;
        /// otherwise they come only from the row or stay null.
        /// </summary>
        public Nullable<int> icodcliOpor { get; set; }
        public Nullable<System.DateTime> dfechaOpor { get; set; }
        public Nullable<int> lineaOpor { get; set; }
        /// <summary>
        /// Starts as true and is the only property with an initializer. Nueva leaves it true, and
        /// getPrevcobrosFromDataRow keeps it true when tolerance is on and the row has no
        /// bSaldoOdontograma column.
        /// </summary>
        public bool bSaldoOdontograma { get; set; } = true;
        public Nullable<int> idcentros { get; set; }
        public Nullable<int> idBonos { get; set; }
        /// <summary>
        /// Optional in getPrevcobrosFromDataRow with no fallback column, so under tolerance it
        /// stays null when the column is absent; idcentros, idarticulo, bhonoarticulo and
        /// icodclirelacionado follow the same rule.
        /// </summary>
        public Nullable<Int32> inumcobro { get; set; }
        public string sfrecuencia { get; set; }
        public Nullable<short> bhonoarticulo { get; set; }
        public Nullable<Int32> idarticulo { get; set; }
        public Nullable<Int32> icodclirelacionado { get; set; }

        public string refpresu { get; set; }
        public string tipoOdontograma { get; set; }

        /// <summary>
        /// Eight free text columns and four free date columns (campofecha1 to campofecha4), each
        /// mapped by the same name in both directions and always read from the row.
        /// </summary>
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public string campo5 { get; set; }
        public string campo6 { get; set; }
        public string campo7 { get; set; }
        public string campo8 { get; set; }
        public Nullable<DateTime> campofecha1 { get; set; }
        public Nullable<DateTime> campofecha2 { get; set; }
        public Nullable<DateTime> campofecha3 { get; set; }
        public Nullable<DateTime> campofecha4 { get; set; }

        /// <summary>
        /// Builds one typed parameter per persisted property, with each name equal to the property
        /// name. id is always included, so callers that insert and callers that update receive the
        /// same list. A null argument throws a NullReferenceException on the first access.
        /// </summary>
        /// <summary>
        /// Previsión nueva del usuario dado con fecha de hoy; cobrada ya (hoy) si se indica.
        /// </summary>
        public static prevcobros Nueva(int codsubusu, decimal? total, bool cobrada)
        {
            // Every property not set below keeps its default: id 0, the other nullables null, the
            // other strings null, and bSaldoOdontograma true.
            prevcobros nueva = new prevcobros();
            // DateTime.Today carries no time part, so fecha, fechaingreso and, when set,
            // fechacobro hold midnight of the current day.
            nueva.fecha = DateTime.Today;
            nueva.fechaingreso = DateTime.Today;
            nueva.codsubusu = codsubusu;
            nueva.total = total;
            // Example: Nueva(7, 120.50m, true) gives cobrado 1 and fechacobro today, so
            // EsPrevCobrada is true; with false it gives cobrado 0 and fechacobro null, so
            // EsPrevCobrada is false because diariocobro stays null.
            nueva.cobrado = (short)(cobrada ? 1 : 0);
            // The (DateTime?) cast gives both branches of the conditional the common type
            // DateTime?; DateTime and a bare null have no common type and would not compile.
            nueva.fechacobro = cobrada ? DateTime.Today : (DateTime?)null;
            return nueva;
        }

        /// <summary>
        /// Enlaza la previsión con la oportunidad.
        /// </summary>
        public void RellenarCamposOportunidad(IOpor oportunidad)
        {
            // A null oportunidad returns without touching anything, so link values set earlier
            // stay as they were.
            if (oportunidad == null) return;
            // Copies icodcli, dfecha and linea into the three Opor properties, which
            // crearParametrosPrevcobros then sends as icodcliOpor, dfechaOpor and lineaOpor.
            icodcliOpor = oportunidad.icodcli;
            dfechaOpor = oportunidad.dfecha;
            lineaOpor = oportunidad.linea;
        }

        public static List<Parametro> crearParametrosPrevcobros(prevcobros prevcobros)
        {
            // A new list is built on each call and handed to the caller. Each parameter name is a
            // string literal, so renaming a property does not rename its parameter; both must be
            // edited together, along with the column name in getPrevcobrosFromDataRow.
            List<Parametro> parametros = new List<Parametro>();
            // id goes first with DbType.Int32; being a plain int, it is 0 for a record from Nueva
            // that has not been given a key.
            parametros.Add(new Parametro(DbType.Int32, "id", prevcobros.id));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", prevcobros.fecha));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", prevcobros.codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "fechaingreso", prevcobros.fechaingreso));
            parametros.Add(new Parametro(DbType.String, "ctaingreso", prevcobros.ctaingreso));
            parametros.Add(new Parametro(DbType.String, "ctacliente", prevcobros.ctacliente));
            parametros.Add(new Parametro(DbType.String, "ctacajban", prevcobros.ctacajban));
            parametros.Add(new Parametro(DbType.String, "concepto", prevcobros.concepto));
            parametros.Add(new Parametro(DbType.String, "formapago", prevcobros.formapago));
            parametros.Add(new Parametro(DbType.Decimal, "baseimp", prevcobros.baseimp));
            parametros.Add(new Parametro(DbType.Decimal, "iva", prevcobros.iva));
            parametros.Add(new Parametro(DbType.Decimal, "irpf", prevcobros.irpf));
            parametros.Add(new Parametro(DbType.Decimal, "total", prevcobros.total));
            parametros.Add(new Parametro(DbType.Int16, "factura", prevcobros.factura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", prevcobros.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", prevcobros.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", prevcobros.subusufact));
            parametros.Add(new Parametro(DbType.String, "serie", prevcobros.serie));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", prevcobros.tipoprof));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", prevcobros.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", prevcobros.iyear));
            parametros.Add(new Parametro(DbType.String, "origen", prevcobros.origen));
            parametros.Add(new Parametro(DbType.String, "nombrecli", prevcobros.nombrecli));
            parametros.Add(new Parametro(DbType.String, "notas", prevcobros.notas));
            parametros.Add(new Parametro(DbType.Int16, "cobrado", prevcobros.cobrado));
            parametros.Add(new Parametro(DbType.DateTime, "fechacobro", prevcobros.fechacobro));
            parametros.Add(new Parametro(DbType.Int32, "lineacobro", prevcobros.lineacobro));
            parametros.Add(new Parametro(DbType.String, "diariocobro", prevcobros.diariocobro));
            parametros.Add(new Parametro(DbType.Int32, "yearcontacobro", prevcobros.yearcontacobro));
            parametros.Add(new Parametro(DbType.Int32, "asientocobro", prevcobros.asientocobro));
            parametros.Add(new Parametro(DbType.Int16, "impagado", prevcobros.impagado));
            parametros.Add(new Parametro(DbType.DateTime, "fechaimpagado", prevcobros.fechaimpagado));
            parametros.Add(new Parametro(DbType.Int32, "lineaimpagado", prevcobros.lineaimpagado));
            parametros.Add(new Parametro(DbType.String, "diarioimpagado", prevcobros.diarioimpagado));
            parametros.Add(new Parametro(DbType.Int32, "yearcontaimpagado", prevcobros.yearcontaimpagado));
            parametros.Add(new Parametro(DbType.Int32, "asientoimpagado", prevcobros.asientoimpagado));
            parametros.Add(new Parametro(DbType.String, "ctacobrado", prevcobros.ctacobrado));
            parametros.Add(new Parametro(DbType.String, "ctaimpagado", prevcobros.ctaimpagado));
            parametros.Add(new Parametro(DbType.Int16, "bproformarel", prevcobros.bproformarel));
            parametros.Add(new Parametro(DbType.Int32, "inumproformarel", prevcobros.inumproformarel));
            parametros.Add(new Parametro(DbType.Int32, "yearproformarel", prevcobros.yearproformarel));
            parametros.Add(new Parametro(DbType.Int32, "codsubusuproformarel", prevcobros.codsubusuproformarel));
            parametros.Add(new Parametro(DbType.Int32, "tipoproformarel", prevcobros.tipoproformarel));
            parametros.Add(new Parametro(DbType.Int32, "inumexprelacionado", prevcobros.inumexprelacionado));
            parametros.Add(new Parametro(DbType.Int32, "iyearrelacionado", prevcobros.iyearrelacionado));
            parametros.Add(new Parametro(DbType.Int16, "facturar", prevcobros.facturar));
            parametros.Add(new Parametro(DbType.Int32, "linealinefact", prevcobros.linealinefact));
            parametros.Add(new Parametro(DbType.String, "ctaiva", prevcobros.ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", prevcobros.ctairpf));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconceplinefact", prevcobros.fechaconceplinefact));
            parametros.Add(new Parametro(DbType.Int16, "periodica", prevcobros.periodica));
            // unidades goes out as DbType.Double, matching its double? property; the same applies
            // to importeimpdef and importealcobro below.
            parametros.Add(new Parametro(DbType.Double, "unidades", prevcobros.unidades));
            parametros.Add(new Parametro(DbType.Decimal, "fpreciounitario", prevcobros.fpreciounitario));
            parametros.Add(new Parametro(DbType.Decimal, "porrecargo", prevcobros.porrecargo));
            parametros.Add(new Parametro(DbType.Decimal, "poriva", prevcobros.poriva));
            parametros.Add(new Parametro(DbType.Decimal, "porirpf", prevcobros.porirpf));
            parametros.Add(new Parametro(DbType.Decimal, "importeimpagado", prevcobros.importeimpagado));
            parametros.Add(new Parametro(DbType.String, "tipoimpago", prevcobros.tipoimpago));
            parametros.Add(new Parametro(DbType.Int32, "numticket", prevcobros.numticket));
            parametros.Add(new Parametro(DbType.Int32, "idcierrecajaCob", prevcobros.idcierrecajaCob));
            parametros.Add(new Parametro(DbType.Int32, "idcierrecajaImp", prevcobros.idcierrecajaImp));
            parametros.Add(new Parametro(DbType.Int16, "impdef", prevcobros.impdef));
            parametros.Add(new Parametro(DbType.DateTime, "fechaimpdef", prevcobros.fechaimpdef));
            parametros.Add(new Parametro(DbType.String, "conceptoimpdef", prevcobros.conceptoimpdef));
            parametros.Add(new Parametro(DbType.String, "observacionesimpdef", prevcobros.observacionesimpdef));
            parametros.Add(new Parametro(DbType.Double, "importeimpdef", prevcobros.importeimpdef));
            parametros.Add(new Parametro(DbType.Int16, "alcobro", prevcobros.alcobro));
            parametros.Add(new Parametro(DbType.DateTime, "fechaalcobro", prevcobros.fechaalcobro));
            parametros.Add(new Parametro(DbType.String, "conceptoalcobro", prevcobros.conceptoalcobro));
            parametros.Add(new Parametro(DbType.String, "observacionesalcobro", prevcobros.observacionesalcobro));
            parametros.Add(new Parametro(DbType.Double, "importealcobro", prevcobros.importealcobro));
            parametros.Add(new Parametro(DbType.Int32, "idalcobro", prevcobros.idalcobro));
            // cobroOdontograma is bool? and may be null, while bSaldoOdontograma further down is a
            // plain bool, so it always carries true or false.
            parametros.Add(new Parametro(DbType.Boolean, "cobroOdontograma", prevcobros.cobroOdontograma));
            parametros.Add(new Parametro(DbType.Int32, "icodcliOpor", prevcobros.icodcliOpor));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaOpor", prevcobros.dfechaOpor));
            parametros.Add(new Parametro(DbType.Int32, "lineaOpor", prevcobros.lineaOpor));
            parametros.Add(new Parametro(DbType.Int32, "idcentros", prevcobros.idcentros));
            parametros.Add(new Parametro(DbType.Int32, "idBonos", prevcobros.idBonos));
            parametros.Add(new Parametro(DbType.Int32, "inumcobro", prevcobros.inumcobro));
            parametros.Add(new Parametro(DbType.String, "sfrecuencia", prevcobros.sfrecuencia));
            parametros.Add(new Parametro(DbType.Int16, "bhonoarticulo", prevcobros.bhonoarticulo));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", prevcobros.idarticulo));
            parametros.Add(new Parametro(DbType.Int32, "icodclirelacionado", prevcobros.icodclirelacionado));
            parametros.Add(new Parametro(DbType.String, "refpresu", prevcobros.refpresu));
            // Added after refpresu rather than next to the Opor fields where the property is
            // declared; the list position differs from the declaration order.
            parametros.Add(new Parametro(DbType.Boolean, "bSaldoOdontograma", prevcobros.bSaldoOdontograma));
            parametros.Add(new Parametro(DbType.String, "tipoOdontograma", prevcobros.tipoOdontograma));

            // The free campo columns come last; adding a column means a property, a line here and
            // a line in getPrevcobrosFromDataRow, with the same name string in both methods.
            parametros.Add(new Parametro(DbType.String, "campo1", prevcobros.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", prevcobros.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", prevcobros.campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", prevcobros.campo4));
            parametros.Add(new Parametro(DbType.String, "campo5", prevcobros.campo5));
            parametros.Add(new Parametro(DbType.String, "campo6", prevcobros.campo6));
            parametros.Add(new Parametro(DbType.String, "campo7", prevcobros.campo7));
            parametros.Add(new Parametro(DbType.String, "campo8", prevcobros.campo8));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha1", prevcobros.campofecha1));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha2", prevcobros.campofecha2));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha3", prevcobros.campofecha3));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha4", prevcobros.campofecha4));
            
            return parametros;
        }

        /// <summary>
        /// With ignorarCamposNoExistentes false, the default, every column is read by name and a
        /// missing column makes the DataRow indexer throw ArgumentException. With it true, some
        /// columns are first checked with Columns.Contains and then either read from an alternative
        /// column or skipped.
        /// </summary>
        public static prevcobros getPrevcobrosFromDataRow(DataRow fila,bool ignorarCamposNoExistentes=false)
        {
            // Starts from a new instance, so a skipped column leaves its property at the default:
            // null or, for bSaldoOdontograma, true.
            prevcobros prevcobros = new prevcobros();
            // id and fecha use Convert rather than a getNullable helper, so a DBNull in either
            // column throws InvalidCastException instead of yielding null.
            prevcobros.id = Convert.ToInt32(fila["id"]);
            prevcobros.fecha = Convert.ToDateTime(fila["fecha"]);
            prevcobros.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            // Fallback pattern: if tolerance is off or the column exists, read fechaingreso,
            // otherwise read fechagasing. Example: tolerance on and a table with fechagasing but
            // no fechaingreso fills fechaingreso from fechagasing; if neither column exists, the
            // indexer throws.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("fechaingreso")))
                prevcobros.fechaingreso = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaingreso"]);
            else
                prevcobros.fechaingreso = FactoriaConexionSqlServer.getNullableDateTime(fila["fechagasing"]);
            // Same pattern: ctaingreso falls back to a column named ctagasing.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("ctaingreso")))
                prevcobros.ctaingreso = FactoriaConexionSqlServer.getNullableString(fila["ctaingreso"]);
            else
                prevcobros.ctaingreso = FactoriaConexionSqlServer.getNullableString(fila["ctagasing"]);
            // Same pattern: ctacliente falls back to a column named ctaacrcli.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("ctacliente")))
                prevcobros.ctacliente = FactoriaConexionSqlServer.getNullableString(fila["ctacliente"]);
            else
                prevcobros.ctacliente = FactoriaConexionSqlServer.getNullableString(fila["ctaacrcli"]);
            // Columns read without a Contains test must exist even when tolerance is on; only the
            // tested ones are optional.
            prevcobros.ctacajban = FactoriaConexionSqlServer.getNullableString(fila["ctacajban"]);
            prevcobros.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            prevcobros.formapago = FactoriaConexionSqlServer.getNullableString(fila["formapago"]);
            prevcobros.baseimp = FactoriaConexionSqlServer.getNullableDecimal(fila["baseimp"]);
            prevcobros.iva = FactoriaConexionSqlServer.getNullableDecimal(fila["iva"]);
            prevcobros.irpf = FactoriaConexionSqlServer.getNullableDecimal(fila["irpf"]);
            prevcobros.total = FactoriaConexionSqlServer.getNullableDecimal(fila["total"]);
            prevcobros.factura = FactoriaConexionSqlServer.getNullableShort(fila["factura"]);
            prevcobros.yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
            // No fallback here: with tolerance on and no inumcobro column, inumcobro stays null.
            // icodclirelacionado and idcentros below follow the same rule.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("inumcobro")))
                prevcobros.inumcobro = FactoriaConexionSqlServer.getNullableInt(fila["inumcobro"]);
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("icodclirelacionado")))
                prevcobros.icodclirelacionado = FactoriaConexionSqlServer.getNullableInt(fila["icodclirelacionado"]);
            

            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("idcentros")))
                prevcobros.idcentros = FactoriaConexionSqlServer.getNullableInt(fila["idcentros"]);
            // inumfactura falls back to a column named inumfact when tolerance is on and
            // inumfactura is absent.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("inumfactura")))
                prevcobros.inumfactura = FactoriaConexionSqlServer.getNullableInt(fila["inumfactura"]);
            else
                prevcobros.inumfactura = FactoriaConexionSqlServer.getNullableInt(fila["inumfact"]);
            prevcobros.subusufact = FactoriaConexionSqlServer.getNullableInt(fila["subusufact"]);
            prevcobros.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            prevcobros.tipoprof = FactoriaConexionSqlServer.getNullableInt(fila["tipoprof"]);
            prevcobros.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            prevcobros.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            prevcobros.origen = FactoriaConexionSqlServer.getNullableString(fila["origen"]);
            // nombrecli falls back to a column named cliente.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("nombrecli")))
                prevcobros.nombrecli = FactoriaConexionSqlServer.getNullableString(fila["nombrecli"]);
            else
                prevcobros.nombrecli = FactoriaConexionSqlServer.getNullableString(fila["cliente"]);
            prevcobros.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            // With tolerance on and no cobrado column, the flag comes from realizada; since
            // EsPrevCobrada reads cobrado, a realizada of 1 then makes the record count as
            // collected.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("cobrado")))
                prevcobros.cobrado = FactoriaConexionSqlServer.getNullableShort(fila["cobrado"]);
            else
                prevcobros.cobrado = FactoriaConexionSqlServer.getNullableShort(fila["realizada"]);
            // fechacobro falls back to a column named fecharealizada, paired with the realizada
            // fallback above.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("fechacobro")))
                prevcobros.fechacobro = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacobro"]);
            else
                prevcobros.fechacobro = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharealizada"]);
            prevcobros.lineacobro = FactoriaConexionSqlServer.getNullableInt(fila["lineacobro"]);
            prevcobros.diariocobro = FactoriaConexionSqlServer.getNullableString(fila["diariocobro"]);
            prevcobros.yearcontacobro = FactoriaConexionSqlServer.getNullableInt(fila["yearcontacobro"]);
            prevcobros.asientocobro = FactoriaConexionSqlServer.getNullableInt(fila["asientocobro"]);
            prevcobros.impagado = FactoriaConexionSqlServer.getNullableShort(fila["impagado"]);
            prevcobros.fechaimpagado = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaimpagado"]);
            prevcobros.lineaimpagado = FactoriaConexionSqlServer.getNullableInt(fila["lineaimpagado"]);
            prevcobros.diarioimpagado = FactoriaConexionSqlServer.getNullableString(fila["diarioimpagado"]);
            prevcobros.yearcontaimpagado = FactoriaConexionSqlServer.getNullableInt(fila["yearcontaimpagado"]);
            prevcobros.asientoimpagado = FactoriaConexionSqlServer.getNullableInt(fila["asientoimpagado"]);
            prevcobros.ctacobrado = FactoriaConexionSqlServer.getNullableString(fila["ctacobrado"]);
            prevcobros.ctaimpagado = FactoriaConexionSqlServer.getNullableString(fila["ctaimpagado"]);
            prevcobros.bproformarel = FactoriaConexionSqlServer.getNullableShort(fila["bproformarel"]);
            prevcobros.inumproformarel = FactoriaConexionSqlServer.getNullableInt(fila["inumproformarel"]);
            prevcobros.yearproformarel = FactoriaConexionSqlServer.getNullableInt(fila["yearproformarel"]);
            prevcobros.codsubusuproformarel = FactoriaConexionSqlServer.getNullableInt(fila["codsubusuproformarel"]);
            prevcobros.tipoproformarel = FactoriaConexionSqlServer.getNullableInt(fila["tipoproformarel"]);
            prevcobros.inumexprelacionado = FactoriaConexionSqlServer.getNullableInt(fila["inumexprelacionado"]);
            prevcobros.iyearrelacionado = FactoriaConexionSqlServer.getNullableInt(fila["iyearrelacionado"]);
            prevcobros.facturar = FactoriaConexionSqlServer.getNullableShort(fila["facturar"]);
            prevcobros.linealinefact = FactoriaConexionSqlServer.getNullableInt(fila["linealinefact"]);
            prevcobros.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            prevcobros.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            prevcobros.fechaconceplinefact = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaconceplinefact"]);
            prevcobros.periodica = FactoriaConexionSqlServer.getNullableShort(fila["periodica"]);
            prevcobros.unidades = FactoriaConexionSqlServer.getNullableDouble(fila["unidades"]);
            prevcobros.fpreciounitario = FactoriaConexionSqlServer.getNullableDecimal(fila["fpreciounitario"]);
            prevcobros.porrecargo = FactoriaConexionSqlServer.getNullableDecimal(fila["porrecargo"]);
            prevcobros.poriva = FactoriaConexionSqlServer.getNullableDecimal(fila["poriva"]);
            prevcobros.porirpf = FactoriaConexionSqlServer.getNullableDecimal(fila["porirpf"]);
            // tipoimpago is read before importeimpagado, the reverse of the declaration order; the
            // order of these unconditional reads does not affect the result.
            prevcobros.tipoimpago = FactoriaConexionSqlServer.getNullableString(fila["tipoimpago"]);
            prevcobros.importeimpagado = FactoriaConexionSqlServer.getNullableDecimal(fila["importeimpagado"]);
            prevcobros.numticket = FactoriaConexionSqlServer.getNullableInt(fila["numticket"]);
            prevcobros.cobroOdontograma = FactoriaConexionSqlServer.getNullableBool(fila["cobroOdontograma"]);

            // idarticulo and bhonoarticulo are optional with no fallback, so under tolerance they
            // stay null when their columns are absent.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("idarticulo")))
                prevcobros.idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]);
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("bhonoarticulo")))
                prevcobros.bhonoarticulo = FactoriaConexionSqlServer.getNullableShort(fila["bhonoarticulo"]);

            // Convert.ToBoolean throws on a DBNull value; when the column is absent and tolerance
            // is on, this line is skipped and the initializer's true stays.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("bSaldoOdontograma")))
                prevcobros.bSaldoOdontograma = Convert.ToBoolean(fila["bSaldoOdontograma"]);
            // tipoOdontograma is optional in the same way and stays null when its column is
            // missing under tolerance.
            if ((!ignorarCamposNoExistentes) || (fila.Table.Columns.Contains("tipoOdontograma")))
                prevcobros.tipoOdontograma = FactoriaConexionSqlServer.getNullableString(fila["tipoOdontograma"]);

            // From here to the end every read is unconditional, so these columns are required
            // whatever the flag says.
            prevcobros.idcierrecajaCob = FactoriaConexionSqlServer.getNullableInt(fila["idcierrecajaCob"]);
            prevcobros.idcierrecajaImp = FactoriaConexionSqlServer.getNullableInt(fila["idcierrecajaImp"]);
            prevcobros.impdef = FactoriaConexionSqlServer.getNullableShort(fila["impdef"]);
            prevcobros.fechaimpdef = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaimpdef"]);
            prevcobros.conceptoimpdef = FactoriaConexionSqlServer.getNullableString(fila["conceptoimpdef"]);
            prevcobros.observacionesimpdef = FactoriaConexionSqlServer.getNullableString(fila["observacionesimpdef"]);
            prevcobros.importeimpdef = FactoriaConexionSqlServer.getNullableDouble(fila["importeimpdef"]);
            prevcobros.alcobro = FactoriaConexionSqlServer.getNullableShort(fila["alcobro"]);
            prevcobros.fechaalcobro = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaalcobro"]);
            prevcobros.conceptoalcobro = FactoriaConexionSqlServer.getNullableString(fila["conceptoalcobro"]);
            prevcobros.observacionesalcobro = FactoriaConexionSqlServer.getNullableString(fila["observacionesalcobro"]);
            prevcobros.importealcobro = FactoriaConexionSqlServer.getNullableDouble(fila["importealcobro"]);
            prevcobros.idalcobro = FactoriaConexionSqlServer.getNullableInt(fila["idalcobro"]);
            prevcobros.icodcliOpor = FactoriaConexionSqlServer.getNullableInt(fila["icodcliOpor"]);
            prevcobros.dfechaOpor = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaOpor"]);
            prevcobros.lineaOpor = FactoriaConexionSqlServer.getNullableInt(fila["lineaOpor"]);
            prevcobros.idBonos = FactoriaConexionSqlServer.getNullableInt(fila["idBonos"]);

            prevcobros.sfrecuencia = FactoriaConexionSqlServer.getNullableString(fila["sfrecuencia"]);
            prevcobros.refpresu = FactoriaConexionSqlServer.getNullableString(fila["refpresu"]);

            prevcobros.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
            prevcobros.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
            prevcobros.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
            prevcobros.campo4 = FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
            prevcobros.campo5 = FactoriaConexionSqlServer.getNullableString(fila["campo5"]);
            prevcobros.campo6 = FactoriaConexionSqlServer.getNullableString(fila["campo6"]);
            prevcobros.campo7 = FactoriaConexionSqlServer.getNullableString(fila["campo7"]);
            prevcobros.campo8 = FactoriaConexionSqlServer.getNullableString(fila["campo8"]);
            prevcobros.campofecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha1"]);
            prevcobros.campofecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha2"]);
            prevcobros.campofecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha3"]);
            prevcobros.campofecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha4"]);

            // Only a fully mapped instance is returned; any missing required column has already
            // thrown before this point.
            return prevcobros;
        }

        /// <summary>
        /// Computed on each read from cobrado and diariocobro. It has only a getter, so it appears
        /// neither among the parameters nor among the columns read.
        /// </summary>
        public bool EsPrevCobrada
        {
            get
            {
                // cobrado ?? 0 turns null into 0, so a null flag counts as not collected unless
                // diariocobro is "S". Examples: cobrado 1 gives true; cobrado null with
                // diariocobro "S" gives true; cobrado 2 with diariocobro "N" gives false.
                return (this.cobrado ?? 0) == 1 || (diariocobro == "S");
            }
        }
    }
}
