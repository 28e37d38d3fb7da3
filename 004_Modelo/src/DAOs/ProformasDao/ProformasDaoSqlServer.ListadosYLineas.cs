/*
 * Reads and writes proformas and their lines (lineprof) in the company database picked by
 * instancia and numEmpresa through ObtenerConfiguracion.getConexionEmpresa. The listing methods
 * work in one of two ways. Some build a parameterized WHERE fragment and hand it to
 * AuxObtenerListaProformas. Others append key filters to consultaProfNoFacturadas and turn each
 * row into a proforma. Line inserts, and line updates that change the concept date, first read
 * max(linea) for the same proforma, concept date and tipoprof, then use that value plus one. Line
 * numbers therefore count per date within a proforma. Full line rows get their parameters from
 * ILinefact.crearParametrosLinea, so the column lists in the INSERT and UPDATE texts must use the
 * names it produces.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.DAOs.ProformasDao
{
    public partial class ProformasDaoSqlServer
    {
        #region RecuperarListaProformas
        /// <summary>
        /// Lists proformas linked to an expediente through their inumexprelacionado and
        /// iyearrelacionado columns, optionally narrowed by invoice year and by codsubusu. The
        /// fragment starts with "and", so it can only be appended after an existing condition.
        /// </summary>
        public DataTable ObtenerListaProformasClienteAsociadasAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int? filtrarAno, Servicios.ServicioFacturacion.ClaseCuenta clase, int? filtroUsuario, List<int> filtroCentros)
        {
            string where = " and P.inumexprelacionado = @inumexp and P.iyearrelacionado = @iyear " + ((filtrarAno.HasValue) ? " and P.yearfact = @yearfact " : "") + ((filtroUsuario.HasValue) ? " and P.codsubusu = @codsubusu " : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Each optional clause is added to both the SQL text and the parameter list, so the
            // two stay in step. For example, with filtrarAno null and filtroUsuario 7, where gets
            // only the codsubusu clause and parametros holds inumexp, iyear and codsubusu.
            if (filtrarAno.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "yearfact", filtrarAno));
            if (filtroUsuario.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", filtroUsuario));
            // The enum is passed as its integer value. The "cli" tag and the relacionado columns
            // are what set this call apart from ObtenerListaProformasExpedienteOrigenExp.
            return (AuxObtenerListaProformas(instancia, numEmpresa, (int)clase, "cli", where, parametros, filtroCentros, true));

        }

        /// <summary>
        /// Filters unbilled proformas by client name. The parameter name "nombrecli" doubles as the
        /// column name in ObtenerProformasNoFacturadas.
        /// </summary>
        public List<proforma> ObtenerListaProformasClienteNoFacturadas(string instancia, int numEmpresa, string nombrecli)
        {
            return ObtenerProformasNoFacturadas(instancia, numEmpresa, new List<Parametro>() { new Parametro(DbType.String, "nombrecli", nombrecli) });
        }

        public List<proforma> ObtenerListaProformasExpedienteNoFacturadas(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // The parameter names are the proforma column names, because
            // ObtenerProformasNoFacturadas builds each filter from param.nombre.
            return ObtenerProformasNoFacturadas(instancia, numEmpresa, new List<Parametro>() { new Parametro(DbType.Int32, "inumexprelacionado", inumexp), new Parametro(DbType.Int32, "iyearrelacionado", iyear)});
        }

        /// <summary>
        /// Runs consultaProfNoFacturadas and adds one equality filter per key parameter. A null key
        /// list runs the base query unfiltered. Each result row becomes a proforma through
        /// parsearLineaProforma.
        /// </summary>
        public List<proforma> ObtenerProformasNoFacturadas(string instancia, int numEmpresa, List<Parametro> clavesProforma)
        {
            List<proforma> listaProformas = new List<proforma>();
            List<Parametro> parametros = new List<Parametro>();
            String consulta = consultaProfNoFacturadas;
            // The separator is placed before every key, so the base query must already end inside
            // a WHERE condition.
            string union_and = " AND ";
            if (clavesProforma != null){
                foreach(Parametro param in clavesProforma){
                    // Each key becomes a filter on the proforma column named like the parameter.
                    // Keys must therefore be named after real columns, and they are joined with
                    // AND onto the base query.
                    consulta += union_and + "proforma." + param.nombre + " = @" + param.nombre;
                    parametros.Add(param);
                }
            }
            // For example, ObtenerListaProformasExpedienteNoFacturadas with 12 and 5 appends " AND
            // proforma.inumexprelacionado = @inumexprelacionado AND proforma.iyearrelacionado =
            // @iyearrelacionado" and sends both values.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            foreach (DataRow row in dt.Rows)
            {
                proforma proforma = parsearLineaProforma(row);
                listaProformas.Add(proforma);
            }
            return (listaProformas);
        }

        /// <summary>
        /// Counts attachments per proforma of one tipoprof, summing client (cliadjun) and
        /// expediente (Expadjun) attachments with the origin derived from tipoprof. The joins are
        /// inner joins, so proformas with no attachments produce no row.
        /// </summary>
        public DataTable obtenerProformasConAdjuntos(string instancia, int numEmpresa, int tipoprof)
        {
            string sql;

            // The same origin value is applied to both attachment tables.
            int origenProforma = obtenerOrigenAdjuntoProforma(tipoprof);

            // UNION ALL keeps both branch counts, and the outer query adds them per proforma.
            // Each branch needs its own parameter names, which is why the values are duplicated.
            sql = @"SELECT yearfact, inumfactura, codsubusu, SUM(adjuntos) AS adjuntos FROM (SELECT f.yearfact, f.inumfactura, f.codsubusu, COUNT(*) AS adjuntos FROM proforma f INNER JOIN cliadjun a 
                                ON (f.inumfactura = a.numfacturaor AND f.yearfact = a.yearfactor AND f.codsubusu = a.codsubusuor 
								AND f.tipoprof = @tipoprof1 AND a.origen = @origen1)
                                group by  f.yearfact, f.inumfactura, f.codsubusu
						UNION ALL
						SELECT f.yearfact, f.inumfactura, f.codsubusu, COUNT(*) AS adjuntos FROM proforma f INNER JOIN Expadjun a 
                                ON (f.inumfactura = a.numfacturaor AND f.yearfact = a.yearfactor AND f.codsubusu = a.codsubusuor 
								AND f.tipoprof = @tipoprof2 AND a.origen = @origen2)
                                group by  f.yearfact, f.inumfactura, f.codsubusu) t
                                group by yearfact, inumfactura, codsubusu";

            // For example, a proforma with two cliadjun rows and one Expadjun row yields 2 and 1
            // in the inner result, and the outer GROUP BY returns 3 for it.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipoprof1", tipoprof));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof2", tipoprof));
            parametros.Add(new Parametro(DbType.Int32, "origen1", origenProforma));
            parametros.Add(new Parametro(DbType.Int32, "origen2", origenProforma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        /// <summary>
        /// Same pattern as ObtenerListaProformasClienteAsociadasAExpediente, but it matches the
        /// proforma's own inumexp and iyear columns. The account class is fixed to cuenexpe and the
        /// tag is "exp".
        /// </summary>
        public DataTable ObtenerListaProformasExpedienteOrigenExp(string instancia, int numEmpresa, int inumexp, int iyear, int? filtrarAno, int? filtroUsuario, List<int> filtroCentros)
        {
            string where = " and P.inumexp = @inumexp and P.iyear = @iyear " + ((filtrarAno.HasValue) ? " and P.yearfact = @yearfact " : "") + ((filtroUsuario.HasValue) ? " and P.codsubusu = @codsubusu " : "");

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            if (filtrarAno.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "yearfact", filtrarAno));
            if (filtroUsuario.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", filtroUsuario));

            return (AuxObtenerListaProformas(instancia, numEmpresa, (int)Servicios.ServicioFacturacion.ClaseCuenta.cuenexpe, "exp", where, parametros, filtroCentros, true));
        }

        #endregion RecuperarListaProformas

        #region Acciones

        /// <summary>
        /// Sets or clears the background colour of a proforma. The key has no tipoprof, so every
        /// proforma type sharing number, year and codsubusu is updated. The method returns whatever
        /// ejecutarConsultaEscritura reports.
        /// </summary>
        public int actualizarColorFondoProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int? color)
        {
            string sql = "UPDATE proforma SET backcolor = @backcolor WHERE inumfactura = @inumfactura and yearfact= @yearfact and codsubusu = @codsubusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "backcolor", color));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Unlike the update above, this read also filters by tipoprof.
        /// </summary>
        public int? obtenerColorFondoProforma(string instancia, int numEmpresa, int inumprof, int yearfact, int codsubusu, int tipoprof)
        {
            string sql = "SELECT backcolor FROM proforma WHERE inumfactura = @inumfactura and yearfact= @yearfact and tipoprof = @tipoprof and codsubusu = @codsubusu";
            List<Parametro> parametros = new List<Parametro>();
            
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumprof));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "tipoprof", tipoprof));
            object color = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // A DBNull value means no colour is stored, and it is returned as null. Any other
            // value is unboxed straight to int.
            if (color == DBNull.Value)
                return null;
            else
                return (int)color;
        }
        /// <summary>
        /// Deletes all lines of one proforma and type. "DELETE lineprof" without FROM is valid
        /// T-SQL. The result of the write is not returned.
        /// </summary>
        public void eliminarLineasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            string sql = "DELETE lineprof WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and tipoprof = @tipoprof ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "tipoprof", tipoprof));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Builds a line from an expediente account through obtenerLineaProformaDeCuentaExpediente,
        /// gives it the next number for the account's date (cuenta.dfecha) within the proforma,
        /// inserts it, and returns the object with linea set.
        /// </summary>
        public lineprof crearLineaProformaDesdeCuentaExpediente(string instancia, int numEmpresa, cuenexpe cuenta, proforma proforma)
        {
            lineprof lineaProforma = obtenerLineaProformaDeCuentaExpediente(cuenta, proforma);
            string sql = @"SELECT max(linea) 
 FROM lineprof 
 WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu 
   and fechaconcep = @fechaconcep and tipoprof = @tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", proforma.codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", cuenta.dfecha));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", proforma.tipoprof));

            object oLinea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // An empty group returns DBNull, which gives 1. Lines numbered 1, 2 and 4 give 5. The
            // (int) cast unboxes, so it needs max(linea) to come back as a 32-bit integer.
            // insertarLineaProforma uses Convert.ToInt32 instead.
            lineaProforma.linea = (oLinea is DBNull ? 0 : (int)oLinea) + 1;

            // This column list is shorter than the one in insertarLineaProforma. It leaves out
            // poriva, porrecargo, tipounidad, the related-proforma and facturada columns, pedidor
            // and numero, so those are left to the table's defaults.
            sql = @"INSERT INTO lineprof (yearfact, inumfactura, codsubusu, fechaconcep, linea, tipo, descripcion, entrada, salida, inumexpexho, iyear, lineacuentas, entradaeuro, salidaeuro, Iva, Irpf, Dcto, TotalIva, TotalIvaEuro, TotalIrpf, TotalIrpfEuro, TotalDcto, TotalDctoEuro, TotalEuro, Total, CtaProvSupl, Agrupacion, origen, fechaseg, lineaseg, ctaiva, ctairpf, entradaext, salidaext, fcambio, totalivaext, totalirpfext, unidades, fpreciounitario, notas, tipoprof, CtaServArt, DctoLinea) 
 VALUES (@yearfact, @inumfactura, @codsubusu, @fechaconcep, @linea, @tipo, @descripcion, @entrada, @salida, @inumexpexho, @iyear, @lineacuentas, @entradaeuro, @salidaeuro, @Iva, @Irpf, @Dcto, @TotalIva, @TotalIvaEuro, @TotalIrpf, @TotalIrpfEuro, @TotalDcto, @TotalDctoEuro, @TotalEuro, @Total, @CtaProvSupl, @Agrupacion, @origen, @fechaseg, @lineaseg, @ctaiva, @ctairpf, @entradaext, @salidaext, @fcambio, @totalivaext, @totalirpfext, @unidades, @fpreciounitario, @notas, @tipoprof, @CtaServArt, @DctoLinea)";
            parametros.Clear();
            // The list is replaced with one built from the whole line, so linea must be assigned
            // before this call or the row is inserted with the wrong number.
            parametros = ILinefact.crearParametrosLinea(lineaProforma);

            // The catch rethrows with "throw;", which keeps the original stack trace, so a failed
            // insert reaches the caller unchanged and no line is returned.
            try {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            } catch (Exception)
            {
                throw;
            }

            return lineaProforma;
        }

        /// <summary>
        /// Numbers and inserts a fully populated line. It writes the new number into
        /// lineaProforma.linea and also returns it.
        /// </summary>
        public int insertarLineaProforma(string instancia, int numEmpresa, lineprof lineaProforma)
        {
            string sql = @"SELECT max(linea) 
 FROM lineprof 
 WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu 
   and fechaconcep = @fechaconcep and tipoprof = @tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", lineaProforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", lineaProforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", lineaProforma.codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", lineaProforma.fechaconcep));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", lineaProforma.tipoprof));

            object oLinea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Convert.ToInt32 accepts whatever integral type max(linea) comes back as, unlike the
            // unboxing casts used elsewhere here.
            lineaProforma.linea = (oLinea is DBNull ? 0 : Convert.ToInt32(oLinea)) + 1;

            // Every @name here must have a matching parameter from crearParametrosLinea, or the
            // command fails.
            sql = @"INSERT INTO lineprof (yearfact, inumfactura, codsubusu, fechaconcep, linea, tipo, descripcion, entrada, salida, inumexpexho, iyear, lineacuentas, entradaeuro, salidaeuro, Iva, Irpf, Dcto, TotalIva, TotalIvaEuro, TotalIrpf, TotalIrpfEuro, TotalDcto, TotalDctoEuro, TotalEuro, Total, CtaProvSupl, Agrupacion, origen, fechaseg, lineaseg, ctaiva, ctairpf, poriva, porrecargo, entradaext, salidaext, fcambio, totalivaext, totalirpfext, unidades, fpreciounitario, notas, tipoprof, CtaServArt, DctoLinea,tipounidad, inumproformarel,yearproformarel,codsubusuproformarel,tipoproformarel, fechaconcepproformarel,lineaproformarel, facturada,tipofactfacturada,inumfacturada,yearfacturada, codsubusufacturada,seriefacturada,      pedidor,      numero  ) 
 VALUES (@yearfact, @inumfactura, @codsubusu, @fechaconcep, @linea, @tipo, @descripcion, @entrada, @salida, @inumexpexho, @iyear, @lineacuentas, @entradaeuro, @salidaeuro, @Iva, @Irpf, @Dcto, @TotalIva, @TotalIvaEuro, @TotalIrpf, @TotalIrpfEuro, @TotalDcto, @TotalDctoEuro, @TotalEuro, @Total, @CtaProvSupl, @Agrupacion, @origen, @fechaseg, @lineaseg, @ctaiva, @ctairpf, @poriva, @porrecargo, @entradaext, @salidaext, @fcambio, @totalivaext, @totalirpfext, @unidades, @fpreciounitario, @notas, @tipoprof, @CtaServArt, @DctoLinea, @tipounidad, @inumproformarel,@yearproformarel,@codsubusuproformarel,@tipoproformarel, @fechaconcepproformarel,@lineaproformarel, @facturada,@tipofactfacturada,@inumfacturada,@yearfacturada, @codsubusufacturada,@seriefacturada,      @pedidor,      @numero  ) ";
            parametros.Clear();
            parametros = ILinefact.crearParametrosLinea(lineaProforma);
            try
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            }
            catch (Exception)
            {

                throw;
            }

            return lineaProforma.linea;
        }

        /// <summary>
        /// Copies the proforma key onto a new line, fills the remaining fields from the client
        /// account, takes the origin from the proforma, then inserts the line through
        /// insertarLineaProforma. calculoPorTotal is only passed through to the fill step.
        /// </summary>
        public lineprof crearLineaProformaDesdeCuentaCliente(string instancia, int numEmpresa, cuencli cuenta, proforma proforma, bool calculoPorTotal = false)
        {
            lineprof lineaProforma = new lineprof();

            lineaProforma.yearfact = proforma.yearfact;
            lineaProforma.inumfactura = proforma.inumfactura;
            lineaProforma.codsubusu = proforma.codsubusu;
            lineaProforma.tipoprof = proforma.tipoprof;

            ILinefact.cubrirLinefactConDatosDeCuenta(lineaProforma, cuenta, calculoPorTotal);
            // This is set after the fill step, so the proforma's origin wins over any value that
            // step wrote.
            lineaProforma.Origen = proforma.origen;
            // insertarLineaProforma already stores the number on the object, so this assignment
            // writes the same value again.
            lineaProforma.linea = this.insertarLineaProforma(instancia, numEmpresa, lineaProforma);

            return lineaProforma;
        }

        /// <summary>
        /// Looks a line up by its full key and returns the first row parsed by
        /// ILinefact.parsearLineaProforma. When nothing matches it throws
        /// InstanceNotFoundException, with the key values joined by spaces in the message.
        /// </summary>
        public lineprof buscarLineaProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fechaconcept, int linea, int tipoprof)
        {

            string sql = @"SELECT *  FROM lineprof 
 WHERE yearfact = @yearfact AND inumfactura = @inumfactura 
   AND codsubusu = @codsubusu AND fechaconcep = @fechaconcep AND linea = @linea AND tipoprof = @tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", fechaconcept));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (dt.Rows.Count > 0)
            {
                return ILinefact.parsearLineaProforma(dt.Rows[0]);
            }
            else throw new InstanceNotFoundException(yearfact + " " + inumfactura + " " + codsubusu + " " + fechaconcept.ToShortDateString() + " " + linea + " " + tipoprof + " lineprof");
        }

        /// <summary>
        /// Same lookup, but it matches lineacuentas instead of linea. If several lines share that
        /// value on the date, the first row is returned, and with no ORDER BY that row is not
        /// defined.
        /// </summary>
        public lineprof buscarLineaProformaPorCuenta(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fechaconcept, int lineacuenta, int tipoprof)
        {

            string sql = @"SELECT *  FROM lineprof 
 WHERE yearfact = @yearfact AND inumfactura = @inumfactura 
   AND codsubusu = @codsubusu AND fechaconcep = @fechaconcep AND lineacuentas = @lineacuentas AND tipoprof = @tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconcep", fechaconcept));
            parametros.Add(new Parametro(DbType.Int32, "lineacuentas", lineacuenta));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (dt.Rows.Count > 0)
            {
                return ILinefact.parsearLineaProforma(dt.Rows[0]);
            }
            else throw new InstanceNotFoundException(yearfact + " " + inumfactura + " " + codsubusu + " " + fechaconcept.ToShortDateString() + " " + lineacuenta + " " + tipoprof + " lineprof");
        }

        /// <summary>
        /// Rewrites a line located by its old concept date and old line number. It returns the line
        /// number the row ends up with.
        /// </summary>
        public int actualizarLineaProforma(string instancia, int numEmpresa, lineprof lineaProforma, DateTime old_dfechaconcep)
        {
            // The old number must be captured first, because a date change overwrites
            // lineaProforma.linea below.
            int old_linea = lineaProforma.linea;
            if (old_dfechaconcep != lineaProforma.fechaconcep)
            {
                string sql = "SELECT max(linea) FROM lineprof WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and fechaconcep = @fechaconcept and tipoprof = @tipoprof";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "yearfact", lineaProforma.yearfact));
                parametros.Add(new Parametro(DbType.Int32, "inumfactura", lineaProforma.inumfactura));
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", lineaProforma.codsubusu));
                parametros.Add(new Parametro(DbType.DateTime, "fechaconcept", lineaProforma.fechaconcep));
                parametros.Add(new Parametro(DbType.Int32, "tipoprof", lineaProforma.tipoprof));
                object oLinea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
                lineaProforma.linea = (oLinea is DBNull ? 0 : (int)oLinea) + 1;
            }
            // yearfact, inumfactura, codsubusu and tipoprof appear in both SET and WHERE with the
            // same parameter. The update can therefore change the date and number, but it cannot
            // move the line to another proforma or type.
            string sql2 = "UPDATE lineprof SET yearfact = @yearfact, inumfactura = @inumfactura, codsubusu = @codsubusu, fechaconcep = @fechaconcep, linea = @linea, tipo = @tipo, descripcion = @descripcion, entrada = @entrada, salida = @salida, inumexpexho = @inumexpexho, iyear = @iyear, lineacuentas = @lineacuentas, entradaeuro = @entradaeuro, salidaeuro = @salidaeuro, Iva = @Iva, Irpf = @Irpf, Dcto = @Dcto, TotalIva = @TotalIva, TotalIvaEuro = @TotalIvaEuro, TotalIrpf = @TotalIrpf, TotalIrpfEuro = @TotalIrpfEuro, TotalDcto = @TotalDcto, TotalDctoEuro = @TotalDctoEuro, TotalEuro = @TotalEuro, Total = @Total, CtaProvSupl = @CtaProvSupl, Origen = @Origen, Agrupacion = @Agrupacion, fechaseg = @fechaseg, lineaseg = @lineaseg, ctaiva = @ctaiva, ctairpf = @ctairpf, poriva = @poriva, porrecargo = @porrecargo, entradaext = @entradaext, salidaext = @salidaext, fcambio = @fcambio, totalivaext = @totalivaext, totalirpfext = @totalirpfext,  unidades = @unidades, fpreciounitario = @fpreciounitario, notas = @notas, CtaServArt = @CtaServArt, tipoprof = @tipoprof, DctoLinea = @DctoLinea, tipounidad = @tipounidad, facturada = @facturada, tipofactfacturada = @tipofactfacturada, inumfacturada = @inumfacturada, yearfacturada = @yearfacturada, codsubusufacturada = @codsubusufacturada, seriefacturada = @seriefacturada, inumproformarel = @inumproformarel,yearproformarel = @yearproformarel,codsubusuproformarel = @codsubusuproformarel,tipoproformarel = @tipoproformarel, fechaconcepproformarel = @fechaconcepproformarel,lineaproformarel = @lineaproformarel,      pedidor = @pedidor,      numero = @numero WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and fechaconcep = @old_fechaconcept and linea = @old_linea AND tipoprof = @tipoprof";

            List<Parametro> parametros2 = ILinefact.crearParametrosLinea(lineaProforma);
            // The old_ names are kept apart from the names crearParametrosLinea produces, so the
            // new values in SET and the old key in WHERE do not collide.
            parametros2.Add(new Parametro(DbType.DateTime, "old_fechaconcept", old_dfechaconcep));
            parametros2.Add(new Parametro(DbType.Int32, "old_linea", old_linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql2, parametros2);
            return lineaProforma.linea;
        }

        #endregion
    }
}
