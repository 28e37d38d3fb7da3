/*
 * Edits a predefined opportunity record (a productos row) for one of several opportunity kinds,
 * either creating a new one or modifying an existing one. Both public constructors chain to a
 * private one, which sets the title, disables fields and loads the type, stage and source combos
 * for the kind. The new-record path then creates a draft record in the database at once, while the
 * edit path copies the existing record into the controls. The attachment, concept and linked-work
 * panels are bound to the record's icodproducto, so the draft has to exist before the user saves.
 * Accepting copies the controls back and updates the record; closing any other way deletes a draft
 * that this form created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles;
using Modelo.Contexto;
using Modelo.Entidades;
using ServicioOportunidades = Modelo.Servicios.ServicioOportunidades;

namespace Comun.Oportunidades.Formularios {
    public class frmAltaOportunidadPredefinida : Controles.IxraLix.LorreVik {

        #region Variables
        /// <summary>
        /// Requires contexto to be a ContextoCom, since the cast throws otherwise; it is read on
        /// every access rather than stored.
        /// </summary>
        private string _instancia {
            get { return ((ContextoCom)contexto).instancia; }
        }
        private int _numEmpresa {
            get { return contexto.numEmpresa; }
        }
        /// <summary>
        /// Lazily cached for the form's opportunity kind; an empty or null cache counts as unset,
        /// so the service is asked again until it returns a non-empty name.
        /// </summary>
        private string tablaCV {
            get {
                if (string.IsNullOrEmpty(_tablaCV))
                    _tablaCV = ServicioOportunidades.ServicioOportunidades.tablaCombovalores(_tipoOportunidad);

                return _tablaCV;
            }

        }
        /// <summary>
        /// Written to the record's indice on save; in edit mode it comes from the record, with null
        /// read as 0.
        /// </summary>
        private int _indice = 0;
        private ContextoUsu contexto;
        private productos _oportunidad;
        /// <summary>
        /// True only when this form created the record itself; Cancelar uses it to decide whether a
        /// close without accepting deletes that record.
        /// </summary>
        private bool _nuevo = false;
        /// <summary>
        /// User code shown in txtUsuario and saved with the record; 0 is shown as DESPACHO and is
        /// the starting value for a new record.
        /// </summary>
        private int _subusu;
        /// <summary>
        /// Filled on the first CargarComboPorTipo call from the table passed then, and reused by
        /// every later call whatever table that call passes.
        /// </summary>
        private DataTable comboValores;
        private ServicioOportunidades.ServicioOportunidades.TipoOportunidad _tipoOportunidad;
        /// <summary>
        /// Colour table chosen in InicializarTiempoYcolor and read by crearFormColores, so the
        /// colour editor opens the same table the combo lists.
        /// </summary>
        Modelo.Conversores.Colores.IdTipos tipoColores;
        private string _tablaCV;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructores
        /// <summary>
        /// Shared setup that runs before either public constructor's body, so _oportunidad is still
        /// null here and nothing below may read it. Only the title depends on esAlta; the field
        /// states, combos and tab visibility depend on the kind alone.
        /// </summary>
        private frmAltaOportunidadPredefinida(ContextoUsu contexto, ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad, bool esAlta) {

            InitializeComponent();
            this.contexto = contexto;
            _tipoOportunidad = tipoOportunidad;
            _nuevo = esAlta;
            var titulo = esAlta ? "Alta" : "Modificar";
            switch (tipoOportunidad) {
                case ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidad:
                    Text = string.Format("{0} Oportunidad Predefinida", titulo);
                    break;
                case ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Actuacion:
                    // The module name is configurable, and its grammatical gender picks the
                    // feminine or masculine adjective.
                    Text = string.Format("{0}", titulo) + Comun.AppContext.AppContext.nombreModuloSingular + (Comun.AppContext.AppContext.nombreModuloFem ? " Predefinida" : " Predefinido");
                    break;
                case ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras:
                    Text = string.Format("{0} Compra Predefinida", titulo);
                    txtReferencia.Enabled = false;
                    cmbFuente.Enabled = false;
                    txtpuntos.Enabled = false;
                    break;
                case ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros:
                    Text = string.Format("{0} Recobro Predefinido", titulo);
                    // The chained assignment disables all five controls at once for this kind.
                    txtReferencia.Enabled = cmbFuente.Enabled = cmbTipo.Enabled = txtpuntos.Enabled = txtImporte.Enabled = false;
                    break;
                default:
                    break;
            }

            // Recobros never initialises the type combo, so cmbTipo stays empty and disabled for
            // that kind.
            if (_tipoOportunidad != ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros)
                cmbTipo.inicializar(_instancia, 0, tablaCV, "tipo");
            // An empty tipo makes CargarComboPorTipo return every stage value, not only those of
            // one type.
            CargarComboPorTipo(cmbEtapa, "", "etapa", tablaCV);

            if (_tipoOportunidad != ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras && _tipoOportunidad != ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros)
                CargarComboPorTipo(cmbFuente, "", "fuente", tablaCV);

            ConfigurarVisibilidad();
            InicializarTiempoYcolor();
        }

        /// <summary>
        /// Creates the record in the database straight away, before the user accepts, so the panels
        /// below get a real icodproducto to attach documents, concepts and linked work to.
        /// </summary>
        public frmAltaOportunidadPredefinida(ContextoUsu contexto, int indice = 0, ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidad)
            : this(contexto, tipoOportunidad, true) {

            _indice = indice;
            _oportunidad = new productos();
            // The draft is stored disabled, but chkDeshabilitado is not filled from it in this
            // path, so on accept the flag takes whatever the checkbox shows.
            _oportunidad.deshabilitado = true;

            // An enum value whose integer is 0 or negative leaves tipooportunidad unassigned.
            int tipo = (int)tipoOportunidad;
            if (tipo > 0)
                _oportunidad.tipooportunidad = tipo;

            Modelo.Factorias.FactoriaDAOs.ProductosDAO.crear(_instancia, _numEmpresa, _oportunidad);

            pnlPestañaDocumentacion.CargarDatos(contexto, _oportunidad.icodproducto, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.OporPredef);
            pnlPestañaConceptos.CargarDatosOportunidadesPredefinidas(contexto, _oportunidad.icodproducto);
            pnlActuacionesVinculadas.Inicializar(_oportunidad?.icodproducto);
        }

        /// <summary>
        /// Creates nothing in the database, so _nuevo stays false and closing without accepting
        /// leaves the record as it was.
        /// </summary>
        public frmAltaOportunidadPredefinida(ContextoUsu contexto, productos oportunidad, ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidad)
            : this(contexto, tipoOportunidad, false) {
            _oportunidad = oportunidad;
            _indice = oportunidad.indice ?? 0;
            pnlPestañaDocumentacion.CargarDatos(contexto, _oportunidad.icodproducto, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.OporPredef);
            // Subscribed before the concepts panel loads, so a TieneConceptosEvent raised during
            // loading reaches RecalcularImporte. RellenarControles runs first, so a recalculated
            // amount replaces the stored price in txtImporte.
            pnlPestañaConceptos.TieneConceptosEvent += EventoRecalcularImporte;

            RellenarControles();
            pnlPestañaConceptos.CargarDatosOportunidadesPredefinidas(contexto, _oportunidad.icodproducto);
            pnlActuacionesVinculadas.Inicializar(_oportunidad?.icodproducto);
        }
        #endregion

        /// <summary>
        /// The linked-work tab follows configuration for every kind. Actuacion can also lose the
        /// concepts tab, and Recobros loses both tabs. The online booking tab is hidden in all
        /// cases.
        /// </summary>
        private void ConfigurarVisibilidad() {
            tabActuacionesVinculadas.PageVisible = Comun.AppContext.AppContext.configuracion.bMostrarPestañaTrabajos;

            if (_tipoOportunidad == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Actuacion && !Comun.AppContext.AppContext.configuracion.bMostrarConceptosEnTareas)
                tabConceptos.PageVisible = false;

            if (_tipoOportunidad == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros)
                tabConceptos.PageVisible = tabActuacionesVinculadas.PageVisible = false;

            tabReservaOnlinePredef.PageVisible = false;
        }

        #region Eventos
        private void EventoRecalcularImporte(object sender, Comun.Historial.Pestañas.pnlPestañaConceptos.TieneConceptosEventArg args) {
            RecalcularImporte(args.tieneConceptos);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// When concepts exist, the amount is locked and replaced by the service's total for this
        /// record, with null shown as 0. When none exist, the field becomes editable again but
        /// keeps its current text.
        /// </summary>
        private void RecalcularImporte(bool tieneConceptos) {
            txtImporte.ReadOnly = tieneConceptos;
            if (tieneConceptos) {

                txtImporte.Text = (Modelo.Factorias.Servicios.ServicioOporPredefCuentas.ImportePrevistoOporpredefcuentas(_instancia, _numEmpresa, _oportunidad.icodproducto) ?? 0M).ToString();
            }
        }

        /// <summary>
        /// Called only in edit mode, after the private constructor has built the combos and the
        /// default colour, so the stored values override those defaults.
        /// </summary>
        private void RellenarControles() {
            txtOportunidad.Text = _oportunidad.nombre;
            txtImporte.Text = (_oportunidad.precio ?? 0M).ToString();
            txtOrden.Text = (_oportunidad.orden ?? 0).ToString();
            txtpuntos.Text = (_oportunidad.puntos ?? 0M).ToString();
            txtReferencia.Text = _oportunidad.referencia;
            // Setting cmbTipo.Text raises cmbTipo_TextChanged, which rebuilds the source and stage
            // lists for that type before the next two lines assign their stored values.
            cmbTipo.Text = _oportunidad.tipo;
            cmbFuente.Text = _oportunidad.fuente;
            cmbEtapa.Text = _oportunidad.etapa;
            Comun.Auxiliar.ManualBindings.asignarNota(notas, _oportunidad.notas);
            Comun.Auxiliar.ManualBindings.asignarNota(notas2, _oportunidad.notas2);
            Comun.Auxiliar.ManualBindings.asignarNota(notas3, _oportunidad.notas3);
            Comun.Auxiliar.ManualBindings.asignarNota(notas4, _oportunidad.notas4);
            Comun.Auxiliar.ManualBindings.asignarNota(notas5, _oportunidad.notas5);
            Comun.Auxiliar.ManualBindings.asignarNota(notas6, _oportunidad.notas6);
            _subusu = _oportunidad.subusu ?? 0;
           
            if (_subusu == 0) {
                txtUsuario.Text = "DESPACHO";
            } else {
                txtUsuario.Text = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(_instancia, _numEmpresa, _subusu).nombre;
            }

            // tiempoPrevisto is kept in seconds; the time field shows it under the 000:00:00 mask.
            mnTiempoPrev.CampoTiempo.TotalSeconds = _oportunidad.tiempoPrevisto;

            // A null backcolor keeps the default selection set by InicializarTiempoYcolor.
            if (_oportunidad.backcolor != null)
                cmbColor.CampoColor.SelectedValue = Modelo.Conversores.Colores.DelphiIntColorToColor(_oportunidad.backcolor.Value);
            chkDeshabilitado.Checked = _oportunidad.deshabilitado ?? false;
        }

        /// <summary>
        /// Runs on every close through FormClosing. A close with DialogResult OK, which btnAceptar
        /// is declared with, counts as a save and is left alone. Any other close of a form in new
        /// mode removes the linked work first and then the draft record the constructor created.
        /// </summary>
        private void Cancelar() {
            if (this.DialogResult == DialogResult.OK)
                return;

            if (_nuevo) {
                Modelo.Factorias.Servicios.ServicioProductos.EliminarActuacionesVinculadas(_instancia, _numEmpresa, _oportunidad.icodproducto);
                Modelo.Factorias.Servicios.ServicioProductos.eliminarOportunidad(_instancia, _numEmpresa, _oportunidad.icodproducto);
            }

        }
        #endregion

        #region Eventos
        /// <summary>
        /// Copies every control back into _oportunidad and updates it in one call. Close then
        /// raises FormClosing, where Cancelar returns early because the result is OK. Empty numeric
        /// boxes are stored as null, since those boxes allow null.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e) {
            _oportunidad.referencia = txtReferencia.Text;
            _oportunidad.nombre = txtOportunidad.Text;
          
            _oportunidad.precio = (decimal?)txtImporte.DecimalValueNullable;
            _oportunidad.deshabilitado = chkDeshabilitado.Checked;
            _oportunidad.tipo = cmbTipo.Text;
            _oportunidad.fuente = cmbFuente.Text;
            _oportunidad.etapa = cmbEtapa.Text;
            _oportunidad.puntos = (decimal?)txtpuntos.DecimalValueNullable;
            _oportunidad.orden = (int?)txtOrden.IntValueNullable;
            _oportunidad.indice = _indice;
            // fpreciotarifa is cleared on every save from this form.
            _oportunidad.fpreciotarifa = null;
            _oportunidad.notas = Comun.Auxiliar.ManualBindings.getNota(notas);
            _oportunidad.notas2 = Comun.Auxiliar.ManualBindings.getNota(notas2);
            _oportunidad.notas3 = Comun.Auxiliar.ManualBindings.getNota(notas3);
            _oportunidad.notas4 = Comun.Auxiliar.ManualBindings.getNota(notas4);
            _oportunidad.notas5 = Comun.Auxiliar.ManualBindings.getNota(notas5);
            _oportunidad.notas6 = Comun.Auxiliar.ManualBindings.getNota(notas6);
            _oportunidad.subusu = _subusu;
            // SelectedIndex -1 means no colour was chosen, which is stored as null rather than the
            // combo's value.
            if (cmbColor.CampoColor.SelectedIndex != -1)
                _oportunidad.backcolor = (int)cmbColor.Valor;
            else
                _oportunidad.backcolor = null;
            _oportunidad.tiempoPrevisto = mnTiempoPrev.CampoTiempo.TotalSeconds;
            Modelo.Factorias.FactoriaDAOs.ProductosDAO.actualizar(_instancia, _numEmpresa, _oportunidad);

            this.Close();
        }

        /// <summary>
        /// Opens the user picker modally; only an OK result changes the shown name and the code
        /// saved with the record.
        /// </summary>
        private void txtUsuario_Click(object sender, EventArgs e) {

            frmUsuarios frm = new frmUsuarios(_instancia, _numEmpresa);
            if (frm.ShowDialog(this) == DialogResult.OK) {
                txtUsuario.Text = frm.NombreUsuario;
                _subusu = frm.CodigoUsuario;
            }

        }

        private void frmAltaOportunidadPredefinida_FormClosing(object sender, FormClosingEventArgs e) {
            Cancelar();
        }

        /// <summary>
        /// Keeps the stage and source lists filtered to the chosen type. The source list is not
        /// reloaded for Compras, whose source combo is disabled.
        /// </summary>
        private void cmbTipo_TextChanged(object sender, EventArgs e) {
            CargarComboPorTipo(cmbEtapa, cmbTipo.Text, "Etapa", tablaCV);
            if (_tipoOportunidad != ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras)
                CargarComboPorTipo(cmbFuente, cmbTipo.Text, "Fuente", tablaCV);
        }
        #endregion

        #region Metodos
        private void CargarComboPorTipo(MNComboValores combo, string tipo, string campo, string tabla) {
            // The current text is saved and restored after inicializar, so reloading the list does
            // not lose what was typed or selected.
            var seleccionado = combo.Text;
            if (comboValores == null)
                comboValores = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosComboValores(_instancia, tabla);

            var _filtrados = new List<string>();
            foreach (DataRow _registro in comboValores.Rows) {
                if (campo.Equals(_registro["campo"] as string, StringComparison.CurrentCultureIgnoreCase))
                    if (tipo.Equals(_registro["tipo"] as string, StringComparison.CurrentCultureIgnoreCase) || "Todos".Equals(_registro["tipo"] as string, StringComparison.CurrentCultureIgnoreCase) || string.IsNullOrEmpty(tipo))
                        _filtrados.Add(_registro["valor"].ToString());

            }

            // obtenemos los datos de tipo para cargar los datos del desplegable en caso de que sea necesario
            var diccionarioDatos = new List<string>();
            // Every value stored under campo tipo becomes the list for the combo's type filter,
            // which starts on cmbTipo's current text.
            foreach (DataRow _registro in comboValores.Rows) {
                if ("tipo".Equals(_registro["campo"] as string, StringComparison.CurrentCultureIgnoreCase))
                    diccionarioDatos.Add(_registro["valor"].ToString());

            }

            combo.inicializar(_instancia, -1, tabla, campo, valores: _filtrados, mostrarFiltroTipo: true, lstTipos: diccionarioDatos, textoFiltroTipo: cmbTipo.Text);
            combo.Text = seleccionado;
        }

        private void CargarComboColor() {
            cmbColor.CampoColor.CargarComboColor(_instancia, Modelo.Conversores.Colores.relacionTiposTabla[Modelo.Conversores.Colores.IdTipos.TABLA_COLORESOPORTUNIDAD].ToString(), CrearFormColores, false);
        }

        /// <summary>
        /// Returns an editor for TABLA_COLORESOPORTUNIDAD whatever the tabla argument is.
        /// </summary>
        private Form CrearFormColores(Modelo.Conversores.Colores.IdTipos? tabla = null) {
            return new Comun.Auxiliar.Colores.frmEditarColor(_instancia, Modelo.Conversores.Colores.IdTipos.TABLA_COLORESOPORTUNIDAD, true);
        }

        /// <summary>
        /// Sets up the time field for up to 999 hours and picks the colour table: TABLA_COLORES for
        /// Actuacion and TABLA_COLORESOPORTUNIDAD for every other kind. The combo is then loaded
        /// with crearFormColores as its editor factory and starts on the colour converted from
        /// null.
        /// </summary>
        private void InicializarTiempoYcolor() {
            mnTiempoPrev.CampoTiempo.Mask = "000:00:00";
            mnTiempoPrev.CampoTiempo.MaximoHoras = 999;
            mnTiempoPrev.CampoTiempo.BorderColor = System.Drawing.Color.Black;
            mnTiempoPrev.CampoTiempo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

            tipoColores = Modelo.Conversores.Colores.IdTipos.TABLA_COLORESOPORTUNIDAD;
            if (_tipoOportunidad == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Actuacion)
                tipoColores = Modelo.Conversores.Colores.IdTipos.TABLA_COLORES;
            else if (_tipoOportunidad == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras)
                tipoColores = Modelo.Conversores.Colores.IdTipos.TABLA_COLORESOPORTUNIDAD;
            else if (_tipoOportunidad == ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros)
                tipoColores = Modelo.Conversores.Colores.IdTipos.TABLA_COLORESOPORTUNIDAD;


            cmbColor.CampoColor.CargarComboColor(_instancia, Modelo.Conversores.Colores.relacionTiposTabla[tipoColores].ToString(), crearFormColores, false);
            cmbColor.CampoColor.SelectedValue = Modelo.Conversores.Colores.DelphiIntColorToColor(null);
            cmbColor.CampoColor.BorderColor = System.Drawing.Color.Black;



        }

        /// <summary>
        /// Ignores its argument and uses the table stored in tipoColores.
        /// </summary>
        private Form crearFormColores(Modelo.Conversores.Colores.IdTipos? tabla = null) {
            return new Comun.Auxiliar.Colores.frmEditarColor(_instancia, tipoColores, true);
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 
        /// <summary>
        /// Builds the layout. btnAceptar carries DialogResult.OK and btnCancelar carries
        /// DialogResult.Cancel, which Cancelar relies on. The tabs Notas 1 to Notas 5 start hidden,
        /// Escape closes the form, and FormClosing is wired to the cleanup handler.
        /// </summary>
        private void InitializeComponent() {
           this.panel1 = new System.Windows.Forms.Panel();
            this.lblMNColor = new Controles.LabelMN();
            this.cmbColor = new Controles.MNCampo();
            this.lblMNTiempoPrev = new Controles.LabelMN();
            this.mnTiempoPrev = new Controles.MNCampo();
            this.txtpuntos = new Controles.NumericTextBox();
            this.labelMN7 = new Controles.LabelMN();
            this.labelMN3 = new Controles.LabelMN();
            this.cmbEtapa = new MNComboValores();
            this.labelMN2 = new Controles.LabelMN();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.cmbFuente = new MNComboValores();
            this.labelMN1 = new Controles.LabelMN();
            this.cmbTipo = new MNComboValores();
            this.txtOrden = new Controles.NumericTextBox();
            this.labelMN6 = new Controles.LabelMN();
            this.labelMN5 = new Controles.LabelMN();
            this.labelMN4 = new Controles.LabelMN();
            this.txtImporte = new Controles.NumericTextBox();
            this.lblOportunidad = new Controles.LabelMN();
            this.labelimporte = new Controles.LabelMN();
            this.chkDeshabilitado = new System.Windows.Forms.CheckBox();
            this.txtReferencia = new System.Windows.Forms.TextBox();
            this.txtOportunidad = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.tabs = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.notas = new Controles.RichHtmlEditor();
            this.tabNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.notas2 = new Controles.RichHtmlEditor();
            this.tabNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.notas3 = new Controles.RichHtmlEditor();
            this.tabNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.notas4 = new Controles.RichHtmlEditor();
            this.tabNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.notas5 = new Controles.RichHtmlEditor();
            this.tabNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.notas6 = new Controles.RichHtmlEditor();
            this.tabDocumentacion = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            this.tabConceptos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaConceptos = new Comun.Historial.Pestañas.pnlPestañaConceptos();
            this.tabActuacionesVinculadas = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlActuacionesVinculadas = new pnlActuacionesVinculadas();
            this.tabReservaOnlinePredef = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlReservaOnlinePredef = new Comun.Historial.CitaOnline.pnlReservaOnlinePredef();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).BeginInit();
            this.tabs.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabNotas2.SuspendLayout();
            this.tabNotas3.SuspendLayout();
            this.tabNotas4.SuspendLayout();
            this.tabNotas5.SuspendLayout();
            this.tabNotas6.SuspendLayout();
            this.tabDocumentacion.SuspendLayout();
            this.tabConceptos.SuspendLayout();
            this.tabActuacionesVinculadas.SuspendLayout();
            this.tabReservaOnlinePredef.SuspendLayout();
            this.SuspendLayout();
            this.panel1.BackColor = System.Drawing.Color.White;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblMNColor);
            this.panel1.Controls.Add(this.cmbColor);
            this.panel1.Controls.Add(this.lblMNTiempoPrev);
            this.panel1.Controls.Add(this.mnTiempoPrev);
            this.panel1.Controls.Add(this.txtpuntos);
            this.panel1.Controls.Add(this.labelMN7);
            this.panel1.Controls.Add(this.labelMN3);
            this.panel1.Controls.Add(this.cmbEtapa);
            this.panel1.Controls.Add(this.labelMN2);
            this.panel1.Controls.Add(this.txtUsuario);
            this.panel1.Controls.Add(this.cmbFuente);
            this.panel1.Controls.Add(this.labelMN1);
            this.panel1.Controls.Add(this.cmbTipo);
            this.panel1.Controls.Add(this.txtOrden);
            this.panel1.Controls.Add(this.labelMN6);
            this.panel1.Controls.Add(this.labelMN5);
            this.panel1.Controls.Add(this.labelMN4);
            this.panel1.Controls.Add(this.txtImporte);
            this.panel1.Controls.Add(this.lblOportunidad);
            this.panel1.Controls.Add(this.labelimporte);
            this.panel1.Controls.Add(this.chkDeshabilitado);
            this.panel1.Controls.Add(this.txtReferencia);
            this.panel1.Controls.Add(this.txtOportunidad);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(785, 150);
            this.panel1.TabIndex = 0;
            // 
            // lblMNColor
            // 
            this.lblMNColor.AutoSize = true;
            this.lblMNColor.campoTipoFicherocli = null;
            this.lblMNColor.LlaveEtiexcel = null;
            this.lblMNColor.LlaveIni = null;
            this.lblMNColor.Location = new System.Drawing.Point(150, 101);
            this.lblMNColor.Name = "lblMNColor";
            this.lblMNColor.SeccionIni = null;
            this.lblMNColor.Size = new System.Drawing.Size(31, 13);
            this.lblMNColor.TabIndex = 24;
            this.lblMNColor.TablaEtiexcel = null;
            this.lblMNColor.Text = "Color";
            // 
            // cmbColor
            // 
            this.cmbColor.AutoHideBorder = false;
            this.cmbColor.BackColor = System.Drawing.SystemColors.Window;
            this.cmbColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbColor.ColumnasQueOcupa = 0;
            this.cmbColor.Etiqueta = "";
            this.cmbColor.FilasQueOcupa = 0;
            this.cmbColor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbColor.Location = new System.Drawing.Point(147, 100);
            this.cmbColor.MaxLength = 20;
            this.cmbColor.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(179, 45);
            this.cmbColor.SoloLectura = false;
            this.cmbColor.TabIndex = 23;
            this.cmbColor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Color;
            this.cmbColor.Valor = 16777215;
            // 
            // lblMNTiempoPrev
            // 
            this.lblMNTiempoPrev.AutoSize = true;
            this.lblMNTiempoPrev.campoTipoFicherocli = null;
            this.lblMNTiempoPrev.LlaveEtiexcel = null;
            this.lblMNTiempoPrev.LlaveIni = null;
            this.lblMNTiempoPrev.Location = new System.Drawing.Point(13, 101);
            this.lblMNTiempoPrev.Name = "lblMNTiempoPrev";
            this.lblMNTiempoPrev.SeccionIni = null;
            this.lblMNTiempoPrev.Size = new System.Drawing.Size(83, 13);
            this.lblMNTiempoPrev.TabIndex = 22;
            this.lblMNTiempoPrev.TablaEtiexcel = null;
            this.lblMNTiempoPrev.Text = "Tiempo Previsto";
            // 
            // mnTiempoPrev
            // 
            this.mnTiempoPrev.AutoHideBorder = false;
            this.mnTiempoPrev.BackColor = System.Drawing.SystemColors.Window;
            this.mnTiempoPrev.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTiempoPrev.ColumnasQueOcupa = 0;
            this.mnTiempoPrev.Etiqueta = "";
            this.mnTiempoPrev.FilasQueOcupa = 0;
            this.mnTiempoPrev.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTiempoPrev.Location = new System.Drawing.Point(11, 101);
            this.mnTiempoPrev.MaskTime = "000:00:00";
            this.mnTiempoPrev.MaxLength = 0;
            this.mnTiempoPrev.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTiempoPrev.Name = "mnTiempoPrev";
            this.mnTiempoPrev.Size = new System.Drawing.Size(132, 46);
            this.mnTiempoPrev.SoloLectura = false;
            this.mnTiempoPrev.TabIndex = 21;
            this.mnTiempoPrev.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.tiempo;
            this.mnTiempoPrev.Valor = 0;
            // 
            // txtpuntos
            // 
            this.txtpuntos.AllowNegativeNumbers = false;
            this.txtpuntos.AllowNull = true;
            this.txtpuntos.AllowSpace = false;
            this.txtpuntos.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtpuntos.DecimalValueNullable = null;
            this.txtpuntos.DoubleValue = 0D;
            this.txtpuntos.DoubleValueNullable = null;
            this.txtpuntos.DValue = 0D;
            this.txtpuntos.IntValue = 0;
            this.txtpuntos.IntValueNullable = null;
            this.txtpuntos.Location = new System.Drawing.Point(548, 73);
            this.txtpuntos.MaxDigitosDecimales = 2;
            this.txtpuntos.MaxValue = null;
            this.txtpuntos.MinValue = null;
            this.txtpuntos.Name = "txtpuntos";
            this.txtpuntos.Size = new System.Drawing.Size(100, 20);
            this.txtpuntos.SuspendeOnTextChange = false;
            this.txtpuntos.TabIndex = 20;
            // 
            // labelMN7
            // 
            this.labelMN7.AutoSize = true;
            this.labelMN7.campoTipoFicherocli = null;
            this.labelMN7.LlaveEtiexcel = null;
            this.labelMN7.LlaveIni = null;
            this.labelMN7.Location = new System.Drawing.Point(545, 58);
            this.labelMN7.Name = "labelMN7";
            this.labelMN7.SeccionIni = null;
            this.labelMN7.Size = new System.Drawing.Size(40, 13);
            this.labelMN7.TabIndex = 19;
            this.labelMN7.TablaEtiexcel = null;
            this.labelMN7.Text = "Puntos";
            // 
            // labelMN3
            // 
            this.labelMN3.AutoSize = true;
            this.labelMN3.campoTipoFicherocli = null;
            this.labelMN3.LlaveEtiexcel = null;
            this.labelMN3.LlaveIni = null;
            this.labelMN3.Location = new System.Drawing.Point(147, 57);
            this.labelMN3.Name = "labelMN3";
            this.labelMN3.SeccionIni = null;
            this.labelMN3.Size = new System.Drawing.Size(35, 13);
            this.labelMN3.TabIndex = 18;
            this.labelMN3.TablaEtiexcel = null;
            this.labelMN3.Text = "Etapa";
            // 
            // cmbEtapa
            // 
            this.cmbEtapa.FormattingEnabled = true;
            this.cmbEtapa.Location = new System.Drawing.Point(150, 73);
            this.cmbEtapa.Name = "cmbEtapa";
            this.cmbEtapa.Size = new System.Drawing.Size(130, 21);
            this.cmbEtapa.TabIndex = 17;
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(283, 57);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(43, 13);
            this.labelMN2.TabIndex = 16;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "Usuario";
            // 
            // txtUsuario
            // 
            this.txtUsuario.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.txtUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtUsuario.ForeColor = System.Drawing.Color.White;
            this.txtUsuario.Location = new System.Drawing.Point(286, 73);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.ReadOnly = true;
            this.txtUsuario.Size = new System.Drawing.Size(142, 20);
            this.txtUsuario.TabIndex = 6;
            this.txtUsuario.Text = "DESPACHO";
            this.txtUsuario.Click += new System.EventHandler(this.txtUsuario_Click);
            // 
            // cmbFuente
            // 
            this.cmbFuente.FormattingEnabled = true;
            this.cmbFuente.Location = new System.Drawing.Point(14, 73);
            this.cmbFuente.Name = "cmbFuente";
            this.cmbFuente.Size = new System.Drawing.Size(130, 21);
            this.cmbFuente.TabIndex = 5;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(13, 58);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(40, 13);
            this.labelMN1.TabIndex = 14;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Fuente";
            // 
            // cmbTipo
            // 
            this.cmbTipo.FormattingEnabled = true;
            this.cmbTipo.Location = new System.Drawing.Point(617, 28);
            this.cmbTipo.Name = "cmbTipo";
            this.cmbTipo.Size = new System.Drawing.Size(151, 21);
            this.cmbTipo.TabIndex = 4;
            this.cmbTipo.TextChanged += new System.EventHandler(this.cmbTipo_TextChanged);
            // 
            // txtOrden
            // 
            this.txtOrden.AllowNegativeNumbers = false;
            this.txtOrden.AllowNull = true;
            this.txtOrden.AllowSpace = false;
            this.txtOrden.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtOrden.DecimalValueNullable = null;
            this.txtOrden.DoubleValue = 0D;
            this.txtOrden.DoubleValueNullable = null;
            this.txtOrden.DValue = 0D;
            this.txtOrden.IntValue = 0;
            this.txtOrden.IntValueNullable = null;
            this.txtOrden.Location = new System.Drawing.Point(16, 29);
            this.txtOrden.MaxDigitosDecimales = 2;
            this.txtOrden.MaxValue = null;
            this.txtOrden.MinValue = null;
            this.txtOrden.Name = "txtOrden";
            this.txtOrden.Size = new System.Drawing.Size(66, 20);
            this.txtOrden.SuspendeOnTextChange = false;
            this.txtOrden.TabIndex = 1;
            // 
            // labelMN6
            // 
            this.labelMN6.AutoSize = true;
            this.labelMN6.campoTipoFicherocli = null;
            this.labelMN6.LlaveEtiexcel = null;
            this.labelMN6.LlaveIni = null;
            this.labelMN6.Location = new System.Drawing.Point(614, 13);
            this.labelMN6.Name = "labelMN6";
            this.labelMN6.SeccionIni = null;
            this.labelMN6.Size = new System.Drawing.Size(28, 13);
            this.labelMN6.TabIndex = 12;
            this.labelMN6.TablaEtiexcel = null;
            this.labelMN6.Text = "Tipo";
            // 
            // labelMN5
            // 
            this.labelMN5.AutoSize = true;
            this.labelMN5.campoTipoFicherocli = null;
            this.labelMN5.LlaveEtiexcel = null;
            this.labelMN5.LlaveIni = null;
            this.labelMN5.Location = new System.Drawing.Point(85, 13);
            this.labelMN5.Name = "labelMN5";
            this.labelMN5.SeccionIni = null;
            this.labelMN5.Size = new System.Drawing.Size(59, 13);
            this.labelMN5.TabIndex = 11;
            this.labelMN5.TablaEtiexcel = null;
            this.labelMN5.Text = "Referencia";
            // 
            // labelMN4
            // 
            this.labelMN4.AutoSize = true;
            this.labelMN4.campoTipoFicherocli = null;
            this.labelMN4.LlaveEtiexcel = null;
            this.labelMN4.LlaveIni = null;
            this.labelMN4.Location = new System.Drawing.Point(13, 13);
            this.labelMN4.Name = "labelMN4";
            this.labelMN4.SeccionIni = null;
            this.labelMN4.Size = new System.Drawing.Size(36, 13);
            this.labelMN4.TabIndex = 10;
            this.labelMN4.TablaEtiexcel = null;
            this.labelMN4.Text = "Orden";
            // 
            // txtImporte
            // 
            this.txtImporte.AllowNegativeNumbers = false;
            this.txtImporte.AllowNull = true;
            this.txtImporte.AllowSpace = false;
            this.txtImporte.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporte.DecimalValueNullable = null;
            this.txtImporte.DoubleValue = 0D;
            this.txtImporte.DoubleValueNullable = null;
            this.txtImporte.DValue = 0D;
            this.txtImporte.IntValue = 0;
            this.txtImporte.IntValueNullable = null;
            this.txtImporte.Location = new System.Drawing.Point(434, 73);
            this.txtImporte.MaxDigitosDecimales = 2;
            this.txtImporte.MaxValue = null;
            this.txtImporte.MinValue = null;
            this.txtImporte.Moneda = "€";
            this.txtImporte.MostrarMoneda = true;
            this.txtImporte.MostrarSeparadorMiles = true;
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(100, 20);
            this.txtImporte.SuspendeOnTextChange = false;
            this.txtImporte.TabIndex = 7;
            // 
            // lblOportunidad
            // 
            this.lblOportunidad.AutoSize = true;
            this.lblOportunidad.campoTipoFicherocli = null;
            this.lblOportunidad.LlaveEtiexcel = null;
            this.lblOportunidad.LlaveIni = null;
            this.lblOportunidad.Location = new System.Drawing.Point(195, 13);
            this.lblOportunidad.Name = "lblOportunidad";
            this.lblOportunidad.SeccionIni = null;
            this.lblOportunidad.Size = new System.Drawing.Size(63, 13);
            this.lblOportunidad.TabIndex = 9;
            this.lblOportunidad.TablaEtiexcel = null;
            this.lblOportunidad.Text = "Descripción";
            // 
            // labelimporte
            // 
            this.labelimporte.AutoSize = true;
            this.labelimporte.campoTipoFicherocli = null;
            this.labelimporte.LlaveEtiexcel = null;
            this.labelimporte.LlaveIni = null;
            this.labelimporte.Location = new System.Drawing.Point(431, 57);
            this.labelimporte.Name = "labelimporte";
            this.labelimporte.SeccionIni = null;
            this.labelimporte.Size = new System.Drawing.Size(42, 13);
            this.labelimporte.TabIndex = 8;
            this.labelimporte.TablaEtiexcel = null;
            this.labelimporte.Text = "Importe";
            // 
            // chkDeshabilitado
            // 
            this.chkDeshabilitado.AutoSize = true;
            this.chkDeshabilitado.Location = new System.Drawing.Point(678, 77);
            this.chkDeshabilitado.Name = "chkDeshabilitado";
            this.chkDeshabilitado.Size = new System.Drawing.Size(90, 17);
            this.chkDeshabilitado.TabIndex = 8;
            this.chkDeshabilitado.Text = "Deshabilitado";
            this.chkDeshabilitado.UseVisualStyleBackColor = true;
            // 
            // txtReferencia
            // 
            this.txtReferencia.Location = new System.Drawing.Point(88, 29);
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(101, 20);
            this.txtReferencia.TabIndex = 2;
            // 
            // txtOportunidad
            // 
            this.txtOportunidad.Location = new System.Drawing.Point(195, 29);
            this.txtOportunidad.Name = "txtOportunidad";
            this.txtOportunidad.Size = new System.Drawing.Size(416, 20);
            this.txtOportunidad.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Controls.Add(this.btnAceptar);
            this.panel2.Location = new System.Drawing.Point(0, 445);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(807, 63);
            this.panel2.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Location = new System.Drawing.Point(408, 11);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 11;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Location = new System.Drawing.Point(309, 11);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 10;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // tabs
            // 
            this.tabs.AllowDrop = true;
            this.tabs.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabs.Appearance.Options.UseBackColor = true;
            this.tabs.Location = new System.Drawing.Point(12, 168);
            this.tabs.LookAndFeel.SkinName = "WelleToBotones";
            this.tabs.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabs.Name = "tabs";
            this.tabs.SelectedTabPage = this.tabNotas;
            this.tabs.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabs.Size = new System.Drawing.Size(785, 271);
            this.tabs.TabIndex = 9;
            this.tabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabDocumentacion,
            this.tabConceptos,
            this.tabActuacionesVinculadas,
            this.tabReservaOnlinePredef});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.notas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(785, 241);
            this.tabNotas.Tag = "0";
            this.tabNotas.Text = "Notas";
            // 
            // notas
            // 
            this.notas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notas.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.notas.INDENT = 10;
            this.notas.Location = new System.Drawing.Point(0, 0);
            this.notas.Name = "notas";
            this.notas.Size = new System.Drawing.Size(785, 241);
            this.notas.TabIndex = 0;
            this.notas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.notas.TextoPlano = "";
            this.notas.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // tabNotas2
            // 
            this.tabNotas2.Controls.Add(this.notas2);
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.PageVisible = false;
            this.tabNotas2.Size = new System.Drawing.Size(785, 241);
            this.tabNotas2.Tag = "0";
            this.tabNotas2.Text = "Notas 1";
            // 
            // notas2
            // 
            this.notas2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notas2.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.notas2.INDENT = 10;
            this.notas2.Location = new System.Drawing.Point(0, 0);
            this.notas2.Name = "notas2";
            this.notas2.Size = new System.Drawing.Size(785, 241);
            this.notas2.TabIndex = 0;
            this.notas2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.notas2.TextoPlano = "";
            this.notas2.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Controls.Add(this.notas3);
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.PageVisible = false;
            this.tabNotas3.Size = new System.Drawing.Size(785, 241);
            this.tabNotas3.Tag = "0";
            this.tabNotas3.Text = "Notas 2";
            // 
            // notas3
            // 
            this.notas3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notas3.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.notas3.INDENT = 10;
            this.notas3.Location = new System.Drawing.Point(0, 0);
            this.notas3.Name = "notas3";
            this.notas3.Size = new System.Drawing.Size(785, 241);
            this.notas3.TabIndex = 0;
            this.notas3.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.notas3.TextoPlano = "";
            this.notas3.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Controls.Add(this.notas4);
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.PageVisible = false;
            this.tabNotas4.Size = new System.Drawing.Size(785, 241);
            this.tabNotas4.Tag = "0";
            this.tabNotas4.Text = "Notas 3";
            // 
            // notas4
            // 
            this.notas4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notas4.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.notas4.INDENT = 10;
            this.notas4.Location = new System.Drawing.Point(0, 0);
            this.notas4.Name = "notas4";
            this.notas4.Size = new System.Drawing.Size(785, 241);
            this.notas4.TabIndex = 0;
            this.notas4.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.notas4.TextoPlano = "";
            this.notas4.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Controls.Add(this.notas5);
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.PageVisible = false;
            this.tabNotas5.Size = new System.Drawing.Size(785, 241);
            this.tabNotas5.Tag = "0";
            this.tabNotas5.Text = "Notas 4";
            // 
            // notas5
            // 
            this.notas5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notas5.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.notas5.INDENT = 10;
            this.notas5.Location = new System.Drawing.Point(0, 0);
            this.notas5.Name = "notas5";
            this.notas5.Size = new System.Drawing.Size(785, 241);
            this.notas5.TabIndex = 0;
            this.notas5.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.notas5.TextoPlano = "";
            this.notas5.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Controls.Add(this.notas6);
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.PageVisible = false;
            this.tabNotas6.Size = new System.Drawing.Size(785, 241);
            this.tabNotas6.Tag = "0";
            this.tabNotas6.Text = " Notas 5";
            // 
            // notas6
            // 
            this.notas6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notas6.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.notas6.INDENT = 10;
            this.notas6.Location = new System.Drawing.Point(0, 0);
            this.notas6.Name = "notas6";
            this.notas6.Size = new System.Drawing.Size(785, 241);
            this.notas6.TabIndex = 0;
            this.notas6.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.notas6.TextoPlano = "";
            this.notas6.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // tabDocumentacion
            // 
            this.tabDocumentacion.Controls.Add(this.pnlPestañaDocumentacion);
            this.tabDocumentacion.Name = "tabDocumentacion";
            this.tabDocumentacion.Size = new System.Drawing.Size(785, 241);
            this.tabDocumentacion.Text = "Adjuntos";
            // 
            // pnlPestañaDocumentacion
            // 
            this.pnlPestañaDocumentacion.BackColor = System.Drawing.Color.White;
            this.pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaDocumentacion.ForzarVersionado = false;
            this.pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaDocumentacion.MostrarMenuAltas = false;
            this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            this.pnlPestañaDocumentacion.Size = new System.Drawing.Size(785, 241);
            this.pnlPestañaDocumentacion.TabIndex = 0;
            this.pnlPestañaDocumentacion.UnificarAdjuntos = false;
            this.pnlPestañaDocumentacion.VersionadoEnMemoria = false;
            this.pnlPestañaDocumentacion.visibilidadBotonesPoderes = true;
            // 
            // tabConceptos
            // 
            this.tabConceptos.Controls.Add(this.pnlPestañaConceptos);
            this.tabConceptos.Name = "tabConceptos";
            this.tabConceptos.Size = new System.Drawing.Size(785, 241);
            this.tabConceptos.Text = "Conceptos";
            // 
            // pnlPestañaConceptos
            // 
            this.pnlPestañaConceptos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaConceptos.esEditarActuacion = false;
            this.pnlPestañaConceptos.IdTarifa = null;
            this.pnlPestañaConceptos.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaConceptos.Name = "pnlPestañaConceptos";
            this.pnlPestañaConceptos.Size = new System.Drawing.Size(785, 241);
            this.pnlPestañaConceptos.TabIndex = 0;
            // 
            // tabActuacionesVinculadas
            // 
            this.tabActuacionesVinculadas.Controls.Add(this.pnlActuacionesVinculadas);
            this.tabActuacionesVinculadas.Name = "tabActuacionesVinculadas";
            this.tabActuacionesVinculadas.Size = new System.Drawing.Size(785, 241);
            this.tabActuacionesVinculadas.Text = "Trabajos a Realizar";
            this.tabActuacionesVinculadas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlActuacionesVinculadas
            // 
            this.pnlActuacionesVinculadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActuacionesVinculadas.filtroBase = "";
            this.pnlActuacionesVinculadas.filtroRapido = "";
            this.pnlActuacionesVinculadas.GridRefreshing = false;
            this.pnlActuacionesVinculadas.GridStandardTab = true;
            this.pnlActuacionesVinculadas.Location = new System.Drawing.Point(0, 0);
            this.pnlActuacionesVinculadas.Name = "pnlActuacionesVinculadas";
            this.pnlActuacionesVinculadas.Size = new System.Drawing.Size(785, 241);
            this.pnlActuacionesVinculadas.TabIndex = 0;
            // 
            // tabReservaOnlinePredef
            // 
            this.tabReservaOnlinePredef.Controls.Add(this.pnlReservaOnlinePredef);
            this.tabReservaOnlinePredef.Name = "tabReservaOnlinePredef";
            this.tabReservaOnlinePredef.Size = new System.Drawing.Size(785, 241);
            this.tabReservaOnlinePredef.Text = "Reserva Online";
            // 
            // pnlReservaOnlinePredef
            // 
            this.pnlReservaOnlinePredef.BackColor = System.Drawing.Color.White;
            this.pnlReservaOnlinePredef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReservaOnlinePredef.Location = new System.Drawing.Point(0, 0);
            this.pnlReservaOnlinePredef.Name = "pnlReservaOnlinePredef";
            this.pnlReservaOnlinePredef.Size = new System.Drawing.Size(785, 241);
            this.pnlReservaOnlinePredef.TabIndex = 0;
            // 
            // frmAltaOportunidadPredefinida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(809, 509);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaOportunidadPredefinida";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta Oportunidad Predefinida";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAltaOportunidadPredefinida_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabs)).EndInit();
            this.tabs.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabNotas2.ResumeLayout(false);
            this.tabNotas3.ResumeLayout(false);
            this.tabNotas4.ResumeLayout(false);
            this.tabNotas5.ResumeLayout(false);
            this.tabNotas6.ResumeLayout(false);
            this.tabDocumentacion.ResumeLayout(false);
            this.tabConceptos.ResumeLayout(false);
            this.tabActuacionesVinculadas.ResumeLayout(false);
            this.tabReservaOnlinePredef.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// These controls are created in InitializeComponent. The editors notas to notas6 map to
        /// the record's notas to notas6 fields in RellenarControles and btnAceptar_Click.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private Controles.LabelMN labelMN6;
        private Controles.LabelMN labelMN5;
        private Controles.LabelMN labelMN4;
        private Controles.LabelMN lblOportunidad;
        private System.Windows.Forms.CheckBox chkDeshabilitado;
        private System.Windows.Forms.TextBox txtReferencia;
        private System.Windows.Forms.TextBox txtOportunidad;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Controles.IxraLix.MNTabControl tabs;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Controles.RichHtmlEditor notas;
        private Controles.NumericTextBox txtOrden;
        private MNComboValores cmbTipo;
        private Controles.LabelMN labelMN2;
        private System.Windows.Forms.TextBox txtUsuario;
        private MNComboValores cmbFuente;
        private Controles.LabelMN labelMN1;
        private Controles.NumericTextBox txtImporte;
        private Controles.LabelMN labelimporte;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private Controles.RichHtmlEditor notas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private Controles.RichHtmlEditor notas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private Controles.RichHtmlEditor notas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private Controles.RichHtmlEditor notas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private Controles.RichHtmlEditor notas6;
        private DevExpress.XtraTab.XtraTabPage tabDocumentacion;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private DevExpress.XtraTab.XtraTabPage tabConceptos;
        private Comun.Historial.Pestañas.pnlPestañaConceptos pnlPestañaConceptos;
        private Controles.LabelMN labelMN3;
        private MNComboValores cmbEtapa;
        private Controles.LabelMN labelMN7;
        private Controles.NumericTextBox txtpuntos;
        private Controles.LabelMN lblMNTiempoPrev;
        private Controles.MNCampo mnTiempoPrev;
        private Controles.MNCampo cmbColor;
        private Controles.LabelMN lblMNColor;
        private XtraTabWithButtons.XtraTabPageDescendant tabActuacionesVinculadas;
        private pnlActuacionesVinculadas pnlActuacionesVinculadas;
        private XtraTabWithButtons.XtraTabPageDescendant tabReservaOnlinePredef;
        private Comun.Historial.CitaOnline.pnlReservaOnlinePredef pnlReservaOnlinePredef;
    }
}
