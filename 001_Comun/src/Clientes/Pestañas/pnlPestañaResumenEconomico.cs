/*
 * Builds a read-only economic summary for one client, or for an expediente when Inicializar is
 * told so, laid out by year in four side-by-side columns: opportunities, invoices, collections and
 * unpaid items. Inicializar loads the opportunities (filtered by the types marked as selected),
 * the invoices and the collection forecasts that have no invoice, and buckets all three by year in
 * a sorted dictionary. It then walks the years newest first and writes one RichTextBox per column,
 * appending blank lines so that rows in different columns stay level with each other. Forecasts
 * linked to each invoice are fetched again from the collections service inside the per-invoice
 * loops. Both buttons read the context stored by Inicializar, so it must run before either is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Modelo;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioCobros;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioUsuarios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Contexto;

using Controles.IxraLix;
using Comun.Clientes.Auxiliar;
using Comun.Seleccion;
using Comun.Facturas;

namespace Comun.Clientes.Pestañas
{
    public partial class pnlPestañaResumenEconomico : UserControl
    {
        /// <summary>
        /// Assigned only in Inicializar; the derived properties below and both click handlers
        /// dereference it, so calling any of them before Inicializar throws a
        /// NullReferenceException.
        /// </summary>
        ContextoUsu contexto;
        /// <summary>
        /// Client code used for the opportunity, invoice and forecast queries and, in
        /// btnMaximizar_Click, to look the client up again.
        /// </summary>
        int _icodcli = 0;
        /// <summary>
        /// These properties re-read contexto on every access rather than keeping copies, so they
        /// always reflect the context passed to the latest Inicializar call.
        /// </summary>
        private string _instancia { get { return contexto.instancia; } }
        int _numEmpresa { get { return contexto.numEmpresa; } }
        Operador _operador { get { return contexto.operador; } }
        config _configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Rows of the "oporcli"/"tipo" value list; each row's "valor" and "selec" columns decide
        /// which opportunity types survive the filter built in Inicializar.
        /// </summary>
        DataTable tiposOportunidad;
        /// <summary>
        /// Compared against tipoimpago in the LINQ totals; the DataTable filter strings further
        /// down spell the same word as a literal, so changing this constant alone does not change
        /// those filters.
        /// </summary>
        private const string TIPOIMPAGO = "Impagado";

        /// <summary>
        /// When _esExpediente is true, invoices and forecasts come from the expediente queries
        /// keyed by _inumexp and _iyear, while opportunities are still loaded by client;
        /// btnMaximizar_Click also branches on this flag.
        /// </summary>
        bool _esExpediente = false; int _inumexp = 0; int _iyear = 0;

        /// <summary>
        /// Only builds the designer layout; nothing is loaded until Inicializar is called.
        /// </summary>
        public pnlPestañaResumenEconomico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the whole summary from scratch; it may be called repeatedly because the four
        /// column panels are emptied and the scroll spacer height is reset first. esExpediente,
        /// inumexp and iyear default to a plain client view.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodcli, bool esExpediente = false, int inumexp = 0, int iyear = 0)
        {
            // Clearing first keeps a second call from stacking a new set of year blocks under the
            // old ones.
            mnFLPanelCobros.Controls.Clear();
            mnFLPanelImpagados.Controls.Clear();
            mnFLPanelOportunidades.Controls.Clear();
            mnFLPanelFacturas.Controls.Clear();

            this.contexto = contexto;
            _icodcli = icodcli;

            _esExpediente = esExpediente;
            _inumexp = inumexp;
            _iyear = iyear;

            // Sizes in points for row text and for the bold headers; fontheight 22 is the pixel
            // height added to a box for each pair of line breaks it receives.
            int tamañoFuenteOportunidad = 7;
            int tamañoFuenteTituloNumeroOportunidad = 9;
            int fontheight = 22;

            // Base height of the one-pixel spacer inside the auto-scrolling panel; each year adds
            // to it below so the scroll range grows with the content.
            pnlForzarScroll.Height = 250;

            // Keyed by year; Item1 holds opportunities, Item2 invoices and Item3 forecasts without
            // an invoice. An entry is created by whichever of the three sources first meets that
            // year.
            SortedDictionary<int, Tuple<List<oporcli>, List<facturas>, List<prevcobros>>> oportunidadesporYear =
                    new SortedDictionary<int, Tuple<List<oporcli>, List<facturas>, List<prevcobros>>>();
            List<oporcli> oportunidades = new List<oporcli>();
            List<facturas> facturas = new List<facturas>();
            List<prevcobros> previsiones = new List<prevcobros>();


            ServicioOportunidades oportunidadSv = new ServicioOportunidades();
            // Loads every opportunity type for the client in descending order; the type filter is
            // applied locally below rather than in this query.
            DataTable oporcliencli = oportunidadSv.obtenerOportunidadesCliente(contexto.instancia, contexto.numEmpresa, icodcli, System.Data.SqlClient.SortOrder.Descending, ServicioOportunidades.TipoOportunidad.Todas, null);

            ServicioComun comunSv = new ServicioComun();
            // Reads the same table, column and "selec" flag that the dialog opened by
            // btnConfigurar_Click edits.
            tiposOportunidad = comunSv.obtenerDatosComboValores(_instancia, "oporcli", "tipo", false, false);

            // Builds a DataTable filter of LIKE clauses joined by OR, one per type whose "selec"
            // is above zero; rows with a null "selec" are skipped. Two selected types A and B give
            // "tipo like '%A%' OR tipo like '%B%'".
            string consulta = "";
            int numseleccionados = 0;
            foreach (DataRow row in tiposOportunidad.Rows)
            {
                if (!row.IsNull("selec"))
                {
                    if (Convert.ToInt32(row["selec"]) > 0)
                    {
                        if (numseleccionados > 0)
                            consulta = consulta + " OR ";
                        // Single quotes in the value are doubled so they stay inside the quoted
                        // LIKE pattern of the filter expression.
                        consulta = consulta + "tipo like '%" + row["valor"].ToString().Replace("'", "''") + "%'";
                        numseleccionados++;
                    }
                }
            }

            // The filter is only run when there are rows; if no row matches, the table is cleared
            // so later Rows.Count checks read zero.
            if (oporcliencli.Rows.Count > 0)
            {
                // CopyToDataTable is used only when the match array is non-empty because it throws
                // on an empty sequence.
                DataRow[] filtrarOportunidades = oporcliencli.Select(consulta);
                if (filtrarOportunidades.Length > 0)
                    oporcliencli = filtrarOportunidades.CopyToDataTable();
                else
                    oporcliencli.Clear();
            }

            // Used to resolve each opportunity's user so the longest user name can be measured for
            // column padding.
            ServicioUsuarios usuariosSv = new ServicioUsuarios();
            // The opportunity column is shown only when the configuration flag is on and at least
            // one opportunity survived the type filter; the invoice header further down tests this
            // same pair of conditions.
            if (contexto.configuracion.bvercontroloportunidad)
            {
                if (oporcliencli.Rows.Count > 0)
                {
                    mnFLPanelOportunidades.Visible = true;
                }
                else
                {
                    mnFLPanelOportunidades.Visible = false;
                }
            }
            else
            {
                mnFLPanelOportunidades.Visible = false;
            }



            // Longest lengths seen per text field, later used as PadRight widths so the plain-text
            // columns in the opportunity box line up.
            int numCaracteresMaxEstado = 0;
            int numCaracteresMaxEtapa = 0;
            int numCaracteresMaxTipo = 0;
            int numCaracteresUsuario = 0;
            int numCaracteresMaxOportunidad = 0;
            // Opportunity titles longer than 50 characters set the padding width to 50 instead of
            // their own length.
            int numCaracteresMaxOportunidadPermitido = 50;
            // Accumulates counts of unpaid forecasts across all years; after the year loop it
            // decides whether the unpaid column is visible.
            int numeroLineas = 0;
            // Each filtered opportunity is converted to an oporcli and filed under its year, with
            // padding widths measured on the way.
            foreach (System.Data.DataRow oportunidadRow in oporcliencli.Rows)
            {
                // Year is the closing date's year, or the current year when the closing date is
                // null, so open opportunities land in the current year's block.
                int year;
                if (oportunidadRow.IsNull("fechacierre"))
                    year = DateTime.Now.Year;
                else
                    year = ((DateTime)oportunidadRow["fechacierre"]).Year;

                // Year already present: append to its opportunity list.
                if (oportunidadesporYear.ContainsKey(year))
                {
                    oporcli opor = new oporcli();
                    opor.dfecha = Convert.ToDateTime(oportunidadRow["dfecha"]);
                    // A null closing date is stored as 1 January 3000; the rendering loop
                    // recognises that exact date and prints "__/__/____" instead, and because it
                    // sorts last-first it puts open opportunities at the top.
                    opor.fechacierre = oportunidadRow.IsNull("fechacierre") ? new DateTime(3000, 1, 1) : Convert.ToDateTime(oportunidadRow["fechacierre"]);
                    opor.importecierre = oportunidadRow.IsNull("importecierre") ? 0 : Convert.ToDecimal(oportunidadRow["importecierre"]);
                    opor.icodusu = oportunidadRow.IsNull("icodusu") ? 0 : Convert.ToInt32(oportunidadRow["icodusu"]);
                    opor.oportunidad = oportunidadRow.IsNull("oportunidad") ? "" : oportunidadRow["oportunidad"].ToString();
                    // If a title is 60 characters the width becomes 50; if titles are 12 and 30
                    // characters it becomes 30.
                    if (opor.oportunidad.Length > numCaracteresMaxOportunidadPermitido)
                    {
                        numCaracteresMaxOportunidad = numCaracteresMaxOportunidadPermitido;
                    }
                    else
                    {
                        if (opor.oportunidad.Length > numCaracteresMaxOportunidad) numCaracteresMaxOportunidad = opor.oportunidad.Length;
                    }
                    opor.estado = oportunidadRow.IsNull("estado") ? "" : oportunidadRow["estado"].ToString();
                    if (opor.estado.Length > numCaracteresMaxEstado) numCaracteresMaxEstado = opor.estado.Length;
                    opor.etapa = oportunidadRow.IsNull("etapa") ? "" : oportunidadRow["etapa"].ToString();
                    if (opor.etapa.Length > numCaracteresMaxEtapa) numCaracteresMaxEtapa = opor.etapa.Length;
                    opor.tipo = oportunidadRow.IsNull("tipo") ? "" : oportunidadRow["tipo"].ToString();
                    if (opor.tipo.Length > numCaracteresMaxTipo) numCaracteresMaxTipo = opor.tipo.Length;
                    // One service call per opportunity; a null result leaves the user-name width
                    // unchanged.
                    subusu subusuario = usuariosSv.obtenerUsuario(_instancia, _numEmpresa, Convert.ToInt32(opor.icodusu));
                    if (subusuario != null)
                        if (subusuario.nombre.Length > numCaracteresUsuario) numCaracteresUsuario = subusuario.nombre.Length;
                    oportunidadesporYear[year].Item1.Add(opor);
                }
                else
                {
                    // First item seen for this year: the same field mapping as above, then a fresh
                    // tuple of three empty lists is created for the year.
                    oporcli opor = new oporcli();
                    opor.dfecha = Convert.ToDateTime(oportunidadRow["dfecha"]);
                    opor.fechacierre = oportunidadRow.IsNull("fechacierre") ? new DateTime(3000, 1, 1) : Convert.ToDateTime(oportunidadRow["fechacierre"]);
                    opor.importecierre = oportunidadRow.IsNull("importecierre") ? 0 : Convert.ToDecimal(oportunidadRow["importecierre"]);
                    opor.icodusu = oportunidadRow.IsNull("icodusu") ? 0 : Convert.ToInt32(oportunidadRow["icodusu"]);
                    opor.oportunidad = oportunidadRow.IsNull("oportunidad") ? "" : oportunidadRow["oportunidad"].ToString();
                    opor.estado = oportunidadRow.IsNull("estado") ? "" : oportunidadRow["estado"].ToString();
                    if (opor.estado.Length > numCaracteresMaxEstado) numCaracteresMaxEstado = opor.estado.Length;
                    opor.etapa = oportunidadRow.IsNull("etapa") ? "" : oportunidadRow["etapa"].ToString();
                    if (opor.etapa.Length > numCaracteresMaxEtapa) numCaracteresMaxEtapa = opor.etapa.Length;
                    opor.tipo = oportunidadRow.IsNull("tipo") ? "" : oportunidadRow["tipo"].ToString();
                    if (opor.tipo.Length > numCaracteresMaxTipo) numCaracteresMaxTipo = opor.tipo.Length;

                    subusu subusuario = usuariosSv.obtenerUsuario(_instancia, _numEmpresa, Convert.ToInt32(opor.icodusu));
                    if (subusuario != null)
                        if (subusuario.nombre.Length > numCaracteresUsuario) numCaracteresUsuario = subusuario.nombre.Length;

                    List<oporcli> oportunidades1 = new List<oporcli>();
                    List<facturas> facturas1 = new List<facturas>();
                    List<prevcobros> previsiones1 = new List<prevcobros>();
                    // All three lists are created even though only Item1 is filled here, so the
                    // invoice and forecast loops can append to Item2 and Item3 without further
                    // checks.
                    Tuple<List<oporcli>, List<facturas>, List<prevcobros>> elementos = Tuple.Create(oportunidades1, facturas1, previsiones1);
                    oportunidadesporYear[year] = elementos;
                    oportunidadesporYear[year].Item1.Add(opor);
                }
            }


            ServicioFacturacion facturasSv = new ServicioFacturacion();
            // Client invoices are always fetched; for an expediente the result is then replaced by
            // the expediente query, so only one of the two lists is used.
            DataTable oporpfac = facturasSv.ObtenerListaFacturasCliente(contexto.instancia, contexto.numEmpresa, icodcli, null, false);
            if (esExpediente)
                oporpfac = facturasSv.ObtenerListaFacturasClienteAsociadasAExpediente(contexto.instancia, contexto.numEmpresa, inumexp, iyear, null, false, null);
            foreach (System.Data.DataRow facturaRow in oporpfac.Rows)
            {
                // Invoices are bucketed by their "yearfact" column, not by the year of their date.
                int year = facturaRow.Field<int>("yearfact");

                if (oportunidadesporYear.ContainsKey(year))
                {
                    facturas factura = new facturas();
                    factura.fecha = Convert.ToDateTime(facturaRow["fecha"]);
                    factura.inumfactura = facturaRow.IsNull("inumfactura") ? 0 : Convert.ToInt32(facturaRow["inumfactura"]);
                    factura.serie = facturaRow["serie"].ToString();
                    factura.codsubusu = Convert.ToInt32(facturaRow["Codsubusu"]);

                    // A second per-invoice lookup supplies totalderechoseuro and TotalDctoEuro,
                    // which the listing row does not provide, while TotalEuro comes from the
                    // listing row with null read as zero.
                    facturas factura2 = facturasSv.obtenerFactura(_instancia, _numEmpresa, year, factura.inumfactura, factura.codsubusu, factura.serie, true);
                    factura.totalderechoseuro = factura2.totalderechoseuro;
                    factura.TotalEuro = facturaRow.IsNull("totaleuro") ? 0 : Convert.ToDecimal(facturaRow["totaleuro"]);
                    factura.TotalDctoEuro = factura2.TotalDctoEuro;

                    // Existing year: append the invoice to Item2.
                    oportunidadesporYear[year].Item2.Add(factura);
                }
                else
                {
                    // New year: same mapping, then a new three-list tuple is registered before the
                    // invoice is added.
                    facturas factura = new facturas();
                    factura.fecha = Convert.ToDateTime(facturaRow["fecha"]);
                    factura.inumfactura = facturaRow.IsNull("inumfactura") ? 0 : Convert.ToInt32(facturaRow["inumfactura"]);
                    factura.serie = facturaRow["serie"].ToString();
                    factura.codsubusu = Convert.ToInt32(facturaRow["Codsubusu"]);

                    facturas factura2 = facturasSv.obtenerFactura(_instancia, _numEmpresa, year, factura.inumfactura, factura.codsubusu, factura.serie, true);
                    factura.totalderechoseuro = factura2.totalderechoseuro;
                    factura.TotalEuro = facturaRow.IsNull("totaleuro") ? 0 : Convert.ToDecimal(facturaRow["totaleuro"]);
                    factura.TotalDctoEuro = factura2.TotalDctoEuro;


                    List<oporcli> oportunidades1 = new List<oporcli>();
                    List<facturas> facturas1 = new List<facturas>();
                    List<prevcobros> previsiones1 = new List<prevcobros>();
                    Tuple<List<oporcli>, List<facturas>, List<prevcobros>> elementos = Tuple.Create(oportunidades1, facturas1, previsiones1);
                    oportunidadesporYear[year] = elementos;
                    oportunidadesporYear[year].Item2.Add(factura);
                }
            }


            ServicioCobros cobrosSv = new ServicioCobros();
            // Client forecasts are always loaded; for an expediente the result is replaced by the
            // expediente query.
            DataTable dtCobros = cobrosSv.obtenerPrevisionesCobroCliente(contexto.instancia, contexto.numEmpresa, icodcli, false);
            if (esExpediente) 
                dtCobros = cobrosSv.obtenerPrevisionesCobroAsociadasAExpediente(contexto.instancia, contexto.numEmpresa, inumexp, iyear);
            // Keeps only forecasts with no invoice number; forecasts linked to an invoice are
            // fetched per invoice in the rendering loops instead.
            DataRow[] filtrardtCobros = dtCobros.Select("inumfactura is null");
            if (filtrardtCobros.Length > 0)
                dtCobros = filtrardtCobros.CopyToDataTable();
            else
                dtCobros.Clear();
            foreach (DataRow previsionRow in dtCobros.Rows)
            {
                // Forecasts are bucketed by the year of their own date.
                int year = ((DateTime)previsionRow["fecha"]).Year;

                if (oportunidadesporYear.ContainsKey(year))
                {
                    prevcobros prevision = new prevcobros();
                    prevision.fecha = Convert.ToDateTime(previsionRow["fecha"]);
                    prevision.id = Convert.ToInt32(previsionRow["id"]);
                    prevision.inumfactura = previsionRow.IsNull("inumfactura") ? 0 : Convert.ToInt32(previsionRow["inumfactura"]);
                    prevision.serie = previsionRow["serie"].ToString();
                    prevision.codsubusu = previsionRow.IsNull("Codsubusu") ? 0 : Convert.ToInt32(previsionRow["Codsubusu"]);
                    prevision.total = previsionRow.IsNull("total") ? 0 : Convert.ToDecimal(previsionRow["total"]);

                    // Null flags become 0, so the LINQ totals below treat a missing cobrado or
                    // impagado the same as an explicit 0.
                    prevision.cobrado = previsionRow.IsNull("cobrado") ? Convert.ToInt16(0) : Convert.ToInt16(previsionRow["cobrado"]);
                    prevision.impagado = previsionRow.IsNull("impagado") ? Convert.ToInt16(0) : Convert.ToInt16(previsionRow["impagado"]);
                    prevision.importeimpagado = previsionRow.IsNull("importeimpagado") ? 0 : Convert.ToDecimal(previsionRow["importeimpagado"]);
                    prevision.fechaimpagado = FactoriaConexionSqlServer.getNullableDateTime(previsionRow["fechaimpagado"]);
                    prevision.tipoimpago = previsionRow.IsNull("tipoimpago") ? "" : previsionRow["tipoimpago"].ToString();

                    // Existing year: append to Item3.
                    oportunidadesporYear[year].Item3.Add(prevision);
                }
                else
                {
                    // New year: same mapping, then a new three-list tuple is registered before the
                    // forecast is added.
                    prevcobros prevision = new prevcobros();
                    prevision.fecha = Convert.ToDateTime(previsionRow["fecha"]);
                    prevision.id = Convert.ToInt32(previsionRow["id"]);
                    prevision.inumfactura = previsionRow.IsNull("inumfactura") ? 0 : Convert.ToInt32(previsionRow["inumfactura"]);
                    prevision.serie = previsionRow["serie"].ToString();
                    prevision.codsubusu = previsionRow.IsNull("Codsubusu") ? 0 : Convert.ToInt32(previsionRow["Codsubusu"]);
                    prevision.total = previsionRow.IsNull("total") ? 0 : Convert.ToDecimal(previsionRow["total"]);

                    prevision.cobrado = previsionRow.IsNull("cobrado") ? Convert.ToInt16(0) : Convert.ToInt16(previsionRow["cobrado"]);
                    prevision.impagado = previsionRow.IsNull("impagado") ? Convert.ToInt16(0) : Convert.ToInt16(previsionRow["impagado"]);
                    prevision.importeimpagado = previsionRow.IsNull("importeimpagado") ? 0 : Convert.ToDecimal(previsionRow["importeimpagado"]);
                    prevision.fechaimpagado = FactoriaConexionSqlServer.getNullableDateTime(previsionRow["fechaimpagado"]);
                    prevision.tipoimpago = previsionRow.IsNull("tipoimpago") ? "" : previsionRow["tipoimpago"].ToString();

                    List<oporcli> oportunidades1 = new List<oporcli>();
                    List<facturas> facturas1 = new List<facturas>();
                    List<prevcobros> previsiones1 = new List<prevcobros>();
                    Tuple<List<oporcli>, List<facturas>, List<prevcobros>> elementos = Tuple.Create(oportunidades1, facturas1, previsiones1);
                    oportunidadesporYear[year] = elementos;
                    oportunidadesporYear[year].Item3.Add(prevision);
                }

            }

            // Reassigned inside the invoice loops with each invoice's forecasts.
            DataTable oporcitodi = new DataTable();
            DataTable dtprevi = new DataTable();



            // SortedDictionary enumerates ascending, so OrderByDescending puts the newest year's
            // blocks at the top of every column.
            foreach (KeyValuePair<int, Tuple<List<oporcli>, List<facturas>, List<prevcobros>>> p in oportunidadesporYear.OrderByDescending(kv => kv.Key))
            {
                // Adds one row height for each line the taller of the opportunity and invoice
                // lists needs, plus one for the header: 3 opportunities and 1 invoice add 22 × 4 =
                // 88, taking 250 to 338.
                pnlForzarScroll.Height = pnlForzarScroll.Height + (fontheight * Math.Max(p.Value.Item1.Count + 1, p.Value.Item2.Count + 1));

                // Holds this year's opportunity box; the matching invoice, collection and unpaid
                // containers are built below and added to their columns in the same order.
                Panel pnlContenedorResumenEconomico = new Panel();

                // Year totals over the invoice-less forecasts only; they stay zero or null when
                // the year has none.
                decimal importeGanado = 0; decimal totalCobradoEuro = 0; decimal totalPendienteEuro = 0; int numeroCobros = 0; decimal totalImpagadoEuro = 0;
                decimal totalImpagadoPendienteEuro = 0; int numeroImpagados = 0; int numeroPendientes = 0; DateTime? fechaprimerCobro = null; DateTime? fechaprimerImpagado = null; DateTime? fechaprimerPendiente = null;
                if (p.Value.Item3.Count > 0)
                {
                    // Collected is cobrado 1 with impagado 0 or null. With forecasts (cobrado 1,
                    // total 100), (cobrado 0, total 50) and (cobrado 1, impagado 1, tipoimpago
                    // "Impagado", total 30), collected is 100.
                    totalCobradoEuro = (decimal)p.Value.Item3.Where(pc => pc.cobrado == 1 && (pc.impagado == null || pc.impagado == 0)).Sum(pc => pc.total);
                    // Pending is cobrado 0, or impagado 1 with tipoimpago equal to TIPOIMPAGO; the
                    // example above gives 50 + 30 = 80.
                    totalPendienteEuro = (decimal)p.Value.Item3.Where(pc => (pc.impagado == 1 && pc.tipoimpago == TIPOIMPAGO) || pc.cobrado == 0).Sum(pc => pc.total);
                    numeroCobros = (int)p.Value.Item3.Count();

                    // Unpaid totals use importeimpagado rather than total; the "pending" variants
                    // keep only rows whose tipoimpago equals TIPOIMPAGO.
                    totalImpagadoEuro = (decimal)p.Value.Item3.Where(pc => pc.impagado == 1).Sum(pc => pc.importeimpagado);
                    totalImpagadoPendienteEuro = (decimal)p.Value.Item3.Where(pc => pc.impagado == 1 && pc.tipoimpago == TIPOIMPAGO).Sum(pc => pc.importeimpagado);
                    numeroImpagados = p.Value.Item3.Where(pc => pc.impagado == 1).Count();
                    numeroPendientes = p.Value.Item3.Where(pc => pc.impagado == 1 && pc.tipoimpago == TIPOIMPAGO).Count();

                    // Adds this year's invoice-less unpaid count to the running line total that
                    // controls the unpaid column's visibility.
                    numeroLineas = numeroLineas + numeroImpagados;

                    // The earliest date is taken over all of the year's forecasts; each minimum is
                    // only computed when its count is positive, which keeps Min off an empty set.
                    if (numeroCobros > 0)
                        fechaprimerCobro = p.Value.Item3.Min(pc => pc.fecha);
                    if (numeroImpagados > 0)
                        fechaprimerImpagado = p.Value.Item3.Where(pc => pc.impagado == 1 && pc.fechaimpagado != null).Min(pc => pc.fechaimpagado);
                    if (numeroPendientes > 0)
                        fechaprimerPendiente = p.Value.Item3.Where(pc => pc.impagado == 1 && pc.fecha != null).Min(pc => pc.fecha);

                }

                // Width 515 fits inside the 520-pixel minimum width the designer gives the
                // opportunity column.
                RichTextBox rtbOportunidad = new RichTextBox();
                rtbOportunidad.ReadOnly = true;
                rtbOportunidad.Width = 515;
                rtbOportunidad.Height = fontheight;
                rtbOportunidad.BackColor = Color.White;
                rtbOportunidad.Font = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                rtbOportunidad.BorderStyle = BorderStyle.None;
                rtbOportunidad.WordWrap = false;
                int numOportunidades = p.Value.Item1.Count;
                // Only opportunities whose etapa contains "Ganada" add their closing amount to the
                // year's won total.
                foreach (oporcli o in p.Value.Item1)
                {
                    if (o.etapa.Contains("Ganada")) importeGanado += Convert.ToDecimal(o.importecierre);
                }

                // The year header is written only if any opportunity passed the filter at all, not
                // just in this year; otherwise the box begins directly with rows.
                if (oporcliencli.Rows.Count > 0)
                {
                    rtbOportunidad.ScrollBars = RichTextBoxScrollBars.None;
                    rtbOportunidad.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                    // The year is printed only in this column's header; the invoice column repeats
                    // it only when this column is hidden.
                    rtbOportunidad.AppendText(Convert.ToString(p.Key));
                    rtbOportunidad.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                    rtbOportunidad.AppendText(" Nº Oportunidades: " + p.Value.Item1.Count +
                        " Importe Ganadas: " + String.Format("{0:0.##}", Convert.ToDouble(importeGanado)));
                    // Every line pair appended to a box is matched by one fontheight added to its
                    // height, since the boxes show no scrollbars.
                    rtbOportunidad.AppendText("\u2028" + "\u2028");

                    rtbOportunidad.Height = rtbOportunidad.Height + fontheight;
                    rtbOportunidad.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                }


                char spaceCharacter = ' ';
                int siguiente = 1;
                // Newest closing date first; open opportunities, carrying 1 January 3000, come
                // before any closed one.
                foreach (oporcli op in p.Value.Item1.OrderByDescending(o => o.fechacierre))
                {
                    // The user is looked up again for display; when none is found an empty "()"
                    // takes the place of the name.
                    subusu subusuario = usuariosSv.obtenerUsuario(_instancia, _numEmpresa, Convert.ToInt32(op.icodusu));
                    if (subusuario != null)
                    {
                        rtbOportunidad.AppendText(op.dfecha.ToShortDateString() + " ");
                        // The 3000-01-01 date becomes "__/__/____", which like a short date fills
                        // the 10 characters that PadRight reserves.
                        string fechacierrestring = Convert.ToDateTime(op.fechacierre.Value) == new DateTime(3000, 1, 1) ? "__/__/____" : op.fechacierre.Value.ToShortDateString();
                        rtbOportunidad.AppendText(fechacierrestring.PadRight(10));
                        rtbOportunidad.AppendText(" " + op.oportunidad.PadRight(numCaracteresMaxOportunidad, spaceCharacter));
                        rtbOportunidad.AppendText("(" + subusuario.nombre + ") ".PadRight(numCaracteresUsuario, spaceCharacter));
                        // XOR with Bold flips the current style, so after the regular font set
                        // above the etapa text is bold until the font is reset to regular below.
                        rtbOportunidad.SelectionFont = new Font(rtbOportunidad.SelectionFont, rtbOportunidad.SelectionFont.Style ^ FontStyle.Bold);
                        rtbOportunidad.AppendText(op.etapa.PadRight(numCaracteresMaxEtapa, spaceCharacter));
                        rtbOportunidad.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                        // The "0.##" format drops trailing zeros: 1250.50 prints as "1250.5" and
                        // 300 as "300".
                        rtbOportunidad.AppendText("  " + String.Format("{0:0.##}", Convert.ToDouble(op.importecierre)).PadRight(12));
                    }
                    else
                    {
                        rtbOportunidad.AppendText(op.dfecha.ToShortDateString() + " ");
                        string fechacierrestring = Convert.ToDateTime(op.fechacierre.Value) == new DateTime(3000, 1, 1) ? "__/__/____" : op.fechacierre.Value.ToShortDateString();
                        rtbOportunidad.AppendText(fechacierrestring.PadRight(10));
                        rtbOportunidad.AppendText(" " + op.oportunidad.PadRight(numCaracteresMaxOportunidad, spaceCharacter));
                        // Same layout as the branch above, with empty parentheses standing in for
                        // the missing user name.
                        rtbOportunidad.AppendText("()  ".PadRight(numCaracteresUsuario, spaceCharacter));
                        rtbOportunidad.SelectionFont = new Font(rtbOportunidad.SelectionFont, rtbOportunidad.SelectionFont.Style ^ FontStyle.Bold);
                        rtbOportunidad.AppendText(op.etapa.PadRight(numCaracteresMaxEtapa, spaceCharacter));
                        rtbOportunidad.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad, FontStyle.Regular);
                        rtbOportunidad.AppendText("  " + String.Format("{0:0.##}", Convert.ToDouble(op.importecierre)).PadRight(12));
                    }

                    // Between entries two breaks leave a blank line so each entry occupies one row
                    // step; after the last entry a single break closes the block. Each case adds
                    // one fontheight.
                    if (siguiente < p.Value.Item1.Count)
                    {



                        rtbOportunidad.AppendText("\u2028" + "\u2028");
                        rtbOportunidad.Height = rtbOportunidad.Height + fontheight;
                    }
                    if (siguiente == p.Value.Item1.Count)
                    {
                        rtbOportunidad.AppendText("\u2028");
                        rtbOportunidad.Height = rtbOportunidad.Height + fontheight;
                    }
                    siguiente = siguiente + 1;

                }
                // With more invoices than opportunities, blank line pairs make up the difference
                // so the next year starts level with the invoice column: 2 opportunities and 5
                // invoices add 3 pairs.
                if (p.Value.Item2.Count > p.Value.Item1.Count)
                {
                    int numsaltos2 = p.Value.Item2.Count - p.Value.Item1.Count;
                    for (int i = 0; i < numsaltos2; i++)
                    {
                        rtbOportunidad.AppendText("\u2028" + "\u2028");
                        rtbOportunidad.Height = rtbOportunidad.Height + fontheight;
                    }
                }

                // Reserves the row where the collection and unpaid columns print the summary of
                // invoice-less forecasts, keeping all four columns aligned.
                if (p.Value.Item3.Count > 0 && (numeroCobros > 0 || numeroImpagados > 0))
                {
                    rtbOportunidad.AppendText("\u2028" + "\u2028");
                    rtbOportunidad.Height = rtbOportunidad.Height + fontheight;
                }


                // GrowAndShrink lets the container follow the box's final height after all
                // appends.
                pnlContenedorResumenEconomico.AutoSize = true;
                pnlContenedorResumenEconomico.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                pnlContenedorResumenEconomico.Controls.Add(rtbOportunidad);


                //Facturas

                Panel pnlContenedorFacturas = new Panel();
                pnlContenedorFacturas.AutoSize = true;
                // Base per invoice is totalderechoseuro minus TotalDctoEuro: invoices with (1000,
                // 100) and (500, 0) give a year base of 1400.
                decimal totalBase = 0;
                decimal totalFactura = 0;
                foreach (facturas f in p.Value.Item2)
                {
                    totalBase = totalBase + Convert.ToDecimal(f.totalderechoseuro) - Convert.ToDecimal(f.TotalDctoEuro);
                    totalFactura = totalFactura + Convert.ToDecimal(f.TotalEuro);
                }

                // Width 440 fits the 450-pixel minimum the designer gives the invoice column.
                RichTextBox rtbFactura = new RichTextBox();
                rtbFactura.ReadOnly = true;
                rtbFactura.Width = 440;
                rtbFactura.Height = fontheight;
                rtbFactura.BackColor = Color.White;
                rtbFactura.Font = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                rtbFactura.BorderStyle = BorderStyle.None;
                rtbFactura.WordWrap = false;
                rtbFactura.ScrollBars = RichTextBoxScrollBars.None;
                // The header is written whenever the year has invoices; when it has none and the
                // opportunity column is hidden, only a blank line pair is written to hold the
                // header row.
                if (p.Value.Item2.Count > 0)
                {
                    // Same condition that made the opportunity column visible: if it is shown the
                    // year already appears there, so this header omits it.
                    if (contexto.configuracion.bvercontroloportunidad && oporcliencli.Rows.Count > 0)
                    {
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                        rtbFactura.AppendText("Nº Facturas: " + p.Value.Item2.Count() +
                       " Base Imponible " + String.Format("{0:0.##}", totalBase) +
                        " Total Fact: " + String.Format("{0:0.##}", Convert.ToDouble(totalFactura)));
                        rtbFactura.AppendText("\u2028" + "\u2028");


                        rtbFactura.Height = rtbFactura.Height + fontheight;
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                    }
                    else
                    {
                        // Opportunity column hidden, so the year is prefixed here to label the
                        // block.
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                        rtbFactura.AppendText(Convert.ToString(p.Key) + " Nº Facturas: " + p.Value.Item2.Count() +
                        " Base Imponible " + String.Format("{0:0.##}", totalBase) +
                        " Total Fact: " + String.Format("{0:0.##}", Convert.ToDouble(totalFactura)));
                        rtbFactura.AppendText("\u2028" + "\u2028");

                        rtbFactura.Height = rtbFactura.Height + fontheight;
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                    }
                }
                else
                {
                    // No invoices this year but the opportunity column is shown: a zero-count
                    // header still keeps this column's first row level with the opportunity
                    // header.
                    if (contexto.configuracion.bvercontroloportunidad && oporcliencli.Rows.Count > 0)
                    {
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                        rtbFactura.AppendText("Nº Facturas: " + p.Value.Item2.Count() +
                        " Base Imponible " + String.Format("{0:0.##}", totalBase) +
                        " Total Fact: " + String.Format("{0:0.##}", Convert.ToDouble(totalFactura)));
                        rtbFactura.AppendText("\u2028" + "\u2028");


                        rtbFactura.Height = rtbFactura.Height + fontheight;
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                    }
                    else
                    {
                        // No invoices and no opportunity column: the blank pair only holds the
                        // header row's height.
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                        rtbFactura.AppendText("\u2028"+ "\u2028");


                        rtbFactura.Height = rtbFactura.Height + fontheight;
                        rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                    }
                }

                // Year-wide running values that start from the invoice-less forecast totals and
                // grow with each invoice's forecasts; the collection and unpaid headers print
                // them.
                int grpTitulo3;
                double totalCobradoEuro3; double totalPendienteEuro3;
                grpTitulo3 = numeroCobros;
                totalCobradoEuro3 = Convert.ToDouble(totalCobradoEuro);
                totalPendienteEuro3 = Convert.ToDouble(totalPendienteEuro);
                int numeroImpagados3 = 0;
                // Seeded with the invoice-less unpaid count; each invoice's unpaid forecasts are
                // added below.
                int totalNumeroImpagados3 = numeroImpagados;
                int numeroPendientes3;
                numeroPendientes3 = numeroPendientes;
                double totalImpagadoEuro3;
                double totalImpagadoPendienteEuro3;
                totalImpagadoEuro3 = Convert.ToDouble(totalImpagadoEuro);
                totalImpagadoPendienteEuro3 = Convert.ToDouble(totalImpagadoPendienteEuro);
                int siguiente3 = 1;



                // This first pass over the invoices both writes the invoice rows and accumulates
                // the collection and unpaid totals that the headers of the next two columns need
                // before their own rows are written.
                foreach (facturas f in p.Value.Item2)
                {

                    rtbFactura.AppendText(f.fecha.Value.ToShortDateString() +
                        "  " + f.inumfactura + "  ");
                    // The serie is printed bold through the same XOR toggle as the opportunity
                    // rows, then the regular font is restored.
                    rtbFactura.SelectionFont = new Font(rtbFactura.SelectionFont, rtbFactura.SelectionFont.Style ^ FontStyle.Bold);
                    rtbFactura.AppendText(f.serie.ToString());
                    rtbFactura.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                    // Each row shows the invoice's own base (derechos minus discount) and total,
                    // matching the per-invoice terms summed into the year header.
                    rtbFactura.AppendText("  Base Imponible: " +
                        String.Format("{0:0.##}", Convert.ToDouble(f.totalderechoseuro - f.TotalDctoEuro)) +
                        "  Total Fact: " + String.Format("{0:0.##}", Convert.ToDouble(f.TotalEuro)));


                    // Same break pattern as the opportunity rows, so the nth invoice sits on the
                    // same visual row as the nth opportunity.
                    if (siguiente3 < p.Value.Item2.Count)
                    {
                        rtbFactura.AppendText("\u2028" + "\u2028");
                        rtbFactura.Height = rtbFactura.Height + fontheight;
                    }
                    if (siguiente3 == p.Value.Item2.Count)
                    {
                        rtbFactura.AppendText("\u2028");
                        rtbFactura.Height = rtbFactura.Height + fontheight;
                    }

                    siguiente3 = siguiente3 + 1;




                    // Fetches the forecasts tied to this invoice by invoice year, number,
                    // codsubusu and serie; the year comes from the invoice date, not "yearfact".
                    oporcitodi = cobrosSv.obtenerPrevisionesCobro(contexto.instancia, contexto.numEmpresa, Convert.ToDateTime(f.fecha).Year, f.inumfactura, f.codsubusu, f.serie, null);
                    DataTable oenv = new DataTable();
                    DataTable oenv2 = new DataTable();
                    object sumatotalenv = 0;
                    object sumatotalenv2 = 0;


                    if (oporcitodi.Rows.Count > 0)
                    {
                        // Collected rows sum importecobrado; pending rows, unpaid of type
                        // 'Impagado' or not collected, sum total. Each sum starts at 0, so an
                        // invoice with no matching rows adds nothing.
                        DataRow[] filtrarenv = oporcitodi.Select("(impagado = 0 OR impagado is null) AND cobrado = 1");
                        DataRow[] filtrarenv2 = oporcitodi.Select("(impagado = 1 AND tipoimpago='Impagado') OR (cobrado = 0 OR cobrado is null)");
                        if (filtrarenv.Length > 0)
                        {
                            oenv = filtrarenv.CopyToDataTable();
                            // Compute over the filtered copy returns the column sum as an object,
                            // converted to double when added below.
                            sumatotalenv = oenv.Compute("Sum(importecobrado)", string.Empty);
                        }
                        else
                            oenv.Clear();

                        if (filtrarenv2.Length > 0)
                        {
                            oenv2 = filtrarenv2.CopyToDataTable();
                            sumatotalenv2 = oenv2.Compute("Sum(total)", string.Empty);
                        }
                    }

                    // Pending grows for every invoice, while the collected total and the count
                    // below only change when the invoice has forecasts.
                    totalPendienteEuro3 = totalPendienteEuro3 + Convert.ToDouble(sumatotalenv2);
                    if (oporcitodi.Rows.Count > 0)
                    {


                        totalCobradoEuro3 = totalCobradoEuro3 + Convert.ToDouble(sumatotalenv);
                        // The collection count adds every forecast of the invoice, whether
                        // collected, pending or neither.
                        grpTitulo3 = grpTitulo3 + oporcitodi.Rows.Count;
                    }



                    // Same query as above, now narrowed to rows with impagado 1 to count unpaid
                    // forecasts of any type.
                    dtprevi = cobrosSv.obtenerPrevisionesCobro(contexto.instancia, contexto.numEmpresa, Convert.ToDateTime(f.fecha).Year, f.inumfactura, f.codsubusu, f.serie, null);
                    if (dtprevi.Rows.Count > 0)
                    {
                        // If no row is unpaid the table is cleared so the count check below sees
                        // zero.
                        DataRow[] filtrarenv3 = dtprevi.Select("impagado = 1");
                        if (filtrarenv3.Length > 0)
                            dtprevi = filtrarenv3.CopyToDataTable();
                        else
                            dtprevi.Clear();
                    }

                    if (dtprevi.Rows.Count > 0)
                    {

                        // Sums importeimpagado over the unpaid rows of type 'Impagado', or 0 when
                        // there are none, keeping CopyToDataTable off an empty array.
                        object sumatotalenv3 = dtprevi.Select("tipoimpago='Impagado'").Count() > 0 ?
                            dtprevi.Select("tipoimpago='Impagado'").CopyToDataTable().Compute("Sum(importeimpagado)", string.Empty) : 0;

                        object sumatotalenv4 = dtprevi.Select("tipoimpago='Impagado'").Count();

                        int numcobros = dtprevi.Rows.Count;
                        // Unpaid counts add every unpaid forecast of the invoice, while pending
                        // counts add only those of type 'Impagado'; the running line total gets
                        // the updated unpaid count, keeping the unpaid column visible.
                        totalNumeroImpagados3 = totalNumeroImpagados3 + numcobros;
                        numeroLineas = numeroLineas + totalNumeroImpagados3;
                        numeroImpagados3 = numeroImpagados3 + numcobros;
                        numeroPendientes3 = numeroPendientes3 + Convert.ToInt32(sumatotalenv4);

                        if (Convert.ToInt32(numcobros) > 0)
                        {
                            totalImpagadoEuro3 = totalImpagadoEuro3 + Convert.ToDouble(sumatotalenv);
                            totalImpagadoPendienteEuro3 = totalImpagadoPendienteEuro3 + Convert.ToDouble(sumatotalenv3);
                        }

                    }
                }

                // With more opportunities than invoices, blank pairs pad this column to the
                // opportunity column's height, mirroring the padding added there for the opposite
                // case.
                if (p.Value.Item1.Count > p.Value.Item2.Count)
                {
                    int numsaltos = p.Value.Item1.Count - p.Value.Item2.Count;
                    for (int i = 0; i < numsaltos; i++)
                    {
                        rtbFactura.AppendText("\u2028" + "\u2028");
                        rtbFactura.Height = rtbFactura.Height + fontheight;
                    }
                }
                // Reserves the same summary row as the opportunity column for the invoice-less
                // forecast line.
                if (p.Value.Item3.Count > 0 && (numeroCobros > 0 || numeroImpagados > 0))
                {
                    rtbFactura.AppendText("\u2028" + "\u2028");
                    rtbFactura.Height = rtbFactura.Height + fontheight;
                }

                pnlContenedorFacturas.AutoSize = true;
                pnlContenedorFacturas.Controls.Add(rtbFactura);



                //Cobros

                Panel pnlContenedorCobros = new Panel();
                // Width 345 fits the 350-pixel minimum the designer gives the collection column.
                RichTextBox rtbCobros = new RichTextBox();
                rtbCobros.ReadOnly = true;
                rtbCobros.Width = 345;
                rtbCobros.Height = fontheight;
                rtbCobros.BackColor = Color.White;
                rtbCobros.Font = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                rtbCobros.BorderStyle = BorderStyle.None;
                rtbCobros.WordWrap = false;
                rtbCobros.ScrollBars = RichTextBoxScrollBars.None;
                // The header appears when the year has invoices or invoice-less forecasts and
                // shows the running totals accumulated in the invoice pass; otherwise a blank pair
                // holds its row.
                if (p.Value.Item2.Count > 0 || numeroCobros > 0)
                {
                    rtbCobros.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                    rtbCobros.AppendText("Nº Cobros: " + grpTitulo3 +
                       "  Cobrado: " + String.Format("{0:0.##}", Convert.ToDouble(totalCobradoEuro3)) +
                       "  Pendiente: " + String.Format("{0:0.##}", Convert.ToDouble(totalPendienteEuro3)));
                    rtbCobros.AppendText("\u2028" + "\u2028");

                    rtbCobros.Height = rtbCobros.Height + fontheight;
                    rtbCobros.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                }
                else
                {
                    rtbCobros.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                    rtbCobros.AppendText("\u2028" + "\u2028");

                    rtbCobros.Height = rtbCobros.Height + fontheight;
                    rtbCobros.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                }

                // Row counter reset so this column's break pattern matches the invoice rows one
                // for one.
                siguiente3 = 1;


                // Second pass over the invoices, writing one collection row per invoice on the
                // same visual row as that invoice.
                foreach (facturas f in p.Value.Item2)
                {
                    // Same per-invoice query as the first pass; the result is used here only to
                    // build this invoice's row.
                    oporcitodi = cobrosSv.obtenerPrevisionesCobro(contexto.instancia, contexto.numEmpresa, Convert.ToDateTime(f.fecha).Year, f.inumfactura, f.codsubusu, f.serie, null);
                    DataTable oenv = new DataTable();
                    DataTable oenv2 = new DataTable();
                    object sumatotalenv = 0;
                    object sumatotalenv2 = 0;
                    int numcobros = 0;
                    int numcob = 0;
                    if (oporcitodi.Rows.Count > 0)
                    {
                        // Here filtrarenv holds the pending rows and filtrarenv2 the collected
                        // ones, the reverse of the names used in the invoice pass.
                        DataRow[] filtrarenv = oporcitodi.Select("(impagado = 1 AND tipoimpago='Impagado') OR (cobrado = 0 OR cobrado is null)");
                        DataRow[] filtrarenv2 = oporcitodi.Select("(impagado = 0 or impagado is null) AND cobrado = 1");
                        if (filtrarenv.Length > 0)
                        {
                            oenv = filtrarenv.CopyToDataTable();
                            numcobros = oenv.Rows.Count;
                            sumatotalenv = oenv.Compute("Sum(total)", string.Empty);
                            totalPendienteEuro3 = totalPendienteEuro3 + Convert.ToDouble(sumatotalenv);

                        }
                        else
                            oenv.Clear();

                        if (filtrarenv2.Length > 0)
                        {
                            oenv2 = filtrarenv2.CopyToDataTable();
                            numcob = oenv2.Rows.Count;
                            sumatotalenv2 = oenv2.Compute("Sum(importecobrado)", string.Empty);
                        }
                    }
                    // Invoices without forecasts write no text but still receive the line breaks
                    // below, keeping rows aligned.
                    if (oporcitodi.Rows.Count > 0)
                    {
                        // The row shows the earliest forecast date, the forecast count, then
                        // collected count and importecobrado sum, then pending count and total
                        // sum. Two collected of 100 and 50 and one pending of 30 print "3 Cobros",
                        // "2 Cobrados:150" and "1 Pendientes:30".
                        object sumaspp = oporcitodi.Compute("Min(fecha)", string.Empty);
                        totalCobradoEuro3 = totalCobradoEuro3 + Convert.ToDouble(sumatotalenv2);
                        DataView view = oporcitodi.DefaultView;
                        view.Sort = " id asc";
                        DataTable sortedDT = view.ToTable();

                        rtbCobros.AppendText(Convert.ToDateTime(sumaspp).ToShortDateString() + "  ");
                        rtbCobros.SelectionFont = new Font(rtbCobros.SelectionFont, rtbCobros.SelectionFont.Style ^ FontStyle.Bold);
                        rtbCobros.AppendText(oporcitodi.Rows.Count + " Cobros  ");
                        rtbCobros.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                        rtbCobros.AppendText(" " + numcob + " Cobrados:" + String.Format("{0:0.##}", Convert.ToDouble(sumatotalenv2)));
                        rtbCobros.AppendText("  |  " + numcobros + " Pendientes:" + String.Format("{0:0.##}", Convert.ToDouble(sumatotalenv)));
                    }



                    // Same break pattern as the invoice rows.
                    if (siguiente3 < p.Value.Item2.Count)
                    {
                        rtbCobros.AppendText("\u2028" + "\u2028");
                        rtbCobros.Height = rtbCobros.Height + fontheight;
                    }
                    if (siguiente3 == p.Value.Item2.Count)
                    {
                        rtbCobros.AppendText("\u2028");
                        rtbCobros.Height = rtbCobros.Height + fontheight;
                    }

                    siguiente3 = siguiente3 + 1;





                }
                // Pads this column to the opportunity column's height when there are more
                // opportunities than invoices.
                if (p.Value.Item1.Count > p.Value.Item2.Count)
                {
                    int numsaltos = p.Value.Item1.Count - p.Value.Item2.Count;
                    for (int i = 0; i < numsaltos; i++)
                    {
                        rtbCobros.AppendText("\u2028" + "\u2028");
                        rtbCobros.Height = rtbCobros.Height + fontheight;
                    }
                }

                // The invoice-less forecast summary goes on the row reserved in the other columns;
                // it is only written when there are forecasts and any collection or unpaid count.
                if (p.Value.Item3.Count > 0 && (numeroCobros > 0 || numeroImpagados > 0))
                {
                    // Uses the totals from the invoice-less forecasts only, not the running totals
                    // shown in the header.
                    if (numeroCobros > 0)
                    {
                        rtbCobros.AppendText("\u2028");
                        // Prints two spaces instead of a date when no earliest date was found.
                        if ((System.Nullable<DateTime>)fechaprimerCobro == null)
                            rtbCobros.AppendText("  ");
                        else
                            rtbCobros.AppendText(Convert.ToDateTime(fechaprimerCobro).ToShortDateString() + "  ");
                        rtbCobros.SelectionFont = new Font(rtbCobros.SelectionFont, rtbCobros.SelectionFont.Style ^ FontStyle.Bold);
                        rtbCobros.AppendText(numeroCobros + " Cobros  ");
                        rtbCobros.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                        rtbCobros.AppendText("Cobrado:" + String.Format("{0:0.##}", Convert.ToDouble(totalCobradoEuro)));
                        rtbCobros.AppendText("  Pendiente:" + String.Format("{0:0.##}", Convert.ToDouble(totalPendienteEuro)));
                        rtbCobros.AppendText("\u2028");
                        rtbCobros.Height = rtbCobros.Height + fontheight;
                    }
                    else if (numeroImpagados > 0)
                    {
                        // No collection line to show, but the row is still occupied so the column
                        // stays level with the others.
                        rtbCobros.AppendText("\u2028" + "\u2028");
                        rtbCobros.Height = rtbCobros.Height + fontheight;
                    }

                }

                // The container takes the box's final height; the column's flow panel stacks it
                // under the previous year.
                pnlContenedorCobros.AutoSize = true;
                pnlContenedorCobros.Controls.Add(rtbCobros);

                //Impagados
                Panel pnlContenedorImpagados = new Panel();

                // Width 340 fits the 350-pixel minimum the designer gives the unpaid column.
                RichTextBox rtbImpagados = new RichTextBox();
                rtbImpagados.ReadOnly = true;
                rtbImpagados.Width = 340;
                rtbImpagados.Height = fontheight;
                rtbImpagados.BackColor = Color.White;
                rtbImpagados.Font = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                rtbImpagados.BorderStyle = BorderStyle.None;
                rtbImpagados.WordWrap = false;
                rtbImpagados.ScrollBars = RichTextBoxScrollBars.None;
                // Header appears when the year has invoices or invoice-less unpaid forecasts; it
                // prints the unpaid and pending counts and the pending amount built up during the
                // invoice pass.
                if (p.Value.Item2.Count > 0 || numeroImpagados > 0)
                {
                    rtbImpagados.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                    rtbImpagados.AppendText("Nº Impagados: " + totalNumeroImpagados3 +
                       " Nº Pendientes: " + numeroPendientes3 +
                       " Pendiente: " + String.Format("{0:0.##}", Convert.ToDouble(totalImpagadoPendienteEuro3)));
                    rtbImpagados.AppendText("\u2028" + "\u2028");

                    rtbImpagados.Height = rtbImpagados.Height + fontheight;
                    rtbImpagados.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                }
                else
                {
                    rtbImpagados.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteTituloNumeroOportunidad, FontStyle.Bold);
                    rtbImpagados.AppendText("\u2028" + "\u2028");

                    rtbImpagados.Height = rtbImpagados.Height + fontheight;
                    rtbImpagados.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                }

                // Row counter reset again so unpaid rows follow the invoice rows one for one.
                siguiente3 = 1;


                // Third pass over the invoices, writing one unpaid row per invoice.
                foreach (facturas f in p.Value.Item2)
                {
                    dtprevi = cobrosSv.obtenerPrevisionesCobro(contexto.instancia, contexto.numEmpresa, Convert.ToDateTime(f.fecha).Year, f.inumfactura, f.codsubusu, f.serie, null);

                    if (dtprevi.Rows.Count > 0)
                    {
                        // Unlike the invoice pass, only unpaid rows of type 'Impagado' are kept
                        // here.
                        DataRow[] filtrarenv3 = dtprevi.Select("impagado = 1 and tipoimpago='Impagado'");
                        if (filtrarenv3.Length > 0)
                            dtprevi = filtrarenv3.CopyToDataTable();
                        else
                            dtprevi.Clear();
                    }
                    // With no such rows nothing is printed for the invoice, but the breaks below
                    // still keep its row.
                    int numcob2 = dtprevi.Rows.Count;
                    if(Convert.ToInt32(numcob2)>0)
                    {
                        // After the filter above every remaining row already has that type, so
                        // this sums importeimpagado over all of them.
                        object sumatotalenv3 = dtprevi.Select("tipoimpago='Impagado'").Count() > 0 ?
                            dtprevi.Select("tipoimpago='Impagado'").CopyToDataTable().Compute("Sum(importeimpagado)", string.Empty) : 0;
                        // Earliest date of the pending unpaid rows, printed first on the line.
                        object sumaspp = dtprevi.Compute("Min(fecha)", string.Empty);

                        // A row shows that date, the count in bold, then the pending amount: two
                        // rows of 40 and 60 print "2 Pendientes  Pendiente:100".
                        rtbImpagados.AppendText(Convert.ToDateTime(sumaspp).ToShortDateString() + "  ");
                        rtbImpagados.SelectionFont = new Font(rtbImpagados.SelectionFont, rtbImpagados.SelectionFont.Style ^ FontStyle.Bold);
                        rtbImpagados.AppendText(dtprevi.Rows.Count + " Pendientes");
                        rtbImpagados.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                        rtbImpagados.AppendText("  Pendiente:" + String.Format("{0:0.##}", Convert.ToDouble(sumatotalenv3)));
                    }


                   
                    // Same break pattern as the invoice rows.
                    if (siguiente3 < p.Value.Item2.Count)
                    {
                        rtbImpagados.AppendText("\u2028" + "\u2028");
                        rtbImpagados.Height = rtbImpagados.Height + fontheight;
                    }
                    if (siguiente3 == p.Value.Item2.Count)
                    {
                        rtbImpagados.AppendText("\u2028");
                        rtbImpagados.Height = rtbImpagados.Height + fontheight;
                    }

                    siguiente3 = siguiente3 + 1;




                }

                // Pads to the opportunity column's height when opportunities outnumber invoices.
                if (p.Value.Item1.Count > p.Value.Item2.Count)
                {
                    int numsaltos = p.Value.Item1.Count - p.Value.Item2.Count;
                    for (int i = 0; i < numsaltos; i++)
                    {
                        rtbImpagados.AppendText("\u2028" + "\u2028");
                        rtbImpagados.Height = rtbImpagados.Height + fontheight;
                    }
                }

                // Invoice-less forecast summary row, aligned with the same row in the other three
                // columns.
                if (p.Value.Item3.Count > 0 && (numeroCobros > 0 || numeroImpagados > 0))
                {
                    // Printed only when some invoice-less forecast is unpaid of type 'Impagado';
                    // the amount is the importeimpagado sum of those rows.
                    if (numeroPendientes > 0)
                    {
                        rtbImpagados.AppendText("\u2028");
                        if ((System.Nullable<DateTime>)fechaprimerPendiente == null)
                            rtbImpagados.AppendText("  ");
                        else
                            rtbImpagados.AppendText(Convert.ToDateTime(fechaprimerPendiente).ToShortDateString() + "  ");
                        rtbImpagados.SelectionFont = new Font(rtbImpagados.SelectionFont, rtbImpagados.SelectionFont.Style ^ FontStyle.Bold);
                        rtbImpagados.AppendText(numeroPendientes + " Pendientes  ");
                        rtbImpagados.SelectionFont = new Font("Microsoft Sans Serif", tamañoFuenteOportunidad);
                        rtbImpagados.AppendText(" Pendiente:" + String.Format("{0:0.##}", Convert.ToDouble(totalImpagadoPendienteEuro)));
                        rtbImpagados.AppendText("\u2028");
                        rtbImpagados.Height = rtbImpagados.Height + fontheight;
                    }
                    else if (numeroCobros > 0)
                    {
                        // Collections exist but nothing is pending here, so a blank pair keeps the
                        // reserved row.
                        rtbImpagados.AppendText("\u2028" + "\u2028");
                        rtbImpagados.Height = rtbImpagados.Height + fontheight;
                    }
                }

                // AutoSize lets the container match the box's final height.
                pnlContenedorImpagados.AutoSize = true;
                pnlContenedorImpagados.Controls.Add(rtbImpagados);


                // One block per year is added to each column in the same order, so the nth block
                // of every column belongs to the same year.
                mnFLPanelOportunidades.Controls.Add(pnlContenedorResumenEconomico);
                mnFLPanelFacturas.Controls.Add(pnlContenedorFacturas);
                mnFLPanelCobros.Controls.Add(pnlContenedorCobros);
                mnFLPanelImpagados.Controls.Add(pnlContenedorImpagados);

                // Based on the full invoice list rather than this year's, so the invoice and
                // collection columns are shown whenever any invoice was loaded.
                if (oporpfac.Rows.Count > 0)
                {
                    mnFLPanelFacturas.Visible = true;
                    mnFLPanelCobros.Visible = true;
                }
                else
                {
                    mnFLPanelFacturas.Visible = false;
                    mnFLPanelCobros.Visible = false;
                }


                // numeroLineas only grows across years, so after the loop the unpaid column is
                // visible if any year counted an unpaid forecast.
                if (numeroLineas > 0)
                    mnFLPanelImpagados.Visible = true;
                else
                    mnFLPanelImpagados.Visible = false;


                // Repaints after each year so every new block is drawn.
                Refresh();


            }






        }
        /// <summary>
        /// Opens the full economic form for the same subject this panel shows; a null form means
        /// nothing is opened.
        /// </summary>
        private void btnMaximizar_Click(object sender, EventArgs e)
        {
            // For an expediente the form is built from the stored number and year; otherwise the
            // client is looked up by code and passed in.
            if (_esExpediente)
            {
                frmEconomico form = frmEconomico.CrearFormEconomico(contexto, _inumexp, _iyear);
                if (form == null)
                    return;
                GestionVentanas.AbrirVentanaUnica(form);
            }
            else
            {
                // The client is fetched again here because only its code is kept by Inicializar.
                ServicioClientes sv = new ServicioClientes();
                clientes cliente = sv.buscarCliente(_instancia, _numEmpresa, _icodcli);
                frmEconomico form = frmEconomico.CrearFormEconomico(contexto, cliente);
                if (form == null)
                    return;
                GestionVentanas.AbrirVentanaUnica(form);
            }

        }
        /// <summary>
        /// Opens the type-selection dialog for "oporcli"/"tipo"/"selec", the same values
        /// Inicializar reads to filter opportunities.
        /// </summary>
        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            frmSeleccionMultipleComboValores form = new frmSeleccionMultipleComboValores(_instancia, _numEmpresa, "oporcli",
                        "tipo", "selec", "Económico");

            // The handler does not rebuild the summary after the dialog closes, so a new selection
            // only takes effect on the next call to Inicializar.
            form.ShowDialog();

        }
    }
}
