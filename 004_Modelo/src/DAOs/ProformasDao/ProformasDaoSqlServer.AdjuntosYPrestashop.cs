/*
 * Reads, updates and deletes the rows that hang off a proforma-type document, which is keyed by
 * yearfact, inumfactura and codsubusu, plus tipoprof where the document type matters. Each method
 * builds a parameterised SQL string and a list of Parametro, then runs it through
 * ejecutarConsultaLectura or ejecutarConsultaEscritura on the connection that Configuracion gives
 * for the instancia and numEmpresa pair. The methods cover grouping rows (profagru), lookup and
 * tagging by a Prestashop id, deletion of account rows, and unlinking attachments, expedient marks
 * and related invoices or proformas. obtenerOrigenAdjuntoProforma turns tipoprof into the
 * attachment origen code, and the attachment query and unlink methods all rely on it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using ServicioFacturacion = Modelo.Servicios.ServicioFacturacion;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using static Modelo.DAOs.Factorias.FactoriaConexionSqlServer;

namespace Modelo.DAOs.ProformasDao {
    public partial class ProformasDaoSqlServer {

        #region MÉTODOS

        /// <summary>
        /// Maps one profagru result row onto a new profagru object. The four key columns go through
        /// Convert.ToInt32/ToInt16, which throws on DBNull, so they must be filled. Every other
        /// column goes through the nullable helpers, so a database NULL there stays null. A column
        /// name missing from the row makes the DataRow indexer throw.
        /// </summary>
        public profagru getProfagruFromDataRow(DataRow fila) {
            profagru agrupacion = new profagru();
            agrupacion.yearfact = Convert.ToInt32(fila["yearfact"]);
            agrupacion.inumfactura = Convert.ToInt32(fila["inumfactura"]);
            agrupacion.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            agrupacion.agrupacion = Convert.ToInt16(fila["agrupacion"]);
            agrupacion.tipo = getNullableString(fila["tipo"]);
            agrupacion.descripcion = getNullableString(fila["descripcion"]);
            agrupacion.entrada = getNullableDecimal(fila["entrada"]);
            agrupacion.salida = getNullableDecimal(fila["salida"]);
            agrupacion.entradaeuro = getNullableDecimal(fila["entradaeuro"]);
            agrupacion.salidaeuro = getNullableDecimal(fila["salidaeuro"]);
            agrupacion.Iva = getNullableDecimal(fila["Iva"]);
            agrupacion.Irpf = getNullableDecimal(fila["Irpf"]);
            agrupacion.Dcto = getNullableDecimal(fila["Dcto"]);
            agrupacion.TotalIva = getNullableDecimal(fila["TotalIva"]);
            agrupacion.TotalIvaEuro = getNullableDecimal(fila["TotalIvaEuro"]);
            agrupacion.TotalIrpf = getNullableDecimal(fila["TotalIrpf"]);
            agrupacion.TotalIrpfEuro = getNullableDecimal(fila["TotalIrpfEuro"]);
            agrupacion.TotalDcto = getNullableDecimal(fila["TotalDcto"]);
            agrupacion.TotalDctoEuro = getNullableDecimal(fila["TotalDctoEuro"]);
            agrupacion.TotalEuro = getNullableDecimal(fila["TotalEuro"]);
            agrupacion.Total = getNullableDecimal(fila["Total"]);
            agrupacion.Origen = getNullableString(fila["Origen"]);
            agrupacion.dctolinea = getNullableDecimal(fila["dctolinea"]);
            return agrupacion;
        }

        /// <summary>
        /// Looks up one grouping by its full four-part key and returns null when no row matches. If
        /// several rows match, only the first is mapped.
        /// </summary>
        public profagru buscarProfagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion) {
            string SQL = 
                " SELECT * FROM [profagru] "+Environment.NewLine+
                " WHERE " + Environment.NewLine +
                "      yearfact = @yearfact AND " + Environment.NewLine +
                "      inumfactura = @inumfactura AND " + Environment.NewLine +
                "      codsubusu = @codsubusu AND " + Environment.NewLine +
                "      agrupacion = @agrupacion ";
            List<Parametro> parametros = new List<Parametro>();


            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int16, "agrupacion", agrupacion));

            // The connection is resolved per call from instancia and numEmpresa, so the same DAO
            // serves any company database.
            DataTable tabla = ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);

            // An empty result gives null rather than an exception, so callers must check for null
            // before using the grouping.
            if (tabla.Rows.Count > 0) {
                DataRow fila = tabla.Rows[0];
                return getProfagruFromDataRow(fila);
            } else
                return null;
        }

        /// <summary>
        /// Returns every grouping of the proforma as a raw DataTable, filtered only on the
        /// three-part key without agrupacion. Rows can be mapped one by one with
        /// getProfagruFromDataRow. The table is empty when the proforma has no groupings, and a
        /// null proforma throws when its fields are read.
        /// </summary>
        public DataTable obtenerProfagruDeProforma(string instancia, int numEmpresa, proforma proforma) {
            string SQL = 
                " SELECT * FROM [profagru] " + Environment.NewLine +
                " WHERE " + Environment.NewLine +
               "      yearfact = @yearfact AND " + Environment.NewLine +
               "      inumfactura = @inumfactura AND " + Environment.NewLine +
               "      codsubusu = @codsubusu ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", proforma.codsubusu));

            DataTable tabla = ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);

            return tabla;
        }

        /// <summary>
        /// Deletes every grouping of the document in one statement. Note the argument order
        /// inumfactura, yearfact, codsubusu, which differs from buscarProfagru, so callers must
        /// pass positional arguments in this order.
        /// </summary>
        public void eliminarAgrupacionesProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu) {
            string SQL = "DELETE profagru WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            
            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Finds a proforma by its Prestashop id and maps the first matching row with
        /// parsearLineaProforma. It returns null when none exists, and any further matches are
        /// ignored.
        /// </summary>
        public proforma buscarProformaPorIdPrestashop(string instancia, int numEmpresa, long idPrestashop) {

            DataTable tabla = buscarProformaDataTablePorIdPrestashop(instancia, numEmpresa, idPrestashop);

            if (tabla.Rows.Count == 0)
                return null;
            
            DataRow fila = tabla.Rows[0];
            proforma proforma = parsearLineaProforma(fila);

            return proforma;
        }

        /// <summary>
        /// Returns the raw rows behind buscarProformaPorIdPrestashop. It selects all columns, so
        /// the table has the shape that parsearLineaProforma reads.
        /// </summary>
        public DataTable buscarProformaDataTablePorIdPrestashop(string instancia, int numEmpresa, long idPrestashop) {
            string SQL = 
                "SELECT *" + Environment.NewLine +
                " FROM proforma " + Environment.NewLine +
                " WHERE idPrestashop = @idPrestashop";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPrestashop", idPrestashop));

            return ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Writes idPrestashop onto the proforma row found by its previous key values
        /// (old_yearfact, old_inumfactura, old_codsubusu, old_tipoprof), so the row is found even
        /// if the proforma object carries new key values. Returns whatever
        /// ejecutarConsultaEscritura returns.
        /// </summary>
        public int actualizarProformaConIdPrestashop(string instancia, int numEmpresa, int old_yearfact, int old_inumfactura, int old_codsubusu, int old_tipoprof, long idPrestashop, proforma proforma) {
            string SQL =
                "UPDATE proforma " + Environment.NewLine +
                " SET " + Environment.NewLine +
                "     idPrestashop = @idPrestashop " + Environment.NewLine +
                " WHERE yearfact = @old_yearfact and inumfactura = @old_inumfactura and codsubusu = @old_codsubusu and tipoprof = @old_tipoprof";

            // The parameter list starts from crearParametrosProforma for this proforma. The old_
            // keys and idPrestashop are appended after it, with names distinct from the proforma's
            // own fields.
            List<Parametro> parametros = crearParametrosProforma(proforma);
            parametros.Add(new Parametro(DbType.Int32, "old_yearfact", old_yearfact));
            parametros.Add(new Parametro(DbType.Int32, "old_inumfactura", old_inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "old_codsubusu", old_codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "old_tipoprof", old_tipoprof));
            parametros.Add(new Parametro(DbType.Int64, "idPrestashop", idPrestashop));

            return ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Removes the profcuen rows of the proforma, matched on all four key fields including
        /// tipoprof, so documents of another type that share year, number and sub-user are left
        /// alone.
        /// </summary>
        public void eliminarEntregaCuentaProforma(string instancia, int numEmpresa, proforma proforma) {
            string SQL = 
                "DELETE profcuen " + Environment.NewLine +
                " WHERE " + Environment.NewLine +
                "  yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and tipoprof = @tipoprof ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", proforma.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", proforma.tipoprof));
            
            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Clears the invoicing mark (origenfact, numfactura, yearfact, serie, subusufact) on the
        /// segexp row of expedient inumexp/iyear. This happens only while that row still points at
        /// this document with this origenfact, so a mark set by another document is kept.
        /// </summary>
        public void quitarMarcaFacturadoSegexp(string instancia, int numEmpresa, int inumfactura, int yearfact,
                        int codsubusu, string origenfact, int inumexp, int iyear) {
            string SQL = "update segexp set origenfact=null,numfactura=null,yearfact=null,serie=null,subusufact=null  where inumexp=@inumexp and iyear=@iyear  and numfactura=@inumfactura and yearfact=@yearfact and subusufact=@codsubusu and origenfact=@origenfact";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "origenfact", origenfact));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Deletes cuencli rows of the given tipoprof. esPresupuesto picks which key columns to
        /// match: false uses yearfact/inumfactura/codsubusu, and true uses
        /// yearfactpresu/inumfactpresu/codsubpresu. Both branches use the same placeholder names,
        /// so one parameter list serves both.
        /// </summary>
        public void eliminarCuentasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, 
                                    int tipoprof, bool esPresupuesto = false) {
            // The tipoprof filter is always applied, and the branch below appends the key
            // condition after it with a leading and.
            string SQL = "DELETE cuencli WHERE tipoprof = @tipoprof ";
            if (esPresupuesto)
                SQL += " and yearfactpresu = @yearfact and inumfactpresu = @inumfactura and codsubpresu = @codsubusu ";
            else
                SQL += " and yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "tipoprof", tipoprof));

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Same deletion as eliminarCuentasProforma for the expedient account table cuenexpe,
        /// always matched on the ordinary yearfact/inumfactura/codsubusu columns plus tipoprof.
        /// </summary>
        public void eliminarCuentasProformaExpediente(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof) {
            string SQL = "DELETE cuenexpe WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and " +
                            " tipoprof = @tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "tipoprof", tipoprof));

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }



        /// <summary>
        /// Converts a document type (tipoprof, read as ServicioFacturacion.ClaseCuenta) into the
        /// origen code stored on attachments. PROFORMA gives 7, PRESUPUESTO 8, ALBARAN 9, PEDIDO 11
        /// and PARTE_TRABAJO 12. Any value below 1, or any other type, gives 0.
        /// </summary>
        public int obtenerOrigenAdjuntoProforma(int tipoprof) {
            // Values below 1 return before the cast, so zero and negatives never reach the switch.
            if (tipoprof < 1)
                return 0;
            else {
                switch ((ServicioFacturacion.ClaseCuenta)tipoprof) {
                    case ServicioFacturacion.ClaseCuenta.PROFORMA: 
                        return 7;
                    case ServicioFacturacion.ClaseCuenta.PRESUPUESTO:
                        return 8;
                    case ServicioFacturacion.ClaseCuenta.ALBARAN:
                        return 9;
                    case ServicioFacturacion.ClaseCuenta.PEDIDO:
                        return 11;
                    case ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO:
                        return 12;
                }
                // Reached for a positive tipoprof that is none of the five listed types.
                return 0;
            }
        }

        /// <summary>
        /// Inverse of obtenerOrigenAdjuntoProforma. For example, origen 9 gives
        /// (int)ClaseCuenta.ALBARAN, and passing that back into obtenerOrigenAdjuntoProforma gives
        /// 9 again. Unknown codes, including 10, return 0.
        /// </summary>
        public int obtenerTipoProfProformaAdjunto(int origen) {
            switch (origen) {
                case 7:
                    return (int)ServicioFacturacion.ClaseCuenta.PROFORMA;
                case 8:
                    return (int)ServicioFacturacion.ClaseCuenta.PRESUPUESTO;
                case 9:
                    return (int)ServicioFacturacion.ClaseCuenta.ALBARAN;
                case 11:
                    return (int)ServicioFacturacion.ClaseCuenta.PEDIDO;
                case 12:
                    return (int)ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads the client attachments (cliadjun) linked to a document. The SQL comes from
        /// AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos, limited to client attachments, filtered
        /// by proforma, with the attachment date aliased as fecha. When tienePropAdj is true, that
        /// query is wrapped by SQLBuildPropAdj to add attachment properties. estandarizarCampos is
        /// passed to both builders.
        /// </summary>
        public DataTable obtenerAdjuntosProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof,
                                        bool tienePropAdj = false, bool estandarizarCampos = false) {
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incAdj = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosCliente };
            // The fecha alias is the same name handed to SQLBuildPropAdj below, so the two must be
            // changed together.
            var aliasCampos = new AliasCamposConsultaAdjuntos { cliadjun_fechadcto = "fecha" };
            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos { filtrarPorProforma = true };
            
            var SQL = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incAdj, filtros, 
                false, estandarizarCampos, null, false, false, aliasCampos);

            if (tienePropAdj)
                SQL = propiedadesAdjun.SQLBuildPropAdj(SQL, estandarizarCampos,
                    "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");

            // tipoprof becomes the origen code. A type with no mapping gives 0, so only
            // attachments stored with origen 0 can match.
            int origen = obtenerOrigenAdjuntoProforma(tipoprof);
            // Parameters are bound by name, so yearfact, origen, inumfactura and codsubusu have to
            // stay in step with the placeholders in the generated SQL.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));

            return ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Same as obtenerAdjuntosProforma, but for expedient attachments. The generator is asked
        /// for AdjuntosExpedientes, and the date alias is taken from expadjun_fechadcto instead of
        /// cliadjun_fechadcto.
        /// </summary>
        public DataTable obtenerAdjuntosProformaExp(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof,
                                bool tienePropAdj = false, bool estandarizarCampos = false) {
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> incAdj = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosExpedientes };
            var aliasCampos = new AliasCamposConsultaAdjuntos { expadjun_fechadcto = "fecha" };
            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos { filtrarPorProforma = true };

            var SQL = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(incAdj, filtros, 
                    false, estandarizarCampos, null, false, false, aliasCampos);

            if (tienePropAdj)
                SQL = propiedadesAdjun.SQLBuildPropAdj(SQL, estandarizarCampos,
                    "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");

            // Uses the same origen mapping as the client attachment query, so both attachment
            // kinds are tagged with the same codes per document type.
            int origen = obtenerOrigenAdjuntoProforma(tipoprof);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));

            return ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Unlinks client attachments from the document by nulling the origin-document columns
        /// (numfacturaor, yearfactor, codsubusuor, serieor). The attachment rows are kept. Only
        /// rows whose origen equals the code derived from tipoprof are touched; for example, a
        /// PEDIDO clears rows with origen 11.
        /// </summary>
        public void desasociarAdjuntosProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof) {
            string SQL = "UPDATE cliadjun " +
                "SET numfacturaor=null,yearfactor=null,codsubusuor=null,serieor=null " +
                "WHERE numfacturaor=@inumfactura and yearfactor=@yearfact and codsubusuor=@codsubusu and origen=@origen";

            int origen = obtenerOrigenAdjuntoProforma(tipoprof);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "origen", origen));

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Expedient-attachment (Expadjun) counterpart of desasociarAdjuntosProforma, with the same
        /// columns, filter and origen mapping.
        /// </summary>
        public void desasociarAdjuntosExpedienteProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof) {
            string SQL = "UPDATE Expadjun " +
                "SET numfacturaor=null,yearfactor=null,codsubusuor=null,serieor=null " +
                "WHERE numfacturaor=@inumfactura and yearfactor=@yearfact and codsubusuor=@codsubusu and origen=@origen";

            int origen = obtenerOrigenAdjuntoProforma(tipoprof);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "origen", origen));

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Detaches a proforma from the invoices that came from it, in two statements that reuse
        /// one parameter list. The facturas header links (inumprof, yearprof, codsubprof,
        /// tipproforma) are cleared first. After that, the per-line links on linefact are cleared.
        /// </summary>
        public void EliminarRelacionProformaFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof) {
            string SQL = "update facturas set "
                        + " inumprof=null, "
                        + " yearprof=null, "
                        + " codsubprof=null, "
                        + " tipproforma=null "
                        + " where inumprof=@inumfactura and yearprof=@yearfact and codsubprof=@codsubusu and tipproforma=@tipoprof";
            // tipoprof is matched against tipproforma on headers and against tipoproformarel on
            // lines, so documents of another type with the same number stay linked.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);

            // The line statement also clears fechaconcepproformarel and lineaproformarel, which
            // have no header equivalent, so no line keeps a pointer to a single line of the
            // removed document.
            SQL = "update linefact set inumproformarel=null," +
                    "yearproformarel=null," +
                    "codsubusuproformarel=null," +
                    "tipoproformarel=null," +
                    "fechaconcepproformarel=null," +
                    "lineaproformarel=null " +
                    " where inumproformarel=@inumfactura and yearproformarel=@yearfact and codsubusuproformarel=@codsubusu and " +
                        " tipoproformarel=@tipoprof";

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Same two-step detach as EliminarRelacionProformaFactura, applied to other proformas that
        /// point at this one. The proforma header links are cleared first, then the lineprof line
        /// links.
        /// </summary>
        public void EliminarRelacionProformaProforma(string instancia, int numEmpresa, int inumfactura,
                                            int yearfact, int codsubusu, int tipoprof) {
            string SQL = "update proforma set "
                        + " inumproformarel=null, "
                        + " yearproformarel=null, "
                        + " codsubusuproformarel=null, "
                        + " tipoproformarel=null "
                        + " where inumproformarel=@inumfactura and yearproformarel=@yearfact and "
                                + " codsubusuproformarel=@codsubusu and tipoproformarel=@tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);

            // The parameter list built for the header update is reused unchanged here, since both
            // statements use the same four placeholder names.
            SQL = "update lineprof set inumproformarel=null," +
                    "yearproformarel=null," +
                    "codsubusuproformarel=null," +
                    "tipoproformarel=null," +
                    "fechaconcepproformarel=null," +
                    "lineaproformarel=null " +
                    " where inumproformarel=@inumfactura and yearproformarel=@yearfact and " +
                    " codsubusuproformarel=@codsubusu and tipoproformarel=@tipoprof ";

            ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.
                    getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        #endregion MÉTODOS
    }
}
