/*
 * Drives the actions behind the invoice and proforma grid panel: its buttons, context menu items
 * and selection events. Most actions read the selected grid row, either as its DataRow or through
 * the key dictionary from ObtenerLlaves, and load the full document through ServicioFacturacion.
 * They then open a dialog or window, and many call CargarDatos afterwards so the grid shows the
 * result. All of them share the panel's state: instancia, numEmpresa, contexto, operador,
 * configuracion and the tipo (ClaseCuenta) that decides whether the panel shows official invoices
 * or one kind of proforma.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection.Emit;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Depuracion;
using Comun.DocManager;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.OpcionesRaton;
using Controles;
using Modelo;
using Modelo.Correo;
using Controles.IxraLix;
using static Comun.Auxiliar.EnviarDatos;
using DevExpress.XtraPdfViewer;
using Comun.PlantillasWord.Auxiliar;
using Modelo.Gestor;
using System.Data.SqlClient;
using static Comun.Depuracion.FactoriaCambioBloque;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes.Auxiliar;
using Modelo.Servicios.ServicioFacturacion;
using static Modelo.Correo.AuxiliarCorreo;
using DevExpress.BarCodes;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using Modelo.Entidades;
using Modelo.Facturacion;
using Comun.Expedientes.Forms;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlFacturas : UserControl
    {
        #region Métodos

        #region Tratar selección

        /// <summary>
        /// Needs exactly one selected row. Loads the document through its keys and refuses when it
        /// already has invoiced concepts. Otherwise it opens frmEliminarFactura and reloads the
        /// grid after the dialog closes.
        /// </summary>
        private void Traspasar()
        {
            if (grid.SelectedRows.Count != 1)
                return;

            System.Data.DataRow filaActual = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;

            Dictionary<string, object> llaves = this.ObtenerLlaves(grid.SelectedRows[0].Index);
            IFactura factura = this.getIFactura(llaves);

            // saber si la factura ya tiene algún concepto con estado 
            string txtEliminar = null;
            // The label only feeds the "already invoiced" message. Any tipo not listed here,
            // OFICIAL included, gets the proforma wording.
            switch (tipo)
            {
                case ClaseCuenta.ALBARAN:
                    txtEliminar = "Este Albarán";
                    break;
                case ClaseCuenta.PEDIDO:
                    txtEliminar = "Este Pedido";
                    break;
                case ClaseCuenta.PRESUPUESTO:
                    txtEliminar = "Este Presupuesto";
                    break;
                case ClaseCuenta.PARTE_TRABAJO:
                    txtEliminar = "Esta Orden de Trabajo";
                    break;
                default:
                    txtEliminar = "Esta Proforma";
                    break;
            }
            // The loaded document is handled as a proforma. Casting a null reference gives null,
            // so the check below also covers getIFactura finding nothing.
            proforma proforma = (proforma)factura;
            if (proforma != null)
            {
                string mensaje = null;
                // The service query is short-circuited: it runs only when the facturada flag is
                // not 1.
                if (proforma.facturada == 1 || Modelo.Factorias.Servicios.ServicioFacturacion.esProformaConPartesFacturadas(instancia, numEmpresa, proforma, out mensaje))
                {
                    MessageBoxHelper.ShowInfo(txtEliminar + " ya tiene conceptos facturados.");
                }
                else
                {
                    using (var frm = new frmEliminarFactura(contexto, tipo, proforma))
                    {
                        frm.ShowDialog(this);
                    }
                    // The reload runs whatever the dialog returned, so a deletion made inside it
                    // shows up in the grid.
                    CargarDatos();
                }
            }
        }

        /// <summary>
        /// Opens the mouse-options setup over the OpcionesRaton settings. menuContextual_Opening
        /// attaches it as the handler for the favourites menu.
        /// </summary>
        private void AbrirOpcionesRaton()
        {
            using (var form = new frmConfigOpcionesRaton(OpcionesRaton))
            {
                form.ShowDialog();
            }
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Crea una factura de abono a partir de la factura seleccionada
        /// </summary>
        public void crearFacturaAbono()
        {
            // A credit note is built from exactly one selected row.
            if (this.grid.SelectedRows.Count != 1)
                return;

            ClaseCuenta tipoTratar = ClaseCuenta.OFICIAL;
            System.Data.DataRow rowFact = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            // Decides whether the row is an official invoice. With origen Facturacion the row's
            // own tipoprof column decides: a null value means invoice. Otherwise the panel's tipo
            // must be OFICIAL. Example: a Facturacion row with tipoprof 3 gives esOk false and
            // nothing happens.
            bool esOk = this.origen == EOrigen.Facturacion ? (!rowFact.Field<int?>("tipoprof").HasValue) : tipo == ClaseCuenta.OFICIAL;
            if (esOk)
            {
                IFactura factura = this.obtenerFacturaDeDataRow(rowFact, tipoTratar);

                if (factura == null)
                {
                    return;
                }


                // Invoices whose origen is "exp" are refused with a warning and no credit note is
                // made.
                if (factura.origen == "exp")
                {
                    MessageBox.Show("No se puede crear la factura de abono porque pertence a un expediente", "Aviso");
                }
                else
                {
                    // frmFacturar collects the number, series, dates and typologies for the credit
                    // note. Only an OK result goes on.
                    frmFacturar formFacturar = new frmFacturar(instancia, numEmpresa, operador, configuracion, factura);

                    if (formFacturar.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {

                        // The credit note starts as a Clone of the original invoice. Its
                        // identifying fields (number, series, year, dates) and typologies are then
                        // replaced with the dialog's values.
                        facturas factAbono = (facturas)((facturas)factura).Clone();
                        factAbono.inumfactura = formFacturar.NumFactura;
                        factAbono.serie = formFacturar.SerieFactura;
                        factAbono.fecha = formFacturar.FechaFactura;
                        factAbono.yearfact = formFacturar.YearFactura;
                        factAbono.fechaconta = formFacturar.FechaContabilidad;
                        factAbono.tipologia1 = formFacturar.Tipologia1;
                        factAbono.tipologia2 = formFacturar.Tipologia2;
                        factAbono.tipologia3 = formFacturar.Tipologia3;


                        string msgError = "";

                        // The service gets both the original and the new note, plus the dialog's
                        // choices about removing and generating collections. A false result ends
                        // the action.
                        if (Modelo.Factorias.Servicios.ServicioFacturacion.CrearFacturaAbono(instancia, numEmpresa, configuracion, (facturas)factura, factAbono, out msgError, formFacturar.eliminarCobros, formFacturar.generarCobros))
                        {
                            // The stored credit note is read back by year, number, codsubusu and
                            // series, so the editor opens what was saved. The (int) cast requires
                            // codsubusu to hold a value.
                            factAbono = (facturas)Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, factAbono.yearfact, factAbono.inumfactura, (int)factAbono.codsubusu, factAbono.serie, true);

                            if (factAbono != null)
                            {
                                frmEditarFactura frm = frmEditarFactura.CrearFormEditarFactura(contexto, ejercicio, factAbono, ClaseCuenta.OFICIAL, true, false, false, true, true);

                                // Only when several cards may be open at once does saving the
                                // editor hide it and reload this grid.
                                if (frm != null && GestionVentanas.PermitirAbrirMultiplesFichas)
                                {
                                    frm.FacturaGuardada += (object s, IFactura fac) =>
                                    {

                                        frm.Visible = false;
                                        CargarDatos();
                                    };
                                }

                                // The editor is handed to GestionVentanas.ObtenerVentanaUnica to
                                // be shown.
                                GestionVentanas.ObtenerVentanaUnica(frm);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// yearfact, inumfactura and codsubusu must hold ints: unboxing a DBNull with (int) throws
        /// InvalidCastException. OFICIAL loads an invoice by series. Any other ClaseCuenta loads a
        /// proforma by the row's tipoprof, so the argument only chooses the branch.
        /// </summary>
        public IFactura obtenerFacturaDeDataRow(DataRow rowFact, ClaseCuenta tipo)
        {
            int year = (int)rowFact["yearfact"];
            int numFactura = (int)rowFact["inumfactura"];
            int codSubUsu = (int)rowFact["codsubusu"];
            if (tipo == ClaseCuenta.OFICIAL)
            {
                string serie = rowFact["serie"].ToString();
                return Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, year, numFactura, codSubUsu, serie, true);
            }
            else
            {
                int tipoProf = (int)rowFact["tipoprof"];
                return Modelo.Factorias.Servicios.ServicioFacturacion.obtenerProforma(instancia, numEmpresa, year, numFactura, codSubUsu, tipoProf);
            }
        }

        /// <summary>
        /// Uses the first selected row, even when several are selected. The client comes from the
        /// related expedient when the keys include one, and from icodcli otherwise.
        /// </summary>
        public void CrearPresupuesto(bool esTarea = false)
        {
            if (grid.SelectedRows.Count == 0)
                return;

            int? icodcli = 0;
            Dictionary<string, object> llaves = this.ObtenerLlaves(grid.SelectedRows[0].Index);
            if (llaves.ContainsKey("inumexprelacionado"))
            {
                expedien exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, (int)llaves["inumexprelacionado"], (int)llaves["iyearrelacionado"]);
                // A null client on the expedient becomes 0, which the check below rejects.
                icodcli = exp.codcliente ?? 0;
            }
            else
            {
                icodcli = (int)llaves["icodcli"];
            }

            // Opens a sale opportunity without reloading the grid afterwards (recargar false).
            // esTarea picks the Tarea opportunity type.
            if (icodcli.HasValue && icodcli > 0)
                altaOportunidadVentaCli(icodcli.Value, true, false, esTarea);
        }

        /// <summary>
        /// Collects the distinct client codes of the selection, limited to the current company, and
        /// opens one bulk opportunity form for them. An empty list only shows a notice.
        /// </summary>
        public void CrearPresupuestoEnBloque(bool esTarea = false)
        {
            List<int> seleccion = ObtenerClienteSeleccionMultiple();

            if (seleccion.Count > 0)
            {
                frmEditarOportunidad frmOportunidad = frmEditarOportunidad.CrearFormAltaOportunidadEnBloque(contexto, seleccion, true, Comun.AppContext.AppContext.Codusu, esTarea ? Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tarea : Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.ManualNormal);
                if (frmOportunidad == null)
                    return;
                GestionVentanas.AbrirVentanaUnica(frmOportunidad, false);
            }
            else
                MessageBox.Show("No hay registros seleccionados", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// A null form means creation was not allowed, so nothing opens. With recargar, saving the
        /// opportunity hides the form and reloads the grid.
        /// </summary>
        public void altaOportunidadVentaCli(int icodcli, bool esVenta, bool recargar, bool esOporServicio = false)
        {

            frmEditarOportunidad frmOpor = frmEditarOportunidad.CrearFormAltaOportunidad(contexto, ejercicio, icodcli, esVenta, Comun.AppContext.AppContext.Codusu, esOporServicio ? Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tarea : Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.ManualNormal);
            if (frmOpor == null)
                return;
            if (recargar)
                frmOpor.OportunidadGuardada += (object e, EventArgs o) =>
                {
                    frmOpor.Visible = false;
                    CargarDatos();
                };
            GestionVentanas.AbrirVentanaUnica(frmOpor, false);
        }

        /// <summary>
        /// Returns the distinct, non-negative icodcli values of the selected rows in first-seen
        /// order, skipping DBNull. Example: rows with 12, 12, DBNull and 7 give [12, 7].
        /// </summary>
        public List<int> ObtenerClienteSeleccionMultiple()
        {
            List<int> seleccion = new List<int>();
            var datosFiltrados = AuxGrids.FiltrarDatosPorSeleccion(grid, false);

            // Rows from other companies are dropped first, with a warning if any were present.
            datosFiltrados = FiltrarDatosPorEmpresa(datosFiltrados);
            foreach (DataRow rowActual in datosFiltrados.Rows)
            {
                int icodigo = -1;

                if (rowActual["icodcli"] is DBNull || rowActual["icodcli"] == null)
                    continue;
                else
                {
                    icodigo = (int)rowActual["icodcli"];

                    if (icodigo > -1 && !seleccion.Contains(icodigo))
                        seleccion.Add(icodigo);

                }

            }

            return seleccion;
        }

        /// <summary>
        /// Only applies when the data carries an empresaBD column. Otherwise the table comes back
        /// unchanged.
        /// </summary>
        private DataTable FiltrarDatosPorEmpresa(DataTable datosOriginales)
        {
            // Si el origen de datos es múltiple debo filtrar los elementos que son de la empresa actual 
            if (datosOriginales.Columns.Contains("empresaBD"))
            {

                // The view's existing filter is saved so the temporary company filter can be
                // undone.
                string filtroBackup = datosOriginales.DefaultView.RowFilter;

                datosOriginales.DefaultView.RowFilter = string.Format("empresaBD = {0}", numEmpresa);

                // ToTable copies only the rows that pass the filter into a new table, so restoring
                // the filter afterwards does not change it.
                DataTable dtReducida = datosOriginales.DefaultView.ToTable();

                // Reestablecer el filtro de la tabla
                datosOriginales.DefaultView.RowFilter = filtroBackup;

                // The count is compared with all rows of the source table, not with its view.
                // Example: 5 rows, 3 of them from this company, gives a warning and returns the
                // 3-row table. 0 matches gives the "no elements" warning and an empty table.
                if (dtReducida.Rows.Count != datosOriginales.Rows.Count)
                {
                    string mensaje = "";
                    if (dtReducida.Rows.Count == 0)
                        mensaje = "No hay elementos de la empresa actual en la selección.";
                    else
                        mensaje = string.Format("En la actual selección se muestran elementos de distintas empresas.{0}La creación en bloque se realizará sólo sobre los elementos de la empresa actual.", Environment.NewLine);

                    Comun.Auxiliar.MessageBoxHelper.ShowWarning(mensaje);
                    return dtReducida;
                }

            }
            return datosOriginales;
        }

        /// <summary>
        /// Loads the single selected row as a proforma and asks AuxFacturacion to duplicate it. The
        /// grid reloads only when the duplication reports success.
        /// </summary>
        private void crearProformaDuplicada()
        {
            if (this.grid.SelectedRows.Count != 1)
                return;
            proforma proformaNueva = (proforma)obtenerFacturaDeDataRow(((DataRowView)grid.SelectedRows[0].DataBoundItem).Row, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA);
            if (proformaNueva == null)
                return;
            // The stored tipoprof is cast straight to ClaseCuenta, so both must use the same
            // numbering.
            ClaseCuenta claseCta = (ClaseCuenta)proformaNueva.tipoprof;

            if (AuxFacturacion.DuplicarProforma(contexto, proformaNueva, claseCta, ejercicio, "Proformas"))
                CargarDatos();
        }

        /// <summary>
        /// Same flow as the proforma duplication, but for an official invoice loaded by series.
        /// </summary>
        private void crearFacturaDuplicada()
        {
            if (this.grid.SelectedRows.Count != 1)
                return;

            facturas facturaNueva = (facturas)obtenerFacturaDeDataRow(((DataRowView)grid.SelectedRows[0].DataBoundItem).Row, Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL);
            if (facturaNueva == null)
                return;
            if (AuxFacturacion.DuplicarFactura(contexto, facturaNueva, ejercicio, "Facturas"))
                CargarDatos();
        }

        /// <summary>
        /// The whole bulk change runs inside the callback of frmLoginWelleTo.MostrarLogin, so
        /// nothing happens until that login completes. The panel's tipo picks the Facturas or
        /// Proformas table.
        /// </summary>
        private void ActualizarDatosEnBloque(Comun.Depuracion.FactoriaCambioBloque.TipoCambio tipoCambio)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {

                TablaDepuracion tablaOrigen;
                if (tipo == ClaseCuenta.OFICIAL)
                {
                    tablaOrigen = Comun.Depuracion.FactoriaCambioBloque.TablaDepuracion.Facturas;

                }
                else
                    tablaOrigen = Comun.Depuracion.FactoriaCambioBloque.TablaDepuracion.Proformas;

                // The view holds the selected rows' data built by
                // AuxGrids.FiltrarDatosPorSeleccion. The dialog applies tipoCambio to those rows.
                DataView dvDatosSeleccionados;

                if (grid.SelectedRows.Count> 1)
                {
                    dvDatosSeleccionados = AuxGrids.FiltrarDatosPorSeleccion(grid, false).DefaultView;
                }
                else
                {
                    dvDatosSeleccionados = AuxGrids.FiltrarDatosPorSeleccion(grid, false).DefaultView;
                }



                frmCambiarValorBloque formCambiar = new frmCambiarValorBloque(instancia, numEmpresa, tablaOrigen, tipoCambio, dvDatosSeleccionados, getModuloControlEquivalente(), configuracion);
                if (formCambiar.ShowDialog() == DialogResult.OK)
                {
                    // Pending UI messages are processed before the grid reload that follows the
                    // closed dialog.
                    Application.DoEvents();
                    CargarDatos();
                }
            }, true, this.operador, null);
        }

        /// <summary>
        /// Needs exactly one selected row. Finds the collection forecast linked to the row's
        /// invoice by number, year, codsubusu and series, then has AuxCobros send it to the
        /// journal. The (string) cast needs a non-null serie.
        /// </summary>
        public void EnviarPrevisionADiario()
        {
            prevcobros prevision = new prevcobros();
            if (this.grid.SelectedRows.Count == 1)
            {
                DataRow rowActual = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                prevision = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobroAPartirDeFactura(instancia, numEmpresa, (int)rowActual["inumfactura"], (int)rowActual["yearfact"], (int)rowActual["codsubusu"], (string)rowActual["serie"]);
                AuxCobros aux = new AuxCobros(contexto, false);
                int inumdiario;
                aux.EnviarADiario(prevision, out inumdiario, true, true);
            }
        }

        #endregion

        #region Facturación 
        /// <summary>
        /// Opens the attachments of the single selected row.
        /// </summary>
        public void mostrarAdjuntos()
        {
            if (this.grid.SelectedRows.Count != 1)
                return;
            abrirAdjunto(this.grid.SelectedRows[0].Index, true);
        }

        /// <summary>
        /// Invalid row indexes are ignored before the row is read.
        /// </summary>
        private void abrirAdjunto(int rowIndex, bool adjuntos)
        {
            if (!AuxGrids.esRowIndexValido(grid, rowIndex))
                return;
            DataRow filaActual = ((DataRowView)grid.Rows[rowIndex].DataBoundItem).Row;

            AbrirAdjunto(filaActual, adjuntos);
        }


        /// <summary>
        /// Builds DatosFactura from the row to learn its ClaseCuenta, then loads the document to
        /// read its related expedient. The row's number, series or tipoprof, codsubusu and year go
        /// to frmMostrarAdjuntos, which is shown modally.
        /// </summary>
        private void AbrirAdjunto(DataRow filaActual, bool adjuntos)
        {
            Action accion = null;
            Comun.DocManager.frmMostrarAdjuntos formAdjuntos = null;
            Modelo.Facturacion.EntidadesAuxiliares.DatosFactura datosFact = Modelo.Facturacion.EntidadesAuxiliares.DatosFactura.FromDataRow(filaActual);

            IFactura facturaCargada = obtenerFacturaDeDataRow(filaActual, datosFact.ClaseCuenta);
            int iyearrelaconado = -1;
            // -1 marks "no related expedient" for the year and the number.
            if (facturaCargada.iyearrelacionado.HasValue)
                iyearrelaconado = facturaCargada.iyearrelacionado.Value;

            int inumexprelacionado = -1;
            if (facturaCargada.inumexprelacionado.HasValue)
                inumexprelacionado = facturaCargada.inumexprelacionado.Value;

            int origen = -1;
            string serie = "";
            // The panel's tipo, not the row's class, decides between passing the series (origen
            // stays -1) and passing tipoprof as origen (series stays empty).
            if (tipo == ClaseCuenta.OFICIAL)
                serie = (string)filaActual[SERIE];
            else
                origen = (int)filaActual[TIPOPROF];

            int inumexp = (int)filaActual["inumexp"];

            int inumFact = (int)filaActual[INUMFACTURA];
            int codSubUsu = (int)filaActual[CODSUBUSU];
            int yearFact = (int)filaActual[YEARFACT];


            formAdjuntos = new frmMostrarAdjuntos(true);
            formAdjuntos.CargarDatosFacturas(contexto, inumexp, inumexprelacionado, iyearrelaconado, inumFact, serie, codSubUsu, yearFact, origen);
            if (formAdjuntos != null)
            {
                formAdjuntos.ShowDialog(this);
                if (accion != null)
                {
                    accion();
                }
            }
        }

        /// <summary>
        /// Only works in PRESUPUESTO panels with one selected row. The expedient number and year
        /// are sent as null when the keys lack them. A confirmation is shown after the service
        /// call.
        /// </summary>
        public void enviarATareas()
        {
            if (this.grid.SelectedRows.Count != 1)
                return;
            if (tipo != ClaseCuenta.PRESUPUESTO)
            {
                return;
            }
            Dictionary<string, object> llaves = this.ObtenerLlaves(grid.SelectedRows[0].Index);
            int? inumexp = null;
            int? iyear = null;
            if (llaves.ContainsKey("inumexp"))
                inumexp = (int)llaves["inumexp"];
            if (llaves.ContainsKey("iyear"))
                iyear = (int)llaves["iyear"];

            Modelo.Factorias.Servicios.ServicioOportunidades.enviarProformaATareas(instancia, numEmpresa, (int)llaves["yearfact"], (int)llaves["inumfactura"], (int)llaves["codsubusu"], (int)tipo, (int)llaves["icodcli"], inumexp, iyear);
            MessageBoxHelper.ShowInfo("Tareas creadas");
        }
        #endregion

        #region General

        #region Instalacion, carga y descarga

        /// <summary>
        /// Skipped in the designer. The top button bar defaults to pnlBotones. With visible
        /// text-only buttons and the app's top-bar setting on, a new top bar is built in
        /// split.Panel1 from pnlBotones' controls ordered by TabIndex.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!Auxiliar.Disenho.IsInDesignMode())
            {
                pnlBotoneraSuperior = pnlBotones;
                if (MostrarBotones && EstiloBotones == Auxiliar.Disenho.EstiloBotones.SoloTexto && Comun.AppContext.AppContext.BotoneraArriba)
                    pnlBotoneraSuperior = Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(split.Panel1, pnlBotones.Controls.Cast<Control>().OrderBy(x => x.TabIndex).ToArray(),pnlOpciones,true,null,pnlBotones);

                // Names of the mail, action and template-print buttons, kept for extended-text
                // handling.
                _opcionesTextoExtendido = new string[] {btnCorreo.Name, btnActuacion.Name, btnImprimirPlantilla.Name };
            }
        }
        #endregion

        #region Grid
        /// <summary>
        /// A double-click edits the row just as the Modificar button does.
        /// </summary>
        private void grid_DoubleClick(object sender, EventArgs e)
        {
            Modificar();
        }
        #endregion

        #region Pnlfiltro
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            Filtrar();
        }
        #endregion

        #region Botones padre
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }


        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }


        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }


        private void btnImprimir_Click(object sender, EventArgs e)
        {
        }


        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            AbrirAdjuntos();

        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExportarExcel();
        }


        private void btnSoloRejilla_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(Auxiliar.Disenho.ETipoVista.SoloRejilla);

        }

        private void btnRejillaPestañas_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(Auxiliar.Disenho.ETipoVista.RejillaYPestañas);
        }

        #endregion

        #region tabpestañas
        private void tabPestañas_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarDatosPestañaSeleccionada();
        }

        #endregion

        #region grid
        /// <summary>
        /// Each selection change re-runs the tab loading and the selection-dependent button setup,
        /// so both follow the new row.
        /// </summary>
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            CargarDatosPestañaSeleccionada();
            CargarBotonesPorSeleccion();

        }
        /// <summary>
        /// Only the right button opens the grid menu, at the cursor's screen position.
        /// </summary>
        private void grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                menuContextual.Show(Cursor.Position);
            }

        }


        private void menuCorreoNuevo_Click(object sender, EventArgs e)
        {
            EnviarCorreo(false);

        }

        private void menuCorreoPlantilla_Click(object sender, EventArgs e)
        {
            EnviarCorreoConPlantilla(TipoSeleccionPlantilla.Menu);
        }

        private void menuActuacionRapida_Click(object sender, EventArgs e)
        {
            CrearActuacion(false);
        }

        private void menuActuacionCompleta_Click(object sender, EventArgs e)
        {
            CrearActuacion(true);
        }

        private void menuImprimirPlantWord_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(false, WordHelper.accionImprimir.imprimir, true);
        }

        private void menuImprimirPlantPDF_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(true, WordHelper.accionImprimir.imprimir, true);
        }

        private void menuImprimirWacom_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(true, WordHelper.accionImprimir.firmaWacom, true);
        }

        private void menuImprimirPredeterminada_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(false, WordHelper.accionImprimir.imprimir, false);

        }

        /// <summary>
        /// The grid is reloaded after Cobrar returns, whatever it did.
        /// </summary>
        private void btnCobrar_Click(object sender, EventArgs e)
        {
            Cobrar();

            CargarDatos();
        }

        private void menuCorreoValoracion_Click(object sender, EventArgs e)
        {
            EnviarCorreoConPlantilla(TipoSeleccionPlantilla.TipoManual);
        }

        private void menuCorreoInterno_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true);
        }

        /// <summary>
        /// Does nothing until a client is loaded. The conference uses the company number and that
        /// client's code.
        /// </summary>
        private void menuVideoZoom_Click(object sender, EventArgs e)
        {
            if (cliente != null)
                Comun.VideoConferencia.FactoriaConferencias.CrearConferencia(Comun.VideoConferencia.FactoriaConferencias.TipoConferencia.Zoom, numEmpresa, cliente.icodcli);
        }

        private void btnSeleccionMultiple_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(Auxiliar.Disenho.ETipoVista.SeleccionMultiple);

        }


        #endregion

        private void btnOpciones_Click(object sender, EventArgs e)
        {
            
        }

        private void btnImprimirPlantilla_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(false, WordHelper.accionImprimir.imprimir, false);
        }

        /// <summary>
        /// The favourites menu is rebuilt every time it opens, with a handler that opens the
        /// mouse-options setup. The menu is then stored as MenuContextualRejilla.
        /// </summary>
        private void menuContextual_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip strip = (ContextMenuStrip)sender;
            if (strip.Name == menuContextual.Name)
            {
                EventHandler handler = null;
                handler = new EventHandler((o, s) => AbrirOpcionesRaton());

                this.OpcionesRaton.ObtenerMenuConOpcionesFavoritas(menuContextual, handler);
                MenuContextualRejilla = menuContextual;
            }
        }

        /// <summary>
        /// Needs one selected row. When iyear is in the keys, the expedient number and year are
        /// used; otherwise the client code is used. The EditarFichaNET setting picks the .NET card
        /// or the program card.
        /// </summary>
        private void fichaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count != 1)
                return;
            Dictionary<string, object> llaves = this.ObtenerLlaves(grid.SelectedRows[0].Index);

            int numEntidad = -1;
            int year = -1;

            if (llaves.ContainsKey("iyear"))
            {
                numEntidad = (int)llaves["inumexp"];
                year = (int)llaves["iyear"];
            }
            else if (llaves.ContainsKey("icodcli"))
                numEntidad = (int)llaves["icodcli"];
            if (Modelo.Configuracion.ObtenerConfiguracion.EditarFichaNET(instancia))
            {
                if (esCliente)
                    AbrirFichasNet.abrirFichaCliente(contexto, numEntidad);
                else if (esExpediente)
                    AbrirFichasNet.abrirFichaExpediente(contexto, numEntidad, year);
            }
            else
            {
                Comun.Auxiliar.EnviarDatos.Compartido datosComp = new Compartido();

                datosComp.usuario = numEmpresa;

                // The operator name goes into a fixed 40-char buffer with its length stored as a
                // byte. A name longer than 40 makes Array.Copy throw.
                datosComp.tamOperador = (byte)operador.Operador1.Length;
                datosComp.operador = new char[40];
                Array.Copy(operador.Operador1.ToCharArray(), datosComp.operador, operador.Operador1.Length);

                datosComp.tamInfo = 0;
                datosComp.info = new char[3];
                datosComp.iLinea = -1;
                datosComp.iYear = -1;
                // With expedient keys, the document number is the expedient number, and origen 1
                // plus the year are set only for a positive year. Otherwise the client code is
                // sent with origen 5.
                if (llaves.ContainsKey("inumexp") && llaves.ContainsKey("iyear"))
                {
                    year = (int)llaves["iyear"];
                    int inumexp = (int)llaves["inumexp"];
                    datosComp.iNumDcto = inumexp;
                    if (year > 0)
                    {
                        datosComp.origen = 1;
                        datosComp.iYear = year;
                    }
                }
                else
                {
                    datosComp.iNumDcto = (int)llaves["icodcli"];
                    datosComp.origen = 5;
                }

                Comun.Auxiliar.EnviarDatos.irAFichaPrograma(datosComp);
            }
        }

        /// <summary>
        /// Uses the first selected row. An expedient gives number and year; without iyear, the
        /// client code goes into the Inumexp field.
        /// </summary>
        private void docManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count == 0)
                return;
            var parametrosDM = new Auxiliar.EnviarDatos.ParametrosDocManager();
            parametrosDM.NumEmpresa = numEmpresa;
            Dictionary<string, object> llaves = this.ObtenerLlaves(grid.SelectedRows[0].Index);
            if (llaves.ContainsKey("iyear"))
            {
                parametrosDM.Inumexp = (int)llaves["inumexp"];
                parametrosDM.Iyear = (int)llaves["iyear"];
            }
            else if (llaves.ContainsKey("icodcli"))
                parametrosDM.Inumexp = (int)llaves["icodcli"];

            AbrirDocManager(operador, parametrosDM);
        }

        /// <summary>
        /// Needs one selected row. Expedient keys search the history by number and year under the
        /// Expedientes table code; otherwise by client code under Clientes. No parent keys are
        /// passed.
        /// </summary>
        private void historialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count == 1)
            {
                Dictionary<string, object> llaves = this.ObtenerLlaves(grid.SelectedRows[0].Index);

                Dictionary<string, object> llavesTopePadre = null;
                Dictionary<string, object> llavesABuscar = new Dictionary<string, object>();

                int? Codtabla = null;


                if (llaves.ContainsKey("inumexp"))
                {
                    llavesABuscar.Add("inumexp", (int)llaves["inumexp"]);
                    llavesABuscar.Add("iyear", (int)llaves["iyear"]);
                    Codtabla = (int)Comun.Gestion.Actuaciones.ETiposAuxActuacionesExp.Expedientes;
                }
                else
                {
                    llavesABuscar.Add("icodcli", (int)llaves["icodcli"]);
                    Codtabla = (int)Comun.Gestion.Actuaciones.ETiposAuxActuacionesExp.Clientes;
                }

                Comun.Auxiliar.AuxActuaciones.IrAHistorial(llavesABuscar, llavesTopePadre, Codtabla);

            }

        }

        /// <summary>
        /// A TIPOPROF key in the first selected row chooses the Proformas table, otherwise
        /// Facturas. A colour change is then applied in bulk to all selected rows. The dialog is
        /// disposed by using, and an OK result reloads the grid.
        /// </summary>
        private void asignarColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count > 0)
            {
                Dictionary<string, object> llaves = this.ObtenerLlaves(grid.SelectedRows[0].Index);

                TablaDepuracion? tablaOrigen = null;
                if (llaves.ContainsKey(TIPOPROF))
                {
                    tablaOrigen = Comun.Depuracion.FactoriaCambioBloque.TablaDepuracion.Proformas;

                }
                else
                    tablaOrigen = Comun.Depuracion.FactoriaCambioBloque.TablaDepuracion.Facturas;

                DataView dvDatosSeleccionados;

                

                    dvDatosSeleccionados = AuxGrids.FiltrarDatosPorSeleccion(grid, false).DefaultView;


                if (dvDatosSeleccionados.Count > 0)
                {
                    if (tablaOrigen != null)
                        using (Comun.Depuracion.frmCambiarValorBloque formCambiar = new Comun.Depuracion.frmCambiarValorBloque(instancia, numEmpresa, (TablaDepuracion)tablaOrigen, TipoCambio.Color, dvDatosSeleccionados))
                        {
                            if (formCambiar.ShowDialog(this) == DialogResult.OK)
                                CargarDatos();
                        }
                }

            }

        }


        private void facturaDeAbonoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            crearFacturaAbono();


        }

        /// <summary>
        /// One selected row opens the single-client opportunity. Any other count takes the bulk
        /// path, which warns when no clients are collected.
        /// </summary>
        private void oportunidadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count == 1)
                CrearPresupuesto(false);
            else
                CrearPresupuestoEnBloque();
        }
        #endregion

        #endregion


    }
}
