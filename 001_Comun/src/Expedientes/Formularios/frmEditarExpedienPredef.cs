/*
 * Edits one predefined expedient type (tipoexp) in a modal dialog. The caller constructs the form
 * with a user context and a config row, then calls either AltaTipoExp or ModificarTipoExp so that
 * expedienPredef is set before the form is shown. On Load, the config flags decide which fields
 * and tabs are visible, the asunto and procedimiento pickers are hooked up, and CargarDatos copies
 * the entity into the fields and loads the selected tab; each tab loads again every time it is
 * selected. Aceptar copies the fields back and saves through ServicioExpedientes, and Cancelar
 * deletes a record that AltaTipoExp created.
 */
namespace Comun.Expedientes.Formularios
{
    using Comun.AppContext;
    using Modelo;
    using static Modelo.Configuracion.Visualizacion;
    using Modelo.Contexto;
    using Modelo.Entidades;
    using Modelo.Factorias;
    using Modelo.Gestor;
    using Modelo.Logs;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class frmEditarExpedienPredef : Controles.IxraLix.LorreVik
    {
        private Modelo.Contexto.ContextoUsu contexto;
        private config configuracion;
        private tipoexp expedienPredef;
        private tipoasun tipoAsunto;
        private procedi tipoProcedimiento;
        private Operador _operador = Comun.AppContext.AppContext.operador;
        /// <summary>
        /// Const because the designer code assigns it as the label's initial text before any entity
        /// is loaded.
        /// </summary>
        private const string CONFIG_TODOS = "Esta configuración se aplicará para todos los expedientes";
        /// <summary>
        /// Set only by AltaTipoExp; btnCancel_Click reads it to delete the record created up front.
        /// </summary>
        private bool esAlta = false;
        private bool _soloActualizarPestañas;
        #region  Propiedades



        private string instancia
        {
            get { return contexto.instancia; }
        }


        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        /// <summary>
        /// Built on each read from tipoexp1, so it needs expedienPredef to be loaded already.
        /// </summary>
        private string CONFIG_TIPOS
        {
            get { return string.Format("Esta configuración se aplicará solo para el tipo {0}", expedienPredef.tipoexp1); }
        }

        /// <summary>
        /// Indica si los campos están editables o no
        /// </summary>
        [DefaultValue(false)]
        public bool BloquearCampos
        {
            // Write-only: disables the whole properties panel, but the tab pages below stay
            // enabled.
            set
            {
                pnlPropiedades.Enabled = !value;
            }
        }


        [DefaultValue(false)]
        public bool SoloActualizarPestañas
        {
            get { return this._soloActualizarPestañas; }
            // In this mode the properties panel is hidden and only the banner describing the
            // configuration's scope is shown, so only the tabs can be edited.
            // ActualizarTipoexpediente still reads the hidden fields, which CargarDatos has
            // filled.
            set { this._soloActualizarPestañas = value; pnlTipoConfig.Visible = value; pnlPropiedades.Visible = !value; }
        }

        /// <summary>
        /// Read only in ObtenerVisibilidadPaneles during Load, so it must be set before the form is
        /// shown.
        /// </summary>
        [DefaultValue(false)]
        public bool MostrarConfigPestañas { get; set; } = false;
        #endregion

        #region Constructores

        public frmEditarExpedienPredef(ContextoUsu contexto, Modelo.Entidades.config configuracion)
        {
            // Must run first: the label overrides below write into controls that
            // InitializeComponent creates.
            this.InitializeComponent();
            this.contexto = contexto;
            this.configuracion = configuracion;
            this.Text = Comun.AppContext.AppContext.EtiquetasIni.TipExpTitulo2;
            this.campoTipoExp.lblCampo.Text = Comun.AppContext.AppContext.EtiquetasIni.TipExpTitulo2;
            this.campoDescripcion.lblCampo.Text = Comun.AppContext.AppContext.EtiquetasIni.TipExpDescripcion;
        }

        /// <summary>
        /// Needs expedienPredef, which AltaTipoExp or ModificarTipoExp sets.
        /// </summary>
        public void CargarDatos()
        {
            // Any nonzero baplicatodosexp selects the all-types message; zero names the current
            // type.
            this.lbltipoConfig.Text = this.configuracion.baplicatodosexp != 0 ? CONFIG_TODOS : CONFIG_TIPOS;
            // A null orden or contador shows as 1, for example a type that has never been
            // numbered.
            this.campoorden.Valor = this.expedienPredef.orden ?? 1;
            this.campoContador.Valor = this.expedienPredef.contador ?? 1;
            this.campoTipoExp.Valor = this.expedienPredef.tipoexp1;
            this.campoDescripcion.Valor = this.expedienPredef.descripcionexp;
            // Any nonzero pestañaDinamica checks the box; saving writes back 1 or 0 through
            // Convert.ToInt16.
            this.chkCrearPestaña.Checked = Convert.ToBoolean(this.expedienPredef.pestañaDinamica);
            if (this.configuracion.bverrefpropia == 1)
                this.campoRefExp.Valor = this.expedienPredef.refexp;
            // If the flag is on but no code is stored, tipoAsunto stays null, and saving then
            // writes null back to itipoasun.
            if (this.configuracion.bvertipoasunto == 1 && this.expedienPredef.itipoasun.HasValue)
            {
                this.tipoAsunto = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoAsunto(this.instancia, this.numEmpresa, this.expedienPredef.itipoasun.Value);
                this.CampoAsunto.Valor = this.tipoAsunto.tipoasunto;
            }
            if (this.configuracion.bverprocedimiento == 1 && this.expedienPredef.itipoprocedi.HasValue)
            {
                this.tipoProcedimiento = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoProcedimiento(this.instancia, this.numEmpresa, this.expedienPredef.itipoprocedi.Value);
                this.campoProcedimiento.Valor = this.tipoProcedimiento.procedimiento;
            }
            // The colour list is loaded only when the field is visible, but the stored colour is
            // assigned either way.
            if (this.backcolor.Visible)
                frmEditarActuacion.CargarComboColor(instancia, backcolor.CampoColor, false, true);
            backcolor.Valor = this.expedienPredef.backcolor;



            CargarTabPageSeleccionada();
        }

        /// <summary>
        /// Stores an empty type at once with the next free orden, so the tab panels have a codigo
        /// to attach their rows to. The returned codigo is what Cancelar later deletes.
        /// </summary>
        public void AltaTipoExp()
        {
            esAlta = true;
            this.expedienPredef = new tipoexp();
            this.expedienPredef.orden = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerSiguienteOrdenTipoExpediente(this.instancia, numEmpresa);
            this.expedienPredef.codigo = Modelo.Factorias.Servicios.ServicioExpedientes.crearTipoExpediente(this.instancia, numEmpresa, this.expedienPredef);
        }

        public void ModificarTipoExp(int codigo)
        {
            this.expedienPredef = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(this.instancia, numEmpresa, codigo);
        }

        #endregion
        #region Métodos Auxiliares

        /// <summary>
        /// Most flags are compared with 1, while ContExh counts as on when nonzero. pnlDown hides
        /// only when both asunto and procedimiento are off. The Reserva Online tab is hidden
        /// whatever the configuration says.
        /// </summary>
        private void ObtenerVisibilidadPaneles()
        {
            this.campoContador.Visible = this.configuracion.ContExh != 0;
            this.pnlDown.Visible = this.configuracion.bvertipoasunto == 1 || this.configuracion.bverprocedimiento == 1;
            this.CampoAsunto.Visible = this.configuracion.bvertipoasunto == 1;
            this.campoProcedimiento.Visible = this.configuracion.bverprocedimiento == 1;

            this.pgFases.PageVisible = this.configuracion.bverfaseseg == 1;
            this.tabFormacionBonificada.PageVisible = this.configuracion.bverBonificacion == 1;
            this.btnConfigPes.Visible = this.MostrarConfigPestañas;
            this.tabModalidadCobro.PageVisible = this.configuracion.bverModalidadCobroExp;
            this.campoRefExp.Visible = this.configuracion.bverrefpropia == 1;
            this.tabTareasRelacionadas.PageVisible = this.configuracion.bTareasRelacionadasExp;
            this.tabReservaOnlinePredef.PageVisible = false;
        }

        /// <summary>
        /// The handlers attach to the inner CampoTexto of each field. This runs once from Load; a
        /// second call would subscribe the handlers twice.
        /// </summary>
        private void AsignarEventosCampos()
        {
            this.CampoAsunto.CampoTexto.DoubleClick += new System.EventHandler(this.CampoAsunto_DoubleClick);
            this.CampoAsunto.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CampoAsunto_KeyPress);
            this.campoProcedimiento.CampoTexto.DoubleClick += new System.EventHandler(this.campoProcedimiento_DoubleClick);
            this.campoProcedimiento.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.campoProcedimiento_KeyPress);
        }

        /// <summary>
        /// Picks the panel by the page's Tag: "0" Fases, "1" Formación Bonificada, "2" Modalidades
        /// Cobro, "3" Tareas. The Reserva Online page has no Tag, so selecting it returns here
        /// without loading anything.
        /// </summary>
        private void CargarTabPageSeleccionada()
        {
            var selectedTabPage = mnTabControl1.SelectedTabPage;
            if (selectedTabPage == null || selectedTabPage.Tag == null)
                return;

            switch (Convert.ToInt32(selectedTabPage.Tag))
            {
                //Fases predefinidos
                case 0:
                    this.pnlPestañaFases.CargarDatos(this.instancia, this.numEmpresa, this.configuracion, this.expedienPredef.codigo);
                    break;
                //DatosGeneralesFB
                case 1:
                    this.pnlDatosGeneralesFBonificada.Inicializar(this.instancia, this.numEmpresa, this.expedienPredef.codigo);
                    break;
                case 2:
                    this.pnlModalidadesCobroExp.Inicializar(this.instancia, this.numEmpresa, this.expedienPredef.codigo);
                    break;
                case 3:
                    pnlTareasRelacionadasExp.Inicializar(this.instancia, this.numEmpresa, this.expedienPredef.codigo);
                    break;
            }
        }
        #endregion
        #region Métodos de Guardado/Actualizado



        private void ActualizarTipoexpediente()
        {
            // On failure DialogResult is reset to None. btnAceptar_Click set it to OK beforehand,
            // so this reset keeps the dialog open.
            if (string.IsNullOrEmpty(this.campoTipoExp.Text))
            {
                string text = string.Format("Es necesario especificar el nombre del {0} predefinido", Comun.AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false).ToLower());
                MessageBox.Show(text, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                // When ContExh is 0 the counter field is hidden and the stored contador is forced
                // to 1.
                this.expedienPredef.contador = this.configuracion.ContExh != 0 ? Convert.ToInt32(this.campoContador.Valor) : 1;
                // Convert.ToInt32 turns a null Valor into 0, so an empty Orden field saves orden
                // 0.
                this.expedienPredef.orden = Convert.ToInt32(this.campoorden.Valor);
                this.expedienPredef.tipoexp1 = this.campoTipoExp.CampoTexto.Text;
                this.expedienPredef.descripcionexp = this.campoDescripcion.CampoTexto.Text;
                if (this.configuracion.bverrefpropia == 1)
                    this.expedienPredef.refexp = this.campoRefExp.CampoTexto.Text;
                this.expedienPredef.pestañaDinamica = Convert.ToInt16(this.chkCrearPestaña.Checked);
                if (this.configuracion.bvertipoasunto == 1)
                    this.expedienPredef.itipoasun = this.tipoAsunto?.codigo;
                if (this.configuracion.bverprocedimiento == 1)
                    this.expedienPredef.itipoprocedi = this.tipoProcedimiento?.codproce;
                // The bonificación panel writes its values into the same entity, so they go out in
                // the single update below.
                if (this.configuracion.bverBonificacion == 1)
                    pnlDatosGeneralesFBonificada.GuardarDatos(this.expedienPredef);
                this.expedienPredef.backcolor = (int?)backcolor.Valor;
                try
                {
                    // A single update call persists both new and edited types, because AltaTipoExp
                    // has already inserted the row.
                    Modelo.Factorias.Servicios.ServicioExpedientes.actualizarTipoexp(this.instancia, this.numEmpresa, this.expedienPredef);
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                catch (Exception ex)
                {
                    LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.Error);
                    string text = string.Format("Error al crear el {0} predefinido", Comun.AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false).ToLower());
                    MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The error is logged and the dialog stays open with the user's input, so the
                    // save can be retried.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
        }

        /// <summary>
        /// textoInicial carries the key that opened the picker into its search box. Closing the
        /// picker without OK leaves the current asunto unchanged; on OK the full entity is reloaded
        /// from the chosen code.
        /// </summary>
        private void ModificarAsunto(string textoInicial = null)
        {
            using (frmAsuntosPredefinidos frmAsuntosPredefinidos = new frmAsuntosPredefinidos(instancia, numEmpresa))
            {
                frmAsuntosPredefinidos.verSeleccionar();
                if (textoInicial != null)
                    frmAsuntosPredefinidos.txtIniTecleado = textoInicial;
                if (frmAsuntosPredefinidos.ShowDialog() == DialogResult.OK)
                {
                    this.tipoAsunto = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoAsunto(this.instancia, numEmpresa, frmAsuntosPredefinidos.itipoasunto);
                    this.CampoAsunto.Valor = tipoAsunto.tipoasunto;
                }
            }
        }

        /// <summary>
        /// Same flow as ModificarAsunto, but this picker also receives the configuration, and the
        /// code it returns is codproce.
        /// </summary>
        private void ModificarProcedimiento(string textoInicial = null)
        {
            using (frmProcedimientosPredefinidos frmProcedimientosPredefinidos = new frmProcedimientosPredefinidos(instancia, numEmpresa, configuracion))
            {
                frmProcedimientosPredefinidos.verSeleccionar();
                if (textoInicial != null)
                    frmProcedimientosPredefinidos.txtIniTecleado = textoInicial;
                if (frmProcedimientosPredefinidos.ShowDialog() == DialogResult.OK)
                {
                    this.tipoProcedimiento = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoProcedimiento(this.instancia, numEmpresa, frmProcedimientosPredefinidos.codproce);
                    this.campoProcedimiento.Valor = tipoProcedimiento.procedimiento;
                }
            }
        }

        #endregion



        #region Eventos del control

        private void btnAceptar_Click(object sender, System.EventArgs e)
        {
            // Set before saving because the save resets it to None on failure; any other value
            // closes the modal form once this handler returns.
            this.DialogResult = DialogResult.OK;
            this.ActualizarTipoexpediente();
        }

        #region  Botones de campos

        private void CampoAsunto_DoubleClick(object sender, System.EventArgs e)
        {
            ModificarAsunto();
        }

        private void CampoAsunto_KeyPress(object sender, KeyPressEventArgs e)
        {

            // A printable key opens the picker seeded with that character, for example typing "c"
            // starts the search with "c". Backspace (8) clears the selection instead.
            if (!char.IsControl(e.KeyChar))
                ModificarAsunto(e.KeyChar.ToString());
            else if (e.KeyChar == 8 || e.KeyChar == '.')//backspace ó suprimir
            {
                this.tipoAsunto = null;
                this.CampoAsunto.Valor = string.Empty;
            }

        }

        private void campoProcedimiento_DoubleClick(object sender, EventArgs e)
        {
            ModificarProcedimiento();
        }

        private void campoProcedimiento_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key handling as the asunto field: a printable key opens the picker, and
            // backspace clears tipoProcedimiento so the save writes null.
            if (!char.IsControl(e.KeyChar))
                ModificarProcedimiento(e.KeyChar.ToString());
            else if (e.KeyChar == 8 || e.KeyChar == '.')//backspace ó suprimir
            {
                this.tipoProcedimiento = null;
                this.campoProcedimiento.Valor = string.Empty;
            }
        }

        #endregion
        private void frmEditarExpedienPredef_Load(object sender, EventArgs e)
        {
            // Visibility is set before CargarDatos because that method checks backcolor.Visible.
            this.ObtenerVisibilidadPaneles();
            this.AsignarEventosCampos();
            this.CargarDatos();
            // In the tabs-only mode the properties panel is hidden, so focus is not moved onto it.
            if (!SoloActualizarPestañas)
                this.ActiveControl = campoTipoExp;

        }

        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Loads the newly selected tab's panel again on every switch, which refreshes its data
            // from the service.
            CargarTabPageSeleccionada();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, and it is the form's CancelButton, so this runs
            // for both a click and Escape before the form closes. Discarding a new type removes
            // the row AltaTipoExp inserted.
            if (esAlta)
                Modelo.Factorias.Servicios.ServicioExpedientes.eliminarTipoExpediente(instancia, numEmpresa, expedienPredef.codigo);
        }


        private void btnConfigPes_Click(object sender, System.EventArgs e)
        {
            // Opens the tab visibility setup for the TipoExpNuevo module, using the first entry of
            // Item1 in that module's dictionary entry.
            var gp = new GestorPestañas(TipoGestorPestaña.Expedientes,
                                        ModulosControl.TipoExpNuevo,
                                        Modelo.Servicios.ServicioPerso.ServicioPerso.DicModuloEntidadGrupo[ModulosControl.TipoExpNuevo].Item1[0],
                                        false);
            gp.AbrirConfiguracionVisibilidad();
        }

        #endregion
    }
}
