/*
 * Dialog that creates or edits one predefined concept: a fee (derechos) or an expense
 * (gastospred), depending on which constructor is used. Both constructors pass through
 * AuxConstructor, which builds the controls and then runs CargarPesContable, Inicializar and
 * CargarCampos in that order. That sets default accounts first, then visibility, layout and the
 * next order number, and finally lets an existing record's values replace those defaults. On
 * Aceptar the description is validated, and the Derecho or GastoPred property turns the controls
 * into an entity. That entity goes to the matching create or update service call.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Forms.Conceptos
{
    using static Modelo.Factorias.Servicios;
    public class frmAltaHonorarioPredefinido : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Original index, order and description of the fee being edited, captured in CargarCampos
        /// before the user can change anything. actualizarDerecho receives them alongside the
        /// edited Derecho.
        /// </summary>
        private int indiceviejo = 0;
        private int ordenviejo = 0;
        private string descrip = "";
        /// <summary>
        /// Set in Inicializar from two configuration values; only fees use them, to show the
        /// chapter combos and to resize the form.
        /// </summary>
        private bool _mostrarCapitulo = false;
        private bool _mostrarSubcapitulo = false;

        /// <summary>
        /// Fee constructor: esAlta is given explicitly, and idPestana ends up in the derechos built
        /// by Derecho.
        /// </summary>
        public frmAltaHonorarioPredefinido(string instancia,int numEmpresa,derechos hono,bool esAlta,int indice, int? idPestana = null)
        {
            // Assigned before AuxConstructor because Inicializar and CargarCampos test _hono to
            // choose between new-record and edit behaviour.
            _hono = hono;
            AuxConstructor(instancia, numEmpresa, esAlta, indice, TipoPredefinido.Honorario, idPestana);
        }

        /// <summary>
        /// Expense constructor: create mode is inferred, so a null gasto means a new expense and
        /// any other value is edited in place.
        /// </summary>
        public frmAltaHonorarioPredefinido(string instancia, int numEmpresa,int indice,gastospred gasto = null)
        {
            _gasto = gasto;
            AuxConstructor(instancia, numEmpresa, gasto == null, indice, TipoPredefinido.Gasto);
        }

        /// <summary>
        /// The order matters. InitializeComponent must create the controls before anything touches
        /// them, CargarPesContable assigns default accounts, and CargarCampos runs last so an
        /// existing record's accounts replace those defaults.
        /// </summary>
        private void AuxConstructor(string instancia, int numEmpresa, bool esAlta, int indice, TipoPredefinido tipo, int? idPestana = null)
        {
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _esAlta = esAlta;
            _indice = indice;
            _tipo = tipo;
            _idPestana = idPestana;
            CargarPesContable();
            Inicializar();
            CargarCampos();
        }

        #region Propiedades

        /// <summary>
        /// Built lazily on first read: reuses the edited _hono object or a new derechos and copies
        /// every control into it. Later reads return the same instance without reading the controls
        /// again.
        /// </summary>
        public derechos Derecho
        {
            get
            {
                if (derecho == null)
                {
                    derecho = _hono != null ? _hono : new derechos();
                    derecho.descripcion = descripcion.CampoTexto.Text;
                    // The fee date is always set to today, whereas GastoPred takes the date from
                    // the date field.
                    derecho.fecha = DateTime.Today;
                    derecho.orden = orden.CampoNumero.IntValue;
                    derecho.referencia = Referencia.CampoTexto.Text;
                    derecho.importe = importe.CampoNumeroNoEntero.DecimalValue;
                    derecho.indice = _indice;
                    derecho.ctaiva =  ctaIVA.Cuenta;
                    derecho.ctairpf = ctaIRPF.Cuenta;
                    derecho.ctapreser = ctaIngresoGasto.Cuenta;
                    derecho.notas = txtNotas.TextoRtf;
                    derecho.area = cbArea.CampoCombo.Text;
                    derecho.idPestana = _idPestana;
                    derecho.capituloconcepto = mnCapitulo.CampoCombo.Text;
                    derecho.subcapitulo = mnSubcapitulo.CampoCombo.Text;
                }
                return derecho;
            }
        }

        public gastospred GastoPred
        {
            get
            {
                if (gasto == null)
                {
                    gasto = _gasto != null ? _gasto : new gastospred();
                    gasto.descripcion = descripcion.CampoTexto.Text;
                    // A field date before 1970 counts as unset; for example, a default DateTime
                    // with year 1 is stored as today's date.
                    gasto.fecha = mnFecha.CampoFecha.DateTime.Year < 1970 ? DateTime.Today : mnFecha.CampoFecha.DateTime;
                    gasto.orden = orden.CampoNumero.IntValue;
                    gasto.referencia = Referencia.CampoTexto.Text;
                    gasto.tipo = mnTipoServicio.CampoCombo.Text;
                    gasto.importe = importe.CampoNumeroNoEntero.DecimalValue;
                    gasto.indice = _indice;
                    gasto.ctaiva = ctaIVA.Cuenta;
                    gasto.ctairpf = ctaIRPF.Cuenta;
                    gasto.ctagasto = ctaIngresoGasto.Cuenta;
                    gasto.notas = txtNotas.TextoRtf;
                    // Stored as a short flag, 1 when checked and 0 otherwise; CargarCampos reads
                    // any value above 0 back as checked.
                    gasto.iprorrata = (short)(chkProrrata.Checked ? 1 : 0);
                    gasto.area = cbArea.CampoCombo.Text;
                }
                return gasto;
            }
        }

        private enum TipoPredefinido
        {
            Honorario, Gasto
        }
        

        #endregion
        #region Private Métodos
       
        /// <summary>
        /// Default accounts for the current ejercicio are fetched only in create mode. In edit mode
        /// pestanaContable stays null, so the selectors start empty until CargarCampos fills them.
        /// A fetch failure only shows a warning, and the selectors are still initialised, with null
        /// accounts.
        /// </summary>
        private void CargarPesContable()
        {
            int ejercicioActual = AppContext.AppContext.ejercicio;
            cueconta pestanaContable = null;
            try
            {
                if (_esAlta)
                    pestanaContable =  ServicioComun.obtenerConfiguracionCuentas(_instancia, _numEmpresa, ejercicioActual);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowWarning($"No se han podido cargar las cuentas contables del ejercicio {ejercicioActual}");
            }
            // Each selector is initialised for the company and ejercicio before its prefix and
            // account are assigned.
            ctaIVA.inicializar(_instancia, _numEmpresa, ejercicioActual);
            ctaIVA.Prefijo = PREF_IVA;
            ctaIVA.Cuenta = pestanaContable?.iva;
            ctaIRPF.inicializar(_instancia, _numEmpresa, ejercicioActual);
            ctaIRPF.PrefijoMenor = PREF_IRPF_MENOR;
            ctaIRPF.PrefijoMayor = PREF_IRPF_MAYOR;
            ctaIRPF.Cuenta = pestanaContable?.irpf;
            ctaIngresoGasto.inicializar(_instancia, _numEmpresa, ejercicioActual);
            // Fees hide the prorrata check and default the income account to the configured
            // derechos account. Expenses get no default account, restrict the selector to prefix
            // 600 and load the service-type combo with the expense groups.
            if(_tipo == TipoPredefinido.Honorario)
            {
                chkProrrata.Visible = false;
                ctaIngresoGasto.Cuenta = pestanaContable?.derechos;
            }
            else
            {
                ctaIngresoGasto.Prefijo = PREF_GASTOPRED;
                mnTipoServicio.CampoCombo.AsignarDataSource(ServicioFacturacionRecibida.obtenerListaGruposGastospred(_instancia));
            }
        }

        private void Inicializar()
        {
            config cfgEmpresa = AppContext.AppContext.servicioComun.obtenerConfiguracionEmpresa(_instancia, _numEmpresa);
            
            
            if (_tipo == TipoPredefinido.Honorario && _hono == null)
            {
                // For index 0 the service's next order is used as returned. For any other index
                // the per-tab value is incremented here, so a returned 7 shows as 8.
                if(_indice == 0)
                    orden.CampoNumero.IntValue = ServicioDerechos.siguienteOrden(_instancia, _numEmpresa, _indice);
                else
                    orden.CampoNumero.IntValue = ServicioDerechos.siguienteOrdenPorPestaña(_instancia, _numEmpresa, _indice) + 1;
            }
            else if (_tipo == TipoPredefinido.Gasto && _gasto == null)
            {
                // New expenses also start with today's date; edited ones get the stored date in
                // CargarCampos.
                orden.CampoNumero.IntValue = ServicioFacturacionRecibida.SiguienteOrdenGastospred(_instancia, _numEmpresa,_indice);
                mnFecha.CampoFecha.DateTime = DateTime.Today;
            }

            //Cmpruebas de capítulos y subcapítulos para predefinidos
            var mostrarCapitulo = ServicioConfigValores.buscarConfigValores(_instancia, _numEmpresa, "VerCapituloEnEditarConceptoActu");
            var mostrarSubcapitulo = ServicioConfigValores.buscarConfigValores(_instancia, _numEmpresa, "VerSubCapituloEnEditarConceptoActu");
            // A missing configuration row counts as 0, so the chapter fields stay hidden unless
            // the stored value is positive.
            this._mostrarCapitulo = (mostrarCapitulo?.valor ?? 0) > 0;
            this._mostrarSubcapitulo = (mostrarSubcapitulo?.valor ?? 0) > 0;

            // Optional pieces start hidden, and the type branches below turn on only what applies.
            // The Contable tab depends on bverContPGC being exactly 1, and tabContabilidad stays
            // hidden.
            importe.Valor = 0;
            tabContable.PageVisible = cfgEmpresa.bverContPGC == 1 ? true : false;
            tabContabilidad.PageVisible = false;
            mnCapitulo.Visible = false;
            mnSubcapitulo.Visible = false;
            if (_tipo == TipoPredefinido.Honorario)
            {
                mnCapitulo.Visible = _mostrarCapitulo;
                mnSubcapitulo.Visible = _mostrarSubcapitulo;
                // Labels come from the cached field-label table when it has an entry for the
                // field; otherwise the designer label remains.
                ColocarEtiquetaMNCampo(mnCapitulo, "capituloconcepto");
                ColocarEtiquetaMNCampo(mnSubcapitulo, "subcapitulo");
                // The combos are only loaded when at least one of them will be visible.
                if (_mostrarCapitulo || _mostrarSubcapitulo) CargarComboCapituloConcepto();

                // Fees and expenses consult different company flags before showing and loading the
                // área combo.
                if (cfgEmpresa.bverareaconcepto)
                {
                    cbArea.Visible = true;
                    MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, cbArea, "cuencli", "area", null, TipoComboEditable.ComboValores);
                }
                mnFecha.Visible = false;
                mnTipoServicio.Visible = false;
                // With both chapter fields hidden, the whole pnlDatosGasto row is empty for a fee,
                // since date and service type are hidden too. Its height, 57 pixels in the
                // designer, is removed from the header panel; the tabs and buttons move up by that
                // amount and the form shrinks by the same amount.
                if (!_mostrarCapitulo && !_mostrarSubcapitulo)
                {
                    int grosorPanelEliminadoCapYSubC = pnlDatosGasto.Height;
                    panel_inform.Height = panel_inform.Height - grosorPanelEliminadoCapYSubC;
                    tabpestanas.Location = new Point(tabpestanas.Location.X, tabpestanas.Location.Y - grosorPanelEliminadoCapYSubC);
                    panel_botones.Location = new Point(panel_botones.Location.X, panel_botones.Location.Y - grosorPanelEliminadoCapYSubC);
                    this.Size = new Size(this.Width, this.Height - grosorPanelEliminadoCapYSubC);
                }
                else
                {
                    // Both visible: fixed widths side by side in the row. Only one visible: it
                    // fills the row alone.
                    if (_mostrarCapitulo && _mostrarSubcapitulo)
                    {
                        mnCapitulo.Width = 339;
                        mnSubcapitulo.Width = 340;
                    }
                    else if (_mostrarCapitulo && !_mostrarSubcapitulo)
                        mnCapitulo.Dock = DockStyle.Fill;
                    else if (!_mostrarCapitulo && _mostrarSubcapitulo)
                        mnSubcapitulo.Dock = DockStyle.Fill;
                }
            }
            else if (_tipo == TipoPredefinido.Gasto)
            {
                if (cfgEmpresa.bmostrarareafactu)
                {
                    cbArea.Visible = true;
                    MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, cbArea, "cuencli", "area", null, TipoComboEditable.ComboValores);
                }
                // New expenses take the prorrata default from the current ejercicio record, where
                // a missing ejercicio means unchecked.
                if (_gasto == null)
                {
                    ejercici ej = ServicioComun.buscarEjercici(_instancia, _numEmpresa, AppContext.AppContext.ejercicio);
                    chkProrrata.Checked = (ej?.iprorrata ?? 0) > 0;
                }
            }
            // Applies to both types, so the reference field can be hidden for fees and expenses
            // alike.
            Referencia.Visible = cfgEmpresa.bMostrarRefServSupGast;
        }

        /// <summary>
        /// Copies an existing record into the controls; in create mode neither branch runs and the
        /// defaults from Inicializar remain.
        /// </summary>
        private void CargarCampos()
        {
            if (_hono != null)
            {
                this.descripcion.CampoTexto.Text = _hono.descripcion;
                this.orden.CampoNumero.IntValue = _hono.orden;
                importe.Valor = Convert.ToDecimal(_hono.importe);
                ctaIVA.Cuenta = _hono.ctaiva;
                ctaIRPF.Cuenta = _hono.ctairpf;
                ctaIngresoGasto.Cuenta = _hono.ctapreser;
                Referencia.CampoTexto.Text = _hono.referencia;
                // These originals are kept apart from the controls so the update call still has
                // them after the user edits orden or descripción.
                ordenviejo = _hono.orden;
                indiceviejo = _hono.indice;
                descrip = _hono.descripcion;
                txtNotas.TextoRtf = _hono.notas;
                cbArea.CampoCombo.Text = _hono.area;
                mnCapitulo.CampoCombo.Text = _hono.capituloconcepto;
                mnSubcapitulo.CampoCombo.Text = _hono.subcapitulo;
            }
            else if (_gasto != null)
            {
                descripcion.CampoTexto.Text = _gasto.descripcion;
                // Nullable values get fallbacks: a null orden or iprorrata becomes 0, and a null
                // fecha becomes today.
                orden.CampoNumero.IntValue = _gasto.orden ?? 0;
                Referencia.CampoTexto.Text = _gasto.referencia;

                importe.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(_gasto.importe);
                ctaIVA.Cuenta = _gasto.ctaiva;
                ctaIRPF.Cuenta = _gasto.ctairpf;
                ctaIngresoGasto.Cuenta = _gasto.ctagasto;
                txtNotas.TextoRtf = _gasto.notas;
                chkProrrata.Checked = (_gasto.iprorrata ?? 0) > 0;
                mnFecha.CampoFecha.DateTime = _gasto.fecha ?? DateTime.Today;
                mnTipoServicio.CampoCombo.SelectedItem = _gasto.tipo;
                cbArea.CampoCombo.Text = _gasto.area;
            }
        }


        /// <summary>
        /// The only rule is a non-empty descripción as judged by Cadenas.strVacio. On failure the
        /// form's DialogResult is reset to None, so the OK result from btnAceptar does not close
        /// the dialog.
        /// </summary>
        private bool DatosCorrectos()
        {
            bool datos = true;

            if (Cadenas.strVacio(descripcion.CampoTexto.Text))
            {
                MessageBoxHelper.ShowInfo("La descripción no puede estar vacía.");
                datos = false;
            }

            if (!datos) this.DialogResult = DialogResult.None;

            return datos;
        }

        /// <summary>
        /// Both combos are built as editable value combos over the capituloconcepto and subcapitulo
        /// fields for the current instance.
        /// </summary>
        private void CargarComboCapituloConcepto()
        {
            MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, mnCapitulo, "cuencli", "capituloconcepto", null, TipoComboEditable.ComboValores);
            MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, mnSubcapitulo, "cuencli", "subcapitulo", null, TipoComboEditable.ComboValores);
        }

        /// <summary>
        /// An empty result from BuscarEtiqueta leaves the control's existing label in place.
        /// </summary>
        private void ColocarEtiquetaMNCampo(Controles.MNCampo mnCampo, string campo, int? maxLongitud = null)
        {
            var etiqueta = BuscarEtiqueta(CacheEtiexcel, campo);
            if (string.IsNullOrEmpty(etiqueta))
                mnCampo.Etiqueta = mnCampo.Etiqueta;
            else
                mnCampo.Etiqueta = etiqueta;

        }

        /// <summary>
        /// Matches the campo column case-insensitively under the current culture and takes the
        /// first matching row. No match or a null etiqueta yields an empty string, so callers only
        /// need to test for empty.
        /// </summary>
        public string BuscarEtiqueta(DataTable tabla, string campo)
        {
            var etiqueta=tabla.AsEnumerable().FirstOrDefault(x => string.Equals(x.Field<string>("campo"), campo, StringComparison.CurrentCultureIgnoreCase))?.Field<string>("etiqueta");
            if(etiqueta== null)
            {
                etiqueta = string.Empty;
            }
            return etiqueta;
        }
        #endregion
        #region Constantes de Prefijos de Cuenta Contable
        /// <summary>
        /// Account prefixes handed to the selectors in CargarPesContable.
        /// </summary>
        const string PREF_IVA = "477";
        const string PREF_IRPF_MENOR = "473";
        const string PREF_IRPF_MAYOR = "476";
        const string PREF_CTAGASTO = "705";
        const string PREF_GASTOPRED = "600";
        #endregion
        #region Eventos

        /// <summary>
        /// btnAceptar carries DialogResult.OK, so the dialog closes after this handler unless
        /// DatosCorrectos resets it. Type and _esAlta pick one of four service calls, and the fee
        /// update also receives the original index, order and description.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (!DatosCorrectos()) return;
            if (_tipo == TipoPredefinido.Honorario)
            {
                if (_esAlta)
                    ServicioDerechos.crearDerecho(_instancia, _numEmpresa, Derecho);
                else                
                    ServicioDerechos.actualizarDerecho(_instancia, _numEmpresa, indiceviejo, ordenviejo, descrip, Derecho);
            }
            else if (_tipo == TipoPredefinido.Gasto)
            {
                if (_esAlta)
                    ServicioFacturacionRecibida.crearGastospred(_instancia, _numEmpresa, GastoPred);
                else
                    ServicioFacturacionRecibida.actualizarGastospred(_instancia, _numEmpresa, GastoPred);
            }
        }

        #endregion

        #region Variables-Propiedades

        /// <summary>
        /// _hono and _gasto are the records passed in for editing; derecho and gasto are the
        /// entities built lazily from the controls.
        /// </summary>
        private int _numEmpresa;
        private string _instancia;
        private derechos _hono;
        private gastospred _gasto;
        private DataTable _cacheetiexcel;
        private derechos derecho;
        private gastospred gasto;
        private bool _esAlta;
        private int _indice;
        private TipoPredefinido _tipo;
        private int? _idPestana;

        /// <summary>
        /// Loaded once, on first use, from the field-label table for oporcuentas, then reused by
        /// every ColocarEtiquetaMNCampo call.
        /// </summary>
        public DataTable CacheEtiexcel
        {
            get
            {
                if (_cacheetiexcel == null)
                    _cacheetiexcel = ServicioComun.obtenerCamposEtiquetaExcel(_instancia, "oporcuentas");
                return _cacheetiexcel;
            }
        }


        #endregion

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pnlDatosHono holds orden, referencia, área, descripción and importe; pnlDatosGasto holds
        /// fecha, tipo de servicio, capítulo and subcapítulo. The tabs hold notes, a hidden Otros
        /// Datos page, the account selectors and tabContabilidad. The heights set here are the ones
        /// Inicializar subtracts for fees without chapters.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_botones = new System.Windows.Forms.Panel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.panel_inform = new System.Windows.Forms.Panel();
            this.pnlDatosGasto = new System.Windows.Forms.Panel();
            this.mnCapitulo = new Controles.MNCampo();
            this.mnTipoServicio = new Controles.MNCampo();
            this.mnFecha = new Controles.MNCampo();
            this.pnlDatosHono = new System.Windows.Forms.Panel();
            this.descripcion = new Controles.MNCampo();
            this.cbArea = new Controles.MNCampo();
            this.importe = new Controles.MNCampo();
            this.Referencia = new Controles.MNCampo();
            this.orden = new Controles.MNCampo();
            this.tabpestanas = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.tabOtrosDatos = new DevExpress.XtraTab.XtraTabPage();
            this.dtCampo5 = new DevExpress.XtraEditors.DateEdit();
            this.lblCampo1 = new System.Windows.Forms.Label();
            this.txtCampo1 = new System.Windows.Forms.TextBox();
            this.lblCampo3 = new System.Windows.Forms.Label();
            this.lblCampo4 = new System.Windows.Forms.Label();
            this.lblCampo2 = new System.Windows.Forms.Label();
            this.cbxCampo3 = new System.Windows.Forms.ComboBox();
            this.cbxCampo4 = new System.Windows.Forms.ComboBox();
            this.lblCampo5 = new System.Windows.Forms.Label();
            this.txtCampo2 = new System.Windows.Forms.TextBox();
            this.lblCampo6 = new System.Windows.Forms.Label();
            this.dtCampo6 = new DevExpress.XtraEditors.DateEdit();
            this.tabContable = new DevExpress.XtraTab.XtraTabPage();
            this.chkProrrata = new System.Windows.Forms.CheckBox();
            this.ctaIngresoGasto = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblCtaIngresoGasto = new System.Windows.Forms.Label();
            this.ctaIRPF = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.ctaIVA = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.lblctairpf = new System.Windows.Forms.Label();
            this.lblctaiva = new System.Windows.Forms.Label();
            this.tabContabilidad = new XtraTabWithButtons.XtraTabPageDescendant();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.mnSubcapitulo = new Controles.MNCampo();
            this.panel_botones.SuspendLayout();
            this.panel_inform.SuspendLayout();
            this.pnlDatosGasto.SuspendLayout();
            this.pnlDatosHono.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabpestanas)).BeginInit();
            this.tabpestanas.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabOtrosDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties)).BeginInit();
            this.tabContable.SuspendLayout();
            this.tabContabilidad.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_botones
            // 
            this.panel_botones.BackColor = System.Drawing.Color.White;
            this.panel_botones.Controls.Add(this.btnCancelar);
            this.panel_botones.Controls.Add(this.btnAceptar);
            this.panel_botones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_botones.Location = new System.Drawing.Point(1, 379);
            this.panel_botones.Name = "panel_botones";
            this.panel_botones.Size = new System.Drawing.Size(699, 51);
            this.panel_botones.TabIndex = 11;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(354, 3);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(255, 3);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panel_inform
            // 
            this.panel_inform.BackColor = System.Drawing.Color.White;
            this.panel_inform.Controls.Add(this.pnlDatosGasto);
            this.panel_inform.Controls.Add(this.pnlDatosHono);
            this.panel_inform.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_inform.Location = new System.Drawing.Point(1, 1);
            this.panel_inform.Name = "panel_inform";
            this.panel_inform.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panel_inform.Size = new System.Drawing.Size(699, 128);
            this.panel_inform.TabIndex = 0;
            // 
            // pnlDatosGasto
            // 
            this.pnlDatosGasto.Controls.Add(this.mnSubcapitulo);
            this.pnlDatosGasto.Controls.Add(this.mnCapitulo);
            this.pnlDatosGasto.Controls.Add(this.mnTipoServicio);
            this.pnlDatosGasto.Controls.Add(this.mnFecha);
            this.pnlDatosGasto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatosGasto.Location = new System.Drawing.Point(10, 65);
            this.pnlDatosGasto.Name = "pnlDatosGasto";
            this.pnlDatosGasto.Size = new System.Drawing.Size(679, 57);
            this.pnlDatosGasto.TabIndex = 8;
            // 
            // mnCapitulo
            // 
            this.mnCapitulo.AutoHideBorder = false;
            this.mnCapitulo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCapitulo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCapitulo.ColumnasQueOcupa = 0;
            this.mnCapitulo.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnCapitulo.Etiqueta = "Capítulo";
            this.mnCapitulo.FilasQueOcupa = 0;
            this.mnCapitulo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCapitulo.Location = new System.Drawing.Point(306, 0);
            this.mnCapitulo.MaxLength = 0;
            this.mnCapitulo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCapitulo.Name = "mnCapitulo";
            this.mnCapitulo.Size = new System.Drawing.Size(186, 57);
            this.mnCapitulo.SoloLectura = false;
            this.mnCapitulo.TabIndex = 7;
            this.mnCapitulo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCapitulo.Valor = "";
            // 
            // mnTipoServicio
            // 
            this.mnTipoServicio.AutoHideBorder = false;
            this.mnTipoServicio.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoServicio.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTipoServicio.ColumnasQueOcupa = 0;
            this.mnTipoServicio.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnTipoServicio.Etiqueta = "Tipo Servicio";
            this.mnTipoServicio.FilasQueOcupa = 0;
            this.mnTipoServicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoServicio.Location = new System.Drawing.Point(153, 0);
            this.mnTipoServicio.MaxLength = 0;
            this.mnTipoServicio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoServicio.Name = "mnTipoServicio";
            this.mnTipoServicio.Size = new System.Drawing.Size(153, 57);
            this.mnTipoServicio.SoloLectura = false;
            this.mnTipoServicio.TabIndex = 6;
            this.mnTipoServicio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoServicio.Valor = "";
            // 
            // mnFecha
            // 
            this.mnFecha.AutoHideBorder = false;
            this.mnFecha.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFecha.ColumnasQueOcupa = 0;
            this.mnFecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFecha.Etiqueta = "Fecha Alta";
            this.mnFecha.FilasQueOcupa = 0;
            this.mnFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha.Location = new System.Drawing.Point(0, 0);
            this.mnFecha.MaxLength = 0;
            this.mnFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFecha.Name = "mnFecha";
            this.mnFecha.Size = new System.Drawing.Size(153, 57);
            this.mnFecha.SoloLectura = false;
            this.mnFecha.TabIndex = 5;
            this.mnFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFecha.Valor = null;
            // 
            // pnlDatosHono
            // 
            this.pnlDatosHono.Controls.Add(this.descripcion);
            this.pnlDatosHono.Controls.Add(this.cbArea);
            this.pnlDatosHono.Controls.Add(this.importe);
            this.pnlDatosHono.Controls.Add(this.Referencia);
            this.pnlDatosHono.Controls.Add(this.orden);
            this.pnlDatosHono.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatosHono.Location = new System.Drawing.Point(10, 10);
            this.pnlDatosHono.Name = "pnlDatosHono";
            this.pnlDatosHono.Size = new System.Drawing.Size(679, 55);
            this.pnlDatosHono.TabIndex = 7;
            // 
            // descripcion
            // 
            this.descripcion.AutoHideBorder = false;
            this.descripcion.BackColor = System.Drawing.SystemColors.Window;
            this.descripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.descripcion.ColumnasQueOcupa = 0;
            this.descripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descripcion.Etiqueta = "Descripción";
            this.descripcion.FilasQueOcupa = 0;
            this.descripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descripcion.Location = new System.Drawing.Point(263, 0);
            this.descripcion.MaxLength = 0;
            this.descripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.descripcion.Name = "descripcion";
            this.descripcion.Size = new System.Drawing.Size(334, 55);
            this.descripcion.SoloLectura = false;
            this.descripcion.TabIndex = 3;
            this.descripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.descripcion.Valor = "";
            // 
            // cbArea
            // 
            this.cbArea.AutoHideBorder = false;
            this.cbArea.BackColor = System.Drawing.SystemColors.Window;
            this.cbArea.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbArea.ColumnasQueOcupa = 0;
            this.cbArea.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbArea.Etiqueta = "Área";
            this.cbArea.FilasQueOcupa = 0;
            this.cbArea.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbArea.Location = new System.Drawing.Point(148, 0);
            this.cbArea.MaxLength = 20;
            this.cbArea.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbArea.Name = "cbArea";
            this.cbArea.Size = new System.Drawing.Size(115, 55);
            this.cbArea.SoloLectura = false;
            this.cbArea.TabIndex = 2;
            this.cbArea.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbArea.Valor = "";
            this.cbArea.Visible = false;
            // 
            // importe
            // 
            this.importe.AutoHideBorder = false;
            this.importe.BackColor = System.Drawing.SystemColors.Window;
            this.importe.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.importe.ColumnasQueOcupa = 0;
            this.importe.Dock = System.Windows.Forms.DockStyle.Right;
            this.importe.Etiqueta = "Importe";
            this.importe.FilasQueOcupa = 0;
            this.importe.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.importe.Location = new System.Drawing.Point(597, 0);
            this.importe.MaxLength = 0;
            this.importe.MinimumSize = new System.Drawing.Size(0, 43);
            this.importe.Name = "importe";
            this.importe.Size = new System.Drawing.Size(82, 55);
            this.importe.SoloLectura = false;
            this.importe.TabIndex = 4;
            this.importe.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.importe.Valor = null;
            // 
            // Referencia
            // 
            this.Referencia.AutoHideBorder = false;
            this.Referencia.BackColor = System.Drawing.SystemColors.Window;
            this.Referencia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.Referencia.ColumnasQueOcupa = 0;
            this.Referencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.Referencia.Etiqueta = "Referencia";
            this.Referencia.FilasQueOcupa = 0;
            this.Referencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Referencia.Location = new System.Drawing.Point(76, 0);
            this.Referencia.MaxLength = 0;
            this.Referencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.Referencia.Name = "Referencia";
            this.Referencia.Size = new System.Drawing.Size(72, 55);
            this.Referencia.SoloLectura = false;
            this.Referencia.TabIndex = 1;
            this.Referencia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.Referencia.Valor = "";
            // 
            // orden
            // 
            this.orden.AutoHideBorder = false;
            this.orden.BackColor = System.Drawing.SystemColors.Window;
            this.orden.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.orden.ColumnasQueOcupa = 0;
            this.orden.Dock = System.Windows.Forms.DockStyle.Left;
            this.orden.Etiqueta = "Orden";
            this.orden.FilasQueOcupa = 0;
            this.orden.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.orden.Location = new System.Drawing.Point(0, 0);
            this.orden.MaxLength = 0;
            this.orden.MinimumSize = new System.Drawing.Size(0, 43);
            this.orden.Name = "orden";
            this.orden.Size = new System.Drawing.Size(76, 55);
            this.orden.SoloLectura = false;
            this.orden.TabIndex = 0;
            this.orden.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.orden.Valor = null;
            // 
            // tabpestanas
            // 
            this.tabpestanas.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.tabpestanas.AllowDrop = true;
            this.tabpestanas.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabpestanas.Appearance.Options.UseBackColor = true;
            this.tabpestanas.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabpestanas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabpestanas.Location = new System.Drawing.Point(1, 129);
            this.tabpestanas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabpestanas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabpestanas.Name = "tabpestanas";
            this.tabpestanas.SelectedTabPage = this.tabNotas;
            this.tabpestanas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabpestanas.Size = new System.Drawing.Size(699, 250);
            this.tabpestanas.TabIndex = 1;
            this.tabpestanas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabOtrosDatos,
            this.tabContable,
            this.tabContabilidad});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.txtNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(699, 220);
            this.tabNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.Normal;
            this.txtNotas.HabilitarHtml = false;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(0, 0);
            this.txtNotas.MostrarBarraHerramientas = false;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Size = new System.Drawing.Size(699, 220);
            this.txtNotas.TabIndex = 0;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.Controls.Add(this.dtCampo5);
            this.tabOtrosDatos.Controls.Add(this.lblCampo1);
            this.tabOtrosDatos.Controls.Add(this.txtCampo1);
            this.tabOtrosDatos.Controls.Add(this.lblCampo3);
            this.tabOtrosDatos.Controls.Add(this.lblCampo4);
            this.tabOtrosDatos.Controls.Add(this.lblCampo2);
            this.tabOtrosDatos.Controls.Add(this.cbxCampo3);
            this.tabOtrosDatos.Controls.Add(this.cbxCampo4);
            this.tabOtrosDatos.Controls.Add(this.lblCampo5);
            this.tabOtrosDatos.Controls.Add(this.txtCampo2);
            this.tabOtrosDatos.Controls.Add(this.lblCampo6);
            this.tabOtrosDatos.Controls.Add(this.dtCampo6);
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.PageVisible = false;
            this.tabOtrosDatos.Size = new System.Drawing.Size(699, 220);
            this.tabOtrosDatos.Text = "Otros Datos";
            // 
            // dtCampo5
            // 
            this.dtCampo5.EditValue = null;
            this.dtCampo5.Location = new System.Drawing.Point(440, 30);
            this.dtCampo5.Name = "dtCampo5";
            this.dtCampo5.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtCampo5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCampo5.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCampo5.Properties.EditValueChangedDelay = 2000;
            this.dtCampo5.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtCampo5.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtCampo5.Properties.NullText = "  /  /    ";
            this.dtCampo5.Size = new System.Drawing.Size(149, 20);
            this.dtCampo5.TabIndex = 2;
            // 
            // lblCampo1
            // 
            this.lblCampo1.AutoSize = true;
            this.lblCampo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo1.Location = new System.Drawing.Point(12, 13);
            this.lblCampo1.Name = "lblCampo1";
            this.lblCampo1.Size = new System.Drawing.Size(46, 13);
            this.lblCampo1.TabIndex = 156;
            this.lblCampo1.Text = "Campo1";
            // 
            // txtCampo1
            // 
            this.txtCampo1.Location = new System.Drawing.Point(14, 31);
            this.txtCampo1.Name = "txtCampo1";
            this.txtCampo1.Size = new System.Drawing.Size(200, 21);
            this.txtCampo1.TabIndex = 0;
            // 
            // lblCampo3
            // 
            this.lblCampo3.AutoSize = true;
            this.lblCampo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo3.Location = new System.Drawing.Point(225, 13);
            this.lblCampo3.Name = "lblCampo3";
            this.lblCampo3.Size = new System.Drawing.Size(46, 13);
            this.lblCampo3.TabIndex = 158;
            this.lblCampo3.Text = "Campo3";
            // 
            // lblCampo4
            // 
            this.lblCampo4.AutoSize = true;
            this.lblCampo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo4.Location = new System.Drawing.Point(225, 58);
            this.lblCampo4.Name = "lblCampo4";
            this.lblCampo4.Size = new System.Drawing.Size(46, 13);
            this.lblCampo4.TabIndex = 159;
            this.lblCampo4.Text = "Campo4";
            // 
            // lblCampo2
            // 
            this.lblCampo2.AutoSize = true;
            this.lblCampo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo2.Location = new System.Drawing.Point(12, 58);
            this.lblCampo2.Name = "lblCampo2";
            this.lblCampo2.Size = new System.Drawing.Size(46, 13);
            this.lblCampo2.TabIndex = 157;
            this.lblCampo2.Text = "Campo2";
            // 
            // cbxCampo3
            // 
            this.cbxCampo3.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxCampo3.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxCampo3.FormattingEnabled = true;
            this.cbxCampo3.Location = new System.Drawing.Point(226, 29);
            this.cbxCampo3.Name = "cbxCampo3";
            this.cbxCampo3.Size = new System.Drawing.Size(200, 21);
            this.cbxCampo3.TabIndex = 1;
            // 
            // cbxCampo4
            // 
            this.cbxCampo4.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxCampo4.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxCampo4.FormattingEnabled = true;
            this.cbxCampo4.Location = new System.Drawing.Point(226, 74);
            this.cbxCampo4.Name = "cbxCampo4";
            this.cbxCampo4.Size = new System.Drawing.Size(200, 21);
            this.cbxCampo4.TabIndex = 4;
            // 
            // lblCampo5
            // 
            this.lblCampo5.AutoSize = true;
            this.lblCampo5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo5.Location = new System.Drawing.Point(437, 13);
            this.lblCampo5.Name = "lblCampo5";
            this.lblCampo5.Size = new System.Drawing.Size(46, 13);
            this.lblCampo5.TabIndex = 154;
            this.lblCampo5.Text = "Campo5";
            // 
            // txtCampo2
            // 
            this.txtCampo2.Location = new System.Drawing.Point(14, 75);
            this.txtCampo2.Name = "txtCampo2";
            this.txtCampo2.Size = new System.Drawing.Size(200, 21);
            this.txtCampo2.TabIndex = 3;
            // 
            // lblCampo6
            // 
            this.lblCampo6.AutoSize = true;
            this.lblCampo6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo6.Location = new System.Drawing.Point(437, 58);
            this.lblCampo6.Name = "lblCampo6";
            this.lblCampo6.Size = new System.Drawing.Size(46, 13);
            this.lblCampo6.TabIndex = 155;
            this.lblCampo6.Text = "Campo6";
            // 
            // dtCampo6
            // 
            this.dtCampo6.EditValue = null;
            this.dtCampo6.Location = new System.Drawing.Point(440, 75);
            this.dtCampo6.Name = "dtCampo6";
            this.dtCampo6.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtCampo6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtCampo6.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtCampo6.Properties.EditValueChangedDelay = 2000;
            this.dtCampo6.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtCampo6.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtCampo6.Properties.NullText = "  /  /    ";
            this.dtCampo6.Size = new System.Drawing.Size(149, 20);
            this.dtCampo6.TabIndex = 5;
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.chkProrrata);
            this.tabContable.Controls.Add(this.ctaIngresoGasto);
            this.tabContable.Controls.Add(this.lblCtaIngresoGasto);
            this.tabContable.Controls.Add(this.ctaIRPF);
            this.tabContable.Controls.Add(this.ctaIVA);
            this.tabContable.Controls.Add(this.lblctairpf);
            this.tabContable.Controls.Add(this.lblctaiva);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(699, 220);
            this.tabContable.Text = "Contable";
            // 
            // chkProrrata
            // 
            this.chkProrrata.AutoSize = true;
            this.chkProrrata.Location = new System.Drawing.Point(21, 128);
            this.chkProrrata.Name = "chkProrrata";
            this.chkProrrata.Size = new System.Drawing.Size(134, 17);
            this.chkProrrata.TabIndex = 8;
            this.chkProrrata.Text = "Interviene en prorrata";
            this.chkProrrata.UseVisualStyleBackColor = true;
            // 
            // ctaIngresoGasto
            // 
            this.ctaIngresoGasto.BackColor = System.Drawing.Color.Transparent;
            this.ctaIngresoGasto.Cuenta = null;
            this.ctaIngresoGasto.Location = new System.Drawing.Point(101, 14);
            this.ctaIngresoGasto.Name = "ctaIngresoGasto";
            this.ctaIngresoGasto.Prefijo = null;
            this.ctaIngresoGasto.PrefijoMayor = null;
            this.ctaIngresoGasto.PrefijoMenor = null;
            this.ctaIngresoGasto.ReadOnly = false;
            this.ctaIngresoGasto.Size = new System.Drawing.Size(501, 24);
            this.ctaIngresoGasto.TabIndex = 0;
            // 
            // lblCtaIngresoGasto
            // 
            this.lblCtaIngresoGasto.Location = new System.Drawing.Point(9, 19);
            this.lblCtaIngresoGasto.Name = "lblCtaIngresoGasto";
            this.lblCtaIngresoGasto.Size = new System.Drawing.Size(86, 13);
            this.lblCtaIngresoGasto.TabIndex = 6;
            this.lblCtaIngresoGasto.Text = "Cta. Ingreso :";
            this.lblCtaIngresoGasto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctaIRPF
            // 
            this.ctaIRPF.BackColor = System.Drawing.Color.Transparent;
            this.ctaIRPF.Cuenta = null;
            this.ctaIRPF.Location = new System.Drawing.Point(101, 74);
            this.ctaIRPF.Name = "ctaIRPF";
            this.ctaIRPF.Prefijo = null;
            this.ctaIRPF.PrefijoMayor = null;
            this.ctaIRPF.PrefijoMenor = null;
            this.ctaIRPF.ReadOnly = false;
            this.ctaIRPF.Size = new System.Drawing.Size(501, 24);
            this.ctaIRPF.TabIndex = 2;
            // 
            // ctaIVA
            // 
            this.ctaIVA.BackColor = System.Drawing.Color.Transparent;
            this.ctaIVA.Cuenta = null;
            this.ctaIVA.Location = new System.Drawing.Point(101, 44);
            this.ctaIVA.Name = "ctaIVA";
            this.ctaIVA.Prefijo = null;
            this.ctaIVA.PrefijoMayor = null;
            this.ctaIVA.PrefijoMenor = null;
            this.ctaIVA.ReadOnly = false;
            this.ctaIVA.Size = new System.Drawing.Size(501, 24);
            this.ctaIVA.TabIndex = 1;
            // 
            // lblctairpf
            // 
            this.lblctairpf.AutoSize = true;
            this.lblctairpf.Location = new System.Drawing.Point(30, 80);
            this.lblctairpf.Name = "lblctairpf";
            this.lblctairpf.Size = new System.Drawing.Size(69, 13);
            this.lblctairpf.TabIndex = 5;
            this.lblctairpf.Text = "Cta I.R.P.F :";
            // 
            // lblctaiva
            // 
            this.lblctaiva.AutoSize = true;
            this.lblctaiva.Location = new System.Drawing.Point(18, 50);
            this.lblctaiva.Name = "lblctaiva";
            this.lblctaiva.Size = new System.Drawing.Size(83, 13);
            this.lblctaiva.TabIndex = 2;
            this.lblctaiva.Text = "I.V.A / I.G.I.C :";
            // 
            // tabContabilidad
            // 
            this.tabContabilidad.AutoScroll = true;
            this.tabContabilidad.Name = "tabContabilidad";
            this.tabContabilidad.Size = new System.Drawing.Size(699, 220);
            this.tabContabilidad.Text = "Contable/Fiscal";
            this.tabContabilidad.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.tabpestanas);
            this.pnlContenido.Controls.Add(this.panel_inform);
            this.pnlContenido.Controls.Add(this.panel_botones);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(701, 431);
            this.pnlContenido.TabIndex = 1;
            // 
            // mnSubcapitulo
            // 
            this.mnSubcapitulo.AutoHideBorder = false;
            this.mnSubcapitulo.BackColor = System.Drawing.SystemColors.Window;
            this.mnSubcapitulo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnSubcapitulo.ColumnasQueOcupa = 0;
            this.mnSubcapitulo.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnSubcapitulo.Etiqueta = "Subcapítulo";
            this.mnSubcapitulo.FilasQueOcupa = 0;
            this.mnSubcapitulo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSubcapitulo.Location = new System.Drawing.Point(492, 0);
            this.mnSubcapitulo.MaxLength = 20;
            this.mnSubcapitulo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnSubcapitulo.Name = "mnSubcapitulo";
            this.mnSubcapitulo.Size = new System.Drawing.Size(186, 57);
            this.mnSubcapitulo.SoloLectura = false;
            this.mnSubcapitulo.TabIndex = 91;
            this.mnSubcapitulo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnSubcapitulo.Valor = "";
            // 
            // frmAltaHonorarioPredefinido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(701, 431);
            this.Controls.Add(this.pnlContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmAltaHonorarioPredefinido";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alta Predefinido";
            this.panel_botones.ResumeLayout(false);
            this.panel_inform.ResumeLayout(false);
            this.pnlDatosGasto.ResumeLayout(false);
            this.pnlDatosHono.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabpestanas)).EndInit();
            this.tabpestanas.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabOtrosDatos.ResumeLayout(false);
            this.tabOtrosDatos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtCampo6.Properties)).EndInit();
            this.tabContable.ResumeLayout(false);
            this.tabContable.PerformLayout();
            this.tabContabilidad.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel_botones;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private System.Windows.Forms.Panel panel_inform;
        private Controles.MNCampo descripcion;
        private Controles.MNCampo importe;
        private Controles.MNCampo Referencia;
        private Controles.MNCampo orden;
        private Controles.IxraLix.MNTabControl tabpestanas;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Controles.RichHtmlEditor txtNotas;
        private DevExpress.XtraTab.XtraTabPage tabOtrosDatos;
        private DevExpress.XtraEditors.DateEdit dtCampo5;
        private System.Windows.Forms.Label lblCampo1;
        private System.Windows.Forms.TextBox txtCampo1;
        private System.Windows.Forms.Label lblCampo3;
        private System.Windows.Forms.Label lblCampo4;
        private System.Windows.Forms.Label lblCampo2;
        private System.Windows.Forms.ComboBox cbxCampo3;
        private System.Windows.Forms.ComboBox cbxCampo4;
        private System.Windows.Forms.Label lblCampo5;
        private System.Windows.Forms.TextBox txtCampo2;
        private System.Windows.Forms.Label lblCampo6;
        private DevExpress.XtraEditors.DateEdit dtCampo6;
        private DevExpress.XtraTab.XtraTabPage tabContable;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIngresoGasto;
        private System.Windows.Forms.Label lblCtaIngresoGasto;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIRPF;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctaIVA;
        private System.Windows.Forms.Label lblctairpf;
        private System.Windows.Forms.Label lblctaiva;
        private Controles.MNCampo mnTipoServicio;
        private Controles.MNCampo mnFecha;
        private System.Windows.Forms.Panel pnlDatosHono;
        private System.Windows.Forms.Panel pnlDatosGasto;
        /// <summary>
        /// Visible only for expenses; CargarPesContable hides it for fees.
        /// </summary>
        private System.Windows.Forms.CheckBox chkProrrata;
        private System.Windows.Forms.Panel pnlContenido;
        private Controles.MNCampo cbArea;
        /// <summary>
        /// Always hidden by Inicializar.
        /// </summary>
        private XtraTabWithButtons.XtraTabPageDescendant tabContabilidad;
        /// <summary>
        /// Placed inside pnlDatosGasto although only fees can show them, which is why hiding both
        /// lets that whole panel's height be removed.
        /// </summary>
        private Controles.MNCampo mnCapitulo;
        private Controles.MNCampo mnSubcapitulo;

        #endregion
    }
}
