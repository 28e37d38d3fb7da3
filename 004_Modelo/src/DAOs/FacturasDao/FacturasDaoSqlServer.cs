/*
 * Writes and reads invoice rows of the facturas table in one company's SQL Server database, chosen
 * on each call from an instance name and a company number through
 * ObtenerConfiguracion.getConexionEmpresa. For a write, insertarFactura takes its parameters from
 * crearParametrosFactura and runs one INSERT through
 * FactoriaConexionSqlServer.ejecutarConsultaEscritura. A duplicate primary key gives a false
 * result instead of an exception. For a read, buscarFacturaDataTable builds a SELECT from year,
 * number and series, can narrow it by codsubusu, and returns the raw DataTable. Apart from the
 * constants, no state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// SQL Server's error number for a PRIMARY KEY constraint violation. insertarFactura
        /// compares SqlException.Number with it to tell an already stored invoice key from every
        /// other database error.
        /// </summary>
        const int PRIMARY_KEY_VIOLATION = 2627;
        /// <summary>
        /// Origin code (origenfact) of an activity billed on an official invoice.
        /// </summary>
        public const string ORIGEN_O = "O";

        private List<Parametro> crearParametrosFactura(facturas factura)
        {
            // Parameter names follow the column names, not always the property names. For example,
            // the "relacionClienteFirma" entry takes its value from factura.relCliFirma. The
            // DbType given for each entry is the type the value is sent with, so it must stay
            // compatible with the column it fills.
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "yearfact", factura.yearfact),
                new Parametro(DbType.Int32, "inumfactura", factura.inumfactura),
                new Parametro(DbType.Int32, "codsubusu", factura.codsubusu),
                new Parametro(DbType.DateTime, "fecha", factura.fecha),
                new Parametro(DbType.Int32, "inumexp", factura.inumexp),
                new Parametro(DbType.Int32, "iyear", factura.iyear),
                new Parametro(DbType.String, "origen", factura.origen),
                new Parametro(DbType.String, "nombrecli", factura.nombrecli),
                new Parametro(DbType.String, "domiciliocli", factura.domiciliocli),
                new Parametro(DbType.String, "poblacioncli", factura.poblacioncli),
                new Parametro(DbType.String, "provinciacli", factura.provinciacli),
                new Parametro(DbType.String, "codpostalcli", factura.codpostalcli),
                new Parametro(DbType.String, "nifcli", factura.nifcli),
                new Parametro(DbType.Decimal, "iva", factura.iva),
                new Parametro(DbType.Decimal, "irpf", factura.irpf),
                new Parametro(DbType.Decimal, "totalsuplidos", factura.totalsuplidos),
                new Parametro(DbType.Decimal, "totalderechos", factura.totalderechos),
                new Parametro(DbType.Decimal, "totalprovisiones", factura.totalprovisiones),
                new Parametro(DbType.String, "cueconcli", factura.cueconcli),
                new Parametro(DbType.Int32, "asiefact", factura.asiefact),
                new Parametro(DbType.Int32, "yearcontafac", factura.yearcontafac),
                new Parametro(DbType.String, "notas", factura.notas),
                new Parametro(DbType.Decimal, "totalsuplidoseuro", factura.totalsuplidoseuro),
                new Parametro(DbType.Decimal, "totalderechoseuro", factura.totalderechoseuro),
                new Parametro(DbType.Decimal, "totalprovisioneseuro", factura.totalprovisioneseuro),
                new Parametro(DbType.Decimal, "dcto", factura.dcto),
                new Parametro(DbType.DateTime, "fechaconta", factura.fechaconta),
                new Parametro(DbType.Decimal, "totalcobros", factura.totalcobros),
                new Parametro(DbType.Int16, "fracobrada", factura.fracobrada),
                new Parametro(DbType.DateTime, "fechacobro", factura.fechacobro),
                new Parametro(DbType.String, "formapago", factura.formapago),
                new Parametro(DbType.Int32, "numrecibos", factura.numrecibos),
                new Parametro(DbType.DateTime, "fechainirecibo", factura.fechainirecibo),
                new Parametro(DbType.DateTime, "fecharestorecibo", factura.fecharestorecibo),
                new Parametro(DbType.String, "conceptorecibo", factura.conceptorecibo),
                new Parametro(DbType.String, "cuentabanco", factura.cuentabanco),
                new Parametro(DbType.Int32, "ccaja", factura.ccaja),
                new Parametro(DbType.String, "IBAN", factura.IBAN),
                new Parametro(DbType.String, "BicSwift", factura.BicSwift),
                new Parametro(DbType.DateTime, "fmandato", factura.fmandato),
                new Parametro(DbType.String, "nmandato", factura.nmandato),
                new Parametro(DbType.String, "reffactu", factura.reffactu),
                new Parametro(DbType.Double, "totaldevolucion", factura.totaldevolucion),
                new Parametro(DbType.String, "ctahono", factura.ctahono),
                new Parametro(DbType.Decimal, "TotalIva", factura.TotalIva),
                new Parametro(DbType.Decimal, "TotalIRPF", factura.TotalIRPF),
                new Parametro(DbType.Decimal, "TotalDcto", factura.TotalDcto),
                new Parametro(DbType.Decimal, "Total", factura.Total),
                new Parametro(DbType.Decimal, "TotalIvaEuro", factura.TotalIvaEuro),
                new Parametro(DbType.Decimal, "TotalIrpfeuro", factura.TotalIrpfeuro),
                new Parametro(DbType.Decimal, "TotalDctoEuro", factura.TotalDctoEuro),
                new Parametro(DbType.Decimal, "TotalEuro", factura.TotalEuro),
                new Parametro(DbType.String, "documento", factura.documento),
                new Parametro(DbType.String, "observaciones", factura.observaciones),
                new Parametro(DbType.String, "dctoimpresion", factura.dctoimpresion),
                new Parametro(DbType.String, "serie", factura.serie),
                new Parametro(DbType.String, "ctaiva", factura.ctaiva),
                new Parametro(DbType.String, "ctairpf", factura.ctairpf),
                new Parametro(DbType.Decimal, "totalsuplidosext", factura.totalsuplidosext),
                new Parametro(DbType.Decimal, "totalderechosext", factura.totalderechosext),
                new Parametro(DbType.Decimal, "totalivaext", factura.totalivaext),
                new Parametro(DbType.Decimal, "totalirpfext", factura.totalirpfext),
                new Parametro(DbType.Decimal, "totalprovisionesext", factura.totalprovisionesext),
                new Parametro(DbType.Decimal, "totalext", factura.totalext),
                new Parametro(DbType.Decimal, "totalhonoeuro", factura.totalhonoeuro),
                new Parametro(DbType.Decimal, "totalhonoext", factura.totalhonoext),
                new Parametro(DbType.Decimal, "totalgastoeuro", factura.totalgastoeuro),
                new Parametro(DbType.Decimal, "totalgastoext", factura.totalgastoext),
                new Parametro(DbType.Decimal, "totaldctoext", factura.totaldctoext),
                new Parametro(DbType.String, "tipoBs", factura.tipoBs),
                new Parametro(DbType.String, "diario", factura.diario),
                new Parametro(DbType.String, "tipologia1", factura.tipologia1),
                new Parametro(DbType.String, "tipologia2", factura.tipologia2),
                new Parametro(DbType.String, "tipologia3", factura.tipologia3),
                new Parametro(DbType.Int16, "berapresupuesto", factura.berapresupuesto),
                new Parametro(DbType.Int32, "inumprof", factura.inumprof),
                new Parametro(DbType.Int32, "yearprof", factura.yearprof),
                new Parametro(DbType.Int32, "codsubprof", factura.codsubprof),
                new Parametro(DbType.Int32, "tipproforma", factura.tipproforma),
                new Parametro(DbType.Int32, "inumfactabonada", factura.inumfactabonada),
                new Parametro(DbType.Int32, "yearfactabonada", factura.yearfactabonada),
                new Parametro(DbType.Int32, "codsubusuabonada", factura.codsubusuabonada),
                new Parametro(DbType.String, "serieabonada", factura.serieabonada),
                new Parametro(DbType.DateTime, "fechaabonada", factura.fechaabonada),
                new Parametro(DbType.String, "refabonada", factura.refabonada),
                new Parametro(DbType.Int16, "usarplazosfechafija", factura.usarplazosfechafija),
                new Parametro(DbType.String, "notas2", factura.notas2),
                new Parametro(DbType.String, "notas3", factura.notas3),
                new Parametro(DbType.String, "notas4", factura.notas4),
                new Parametro(DbType.String, "notas5", factura.notas5),
                new Parametro(DbType.String, "notas6", factura.notas6),
                new Parametro(DbType.Decimal, "porrecargo", factura.porrecargo),
                new Parametro(DbType.Decimal, "poriva", factura.poriva),
                new Parametro(DbType.Int32, "inumexprelacionado", factura.inumexprelacionado),
                new Parametro(DbType.Int32, "iyearrelacionado", factura.iyearrelacionado),
                new Parametro(DbType.Int16, "bcalculoportotal", factura.bcalculoportotal),
                new Parametro(DbType.String, "rutaFirma", factura.rutaFirma),
                new Parametro(DbType.String, "rutaFirmaTrabajador", factura.rutaFirmaTrabajador),
                new Parametro(DbType.String, "nombreClienteFirma", factura.nombreClienteFirma),
                new Parametro(DbType.String, "dniClienteFirma", factura.dniClienteFirma),
                new Parametro(DbType.String, "relacionClienteFirma", factura.relCliFirma),
                new Parametro(DbType.Decimal, "totarticuloeuro", factura.totarticuloeuro),
                new Parametro(DbType.Decimal, "totarticuloext", factura.totarticuloext),
                new Parametro(DbType.Int32, "idiafechaprevcobro", factura.idiafechaprevcobro),
                new Parametro(DbType.String, "sDirEntrega", factura.sDirEntrega),
                new Parametro(DbType.String, "sPobDirEn", factura.sPobDirEn),
                new Parametro(DbType.String, "sCPDirEn", factura.sCPDirEn),
                new Parametro(DbType.String, "sProvDirEn", factura.sProvDirEn),
                new Parametro(DbType.String, "sConDirEn", factura.sConDirEn),
                new Parametro(DbType.String, "sTelConDirEn", factura.sTelConDirEn),
                new Parametro(DbType.String, "sEmailConDirEn", factura.sEmailConDirEn),
                new Parametro(DbType.Int32, "idplazos", factura.idplazos),
                new Parametro(DbType.Int32, "iddiascobro", factura.iddiascobro),
                new Parametro(DbType.Int32, "icodEmisor", factura.icodEmisor),
                new Parametro(DbType.Int32, "icodcliopor", factura.icodcliopor),
                new Parametro(DbType.DateTime, "dfechaopor", factura.dfechaopor),
                new Parametro(DbType.Int32, "lineaopor", factura.lineaopor),
                new Parametro(DbType.Decimal, "totanticipos", factura.totanticipos),
                new Parametro(DbType.Int32, "idtipofact", factura.idtipofact),
                new Parametro(DbType.Int32, "idtiporect", factura.idtiporect)
            };
            // The list holds one entry per column in the INSERT of insertarFactura and nothing
            // else, so no placeholder there is left without a value.
            return parametros;
        }

        /// <summary>
        /// Inserts one invoice row into the company database picked by instancia and numEmpresa.
        /// Returns true when the INSERT runs without error. Returns false only when SQL Server
        /// rejects the row with error 2627 because a row with the same primary key values is
        /// already stored. Any other SqlException, and any non-SQL exception, reaches the caller.
        /// Nothing is read back, so the caller only learns whether the row was written.
        /// </summary>
        public bool insertarFactura(string instancia, int numEmpresa, facturas factura)
        {
            // The column list and the VALUES list are paired by position. The n-th column receives
            // the n-th @placeholder, so both lists must keep the same order and count. The extra
            // spaces between some entries are whitespace inside the SQL and do not change the
            // statement.
            string preConsulta_1 = @"INSERT INTO facturas (yearfact, inumfactura, codsubusu, fecha, inumexp, iyear, origen, nombrecli, domiciliocli, poblacioncli, provinciacli, codpostalcli, nifcli, iva, irpf, totalsuplidos, totalderechos, totalprovisiones, cueconcli, asiefact, yearcontafac, notas, totalsuplidoseuro, totalderechoseuro, totalprovisioneseuro, dcto, fechaconta, totalcobros, fracobrada, fechacobro, formapago, numrecibos, fechainirecibo, fecharestorecibo, conceptorecibo, cuentabanco, ccaja, IBAN, BicSwift, fmandato, nmandato, reffactu, totaldevolucion, ctahono, TotalIva, TotalIRPF, TotalDcto, Total, TotalIvaEuro, TotalIrpfeuro, TotalDctoEuro, TotalEuro, documento, observaciones, dctoimpresion, serie, ctaiva, ctairpf, totalsuplidosext, totalderechosext, totalivaext, totalirpfext, totalprovisionesext, totalext, totalhonoeuro, totalhonoext, totalgastoeuro, totalgastoext, totaldctoext, tipoBs, diario, tipologia1, tipologia2, tipologia3, berapresupuesto, inumprof, yearprof, codsubprof, tipproforma, inumfactabonada, yearfactabonada, codsubusuabonada, serieabonada, fechaabonada, refabonada, usarplazosfechafija, notas2, notas3, notas4, notas5, notas6, porrecargo,poriva, inumexprelacionado, iyearrelacionado,bcalculoportotal,rutaFirma,rutaFirmaTrabajador, nombreClienteFirma, dniClienteFirma, relacionClienteFirma, totarticuloeuro,totarticuloext, idiafechaprevcobro,      sDirEntrega,      sPobDirEn,      sCPDirEn,      sProvDirEn,      sConDirEn,      sTelConDirEn,      sEmailConDirEn,      idplazos,      iddiascobro,      icodEmisor,      icodcliopor,      dfechaopor,      lineaopor,      totanticipos,      idtipofact,      idtiporect
                    ) VALUES (@yearfact, @inumfactura, @codsubusu, @fecha, @inumexp, @iyear, @origen, @nombrecli, @domiciliocli, @poblacioncli, @provinciacli, @codpostalcli, @nifcli, @iva, @irpf, @totalsuplidos, @totalderechos, @totalprovisiones, @cueconcli, @asiefact, @yearcontafac, @notas, @totalsuplidoseuro, @totalderechoseuro, @totalprovisioneseuro, @dcto, @fechaconta, @totalcobros, @fracobrada, @fechacobro, @formapago, @numrecibos, @fechainirecibo, @fecharestorecibo, @conceptorecibo, @cuentabanco, @ccaja, @IBAN, @BicSwift, @fmandato, @nmandato, @reffactu, @totaldevolucion, @ctahono, @TotalIva, @TotalIRPF, @TotalDcto, @Total, @TotalIvaEuro, @TotalIrpfeuro, @TotalDctoEuro, @TotalEuro, @documento, @observaciones, @dctoimpresion, @serie, @ctaiva, @ctairpf, @totalsuplidosext, @totalderechosext, @totalivaext, @totalirpfext, @totalprovisionesext, @totalext, @totalhonoeuro, @totalhonoext, @totalgastoeuro, @totalgastoext, @totaldctoext, @tipoBs, @diario, @tipologia1, @tipologia2, @tipologia3, @berapresupuesto, @inumprof, @yearprof, @codsubprof, @tipproforma, @inumfactabonada, @yearfactabonada, @codsubusuabonada, @serieabonada, @fechaabonada, @refabonada, @usarplazosfechafija, @notas2, @notas3, @notas4, @notas5, @notas6, @porrecargo,@poriva, @inumexprelacionado, @iyearrelacionado,@bcalculoportotal,@rutaFirma,@rutaFirmaTrabajador, @nombreClienteFirma, @dniClienteFirma, @relacionClienteFirma, @totarticuloeuro,@totarticuloext, @idiafechaprevcobro,      @sDirEntrega,      @sPobDirEn,      @sCPDirEn,      @sProvDirEn,      @sConDirEn,      @sTelConDirEn,      @sEmailConDirEn,      @idplazos,      @iddiascobro,      @icodEmisor,      @icodcliopor,      @dfechaopor,      @lineaopor,      @totanticipos,      @idtipofact,      @idtiporect
                    )";

            try
            {
                // The connection is looked up on every call, so the same DAO object can write to
                // different company databases. The parameter list is built here at the moment of
                // the call, so it reflects the factura object's values at that point.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                                                             preConsulta_1,
                                                             crearParametrosFactura(factura));
            }
            catch (SqlException ex)
            {
                // For example, inserting the same invoice twice works the first time and returns
                // true. The second attempt fails with Number 2627 and returns false. No exception
                // escapes for that case.
                if (ex.Number == PRIMARY_KEY_VIOLATION)
                {
                    return false;
                }
                else
                {
                    // Any other SQL error, such as a type mismatch or a lost connection, is
                    // rethrown with throw; so the original stack trace is kept.
                    throw;
                }
            }
            catch (System.Exception)
            {
                // Exceptions that are not SqlException, for example ones raised while reading the
                // connection configuration or building parameters, pass to the caller unchanged.
                throw;
            }
            // Reached only when the write raised no exception.
            return true;
        }

        /// <summary>
        /// Returns every column of the rows whose yearfact and inumfactura equal the arguments and
        /// whose serie matches the serie argument through LIKE. Because of LIKE, the characters %
        /// and _ in the argument act as wildcards. A value such as "A%" therefore matches every
        /// series that starts with A, and one call can return several rows. When codsubusu is null,
        /// that column is not filtered and rows for every codsubusu value come back.
        /// </summary>
        public DataTable buscarFacturaDataTable(string instancia, int numEmpresa, int yearfact, int inumfactura, int? codsubusu, string serie)
        {
            // Each added fragment begins with a space so that it does not run into the previous
            // word of the SQL text. Any later condition has to keep that leading space too.
            string preConsulta_5 = @" SELECT *
                            FROM facturas " +
                   " WHERE yearfact = @yearfact " +
                   " AND inumfactura = @inumfactura" +
                   " AND serie like @serie";
            // The three fixed filters are always bound. Their names must match the @yearfact,
            // @inumfactura and @serie placeholders in the query text.
            List<Parametro> parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "yearfact", yearfact),
                new Parametro(DbType.Int32, "inumfactura", inumfactura),
                new Parametro(DbType.String, "serie", serie)
            };
            // Example: codsubusu = 3 appends " AND codsubusu = @codsubusu" and binds the value 3,
            // so a row must match on four columns. With null, neither the condition nor the
            // parameter is added, so the placeholder and its value stay in step.
            if (codsubusu != null)
            {
                preConsulta_5 += " AND codsubusu = @codsubusu";
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            }
            // Runs the SELECT on the connection chosen by instancia and numEmpresa, with the
            // conditions and parameters built above.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                                                                           preConsulta_5,
                                                                           parametros,
                                                                           null);
            // The table goes back to the caller as read from the database, with no mapping to a
            // facturas object.
            return dt;
        }
    }
}
