/*
 * Records stock movements, their lots and the resulting article stock through the DAO in
 * movstockDao, the only state the class holds. Most lookups and CRUD methods pass straight to that
 * DAO, log any exception with the instance and rethrow it. Builders turn a source record (a
 * segclider concept, an oporcuentas line, an invoice account or a charge line) into a movement in
 * a fixed order: create the row to get its line, attach lots to that line, then change stock and
 * recompute PUMP. Removals read the movement, delete it, then give the units back.
 */
using System;
using System.Data;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.MovimientosStockDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioMovimientosStock
{
    /// <summary>
    /// Este servicio define las operaciones disponibles para manejar
    /// los movimientos de stock de los artículos y sus lotes.
    /// </summary>
    public partial class ServicioMovimientosStock
    {
        // Enlace al DAO de movimientos de stock
        public MovimientosStockDaoSqlServer movstockDao = FactoriaDAOs.MovimientosStockDAO;

        /// <summary>
        /// Este método crea un nuevo movimiento de stock
        /// </summary>
        /// <param name="movstock">movimiento de stock a añadir</param>
        public int crearMovimientoStock(string instancia, int numEmpresa, movstock movstock)
        {
            // Returns whatever crear gives back; the builders below keep it as lineastock, the
            // line that their lot rows and account links point to. The bare throw keeps the
            // original stack trace after logging.
            try
            {
                return movstockDao.crear(instancia, numEmpresa, movstock);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Este método busca un movimiento determinado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idarticulo">identificador del articulo</param>
        /// <param name="fecha">fecha del movimiento</param>
        /// <param name="linea">linea del movimiento</param>
        public movstock buscarMovimiento(string instancia, int numEmpresa, int idarticulo, DateTime fecha, int linea)
        {
            // A missing movement is logged as its plain text and any other failure with the
            // generic prefix; either way the exception is rethrown unchanged to the caller.
            try
            {
                return movstockDao.buscar(instancia, numEmpresa, idarticulo, fecha, linea);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Este método elimina un movimiento de stock
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idarticulo">indicador de articulo</param>
        /// <param name="fecha">fecha del movimiento</param>
        /// <param name="linea">número de línea del movimiento</param>
        public void borrarMovimiento(string instancia, int numEmpresa, int idarticulo, DateTime fecha, int linea)
        {
            // Same logging split as buscarMovimiento. Because a missing movement rethrows,
            // eliminarMovimientoStockDesdeCuenta stops before giving stock back when the linked
            // row no longer exists.
            try
            {
                movstockDao.borrar(instancia, numEmpresa, idarticulo, fecha, linea);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Este método actualiza un movimiento de stock
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="movstock">movimiento a actualizar</param>
        public void actualizarMovimiento(string instancia, int numEmpresa, movstock movstock)
        {
            // Only the DAO call runs here; this method does not call reducirStock or recompute
            // PUMP itself.
            try
            {
                movstockDao.actualizar(instancia, numEmpresa, movstock);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Este método devuelve un datatable con los movimientos de stock de un articulo
        /// concreto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idarticulo">indicador del articulo</param>
        public DataTable obtenerMovimientosStockArticulo(string instancia, int numEmpresa, int idarticulo)
        {
            // Log-and-rethrow wrapper; the shape and columns of the table come from the DAO.
            try
            {
                return movstockDao.obtenerMovimientosStockArticulo(instancia, numEmpresa, idarticulo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same wrapper as obtenerMovimientosStockArticulo, over the DAO's per-warehouse query for
        /// one article.
        /// </summary>
        public DataTable obtenerMovimientosStockArticuloPorAlmacen(string instancia, int numEmpresa, int idarticulo)
        {
            try
            {
                return movstockDao.obtenerMovimientosStockArticuloPorAlmacen(instancia, numEmpresa, idarticulo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's company-wide movement table, logging and rethrowing any failure.
        /// </summary>
        public DataTable obtenerMovimientosStock(string instancia, int numEmpresa)
        { 
            try
            {
                return movstockDao.obtenerMovimientosStock(instancia, numEmpresa); 
            }
            catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Este método elimina los movimientos de stock de la factura
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="inumfactura">numero de factura</param>
        /// <param name="yearfact">año de la factura</param>
        /// <param name="codsubusu">codsubusu</param>
        public void eliminarMovimientosStockFactura(string instancia, int numEmpresa, int inumfactura, int yearfact,
            int codsubusu, string serie)
        {
            // There is no try/catch here, so a failure in any step propagates unlogged, and stock
            // already given back by earlier iterations is not undone by this method.
            DataTable dtMovimientosFact = movstockDao.obtenerMovimientosStockFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
            movstockDao.eliminarMovimientosStockFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
            // Stock is restored per row after the rows are deleted; the units are read from the
            // table loaded above.
            foreach (DataRow row in dtMovimientosFact.Rows)
            {
                int iidarticulo = Convert.ToInt32(row["idarticulo"]);
                // A null unidades counts as 0, so that row leaves stock unchanged; a value of 4
                // goes through aumentarStock and raises stockR by 4 while lowering PedClie by 4.
                double dunidades = FactoriaConexionSqlServer.getNullableDouble(row["unidades"]) ?? 0;
                aumentarStock(instancia, numEmpresa, iidarticulo, dunidades);
            }
            
        }

        /// <summary>
        /// Proforma twin of eliminarMovimientosStockFactura, keyed by tipoprof instead of serie;
        /// the same read, delete, restore sequence and null-as-zero rule apply.
        /// </summary>
        public void eliminarMovimientosStockProforma(string instancia, int numEmpresa, int inumfactura, int yearfact,
            int codsubusu, int tipoprof)
        {
            DataTable dtMovimientosFact = movstockDao.obtenerMovimientosStockProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            movstockDao.eliminarMovimientosStockProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            // Same order as for invoices: remove the proforma movements first, then give back
            // units.
            foreach (DataRow row in dtMovimientosFact.Rows)
            {
                int iidarticulo = Convert.ToInt32(row["idarticulo"]);
                double dunidades = FactoriaConexionSqlServer.getNullableDouble(row["unidades"]) ?? 0;
                aumentarStock(instancia, numEmpresa, iidarticulo, dunidades);
            }
        }

        // Método auxiliar para aumentar el stock del articulo
        public void aumentarStock(string instancia, int numEmpresa, int idArticulo, double unidades)
        {
            // Adding is done as a negative reduction so both directions share one update:
            // aumentarStock(5) calls reducirStock(-5), which raises stockR by 5, lowers PedClie by
            // 5 and recomputes PUMP.
            reducirStock(instancia, numEmpresa, idArticulo, (-1) * unidades);
        }

        // Método auxiliar para reducir el stock del articulo y recalcular su PUMP
        public void reducirStock(string instancia, int numEmpresa, int idArticulo, double unidades)
        {
            // Positive unidades take stock out, negative put it back. Example: stockR 10, PedClie
            // 2 and unidades 3 give stockR 7 and PedClie 5; a null stockR or PedClie starts from
            // 0.
            try
            {
                articulos articulo = FactoriaDAOs.ArticulosDAO.Find(instancia, numEmpresa, idArticulo);
                articulo.stockR = (articulo.stockR ?? 0) - unidades;
                articulo.PedClie = (articulo.PedClie ?? 0) + unidades;
                // PUMP comes from a query on FactoriaDAOs.MovimientosStockDAO, not from the units
                // passed in, and every caller in this class writes or deletes its movement before
                // this line runs.
                articulo.PUMP = FactoriaDAOs.MovimientosStockDAO.obtenerPumpArticulo(instancia, numEmpresa, idArticulo);
                FactoriaDAOs.ArticulosDAO.Update(instancia, numEmpresa, articulo);
            }
            catch (InstanceNotFoundException e)
            {
                // Only a missing article is swallowed, logged as a warning without the instance,
                // and the movement already written by the caller stays in place. Any other
                // exception propagates.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING);
            }
        }

        // Método auxiliar para reducir el stock de una medicación del cliente
        public void reducirStockMedicacion(string instancia, int numEmpresa, int icodcli, int ilinea, double unidades)
        {
            // Works on the client's medication line, not on an article: only stockReal changes
            // (null taken as 0), with no PedClie or PUMP update. A missing line is logged as a
            // warning and ignored.
            try
            {
                clipers3 clipers3 = Factorias.Servicios.ServicioClientes.buscarMedicacion(instancia, numEmpresa, icodcli, ilinea);
                clipers3.stockReal = (clipers3.stockReal ?? 0) - unidades;
                Factorias.Servicios.ServicioClientes.actualizarMedicacion(instancia, numEmpresa, clipers3);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.WARNING);
            }
        }

        public bool existeMovimientoStockSegclider(string instancia, int numEmpresa, int idsegclider) {
            // Unlike most wrappers here this one has no try/catch, so DAO errors reach the caller
            // unlogged.
            return movstockDao.existeMovimientoStockSegclider(instancia, numEmpresa, idsegclider);
        }

        public void crearMovimientoStockDesdeSegclider(string instancia,int numEmpresa,segclider concepto) {
            // All three conditions must hold, bmovstock 1, bhonoarticulo 1 and a set idarticulo;
            // otherwise nothing is written and stock is untouched.
            if (concepto.bmovstock != 1 || concepto.bhonoarticulo != 1 || concepto.idarticulo == null) return;
            int idarticulo = (int)concepto.idarticulo;
            // Signed units decide the direction: 3 gives a Salida of 3 that lowers stock by 3,
            // while -3 gives an Entrada of 3 that raises it by 3. The stored unidades is the
            // magnitude, so the sign survives only in tipo.
            double dunidades = (double)(concepto.unidades ?? 0);
            movstock movstock = new movstock();
            movstock.idarticulo = idarticulo;
            movstock.idalmacen = concepto.idalmacen;
            // The date falls back from dfechaact to dfechaactexp to today's date without time; the
            // same date is copied into every lot row for this movement.
            movstock.fecha = concepto.dfechaact ?? concepto.dfechaactexp ?? DateTime.Now.Date;
            // linea is set to -1 here; the line used afterwards for lots is the one crear returns,
            // kept in lineastock.
            movstock.linea = -1;
            if (dunidades >= 0) movstock.tipo = "Salida"; else movstock.tipo = "Entrada";
            movstock.unidades = Math.Abs(dunidades);
            movstock.precioUni = (decimal) (concepto.preciounidad ?? 0);
            // idsegclider ties the movement to this concept; obtenerMovimientoStockSegclider and
            // eliminarMovimientosStockSegclider take the same id.
            movstock.idsegclider = concepto.id;
            movstock.cliprov = concepto.icodcli;
            int lineastock = crearMovimientoStock(instancia, numEmpresa, movstock);
            // Lots receive the signed units, so a negative quantity gets no automatic lot split,
            // while a named lot is still recorded with the absolute value.
            auxGestionarLote(instancia, numEmpresa, concepto.bselloteauto, dunidades, idarticulo, concepto.idalmacen, movstock.fecha, lineastock, concepto.lote);
            // Stock changes last, once the movement row and its lots have been written.
            reducirStock(instancia, numEmpresa, idarticulo, dunidades);
        }

        /// <summary>
        /// Both oporcuentas checks pass straight to the DAO without logging, keyed by the entry's
        /// client, date and line.
        /// </summary>
        public bool existeMovimientoStockOporCuentas(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            return movstockDao.existeMovimientoStockOporCuentas(instancia, numEmpresa, icodcli, dfecha, linea);
        }

        public bool EsBloqueoOporCuentas(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            return movstockDao.EsBloqueoOporCuentas(instancia, numEmpresa, icodcli, dfecha, linea);
        }

        public void crearMovimientoStockDesdeOporCuentas(string instancia, int numEmpresa, oporcuentas concepto)
        {
            // Only an ARTICULOS account with bmovstock 1 and a set idartstock produces a movement;
            // any other concept returns with nothing written.
            if (concepto.bmovstock != 1 ||
                Factorias.Servicios.ServicioOportunidades.getTipoCuenta(concepto) != ServicioFacturacion.TipoCuenta.ARTICULOS ||
                concepto.idartstock == null) return;
            int idarticulo = (int) concepto.idartstock;
            double dunidades = (double) (concepto.unidades ?? 0);
            movstock movstock = new movstock();
            movstock.idarticulo = idarticulo;
            movstock.idalmacen = concepto.idalmacen;
            // Unlike the segclider path there is no date fallback: the movement date is the
            // entry's own dfecha, also stored as dfechaoporcuen.
            movstock.fecha = concepto.dfecha;
            movstock.linea = -1;
            if (dunidades >= 0) movstock.tipo = "Salida"; else movstock.tipo = "Entrada";
            movstock.unidades = Math.Abs(dunidades);
            movstock.precioUni = concepto.precio ?? 0; 
            // The three oporcuen fields hold the same values that
            // obtenerMovimientoStockOporCuentas receives as its arguments, which is how
            // EliminarMovimientoOporcuentas finds this movement again.
            movstock.icodclioporcuen = concepto.icodcli;
            movstock.dfechaoporcuen = concepto.dfecha;
            movstock.lineaoporcuen = concepto.linea;
            movstock.cliprov = concepto.icodcli;
            int lineastock = crearMovimientoStock(instancia, numEmpresa, movstock);
            auxGestionarLote(instancia, numEmpresa, concepto.bselloteauto, dunidades, idarticulo, concepto.idalmacen, movstock.fecha, lineastock, concepto.lote);
            reducirStock(instancia, numEmpresa, idarticulo, dunidades);
        }

        public void crearMovimientoStockDesdeCuenta(string instancia, int numEmpresa, ICuenta cuenta, DateTime? fecha, int inumfactura, int yearfact, int codsubusu, string serie, ServicioFacturacion.ClaseCuenta claseCuenta)
        {
            // Only the OFICIAL, ALBARAN and PARTE_TRABAJO classes move stock; any other class
            // returns before anything is read.
            if (claseCuenta != ServicioFacturacion.ClaseCuenta.OFICIAL && claseCuenta != ServicioFacturacion.ClaseCuenta.ALBARAN && claseCuenta != ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO) return;

            // A null cuenta, or one without idartstock, is skipped without error.
            if (cuenta?.idartstock != null)
            {
                int idarticulo = (int) cuenta.idartstock;
                double dunidades = cuenta.unidades ?? 0;
                movstock movstock = new movstock();
                movstock.idarticulo = idarticulo;
                movstock.idalmacen = cuenta.idalmacen;
                movstock.fecha = fecha ?? DateTime.Now.Date;
                movstock.linea = -1;
                if (dunidades >= 0) movstock.tipo = "Salida"; else movstock.tipo = "Entrada";
                movstock.unidades = Math.Abs(dunidades);
                movstock.precioUni = cuenta.fpreciounitario ?? 0;
                // numfactura is stored as text: invoice 125 becomes "125".
                movstock.numfactura = "" + inumfactura;
                movstock.yearfact = yearfact;
                movstock.codsubusufact = codsubusu;
                movstock.serie = serie;
                // OrFactProf records the source class, OFICIAL as 1, ALBARAN as 3 and
                // PARTE_TRABAJO as 5; the guard at the top means one case always matches.
                switch (claseCuenta)
                {
                    case ServicioFacturacion.ClaseCuenta.OFICIAL: movstock.OrFactProf = 1; break;
                    case ServicioFacturacion.ClaseCuenta.ALBARAN: movstock.OrFactProf = 3; break;
                    case ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO: movstock.OrFactProf = 5; break;
                }

                // cuenta must be a cuencli or a cuenexpe: anything else reaches the cuenexpe cast
                // and throws InvalidCastException, before any row has been written.
                if (cuenta is cuencli)
                    movstock.cliprov = ((cuencli) cuenta).icodcli;
                else
                    movstock.cliprov = ((cuenexpe) cuenta).icodcli;
                int lineastock = crearMovimientoStock(instancia, numEmpresa, movstock);
                // The account keeps the date and returned line so the movement can be found and
                // removed later; the caller must save the account for this link to persist. The
                // movement's own date is stored, so a null fecha links to today.
                cuenta.fechastock = movstock.fecha;
                cuenta.lineastock = lineastock;
                auxGestionarLote(instancia, numEmpresa, cuenta.bselloteauto, dunidades, idarticulo, cuenta.idalmacen, movstock.fecha, lineastock, cuenta.lote);
                reducirStock(instancia, numEmpresa, idarticulo, dunidades);
            }
        }

        public void eliminarMovimientoStockDesdeCuenta(string instancia, int numEmpresa, cuencli cuenta)
        {
            // Only cuencli accounts are accepted. Deletion needs both fechastock and lineastock,
            // while the stock restore below runs in either case once idartstock is set.
            if (cuenta?.idartstock != null)
            {
                int idarticulo = (int) cuenta.idartstock;
                // Units come from the account, not from the stored movement, and keep their sign:
                // an account of -2 makes aumentarStock lower stockR by 2.
                double dunidades = cuenta.unidades ?? 0;
                if (cuenta.fechastock != null && cuenta.lineastock != null) {
                    borrarMovimiento(instancia, numEmpresa, idarticulo, (DateTime) cuenta.fechastock, (int) cuenta.lineastock);
                }
                aumentarStock(instancia, numEmpresa, idarticulo, dunidades);
            }
        }

        /// <summary>
        /// Writes lot rows for the movement at idarticulo, fecha and lineastock. With bselloteauto
        /// 1, positive units are spread over the lots the DAO selects; otherwise a single row is
        /// written for paramlote when one is given.
        /// </summary>
        private void auxGestionarLote(string instancia, int numEmpresa, short? bselloteauto, double unidades, int idarticulo, int? idalmacen, DateTime fecha, int lineastock, string paramlote)
        {
            if (bselloteauto != null && (int)bselloteauto == 1)
            {
                // Para devoluciones no se hace el reparto por lotes
                if (unidades > 0)
                {
                    // The company configuration is handed to the DAO, which decides which lots are
                    // offered and in what order; the loop takes them in the order returned.
                    config configuracionEmpresa = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
                    DataTable dtLotes = movstockDao.obtenerSeleccionLote(instancia, numEmpresa, idarticulo, idalmacen, configuracionEmpresa);

                    int ilineadtlotes = 0;
                    double dunidadespedientes = 0;

                    // Each pass either skips or consumes one row and advances the index, so the
                    // loop runs at most once per row and can end earlier when nothing remains to
                    // place.
                    while (true)
                    {
                        if (ilineadtlotes >= dtLotes.Rows.Count) break;          
                        if (unidades - dunidadespedientes == 0) break;
                        DataRow row = dtLotes.Rows[ilineadtlotes];
                        double dunidadeslote = FactoriaConexionSqlServer.getNullableDouble(row["unidades"]) ?? 0;
                        DateTime? dfechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(row["fechacaducidad"]);
                        string vslote = row["lote"].ToString();
                        // Rows with no units left, or with neither an expiry date nor a lot name,
                        // are passed over.
                        if (dunidadeslote <= 0 || (dfechacaducidad == null && (vslote == null || string.IsNullOrEmpty(vslote))))
                        {
                            ilineadtlotes++;
                            continue;
                        }
                        double dcogidasDeEsteLote;
                        // Takes the smaller of the remainder and the lot's units. Example: 5
                        // wanted and lots of 3, 0 and 4 give rows of 3 and 2, with the 0 lot
                        // skipped. If the lots hold less than requested, only what they hold is
                        // assigned and no error is raised.
                        if (unidades - dunidadespedientes > dunidadeslote) dcogidasDeEsteLote = dunidadeslote;
                        else dcogidasDeEsteLote = unidades - dunidadespedientes;

                        // Each row copies the movement's article, date and line, which is what
                        // ties it to that movement.
                        lotes lote = new lotes();
                        lote.idarticulo = idarticulo;
                        lote.fecha = fecha;
                        lote.linea = lineastock;
                        lote.fechacaducidad = dfechacaducidad;
                        lote.lote = vslote;
                        lote.unidades = dcogidasDeEsteLote;
                        insertarLote(instancia, numEmpresa, lote);
                        dunidadespedientes += dcogidasDeEsteLote;
                        ilineadtlotes++;
                    }
                }
            }
            else
            {
                // The expiry date is fetched from the DAO by article and lot name before the name
                // is checked.
                DateTime? fechacaducidad = movstockDao.obtenerFechaCaducidadLote(instancia, numEmpresa, idarticulo, paramlote);
                if (!string.IsNullOrEmpty(paramlote))
                {
                    lotes lote = new lotes();
                    lote.idarticulo = idarticulo;
                    lote.fecha = fecha;
                    lote.linea = lineastock;
                    lote.fechacaducidad = fechacaducidad;
                    lote.lote = paramlote;
                    // Returns keep their lot in this branch: -4 units store a lot row of 4, while
                    // the automatic branch writes nothing for negative units.
                    lote.unidades = Math.Abs(unidades);
                    insertarLote(instancia, numEmpresa, lote);
                }
            }
        }

        /// <summary>
        /// The parameter carries the charge line id, as in existeMovimientoStrockLineCobro. A
        /// missing movement is logged apart and rethrown, so callers only see null if the DAO
        /// returns it.
        /// </summary>
        public movstock obtenerMovimientoStrockLineCobro(string instancia, int numEmpresa, int obtenerMovimientoStrockLineCobro) {
            try
            {
                return movstockDao.obtenerMovimientoStrockLineCobro(instancia, numEmpresa, obtenerMovimientoStrockLineCobro);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public bool existeMovimientoStrockLineCobro(string instancia, int numEmpresa, int idlineprevcobros)
        {
            // Plain log-and-rethrow wrapper keyed by the charge line id.
            try {
                return movstockDao.existeMovimientoStrockLineCobro(instancia, numEmpresa, idlineprevcobros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void crearMovimientoStockDesdeLineCobro(string instancia, int numEmpresa, lineprevcobros lineaprev, int idlineprev, int icodcli)
        {
            // Nothing happens for a null line, a line without idarticulo, or an article the DAO
            // cannot find; unlike the other builders there is no bmovstock or account class check.
            if (lineaprev?.idarticulo != null)
            {
                int idarticulo = (int) lineaprev.idarticulo;
                articulos articulo = FactoriaDAOs.ArticulosDAO.Find(instancia, numEmpresa, idarticulo);
                if (articulo != null)
                {
                    double dunidades = lineaprev.unidades ?? 0;
                    movstock movstock = new movstock();
                    movstock.idarticulo = idarticulo;
                    // The date comes straight from the line, with no fallback.
                    movstock.fecha = lineaprev.fecha;
                    movstock.linea = -1;
                    if (dunidades >= 0) movstock.tipo = "Salida"; else movstock.tipo = "Entrada";
                    movstock.unidades = Math.Abs(dunidades);
                    movstock.precioUni = lineaprev.fpreciounitario ?? 0;
                    // The link id comes from the idlineprev argument, not from the line object; it
                    // is the id later passed to obtenerMovimientoStrockLineCobro.
                    movstock.idlineprevcobros = idlineprev;
                    movstock.idalmacen = lineaprev.idalmacen;
                    movstock.cliprov = icodcli;
                    int lineastock = crearMovimientoStock(instancia, numEmpresa, movstock);
                    auxGestionarLote(instancia, numEmpresa, lineaprev.bselloteauto, dunidades, idarticulo, lineaprev.idalmacen, movstock.fecha, lineastock, lineaprev.lote);
                    reducirStock(instancia, numEmpresa, idarticulo, dunidades);
                }
            }
        }

        public void eliminarMovimientosStockLineCobro(string instancia, int numEmpresa, int idlineaprev) {
            // A missing movement throws from the lookup after logging, so the null check covers
            // only a null return. Deletion uses the stored idlineprevcobros (-1 when null) plus
            // the article, then the stored magnitude is given back to stock.
            movstock movstock = obtenerMovimientoStrockLineCobro(instancia, numEmpresa, idlineaprev);
            if (movstock != null) {
                double dunidades = movstock.unidades ?? 0;
                movstockDao.eliminarMovimientosStockLineCobro(instancia, numEmpresa, movstock.idlineprevcobros ?? -1, movstock.idarticulo);
                aumentarStock(instancia, numEmpresa, movstock.idarticulo, dunidades);
            }
        }

        public void quitarMarcaMovStockEnCuentas(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            try 
            {
                // Pass-through keyed by the account's client, date and line; no stock or lot
                // change happens here.
                movstockDao.quitarMarcaMovStockEnCuentas(instancia, numEmpresa, icodcli, dfecha, linea);
            }
            catch (Exception e)
            { 
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void enlazarCuentasConMovStock(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, DateTime fechastock, int lineastock)
        {
            try
            {
                // Stores fechastock and lineastock against the account identified by client, date
                // and line; AsociarMovimientoArticuloAFactura uses this to point a second account
                // at an existing movement.
                movstockDao.enlazarCuentasConMovStock(instancia, numEmpresa, icodcli, dfecha, linea, fechastock, lineastock);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void AsociarMovimientoArticuloAFactura(string instancia, int numEmpresa, int icodcli, ICuenta cuentaorigen, IFactura facturaDestino, ICuenta cuentadestino, bool bpasaraalbaran, string serie)
        {
            // Runs only when the source account has bhonoarticulo 1 and a full movement link
            // through idartstock, fechastock and lineastock; otherwise nothing changes.
            if (cuentaorigen != null && (cuentaorigen.bhonoarticulo == 1 && cuentaorigen.idartstock != null && cuentaorigen.fechastock != null && cuentaorigen.lineastock != null))
            {
                // The existing movement is reused, not copied: its invoice data is updated first,
                // then the destination account is linked to the same fechastock and lineastock.
                // Stock totals are not touched, and cuentadestino must be non-null once the
                // condition holds.
                this.actualizarDatosFactEnMovStock(instancia, numEmpresa, icodcli, facturaDestino, serie,
                    bpasaraalbaran, (int) cuentaorigen.idartstock, (DateTime) cuentaorigen.fechastock,
                    (int) cuentaorigen.lineastock);
                this.enlazarCuentasConMovStock(instancia, numEmpresa, icodcli, cuentadestino.dfecha, cuentadestino.linea,
                    (DateTime) cuentaorigen.fechastock, (int) cuentaorigen.lineastock);
            }
        }

        public void actualizarDatosFactEnMovStock(string instancia, int numEmpresa, int icodcli, IFactura factura, string serie,
            bool bpasaraalbaran, int idarticulo, DateTime fechastock, int lineastock)
        {
            try
            {
                // Passes the invoice, serie and bpasaraalbaran to the DAO for the movement keyed
                // by article, fechastock and lineastock.
                movstockDao.actualizarDatosFactEnMovStock(instancia, numEmpresa, icodcli, factura, serie, bpasaraalbaran, idarticulo, fechastock, lineastock);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerLotes(string instancia, int numEmpresa, int idArticulo, int? idalmacen)
        {
            try
            {
                // idalmacen may be null and is passed on as is.
                return movstockDao.obtenerLotes(instancia, numEmpresa, idArticulo, idalmacen);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        private int insertarLote(string instancia, int numEmpresa, lotes lote)
        {
            try
            {
                // auxGestionarLote ignores the returned value; a failed insert is logged and
                // rethrown, which stops the builder after its movement row has already been
                // written.
                return movstockDao.insertarLote(instancia, numEmpresa, lote);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void eliminarMovimientosStockSegclider(string instancia, int numEmpresa, int idsegclider) {
            // The lookup logs and rethrows a missing movement, so only a null result is skipped
            // here.
            movstock movstock = obtenerMovimientoStockSegclider(instancia, numEmpresa, idsegclider);
            if (movstock != null)
            {
                double dunidades = movstock.unidades ?? 0;
                // Stock is restored after deletion, so PUMP is read without the movement.
                movstockDao.eliminarMovimientosStockSegclider(instancia, numEmpresa, idsegclider);
                aumentarStock(instancia, numEmpresa, movstock.idarticulo, dunidades);
            }
        }

        public movstock obtenerMovimientoStockSegclider(string instancia, int numEmpresa, int idsegclider) {
            // Only a missing movement is logged; other DAO errors propagate without a log entry.
            try {
                return movstockDao.obtenerMovimientoStockSegclider(instancia, numEmpresa, idsegclider);
            }
            catch (InstanceNotFoundException e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public int ExisteUnMovimientoArtSegcliDer(string instancia, int numEmpresa, int icodcli, int linea,
            DateTime dfecha) {
            try {
                // Any failure is logged in full, then replaced by a plain Exception carrying only
                // the method name, with no inner exception. The overload below treats -1 as no
                // movement.
                return movstockDao.ExisteUnMovimientoArtSegcliDer(instancia, numEmpresa, icodcli, linea, dfecha);
            }
            catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error en ExisteUnMovimientoArtSegcliDer");
            }
        }

        public DateTime ObtenerFechaStockSegclider(string instancia, int numEmpresa, int idsegclider, DateTime dfechadefecto) {
            try {
                // dfechadefecto is passed to the DAO, which decides when it applies; errors are
                // logged and wrapped the same way as in ExisteUnMovimientoArtSegcliDer.
                return movstockDao.ObtenerFechaStockSegclider(instancia, numEmpresa, idsegclider, dfechadefecto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error en ObtenerFechaStockSegclider");
            }
        }

        public int ExisteUnMovimientoArtSegcliDer(string instancia, int numEmpresa, ILinefact lineaDestino)
        {
            // A line with no related proforma is checked by its own client, account line and
            // concept date; those three must be non-null, or the casts throw
            // InvalidOperationException.
            if (lineaDestino.inumproformarel == null) {
                return ExisteUnMovimientoArtSegcliDer(instancia, numEmpresa, (int)lineaDestino.inumexpexho, (int)lineaDestino.lineacuentas, (DateTime)lineaDestino.fechaconcep);
            }
            else {
                // Proforma types 3 and 5 return -1 at once, without a lookup.
                if (EsTipoProfConMovimientos(lineaDestino.tipoproformarel ?? 0)) return -1;
                lineprof lineaprof = null;
                try
                {
                    // All proforma key fields are cast, so a null among them throws inside the
                    // try, is logged, and leaves lineaprof null and the result -1.
                    lineaprof = Factorias.Servicios.ServicioFacturacion.buscarLineaProforma(instancia, numEmpresa,
                        (int)lineaDestino.yearproformarel, (int)lineaDestino.inumproformarel,
                        (int)lineaDestino.codsubusuproformarel, (DateTime)lineaDestino.fechaconcepproformarel,
                        (int)lineaDestino.lineaproformarel, (int)lineaDestino.tipoproformarel);
                }
                catch (Exception e){LogManager.RecordError(e.ToString());}
                // The proforma line goes through this same overload, so chains of related
                // proformas are followed until a line without one, or one of type 3 or 5, is
                // reached.
                if(lineaprof != null) return ExisteUnMovimientoArtSegcliDer(instancia, numEmpresa, (ILinefact)lineaprof);
                return -1;
            }
        }

        public bool EsTipoProfConMovimientos(int itipoprof)
        {
            // A null tipoproformarel arrives here as 0 and gives false. Example: 5 gives true, 2
            // gives false.
            return (itipoprof == 3 || itipoprof == 5);
        }

        public void RecuperarUnMovimientoLineaFactura(string instancia, int numEmpresa, ILinefact lineaDestino, bool bproforma, string serie) {
            // Lines with no related proforma, or whose proforma is of type 3 or 5, are rebuilt
            // from their own sources; any other related proforma sends the work to its proforma
            // line.
            if (lineaDestino.inumproformarel == null || (lineaDestino.inumproformarel != null && EsTipoProfConMovimientos(lineaDestino.tipoproformarel ?? 0)))
            {
                // Sources are tried in order: segclider via the account, then
                // RecuperarMovCobroMutuaArtSegcliDer, then oporcuentas, and the first true ends
                // the search. With bproforma true the method returns after the first attempt
                // whatever its result, so proforma lines only try the first source.
                if (this.RecuperarUnMovimientoArtSegCliDer(instancia, numEmpresa, lineaDestino.inumexpexho ?? -1,
                        lineaDestino.lineacuentas ?? -1, (DateTime)lineaDestino.fechaconcep) || bproforma) return;
                if (this.RecuperarMovCobroMutuaArtSegcliDer(instancia, numEmpresa, lineaDestino, serie) ||
                    bproforma) return;
                // fechaconcep must be non-null for these calls; a missing client or account line
                // becomes -1 instead.
                this.RecuperarUnMovimientoArtOporCuentas(instancia, numEmpresa, lineaDestino.inumexpexho ?? -1,
                    lineaDestino.lineacuentas ?? -1, (DateTime)lineaDestino.fechaconcep);
            }
            else {
                lineprof lineaprof = null;
                try
                {
                    // Lookup errors, including nulls in the proforma key, are logged and leave
                    // lineaprof null, so the line is then skipped without error.
                    lineaprof = Factorias.Servicios.ServicioFacturacion.buscarLineaProforma(instancia, numEmpresa,
                        (int)lineaDestino.yearproformarel, (int)lineaDestino.inumproformarel,
                        (int)lineaDestino.codsubusuproformarel, (DateTime)lineaDestino.fechaconcepproformarel,
                        (int)lineaDestino.lineaproformarel, (int)lineaDestino.tipoproformarel);
                }
                catch (Exception e) { LogManager.RecordError(e.ToString()); }
                // The recursion passes bproforma true and no serie, so only the
                // segclider-by-account source runs for the proforma line, unless that line points
                // to a further proforma.
                if (lineaprof != null) RecuperarUnMovimientoLineaFactura(instancia, numEmpresa, lineaprof, true, "");
            }
        }

        public bool RecuperarUnMovimientoArtSegCliDer(string instancia, int numEmpresa, int icodclicuencli, int ilineacuencli, DateTime dfechacuencli) {
            // -1 from the DAO means no matching concept.
            int idsegclider = ExisteSegcliDerConCuenCliSegCliDerYBmovstock(instancia, numEmpresa, icodclicuencli, ilineacuencli, dfechacuencli);
            if (idsegclider != -1) {
                segclider concepto = Factorias.Servicios.ServicioSegCliDer.buscarSegclider(instancia, numEmpresa, idsegclider);
                if (concepto != null)
                {
                    articulos articulo = Factorias.Servicios.ServicioArticulos.buscarArticulo(instancia, numEmpresa, concepto.idarticulo ?? -1);
                    if (articulo != null)
                    {
                        // true is returned once concept and article are found, even if
                        // crearMovimientoStockDesdeSegclider then skips because bmovstock or
                        // bhonoarticulo is not 1; the call goes through Factorias.Servicios rather
                        // than this.
                        Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeSegclider(instancia, numEmpresa, concepto);
                        return true;
                    }
                }
            }
            return false;
        }

        public int ExisteSegcliDerConCuenCliSegCliDerYBmovstock(string instancia, int numEmpresa, int icodcli,
            int linea, DateTime dfecha) {
            try {
                // Errors are logged and replaced by a plain Exception naming the method.
                return movstockDao.ExisteSegcliDerConCuenCliSegCliDerYBmovstock(instancia, numEmpresa, icodcli, linea, dfecha);
            }
            catch (Exception e){
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error en ExisteSegcliDerConCuenCliSegCliDerYBmovstock");
            }
        }

        public bool RecuperarMovCobroMutuaArtSegcliDer(string instancia, int numEmpresa, ILinefact lineaDestino, string serie)
        {
            // Same flow and return rule as RecuperarUnMovimientoArtSegCliDer, but the concept is
            // found from the invoice line and serie.
            int idsegclider = ExisteSegcliDerConMovMutuaYBmovstock(instancia, numEmpresa, lineaDestino, serie);
            if (idsegclider != -1) {
                segclider concepto = Factorias.Servicios.ServicioSegCliDer.buscarSegclider(instancia, numEmpresa, idsegclider);
                if (concepto != null)
                {
                    articulos articulo = Factorias.Servicios.ServicioArticulos.buscarArticulo(instancia, numEmpresa, concepto.idarticulo ?? -1);
                    if (articulo != null)
                    {
                        Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeSegclider(instancia, numEmpresa, concepto);
                        return true;
                    }
                }
            }
            return false;
        }

        public int ExisteSegcliDerConMovMutuaYBmovstock(string instancia, int numEmpresa, ILinefact lineaDestino, string serie) {
            try {
                return movstockDao.ExisteSegcliDerConMovMutuaYBmovstock(instancia, numEmpresa, lineaDestino, serie);
            }
            catch (Exception e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error en ExisteSegcliDerConMovMutuaYBmovstock");
            }
        }

        public bool RecuperarUnMovimientoArtOporCuentas(string instancia, int numEmpresa, int icodclicuencli,
            int ilineacuencli, DateTime dfechacuencli)
        {
            // true means an entry was found, even if crearMovimientoStockDesdeOporCuentas then
            // returns early on its own guard.
            oporcuentas concepto = Factorias.Servicios.ServicioOportunidades.buscarLineaOporCuentasParaGenerarMovStock(instancia, numEmpresa, icodclicuencli,
                ilineacuencli, dfechacuencli);
            if (concepto != null) {
                Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeOporCuentas(instancia, numEmpresa, concepto);
                return true;
            }
            
            return false;
        }

        public DateTime ObtenerFechaStockOporcuentas(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha, DateTime dfechadefecto) {
            try {
                // dfechadefecto is handed to the DAO together with the entry key; errors are
                // logged and wrapped in a plain Exception.
                return movstockDao.ObtenerFechaStockOporcuentas(instancia, numEmpresa, icodcli, linea, dfecha, dfechadefecto);
            }
            catch (Exception e){
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error en ObtenerFechaStockOporcuentas");
            }
        }

        public void EliminarMovimientoOporcuentas(string instancia, int numEmpresa, int icodclioporcuen, int lineaoporcuen, DateTime dfechaoporcuen) {
            // A missing movement rethrows from the lookup, so only a null result is skipped.
            // Deletion calls movstockDao.borrar directly, so a failure there is not logged by this
            // class.
            movstock movstock = obtenerMovimientoStockOporCuentas(instancia, numEmpresa, icodclioporcuen, lineaoporcuen,
                dfechaoporcuen);
            if (movstock != null)
            {
                double dunidades = movstock.unidades ?? 0;
                // Stock is given back after the row is deleted, so PUMP is recomputed without
                // the row.
                movstockDao.borrar(instancia, numEmpresa, movstock.idarticulo, movstock.fecha, movstock.linea);
                aumentarStock(instancia, numEmpresa, movstock.idarticulo, dunidades);
            }
        }

        public movstock obtenerMovimientoStockOporCuentas(string instancia, int numEmpresa, int icodclioporcuen, int lineaoporcuen, DateTime dfechaoporcuen)
        {
            try
            {
                // Only InstanceNotFoundException is logged; other failures propagate unchanged and
                // unlogged.
                return movstockDao.obtenerMovimientoStockOporCuentas(instancia, numEmpresa, icodclioporcuen, lineaoporcuen, dfechaoporcuen);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
    }//end ServicioMovimientosStock
}//end namespace Modelo.Servicios.ServicioMovimientosStock
