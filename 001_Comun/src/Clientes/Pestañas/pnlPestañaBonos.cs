/*
 * Shows one client's bonos in a grid and lets the user create, delete, edit, charge, top up and
 * print them through modal forms and the bono, charge and client services. CargarDatos must run
 * first: it stores the context and client code that every later call reads, builds the columns
 * once, loads the table and wires the filter panel. Every action works on the first selected row,
 * keeps its id in idBono and then reloads the table, usually reselecting that id. Filtering never
 * queries the services again; it sets a RowFilter on the loaded table's default view, built from
 * the tab filter, a joining AND and the filter panel's condition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun;
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Servicios.ServicioBonos;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioContabilidad;
using static Modelo.Servicios.ServicioOperador.OperadorPermisoAccion;
using static Comun.Auxiliar.Disenho;

namespace Comun.Clientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaBonos : UserControl
    {
        #region Variables privadas

        /// <summary>
        /// Set only by CargarDatos; the instancia, numEmpresa, operador and configuracion
        /// properties read through it, so any action before CargarDatos fails on a null context.
        /// </summary>
        ContextoUsu contexto;

        /// <summary>
        /// Id of the bono last acted on, shared by every action; CargarTabla(true) uses it to
        /// reselect that row after a reload, and only when it is above zero.
        /// </summary>
        int idBono = 0;
        /// <summary>
        /// Client code whose bonos are listed, set by CargarDatos and used for loading, creating
        /// and charging.
        /// </summary>
        private int icodcli;
        /// <summary>
        /// Table currently bound to the grid; stays null until the first load, which makes
        /// FiltrarTabla a no-op before then.
        /// </summary>
        DataTable dtBonos = null;
        /// <summary>
        /// Guards CrearRejilla so that calling CargarDatos again does not add the column set a
        /// second time.
        /// </summary>
        bool rejillaInicializada = false;

        /// <summary>
        /// Cache behind ejercicio; null until first read.
        /// </summary>
        private int? _ejercicio;

        /// <summary>
        /// Never assigned here, so getCurrentGrid falls back to gridBonos.
        /// </summary>
        GarraNix _currentGrid = null;

        #region Propiedades de las instancias

        string instancia
        {
            get { return this.contexto.instancia; }
        }

        int numEmpresa
        {
            get { return this.contexto.numEmpresa; }
        }

        Modelo.Entidades.Operador operador
        {
            get { return this.contexto.operador; }
        }

        config configuracion
        {
            get { return this.contexto.configuracion; }
        }

        /// <summary>
        /// On first read asks the common service for the last available fiscal year up to the
        /// current calendar year and caches it for the control's lifetime. Callers cast it to int,
        /// so they rely on that lookup returning a value.
        /// </summary>
        public int? ejercicio
        {
            get
            {
                if (!_ejercicio.HasValue)
                    _ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                return _ejercicio;
            }
        }

        #endregion



        /// <summary>
        /// Defaults match the DefaultValue attributes on EstiloBotonesGrid, MostrarBotonesGrid and
        /// MsgBoxBajaConCheck below.
        /// </summary>
        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
        private bool _mostrarBotonesGrid = true;
        /// <summary>
        /// Chooses between the check-box confirmation and the plain Yes/No box in bajas.
        /// </summary>
        private bool _MsgBoxBajaConCheck = false;

        /// <summary>
        /// Passed as the element name to the check-box confirmation in ConfirmarBajaConCheck.
        /// </summary>
        [DefaultValue("Elemento")]
        public string elementoEliminar { get; set; } = "Elemento";
        private bool _mostrarBotonCobrarAseguradora = false;

        /// <summary>
        /// Tab-level filter placed before the search condition in crearFiltro; it starts empty and
        /// has no public setter.
        /// </summary>
        string _FILTROPESTAÑA = "";

        EMostrarFiltros _MostrarFiltros = EMostrarFiltros.Siempre;
        #endregion

        #region Constructor y carga de datos

        public pnlPestañaBonos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the column set once, bound by data property name to the columns of the table that
        /// CargarTabla returns. The id column is what getIdBonoSeleccionado and SeleccionarFila
        /// read, so it must stay in the list even though it carries no header text.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada) return;
            gridBonos.ClaveRegistro = @"Comun\Clientes\gridBonos";
            this.gridBonos.ReadOnly = false;

            List<IColumnaGrid> ListaColumnas = new List<IColumnaGrid>();

            var columnaNumBono = new ColumnaGridTexto("Núm. Bono", "NumBono", 30);            
            var columnaTipoBono = new ColumnaGridTexto("Tipo Bono", "TipoBono",50); 
            var columnaFechaAlta = new ColumnaGridFecha("Fecha Alta", "FechaAlta"); 
            var columnaCaducidad = new ColumnaGridFecha("F. Caducidad", "FechaCaducidad"); 
            var columnaReferencia = new ColumnaGridTexto("Referencia", "Referencia", 50); 
            var columnaDescripcion = new ColumnaGridTexto("Descripción", "Descripcion", 200); 
            var columnaTotal = new ColumnaGridMoneda("Importe", "total", 75, true); 
            // Maps the cobrado value 1 and 0 to two images, with the NoRealizada image as the
            // fallback for any other value.
            var columnaCobrado = new ColumnaGridImagen("Cobrado", "cobrado", 60, new Dictionary<object, Image>() { { 1, Comun.Properties.Resources.Realizada }, { 0, Comun.Properties.Resources.NoRealizada } }, Comun.Properties.Resources.NoRealizada, true, null); 
            var columnaImporteCobrado = new ColumnaGridMoneda("Importe Cobrado", "importecobrado", 75, true); 
            var columnaConsumido = new ColumnaGridTexto("Consumido", "consumido", 75); 
            var columnaDisponible = new ColumnaGridTexto("Disponible", "disponible", 75); 
            var columnaTotalResumen = new ColumnaGridTexto("Total", "totalresumen", 75); 
            var columnaEstado = new ColumnaGridTexto("Estado", "estado", 75);

            var columnaId = new ColumnaGridNumero("", "id", 50, false);

            ListaColumnas.Add(columnaNumBono);
            ListaColumnas.Add(columnaTipoBono);
            ListaColumnas.Add(columnaFechaAlta);
            ListaColumnas.Add(columnaCaducidad);
            ListaColumnas.Add(columnaReferencia);
            ListaColumnas.Add(columnaDescripcion);
            ListaColumnas.Add(columnaTotal);
            ListaColumnas.Add(columnaCobrado);
            ListaColumnas.Add(columnaImporteCobrado);
            ListaColumnas.Add(columnaConsumido);
            ListaColumnas.Add(columnaDisponible);
            ListaColumnas.Add(columnaTotalResumen);
            ListaColumnas.Add(columnaEstado);
            ListaColumnas.Add(columnaId);

            gridBonos.añadirColumnas(ListaColumnas);

            // Nombre de la columna primaria
            this.gridBonos.NombreColumnaPrincipal = "NumBono";
            this.gridBonos.AutoAdjustColumnsWidthToGridWidth = true;

            // Flag is set before OpcionesVisualizacion so the button panel is laid out once
            // columns exist.
            rejillaInicializada = true;
            OpcionesVisualizacion();
        }

        /// <summary>
        /// Replaces dtBonos with a fresh table from the service each time, so a RowFilter set
        /// earlier on the old table's view is not carried over until FiltrarTabla runs again.
        /// Reselection needs both the flag and a positive idBono; bajas calls this without the flag
        /// because the deleted row is gone.
        /// </summary>
        private void CargarTabla(bool mantenerFilaSeleccionada = false)
        {
            this.dtBonos = ServicioBonos.obtenerBonosCliente(instancia, numEmpresa, icodcli, null, true);

            gridBonos.DataSource = this.dtBonos;

            if (mantenerFilaSeleccionada && idBono > 0)
                gridBonos.SeleccionarFila("id", idBono);
        }

        /// <summary>
        /// Returns -1 when nothing is selected, otherwise the id cell of the first selected row;
        /// with MultiSelect off there is at most one.
        /// </summary>
        int getIdBonoSeleccionado()
        {
            if (gridBonos.SelectedRows.Count == 0)
                return -1;
            else
                return Convert.ToInt32(gridBonos.SelectedRows[0].Cells["id"].Value);
        }

        /// <summary>
        /// Scans rows in order and returns the index of the first selected one, or -1 when none is
        /// selected.
        /// </summary>
        int getRowSelected()
        {
            int i = -1;
            foreach (DataGridViewRow dr in this.gridBonos.Rows)
            {
                if (dr.Selected)
                {
                    i = dr.Index;
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Order matters: the context and client code must be stored before CrearRejilla,
        /// CargarTabla and InicializarFiltros, which all read them.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodcli)
        { 
            this.contexto = contexto;
            this.icodcli= icodcli;
            CrearRejilla();

            CargarTabla();

            InicializarFiltros();
        }
        #endregion

        #region Funciones y Procedimientos

        /// <summary>
        /// Checks the create permission, then opens the bono editor with id -1 and this client's
        /// code, which the editor receives for a new bono. On OK the new id is read back so the
        /// reloaded grid selects it.
        /// </summary>
        private void altas()
        {
            if (!contexto.operador.PermisoAccionActivado(PermisoAccion.BonosCobrosCrearIrBonos))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return;
            }
            using (Comun.Bonos.frmEditarBono frmEditarBono = new Comun.Bonos.frmEditarBono(contexto, -1, this.icodcli))
            {
                frmEditarBono.ShowDialog();
                if (frmEditarBono.DialogResult == DialogResult.OK)
                {
                    this.idBono = frmEditarBono.obtenerIdBono();
                    CargarTabla(true);

                    // When the configuration asks for it, the new bono is fetched and the
                    // pending-charge lookup is called with its flag set to true, unlike the false
                    // passed when charging.
                    if (configuracion.bcrearcobrobono)
                    {
                        bonos b = ServicioBonos.buscarBonoCliente(instancia, numEmpresa, this.idBono);
                        ServicioCobros.buscarCobroPendiente(instancia, numEmpresa, b, (int)ejercicio, true, null);
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order: selection, delete permission, no receipts, no charged or
        /// unpaid charges, then confirmation. Each failing check shows a message or returns without
        /// deleting.
        /// </summary>
        private void bajas()
        {
            if (gridBonos.SelectedRows.Count == 0) return;

            if (!contexto.operador.PermisoAccionActivado(PermisoAccion.BonosCobrosBorrar))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return;
            }

            idBono = getIdBonoSeleccionado();

            if (ServicioRecibos.tieneRecibos(instancia, numEmpresa, idBono))
            {
                MessageBox.Show("No se puede dar de baja porque tiene recibos.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (ServicioCobros.tieneCobrosImpagados(instancia, numEmpresa, idBono))
            {
                MessageBox.Show("No se puede dar de baja porque tiene previsiones de cobro cobradas y/o impagadas.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The check-box confirmation and the Yes/No box are alternatives; declining either
                // leaves the bono untouched.
                if (_MsgBoxBajaConCheck)
                {
                    if (!ConfirmarBajaConCheck()) return;
                }
                else
                {
                    var dialogResult = MessageBox.Show("¿Desea borrar el bono seleccionado?", "Atención",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dialogResult != DialogResult.Yes) return;
                }

                ServicioBonos.eliminarBono(instancia, numEmpresa, idBono);
                CargarTabla();
            }
        }
        private bool ConfirmarBajaConCheck()
        {
            return MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este", "");
        }

        /// <summary>
        /// Opens the editor with the bono id and -1 as client code, the reverse of altas, and
        /// reloads keeping the row selected only when the dialog returns OK.
        /// </summary>
        private void modificar()
        {
            if (gridBonos.SelectedRows.Count == 0) return;
            if (!contexto.operador.PermisoAccionActivado(PermisoAccion.BonosCobrosModificarIrBonos))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return;
            }
            idBono = getIdBonoSeleccionado();

            Comun.Bonos.frmEditarBono frm = new Comun.Bonos.frmEditarBono(this.contexto, this.idBono, -1);
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
                CargarTabla(true);
        }

        /// <summary>
        /// Picks the client to bill in priority order: the charge's inumexp, then the client
        /// returned by ObtenerIcodcliClienteAFacturar, then this tab's client. For example a charge
        /// with inumexp 57 bills client 57 regardless of the other two.
        /// </summary>
        private int ObtenerIcodcliClienteAlQueCobrar(prevcobros prevcobro)
        {
            int? icodcliCobro;
            if (prevcobro != null && prevcobro.inumexp.HasValue) icodcliCobro = prevcobro.inumexp.Value;
            else icodcliCobro = ServicioClientes.ObtenerIcodcliClienteAFacturar(instancia, numEmpresa, icodcli);
            if (!icodcliCobro.HasValue) icodcliCobro = icodcli;
            return icodcliCobro.Value;
        }

        /// <summary>
        /// Reads the bono's totals from the view row, decides whether anything is left to charge,
        /// and hands off to the insurer or the ordinary charge path. Both paths re-read the bono
        /// entity by the selected id.
        /// </summary>
        private void cobrar(bool esAseguradora = false)
        {
            #region Cobrar bono

            if (gridBonos.SelectedRows.Count == 0) return;

            idBono = getIdBonoSeleccionado();

            DataTable dt = ServicioBonos.obtenerBonoDesdeVista(instancia, numEmpresa, idBono);

            // The view lookup is expected to return exactly one row for the selected id.
            DataRow dr = dt.Rows[0];
            decimal? total = FactoriaConexionSqlServer.getNullableDecimal(dr["total"]);
            decimal? importeCobrado = FactoriaConexionSqlServer.getNullableDecimal(dr["ImporteCobrado"]);

            // If total or importeCobrado is null the lifted subtraction yields null, and the
            // charge then falls back to the bono's ImporteReal. With total 100 and importeCobrado
            // 40 it is 60.
            decimal? pendientDeCobrar = total - importeCobrado;

            // A bono with a total of exactly zero returns silently, with no message.
            if (total == 0 && total != null) return;

            // With total 100 and importeCobrado 100 the message is shown and nothing is charged;
            // if either is null the comparison is false and the charge goes ahead.
            if (importeCobrado >= total && importeCobrado != null && total != null)
            {
                MessageBox.Show("El bono ya ha sido cobrado.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                bonos bono = ServicioBonos.buscarBonoCliente(instancia, numEmpresa, getIdBonoSeleccionado());

                if (esAseguradora) CobrarBonoAseguradora(pendientDeCobrar, bono);
                else CobrarBonoPrevisionCobro(pendientDeCobrar, bono);
            }

            #endregion
        }

        /// <summary>
        /// Finds the bono's pending charge and, when one exists, lets ComprobarCobrarBono veto it
        /// with an error text. Because &amp;&amp; binds tighter than ||, a bono with no pending
        /// charge skips that check and goes straight to the form.
        /// </summary>
        private void CobrarBonoPrevisionCobro(decimal? pendientDeCobrar, bonos bono)
        {
            // The false flag here differs from the true passed in altas.
            prevcobros prevcobro = ServicioCobros.buscarCobroPendiente(instancia, numEmpresa, bono, (int)ejercicio, false, pendientDeCobrar);

            string cadenaError = "";
            if (prevcobro != null && ServicioCobros.ComprobarCobrarBono(instancia, numEmpresa, prevcobro, out cadenaError) || prevcobro == null)
            {
                // Billing client comes from the found charge, or from the client lookup when no
                // charge exists yet.
                int icodcliCobro = ObtenerIcodcliClienteAlQueCobrar(prevcobro);
                datosbonocobro datosCobro = mostrarFormularioCobrar(pendientDeCobrar, bono, icodcliCobro, prevcobro, false);
                if (datosCobro != null)
                {
                    // Si no se ha creado previsión de cobro se crea una
                    if (prevcobro == null) prevcobro = ServicioCobros.crearCobroDeBono(instancia, numEmpresa, bono, (int)ejercicio, pendientDeCobrar);

                    // For receipt payment forms the amount is not split and the charge is not
                    // marked as collected.
                    var esFormaCobroRecibo = ServicioFacturacion.EsFormaCobroRecibo(datosCobro.formacobro);
                    // Si lo que se cobra es menor al pendiente de cobro se crea un cobro parcial
                    if (prevcobro.total - datosCobro.importe > 0 && !esFormaCobroRecibo)
                        ServicioCobros.crearCobroParcial(instancia, numEmpresa, bono, prevcobro, datosCobro.importe, (int)ejercicio);

                    // Re-read from storage after the partial charge is created and before any
                    // field is overwritten, and passed as the previous state to
                    // actualizarPrevisionCobro.
                    prevcobros prevcobroOld = ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, prevcobro.id);
                    // Actualizamos el cobro
                    prevcobro.total = datosCobro.importe;
                    // Receipts get their due date moved to the chosen date; other forms get a
                    // collection date and are marked as collected.
                    if (esFormaCobroRecibo)
                    {
                        prevcobro.fecha = datosCobro.fecha;
                    }
                    else
                    {
                        prevcobro.fechacobro = datosCobro.fecha;
                        prevcobro.cobrado = 1;                        
                    }                    
                    // Set on both paths, as are the account and the payment form.
                    prevcobro.facturar = 1;
                    prevcobro.ctacobrado = datosCobro.cuentacontable;
                    prevcobro.formapago = datosCobro.formacobro;
                    ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, prevcobro, prevcobroOld);


                    MessageBox.Show("El bono ha sido cobrado correctamente.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CargarTabla(true);
                }
            }
            else if (!String.IsNullOrEmpty(cadenaError))
                MessageBox.Show(cadenaError, "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows the payment form and returns null on cancel or on an amount above the limit, else
        /// the chosen date, amount, account and payment form. The limit and the proposed amount are
        /// the pending amount, or the bono's ImporteReal when it is null, rounded to 2 decimals:
        /// 60.456 proposes 60.46, and entering 61 is rejected.
        /// </summary>
        private datosbonocobro mostrarFormularioCobrar(decimal? pendientDeCobrar, bonos bono, int icodcliCobro, prevcobros prevcobro, bool esAseguradora)
        {
            using (Comun.Facturas.Forms.frmFormaCobro frmCobro = new Comun.Facturas.Forms.frmFormaCobro(instancia, numEmpresa, icodcliCobro, AppContext.AppContext.Codusu))
            {
                if (esAseguradora) frmCobro.Text = "Cobrar Bono a Aseguradora";
                frmCobro.ocultarConceptoCobro();
                frmCobro.importeVisible = decimal.Round(pendientDeCobrar ?? bono.ImporteReal, 2);
                // Preselects the existing charge's payment form when it has one; with no charge
                // the form keeps its own default.
                if (!String.IsNullOrEmpty(prevcobro?.formapago)) frmCobro.FormaCobro = prevcobro.formapago;
                if (frmCobro.ShowDialog() != DialogResult.OK) return null;

                if (frmCobro.importeVisible > decimal.Round(pendientDeCobrar ?? bono.ImporteReal, 2))
                {
                    MessageBox.Show("Ha especificado un importe superior al importe del cobro", "WelleTo",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }

                datosbonocobro datosCobro = new datosbonocobro(frmCobro.fechaCobro, frmCobro.importeVisible,
                    frmCobro.Cuenta, frmCobro.FormaCobro);
                return datosCobro;
            }
        }

        /// <summary>
        /// Allowed only when the client has a mutua code; the form bills this tab's client directly
        /// with no existing charge, and the table reloads only when CrearCobroMutuaDeBono reports
        /// success.
        /// </summary>
        private void CobrarBonoAseguradora(decimal? pendientDeCobrar, bonos bono)
        {
            // Cliente
            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);

            // Si hay mutua asociada permitimos cobrar a aseguradora
            if (cliente != null && cliente.codmutua != null)
            {
                datosbonocobro datosCobro = mostrarFormularioCobrar(pendientDeCobrar, bono, icodcli, null, true);

                // Cobrar
                if (datosCobro != null)
                {
                    AuxCobrosMutua auxCobrosMutua = new AuxCobrosMutua(instancia, numEmpresa, operador, configuracion);
                    if (auxCobrosMutua.CrearCobroMutuaDeBono(cliente, (int)cliente.codmutua, bono, datosCobro))
                    {
                        MessageBox.Show("El bono ha sido cobrado correctamente.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        CargarTabla(true);
                    }
                }
            }
            else MessageBox.Show("No hay aseguradora marcada como principal en la ficha.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Only bonos whose recargable flag is set open the top-up form; the table reloads keeping
        /// the selection only on OK.
        /// </summary>
        private void recargar()
        {
            #region Recargar bono

            if (gridBonos.SelectedRows.Count == 0) return;

            this.idBono = getIdBonoSeleccionado();
            bonos bono = ServicioBonos.buscarBonoCliente(instancia, numEmpresa, this.idBono);

            if (!bono.recargable)
            {
                MessageBox.Show("El bono seleccionado no es recargable.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else 
            {
                Comun.Bonos.frmRecargarBono frm = new Comun.Bonos.frmRecargarBono(instancia, numEmpresa, bono);
                if(frm.ShowDialog()== DialogResult.OK)
                CargarTabla(true);
            }
            #endregion
        }

        /// <summary>
        /// Lets the user choose a print type for the selected bono through a modal form; nothing is
        /// reloaded afterwards.
        /// </summary>
        private void Imprimir()
        {
            if (gridBonos.SelectedRows.Count == 0) return;

            this.idBono = getIdBonoSeleccionado();

            using (Bonos.Formularios.frmSeleccionarTipoImpresion frm = new Bonos.Formularios.frmSeleccionarTipoImpresion(contexto, this.icodcli,this.idBono))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// When the buttons are turned off the whole right-hand button area is hidden; otherwise
        /// Disenho.AjustarPanelBotones sizes it for the current style, using the image panel's
        /// width.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            if (!MostrarBotonesGrid)
                pnlBotonera.Visible = false;
            else
                Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, this.pnlBotonesGridImagen.Width);
        }

       
        #endregion

        #region Eventos

        /// <summary>
        /// Text buttons, image buttons and context-menu items route to the same action methods, so
        /// behaviour changes belong in those methods rather than here.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            modificar();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            bajas();
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            altas();
        }

        private void gridBonos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the column header, which must not open the editor.
            if (e.RowIndex < 0) return;
            modificar();
        }

        private void btnCobrar_Click(object sender, EventArgs e)
        {
            cobrar(false);
        }

        private void btnRecargar_Click(object sender, EventArgs e)
        {
            recargar();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            this.Imprimir();
        }

        private void btnAltas2_Click(object sender, EventArgs e)
        {
            altas();
        }

        private void btnBajas2_Click(object sender, EventArgs e)
        {
            bajas();
        }

        private void btnModificar2_Click(object sender, EventArgs e)
        {
            modificar();
        }

        private void btnCobrar2_Click(object sender, EventArgs e)
        {
            cobrar(false);
        }

        private void btnImprimir2_Click(object sender, EventArgs e)
        {
            this.Imprimir();
        }

        /// <summary>
        /// Re-runs the button panel layout on every resize with the stored style.
        /// </summary>
        private void pnlPestañaBonos_Resize(object sender, EventArgs e)
        {
            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, this.pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Toggles the filter area, re-lays out the buttons, then refilters; hiding the area also
        /// makes the inner filter panel report Visible false, so FILTROBUSQUEDA becomes empty and
        /// the search condition is dropped.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            pnlFiltros.Visible = !pnlFiltros.Visible;
            Disenho.AjustarPanelBotones(EstiloBotonesGrid, pnlBotonera, pnlBotonesGrid, this.pnlBotonesGridImagen.Width);
            FiltrarTabla();

        }

        /// <summary>
        /// Any change in the filter panel reapplies the row filter on the loaded table.
        /// </summary>
        private void pnlFiltro1_FiltroCambiado(object sender,FiltroEventArgs args)
        {
            FiltrarTabla();
        }
        /// <summary>
        /// Down arrow moves focus into the grid; other keys go to the shared handler.
        /// </summary>
        private void pnlFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                this.ActiveControl = gridBonos;
            else AuxGlobalKeyDown(e);
        }

        /// <summary>
        /// Enter opens the selected bono for editing and is marked handled so it goes no further.
        /// </summary>
        private void AuxGlobalKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                modificar();
                e.Handled = true;
                return;
            }
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Changing the style re-applies the current MostrarBotonesGrid value so the panel for the
        /// new style takes over the visibility.
        /// </summary>
        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid
        {
            get
            {
                return _estiloBotonesGrid;
            }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    MostrarBotonesGrid = _mostrarBotonesGrid;//aprovechamos la comprobación de la propiedad
                }
            }
        }

        /// <summary>
        /// Only the panel matching the style is shown or hidden; the other is always hidden. Any
        /// style other than SoloImagen, including SoloTexto, uses the text panel.
        /// </summary>
        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get
            {
                return _mostrarBotonesGrid;
            }
            set
            {
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    case EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }

        [DefaultValue(false), Description("Muestra el mensaje de confirmación de baja con un check")]
        public bool MsgBoxBajaConCheck
        {
            get => _MsgBoxBajaConCheck;
            // Only read by bajas when choosing the confirmation dialog.
            set { if (_MsgBoxBajaConCheck != value) _MsgBoxBajaConCheck = value; }
        }

        [DefaultValue(false)]
        public bool mostrarBotonCobrarAseguradora
        {
            get { return _mostrarBotonCobrarAseguradora; }
            // The chained assignment keeps the stored flag and the insurer button's visibility
            // equal.
            set
            {
                btnCobrarAseguradora.Visible = _mostrarBotonCobrarAseguradora = value;
            }
        }
        public string FILTROPESTAÑA
        {
            get { return _FILTROPESTAÑA; }
        }

        /// <summary>
        /// Returns AND only when both the tab filter and the search condition are non-empty, so a
        /// single condition is never joined to nothing.
        /// </summary>
        public string NEXOFILTRO
        {
            get
            {
                if ((String.IsNullOrEmpty(FILTROBUSQUEDA)) || (String.IsNullOrEmpty(FILTROPESTAÑA))) return "";
                else return "AND";
            }
        }

        /// <summary>
        /// Returns the filter panel's selected condition while that panel is visible, else an empty
        /// string.
        /// </summary>
        public string FILTROBUSQUEDA
        {
            get
            {
                string condiciones = "";
                if (pnlFiltro.Visible)
                {
                    if (this.pnlFiltro.FiltroSeleccionado != "" && condiciones != "") condiciones = String.Format("{0} AND {1}", condiciones, this.pnlFiltro.FiltroSeleccionado);
                    else if (this.pnlFiltro.FiltroSeleccionado != "") condiciones = this.pnlFiltro.FiltroSeleccionado;
                }

                return condiciones;
            }
        }
        /// <summary>
        /// Falls back to gridBonos whenever no other grid has been set.
        /// </summary>
        public GarraNix getCurrentGrid()
        {
            return _currentGrid ?? gridBonos;
        }
        #endregion

        #region Filtro BUSQUEDA

        /// <summary>
        /// Builds and applies the filter on the table's default view, rebinding only when the grid
        /// is bound to something else so the current binding is not reset needlessly.
        /// </summary>
        private void FiltrarTabla()
        {
            if (dtBonos == null) return;
            dtBonos.DefaultView.RowFilter = crearFiltro().Trim();
            if (getCurrentGrid().DataSource != dtBonos) getCurrentGrid().DataSource = dtBonos;
        }

        /// <summary>
        /// Removing the handler first keeps exactly one subscription when CargarDatos runs more
        /// than once; removing one that is not attached does nothing.
        /// </summary>
        private void InicializarFiltros()
        {
            pnlFiltro.FiltroCambiado -= pnlFiltro1_FiltroCambiado;

            OpcionesGuardarRegistro opcionesGuardarRegistro = new OpcionesGuardarRegistro
            {
                GuardarTextoBusqueda = false,
                GuardarFiltroPrincipalPorComboBox = false
            };

            // Search fields name table columns; only Núm Bono is given an explicit text
            // quick-filter type.
            pnlFiltro.FiltrosBuscar = new List<FiltroDataTable> { new FiltroDataTable("Descripción", "Descripcion"), new FiltroDataTable("Referencia", "Referencia"), new FiltroDataTable("Tipo Bono", "TipoBono"), new FiltroDataTable("Núm Bono", "NumBono", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto) };

            pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            pnlFiltro.FiltrosConsulta = new List<FiltroConsulta>
            {
                new FiltroConsulta("Todos",""),
                new FiltroConsulta("Abierto", "estado like 'Abierto'", "estado"),
                new FiltroConsulta("Cerrado", "estado like 'Cerrado'", "estado"),
                new FiltroConsulta("Presupuestado", "estado like 'Presupuestado'", "estado"),
                new FiltroConsulta("Caducado", "estado like 'Caducado'", "estado")
            };

            pnlFiltro.FiltrosFecha = new List<FiltroDataTable>
            {
                new FiltroDataTable("F. Alta", "FechaAlta"),
                new FiltroDataTable("F. Caducidad", "FechaCaducidad")
            };

            pnlFiltro.FiltroCambiado += pnlFiltro1_FiltroCambiado;
        }

        /// <summary>
        /// Joins tab filter, connector and search condition with spaces. With only a search of
        /// estado like 'Abierto' the result is two leading spaces and that condition, which
        /// FiltrarTabla trims; with both parts it reads A AND B.
        /// </summary>
        private string crearFiltro()
        {
            string filtroFinal = String.Format("{0} {1} {2}",this._FILTROPESTAÑA, this.NEXOFILTRO, this.FILTROBUSQUEDA);
            return filtroFinal;
        }
        #endregion

        [DefaultValue(EMostrarFiltros.Siempre)]
        public EMostrarFiltros MostrarFiltros
        {
            get
            {
                return _MostrarFiltros;
            }

            // Setting the same value returns early. Nunca hides the filter area and both filter
            // buttons; BotonFiltrar hides the area but shows the buttons so the user can toggle
            // it; Siempre shows the area and leaves the buttons as they are.
            set
            {
                if (value == _MostrarFiltros) return;
                _MostrarFiltros = value;
                switch (_MostrarFiltros)
                {
                    case EMostrarFiltros.Siempre: pnlFiltros.Visible = true; break;
                    case EMostrarFiltros.Nunca: pnlFiltros.Visible = false; btnFiltrar.Visible = btnFiltrar2.Visible = false; break;
                    case EMostrarFiltros.BotonFiltrar: pnlFiltros.Visible = false; btnFiltrar.Visible = btnFiltrar2.Visible = true; break;
                }
            }
        }

        public enum EMostrarFiltros { Siempre, Nunca, BotonFiltrar }

        /// <summary>
        /// Right click enables the delete item only when a row is selected and shows the menu at
        /// the cursor's screen position.
        /// </summary>
        private void gridBonos_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                mnuBajaBono.Enabled = (gridBonos.SelectedRows.Count > 0);
                menuContextualRejilla.Show(System.Windows.Forms.Cursor.Position);
            }
        }

        /// <summary>
        /// Same charge flow as the other charge buttons, but routed to the insurer path.
        /// </summary>
        private void btnCobrarAseguradora_Click(object sender, EventArgs e)
        {
            cobrar(true);
        }
    }
}
