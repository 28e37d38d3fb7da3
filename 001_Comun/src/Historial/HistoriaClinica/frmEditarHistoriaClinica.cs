/*
 * Edits one clinical history entry of a client, either a new one or an existing one found by
 * client, date and line. The constructors store that key and set defaults, then Load calls
 * CargarDatos, which reads the record and calls CargarControles. CargarControles shows either the
 * notes panel or the controls of a predefined form, chosen through the description autocomplete,
 * the picker button or the reference field. GuardarDatos copies the fields back into _actuacion,
 * saves the notes, creates or updates the record and then saves the control values under its id. A
 * static loop reopens blank forms while GrabarYSeguir is set, and a second factory reuses an
 * already open window for the same entry.
 */
using Comun.Clientes.Auxiliar;
using Comun.FormulariosPruebas;
using Comun.Seleccion;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Notas;

namespace Comun.Historial.HistoriaClinica
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarHistoriaClinica : MNMultipleForm
    {
        #region COMPROBACIÓN POR CAPA
        /// <summary>
        /// Caches held by each instance. They are filled with the context of this instance the
        /// first time they are read.
        /// </summary>
        private Dictionary<string, pruebasformulario> _DescripcionesAutocompletado = null;
        private AutoCompleteStringCollection _TextosBusquedaDescripcion = null;
        private Dictionary<string, pruebasformulario> DescripcionesAutocompletado
        {
            get
            {
                // Reading either property fills both caches, because CargarPruebasPredefinidas
                // builds the dictionary and the search texts in one pass.
                if (_DescripcionesAutocompletado == null) CargarPruebasPredefinidas();
                return _DescripcionesAutocompletado;
            }
        }
        private AutoCompleteStringCollection TextosBusquedaDescripcion
        {
            get
            {
                if (_TextosBusquedaDescripcion == null) CargarPruebasPredefinidas();
                return _TextosBusquedaDescripcion;
            }
        }
        private ContextoUsu _contexto;
        private GestorControles _gestor;
        /// <summary>
        /// Id of the predefined form whose controls are shown; null means the notes panel is used
        /// instead.
        /// </summary>
        private int? _idPruebaPredefinida;
        /// <summary>
        /// Record being edited; it is set only in CargarDatos, so it is null until the form has
        /// loaded.
        /// </summary>
        private segcli _actuacion;
        private int _icodcli;
        /// <summary>
        /// Together with _linea this is the key of an existing record; both are set only by the
        /// editing constructor.
        /// </summary>
        private DateTime? _dfechaact;
        private int? _linea;
        /// <summary>
        /// Read by CrearFormEditarHistoriaClinicaDevolviendoActu after each dialog closes to decide
        /// whether to open another blank form.
        /// </summary>
        public bool GrabarYSeguir { get; set; }
        private frmEditarHistoriaClinica()
        {
            InitializeComponent();

            this.Icon = Comun.Properties.Resources.ico_clientes;
        }
        /// <summary>
        /// Inicializar runs here, before Load, so the default date, time and user are in place
        /// before CargarDatos overwrites them for an existing record.
        /// </summary>
        public frmEditarHistoriaClinica(ContextoUsu contexto, int icodcli) : this()
        {
            _contexto = contexto;
            _icodcli = icodcli;
            crearNueva = true;
            Inicializar();
        }
        /// <summary>
        /// The chained constructor has already run Inicializar and set crearNueva to true; it is
        /// reset here, and the record itself is read later at Load.
        /// </summary>
        public frmEditarHistoriaClinica(ContextoUsu contexto, int icodcli, DateTime dfechaact, int linea)
            : this(contexto, icodcli)
        {
            _dfechaact = dfechaact;
            _linea = linea;
            crearNueva = false;
        }
        /// <summary>
        /// Opens new-entry forms one after another and collects each record saved with OK. Example:
        /// pressing Grabar y seguir twice and then Aceptar returns three records. Cancel returns
        /// Cancel and clears GrabarYSeguir through FormClosing, so the loop ends.
        /// </summary>
        public static List<segcli> CrearFormEditarHistoriaClinicaDevolviendoActu(ContextoUsu contexto, int icodcli)
        {
            List<segcli> listAct = new List<segcli>();
            frmEditarHistoriaClinica frm = null;
            do
            {
                if (frm != null) frm.Dispose();
                frm = new frmEditarHistoriaClinica(contexto, icodcli);
                if (frm.ShowDialog() == DialogResult.OK)
                    listAct.Add(frm._actuacion);
            }
            while (frm.GrabarYSeguir);
            return listAct;
        }            
        /// <summary>
        /// Returns null when a window for this entry is already open, after bringing that window to
        /// the front, so callers must check for null. A new form is returned without being shown.
        /// </summary>
        public static frmEditarHistoriaClinica CrearFormEditarHistoriaClinica(ContextoUsu contexto, segcli actuacion)
        {
            string windowId = GetWindowIdHistorial(contexto.numEmpresa, "cli", actuacion.id, TipoVentana.HistoriaClinica);
            var windows = GestionVentanas.BuscarVentanas(typeof(frmEditarHistoriaClinica));
            frmEditarHistoriaClinica frm = null;
            foreach (var window in windows)
            {
                // If several open windows match the id, the last one found is used.
                if (((frmEditarHistoriaClinica)window).MN_WINDOW_ID == windowId) frm = (frmEditarHistoriaClinica)window;
            }
            if (frm != null)
            {
                frm.BringToFront();
                return null;
            }
            else { frm = new frmEditarHistoriaClinica(contexto, actuacion.icodcli, actuacion.dfechaact, actuacion.linea); frm.MN_WINDOW_ID = windowId; return frm; }
        }
        #endregion

        #region COMPROBACIÓN POR LÓGICA



        /// <summary>
        /// Set by Cancel, or by a final save, so that FormClosing clears GrabarYSeguir.
        /// </summary>
        bool cerrar = false;
        /// <summary>
        /// Users chosen in the picker for a new entry; it is passed back into the picker and also
        /// replaced by fijarNombreUsuario.
        /// </summary>
        List<int> listaUsuarios = null;
        /// <summary>
        /// Last accepted user number; fijarNombreUsuario compares against it to choose which way to
        /// step past a number that has no name.
        /// </summary>
        int subusuActual = 0;
        bool crearNueva = false;
        #endregion COMPROBACIÓN POR LÓGICA

        #region MÉTODOS EVENTO

        private void frmEditarHistoriaClinica_Load(object sender, EventArgs e)
        {
            // When the configuration puts the buttons at the top, they are moved into a top bar
            // before the data is loaded.
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new Control[] { btnAceptar, btnCancelar, btnGrabarYSeguir, btnAdjuntos }, null, false, this, pnlBotonera);

            CargarDatos();
        }
        /// <summary>
        /// Setting DialogResult inside GuardarDatos closes the modal form; the flag set here tells
        /// the calling loop not to open another.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            GrabarYSeguir = false;
            GuardarDatos();
        }

        private void btnGrabarYSeguir_Click(object sender, EventArgs e)
        {
            GrabarYSeguir = true;
            GuardarDatos();
        }

        /// <summary>
        /// cerrar makes FormClosing clear GrabarYSeguir, so a Cancel after an earlier Grabar y
        /// seguir still ends the loop.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            cerrar = true;
            this.Close();
        }
        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            // A new entry that has no id yet is saved first without closing, so the attachments
            // refer to a stored record keyed by client, date and line.
            if (crearNueva && _actuacion.id < 1)
                GuardarDatos(false);

            using (frmSeleccionarAdjunto frm = new frmSeleccionarAdjunto(_contexto, frmSeleccionarAdjunto.Tipo.AdjuntosActuacionCliente, _actuacion.icodcli, -1, _actuacion.dfechaact, _actuacion.linea))
            {
                frm.ShowDialog();
            }
        }
        private void frmEditarHistoriaClinica_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cerrar) GrabarYSeguir = false;
        }
        /// <summary>
        /// The chosen predefined form replaces the current one; CargarControles then fills in its
        /// reference, description and type and rebuilds its controls.
        /// </summary>
        private void btnPredefinidas_Click(object sender, EventArgs e)
        {
            using (frmSelFormPrueba frmBuscaPost = new frmSelFormPrueba(_contexto, Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.ClaseFormulario.Historial))
            {
                if (frmBuscaPost.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    _idPruebaPredefinida = frmBuscaPost.idSeleccionado;
                    CargarControles();
                }
            }
        }
        private void upDownUsuario_ValueChanged(object sender, EventArgs e)
        {
            // The handler detaches itself while it runs so that the number changes made by
            // fijarNombreUsuario do not call it again; it also sleeps 500 ms on the UI thread.
            mnTxtNumUsuario.CampoNumero.TextChanged -= new EventHandler(upDownUsuario_ValueChanged);
            System.Threading.Thread.Sleep(500);
            if (mnTxtNumUsuario.CampoNumero.Text != "")
            {
                // User number 0 is shown as DESPACHO without any name lookup.
                if (int.Parse(mnTxtNumUsuario.CampoNumero.Text) == 0)
                {
                    mnTxtUsuario.Text = "DESPACHO";
                }
                else
                {
                    fijarNombreUsuario();
                }
                // Read again after fijarNombreUsuario, which may have stepped or reset the number.
                subusuActual = int.Parse(mnTxtNumUsuario.CampoNumero.Text);
            }
            mnTxtNumUsuario.CampoNumero.TextChanged += new EventHandler(upDownUsuario_ValueChanged);
        }
        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            frmUsuarios frm;
            // A new entry uses the multi-user picker, takes the first selected user and keeps the
            // whole list; an existing entry picks a single user through CodigoUsuario.
            if (crearNueva)
            {
                frm = new frmUsuarios(this._contexto.instancia, _contexto.numEmpresa, this._contexto.operador.subususeg, false, _contexto.configuracion.bvermultipleusuarios, listaUsuarios, false, "", true);
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.mnTxtUsuario.Text = frm.NombreUsuario;
                    listaUsuarios = frm.listaUsuarios;
                    // Set without firing the TextChanged handler, because the name was already
                    // taken from the picker.
                    cambiarUsuarioSinValueChanged(listaUsuarios[0]);
                    subusuActual = int.Parse(this.mnTxtNumUsuario.CampoNumero.Text);
                }
            }
            else
            {
                frm = new frmUsuarios(this._contexto.instancia, _contexto.numEmpresa, this._contexto.operador.subususeg, false, false, null, false, "", true, false, false, true);
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.mnTxtUsuario.Text = frm.NombreUsuario;
                    cambiarUsuarioSinValueChanged(frm.CodigoUsuario);
                    subusuActual = int.Parse(mnTxtNumUsuario.CampoNumero.Text);
                }
            }
        }
        private void mnTxtDescripcion_Enter(object sender, EventArgs e)
        {
            // The autocomplete source is attached on first focus, which also loads the cache at
            // that point. The handler is removed before it is added so that only one subscription
            // ever exists.
            if (mnTxtDescripcion.CampoAutoCompletado.AutoCompleteCustomSource != TextosBusquedaDescripcion)
            {
                mnTxtDescripcion.CampoAutoCompletado.AutoCompleteCustomSource = TextosBusquedaDescripcion;
                mnTxtDescripcion.CampoAutoCompletado.ElementoSeleccionado -= new MNAutoCompleteTextbox.ElementoSeleccionadoHandler(txtDescripcion_ElementoSeleccionado);
                mnTxtDescripcion.CampoAutoCompletado.ElementoSeleccionado += new MNAutoCompleteTextbox.ElementoSeleccionadoHandler(txtDescripcion_ElementoSeleccionado);
            }
        }
        private void txtDescripcion_ElementoSeleccionado(object sender, string texto)
        {
            string key = texto;
            if (string.IsNullOrEmpty(key)) return;
            // Only an exact match with a cached description selects a form; text that does not
            // match leaves _idPruebaPredefinida as it was, but the controls are still reloaded.
            if (DescripcionesAutocompletado.ContainsKey(key))
            {
                _idPruebaPredefinida = DescripcionesAutocompletado[key].id;
                if (!string.IsNullOrEmpty(mnTxtDescripcion.Text))
                    mnTxtDescripcion.CampoAutoCompletado.SelectionStart = mnTxtDescripcion.Text.Length;
                ActiveControl = mnTxtDescripcion;
            }
            CargarControles();
        }
        string referenciaInicial;
        private void txtRef_Enter(object sender, EventArgs e)
        {
            // The value on entry is kept so that Leave can skip the lookup when the reference did
            // not change.
            referenciaInicial = mnTxtRef.Text;
        }
        private void txtRef_Leave(object sender, EventArgs e)
        {
            // Clearing the reference unlinks the predefined form from both the field and the
            // record, but the panels are not switched here; the link is saved as null on the next
            // save.
            if (string.IsNullOrEmpty(mnTxtRef.Text))
            {
                _idPruebaPredefinida = null;
                if (_actuacion != null && _actuacion.codpruebapredef != null)
                    _actuacion.codpruebapredef = null;
            }
            else if (referenciaInicial != mnTxtRef.Text)
            {
                pruebasformulario formulario = ServicioPruebasForms.BuscarFormularioPoReferencia(_contexto, mnTxtRef.Text);
                // An unknown reference keeps the previous form id, and the controls are reloaded
                // anyway.
                if (formulario != null) _idPruebaPredefinida = formulario.id;
                CargarControles();
            }
        }
        #endregion MÉTODOS EVENTO
        #region MÉTODOS PRIVADOS
        private void CargarPruebasPredefinidas()
        {
            // Descriptions are the key, so when two forms share a description only the first one
            // listed is kept and offered.
            if (_DescripcionesAutocompletado == null)
            {
                _DescripcionesAutocompletado = new Dictionary<string, pruebasformulario>();
                _TextosBusquedaDescripcion = new AutoCompleteStringCollection();

                List<pruebasformulario> lstFormularios = ServicioPruebasForms.ObtenerListaFormularios(_contexto, Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.ClaseFormulario.Historial);
                foreach (var formulario in lstFormularios)
                {
                    if (!_DescripcionesAutocompletado.ContainsKey(formulario.descripcion))
                    {
                        _TextosBusquedaDescripcion.Add(formulario.descripcion);
                        _DescripcionesAutocompletado.Add(formulario.descripcion, formulario);
                    }
                }
            }
        }
        private void Inicializar()
        {
            mnTxtHoraInicio.CampoTiempo.Text = DateTime.Now.ToString("HH:mm:ss");
            mnDtActuacion.CampoFecha.DateTime = DateTime.Today;
            // The handler is wired before the user number is set, so that assignment already runs
            // the name lookup for the current user.
            mnTxtNumUsuario.CampoNumero.TextChanged += new System.EventHandler(upDownUsuario_ValueChanged);
            mnTxtRef.CampoTexto.Enter += new EventHandler(txtRef_Enter);
            mnTxtRef.CampoTexto.Leave += new EventHandler(txtRef_Leave);
            mnTxtNumUsuario.Text = this._contexto.Codusu.ToString();
            CargarCombos();
        }
        private void CargarCombos()
        {
            // Type values come from the user-defined combo values stored for the pruebasformulario
            // table and its tipo field; the field starts empty.
            List<combovaloresusu> lvus = ServicioComun.obtenerCombovaloresUsu(_contexto.instancia, _contexto.numEmpresa, "pruebasformulario", "tipo");
            var lst = lvus.Select(v => v.valor).ToList();
            mnCbxTipoActuacion.CampoCombo.AsignarDataSource(lst);
            mnCbxTipoActuacion.Text = "";
        }
        private void CargarDatos()
        {
            if (_dfechaact.HasValue && _linea.HasValue)
            {
                _actuacion = ServicioHistorial.buscarActuacionCliente(_contexto.instancia, _contexto.numEmpresa, _icodcli, _dfechaact.Value, _linea.Value);

                mnTxtDescripcion.Text = _actuacion.sactuacion;
                mnCbxTipoActuacion.Text = _actuacion.tipo;
                mnDtActuacion.CampoFecha.DateTime = _actuacion.dfechaact;
                // A record without a start time shows 00:00:00.
                mnTxtHoraInicio.CampoTiempo.Text = _actuacion.horainiact.HasValue ? _actuacion.horainiact.Value.ToString("HH:mm:ss") : "00:00:00";
                mnTxtNumUsuario.CampoNumero.IntValue = _actuacion.subusu;

                _idPruebaPredefinida = _actuacion.codpruebapredef;

                // The form controls must exist before their stored values are loaded into them by
                // the next step.
                CargarControles();

                if (_idPruebaPredefinida.HasValue)
                    _gestor.CargarValorControles(Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoEntidad.Historia, _actuacion.id, this.pnlControles.Controls.Cast<Control>().ToList());
            }
            else _actuacion = new segcli() { esTratamiento = false };

            Text = Convert.ToString(ServicioClientes.ObtenerCampoCliente(_contexto.instancia, _contexto.numEmpresa, _icodcli, "snombrecli"));
            pnlNotas.CargarDatos(_contexto, _actuacion);
        }
        private void CargarControles()
        {
            List<pruebascontrolesformulario> ltscp = null;
            // With no form selected, or a form without controls, the notes panel is shown;
            // otherwise the generated controls replace it.
            if (_idPruebaPredefinida.HasValue)
            {
                pruebasformulario pf = ServicioPruebasForms.BuscarFormulario(_contexto, _idPruebaPredefinida.Value);
                mnTxtRef.Text = pf.referencia;
                mnTxtDescripcion.Text = pf.descripcion;
                mnCbxTipoActuacion.Text = pf.tipo;
                // The control manager is created once per form and reused for later form changes.
                if (_gestor == null) _gestor = new GestorControles(_contexto, false);
                _gestor.ControlesActualizados += RecargarControles;
                ltscp = _gestor.GetControlesEdicionFormulario(_idPruebaPredefinida.Value);
                _gestor.CargarControlesEdicionFormulario(ltscp);
            }
            pnlNotas.Visible = ltscp == null || ltscp.Count == 0;
            pnlControles.Visible = !pnlNotas.Visible;
        }
        /// <summary>
        /// Shows the controls in the order of the list, from top to bottom.
        /// </summary>
        private void RecargarControles(List<Control> controles)
        {
            pnlControles.SuspendLayout();

            // Clears the panel when it holds any control not in the new list, so leftover controls
            // from another form are removed. Otherwise existing controls are kept and only reordered.
            if (pnlControles.Controls.Cast<Control>().Any(c => !controles.Contains(c))) pnlControles.Controls.Clear();
            for (int i = controles.Count - 1; i >= 0; i--)
            {
                Control control = controles[i];
                if (!pnlControles.Controls.Contains(control))
                {
                    control.SuspendLayout();
                    control.Dock = DockStyle.Top;
                    pnlControles.Controls.Add(control);
                    control.ResumeLayout(true);
                }
                // WinForms docks children in reverse index order, so the first item in the list
                // gets the highest index and is docked at the top. Example with three controls:
                // item 2 gets index 0 and item 0 gets index 2.
                pnlControles.Controls.SetChildIndex(control, controles.Count - 1 - i);
            }

            pnlControles.ResumeLayout();
        }
        private void GuardarDatos(bool cerrarForm = true)
        {
            // Saving always marks the entry as done on the chosen date.
            _actuacion.dfechaact = mnDtActuacion.CampoFecha.DateTime.Date;
            _actuacion.fecharealizacion = _actuacion.dfechaact;
            _actuacion.acturealizada = 1;

            _actuacion.sactuacion = mnTxtDescripcion.Text;
            if (mnTxtHoraInicio.CampoTiempo.Text != "")
                _actuacion.horainiact = Convert.ToDateTime("30/12/1899 " + mnTxtHoraInicio.CampoTiempo.Text.Substring(0, 2) + ":" + mnTxtHoraInicio.CampoTiempo.Text.Substring(3, 2) + ":" + mnTxtHoraInicio.CampoTiempo.Text.Substring(6, 2));
            _actuacion.subusu = Convert.ToInt32(mnTxtNumUsuario.CampoNumero.Text);

            _actuacion.tipo = mnCbxTipoActuacion.CampoCombo.Text;
            _actuacion.esTratamiento = false;
            _actuacion.icodcli = _icodcli;

            _actuacion.codpruebapredef = _idPruebaPredefinida;

            GestorNotas.guardarNotasMN(_actuacion, pnlNotas.NotasPanel);

            // An id of zero or less means the record was never stored, so it is created; otherwise
            // it is updated.
            if (_actuacion.id <= 0)
                ServicioHistorial.crearActuacion(_contexto.instancia, _contexto.numEmpresa, _actuacion, _contexto);
            else ServicioHistorial.actualizarActuacionCliente(_contexto.instancia, _contexto.numEmpresa, _actuacion);

            // Runs after the create so that the control values are saved under the record's id.
            if (_actuacion.codpruebapredef.HasValue && pnlControles.Controls.Count > 0)
                _gestor.GuardarValorControles(Modelo.Servicios.ServicioPruebasForms.ServicioPruebasForms.TipoEntidad.Historia, _actuacion.id, pnlControles.Controls.Cast<Control>().ToList());

            // With cerrarForm false, as used by Adjuntos, the form stays open and its DialogResult
            // is unchanged.
            if (cerrarForm)
            {
                cerrar = !GrabarYSeguir;
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Shows the name for the typed user number. When no name exists, it falls back to 0 and
        /// DESPACHO if there are no users or the number is above the highest user id; otherwise it
        /// steps one further in the direction of the change. Example: with subusuActual 2 and no
        /// name for 3, typing 3 sets 4, and since the handler is detached the name of 4 is not
        /// looked up in this call.
        /// </summary>
        private void fijarNombreUsuario()
        {
            string cod = ServicioUsuarios.obtenerNombreUsuario(_contexto.instancia, _contexto.numEmpresa, Convert.ToInt32(mnTxtNumUsuario.CampoNumero.Text));
            if (string.IsNullOrEmpty(cod))
            {
                List<subusu> lstsu = ServicioUsuarios.obtenerListaUsuarios(_contexto.instancia, _contexto.numEmpresa);
                if (lstsu.Count == 0 || int.Parse(mnTxtNumUsuario.CampoNumero.Text) > lstsu.Max(s => s.icodsubusu))

                {
                    cambiarUsuarioSinValueChanged(0);
                    mnTxtUsuario.Text = "DESPACHO";
                }
                else
                {
                    if (int.Parse(mnTxtNumUsuario.CampoNumero.Text) > subusuActual)
                    {
                        int num = int.Parse(mnTxtNumUsuario.CampoNumero.Text);
                        num++;
                        mnTxtNumUsuario.CampoNumero.Text = num.ToString();
                    }
                    else
                    {
                        int num = int.Parse(mnTxtNumUsuario.CampoNumero.Text);
                        num--;
                        mnTxtNumUsuario.CampoNumero.Text = num.ToString();
                    }
                }
            }
            else
            {
                subusu s = ServicioUsuarios.obtenerUsuario(_contexto.instancia, _contexto.numEmpresa, cod);
                if (s != null)
                {
                    int id = s.icodsubusu;
                    // When the user is found, the selection is reduced to that single user.
                    listaUsuarios = new List<int>();
                    listaUsuarios.Add(id);
                }
                mnTxtUsuario.Text = cod;
            }
        }

        private void cambiarUsuarioSinValueChanged(int subusu)
        {
            // Lets code change the user number without starting a name lookup; negative numbers
            // are stored as 0.
            this.mnTxtNumUsuario.CampoNumero.TextChanged -= new System.EventHandler(this.upDownUsuario_ValueChanged);
            if (subusu < 0) subusu = 0;
            mnTxtNumUsuario.CampoNumero.Text = subusu.ToString();
            this.mnTxtNumUsuario.CampoNumero.TextChanged += new System.EventHandler(this.upDownUsuario_ValueChanged);
        }
        #endregion MÉTODOS PRIVADOS
    }
}
