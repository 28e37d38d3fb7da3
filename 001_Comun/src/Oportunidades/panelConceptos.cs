/*
 * Shows the lines (conceptos) of one opportunity in a grid and lets the user add, edit, delete,
 * reorder and stock-mark them. It works in one of two modes: rows come from the opportunity
 * service as a DataTable, or from a BindingList of oporcuentas that the caller supplies, and every
 * action branches on that mode. Inicializar must run before anything else, because it stores the
 * context that the service calls read, builds the grid columns and hooks barcode capture. Each
 * change then calls RefrescarDatos, which rebinds the grid and raises RecalcularImporte so the
 * host can recompute totals. Column options and the Excel label table live in static fields, so
 * all instances share them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Artículos.Auxiliar;
using Comun.Facturas;
using Comun.Facturas.Clases;
using Comun.Facturas.Paneles;
using Comun.Historial;
using Comun.Properties;
using Controles.Grid;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioOportunidades;
using static Controles.IxraLix.GarraNix;
using MNEstilos = Controles.IxraLix;
using Factorias = Modelo.Factorias;


namespace Comun.Oportunidades
{
    public class panelConceptos : UserControl
    {
        /// <summary>
        /// Source of instancia, numEmpresa, operador and configuracion through the properties
        /// below; it stays null until Inicializar runs, so those properties cannot be used before
        /// then.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        private Dictionary<string, string> etiquetasCampos;
        /// <summary>
        /// Static, so they are shared by every instance; cargarConfigValores sets them and the
        /// static CrearRejilla reads them.
        /// </summary>
        private static bool _mostrarCapitulo = false;
        private static bool _mostrarSubcapitulo = false;

        /// <summary>
        /// Created on the first quick add and reused afterwards, so its event handlers are attached
        /// only once.
        /// </summary>
        private pnlAltaRapidaConcepto pnlAltaRapida;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        private MNEstilos.GarraNix dgvDatos;
        private pnlNotas panelNotas1;
        private System.Windows.Forms.Panel panelBotonesGrid;
        private MNEstilos.DaltaVia_WinForms btnAltas;
        private MNEstilos.DaltaVia_WinForms btnModificar;
        private MNEstilos.DaltaVia_WinForms btnBajas;
        private pnlCapturaKeys pnlCapturaKeys1;
        private MNEstilos.DaltaVia_WinForms btnMoverArriba;
        private MNEstilos.DaltaVia_WinForms btnMoverAbajo;
        private System.ComponentModel.IContainer components = null;

        private string instancia
        {
            get { return contexto.instancia; }
        }

        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        private Operador operador
        {
            get { return contexto.operador; }
        }

        private config configuracion
        {
            get { return contexto.configuracion; }
        }

        private Modelo.Servicios.ServicioOportunidades.ServicioOportunidades _servicioOportunidades = Factorias.Servicios.ServicioOportunidades;
        /// <summary>
        /// Makes the setup block in Inicializar run once; later calls only swap the opportunity and
        /// reload, unless reinitialisation is forced.
        /// </summary>
        private bool _inicializar = false;

        /// <summary>
        /// Replaced on every Inicializar call. Its icodopor keys the service queries, and its dcto
        /// is the default discount for quick adds.
        /// </summary>
        public oporcli OportunidadConceptos { get; set; }

        /// <summary>
        /// Raised by RefrescarDatos only when notificarCambio is true, which is the case after an
        /// add, a delete, a discount change and most edits.
        /// </summary>
        public event EventHandler RecalcularImporte;

        public event ListChangedEventHandler ConceptosModificados;

        /// <summary>
        /// When this is non-null the control is in in-memory mode: adds, removals and discount
        /// changes act on this list instead of the service.
        /// </summary>
        private BindingList<oporcuentas> _listaConceptos = null;


        /// <summary>
        /// The capture panel shares Panel1 with the grid, so it is sent behind the grid here.
        /// </summary>
        public panelConceptos()
        {
            InitializeComponent();
            //No hacemos visible aquí el panel:
            this.pnlCapturaKeys1.SendToBack();
        }

        /// <summary>
        /// Loads the opportunity through the service and passes it to the main overload. Ids of
        /// zero or below are rejected before any lookup.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int idOportunidad, bool esModuloVentas, bool mostrarBotonesGrid, bool mostrarPanelNotas, bool forzarReinicializacion, string parentRegistryKey)
        {
            if (!(idOportunidad > 0)) throw new ArgumentNullException("La oportunidad no puede ser nula");
            try
            {
                oporcli op = _servicioOportunidades.buscarOportunidad(contexto.instancia, contexto.numEmpresa, idOportunidad, true);
                Inicializar(contexto, op, esModuloVentas, mostrarBotonesGrid, mostrarPanelNotas, forzarReinicializacion, parentRegistryKey);
            }
            catch (Exception ex) { throw ex; }
        }
        
        /// <summary>
        /// The opportunity is replaced on every call, but the context, the mode, the columns and
        /// the capture hooks are set only on the first call or when forzarReinicializacion is true.
        /// Passing cargarDatos false lets the caller bind the data later.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, oporcli oportunidad, bool esModuloVentas, bool mostrarBotonesGrid, bool mostrarPanelNotas, bool forzarReinicializacion, string parentRegistryKey, BindingList<oporcuentas> conceptosEnMemoria = null, bool cargarDatos = true)
        {
            if (oportunidad == null) throw new ArgumentNullException("La oportunidad no puede ser nula");

            this.OportunidadConceptos = oportunidad;

            if (!_inicializar | forzarReinicializacion)
            {
                this.contexto = contexto;
                this.MostrarBotonesGrid = mostrarBotonesGrid;
                this.MostrarPanelNotas = mostrarPanelNotas;
                // With a parent key, the control and grid names are appended to it, e.g. "X"
                // becomes "X\panelConceptos\dgvDatos"; otherwise the key set in the designer is
                // kept.
                this.dgvDatos.ClaveRegistro = (parentRegistryKey != null) ? Path.Combine(parentRegistryKey,
                    this.Name + @"\" + this.dgvDatos.Name) : this.dgvDatos.ClaveRegistro;
                this.esModuloVentas = esModuloVentas;
                // This must be set before CrearRejilla, because _esconceptosEnMemoria and
                // EsFacturadaPorcentaje both read this list.
                _listaConceptos = conceptosEnMemoria;

                // This must run before CrearRejilla, since the static chapter and subchapter flags
                // decide whether those columns are added.
                cargarConfigValores();

                // The stock column is offered only in database mode. The invoiced-amount columns
                // appear only when EsFacturadaPorcentaje holds.
                CrearRejilla(dgvDatos, esModuloVentas, configuracion, !_esconceptosEnMemoria, EsFacturadaPorcentaje);
                // This reads the opportunity type, so it is checked only during setup; an
                // opportunity of a different type passed later without forcing keeps the earlier
                // choice.
                ConfigurarPanelCapturaKeys();

                _inicializar = true;
            }
            if (cargarDatos) CargarDatos();
        }

        /// <summary>
        /// Shortcut for database mode: not the sales module, and no forced reinitialisation.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, oporcli oportunidad, bool mostrarBotonesGrid, bool mostrarPanelNotas, string parentRegistryKey)
        {
            this.Inicializar(contexto, oportunidad, false, mostrarBotonesGrid, mostrarPanelNotas, false, parentRegistryKey);
        }

        /// <summary>
        /// Reloads only if Inicializar has already run; before that the context is null and there
        /// would be nothing to query.
        /// </summary>
        private void panelConceptos_Load(object sender, EventArgs e)
        {
            if (_inicializar) RefrescarDatos(false);
        }

        /// <summary>
        /// Keeps the notes panel in step with the selected row. With no selection, a one-element
        /// array holding null is passed. In memory mode the notes come from the bound object. In
        /// database mode the line is fetched again by its four-part key (icodcli, dfecha, linea,
        /// icodopor) to get its notes.
        /// </summary>
        private void dgvDatos_SelectionChanged(object sender, EventArgs e)
        {
            if (MostrarPanelNotas)
            {
                string[] notasconceptos = new string[1];
                if (dgvDatos.SelectedRows.Count == 0)
                {
                    this.panelNotas1.CargarDatos(notasconceptos);
                }
                else if (_esconceptosEnMemoria)
                {
                    notasconceptos[0] = getConceptoSeleccionado()?.notas;
                    this.panelNotas1.CargarDatos(notasconceptos);
                }
                else
                {
                    DataRow drv = ((DataRowView)dgvDatos.SelectedRows[0].DataBoundItem).Row;
                    int icodcli = (int)drv["icodcli"];
                    DateTime dfecha = (DateTime)drv["dfecha"];
                    int linea = (int)drv["linea"];
                    int icodopor = (int)drv["icodopor"];
                    var opcur = _servicioOportunidades.buscarConceptoOportunidad(instancia, numEmpresa, icodcli, dfecha, linea, icodopor);

                    notasconceptos[0] = opcur.notas;
                    this.panelNotas1.CargarDatos(notasconceptos);
                }
            }
        }

        /// <summary>
        /// Wired to CellContentDoubleClick. Header clicks (row -1) are ignored, and nothing happens
        /// while the buttons panel is hidden. In the stock column the click toggles the stock mark
        /// for that row; in any other column it opens the editor.
        /// </summary>
        private void dgvDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (MostrarBotonesGrid)
            {
                if (dgvDatos.Columns[e.ColumnIndex].Name == "movstockarticulo")
                    CambiarMarcaMovStock(e.RowIndex, false);
                else
                    EditarConcepto();
            }
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            AltaRapidaConcepto();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            BorrarConcepto();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            EditarConcepto();
        }

        /// <summary>
        /// Cells in columns whose names start with "notas" hold RTF and are shown as plain text.
        /// The tipocuenta code is shown as the value returned by the service's getTipoCuenta.
        /// </summary>
        private void dgvDatos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgvDatos.Columns[e.ColumnIndex].Name.ToLower().StartsWith("notas"))
                if (e.Value != null && !(e.Value is DBNull)) e.Value = RtfToText.convertirRtfToText(e.Value.ToString());
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dgvDatos.Columns[e.ColumnIndex].Name.ToLower() == "tipocuenta")
                e.Value = Factorias.Servicios.ServicioOportunidades.getTipoCuenta(e.Value.ToString());
        }

        #region altas

        /// <summary>
        /// The single point where new lines are stored: in the list when in memory, through the
        /// service otherwise. It then refreshes with notification, so adding several lines raises
        /// RecalcularImporte once per line.
        /// </summary>
        private void CrearConcepto(oporcuentas concepto)
        {
            if (_esconceptosEnMemoria)
                _listaConceptos.Add(concepto);
            else
                Factorias.Servicios.ServicioOportunidades.crearConceptoOportunidad(instancia, numEmpresa, concepto);

            RefrescarDatos(true);
        }

        /// <summary>
        /// Each call resets the quick-entry panel with the opportunity discount (0 when none) and
        /// puts it into edit mode. Calling it again after an accept keeps the panel ready for the
        /// next line.
        /// </summary>
        private void AltaRapidaConcepto()
        {
            if (pnlAltaRapida == null)
            {
                pnlAltaRapida = new pnlAltaRapidaConcepto(false);
                pnlAltaRapida.Name = "pnlAltaRapida";
                pnlAltaRapida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                pnlAltaRapida.ConceptoAceptado += pnlAltaRapida_ConceptoAceptado;
                pnlAltaRapida.ConceptoEditar += pnlAltaRapida_ConceptoEditar;
                pnlAltaRapida.Inicializar(instancia, numEmpresa, configuracion);
            }
            pnlAltaRapida.Reiniciar(OportunidadConceptos.dcto ?? 0);
            pnlAltaRapida.Editar();

        }

        /// <summary>
        /// A null result adds nothing, but the panel is still reopened for further entry.
        /// </summary>
        private void pnlAltaRapida_ConceptoAceptado(object sender, Comun.Facturas.Clases.ConceptoRapido nuevo)
        {
            if (nuevo != null)
                CrearConcepto(nuevo.ToOporcuentas(OportunidadConceptos, configuracion));

            AltaRapidaConcepto();
        }

        /// <summary>
        /// Turns the quick entry into a full line and opens the full editor. If the form returns no
        /// Conceptos list, its single line is created. Otherwise each Concepto is tied to this
        /// opportunity's icodcli and icodopor before it is created.
        /// </summary>
        private void pnlAltaRapida_ConceptoEditar(object sender, Comun.Facturas.Clases.ConceptoRapido nuevo)
        {
            oporcuentas c = nuevo.ToOporcuentas(OportunidadConceptos, configuracion);
            frmEditarConceptoActu frm = new frmEditarConceptoActu(contexto, c, esModuloVentas, OportunidadConceptos.Tipooportunidad);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.Conceptos.Count == 0)
                    CrearConcepto(frm.getOporcuentas());
                else
                {
                    List<Concepto> conceptosfrm = frm.Conceptos;

                    foreach (Concepto conceptofrm in conceptosfrm)
                    {
                        conceptofrm.icodcli = OportunidadConceptos.icodcli;
                        conceptofrm.icodopor = OportunidadConceptos.icodopor;
                        CrearConcepto(conceptofrm.ToOporcuentas());
                    }
                }


            }
        }
        #endregion

        #region modificaciones
        /// <summary>
        /// Needs exactly one selected row. In database mode a stock-locked line shows a warning and
        /// stops here.
        /// </summary>
        private void EditarConcepto()
        {
            if (dgvDatos.SelectedRows.Count != 1) return;

            oporcuentas concepto = null;
            DateTime dfecha_anterior; int linea_anterior;
            if (_esconceptosEnMemoria)
                concepto = getConceptoSeleccionado();
            else
            {
                DataRow drv = ((DataRowView)dgvDatos.SelectedRows[0].DataBoundItem).Row;

                int icodcli = (int)drv["icodcli"];
                DateTime dfecha = (DateTime)drv["dfecha"];
                int linea = (int)drv["linea"];
                int icodopor = (int)drv["icodopor"];

                if (EsConceptoBloqueadoStock(icodcli, dfecha, linea, false, true)) return;

                concepto = Factorias.Servicios.ServicioOportunidades.buscarConceptoOportunidad(instancia, numEmpresa, icodcli, dfecha, linea, icodopor);
            }
            // dfecha and linea are part of the line's key and the form may change them, so the old
            // values are kept to find the stored record when updating.
            dfecha_anterior = concepto.dfecha;
            linea_anterior = concepto.linea;


            frmEditarConceptoActu frm = new frmEditarConceptoActu(contexto, concepto, esModuloVentas, OportunidadConceptos.Tipooportunidad);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (_esconceptosEnMemoria)
                    concepto = frm.getOporcuentas();
                else
                    Factorias.Servicios.ServicioOportunidades.actualizarConceptoOportunidad(instancia, numEmpresa, frm.getOporcuentas(), dfecha_anterior, linea_anterior);
                // The second argument forces a repaint in memory mode, where the list is rebound
                // to the same object.
                RefrescarDatos(true, _esconceptosEnMemoria);

            }
        }

        /// <summary>
        /// Asks for confirmation first. In memory mode the bound item is removed from the list; in
        /// database mode the line is reloaded and passed to the public overload, which may refuse
        /// it. The grid is refreshed either way.
        /// </summary>
        private void BorrarConcepto()
        {
            if (dgvDatos.SelectedRows.Count != 1) return;

            if (MessageBox.Show("Confirma que desea eliminar este concepto?", 
                "Eliminar concepto", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            if (_esconceptosEnMemoria)
            {
                //borramos del objeto listConceptos
                oporcuentas c = getConceptoSeleccionado();
                _listaConceptos.Remove(c);
            }
            else
            {
                DataRow drv = ((DataRowView)dgvDatos.SelectedRows[0].DataBoundItem).Row;

                int icodcli = (int)drv["icodcli"];
                DateTime dfecha = (DateTime)drv["dfecha"];
                int linea = (int)drv["linea"];
                int icodopor = (int)drv["icodopor"];
                oporcuentas c = _servicioOportunidades.buscarConceptoOportunidad(instancia, numEmpresa, icodcli, (DateTime)drv["dfecha"], (int)drv["linea"], icodopor);
                BorrarConcepto(c);
            }
            RefrescarDatos(true);
        }

        /// <summary>
        /// Returns false, after showing a warning, when the line is stock-locked. Otherwise it
        /// first deletes the linked odontogram history when idsegodont is set, then deletes the
        /// line by its key. icodopor must have a value.
        /// </summary>
        public bool BorrarConcepto(oporcuentas concepto) 
        {
            if (EsConceptoBloqueadoStock(concepto.icodcli, concepto.dfecha, concepto.linea, true, true)) return false;

            if (concepto.idsegodont != null)
                Factorias.Servicios.ServicioOdontogramas.borrarHistorialOdontograma(instancia, numEmpresa, concepto.idsegodont.Value);

            _servicioOportunidades.borrarConceptoOportunidad(instancia, numEmpresa, concepto.icodcli, concepto.dfecha, concepto.linea, concepto.icodopor.Value);
            return true;
        }

        /// <summary>
        /// Returns null unless exactly one row is selected. The cast holds only in memory mode,
        /// where the bound items are oporcuentas.
        /// </summary>
        private oporcuentas getConceptoSeleccionado()
        {
            if (dgvDatos.SelectedRows.Count != 1) return null;
            return (oporcuentas)dgvDatos.SelectedRows[0].DataBoundItem;
        }

        /// <summary>
        /// Asks the stock service whether the line is locked. beliminar picks the verb in the
        /// warning; bmensaje false suppresses the warning, as the bulk marking does.
        /// </summary>
        private bool EsConceptoBloqueadoStock(int icodcli, DateTime dfecha, int linea, bool beliminar, bool bmensaje)
        {
            bool result = false;
            if (Factorias.Servicios.ServicioMovimientosStock.EsBloqueoOporCuentas(instancia, numEmpresa, icodcli, dfecha, linea))
            {
                if(bmensaje)
                    System.Windows.Forms.MessageBox.Show(string.Format("Para poder {0} es necesario eliminar la factura y/o el movimiento de stock",
                        beliminar ? "eliminarlo" : "modificarlo"), "Aviso", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                result = true;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// The opportunity's discount is updated even when the grid is empty; the lines are updated
        /// and reloaded only when there are rows.
        /// </summary>
        public void RecalcularDescuentoConceptos(decimal dcto)
        {
            OportunidadConceptos.dcto = dcto;

            if (dgvDatos.Rows.Count > 0)
            {
                if(_esconceptosEnMemoria)
                    modificarDescuentosConceptosEnMemoriaOportunidad(dcto);
                else
                    Factorias.Servicios.ServicioOportunidades.modificarDescuentosConceptosOportunidad(instancia, numEmpresa, OportunidadConceptos.icodopor, dcto);
                RefrescarDatos(true, _esconceptosEnMemoria);
            }
        }

        /// <summary>
        /// Recomputes every line in the list with the new percentage. Example: 2 units at 50 with
        /// dcto 10 give prevision 100, totaldctoeuro 2*50*(10/100)=10 and importecierre
        /// (1-0.1)*2*50=90.
        /// </summary>
        private void modificarDescuentosConceptosEnMemoriaOportunidad(decimal dcto)
        {
            var z = 100;
            var s = 1;
            if (_listaConceptos != null)
            {
                foreach (var li in _listaConceptos)
                {
                    li.dctolinea = dcto;
                    li.prevision = (double)(li.unidades * li.precio);
                    li.totaldctoeuro = (double)(li.unidades * li.precio * (li.dctolinea / z));
                    li.importecierre = (s - (li.dctolinea / z)) * li.unidades * li.precio;
                }
            }
        }

        private void configurarNotas()
        {
            string[] notasconceptos = new string[1];
            this.panelNotas1.CargarDatos(notasconceptos);
        }

        #region configuraciones
        /// <summary>
        /// Static, so other screens can build the same grid. Columns are added by hand and each
        /// binds by name to a DataTable column or an oporcuentas property. The existing columns are
        /// cleared first, so a rebuild does not duplicate them.
        /// </summary>
        public static void CrearRejilla(MNEstilos.GarraNix dgvDatos, bool esVentas, config configuracion, bool bmostrarstock = true, bool bmostrarfacturado = false)
        {
            dgvDatos.AutoGenerateColumns = false;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "icodcli", 20, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 20, false));
            columnas.Add(new ColumnaGridTexto("", "icodopor", 20, false));
            columnas.Add(new ColumnaGridFecha("F. Alta", "dfecha"));
            columnas.Add(new ColumnaGridTexto("Descripción", "oportunidad", 140));
            columnas.Add(new ColumnaGridTexto("Uds.", "unidades", 70));
            columnas.Add(new ColumnaGridMoneda("Precio unidad", "precio", 70, true));
            columnas.Add(new ColumnaGridTexto("Importe Tarifa", "prevision", 70));
            columnas.Add(new ColumnaGridNumero("% Dcto", "dctolinea", 70, true));
            columnas.Add(new ColumnaGridMoneda("Total Dcto", "totaldctoeuro", 70, true));
            columnas.Add(new ColumnaGridMoneda(esVentas ? "Importe Total" : "Importe Cierre", "importecierre", 70, true));
            columnas.Add(new ColumnaGridTexto("Usuario", "usuario", 120));
            columnas.Add(new ColumnaGridTexto("Tipo Cuenta", "tipocuenta", 70));
            columnas.Add(new ColumnaGridTexto("Notas", "notas", 120));
            columnas.Add(new ColumnaGridTexto("Referencia", "referencia", 70));

            // The stock image follows movstockarticulo from RefrescarDatos: a SERVICIO line with
            // bmovstock 0 gives 2, which shows Resources.no, and with bmovstock 1 gives 3, which
            // shows check2. Other lines give 0 or 1, which have no entry.
            if (configuracion.bverStock == 1 && bmostrarstock)
            {
                columnas.Add(new ColumnaGridImagen(
                                        "Stock",
                                        "movstockarticulo",
                                        45,
                                        new Dictionary<object, System.Drawing.Image>
                                        {
                                            { 3, Resources.check2 },
                                            { 2, Resources.no }
                                        },
                                        null
                                        ));


            }

            // These bind to the computed columns that RefrescarDatos adds in percentage-invoicing
            // mode.
            if (bmostrarfacturado)
            {
                columnas.Add(new ColumnaGridMoneda("%Facturado", "porcentajeFacturado", 75, true));
                columnas.Add(new ColumnaGridMoneda("Facturado", "facturado", 75, true));
                columnas.Add(new ColumnaGridMoneda("Pdte. Facturar", "pendiente", 75, true));
            }

            // The headers come from the Excel label table when it has a row for the field,
            // otherwise from the default given here.
            if (_mostrarCapitulo)
                columnas.Add(new ColumnaGridTexto(BuscarEtiqueta("capituloconcepto", "Capítulo"), "capituloconcepto", 75, false));
            if (_mostrarSubcapitulo)
                columnas.Add(new ColumnaGridTexto(BuscarEtiqueta("subcapitulo", "Subcapítulo"), "subcapitulo", 75, false));


            if (dgvDatos.Columnas != null)
                dgvDatos.Columnas.Clear();
            dgvDatos.Columns.Clear();
            dgvDatos.añadirColumnas(columnas);

        }
        //Configurar el durante el pistoletaso

        private void ConfigurarPanelCapturaKeys()
        {
            // Capture runs only when the configuration enables it and the opportunity is a
            // customer quote or an order. Key events on the grid are then passed to the capture
            // panel, its interval is set to 5000, and every accepted string is handled as a
            // barcode.
            if (!configuracion.CapturaArticulosActivada) return;
            if (OportunidadConceptos.Tipooportunidad != ServicioOportunidades.TipoOportunidad.PresupuestoCliente && OportunidadConceptos.Tipooportunidad != ServicioOportunidades.TipoOportunidad.Pedido)
                return;


            this.dgvDatos.KeyDown += dgvDatos_KeyDown;
            this.dgvDatos.KeyPress += dgvDatos_KeyPress;
            this.pnlCapturaKeys1.Intervalo = 5000;
            this.pnlCapturaKeys1.StringAceptado += CrearConceptoArticulo;
        }

        #endregion

        #region funciones privadas
        //Carga de datos en grid
        private void CargarDatos()
        {
            // Clears the notes panel, then binds without raising RecalcularImporte, since the
            // initial load changes no amounts.
            configurarNotas();
            RefrescarDatos(false);
        }

        /// <summary>
        /// In memory mode the grid is bound to the list itself. In database mode a new DataTable is
        /// fetched each time and computed columns are added to it before binding.
        /// </summary>
        public void RefrescarDatos(bool notificarCambio, bool refrescargrid = false)
        {
            if (_esconceptosEnMemoria)
            {
                this.dgvDatos.DataSource = _listaConceptos;
                if (refrescargrid) this.dgvDatos.Refresh();
            }
            else
            {
                DataTable datosGrid;

                if (EsFacturadaPorcentaje)
                {
                    datosGrid = _servicioOportunidades.obtenerConceptosOportunidadesDatosFacturadas(instancia, numEmpresa, OportunidadConceptos.icodopor);
                    // Example: prevision 200 and facturado 50 give pendiente 150 and
                    // porcentajeFacturado 50*(100/200)=25. A prevision of 0 gives 0, so there is
                    // no division by zero.
                    DataColumn dcpendiente = new DataColumn("pendiente", typeof(decimal), "isnull(prevision,0)-isnull(facturado,0)");
                    datosGrid.Columns.Add(dcpendiente);
                    DataColumn dcporcentajeFacturado = new DataColumn("porcentajeFacturado", typeof(decimal), "  IIF(prevision<>0, isnull(facturado, 0) * (100 / prevision), 0)");
                    datosGrid.Columns.Add(dcporcentajeFacturado);
                }
                else
                    datosGrid = _servicioOportunidades.obtenerConceptosOportunidades(instancia, numEmpresa, OportunidadConceptos.icodopor);

                // Example: a SERVICIO line with bmovstock 1 gives 1+2=3; an article line with null
                // bmovstock gives 0.
                DataColumn dcmovstock = new DataColumn("movstockarticulo", typeof(int), "isnull(bmovstock,0)+(2*IIF(tipocuenta='SERVICIO', 1, 0))");

                datosGrid.Columns.Add(dcmovstock);
                this.dgvDatos.DataSource = datosGrid;
            }

            if (notificarCambio)
            {
                if (RecalcularImporte != null)
                {
                    RecalcularImporte(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Works only in database mode, since it reads a DataRowView. Lines that are not ARTICULOS
        /// are skipped, and bulk marking skips lines already marked. The new value is written both
        /// to the grid row, so it shows at once, and to the stored line.
        /// </summary>
        private void CambiarMarcaMovStock(int RowIndex, bool MarcarTodos)
        {
            DataRow drv = ((DataRowView)dgvDatos.Rows[RowIndex].DataBoundItem).Row;
            int icodcli = (int)drv["icodcli"];
            DateTime dfecha = (DateTime)drv["dfecha"];
            int linea = (int)drv["linea"];
            int icodopor = (int)drv["icodopor"];
            oporcuentas concepto = _servicioOportunidades.buscarConceptoOportunidad(instancia, numEmpresa, icodcli, dfecha, linea, icodopor);
            if (concepto == null) return;
            if (Factorias.Servicios.ServicioOportunidades.getTipoCuenta(concepto.tipocuenta) != TipoCuenta.ARTICULOS) return;
            if (MarcarTodos && concepto.bmovstock == 1) return;

            if (EsConceptoBloqueadoStock(concepto.icodcli, concepto.dfecha, concepto.linea, false, !MarcarTodos)) return;

            drv["bmovstock"] = (short)(MarcarTodos ? 1 : ((concepto.bmovstock == 1) ? 0 : 1));
            concepto.bmovstock = MarcarTodos ? (short)1 : (short)((concepto.bmovstock == 1) ? 0 : 1);
            Factorias.Servicios.ServicioOportunidades.actualizarConceptoOportunidad(instancia, numEmpresa, concepto);
        }

        /// <summary>
        /// Forces the mark on every row. MarcarTodos also turns off the lock warnings, so locked
        /// lines are skipped without a message.
        /// </summary>
        private void mnuMarcarMovStockBloque_Click(object sender, EventArgs e)
        {
            if (dgvDatos.Rows.Count == 0) return;
            for (int i = 0; i < dgvDatos.Rows.Count; i++)
            {
                CambiarMarcaMovStock(i, true);
            }
        }

        #endregion

        #region mostrar ocultar panel notas
        /// <summary>
        /// True when both split panels are visible; false collapses the control to the grid side
        /// only.
        /// </summary>
        public bool MostrarPanelNotas
        {
            get
            {
                return this.splitContainerControl2.PanelVisibility != DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }

            set
            {
                this.splitContainerControl2.PanelVisibility = value ? DevExpress.XtraEditors.SplitPanelVisibility.Both : DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }
        }
        #endregion
        #region activar/desactivar panel datos
        /// <summary>
        /// Besides the buttons, this flag also decides whether a double-click edits a line.
        /// </summary>
        public bool MostrarBotonesGrid
        {
            get
            {
                return this.panelBotonesGrid.Visible;
            }

            set
            {
                this.panelBotonesGrid.Visible = value;
            }
        }


        #endregion

        #region mostrar capturakeys

        private void dgvDatos_KeyDown(object sender, KeyEventArgs e)
        {
            this.pnlCapturaKeys1.ContenedorPnlKeyDown(e.KeyCode);
        }

        private void dgvDatos_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.pnlCapturaKeys1.ContenedorPnlKeyPress(e.KeyChar);
        }
        #endregion

        #region acciones
        /// <summary>
        /// Unknown barcodes are ignored without a message. A matching article becomes a new line of
        /// this opportunity through CrearConcepto.
        /// </summary>
        private void CrearConceptoArticulo(string codigoBarras)
        {
            Comun.Artículos.Auxiliar.AuxArticulos aux = new Comun.Artículos.Auxiliar.AuxArticulos(contexto);
            articulos a = aux.BuscarArticuloPorCodigoBarras(codigoBarras);
            if (a != null)
            {
                oporcuentas op = aux.ObtenerOporcuentasDesdeArticulo(OportunidadConceptos, a);
                CrearConcepto(op);
            }
        }

        #region movimientos de linea arriba y abajo

        /// <summary>
        /// Returns the bound DataTable in database mode, or null while nothing is bound.
        /// </summary>
        public DataTable DatosGrid
        {
            get
            {
                if (this.dgvDatos != null && this.dgvDatos.DataSource != null) return (DataTable)this.dgvDatos.DataSource;
                else return null;
            }
        }

        /// <summary>
        /// Numbers orden from 0 in the table's row order, fetching and saving each line through the
        /// service, so that no two lines share an orden before a swap.
        /// </summary>
        private void reordenarConceptos()
        {
            int orden = 0;
            DataTable dt = (DataTable)dgvDatos.DataSource;
            foreach (DataRow drv in dt.Rows)
            {
                int icodcli = (int)drv["icodcli"];
                DateTime fecha = (DateTime)drv["dfecha"];
                int linea = (int)drv["linea"];
                int icodopor = (int)drv["icodopor"];
                oporcuentas con = _servicioOportunidades.buscarConceptoOportunidad(instancia, numEmpresa, icodcli, fecha, linea, icodopor);
                con.orden = orden++;
                _servicioOportunidades.actualizarConceptoOportunidad(instancia, numEmpresa, con);
            }
        }

        private enum tipoMovimiento { arriba, abajo }

        /// <summary>
        /// Needs a selection and at least two rows, and a move past either end does nothing.
        /// Example: moving row 2 up renumbers all rows, then saves row 2 with orden 1 and row 1
        /// with orden 2, reloads, and selects index 1. Row indices can be used as orden values
        /// because reordenarConceptos has just numbered the rows in table order.
        /// </summary>
        private void moverConcepto(tipoMovimiento tipo)
        {
            //Se comprueba que hay algo seleccionado
            if (dgvDatos.SelectedRows.Count == 0 || dgvDatos.Rows.Count < 2) return;

            //obtenemos el indice de la línea que tenemos seleccionada.
            int ind = dgvDatos.SelectedRows[0].Index;

            //Comprobamos que la línea seleccionada no es la primera o la última para evitar ordenar finalmente de más.
            if (tipo == tipoMovimiento.arriba && ind == 0 || 
                tipo == tipoMovimiento.abajo && ind == dgvDatos.Rows.Count - 1) return;

            //Antes de mover las líneas, 
            //nos aseguramos de que todas tienen un orden distinto.
            this.reordenarConceptos();

            //reseleccionamos la línea que habíamos seleccionado al principio.
            dgvDatos.Rows[ind].Selected = true;

            //Obtenemos la línea seleccionada
            DataRow drv = ((DataRowView)dgvDatos.SelectedRows[0].DataBoundItem).Row;
            // Built from the row in memory, which still holds the old orden; that does not matter
            // because orden is overwritten below.
            oporcuentas con = Factorias.FactoriaDAOs.OportunidadesDAO.getOporcuentasFromDataRow(drv);

            //En función de si mueve la línea hacia arriba o hacia abajo, obtenemos el indice del registro que tenemos
            //que alterar su orden. en sentido_inv nos sirve para modificar después el otro registro en el sentido contrario

            int sentido_inv;
            // Index of the neighbour that swaps places with the selected row.
            if (tipo == tipoMovimiento.arriba) sentido_inv = (ind - 1); else sentido_inv = (ind + 1);

            //ocupamos el registro sobre el cuál necesitamos aplicar el sentido contrario.

            DataRow drvmax = ((DataRowView)dgvDatos.Rows[sentido_inv].DataBoundItem).Row;
            oporcuentas conmax = Factorias.FactoriaDAOs.OportunidadesDAO.getOporcuentasFromDataRow(drvmax);

            //intercambiamos los ordenes.
            con.orden = sentido_inv;
            conmax.orden = ind;

            //lo guardamos en la base de datos.

            _servicioOportunidades.actualizarConceptoOportunidad(instancia, numEmpresa, con);
            _servicioOportunidades.actualizarConceptoOportunidad(instancia, numEmpresa, conmax);

            RefrescarDatos(false);

            // After the reload the selection follows the moved line to its new index.
            dgvDatos.Rows[sentido_inv].Selected = true;
        }

        private void btnMoverArriba_Click(object sender, EventArgs e)
        {
            moverConcepto(tipoMovimiento.arriba);
        }

        private void btnMoverAbajo_Click(object sender, EventArgs e)
        {
            moverConcepto(tipoMovimiento.abajo);
        }
        #endregion
        #endregion

        #region propiedades
        /// <summary>
        /// Passed to the editor form, and it picks the "Importe Total" or "Importe Cierre" header.
        /// </summary>
        public bool esModuloVentas { get; set; }
        public int? icodoporpredef { get; set; }

        /// <summary>
        /// Never true in memory mode; otherwise it needs tipooportunidad 0 and the
        /// percentage-invoicing configuration flag.
        /// </summary>
        private bool EsFacturadaPorcentaje => !_esconceptosEnMemoria && (this.OportunidadConceptos.tipooportunidad == 0
                                            && this.configuracion.bfacturaroporporcen);
        #endregion

        #region List en memoria
        /// <summary>
        /// The mode is derived only from whether the list exists.
        /// </summary>
        private bool _esconceptosEnMemoria
        {
            get { return _listaConceptos != null; }
            set { }
        }
        #endregion

        #region Etiquetas excel
        /// <summary>
        /// Loaded once on first access, for the instance in the global AppContext rather than the
        /// control's context, and shared by all instances.
        /// </summary>
        private static System.Data.DataTable _cacheetiexcel;
        public static System.Data.DataTable CacheEtiexcel
        {
            get
            {
                if (_cacheetiexcel == null) _cacheetiexcel = Modelo.Factorias.Servicios.ServicioComun.obtenerCamposEtiquetaExcel(AppContext.AppContext.instancia, "oporcuentas");
                return _cacheetiexcel;
            }
        }

        /// <summary>
        /// Matches campo case-insensitively; when there is no matching row or its label is null,
        /// the default is returned.
        /// </summary>
        private static string BuscarEtiqueta(string campo, string valorPorDefecto)
        {
            DataRow dr = CacheEtiexcel.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), campo, StringComparison.CurrentCultureIgnoreCase));
            return dr?.Field<string>("etiqueta") ?? valorPorDefecto;
        }

        /// <summary>
        /// Reads both settings for the global AppContext company; a missing setting counts as 0 and
        /// any value above 0 turns the column on. The flags are static, so the last instance
        /// initialised sets them for all.
        /// </summary>
        private static void cargarConfigValores()
        {
            var cVerCapituloEnEditarConceptoActu = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, "VerCapituloEnEditarConceptoActu");
            var cVerSubCapituloEnEditarConceptoActu = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, "VerSubCapituloEnEditarConceptoActu");

            _mostrarCapitulo = (cVerCapituloEnEditarConceptoActu?.valor ?? 0) > 0;
            _mostrarSubcapitulo = (cVerSubCapituloEnEditarConceptoActu?.valor ?? 0) > 0;

        }
        #endregion

        #region diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: Panel1 holds the read-only, single-row-select grid, the button column docked
        /// right and the capture panel at bottom left, while Panel2, which is the fixed panel,
        /// holds the notes. The capture interval of 1000 set here becomes 5000 when capture is
        /// enabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlCapturaKeys1 = new Comun.Facturas.Paneles.pnlCapturaKeys();
            this.panelBotonesGrid = new System.Windows.Forms.Panel();
            this.btnMoverArriba = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.dgvDatos = new Controles.IxraLix.GarraNix();
            this.panelNotas1 = new pnlNotas();
            this.btnMoverAbajo = new Controles.IxraLix.DaltaVia_WinForms();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            this.panelBotonesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.splitContainerControl2.Appearance.Options.UseBackColor = true;
            this.splitContainerControl2.CaptionImageOptions.Location = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.pnlCapturaKeys1);
            this.splitContainerControl2.Panel1.Controls.Add(this.panelBotonesGrid);
            this.splitContainerControl2.Panel1.Controls.Add(this.dgvDatos);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.panelNotas1);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(608, 181);
            this.splitContainerControl2.SplitterPosition = 269;
            this.splitContainerControl2.TabIndex = 3;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // pnlCapturaKeys1
            // 
            this.pnlCapturaKeys1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCapturaKeys1.BackColor = System.Drawing.Color.White;
            this.pnlCapturaKeys1.Intervalo = 1000;
            this.pnlCapturaKeys1.Location = new System.Drawing.Point(10, 130);
            this.pnlCapturaKeys1.Name = "pnlCapturaKeys1";
            this.pnlCapturaKeys1.Size = new System.Drawing.Size(250, 23);
            this.pnlCapturaKeys1.TabIndex = 42;
            // 
            // panelBotonesGrid
            // 
            this.panelBotonesGrid.Controls.Add(this.btnMoverAbajo);
            this.panelBotonesGrid.Controls.Add(this.btnMoverArriba);
            this.panelBotonesGrid.Controls.Add(this.btnModificar);
            this.panelBotonesGrid.Controls.Add(this.btnBajas);
            this.panelBotonesGrid.Controls.Add(this.btnAltas);
            this.panelBotonesGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelBotonesGrid.Location = new System.Drawing.Point(284, 0);
            this.panelBotonesGrid.Name = "panelBotonesGrid";
            this.panelBotonesGrid.Size = new System.Drawing.Size(50, 181);
            this.panelBotonesGrid.TabIndex = 41;
            // 
            // btnMoverArriba
            // 
            this.btnMoverArriba.BackColor = System.Drawing.Color.Transparent;
            this.btnMoverArriba.BackgroundImage = global::Comun.Properties.Resources.mover_arriba_complementario;
            this.btnMoverArriba.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoverArriba.DibujarFoco = false;
            this.btnMoverArriba.FlatAppearance.BorderSize = 0;
            this.btnMoverArriba.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMoverArriba.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMoverArriba.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoverArriba.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoverArriba.ForeColor = System.Drawing.Color.White;
            this.btnMoverArriba.Location = new System.Drawing.Point(10, 90);
            this.btnMoverArriba.Name = "btnMoverArriba";
            this.btnMoverArriba.Size = new System.Drawing.Size(24, 24);
            this.btnMoverArriba.TabIndex = 3;
            this.btnMoverArriba.UseVisualStyleBackColor = false;
            this.btnMoverArriba.Click += new System.EventHandler(this.btnMoverArriba_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar.BackgroundImage = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar.DibujarFoco = false;
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(10, 60);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(24, 24);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas.BackgroundImage = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas.DibujarFoco = false;
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(10, 30);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(24, 24);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.UseVisualStyleBackColor = false;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnAltas
            // 
            this.btnAltas.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas.BackgroundImage = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas.DibujarFoco = false;
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(10, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(24, 24);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.UseVisualStyleBackColor = false;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // dgvDatos
            // 
            this.dgvDatos.AllowUserToAddRows = false;
            this.dgvDatos.AllowUserToDeleteRows = false;
            this.dgvDatos.AllowUserToOrderColumns = true;
            this.dgvDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.dgvDatos.BackgroundColor = System.Drawing.Color.White;
            this.dgvDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvDatos.ClaveRegistro = "GestorConsultas\\EditarOportunidad\\gridConceptos";
            this.dgvDatos.Columnas = null;
            this.dgvDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Completa;
            this.dgvDatos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDatos.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDatos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvDatos.Location = new System.Drawing.Point(0, 0);
            this.dgvDatos.MultiSelect = false;
            this.dgvDatos.Name = "dgvDatos";
            this.dgvDatos.NombreColumnaPrincipal = "";
            this.dgvDatos.ReadOnly = true;
            this.dgvDatos.RowHeadersVisible = false;
            this.dgvDatos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvDatos.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDatos.RowTemplate.Height = 30;
            this.dgvDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatos.Size = new System.Drawing.Size(334, 181);
            this.dgvDatos.StandardTab = true;
            this.dgvDatos.TabIndex = 40;
            this.dgvDatos.TabStop = false;
            this.dgvDatos.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDatos_CellDoubleClick);
            this.dgvDatos.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDatos_CellFormatting);
            this.dgvDatos.SelectionChanged += new System.EventHandler(this.dgvDatos_SelectionChanged);
            // 
            // panelNotas1
            // 
            this.panelNotas1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.panelNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotas1.GuardarComoTextoPlano = false;
            this.panelNotas1.Location = new System.Drawing.Point(0, 0);
            this.panelNotas1.ModoEscritura = false;
            this.panelNotas1.Name = "panelNotas1";
            this.panelNotas1.Size = new System.Drawing.Size(269, 181);
            this.panelNotas1.TabIndex = 0;
            // 
            // btnMoverAbajo
            // 
            this.btnMoverAbajo.BackColor = System.Drawing.Color.Transparent;
            this.btnMoverAbajo.BackgroundImage = global::Comun.Properties.Resources.mover_abajo_complementario;
            this.btnMoverAbajo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMoverAbajo.DibujarFoco = false;
            this.btnMoverAbajo.FlatAppearance.BorderSize = 0;
            this.btnMoverAbajo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMoverAbajo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMoverAbajo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMoverAbajo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoverAbajo.ForeColor = System.Drawing.Color.White;
            this.btnMoverAbajo.Location = new System.Drawing.Point(10, 120);
            this.btnMoverAbajo.Name = "btnMoverAbajo";
            this.btnMoverAbajo.Size = new System.Drawing.Size(24, 24);
            this.btnMoverAbajo.TabIndex = 4;
            this.btnMoverAbajo.UseVisualStyleBackColor = false;
            this.btnMoverAbajo.Click += new System.EventHandler(this.btnMoverAbajo_Click);
            // 
            // panelConceptos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl2);
            this.Name = "panelConceptos";
            this.Size = new System.Drawing.Size(608, 181);
            this.Load += new System.EventHandler(this.panelConceptos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            this.panelBotonesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
