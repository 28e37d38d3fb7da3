/*
 * Reads and writes rows of the cuencli table, each identified by the triple icodcli, dfecha and
 * linea, and builds the list queries used to show or invoice them. Each call opens its connection
 * through ObtenerConfiguracion.getConexionEmpresa for the given instancia and company number and
 * sends parameterised text through FactoriaConexionSqlServer; no state survives between calls.
 * Create and Update can choose a new linea and write it back into the cuencli object, so callers
 * read the final key from the return value or the object. actualizarTablasRelacionadasCuenta and
 * the segcli_cuencli and segexp_cuencli helpers then take old and new keys to keep related tables
 * pointing at the row. The listing methods join cuencli rows, cobro and impagado rows from
 * prevcobros, and segclider rows with facturar=1 into one UNION ALL result, so the three select
 * lists must keep the same columns in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using DevExpress.Data.PivotGrid;
using Modelo.Servicios;
using System.Data.Common;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.Configuracion;
using Modelo.DAOs.ExpedientesDao;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.DAOs.CuentasDao
{
    /// <summary>
    /// Holds no mutable fields, only fixed query text, so one instance can serve any database and
    /// concurrent callers. Most methods take the instancia and numEmpresa pair and resolve the
    /// connection string on every call rather than caching it.
    /// </summary>
    public class CuentasClientesDaoSqlServer
    {
        #region Variables

        /// <summary>
        /// Holds the same segclider select list as GetConsultaCuentasSegCliDer but stops right
        /// after FROM segclider scd, with no joins and no WHERE. Its columns refer to the CL and E
        /// aliases, so any text appended to it must join clientes as CL and expedien as E before it
        /// can run.
        /// </summary>
        private const string PREVCOBROS_AS_SEGCLIDER = "Select  case bhonoarticulo when 1 then 'ARTICULO' else (SELECT isnull(persohono, 'HONORARIO')  FROM config) end as tipoFinal, null as adjuntos," 
            + "scd.icodcli,isnull(linea,lineaexp) as linea, isnull(scd.dfechaact,scd.dfechaactexp) as fecha,'HONORARIO' as stipo, 'DESPACHO' as USUARIO,scd.descripcion as sdescripcion, null as fentradas,null as fsalidas,null as facturado, scd.facturar," +
                                                         "scd.fimporte as fsalidaseuro, null as fentradaseuro, scd.unidades, scd.preciounidad as fpreciounitario,null as serie, null as inumfactura, null as yearfact,null as tipoprof,null as cuenrealizada," +
                                                         "null as calculo,null as fcambio,null as honogasto,scd.bhonoarticulo as bhonoarticulo,null as bhonoproducto,null as bhonodcto,scd.dcto as dctolinea,null as irpf,null as iva, scd.ctaiva, null as poriva, scd.ctairpf," +
                                                         "null as inumfactpresu,null as yearfactpresu,null as codsubpresu,0 as clasecuenta,scd.tipounidad as tipounidad,CL.codigo, CL.snombrecli, CL.sdomiciliocli,CL.scodpostalcli,CL.snifcli, scd.inumexp as inumexprelacionado, scd.iyear as iyearrelacionado,case when SCD.icodcli is not null then CL.snombrecli else E.descripcion end as descripcion_exp_cli"
            + ", null as estadodoc, null as referencia, null as isubtipo, 0 as subusu ,null as icodcliFR, null as icodprovFR, null as ctagastoFR, null as ctaivasopFR, null as ctairpfFR, 0 as generarFRProv, null as documentoFR, null as idFactRec, 0 as generarAsientoSupProv,null as formaPagoProv,null as ctaCajaProv " +
            ",null as tipoPrevPain,null as fechaPrevPain,null as lineaPrevPain " +
            ", null as ctaprovsupl, null as asiento, null as yearconta, null as diario, null as contpar1, null as contpar2, null as ctaservart, null as codsubusu, scd.notas " +
            ",scd.idarticulo as idartstock,scd.idalmacen,scd.lote,scd.bselloteauto from segclider scd ";

        #endregion

        #region Métodos

        #region CRUD

        /// <summary>
        /// Crea parámetros a partir de los valores de la cuenta en updates e inserts comunes
        /// </summary>
        /// <param name="cuenta"></param>
        /// <returns>Lista de parámetros</returns>
        private List<Parametro> crearParametrosCuentaCliente(cuencli cuenta)
        {
            // Each name below is the placeholder name, without the @, that both the INSERT in
            // Create and the UPDATE in Update refer to. Adding a column means adding it to both
            // SQL texts and to this list with a matching name. The list carries the new key values
            // icodcli, dfecha and linea; Update appends the old key separately under old_ names.
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", cuenta.dfecha));
            // linea is read from the object at call time, so Create and Update must assign any new
            // line to cuenta before this method runs.
            lstParametros.Add(new Parametro(DbType.Int32, "linea", cuenta.linea));
            lstParametros.Add(new Parametro(DbType.String, "stipo", cuenta.stipo));
            lstParametros.Add(new Parametro(DbType.String, "sdescripcion", cuenta.sdescripcion));
            lstParametros.Add(new Parametro(DbType.Decimal, "fentradas", cuenta.fentradas));
            lstParametros.Add(new Parametro(DbType.Decimal, "fsalidas", cuenta.fsalidas));
            lstParametros.Add(new Parametro(DbType.String, "contpar1", cuenta.contpar1));
            lstParametros.Add(new Parametro(DbType.String, "contpar2", cuenta.contpar2));
            lstParametros.Add(new Parametro(DbType.Int32, "asiento", cuenta.asiento));
            lstParametros.Add(new Parametro(DbType.Int32, "yearconta", cuenta.yearconta));
            lstParametros.Add(new Parametro(DbType.String, "facturado", cuenta.facturado));
            lstParametros.Add(new Parametro(DbType.Decimal, "fentradaseuro", cuenta.fentradaseuro));
            lstParametros.Add(new Parametro(DbType.Decimal, "fsalidaseuro", cuenta.fsalidaseuro));
            // The yes/no flags such as publicar, cuenrealizada, facturar, honogasto and the bhono
            // fields are sent as Int16, while facturado and diario are text flags compared
            // elsewhere with 'S'.
            lstParametros.Add(new Parametro(DbType.Int16, "publicar", cuenta.publicar));
            lstParametros.Add(new Parametro(DbType.Int32, "subusu", cuenta.subusu));
            lstParametros.Add(new Parametro(DbType.Int16, "cuenrealizada", cuenta.cuenrealizada));
            lstParametros.Add(new Parametro(DbType.DateTime, "fecharealizada", cuenta.fecharealizada));
            lstParametros.Add(new Parametro(DbType.Int16, "facturar", cuenta.facturar));
            lstParametros.Add(new Parametro(DbType.String, "documento", cuenta.documento));
            lstParametros.Add(new Parametro(DbType.String, "observaciones", cuenta.observaciones));
            lstParametros.Add(new Parametro(DbType.String, "CtaProvSupl", cuenta.CtaProvSupl));
            lstParametros.Add(new Parametro(DbType.DateTime, "FechaSeg", cuenta.FechaSeg));
            lstParametros.Add(new Parametro(DbType.Int32, "LineaSeg", cuenta.LineaSeg));
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
            lstParametros.Add(new Parametro(DbType.Int16, "honogasto", cuenta.honogasto));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", cuenta.inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", cuenta.yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", cuenta.codsubusu));
            lstParametros.Add(new Parametro(DbType.String, "calculo", cuenta.calculo));
            lstParametros.Add(new Parametro(DbType.String, "ctaiva", cuenta.ctaiva));
            lstParametros.Add(new Parametro(DbType.Decimal, "iva", cuenta.iva));
            lstParametros.Add(new Parametro(DbType.String, "ctairpf", cuenta.ctairpf));
            lstParametros.Add(new Parametro(DbType.Decimal, "irpf", cuenta.irpf));
            lstParametros.Add(new Parametro(DbType.Decimal, "dcto", cuenta.dcto));
            lstParametros.Add(new Parametro(DbType.Int16, "bhonodcto", cuenta.bhonodcto));
            lstParametros.Add(new Parametro(DbType.DateTime, "campofecha1", cuenta.campofecha1));
            lstParametros.Add(new Parametro(DbType.DateTime, "campofecha2", cuenta.campofecha2));
            lstParametros.Add(new Parametro(DbType.DateTime, "campofecha3", cuenta.campofecha3));
            lstParametros.Add(new Parametro(DbType.String, "campo1", cuenta.campo1));
            lstParametros.Add(new Parametro(DbType.String, "campo2", cuenta.campo2));
            lstParametros.Add(new Parametro(DbType.String, "campo3", cuenta.campo3));
            lstParametros.Add(new Parametro(DbType.String, "campo4", cuenta.campo4));
            lstParametros.Add(new Parametro(DbType.String, "campo5", cuenta.campo5));
            lstParametros.Add(new Parametro(DbType.Decimal, "fentradasext", cuenta.fentradasext));
            lstParametros.Add(new Parametro(DbType.Decimal, "fsalidasext", cuenta.fsalidasext));
            lstParametros.Add(new Parametro(DbType.Decimal, "fcambio", cuenta.fcambio));
            lstParametros.Add(new Parametro(DbType.Int16, "bhonoproducto", cuenta.bhonoproducto));
            lstParametros.Add(new Parametro(DbType.String, "me", cuenta.me));
            // unidades is sent as Currency, unlike the other amounts that use Decimal; the
            // parameter type is what the provider receives, whatever the property holds.
            lstParametros.Add(new Parametro(DbType.Currency, "unidades", cuenta.unidades));
            lstParametros.Add(new Parametro(DbType.Decimal, "fpreciounitario", cuenta.fpreciounitario));
            lstParametros.Add(new Parametro(DbType.String, "diario", cuenta.diario));
            lstParametros.Add(new Parametro(DbType.Int32, "lineacobro", cuenta.lineacobro));
            lstParametros.Add(new Parametro(DbType.String, "notas", cuenta.notas));
            lstParametros.Add(new Parametro(DbType.Int32, "tipoprof", cuenta.tipoprof));
            lstParametros.Add(new Parametro(DbType.String, "CtaServArt", cuenta.CtaServArt));
            lstParametros.Add(new Parametro(DbType.Int16, "bhonoarticulo", cuenta.bhonoarticulo));
            lstParametros.Add(new Parametro(DbType.String, "numexpediente", cuenta.numexpediente));
            lstParametros.Add(new Parametro(DbType.Int32, "clasecuenta", cuenta.clasecuenta));
            lstParametros.Add(new Parametro(DbType.String, "codigo", cuenta.codigo));
            lstParametros.Add(new Parametro(DbType.String, "capitulo", cuenta.capitulo));
            lstParametros.Add(new Parametro(DbType.String, "unidad", cuenta.unidad));
            lstParametros.Add(new Parametro(DbType.Int32, "lineaimpagado", cuenta.lineaimpagado));
            lstParametros.Add(new Parametro(DbType.Int32, "idartstock", cuenta.idartstock));
            lstParametros.Add(new Parametro(DbType.DateTime, "fechastock", cuenta.fechastock));
            lstParametros.Add(new Parametro(DbType.Int32, "lineastock", cuenta.lineastock));
            lstParametros.Add(new Parametro(DbType.String, "serie", cuenta.serie));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactpresu", cuenta.inumfactpresu));
            lstParametros.Add(new Parametro(DbType.Int32, "yearfactpresu", cuenta.yearfactpresu));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubpresu", cuenta.codsubpresu));
            lstParametros.Add(new Parametro(DbType.Int32, "contadorpres", cuenta.contadorpres));
            lstParametros.Add(new Parametro(DbType.Decimal, "coste", cuenta.coste));
            // The presupuesto tracking figures from porfacturado to porbeneficio are sent as
            // Double rather than Decimal.
            lstParametros.Add(new Parametro(DbType.Double, "porfacturado", cuenta.porfacturado));
            lstParametros.Add(new Parametro(DbType.Double, "pdtfacturar", cuenta.pdtfacturar));
            lstParametros.Add(new Parametro(DbType.Double, "facturadopresu", cuenta.facturadopresu));
            lstParametros.Add(new Parametro(DbType.Double, "cobradopresu", cuenta.cobradopresu));
            lstParametros.Add(new Parametro(DbType.Double, "pdtcobradopresu", cuenta.pdtcobradopresu));
            lstParametros.Add(new Parametro(DbType.Double, "pagado", cuenta.pagado));
            lstParametros.Add(new Parametro(DbType.Double, "pdtpagado", cuenta.pdtpagado));
            lstParametros.Add(new Parametro(DbType.Double, "beneficio", cuenta.beneficio));
            lstParametros.Add(new Parametro(DbType.Double, "porbeneficio", cuenta.porbeneficio));
            lstParametros.Add(new Parametro(DbType.String, "proveedor", cuenta.proveedor));
            lstParametros.Add(new Parametro(DbType.String, "presupuestado", cuenta.presupuestado));
            lstParametros.Add(new Parametro(DbType.Decimal, "porrecargo", cuenta.porrecargo));
            lstParametros.Add(new Parametro(DbType.Decimal, "poriva", cuenta.poriva));
            lstParametros.Add(new Parametro(DbType.Int32, "inumexprelacionado", cuenta.inumexprelacionado));
            lstParametros.Add(new Parametro(DbType.Int32, "iyearrelacionado", cuenta.iyearrelacionado));
            lstParametros.Add(new Parametro(DbType.Int32, "idalmacen", cuenta.idalmacen));
            lstParametros.Add(new Parametro(DbType.String, "lote", cuenta.lote));
            lstParametros.Add(new Parametro(DbType.Decimal, "dctolinea", cuenta.dctolinea));
            lstParametros.Add(new Parametro(DbType.String, "tipounidad", cuenta.tipounidad));
            lstParametros.Add(new Parametro(DbType.Int32, "idkit", cuenta.idkit));
            lstParametros.Add(new Parametro(DbType.Int32, "idlineKit", cuenta.idlineKit));
            lstParametros.Add(new Parametro(DbType.Int16, "bhonoKit", cuenta.bhonoKit));
            lstParametros.Add(new Parametro(DbType.Int32, "lineaKit", cuenta.lineaKit));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfechaKit", cuenta.dfechaKit));
            lstParametros.Add(new Parametro(DbType.Int16, "bselloteauto", cuenta.bselloteauto));
            lstParametros.Add(new Parametro(DbType.Int32, "idpeticion", cuenta.idpeticion));
            lstParametros.Add(new Parametro(DbType.Int32, "icodclioporcuen", cuenta.icodclioporcuen));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfechaoporcuen", cuenta.dfechaoporcuen));
            lstParametros.Add(new Parametro(DbType.Int32, "lineaoporcuen", cuenta.lineaoporcuen));
            lstParametros.Add(new Parametro(DbType.Decimal, "dctolinea2", cuenta.dctolinea2));
            lstParametros.Add(new Parametro(DbType.Int32, "idcierrecaja", cuenta.idcierrecaja));
            lstParametros.Add(new Parametro(DbType.Int16, "isubtipo", cuenta.isubtipo));
            lstParametros.Add(new Parametro(DbType.String, "referencia", cuenta.referencia));

            // The FR fields, generarAsientoSupProv, formaPagoProv, ctaCajaProv and the PrevPain
            // fields are also selected by the listing queries, which is why the prevcobros and
            // segclider projections fill them with null or 0.
            lstParametros.Add(new Parametro(DbType.Int16, "generarFRProv", cuenta.generarFRProv));
            lstParametros.Add(new Parametro(DbType.Int32, "icodcliFR", cuenta.icodcliFR));
            lstParametros.Add(new Parametro(DbType.Int32, "icodprovFR", cuenta.icodprovFR));
            lstParametros.Add(new Parametro(DbType.String, "ctagastoFR", cuenta.ctagastoFR));
            lstParametros.Add(new Parametro(DbType.String, "ctaivasopFR", cuenta.ctaivasopFR));
            lstParametros.Add(new Parametro(DbType.String, "ctairpfFR", cuenta.ctairpfFR));
            lstParametros.Add(new Parametro(DbType.String, "documentoFR", cuenta.documentoFR));
            lstParametros.Add(new Parametro(DbType.Int32, "idFactRec", cuenta.idFactRec));
            lstParametros.Add(new Parametro(DbType.Int16, "generarAsientoSupProv", cuenta.generarAsientoSupProv));
            lstParametros.Add(new Parametro(DbType.String, "formaPagoProv", cuenta.formaPagoProv));
            lstParametros.Add(new Parametro(DbType.String, "ctaCajaProv", cuenta.ctaCajaProv));
            lstParametros.Add(new Parametro(DbType.Int32, "tipoPrevPain", cuenta.tipoPrevPain));
            lstParametros.Add(new Parametro(DbType.DateTime, "fechaPrevPain", cuenta.fechaPrevPain));
            lstParametros.Add(new Parametro(DbType.Int32, "lineaPrevPain", cuenta.lineaPrevPain));
            // numero is the last placeholder of both the INSERT and the UPDATE text; keep it in
            // step with them when reordering.
            lstParametros.Add(new Parametro(DbType.Int32, "numero", cuenta.numero));

            return lstParametros;
        }

        /// <summary>
        /// Inserta una cuenta en la base de datos indicada
        /// </summary>
        /// <param name="instancia">la que se va a usar</param>
        /// <param name="cuenta">cuenta a insertar</param>
        /// <returns>Número de línea la cuenta insertada</returns>
        public int Create(string instancia, int numEmpresa, cuencli cuenta)
        {
            var strSelect = "SELECT MAX(linea) as 'maxLinea' FROM cuencli WHERE icodcli = @icodcli AND dfecha = @dfecha";

            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", cuenta.dfecha));

            var ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            // MAX over no rows returns NULL, read back as DBNull and treated as 0 before adding 1.
            // The result is written into the caller's cuenta, so the object carries its final key
            // after the call.
            cuenta.linea = (ds.Rows[0]["maxLinea"] is DBNull ? 0 : (int)ds.Rows[0]["maxLinea"]) + 1;

            // The column list and the VALUES list are positional twins: each column must sit at
            // the same position as its placeholder, and each placeholder must have a parameter
            // from crearParametrosCuentaCliente.
            var strInsert = @"INSERT INTO cuencli(icodcli, linea, dfecha, stipo, sdescripcion, fentradas, fsalidas, contpar1, contpar2, asiento, yearconta, facturado, fentradaseuro, fsalidaseuro, publicar, subusu, cuenrealizada, fecharealizada, facturar, documento, observaciones, CtaProvSupl, FechaSeg, LineaSeg, honogasto, inumfactura, yearfact, codsubusu, calculo, ctaiva, iva, ctairpf, irpf, dcto, bhonodcto, campofecha1, campofecha2, campofecha3, campo1, campo2, campo3, campo4, campo5,  fcambio, bhonoproducto, me, unidades, fpreciounitario, diario, lineacobro, notas, tipoprof, CtaServArt, bhonoarticulo, numexpediente, clasecuenta, codigo, capitulo, unidad, lineaimpagado, idartstock, fechastock, lineastock, serie,inumfactpresu,yearfactpresu,codsubpresu,contadorpres,coste, porfacturado,pdtfacturar,facturadopresu,cobradopresu,pdtcobradopresu, pagado,pdtpagado,beneficio,porbeneficio,proveedor,presupuestado,porrecargo,poriva, inumexprelacionado, iyearrelacionado, idalmacen, lote, dctolinea,tipounidad, idkit, idlineKit, bhonoKit, lineaKit, dfechaKit, bselloteauto, idpeticion, icodclioporcuen, dfechaoporcuen, lineaoporcuen, dctolinea2, idcierrecaja, isubtipo, referencia, icodcliFR,icodprovFR,ctagastoFR,ctaivasopFR,ctairpfFR,generarFRProv,documentoFR,idFactRec,generarAsientoSupProv,formaPagoProv,ctaCajaProv,tipoPrevPain,fechaPrevPain,lineaPrevPain,numero) VALUES (@icodcli, @linea, @dfecha, @stipo, @sdescripcion, @fentradas, @fsalidas, @contpar1, @contpar2, @asiento, @yearconta, @facturado, @fentradaseuro, @fsalidaseuro, @publicar, @subusu, @cuenrealizada, @fecharealizada, @facturar, @documento, @observaciones, @CtaProvSupl, @FechaSeg, @LineaSeg, @honogasto, @inumfactura, @yearfact, @codsubusu, @calculo, @ctaiva, @iva, @ctairpf, @irpf, @dcto, @bhonodcto, @campofecha1, @campofecha2, @campofecha3, @campo1, @campo2, @campo3, @campo4, @campo5, @fcambio, @bhonoproducto, @me, @unidades, @fpreciounitario, @diario, @lineacobro, @notas, @tipoprof, @CtaServArt, @bhonoarticulo, @numexpediente, @clasecuenta, @codigo, @capitulo, @unidad, @lineaimpagado, @idartstock, @fechastock, @lineastock, @serie, @inumfactpresu,@yearfactpresu,@codsubpresu,@contadorpres,@coste, @porfacturado,@pdtfacturar,@facturadopresu,@cobradopresu,@pdtcobradopresu, @pagado,@pdtpagado,@beneficio,@porbeneficio,@proveedor,@presupuestado,@porrecargo,@poriva, @inumexprelacionado,@iyearrelacionado, @idalmacen, @lote, @dctolinea,@tipounidad, @idkit, @idlineKit, @bhonoKit, @lineaKit, @dfechaKit, @bselloteauto, @idpeticion, @icodclioporcuen, @dfechaoporcuen, @lineaoporcuen, @dctolinea2, @idcierrecaja, @isubtipo,@referencia, @icodcliFR,@icodprovFR,@ctagastoFR,@ctaivasopFR,@ctairpfFR,@generarFRProv,@documentoFR,@idFactRec,@generarAsientoSupProv,@formaPagoProv,@ctaCajaProv,@tipoPrevPain,@fechaPrevPain,@lineaPrevPain,@numero) ";

            // The two lookup parameters are discarded and replaced by the full set, which now
            // includes the linea just computed.
            lstParametros.Clear();
            lstParametros = crearParametrosCuentaCliente(cuenta);

            // The affected-row count is kept in iResultado, but the method returns the assigned
            // linea instead.
            int iResultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strInsert, lstParametros);

            return cuenta.linea;
        }

        /// <summary>
        /// Encuentra un registro en la base de datos a partir de su clave
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="icodcli">Código del cliente</param>
        /// <param name="dfecha">Fecha de la cuenta</param>
        /// <param name="linea">Línea de la cuenta</param>
        /// <returns></returns>
        public cuencli Find(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // Looks the row up by its full key, so at most one row is expected; the date must
            // match exactly, including any time part.
            var strSelect = "SELECT *" +
                            " FROM cuencli WHERE icodcli = @icodcli AND linea = @linea AND dfecha = @dfecha";

            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            // Only the first row is turned into a cuencli through ICuenta.parsearFilaCuencli; no
            // match returns null rather than throwing.
            if (dsCuenta.Rows.Count > 0)
            {
                cuencli cuenta = ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                return cuenta;
            }
            else
                return null;
        }

        /// <summary>
        /// Encuentra cuencli a partir de la clave de una factura
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="icodcli"></param>
        /// <param name="dfecha"></param>
        /// <param name="inumfactura"></param>
        /// <param name="yearfact"></param>
        /// <param name="codsubusu"></param>
        /// <param name="serie"></param>
        /// <param name="sdescripcion"></param>
        /// <returns></returns>
        public cuencli Find(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int inumfactura, int yearfact, int codsubusu, string serie, string sdescripcion)
        {
            // Matches by calendar day only: the column is cast to date and the argument is sent as
            // dfecha.Date, so a row stored at any time on that day matches. sdescripcion and serie
            // must match exactly, and when several rows match only the first is returned.
            var strSelect = "SELECT *" +
                            " FROM cuencli WHERE icodcli = @icodcli AND cast(dfecha as date) = @dfecha and inumfactura=@inumfactura and yearfact=@yearfact  and codsubusu=@codsubusu and serie=@serie and sdescripcion=@sdescripcion";

            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha.Date));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.String, "serie", serie));
            lstParametros.Add(new Parametro(DbType.String, "sdescripcion", sdescripcion));

            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                cuencli cuenta = ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                return cuenta;
            }
            else
                return null;
        }

        /// <summary>
        /// Encuentra cuencli a partir de la clave de una proforma
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="icodcli"></param>
        /// <param name="dfecha"></param>
        /// <param name="inumfactura"></param>
        /// <param name="yearfact"></param>
        /// <param name="codsubusu"></param>
        /// <param name="tipoprof"></param>
        /// <param name="sdescripcion"></param>
        /// <returns></returns>
        public cuencli Find(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int inumfactura, int yearfact, int codsubusu, int tipoprof, string sdescripcion)
        {
            // Same lookup as the invoice overload, with tipoprof in place of serie, so the same
            // concept can be found when it belongs to a proforma instead of an invoice.
            var strSelect = "SELECT *" +
                            " FROM cuencli WHERE icodcli = @icodcli AND cast(dfecha as date) = @dfecha and inumfactura=@inumfactura and yearfact=@yearfact  and codsubusu=@codsubusu and tipoprof=@tipoprof and sdescripcion=@sdescripcion";

            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha.Date));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            lstParametros.Add(new Parametro(DbType.String, "sdescripcion", sdescripcion));

            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                cuencli cuenta = ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                return cuenta;
            }
            else
                return null;
        }

        /// <summary>
        /// Actualiza una cuenta en la base de datos a partir de sus nuevos valores y su antigua clave en el modelo
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="cuenta">Objeto modelo cuencli con los nuevos valores</param>
        /// <param name="old_icodcli">Código cliente antiguo</param>
        /// <param name="old_dfecha">Fecha antigua</param>
        /// <param name="old_linea">Línea antigua</param>
        /// <returns></returns>
        public int Update(string instancia, int numEmpresa, cuencli cuenta, int old_icodcli, int old_linea, DateTime old_dfecha)
        {
            // A new line is looked for only when the date or the client changes; if only other
            // columns change, or only linea changes, the given linea is written as it stands.
            if (old_dfecha != cuenta.dfecha || old_icodcli != cuenta.icodcli)
            {
                // Checks whether the target key, meaning the new client and new date with the
                // current linea, is already taken by another row.
                string seleccion = "SELECT icodcli FROM cuencli WHERE icodcli = @icodcli AND dfecha = @nuevaFecha AND linea = @nuevaLinea ";
                List<Parametro> datosSelect = new List<Parametro>();
                datosSelect.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
                datosSelect.Add(new Parametro(DbType.DateTime, "nuevaFecha", cuenta.dfecha));
                datosSelect.Add(new Parametro(DbType.Int32, "nuevaLinea", cuenta.linea));
                bool bExisteEnNueva = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), seleccion, datosSelect).Rows.Count > 0;

                if (bExisteEnNueva)
                {
                    string seleccionN = "SELECT MAX(linea) as 'maxcodigo' FROM cuencli WHERE icodcli = @icodcli AND dfecha = @nuevaFecha";
                    List<Parametro> datoSe = new List<Parametro>();
                    datoSe.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
                    datoSe.Add(new Parametro(DbType.DateTime, "nuevaFecha", cuenta.dfecha));

                    DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), seleccionN, datoSe);
                    cuenta.linea = (resultado.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)resultado.Rows[0]["maxcodigo"]) + 1;
                }
            }

            // Every column is overwritten, including the key columns, while the WHERE still uses
            // the old key so the existing row is found even when its key changes.
            var strUpdate = @"UPDATE cuencli SET icodcli = @icodcli, linea = @linea, dfecha = @dfecha, stipo = @stipo, sdescripcion = @sdescripcion, fentradas = @fentradas, fsalidas = @fsalidas, contpar1 = @contpar1, contpar2 = @contpar2, asiento = @asiento, yearconta = @yearconta, facturado = @facturado, fentradaseuro = @fentradaseuro, fsalidaseuro = @fsalidaseuro, publicar = @publicar, subusu = @subusu, cuenrealizada = @cuenrealizada, fecharealizada = @fecharealizada, facturar = @facturar, documento = @documento, observaciones = @observaciones, CtaProvSupl = @CtaProvSupl, FechaSeg = @FechaSeg, LineaSeg = @LineaSeg, honogasto = @honogasto, inumfactura = @inumfactura, yearfact = @yearfact, codsubusu = @codsubusu, calculo = @calculo, ctaiva = @ctaiva, iva = @iva, ctairpf = @ctairpf, irpf = @irpf, dcto = @dcto, bhonodcto = @bhonodcto, campofecha1 = @campofecha1, campofecha2 = @campofecha2, campofecha3 = @campofecha3, campo1 = @campo1, campo2 = @campo2, campo3 = @campo3, campo4 = @campo4, campo5 = @campo5, fcambio = @fcambio, bhonoproducto = @bhonoproducto, me = @me, unidades = @unidades, fpreciounitario = @fpreciounitario, diario = @diario, lineacobro = @lineacobro, notas = @notas, tipoprof = @tipoprof, CtaServArt = @CtaServArt, numexpediente = @numexpediente, clasecuenta = @clasecuenta, codigo = @codigo, capitulo = @capitulo, unidad = @unidad, bhonoarticulo = @bhonoarticulo, lineaimpagado = @lineaimpagado, idartstock = @idartstock, fechastock = @fechastock, lineastock = @lineastock, serie = @serie, inumfactpresu = @inumfactpresu,yearfactpresu = @yearfactpresu,codsubpresu = @codsubpresu,contadorpres = @contadorpres,coste = @coste, porfacturado = @porfacturado,pdtfacturar = @pdtfacturar,facturadopresu = @facturadopresu,cobradopresu = @cobradopresu,pdtcobradopresu = @pdtcobradopresu, pagado = @pagado,pdtpagado = @pdtpagado,beneficio = @beneficio,porbeneficio = @porbeneficio,proveedor = @proveedor,presupuestado = @presupuestado, porrecargo = @porrecargo,poriva = @poriva, inumexprelacionado = @inumexprelacionado, iyearrelacionado = @iyearrelacionado, idalmacen = @idalmacen, lote = @lote, dctolinea = @dctolinea, tipounidad = @tipounidad, idkit = @idkit, idlineKit = @idlineKit, bhonoKit = @bhonoKit, lineaKit = @lineaKit, dfechaKit = @dfechaKit, bselloteauto = @bselloteauto, idpeticion = @idpeticion, icodclioporcuen = @icodclioporcuen, dfechaoporcuen = @dfechaoporcuen, lineaoporcuen = @lineaoporcuen, dctolinea2 = @dctolinea2, idcierrecaja = @idcierrecaja, isubtipo = @isubtipo, referencia = @referencia, icodcliFR = @icodcliFR, icodprovFR = @icodprovFR, ctagastoFR = @ctagastoFR, ctaivasopFR = @ctaivasopFR, ctairpfFR = @ctairpfFR, generarFRProv = @generarFRProv, documentoFR = @documentoFR, idFactRec = @idFactRec, generarAsientoSupProv = @generarAsientoSupProv, formaPagoProv = @formaPagoProv, ctaCajaProv = @ctaCajaProv, tipoPrevPain = @tipoPrevPain, fechaPrevPain = @fechaPrevPain, lineaPrevPain = @lineaPrevPain, numero = @numero " +
                " WHERE icodcli = @old_icodcli AND linea = @old_linea AND dfecha = @old_dfecha";

            // Parameters are built after the linea may have changed, so @linea carries the new
            // value and @old_linea the one the caller passed.
            var lstParametros = crearParametrosCuentaCliente(cuenta);

            lstParametros.Add(new Parametro(DbType.Int32, "old_icodcli", old_icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "old_dfecha", old_dfecha));
            lstParametros.Add(new Parametro(DbType.Int32, "old_linea", old_linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strUpdate, lstParametros);
            // Returns the linea actually written, which can differ from the caller's; the old and
            // new pair then goes to actualizarTablasRelacionadasCuenta so segcli references follow
            // the move.
            return cuenta.linea;
        }

        /// <summary>
        /// Borra una cuenta de la base de datos
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="icodcli">Cliente</param>
        /// <param name="dfecha">Fecha</param>
        /// <param name="linea">Línea de la cuenta</param>
        /// <returns></returns>
        public int Delete(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // Removes the single row with this key and returns the affected row count, 0 when
            // nothing matched.
            var strDelete = "DELETE cuencli WHERE icodcli = @icodcli and dfecha = @dfecha and linea = @linea";

            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametros.Add(new Parametro(DbType.Int32, "linea", linea));

            int iResultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strDelete, lstParametros);
            return iResultado;
        }
        /// <summary>
        /// Borra una cuenta de la base de datos a partir de la fila de linefact
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="lineafactura">Registro linefact</param>
        public void Delete(string instancia, int numEmpresa, ILinefact lineafactura)
        {
            // Deletes the cuencli rows that match an invoice or proforma line by day, invoice
            // number, year, sub-user and exact description. The serie condition is added only when
            // the line is a linefact, so other ILinefact implementations delete without comparing
            // serie.
            var strDelete = "DELETE cuencli WHERE icodcli = @icodcli and cast(dfecha as date) = @dfecha and inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and sdescripcion=@sdescripcion";
            strDelete += lineafactura is linefact ? " and serie=@serie" : string.Empty;

            // The client code is taken from lineafactura.inumexpexho and the date from fechaconcep
            // truncated to the day, matching the cast(dfecha as date) comparison in the SQL.
            var parameters = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", lineafactura.inumexpexho),
                new Parametro(DbType.DateTime, "dfecha", lineafactura.fechaconcep.Date),
                new Parametro(DbType.Int32, "inumfactura", lineafactura.inumfactura),
                new Parametro(DbType.Int32, "yearfact", lineafactura.yearfact),
                new Parametro(DbType.Int32, "codsubusu", lineafactura.codsubusu),
                new Parametro(DbType.String, "sdescripcion", lineafactura.descripcion)
            };

            // Repeats the type test used for the SQL text so the @serie placeholder and its
            // parameter are added together or not at all.
            if (lineafactura is linefact)
                parameters.Add(new Parametro(DbType.String, "serie", ((linefact)lineafactura).serie));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strDelete, parameters);
        }

        /// <summary>
        /// Borra de cuencli todo lo relativo a una factura
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="inumfactura"></param>
        /// <param name="yearfact"></param>
        /// <param name="codsubusu"></param>
        /// <param name="serie"></param>
        public void quitarMarcaFacturadoCuentasFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            // Releases every row carrying this invoice key: facturado becomes an empty string
            // rather than null, dcto goes back to 0, and the invoice number, year, sub-user and
            // serie are cleared. tipoprof is left as it is. Because serie is compared with =, a
            // null serie matches no row under SQL comparison rules.
            string strUpdate = "UPDATE cuencli SET facturado = '', dcto = 0, yearfact = null, inumfactura = null, codsubusu = null, serie = null WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and serie = @serie ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.String, "serie", serie));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strUpdate, lstParametros);
        }

        /// <summary>
        /// Borra de cuencli todo lo relativo a una proforma
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="inumfactura"></param>
        /// <param name="yearfact"></param>
        /// <param name="codsubusu"></param>
        /// <param name="tipoprof"></param>
        public void quitarMarcaFacturadoCuentasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            // Proforma counterpart of the invoice release: it matches on tipoprof instead of serie
            // and clears tipoprof along with the invoice key, leaving serie unchanged.
            string strUpdate = "UPDATE cuencli SET facturado = '', dcto = 0, yearfact = null, inumfactura = null, codsubusu = null, tipoprof = null WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and tipoprof = @tipoprof ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.String, "tipoprof", tipoprof));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strUpdate, lstParametros);
        }


        /// <summary>
        /// Quita la marca de facturado y los datos de factura y stock de una cuenta de cliente concreta
        /// </summary>
        public void quitarMarcaFacturadoCuenta(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // Releases one row by its key. Besides the invoice data it clears the stock link
            // fechastock and lineastock, but it does not reset dcto.
            string strUpdate = "UPDATE cuencli SET facturado = '', yearfact = null, inumfactura = null, codsubusu = null, serie = null, fechastock = null, lineastock = null WHERE icodcli = @icodcli and dfecha = @dfecha and linea = @linea ";
            var lstParametrosEscritura = new List<Parametro>();
            lstParametrosEscritura.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametrosEscritura.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametrosEscritura.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strUpdate, lstParametrosEscritura);
        }

        /// <summary>
        /// Quita los datos de presupuesto a una cuenta de cliente
        /// </summary>
        public void quitarMarcaPresupuestoCuenta(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // Clears the presupuesto key and tipoprof on one row, leaving its invoice fields as
            // they are.
            string strUpdate = "UPDATE cuencli SET inumfactpresu=null,yearfactpresu=null,codsubpresu=null,tipoprof=null WHERE icodcli = @icodcli and dfecha = @dfecha and linea = @linea ";
            var lstParametrosEscritura = new List<Parametro>();
            lstParametrosEscritura.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametrosEscritura.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametrosEscritura.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strUpdate, lstParametrosEscritura);
        }

        /// <summary>
        /// Cuando se modifica la fecha y la línea de una cuenta, se debe hacer lo mismo en la tabla segcli, al ser una clave externa
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="icodcli">Código de cliente</param>
        /// <param name="FechaSeg">Fecha actual de la actuación asociada a la cuenta</param>
        /// <param name="LineaSeg">Linea actual de la actuación</param>
        /// <param name="nuevaFechaSeg">Nueva fecha de la actuación asociada a la cuenta</param>
        /// <param name="nuevaLineaSeg">Nueva línea de la actuación</param>
        public void cambiarFechaLineaCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {
            // Moves every cuencli row of this client that points at the old segcli date and line
            // to the new pair; it can touch several rows or none.
            string strUpdate = "UPDATE cuencli SET FechaSeg = @nuevaFechaSeg, LineaSeg = @nuevaLineaSeg WHERE icodcli = @icodcli  AND FechaSeg = @FechaSeg AND LineaSeg = @LineaSeg ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "FechaSeg", FechaSeg));
            lstParametros.Add(new Parametro(DbType.Int32, "LineaSeg", LineaSeg));
            lstParametros.Add(new Parametro(DbType.DateTime, "nuevaFechaSeg", nuevaFechaSeg));
            lstParametros.Add(new Parametro(DbType.Int32, "nuevaLineaSeg", nuevaLineaSeg));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strUpdate, lstParametros);
        }

        /// <summary>
        /// Auxiliar para eliminar una cuenta con datos de factura incompletos, y que se creó a través de "eliminar descuentos" de Facturas. Esa cuenta no es
        /// una cuenta que se haya traspasado a factura, por lo que se puede borrar sin problema, al quedar fuera de alcance dentro de una factura. Las 
        /// cuentas con iguales datos o de tipo DESCUENTO tienen un suplido asociado
        /// </summary>
        public void eliminarCuentaDescuentoAsociadaAFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            // Deletes every DESCUENTO row tied to this invoice key whose tipoprof is null, so
            // DESCUENTO rows that belong to a proforma are left for
            // eliminarCuentaDescuentoAsociadaAProforma.
            string strDelete = "DELETE cuencli WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie and stipo='DESCUENTO' and tipoprof is null";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.String, "serie", serie));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strDelete, lstParametros);
        }

        /// <summary>
        /// Auxiliar para comprobar si falta por aplicar correctamente un descuento para una factura a la que se le quitó
        /// </summary>
        public cuencli obtenerCuentaDescuentoAsociadaAFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            // Uses the same condition as the delete above; if several DESCUENTO rows match, only
            // the first is returned, and null means none is left.
            string strSelect = "SELECT * FROM cuencli WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie and stipo='DESCUENTO' and tipoprof is null";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.String, "serie", serie));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                cuencli cuenta = ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                return cuenta;
            }
            else
                return null;
        }

        /// <summary>
        /// Chequea si el cliente informado tiene algún apunte contabilizado en un ejercicio cerrado o dentro de la fecha de bloqueo
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="icodcli">Código de cliente a comprobar</param>
        /// <returns></returns>
        public bool clienteConDiarioBloqueado(string instancia, int numEmpresa, int icodcli)
        {
            // Collects this client's accounted movements as year and date pairs from five sources:
            // cuencli rows with diario 'S', cobros and impagados in prevcobros marked accounted,
            // facturas with diario 'S', and previcli rows with diario 'S'. Each pair is
            // left-joined to the ejercici table in the database named from instancia with a fixed
            // suffix, with any ] doubled inside the bracketed name. A pair counts when its year is
            // closed or its date is on or before fchBloqHasta. A year with no ejercici row gives
            // null cerrado and null fchBloqHasta, so it never counts.
            string strSelect = $@"SELECT yearconta, cerrado, icodcli FROM
			(
			SELECT DISTINCT yearconta, dfecha as fechaconta, icodcli  
			FROM cuencli
			WHERE ISNULL(diario, '') like 'S' AND icodcli = @icodcli

			UNION 

			SELECT DISTINCT year(fechacobro), fechacobro as fechaconta, inumexp AS icodcli  
			FROM prevcobros
			WHERE (ISNULL(cobrado, 0) = 1 AND ISNULL(diariocobro,'') = 'S')
			AND origen = 'cli' AND inumexp = @icodcli

			UNION 

			SELECT DISTINCT year(fechaimpagado), fechaimpagado as fechaconta, inumexp AS icodcli  
			FROM prevcobros
			WHERE (ISNULL(impagado, 0) = 1 AND ISNULL(diarioimpagado,'') = 'S') 
			AND origen = 'cli' AND inumexp = @icodcli

			UNION 

			SELECT DISTINCT yearcontafac, fechaconta as fechaconta, inumexp AS icodcli  
			FROM facturas
			WHERE (ISNULL(diario, '') = 'S')
			AND origen = 'cli' AND inumexp = @icodcli

			UNION

			SELECT DISTINCT yearconta,dfecha as fechaconta, icodcli  
			FROM previcli 
			WHERE ISNULL(diario,'')='S' AND icodcli = @icodcli ) tbl
			LEFT JOIN [{instancia?.Replace("]", "]]")}advAboCom].dbo.ejercici ejerciciocontable ON ejerciciocontable.ejercici = tbl.yearconta 
			where (ISNULL(cerrado,0) = 1) OR ((NOT fchBloqHasta IS NULL) AND (fechaconta <= fchBloqHasta))
			";
            // The same @icodcli parameter serves all five branches of the union.
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // True as soon as one movement falls in a closed year or inside the locked period; the
            // row contents are not read.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros).Rows.Count > 0;
        }

        /// <summary>
        /// Recupera los datos de una cuenta de un cliente determinado
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD a utilizar</param>
        /// <param name="icodcli">Código de cliente</param>
        /// <returns></returns>
        public DataTable obtenerCuentaCliente(string instancia, int numEmpresa, int icodcli)
        {
            // Returns every row of the client across all dates and lines, as a raw DataTable
            // without conversion to cuencli.
            string strSelect = "SELECT * FROM cuencli WHERE icodcli = @icodcli ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            return dsCuenta;
        }

        /// <summary>
        /// Recupera los datos de una cuenta de un cliente determinado
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD a utilizar</param>
        /// <param name="icodcli">Código de cliente</param>
        /// <param name="dfecha">Fecha del concepto</param>
        /// <param name="linea">Línea de la cuenta</param>
        /// <returns></returns>
        public cuencli obtenerCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // Exact-key lookup that behaves like the first Find overload: first row parsed, or
            // null when the key does not exist.
            string strSelect = "SELECT * FROM cuencli WHERE icodcli = @icodcli and dfecha = @dfecha and linea = @linea ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                cuencli cuenta = ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                return cuenta;
            }
            else
                return null;
        }
        /// <summary>
        /// Recupera los datos de una cuenta de cliente relacionada con un expediente determinado
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD a utilizar</param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="dfecha">Fecha del concepto</param>
        /// <param name="linea">Línea de la cuenta</param>
        /// <returns></returns>
        public cuencli obtenerCuentaClienteExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            // Finds the row through the expediente it is related to (inumexprelacionado and
            // iyearrelacionado) plus date and line, without checking icodcli.
            string strSelect = "SELECT * FROM cuencli WHERE inumexprelacionado = @inumexp and iyearrelacionado = @iyear and dfecha = @dfecha and linea = @linea ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            lstParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                cuencli cuenta = ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                return cuenta;
            }
            else
                return null;
        }

        /// <summary>
        /// Esto no va el DAO de cuentas, pero necesitamos borrar la cuenta de tipo "DESCUENTO" que se crea al eliminar los descuentos de la
        /// proforma, no aparece en la cabecera y deja un descuadre. No se puede borrar con el borrado general (avisar que faltan líneas) porque 
        /// si se está modificando una proforma, haría saltar el aviso a menos que se pase la cuentaafacturar, que tenemos disponible en el objeto factura
        /// que se usa. Dicho objeto sí se usa en estos puntos de emisión de proforma, por lo que aquí (o en el DAO Proforma, porque no iría en 
        /// CuentasDAO) podría colocarse el borrado
        /// </summary>
        public void eliminarCuentaDescuentoAsociadaAProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            // tipoprof 2 rows keep their document key in the presupuesto columns inumfactpresu,
            // yearfactpresu and codsubpresu; every other tipoprof uses the invoice columns.
            string strDelete;
            if (tipoprof != 2)
                strDelete = "DELETE cuencli WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and stipo='DESCUENTO' and tipoprof = @tipoprof";
            else
                strDelete = "DELETE cuencli WHERE inumfactpresu=@inumfactura and yearfactpresu=@yearfact and codsubpresu=@codsubusu and stipo='DESCUENTO' and tipoprof = @tipoprof";

            // The same parameter names feed either column set, so the caller always passes the
            // document number, year and sub-user in inumfactura, yearfact and codsubusu.
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strDelete, lstParametros);
        }

        /// <summary>
        /// Auxiliar para comprobar si falta por aplicar correctamente un descuento para una proforma a la que se le quitaron sus descuentos
        /// </summary>
        public cuencli obtenerCuentaDescuentoAsociadaAProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            // Chooses the columns the same way as the delete above, so both methods see the same
            // DESCUENTO rows; only the first match is returned.
            string strSelect;
            if (tipoprof != 2)
                strSelect = "SELECT * FROM cuencli WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and stipo='DESCUENTO' and tipoprof = @tipoprof";
            else
                strSelect = "SELECT * FROM cuencli WHERE inumfactpresu=@inumfactura and yearfactpresu=@yearfact and codsubpresu=@codsubusu and stipo='DESCUENTO' and tipoprof = @tipoprof";

            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                cuencli cuenta = ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                return cuenta;
            }
            else
                return null;
        }

        /// <summary>
        /// Obtiene los datos de la cuenta asociado a un cobro
        /// </summary>
        public cuencli obtenerCuentaDeCobro(string instancia, int numEmpresa, int inumfactura, int yearfact, int lineacobro, int codsubusu, string serie, DateTime dfecha, int asiento, bool basiento = true)
        {
            // Two filters share the other conditions: with basiento the accounting entry must
            // equal asiento, and a null asiento counts as 0; without it only rows with an empty or
            // null diario are accepted.
            string strSelect = "";
            var lstParametros = new List<Parametro>();
            if (basiento)
            {
                // ISNULL(asiento,0)=@asiento lets a caller pass 0 to find cobro rows that never
                // got an entry.
                strSelect = @" SELECT  *  FROM cuencli WHERE stipo=@stipo and inumfactura=@sinumfactura and yearfact=@syearfact and lineacobro=@slineacobro and serie=@sserie " +
                    @" and subusu=@scodsubusu and dfecha=@dfecha and ISNULL(asiento,0)=@asiento ";
                lstParametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            }
            else
            {
                // This branch ignores asiento and keeps only rows not yet posted to a diario.
                strSelect = @" select * from cuencli where stipo=@stipo and inumfactura=@sinumfactura and yearfact=@syearfact and lineacobro=@slineacobro and serie=@sserie " +
                    @" and subusu=@scodsubusu and dfecha=@dfecha and ((diario is null) or (diario ='')) ";
            }
            // The type is fixed to COBRO, and the codsubusu argument is compared with the subusu
            // column, not with codsubusu.
            lstParametros.Add(new Parametro(DbType.String, "stipo", "COBRO"));
            lstParametros.Add(new Parametro(DbType.Int32, "sinumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "syearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "slineacobro", lineacobro));
            lstParametros.Add(new Parametro(DbType.String, "sserie", serie));
            lstParametros.Add(new Parametro(DbType.Int32, "scodsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                // More than one matching cobro row is treated as inconsistent data and raised as
                // an exception rather than picking one.
                if (dsCuenta.Rows.Count == 1)
                {
                    return ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                }
                else
                    throw new Exception("Múltiples cuentas asociadas al mismo cobro");
            }
            else
                return null;
        }

        /// <summary>
        /// Obtiene los datos de la cuenta asociado a un impagado
        /// </summary>
        public cuencli obtenerCuentaDeImpagado(string instancia, int numEmpresa, int inumfactura, int yearfact, int lineaimpagado, int codsubusu, string serie, DateTime dfecha, int asiento)
        {
            // Same rules as obtenerCuentaDeCobro with basiento set, but keyed by lineaimpagado;
            // the row type searched is still COBRO.
            string strSelect = @" SELECT  *  FROM cuencli WHERE stipo=@stipo and inumfactura=@sinumfactura and yearfact=@syearfact and lineaimpagado=@slineaimpagado and serie=@sserie " +
                @" and subusu=@scodsubusu and dfecha=@dfecha and ISNULL(asiento,0)=@asiento ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.String, "stipo", "COBRO"));
            lstParametros.Add(new Parametro(DbType.Int32, "sinumfactura", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "syearfact", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "slineaimpagado", lineaimpagado));
            lstParametros.Add(new Parametro(DbType.String, "sserie", serie));
            lstParametros.Add(new Parametro(DbType.Int32, "scodsubusu", codsubusu));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenta.Rows.Count > 0)
            {
                if (dsCuenta.Rows.Count == 1)
                {
                    return ICuenta.parsearFilaCuencli(dsCuenta.Rows[0]);
                }
                else
                    throw new Exception("Múltiples cuentas asociadas al mismo impago");
            }
            else
                return null;
        }


        /// <summary>
        /// comprueba si la proforma tiene el concepto incluido en factura
        /// </summary>
        public bool presupuestoTieneConceptosFacturados(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            // Counts the clase 2 rows of this presupuesto key marked facturado 'S' or
            // presupuestado 'S'; a single such row makes the result true.
            string strSelect = "select count(icodcli) as id from cuencli where inumfactpresu=@inumfactpresu and yearfactpresu=@yearfactpresu and codsubpresu=@codsubpresu and tipoprof=@tipoprof  and ((facturado='S') or (presupuestado='S')) and clasecuenta=2";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfactpresu", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactpresu", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubpresu", codsubusu));
            lstParametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            // COUNT always yields one row, so Rows[0] exists even when nothing matches.
            return Convert.ToInt32(dsCuenta.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Obtiene todos los campos de las cuentas asociadas a una linea de proforma
        /// </summary>
        public DataTable obtenerCuentasLineaProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, int lineacuentas, DateTime fecha)
        {
            // For tipoprof 2 the key is read from the presupuesto columns; the names chosen here
            // are fixed strings, and the values still travel as parameters.
            string campofactura = "inumfactura";
            string campoyear = "yearfact";
            string campocodsubusu = "codsubusu";
            if (tipoprof == 2)
            {
                campofactura = "inumfactpresu";
                campoyear = "yearfactpresu";
                campocodsubusu = "codsubpresu";
            }
            // The parameter names are always the presupuesto ones whichever columns were chosen,
            // and tipoprof, linea and dfecha must also match.
            string strSelect = "SELECT * FROM cuencli WHERE " + campofactura + "=@inumfactpresu AND " + campoyear + "=@yearfactpresu AND " + campocodsubusu + "=@codsubpresu AND tipoprof=@tipoprof AND linea=@lineacuentas and dfecha=@fecha";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "yearfactpresu", yearfact));
            lstParametros.Add(new Parametro(DbType.Int32, "inumfactpresu", inumfactura));
            lstParametros.Add(new Parametro(DbType.Int32, "codsubpresu", codsubusu));
            lstParametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            lstParametros.Add(new Parametro(DbType.Int32, "lineacuentas", lineacuentas));
            // The date is sent as DbType.Date, so only its day part reaches the server.
            lstParametros.Add(new Parametro(DbType.Date, "fecha", fecha));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            return dsCuenta;
        }


        /// <summary>
        /// Obtiene el valor máximo del campo contadorpres que se usa para ordenar las conceptos de la proforma
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public int obtenerMaximoContadorCuentaPresupuestoCliente(string instancia, int numEmpresa, int icodcli)
        {
            // Only clase 2 rows of the client count when looking for the highest contadorpres.
            string strSelect = "select max(contadorpres) as cont FROM cuencli WHERE clasecuenta=2 AND icodcli=@icodcli";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            var iMaximo = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            // Returns the next free counter, not the maximum itself: no clase 2 rows gives 1, and
            // a maximum of 7 gives 8.
            return iMaximo is DBNull ? 1 : Convert.ToInt32(iMaximo) + 1;
        }

        /// <summary>
        /// Comprueba si es una cuenta del kit
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="ilinea"></param>
        /// <param name="dfecha"></param>
        /// <returns></returns>
        public bool esCuentaKit(string instancia, int numEmpresa, int icodcli, int ilinea, DateTime dfecha)
        {
            // A null bhonokit counts as 0, so only rows explicitly flagged with 1 are kit rows.
            string strSelect = "SELECT COUNT(icodcli) AS id FROM cuencli WHERE icodcli=@icodcli AND linea=@ilinea AND dfecha=@dfecha AND isnull(bhonokit,0)=1 ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.Int32, "ilinea", ilinea));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            DataTable dsCuenta = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            return Convert.ToInt32(dsCuenta.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Borra una cuenta de un cliente
        /// </summary>
        public void borrarCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // Same key delete as Delete, but without returning the affected row count.
            string strDelete = "DELETE FROM cuencli WHERE icodcli = @icodcli and dfecha = @dfecha and linea = @linea";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strDelete, lstParametros);
        }

        /// <summary>
        /// Auxiliar para actualizar el lado no maestro de una relación 1:n cuenta-acutación. Formalmente, las actuaciones del cliente que son 
        /// traspasadas a una factura o cobro o impago, y por tanto que han generado una cuenta de cliente de las clases FACTURA - COBRO - IMPAGADO, 
        /// pueden ser referenciadas en segcli por medio de segcli.facturado que recibe la línea de la cuenta que le apunta.
        /// Como en el método de actualizar una cuenta se cambia la linea de la misma, entonces debemos actualizar en simultáneo a facturado.
        /// </summary>
        public void actualizarTablasRelacionadasCuenta(string instancia, int numEmpresa, cuencli cuenta, DateTime old_dfechaconcep, int old_linea)
        {
            // segcli rows point at a cuencli row through fechacuentas and the linea stored in
            // segcli.facturado, so after Update moves a row those pointers are rewritten from the
            // old pair to the new one.
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            string strUpdate;
            var lstParams = new List<Parametro>();
            lstParams.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
            lstParams.Add(new Parametro(DbType.Int32, "old_linea", old_linea));
            lstParams.Add(new Parametro(DbType.Int32, "linea", cuenta.linea));
            lstParams.Add(new Parametro(DbType.DateTime, "fechaconcept", cuenta.dfecha));
            lstParams.Add(new Parametro(DbType.DateTime, "olddfechaconcep", old_dfechaconcep));

            strUpdate = "UPDATE segcli SET fechacuentas=@fechaconcept, facturado=@linea where isnull(facturado,0)=@old_linea and icodcli=@icodcli and fechacuentas=@olddfechaconcep";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexionEmpresa, strUpdate, lstParams);
        }

        #endregion

        #region Obtener Datos

        /// <summary>
        /// Crea una expresión en consulta para determinar el tipo de línea de la cuenta del cliente, en función de los campos auxiliares existentes en la tabla cuencli
        /// </summary>
        /// <param name="alias">Alias de la tabla</param>
        /// <returns>(case when...) as stipo</returns>
        public static string ConsultaCampoTipoCuenta(string alias = "C", string nombre = "stipo") //con [] no funciona para comparar con valores null
        {
            // Branches of the CASE are tried top to bottom and the first true one wins:
            // bhonoproducto=1 gives 'tipocuenta_producto', bhonodcto=1 DESCUENTO, honogasto=1
            // GASTO, bhonoarticulo=1 the config persoart text or ARTICULO, stipo HONORARIO
            // persohono or HONORARIO, stipo GASTO persogast or SUPLIDO, stipo PROVISION persoprov
            // or PROVISION in upper case, with ' RECIBIDA' added when configvisualizacion has
            // vertiposprov with valor 1. PROVISION rows stop there, so the next branch only labels
            // VARIOS rows with isubtipo 2, adding ' SOLICITADA'. Anything else keeps stipo.
            return string.Format(@"	CASE WHEN {0}.bhonoproducto=1 THEN 'tipocuenta_producto' WHEN {1}.bhonodcto=1 THEN '{2}' 
					WHEN {3}.honogasto=1 THEN '{4}' 
					WHEN {5}.bhonoarticulo=1 THEN (SELECT isnull(NULLIF(persoart,''), '{6}')FROM config)  
					WHEN {7}.stipo='{8}' THEN (SELECT isnull(NULLIF(persohono,''), '{9}')  FROM config)  
					WHEN {10}.stipo='{11}' THEN (SELECT isnull(NULLIF(persogast,''), '{12}') FROM config) 
					WHEN ({13}.stipo='{14}') THEN  UPPER((SELECT isnull(NULLIF(persoprov,''), '{15}') FROM config) +
					CASE (SELECT count(id) FROM configvisualizacion where nombre='vertiposprov' AND valor=1) 
					WHEN 1 THEN ' {16}' ELSE '' END) WHEN ({17}.stipo='{18}' OR {19}.stipo='{20}') AND ({21}.isubtipo={22}) AND 
					((SELECT count(id) FROM configvisualizacion where nombre='vertiposprov' AND valor=1)=1) 
					THEN UPPER((SELECT isnull(persoprov, '{23}') FROM config) + ' {24}') ELSE {25}.stipo END as {26}",
                     alias, alias, nameof(EnumCuentaTipo.DESCUENTO), alias, nameof(EnumCuentaTipo.GASTO), alias, nameof(EnumCuentaTipo.ARTICULO),
                     alias, nameof(EnumCuentaTipo.HONORARIO), nameof(EnumCuentaTipo.HONORARIO), alias, nameof(EnumCuentaTipo.GASTO),
                     nameof(EnumCuentaTipo.SUPLIDO), alias, nameof(EnumCuentaTipo.PROVISION), nameof(EnumCuentaTipo.PROVISION), nameof(EnumCuentaTipo.RECIBIDA),
                     alias, nameof(EnumCuentaTipo.PROVISION), alias, nameof(EnumCuentaTipo.VARIOS), alias, 2, nameof(EnumCuentaTipo.PROVISION),
                     nameof(StipoCtaProvision.SOLICITADA), alias, nombre);
        }

        /// <summary>
        /// Obtiene una consulta con las cuentas de cliente asociadas a facturas o por no incluidas aún en factura de un determinado cliente. No filtra, los obtiene todos.
        /// Una cuenta, para traspasarse a factura, debe estar sin referenciar por factura (inumfactura IS NULL), y debe tener:
		/// - Campo "clasecuenta" con valor 0 o 1, pues aunque este campo no se recibiera al crear una factura (clase 2) si que se consigna como valor 1 siempre
		/// - Campo "facturar" != 0, o bien ser tipo "HONORARIO" o "ARTICULO", o "proveedor" empezar por 'P'.
        /// Estas son las condiciones para poder traspasar una cuenta en factura (sdocfiscal). De todos modos, para traspasar a factura se han de aplicar
		/// también otros criterios de usuario, así que, como los recoge el servicio, esta consulta sola nos valdría para traer cuentas candidatas. 
        /// </summary>
        /// <param name="traspasadas">null=sin uniones con proformas; false=se une con la proforma de la cuenta; true=además se une con la proforma traspasada a la factura</param>
        private string GetConsultaCuentas(bool selectAsterisco, bool sTipoFinal = false, bool esSaldos = false, bool? traspasadas = false)
        {
            // Returns only SELECT and FROM; callers add the WHERE. Any value of traspasadas joins
            // proforma P by invoice key and tipoprof, which the P.inumfacturada filter in
            // ObtenerListaCuentas needs. True also joins P2, the proforma whose facturada key
            // equals this row's invoice and serie, and appends four proforma columns at the end,
            // mirrored by GetConsultaCuentasProformas under the same flag. With sTipoFinal the
            // first column is the ConsultaCampoTipoCuenta CASE, and the nombre argument carries
            // the trailing comma. adjuntos counts cliadjun rows with origen 1 for the same client,
            // line and date.
            return  
                " SELECT "
                + string.Format("{0}", sTipoFinal ? ConsultaCampoTipoCuenta("C", " tipoFinal,") : " null as tipoFinal, ")
                + "(SELECT COUNT(*) FROM cliadjun adj WHERE c.icodcli = adj.icodcli AND c.linea = adj.lineaorigen and c.dfecha = adj.fechaorigen and adj.origen = 1) AS adjuntos, "
                + Environment.NewLine
                + " C.icodcli, C.linea, C.dfecha, C.stipo, S.nombre as USUARIO, "
                + Environment.NewLine
                + " C.sdescripcion, C.fentradas, C.fsalidas, C.facturado, C.facturar, "
                + Environment.NewLine
                + " C.fsalidaseuro, C.fentradaseuro, C.unidades, C.fpreciounitario, "
                + Environment.NewLine
                + " C. serie, C.inumfactura, C.yearfact,C.tipoprof, C.cuenrealizada, C.calculo, "
                + Environment.NewLine
                + " C.fcambio, C.honogasto,C.bhonoarticulo,C.bhonoproducto,C.bhonodcto,C.dctolinea,C.irpf,C.iva, C.ctaiva, C.poriva, C.ctairpf, "
                + Environment.NewLine
                + " C.inumfactpresu, C.yearfactpresu, C.codsubpresu,C.clasecuenta,C.tipounidad , CL.codigo, CL.snombrecli, CL.sdomiciliocli,CL.scodpostalcli,CL.snifcli, C.inumexprelacionado, C.iyearrelacionado "
                + Environment.NewLine
                + ", case when C.icodcli is not null then CL.snombrecli else E.descripcion end as descripcion_exp_cli "
                + Environment.NewLine
                + ", null as estadodoc , C.referencia, C.isubtipo, C.subusu "
                + Environment.NewLine
                + ",C.icodcliFR,C.icodprovFR,C.ctagastoFR,C.ctaivasopFR,C.ctairpfFR,C.generarFRProv,C.documentoFR,C.idFactRec,C.generarAsientoSupProv,C.formaPagoProv,C.ctaCajaProv,C.tipoPrevPain,C.fechaPrevPain,C.lineaPrevPain "
                + Environment.NewLine
                + ", C.ctaprovsupl, C.asiento, C.yearconta, C.diario, C.contpar1, C.contpar2, C.ctaservart, C.codsubusu, C.notas "
                + Environment.NewLine
                + ",C.idartstock,C.idalmacen,C.lote,C.bselloteauto "
                + Environment.NewLine
                + (traspasadas.HasValue && traspasadas.Value ? @",P2.inumfactura as numproforma, P2.yearfact as yearproforma, P2.tipoprof as tipoproforma, P2.codsubusu as subusuproforma " : "")
                + " FROM   cuencli C "
                + Environment.NewLine
                + "  left join subusu S on C.subusu = S.icodsubusu "
                + Environment.NewLine
                + "  left join clientes CL on C.icodcli is not null and C.icodcli = CL.icodcli "
                + Environment.NewLine
                + "  left join expedien E on C.inumexprelacionado is not null and E.inumexp = C.inumexprelacionado and E.iyear = C.iyearrelacionado "
                + Environment.NewLine
                + (traspasadas.HasValue ? " left join proforma P on C.inumfactura = P.inumfactura AND C.yearfact = P.yearfact AND C.codsubusu = P.codsubusu AND C.tipoprof = P.tipoprof " : "")
                + (traspasadas.HasValue && traspasadas.Value ? " left join proforma P2 on C.inumfactura = P2.inumfacturada AND C.yearfact = P2.yearfacturada AND C.codsubusu = P2.codsubusufacturada AND C.serie = P2.seriefacturada " : "")
                ;
        }


        /// <summary>
        /// Lays prevcobros rows out in the column order of GetConsultaCuentas so they can follow it
        /// after UNION ALL: stipo and tipoFinal are 'COBRO', linea is -1, clasecuenta is 1, total
        /// goes to fentradaseuro, baseimp to fpreciounitario, subusu comes from codsubusu while
        /// codsubusu comes from subusufact, and every column prevcobros lacks is null or 0. The
        /// text ends at the select list.
        /// </summary>
        private readonly string CAMPOS_PREVCOBROS_AS_CUENTAS = "Select 'COBRO' as tipofinal,null as adjuntos, p.inumexp as icodcli, -1 as linea, p.fecha, 'COBRO' as stipo, S.nombre as USUARIO,p.concepto as sdescripcion, null as fentradas,null as fsalidas,null as facturado, facturar,null as fsalidaseuro, p.total as fentradaseuro"
                                                              +Environment.NewLine
                                                              +",unidades, baseimp as fpreciounitario,null as serie, p.inumfactura, p.yearfact,P.tipoprof,null as cuenrealizada,null as calculo,null as fcambio,null as honogasto,null as bhonoarticulo,"
                                                              +Environment.NewLine
                                                              +"null as bhonoproducto,null as bhonodcto,null as dctolinea,p.irpf,p.iva, p.ctaiva, p.poriva, p.ctairpf,null as inumfactpresu,null as yearfactpresu,null as codsubpresu,1 as clasecuenta,null as tipounidad,"
                                                              +Environment.NewLine
                                                              +"CL.codigo, CL.snombrecli, CL.sdomiciliocli,CL.scodpostalcli,CL.snifcli, p.inumexprelacionado, p.iyearrelacionado,"
                                                              +Environment.NewLine
                                                              +"case when p.inumexp is not null then CL.snombrecli else E.descripcion end as descripcion_exp_cli, null as estadodoc, referencia, null as isubtipo, P.codsubusu as subusu "
                                                              +Environment.NewLine
                                                              +",null as icodcliFR, null as icodprovFR, null as ctagastoFR, null as ctaivasopFR, null as ctairpfFR, 0 as generarFRProv, null as documentoFR, null as idFactRec, 0 as generarAsientoSupProv,null as formaPagoProv,null as ctaCajaProv "
                                                              +Environment.NewLine
                                                              +",null as tipoPrevPain,null as fechaPrevPain,null as lineaPrevPain "
                                                              +Environment.NewLine
                                                              +", null as ctaprovsupl, null as asiento, null as yearconta, null as diario, null as contpar1, null as contpar2, null as ctaservart, P.subusufact as codsubusu, P.notas "
                                                              +Environment.NewLine
                                                              +",null as idartstock,null as idalmacen,null as lote,0 as bselloteauto "
                                                              ;

        /// <summary>
        /// With ignorarTraspasadas true it adds the same four P2 columns and P2 join that
        /// GetConsultaCuentas adds for traspasadas true, so both halves of ObtenerListaCuentas stay
        /// the same width. The flag adds columns but excludes no rows here.
        /// </summary>
        private string GetConsultaCuentasProformas(bool? ignorarTraspasadas = default(bool?))
        {
            
            // Only rows with tipoprof of at least 1 that are marked impagado or cobrado are kept,
            // and the text ends inside that WHERE, so callers continue it with ' AND '.
            return this.CAMPOS_PREVCOBROS_AS_CUENTAS
                + ((ignorarTraspasadas.HasValue && ignorarTraspasadas.Value) ? ",P2.inumfactura as numproforma, P2.yearfact as  yearproforma, P2.tipoprof as tipoproforma, P2.codsubusu as subusuproforma " + Environment.NewLine : "")
                + " from prevcobros P "
                + "left join subusu S  on P.codsubusu = s.icodsubusu "
                + "left join clientes CL on P.inumexp is not null and P.inumexp = CL.icodcli "
                + "left join expedien E on p.inumexprelacionado is not null and E.inumexp = p.inumexprelacionado and E.iyear = p.iyearrelacionado "
                + ((ignorarTraspasadas.HasValue && ignorarTraspasadas.Value) ? " left join proforma P2 on P.inumfactura = P2.inumfacturada AND P.yearfact = P2.yearfacturada AND P.codsubusu = P2.codsubusufacturada AND P.serie = P2.seriefacturada " : "")
                + " where isnull(p.tipoprof,0) >= 1 and ((isnull(p.impagado,0)=1) or (isnull(p.cobrado,0)=1)) "
                ;
        }

        /// <summary>
        /// Obtiene los datos de las cuentas internas por si ya se han prefacturado por haberse pasado a facturar una cuenta asociada a la 
        /// actuación de cliente que originó la cuenta interna.
        /// </summary>
        private string GetConsultaCuentasSegCliDer()
        {
            // Lays segclider rows with facturar=1 out in the cuencli column order: linea falls
            // back to lineaexp and the date to dfechaactexp when null, stipo is always 'HONORARIO'
            // and USUARIO the literal 'DESPACHO', fimporte becomes fsalidaseuro, idarticulo
            // becomes idartstock, and tipoFinal is 'ARTICULO' for bhonoarticulo 1, otherwise
            // persohono from config or HONORARIO when that is null. No invoice columns are filled,
            // and the text ends inside its WHERE.
            var str = "Select  case bhonoarticulo when 1 then 'ARTICULO' else (SELECT isnull(persohono, 'HONORARIO')  FROM config) end as tipoFinal, null as adjuntos,"
                    + "scd.icodcli,isnull(linea,lineaexp) as linea, isnull(scd.dfechaact,scd.dfechaactexp) as fecha,'HONORARIO' as stipo, 'DESPACHO' as USUARIO,scd.descripcion as sdescripcion, null as fentradas,null as fsalidas,null as facturado, scd.facturar,"
                    + "scd.fimporte as fsalidaseuro, null as fentradaseuro, scd.unidades, scd.preciounidad as fpreciounitario,null as serie, null as inumfactura, null as yearfact,null as tipoprof,null as cuenrealizada,null as calculo,null as fcambio,null as honogasto,scd.bhonoarticulo as bhonoarticulo,null as bhonoproducto,null as bhonodcto,scd.dcto as dctolinea,null as irpf,null as iva, scd.ctaiva, null as poriva, scd.ctairpf,null as inumfactpresu,null as yearfactpresu,null as codsubpresu,0 as clasecuenta,scd.tipounidad as tipounidad,CL.codigo, CL.snombrecli, CL.sdomiciliocli,CL.scodpostalcli,CL.snifcli, scd.inumexp as inumexprelacionado, scd.iyear as iyearrelacionado,"
                    + "case when SCD.icodcli is not null then CL.snombrecli else E.descripcion end as descripcion_exp_cli"
                    + ", null as estadodoc, null as referencia, null as isubtipo, 0 as subusu "
                    + ",null as icodcliFR, null as icodprovFR, null as ctagastoFR, null as ctaivasopFR, null as ctairpfFR, 0 as generarFRProv, null as documentoFR, null as idFactRec, 0 as generarAsientoSupProv,null as formaPagoProv,null as ctaCajaProv "
                    + ",null as tipoPrevPain,null as fechaPrevPain,null as lineaPrevPain "
                    + ", null as ctaprovsupl, null as asiento, null as yearconta, null as diario, null as contpar1, null as contpar2, null as ctaservart, null as codsubusu, scd.notas "
                    + ",scd.idarticulo as idartstock,scd.idalmacen,scd.lote,scd.bselloteauto "
                    + "from segclider scd "
                    + "left join clientes CL on SCD.icodcli is not null and SCD.icodcli = CL.icodcli "
                    + "left join expedien E on SCD.inumexp is not null and E.inumexp = SCD.inumexp and E.iyear = SCD.iyear " +
                    " where SCD.facturar=1 "
                    ;
            return str;
        }


        /// <summary>
        /// Obtiene un dataTable con las cuentas del cliente filtradas por los parámetros indicados. Si una cuenta es de una clase distinta a la de los filtros (salvo en clases de factura o cobro)
        /// Esta función se encarga de dividir la consulta en caso de que sea necesario (por segcli_der, etc...)
        /// </summary>
        private DataTable AuxObtenerListaCuentas(string instancia, int numEmpresa, int? icodcli, ClaseCuenta? claseCuenta, string filtroAdicional,
            bool selectAsterisco, bool tiposFinales = false, string filtroAdicionalSegclider = "")
        {
            // separador begins as WHERE and switches to AND once a condition is added, so each
            // condition needs no knowledge of the ones before it.
            var separador = " WHERE ";
            var parametros  = new List<Parametro>();
            // traspasadas false joins proforma P but adds no P2 columns, so the width matches the
            // segclider half added below.
            var str = GetConsultaCuentas(selectAsterisco, tiposFinales, false, false);
            if (icodcli.HasValue)
            {
                str += separador + " C.icodcli = @icodcli ";
                separador = " AND ";
                parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            }
            if (claseCuenta.HasValue)
            {
                // With claseCuenta OFICIAL, DESCUENTO rows without clasecuenta or tipoprof and
                // COBRO rows without clasecuenta are accepted as well. With any other class,
                // DESCUENTO rows whose tipoprof equals the class number are accepted. The enum's
                // value is bound as @clasecuenta in both cases.
                str += separador + " (C.clasecuenta = @clasecuenta OR " + (((ClaseCuenta)claseCuenta) == ClaseCuenta.OFICIAL
                    ? "(C.clasecuenta IS NULL AND C.tipoprof IS NULL AND C.stipo LIKE 'DESCUENTO') OR (C.clasecuenta IS NULL AND C.stipo LIKE 'COBRO')" : "(C.tipoprof = @clasecuenta AND C.stipo LIKE 'DESCUENTO')") + ") ";

                separador = " AND ";
                parametros.Add(new Parametro(DbType.Int32, "clasecuenta", claseCuenta));
            }
            // filtroAdicional is inserted as raw SQL inside parentheses, so it must use the C
            // alias and may not use parameters, because none are added for it.
            if (!string.IsNullOrEmpty(filtroAdicional))
            {
                str += separador + " (" + filtroAdicional + ") ";
                separador = " AND ";
            }
            // From here on, text belongs to the segclider half, which already ends inside its own
            // WHERE SCD.facturar=1.
            str += " UNION ALL " + this.GetConsultaCuentasSegCliDer();
            if (icodcli.HasValue)
            {
                // The client filter is repeated for the segclider rows under alias SCD, bound
                // again as a second parameter called icodcli2.
                str += separador + " SCD.icodcli = @icodcli2 ";
                separador = " AND ";
                parametros.Add(new Parametro(DbType.Int32, "icodcli2", icodcli));
            }

            // filtroAdicionalSegclider is raw SQL on the SCD alias and is appended with the
            // separator the earlier steps left behind.
            if (!string.IsNullOrEmpty(filtroAdicionalSegclider) && !string.IsNullOrEmpty(separador)) str += separador + filtroAdicionalSegclider;
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), str, parametros);
        }

        /// <summary>
        /// Obtiene un datatable con todas las cuentas de cliente filtradas por los parámetros dados
        /// </summary>
        /// <param name="cod">Código de expediente o cliente, en caso de -1 no aplicará este filtro</param>
        /// <param name="anho">Año de expediente, en caso de -1 solo se filtrara por código de cliente</param>
        /// <param name="condiciones">Filtros adicionales, los cuales se unan con un OR</param>
        /// <returns>Todas las cuentas de cliente filtradas por los parámetros dados</returns>
        public DataTable ObtenerListaCuentas(string instancia, int numEmpresa, int cod = -1, int anho = -1, List<SqlFilter> condiciones = null, bool selectAsterisco = true, bool tiposFinales = false, bool? facturadas = default(bool?), bool ignorarTraspasadas = false)
        {
            // The cuencli and prevcobros halves get their client or expediente restriction through
            // separate texts, wherecuentas and wherepreventa, but share one parameter list;
            // condiciones, facturadas and ignorarTraspasadas restrict only the cuencli half.
            var parametros = new List<Parametro>();
            // The bool converts to a bool? that always has a value, so proforma P is joined in
            // every call, and P2 with its extra columns only when ignorarTraspasadas is true.
            string consulta = GetConsultaCuentas(selectAsterisco, tiposFinales, false, ignorarTraspasadas);
            string wherecuentas = "";
            string wherepreventa = "";

            //Añadimos posibles restricciones
            if (cod > 0)
            {
                // Both cod and anho positive select an expediente through inumexprelacionado and
                // iyearrelacionado; cod alone selects a client; the -1 defaults skip both. The two
                // texts differ only in alias, C or p, and share the same parameters.
                if (anho > 0)
                {
                    wherecuentas += "C.inumexprelacionado=@inumexp AND C.iyearrelacionado=@iyear";
                    wherepreventa += "p.inumexprelacionado=@inumexp AND p.iyearrelacionado=@iyear";
                    parametros.Add(new Parametro(DbType.Int32, "inumexp", cod));
                    parametros.Add(new Parametro(DbType.Int32, "iyear", anho));
                }
                else
                {
                    wherecuentas += "C.icodcli=@icodcli";
                    wherepreventa += "p.inumexp=@icodcli";
                    parametros.Add(new Parametro(DbType.Int32, "icodcli", cod));
                }
            }
            // With no client or expediente, '1=1' keeps both WHERE clauses well formed, since the
            // prevcobros half is later continued with ' AND '.
            if (string.IsNullOrEmpty(wherecuentas))
            {
                wherecuentas = "1=1";
                wherepreventa = "1=1";
            }
            // Filter texts gathered here are OR-ed together, and that group is AND-ed with the
            // client or expediente restriction, so a row has to satisfy at least one filter.
            List<string> sFiltros = new List<string>();
            if (condiciones?.Count > 0)
            {
                int idx = 0;
                // idx is shared by all filters, so a suffix never repeats in one query.
                foreach (SqlFilter f in condiciones)
                {
                    string where = f.CreateWhere();
                    // When a parameter name is already in use, it is renamed with an _idx suffix,
                    // and every @name in that filter's text is replaced. For example, a
                    // second filter using @fecha becomes @fecha_1 when idx is 1. idx grows per
                    // parameter, not per filter.
                    f.CreateParams().ForEach(p =>
                    {
                        //Necesitamos cambiar el nombre del parámetro para que sea unívoco
                        if (parametros.Count(x => x.nombre == p.nombre) > 0)
                        {
                            var nombreParametro = $"{p.nombre}_{idx}";
                            where = where.Replace("@" + p.nombre, "@" + nombreParametro);
                            p.nombre = nombreParametro;
                        }

                        sFiltros.Add($"({where})");
                        parametros.Add(p);
                        idx++;
                    });
                }
            }

            // With no filters only wherecuentas remains. Example: a client 12 with two filters A
            // and B gives WHERE C.icodcli=@icodcli AND ((A) OR (B)).
            consulta += string.Format(" WHERE {0} {1}", wherecuentas, (sFiltros?.Count > 0 ? $" AND ({string.Join(" OR ", sFiltros)})" : ""));

            // facturadas true keeps non-proforma rows marked facturado 'S', or COBRO and DESCUENTO
            // rows that carry an invoice number; false keeps rows not marked 'S', including a null
            // facturado, and rows with a positive tipoprof; null adds no condition.
            if (facturadas.HasValue)
                consulta += " AND " + (facturadas.Value ? $"(ISNULL(C.tipoprof,0) = 0 AND (C.facturado = 'S' OR (C.inumfactura IS NOT NULL AND (C.stipo = '{nameof(EnumCuentaTipo.COBRO)}' or C.stipo = '{nameof(EnumCuentaTipo.DESCUENTO)}')))) "
                                                         : "(C.facturado IS NULL OR C.facturado <> 'S' OR ISNULL(C.tipoprof,0) > 0)");

            // Rows whose proforma P was already invoiced are dropped; rows with no proforma get
            // nulls from the left join, which ISNULL turns into 0, so they stay.
            if (ignorarTraspasadas) consulta += " AND (ISNULL(P.inumfacturada,0) <= 0 AND ISNULL(P.yearfacturada,0) <= 0)";

            // The prevcobros half is built with the same flag so its optional P2 columns line up
            // with the cuencli half.
            consulta += " UNION ALL " + GetConsultaCuentasProformas(ignorarTraspasadas);
            // wherepreventa continues the prevcobros WHERE; neither the condiciones filters nor
            // the facturadas test reach these rows.
            consulta += string.Format(" AND {0}", wherepreventa);


            // @icodcli or @inumexp and @iyear appear in both halves but are bound once, which the
            // server allows because a parameter can be referenced several times.
            DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);


            return ds; ;
        }

        /// <summary>
        /// Obtiene un DataTable con las cuentas de cliente, con posibilidad de filtrar por opciones distintas
        /// </summary>
        /// <returns></returns>
        public DataTable ObtenerListaCuentasCliente(string instancia, int numEmpresa, int? icodcli, ClaseCuenta? claseCuenta,
            int? filtroUsuario, string filtroAdicional)
        {
            //Utilizamos la función auxiliar para construir un where AND
            var patronFiltroUsuario = "({0})";
            // sFiltro stays null only when neither filter is given, which makes
            // AuxObtenerListaCuentas add nothing; otherwise it starts empty so the pieces can be
            // appended. Example: filtroUsuario 4 and filtroAdicional x give ( subusu = 4 AND x).
            string sFiltro = ((filtroUsuario == null) && string.IsNullOrEmpty(filtroAdicional)) ? null : "";

            // The user filter is written as a number in the text and compares the unprefixed
            // subusu column.
            if (filtroUsuario != null) sFiltro += " subusu = " + filtroUsuario;
            // The length test leaves out the AND when no user filter came first.
            if (!string.IsNullOrEmpty(filtroAdicional))
                sFiltro += (sFiltro.Length > 0 ? " AND " : "") + filtroAdicional;

            // The wrapped text becomes filtroAdicional for the cuencli half only; the segclider
            // half is restricted by icodcli alone.
            return AuxObtenerListaCuentas(instancia, numEmpresa, icodcli, claseCuenta,
                sFiltro == null ? null : string.Format(patronFiltroUsuario, sFiltro), false);
        }

        /// <summary>
        /// Devuelve los datos de las cuentas relacionadas con un expediente en concreto, filtradas por los criterios proporcionados
        /// </summary>
        public DataTable ObtenerListaCuentasExpediente(string instancia, int numEmpresa, int inumexp, int iyear, ClaseCuenta? claseCuenta,
            int? filtroUsuario)
        {
            // No client is passed, so only the raw condition restricts the cuencli half: COBRO
            // rows are excluded, the expediente numbers are written into the text as integers, and
            // the sub-user filter is added only when given.
            return AuxObtenerListaCuentas(instancia, numEmpresa, null, claseCuenta,
                "C.stipo not like 'COBRO' AND inumexprelacionado = " + inumexp + " and iyearrelacionado = " + iyear + " " +
                (filtroUsuario == null ? null : " AND subusu = " + filtroUsuario + " "), false);
        }

        /// <summary>
        /// Obtiene un DataTable con las cuentas de cliente que cumplan los criterios proporcionados de clase que no se hayan traspasado ya a facturas
        /// </summary>
        public DataTable ObtenerCuentasPendientesFacturar(string instancia, int numEmpresa, int? icodcli,
            ClaseCuenta? claseCuenta, string filtroAdicional = null, int? inumexp = null,
            int? iyear = null, bool incluirvarios = true)
        {
            // Forwards to the overload below, placing inumexp and iyear before claseCuenta as that
            // overload expects.
            return ObtenerCuentasPendientesFacturar(instancia, numEmpresa, icodcli, inumexp, iyear, claseCuenta, filtroAdicional, incluirvarios);
        }


        /// <summary>
        /// Obtiene un DataTable con las cuentas de cliente que cumplan los criterios proporcionados de clase que no se hayan traspasado ya a facturas
        /// </summary>
        public DataTable ObtenerCuentasPendientesFacturar(string instancia, int numEmpresa, int? icodcli, int? inumexp = null,
            int? iyear = null, ClaseCuenta? claseCuenta = ClaseCuenta.COBRO_DESCUENTO, string filtroAdicional = null, bool incluirvarios = true)
        {
        
            // A pending row has no invoice or proforma key, an empty or null facturado, and is
            // neither COBRO nor DESCUENTO; the same test is used when undoing invoices, which
            // clears these fields.
            var filtroFacturado = "C.inumfactura IS NULL AND C.yearfact IS NULL AND C.tipoprof IS NULL AND (C.facturado LIKE '' OR C.facturado IS NULL) AND C.stipo NOT LIKE 'COBRO' AND C.stipo NOT LIKE 'DESCUENTO' ";
            // With incluirvarios false, VARIOS rows are excluded as well.
            if (!incluirvarios)
                filtroFacturado = $" C.stipo NOT LIKE 'VARIOS' AND " + filtroFacturado;

            var filtroSQLSegcliDer = "";
            
            // A nullable compared with > 0 is false when null, so the expediente restriction
            // applies only when both values are given and positive. It goes to the cuencli half
            // under C and to the segclider half under SCD.
            if (inumexp > 0 && iyear > 0)
            {
                filtroFacturado = $" C.inumexprelacionado = {inumexp} AND C.iyearrelacionado = {iyear} AND " + filtroFacturado;
                filtroSQLSegcliDer = $" SCD.inumexp = {inumexp} AND SCD.iyear = {iyear}";
            }

            // The caller's filter is AND-ed with the pending test, each wrapped in parentheses so
            // OR inside either keeps its meaning.
            if (!string.IsNullOrWhiteSpace(filtroAdicional)) filtroFacturado = string.Join(" AND ", new[] { $"({filtroFacturado})", $"({filtroAdicional})" });
            // The last flags ask for the tipoFinal CASE column and pass the segclider expediente
            // filter, which the segclider half appends after its own WHERE.
            return AuxObtenerListaCuentas(instancia, numEmpresa, icodcli, claseCuenta, filtroFacturado, true, true, filtroSQLSegcliDer);
        }

        public int obtenerContadorpres(string instancia, int numEmpresa, int icodcli, ClaseCuenta clase)
        {
            // Unlike obtenerMaximoContadorCuentaPresupuestoCliente, the class is chosen by the
            // caller and the highest counter itself is returned, not the next one.
            var strSelect = "SELECT MAX(contadorpres) from cuencli WHERE icodcli = @icodcli and clasecuenta = @clasecuenta ";

            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.Int32, "clasecuenta", (int)clase));
            var contadorpres = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            // A class with no rows gives 0 whether the helper returns DBNull or null; otherwise
            // the scalar is unboxed straight to int.
            if (contadorpres is DBNull || contadorpres == null) return 0;
            else return (int)contadorpres;
        }

        public void AsociarActuacionClienteACuentaOtroCliente(string instancia, int numEmpresa, int icodcli_segcli , DateTime dfechaact_segcli
            , int linea_segcli , int icodcli_cuencli , DateTime dfecha_cuencli , int linea_cuencli )
        {
            // Stores a link between a segcli row and a cuencli row; the two client codes are
            // separate columns, so each side can belong to a different client. No duplicate check
            // is made before inserting.
            var strInsert = @"INSERT INTO segcli_cuencli (icodcli_segcli, dfechaact_segcli, linea_segcli, icodcli_cuencli, dfecha_cuencli, linea_cuencli) VALUES (@icodcli_segcli, @dfechaact_segcli, @linea_segcli, @icodcli_cuencli, @dfecha_cuencli, @linea_cuencli)";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli_segcli", icodcli_segcli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfechaact_segcli", dfechaact_segcli));
            lstParametros.Add(new Parametro(DbType.Int32, "linea_segcli", linea_segcli));
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli_cuencli", icodcli_cuencli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha_cuencli", dfecha_cuencli));
            lstParametros.Add(new Parametro(DbType.Int32, "linea_cuencli", linea_cuencli));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),strInsert, lstParametros);
        }

        public bool EsCuencliRelSegcli(string instancia, int numEmpresa, int icodcli_cuencli, DateTime dfecha_cuencli, int linea_cuencli)
        {
            // Counts the link rows that point at this cuencli key; any count above zero means the
            // row came through a segcli link.
            var strSelect = "SELECT COUNT(id) AS numreg FROM segcli_cuencli WHERE icodcli_cuencli = @icodclicuencli AND dfecha_cuencli = @dfechacuencli AND linea_cuencli = @lineacuencli";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodclicuencli", icodcli_cuencli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfechacuencli", dfecha_cuencli));
            lstParametros.Add(new Parametro(DbType.Int32, "lineacuencli", linea_cuencli));
            var ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            // COUNT always returns one row, so numreg can be read without checking the row count.
            return Convert.ToInt32(ds.Rows[0]["numreg"]) > 0;
        }

        /// <summary>
        /// Es una función auxiliar para borrar la información de las columnas origenfact, numfactura yearfact, serie, subusufact
        /// de la actuación cliente (segcli) correspondiente a la cuenta recibida. Esta actuación pudo haber sido aprovechada en la factura
        /// para crear la cuenta, por ejemplo importando un concepto de honorarios del abogado y ya traspasar la cuenta directamente, sin crear
        /// una actuación de cliente que absorbiera esa cuenta.
        /// </summary>
        public void SegcliCuencli_ActuDatosFactEnSegcli(string instancia, int numEmpresa, int icodcli_cuencli, DateTime dfecha_cuencli, int linea_cuencli)
        {
            // Finds the segcli row linked to this cuencli key; when several links exist only the
            // first row is used.
            var strSelect = "SELECT icodcli_segcli, dfechaact_segcli, linea_segcli FROM segcli_cuencli WHERE icodcli_cuencli = @icodclicuencli AND dfecha_cuencli = @dfechacuencli AND linea_cuencli = @lineacuencli";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodclicuencli", icodcli_cuencli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfechacuencli", dfecha_cuencli));
            lstParametros.Add(new Parametro(DbType.Int32, "lineacuencli", linea_cuencli));
            DataTable dsCuenca = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            if (dsCuenca.Rows.Count > 0)
            {
                // The SQL text variable is reused for the UPDATE that clears origenfact,
                // numfactura, yearfact, serie and subusufact on the linked segcli row; with no
                // link nothing is written.
                strSelect = "UPDATE segcli SET origenfact = null, numfactura = null, yearfact = null, serie = null, subusufact = null WHERE icodcli = @icodcliseg AND dfechaact = @dfechaseg AND linea = @lineaseg";
                lstParametros.Clear();
                lstParametros.Add(new Parametro(DbType.Int32, "icodcliseg", Convert.ToInt32(dsCuenca.Rows[0]["icodcli_segcli"])));
                lstParametros.Add(new Parametro(DbType.DateTime, "dfechaseg", Convert.ToDateTime(dsCuenca.Rows[0]["dfechaact_segcli"])));
                lstParametros.Add(new Parametro(DbType.Int32, "lineaseg", Convert.ToInt32(dsCuenca.Rows[0]["linea_segcli"])));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            }
        }

        /// <summary>
        /// Crea la relación entre una actuación de expediente y una cuenta de cliente en segexp_cuencli
        /// </summary>
        /// <param name="cuenta">Cuenta de cliente</param>
        /// <param name="segExp">Actuación de expediente</param>
        public void VincularSegExpCuenCli(string instancia, int numEmpresa, cuencli cuenta, segexp segExp)
        {
            // Inserts the link using cuenta's current key, so it has to run after Create or Update
            // has settled linea; a later line change does not update this table.
            var strInsert = " insert into segexp_cuencli ( inumexp_segexp, iyear_segexp, linea_segexp, dfechaact_segexp,  icodcli_cuencli, dfecha_cuencli, linea_cuencli)"
                + "  VALUES  (@inumexp_segexp, @iyear_segexp, @linea_segexp, @dfecha_segexp,   @icodcli_cuencli, @dfecha_cuencli, @linea_cuencli)";

            // The segexp date comes from segExp.dfechaact, and the cuencli side from the cuenta
            // key fields.
            var parameters = new List<Parametro>
            {
                new Parametro(DbType.Int32, "inumexp_segexp", segExp.inumexp),
                new Parametro(DbType.Int32, "iyear_segexp", segExp.iyear),
                new Parametro(DbType.Int32, "linea_segexp", segExp.linea),
                new Parametro(DbType.DateTime, "dfecha_segexp", segExp.dfechaact),

                new Parametro(DbType.Int32, "icodcli_cuencli", cuenta.icodcli),
                new Parametro(DbType.DateTime, "dfecha_cuencli", cuenta.dfecha),
                new Parametro(DbType.Int32, "linea_cuencli", cuenta.linea),
            };

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strInsert, parameters);

        }

        public List<string> obtenerListaCampo1(string instancia)
        {
            // Reads the option list from CboCampo1.dat for this instancia through
            // Parametr.obtenerContenidoFichero; the other two methods differ only in the file
            // name, and the two false flags are passed as they stand.
            return Parametr.obtenerContenidoFichero(instancia, "CboCampo1.dat", false, false);
        }

        public List<string> obtenerListaCampo2(string instancia)
        {
            return Parametr.obtenerContenidoFichero(instancia, "CboCampo2.dat", false, false);
        }

        public List<string> obtenerListaCampo3(string instancia)
        {
            return Parametr.obtenerContenidoFichero(instancia, "CboCampo3.dat", false, false);
        }


        /// <summary>
        /// Obtiene la información de los adjuntos asociados a una cuenta de cliente
        /// </summary>
        /// <param name="icodcli">Código de cliente</param>
        /// <param name="linea">Línea de la cuenta</param>
        /// <param name="fecha">Fecha de la cuenta</param>
        public DataTable ObtenerAdjuntosCuentas(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha, bool tienePropAdj = true, bool estandarizarCampos = false)
        {
            // Only client attachments are asked for, and filtrarPorCuenta makes the generated
            // query filter by one cuencli row.
            List<IncluyeAdjuntosEnConsulta> tipolistadoAdjuntos = new List<IncluyeAdjuntosEnConsulta>() { IncluyeAdjuntosEnConsulta.AdjuntosCliente };

            FiltrosConsultaAdjuntos filtroAdj = new FiltrosConsultaAdjuntos() { filtrarPorCuenta = true };
            // The query text comes from the attachments DAO; with tienePropAdj it is then wrapped
            // by SQLBuildPropAdj, which is told the fecha and idAdjunto column names and the
            // @icodcli parameter.
            var query = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(tipolistadoAdjuntos, filtroAdj, false, estandarizarCampos, null, false, false, null);

            //Campos adicionales añadidos si se requieren las propiedades de adjunto
            if (tienePropAdj)
                query = Entidades.propiedadesAdjun.SQLBuildPropAdj(query, estandarizarCampos, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");

            // These names must match the placeholders in the generated text: @icodcli, @linea and
            // @fecha identify the row whose attachments are listed.
            var lstParametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.Int32, "linea", linea),
                new Parametro(DbType.DateTime, "fecha", fecha)
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, lstParametros);
        }


        /// <summary>
        /// Comprueba si se trata de una cuenta que viene de un gasto de expediente, de aquellos que forman parte de una factura ya realizada. 
        /// </summary>
        public bool EsCuencliRelCuenexpe(string instancia, int numEmpresa, int icodcli_cuencli, int linea_cuencli, DateTime dfecha_cuencli)
        {
            // Counts links in cuencli_cuenexpe for this key; one or more means the row was created
            // from an expediente gasto.
            var strSelect = @" select count(id) as numreg " 
                + @" from cuencli_cuenexpe " 
                + @" where icodcli_cuencli = @icodcli_cuencli and linea_cuencli = @linea_cuencli and dfecha_cuencli = @dfecha_cuencli ";
            var lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli_cuencli", icodcli_cuencli));
            lstParametros.Add(new Parametro(DbType.Int32, "linea_cuencli", linea_cuencli));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha_cuencli", dfecha_cuencli));
            var ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSelect, lstParametros);
            return Convert.ToInt32(ds.Rows[0][0]) > 0;
        }


        /// <summary>
        /// Obtiene el filtro para obtener las cuentas de cliente que no son de tipo provisión ni varios (aquellos que provienen de provisiones)
        /// </summary>
        /// <param name="tipoProvision">Tipo de cuentas para provisiones</param>
        /// <param name="tipoVarios">Tipo de cuentas para varios</param>
        /// <param name="subTipoProvSolicitada">Subtipo para provisiones solicitadas</param>
        /// <returns></returns>
        public static string ObtenerFiltroNoProvisionesNiVarios(string tipoProvision, string tipoVarios, int subTipoProvSolicitada)
        {
            // Quotes in the type names are doubled so each name stays one SQL literal; the subtype
            // is written as a number. Example: PROVISION, VARIOS and 2 give stipo NOT LIKE
            // 'PROVISION' AND (stipo NOT LIKE 'VARIOS' OR isubtipo <> 2); a VARIOS row with null
            // isubtipo is excluded too.
            return string.Format("stipo NOT LIKE '{0}' AND (stipo NOT LIKE '{1}' OR isubtipo <> {2})", tipoProvision?.Replace("'", "''"), tipoVarios?.Replace("'", "''"), subTipoProvSolicitada);
        }

        /// <summary>
        /// Actualiza los campos de diario y de asiento en la tabla de cuencli, colocando estos mismos datos a todas
        /// las cuentas pertenecientes a la factura. Útil para cambios de diario o de asiento mediante la rutina de cambio de diario.
        /// </summary>
        public void actualizarDatosDiarioEnCuenta(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha, string diario, int? asiento, int? yearconta)
        {
            // Updates the single row identified by icodcli, linea and dfecha.
            var lstParametros = new List<Parametro>();
            string strUpdate = "UPDATE cuencli SET diario = @diario, ";
            // With an entry number both asiento and yearconta are set; without one both are
            // cleared, whatever yearconta holds.
            if (asiento.HasValue)
            {
                strUpdate += "asiento = @asiento, yearconta = @yearconta ";
                lstParametros.Add(new Parametro(DbType.Int32, "asiento", asiento.Value));
                // yearconta.Value throws when asiento has a value but yearconta is null, so
                // callers must pass both together.
                lstParametros.Add(new Parametro(DbType.Int32, "yearconta", yearconta.Value));
            } else strUpdate += "asiento = null, yearconta =null ";
            // diario is always written, so a null diario clears it.
            strUpdate += "WHERE icodcli = @icodcli and dfecha = @dfecha and linea = @linea ";
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            lstParametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            lstParametros.Add(new Parametro(DbType.String, "diario", diario));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strUpdate, lstParametros);
        }
        #endregion

        #endregion
    }
}
