/*
 * A WinForms user control that shows and edits a client's company data: notary deed, share
 * capital, registry entries and general-meeting officers. CargarDatos copies the entity's fields
 * into the input fields, fills the meeting-class list, applies the read-only state and, depending
 * on a configuration flag, wires the notary field to a person selector. GuardarDatos writes the
 * fields back to the entity it is given. If the share count differs from the value kept at load
 * time, it also calls ServicioDatosSociales.RecalcularPorcCapitalSocios. Both methods share the
 * stored context and that share snapshot, so CargarDatos has to run first.
 */
using Comun.Auxiliar;
using Comun.Seleccion;
using Controles;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Panel con los datos sociales generales del cliente
    /// </summary>
    public partial class pnlDatosSocialesGenerales : UserControl
    {
        /// <summary>
        /// Assigned only by CargarDatos. The accessors below read through it on every access and
        /// keep no copies, so they always reflect the context from the most recent load.
        /// </summary>
        Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Before CargarDatos sets contexto, these accessors throw. This one also requires the
        /// context to be a ContextoCom.
        /// </summary>
        private string instancia { get { return ((ContextoCom)this.contexto).instancia; } }
        /// <summary>
        /// numEmpresa and instancia travel together: both go to the combo loader in CargarDatos and
        /// to the recalculation call in GuardarDatos.
        /// </summary>
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Booleano que indica si se pueden hacer modificaciones o no
        /// </summary>
        private bool _readOnly = false;
        /// <summary>
        /// The attribute matches the field's initial value, so the designer does not write the
        /// property into InitializeComponent while it stays false.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set 
            {
                if (_readOnly != value) _readOnly = value;
                // Runs on every assignment, even when the value does not change.
                this.InhabilitarCampos();
            }
        }

        /// <summary>
        /// Holds null when the loaded client has no share count. The lifted != in GuardarDatos
        /// works like this: loaded 100 and saved 120 recalculates with 120; loaded 100 and saved
        /// 100 makes no call; loaded null and saved 0 recalculates with 0.
        /// </summary>
        private double? _accionesTemp;
        private bool recalcularPorcCapital;

        /// <summary>
        /// InitializeComponent builds every field with SoloLectura false, except mnNotario, which
        /// starts read-only.
        /// </summary>
        public pnlDatosSocialesGenerales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before GuardarDatos. It sets the context and the share snapshot that
        /// saving depends on.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, clientes cliente)
        {
            // Stored first because the combo loader call and the configuration check later in this
            // method read the context through the accessors.
            this.contexto = contexto;
            // Each field gets the raw entity value. The Tipo set on each field in
            // InitializeComponent (Texto, Fecha, Decimal or Combo) lines up with the cast
            // GuardarDatos uses to read it back.
            mnNotario.Valor = cliente.notario;
            mnDomSocial.Valor = cliente.sociedad;
            mnFechaConst.Valor = cliente.fechaconsti;
            mnNumProto.Valor = cliente.numproto;
            mnCNAE.Valor = cliente.CNAE;
            mnObjSoc.Valor = cliente.objetosocial;
            mnCapSoc.Valor = cliente.capital;
            mnAccPart.Valor = cliente.acciones;
            // Snapshot of the share count as loaded. GuardarDatos compares against it to decide
            // whether shareholders' capital percentages must be recalculated.
            _accionesTemp = cliente.acciones;
            mnValorAccPart.Valor = cliente.valoracc;
            mnOrgAdmin.Valor = cliente.formaorgadm;
            mnFechaOrgAdmin.Valor = cliente.fechaorgadm;
            mnFechaCadCargo.Valor = cliente.fechacaducidadNET;
            mnfechaCapSocial.Valor = cliente.fechaCapSocial;
            mnInscripcion.Valor = cliente.socinscripcion;
            mnHoja.Valor = cliente.sochoja;
            mnTomo.Valor = cliente.soctomo;   
            mnFolio.Valor = cliente.socfolio;
            mnArchivo.Valor = cliente.socarchivo;
            mnRegistro.Valor = cliente.socregistro;
            mnDiario.Valor = cliente.diario;
            mnAsiento.Valor = cliente.asiento;
            mnPresidente.Valor = cliente.presidente;
            mnSecretario.Valor = cliente.secretario;

            // The combo list is filled before its Valor is assigned below.
            MNComboBoxEditable.crearComboBoxEditable(instancia, numEmpresa, mnComboClaseJunta, "clientesext", "clasejunta", null,
                TipoComboEditable.ComboValores);
            mnComboClaseJunta.Valor = cliente.clasejunta;
            // This matters when ReadOnly was set before CargarDatos: it locks every field once the
            // values are in place. When ReadOnly is false it leaves the designer states untouched.
            this.InhabilitarCampos();

            // With this setting at 1, the notary is chosen through the selector dialog and the
            // field keeps the read-only state set in the designer. Otherwise it follows the panel's
            // read-only state and no selector events are attached.
            if (configuracion.bverficper2==1) this.CargarEventos();
            else mnNotario.SoloLectura = ReadOnly;
        }

        /// <summary>
        /// The casts assume each control returns string, double? or DateTime? as its field type.
        /// Any other value type throws InvalidCastException.
        /// </summary>
        public void GuardarDatos(clientes cliente)
        {
            // Only the given entity is modified here; nothing in this method stores cliente
            // itself, and the only service call is the recalculation below.
            cliente.notario = (string)mnNotario.Valor;
            cliente.sociedad = (string)mnDomSocial.Valor;
            cliente.numproto = (string)mnNumProto.Valor;
            cliente.objetosocial = (string)mnObjSoc.Valor;
            cliente.capital = (double?)mnCapSoc.Valor;
            // This is the value compared with _accionesTemp at the end of the method and passed to
            // the recalculation.
            cliente.acciones = (double?)mnAccPart.Valor;
            cliente.valoracc = (double?)mnValorAccPart.Valor;
            cliente.formaorgadm = (string)mnOrgAdmin.Valor;
            cliente.socinscripcion = (string)mnInscripcion.Valor;
            cliente.sochoja = (string)mnHoja.Valor;
            cliente.soctomo = (string)mnTomo.Valor;
            cliente.socfolio = (string)mnFolio.Valor;
            cliente.socarchivo = (string)mnArchivo.Valor;
            cliente.socregistro = (string)mnRegistro.Valor;
            cliente.diario = (string)mnDiario.Valor;
            cliente.asiento = (string)mnAsiento.Valor;
            cliente.presidente = (string)mnPresidente.Valor;
            cliente.secretario = (string)mnSecretario.Valor;
            cliente.clasejunta = (string)mnComboClaseJunta.Valor;

            cliente.fechacaducidadNET = (DateTime?)mnFechaCadCargo.Valor;
            cliente.fechaCapSocial = (DateTime?)mnfechaCapSocial.Valor;
            cliente.CNAE = (string)mnCNAE.Valor;
            cliente.fechaorgadm = (DateTime?)mnFechaOrgAdmin.Valor;
            cliente.fechaconsti = (DateTime?)mnFechaConst.Valor;

            // Recalculation runs only when the share count differs from the snapshot taken in
            // CargarDatos. A change between null and a number also counts as different. The
            // snapshot is not refreshed here, so a second save without reloading recalculates
            // again. This check must stay after cliente.acciones is assigned above.
            if (cliente.acciones != _accionesTemp) ServicioDatosSociales.RecalcularPorcCapitalSocios(instancia, this.numEmpresa, cliente.icodcli, cliente.acciones);
        }

        #region Métodos
        /// <summary>
        /// Método para inhabilitar todos los campos si se está en modo ReadOnly
        /// </summary>
        private void InhabilitarCampos()
        {
            // This only switches fields to read-only. Setting ReadOnly back to false leaves the
            // fields as they are.
            if (!ReadOnly) return;

            // Chained assignment: every field gets ReadOnly, which can only be true at this point
            // because of the early return. mnNotario is on the list, so read-only mode also locks
            // the notary when the selector setting is on.
            this.mnNotario.SoloLectura =
            this.mnDomSocial.SoloLectura =
            this.mnFechaConst.SoloLectura =
            this.mnNumProto.SoloLectura =
            this.mnObjSoc.SoloLectura =
            this.mnCapSoc.SoloLectura =
            this.mnAccPart.SoloLectura =
            this.mnValorAccPart.SoloLectura =
            this.mnOrgAdmin.SoloLectura =
            this.mnFechaOrgAdmin.SoloLectura =
            this.mnFechaCadCargo.SoloLectura =
            this.mnCNAE.SoloLectura =
            this.mnInscripcion.SoloLectura =
            this.mnHoja.SoloLectura =
            this.mnTomo.SoloLectura =
            this.mnFolio.SoloLectura =
            this.mnArchivo.SoloLectura =
            this.mnRegistro.SoloLectura =
            this.mnDiario.SoloLectura =
            this.mnAsiento.SoloLectura =
            this.mnPresidente.SoloLectura =
            this.mnSecretario.SoloLectura =
            this.mnComboClaseJunta.SoloLectura =
            this.mnfechaCapSocial.SoloLectura = ReadOnly;
        }

        /// <summary>
        /// CargarDatos calls this only when the selector setting is 1. The handlers attach to
        /// mnNotario's inner CampoTexto, while the field itself keeps the read-only state from the
        /// designer.
        /// </summary>
        private void CargarEventos()
        {
            // In read-only mode the notary selector is not wired up.
            if (ReadOnly) return;

            // Handlers are removed before being added so that calling CargarDatos again does not
            // attach them twice. Removing a handler that was never attached does nothing.
            this.mnNotario.CampoTexto.DoubleClick -= mnNotario_DoubleClick;
            this.mnNotario.CampoTexto.KeyPress -= mnNotario_KeyPress;

            this.mnNotario.CampoTexto.DoubleClick += mnNotario_DoubleClick;
            this.mnNotario.CampoTexto.KeyPress += mnNotario_KeyPress;
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Opens the same selector as the KeyPress handler, with the same arguments but no initial
        /// text. The using block disposes the dialog once ShowDialog returns.
        /// </summary>
        private void mnNotario_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarPersoX f = new frmSeleccionarPersoX(contexto, TipoPersoX.Perso2, -1, -1, true))
            {
                // Cancelling the dialog keeps the current notary.
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // Only the returned f.persona text is kept, and it reaches cliente.notario on
                    // the next GuardarDatos.
                    this.mnNotario.Valor = f.persona;
                }
            }
        }
        /// <summary>
        /// Any printable key opens the selector with the typed character as the initial search
        /// text. Control keys such as Backspace do not open it.
        /// </summary>
        private void mnNotario_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar))
            {
                using (frmSeleccionarPersoX f = new frmSeleccionarPersoX(contexto, TipoPersoX.Perso2, -1, -1, true))
                {
                    // Set before ShowDialog so the dialog opens with that character already
                    // entered. For example, typing "g" opens it with "g" as the search text.
                    f.txtIniTecleado = e.KeyChar.ToString();
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        this.mnNotario.Valor = f.persona;
                    }
                }
            }
        }

        #endregion

        #region Components

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so it stays null and only base.Dispose
            // runs. That base call disposes the child controls added in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblJuntaGeneral = new Controles.LabelMN();
            this.mnPanelJuntaGeneral = new Controles.IxraLix.MNPanel();
            this.mnPresidente = new Controles.MNCampo();
            this.mnSecretario = new Controles.MNCampo();
            this.lblGenerales = new Controles.LabelMN();
            this.lblRegistrales = new Controles.LabelMN();
            this.DatosRegistrales = new Controles.IxraLix.MNPanel();
            this.mnInscripcion = new Controles.MNCampo();
            this.mnHoja = new Controles.MNCampo();
            this.mnFolio = new Controles.MNCampo();
            this.mnTomo = new Controles.MNCampo();
            this.mnAsiento = new Controles.MNCampo();
            this.mnArchivo = new Controles.MNCampo();
            this.mnDiario = new Controles.MNCampo();
            this.mnRegistro = new Controles.MNCampo();
            this.DatosGenerales = new Controles.IxraLix.MNPanel();
            this.mnfechaCapSocial = new Controles.MNCampo();
            this.mnObjSoc = new Controles.MNCampo();
            this.mnCNAE = new Controles.MNCampo();
            this.mnDomSocial = new Controles.MNCampo();
            this.mnFechaOrgAdmin = new Controles.MNCampo();
            this.mnFechaCadCargo = new Controles.MNCampo();
            this.mnCapSoc = new Controles.MNCampo();
            this.mnAccPart = new Controles.MNCampo();
            this.mnOrgAdmin = new Controles.MNCampo();
            this.mnFechaConst = new Controles.MNCampo();
            this.mnNumProto = new Controles.MNCampo();
            this.mnNotario = new Controles.MNCampo();
            this.mnValorAccPart = new Controles.MNCampo();
            this.mnComboClaseJunta = new Controles.MNCampo();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.mnPanelJuntaGeneral.SuspendLayout();
            this.DatosRegistrales.SuspendLayout();
            this.DatosGenerales.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(906, 571);
            this.panel4.TabIndex = 0;
            this.panel4.TabStop = true;
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.Controls.Add(this.lblJuntaGeneral);
            this.panel5.Controls.Add(this.mnPanelJuntaGeneral);
            this.panel5.Controls.Add(this.lblGenerales);
            this.panel5.Controls.Add(this.panel3);
            this.panel5.Controls.Add(this.DatosGenerales);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(903, 568);
            this.panel5.TabIndex = 1;
            this.panel5.TabStop = true;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.lblRegistrales);
            this.panel3.Controls.Add(this.DatosRegistrales);
            this.panel3.Location = new System.Drawing.Point(0, 330);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(900, 145);
            this.panel3.TabIndex = 2;
            this.panel3.TabStop = true;
            // 
            // lblJuntaGeneral
            // 
            this.lblJuntaGeneral.campoTipoFicherocli = null;
            this.lblJuntaGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJuntaGeneral.ForeColor = System.Drawing.Color.Black;
            this.lblJuntaGeneral.LlaveEtiexcel = null;
            this.lblJuntaGeneral.LlaveIni = null;
            this.lblJuntaGeneral.Location = new System.Drawing.Point(3, 478);
            this.lblJuntaGeneral.Name = "lblJuntaGeneral";
            this.lblJuntaGeneral.SeccionIni = null;
            this.lblJuntaGeneral.Size = new System.Drawing.Size(109, 13);
            this.lblJuntaGeneral.TabIndex = 25;
            this.lblJuntaGeneral.TablaEtiexcel = null;
            this.lblJuntaGeneral.Text = "Junta General";
            // 
            // mnPanelJuntaGeneral
            // 
            this.mnPanelJuntaGeneral.BorderColor = System.Drawing.Color.LightGray;
            this.mnPanelJuntaGeneral.Controls.Add(this.mnComboClaseJunta);
            this.mnPanelJuntaGeneral.Controls.Add(this.mnPresidente);
            this.mnPanelJuntaGeneral.Controls.Add(this.mnSecretario);
            this.mnPanelJuntaGeneral.Location = new System.Drawing.Point(6, 503);
            this.mnPanelJuntaGeneral.Name = "mnPanelJuntaGeneral";
            this.mnPanelJuntaGeneral.Size = new System.Drawing.Size(888, 57);
            this.mnPanelJuntaGeneral.TabIndex = 24;
            this.mnPanelJuntaGeneral.TabStop = true;
            // 
            // mnPresidente
            // 
            this.mnPresidente.AutoHideBorder = false;
            this.mnPresidente.BackColor = System.Drawing.SystemColors.Window;
            this.mnPresidente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPresidente.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnPresidente.Etiqueta = "Presidente";
            this.mnPresidente.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnPresidente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPresidente.Location = new System.Drawing.Point(3, 3);
            this.mnPresidente.MaxLength = 100;
            this.mnPresidente.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPresidente.Name = "mnPresidente";
            this.mnPresidente.Size = new System.Drawing.Size(213, 46);
            this.mnPresidente.SoloLectura = false;
            this.mnPresidente.TabIndex = 13;
            this.mnPresidente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPresidente.Valor = "";
            // 
            // mnSecretario
            // 
            this.mnSecretario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnSecretario.AutoHideBorder = false;
            this.mnSecretario.BackColor = System.Drawing.SystemColors.Window;
            this.mnSecretario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnSecretario.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnSecretario.Etiqueta = "Secretario";
            this.mnSecretario.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnSecretario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSecretario.Location = new System.Drawing.Point(222, 3);
            this.mnSecretario.MaxLength = 10;
            this.mnSecretario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnSecretario.Name = "mnSecretario";
            this.mnSecretario.Size = new System.Drawing.Size(215, 46);
            this.mnSecretario.SoloLectura = false;
            this.mnSecretario.TabIndex = 14;
            this.mnSecretario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnSecretario.Valor = "";
            // 
            // lblGenerales
            // 
            this.lblGenerales.campoTipoFicherocli = null;
            this.lblGenerales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerales.ForeColor = System.Drawing.Color.Black;
            this.lblGenerales.LlaveEtiexcel = null;
            this.lblGenerales.LlaveIni = null;
            this.lblGenerales.Location = new System.Drawing.Point(3, 6);
            this.lblGenerales.Name = "lblGenerales";
            this.lblGenerales.SeccionIni = null;
            this.lblGenerales.Size = new System.Drawing.Size(99, 13);
            this.lblGenerales.TabIndex = 23;
            this.lblGenerales.TablaEtiexcel = null;
            this.lblGenerales.Text = "Datos generales";
            // 
            // lblRegistrales
            // 
            this.lblRegistrales.campoTipoFicherocli = null;
            this.lblRegistrales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistrales.ForeColor = System.Drawing.Color.Black;
            this.lblRegistrales.LlaveEtiexcel = null;
            this.lblRegistrales.LlaveIni = null;
            this.lblRegistrales.Location = new System.Drawing.Point(3, 3);
            this.lblRegistrales.Name = "lblRegistrales";
            this.lblRegistrales.SeccionIni = null;
            this.lblRegistrales.Size = new System.Drawing.Size(109, 13);
            this.lblRegistrales.TabIndex = 22;
            this.lblRegistrales.TablaEtiexcel = null;
            this.lblRegistrales.Text = "Datos registrales";
            // 
            // DatosRegistrales
            // 
            this.DatosRegistrales.BorderColor = System.Drawing.Color.LightGray;
            this.DatosRegistrales.Controls.Add(this.mnInscripcion);
            this.DatosRegistrales.Controls.Add(this.mnHoja);
            this.DatosRegistrales.Controls.Add(this.mnFolio);
            this.DatosRegistrales.Controls.Add(this.mnTomo);
            this.DatosRegistrales.Controls.Add(this.mnAsiento);
            this.DatosRegistrales.Controls.Add(this.mnArchivo);
            this.DatosRegistrales.Controls.Add(this.mnDiario);
            this.DatosRegistrales.Controls.Add(this.mnRegistro);
            this.DatosRegistrales.Location = new System.Drawing.Point(6, 23);
            this.DatosRegistrales.Name = "DatosRegistrales";
            this.DatosRegistrales.Size = new System.Drawing.Size(888, 109);
            this.DatosRegistrales.TabIndex = 1;
            this.DatosRegistrales.TabStop = true;
            // 
            // mnInscripcion
            // 
            this.mnInscripcion.AutoHideBorder = false;
            this.mnInscripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnInscripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnInscripcion.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnInscripcion.Etiqueta = "Inscripción";
            this.mnInscripcion.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnInscripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnInscripcion.Location = new System.Drawing.Point(3, 3);
            this.mnInscripcion.MaxLength = 100;
            this.mnInscripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnInscripcion.Name = "mnInscripcion";
            this.mnInscripcion.Size = new System.Drawing.Size(213, 46);
            this.mnInscripcion.SoloLectura = false;
            this.mnInscripcion.TabIndex = 13;
            this.mnInscripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnInscripcion.Valor = "";
            // 
            // mnHoja
            // 
            this.mnHoja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnHoja.AutoHideBorder = false;
            this.mnHoja.BackColor = System.Drawing.SystemColors.Window;
            this.mnHoja.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnHoja.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnHoja.Etiqueta = "Hoja";
            this.mnHoja.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnHoja.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHoja.Location = new System.Drawing.Point(222, 3);
            this.mnHoja.MaxLength = 10;
            this.mnHoja.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHoja.Name = "mnHoja";
            this.mnHoja.Size = new System.Drawing.Size(215, 46);
            this.mnHoja.SoloLectura = false;
            this.mnHoja.TabIndex = 14;
            this.mnHoja.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnHoja.Valor = "";
            // 
            // mnFolio
            // 
            this.mnFolio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFolio.AutoHideBorder = false;
            this.mnFolio.BackColor = System.Drawing.SystemColors.Window;
            this.mnFolio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFolio.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnFolio.Etiqueta = "Folio";
            this.mnFolio.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnFolio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFolio.Location = new System.Drawing.Point(443, 3);
            this.mnFolio.MaxLength = 10;
            this.mnFolio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFolio.Name = "mnFolio";
            this.mnFolio.Size = new System.Drawing.Size(215, 46);
            this.mnFolio.SoloLectura = false;
            this.mnFolio.TabIndex = 15;
            this.mnFolio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnFolio.Valor = "";
            // 
            // mnTomo
            // 
            this.mnTomo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTomo.AutoHideBorder = false;
            this.mnTomo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTomo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTomo.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnTomo.Etiqueta = "Tomo";
            this.mnTomo.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnTomo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTomo.Location = new System.Drawing.Point(664, 3);
            this.mnTomo.MaxLength = 10;
            this.mnTomo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTomo.Name = "mnTomo";
            this.mnTomo.Size = new System.Drawing.Size(215, 46);
            this.mnTomo.SoloLectura = false;
            this.mnTomo.TabIndex = 16;
            this.mnTomo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTomo.Valor = "";
            // 
            // mnAsiento
            // 
            this.mnAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnAsiento.AutoHideBorder = false;
            this.mnAsiento.BackColor = System.Drawing.SystemColors.Window;
            this.mnAsiento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAsiento.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnAsiento.Etiqueta = "Asiento";
            this.mnAsiento.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnAsiento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAsiento.Location = new System.Drawing.Point(664, 55);
            this.mnAsiento.MaxLength = 50;
            this.mnAsiento.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAsiento.Name = "mnAsiento";
            this.mnAsiento.Size = new System.Drawing.Size(215, 46);
            this.mnAsiento.SoloLectura = false;
            this.mnAsiento.TabIndex = 20;
            this.mnAsiento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnAsiento.Valor = "";
            // 
            // mnArchivo
            // 
            this.mnArchivo.AutoHideBorder = false;
            this.mnArchivo.BackColor = System.Drawing.SystemColors.Window;
            this.mnArchivo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnArchivo.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnArchivo.Etiqueta = "Archivo";
            this.mnArchivo.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnArchivo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnArchivo.Location = new System.Drawing.Point(3, 55);
            this.mnArchivo.MaxLength = 100;
            this.mnArchivo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnArchivo.Name = "mnArchivo";
            this.mnArchivo.Size = new System.Drawing.Size(213, 46);
            this.mnArchivo.SoloLectura = false;
            this.mnArchivo.TabIndex = 17;
            this.mnArchivo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnArchivo.Valor = "";
            // 
            // mnDiario
            // 
            this.mnDiario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDiario.AutoHideBorder = false;
            this.mnDiario.BackColor = System.Drawing.SystemColors.Window;
            this.mnDiario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDiario.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnDiario.Etiqueta = "Diario";
            this.mnDiario.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Alto;
            this.mnDiario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDiario.Location = new System.Drawing.Point(443, 55);
            this.mnDiario.MaxLength = 0;
            this.mnDiario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDiario.Name = "mnDiario";
            this.mnDiario.Size = new System.Drawing.Size(215, 46);
            this.mnDiario.SoloLectura = false;
            this.mnDiario.TabIndex = 19;
            this.mnDiario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDiario.Valor = "";
            // 
            // mnRegistro
            // 
            this.mnRegistro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnRegistro.AutoHideBorder = false;
            this.mnRegistro.BackColor = System.Drawing.SystemColors.Window;
            this.mnRegistro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnRegistro.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnRegistro.Etiqueta = "Registro";
            this.mnRegistro.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Muyalto;
            this.mnRegistro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRegistro.Location = new System.Drawing.Point(222, 55);
            this.mnRegistro.MaxLength = 0;
            this.mnRegistro.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnRegistro.Name = "mnRegistro";
            this.mnRegistro.Size = new System.Drawing.Size(215, 46);
            this.mnRegistro.SoloLectura = false;
            this.mnRegistro.TabIndex = 18;
            this.mnRegistro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnRegistro.Valor = "";
            // 
            // DatosGenerales
            // 
            this.DatosGenerales.BorderColor = System.Drawing.Color.LightGray;
            this.DatosGenerales.Controls.Add(this.mnfechaCapSocial);
            this.DatosGenerales.Controls.Add(this.mnObjSoc);
            this.DatosGenerales.Controls.Add(this.mnCNAE);
            this.DatosGenerales.Controls.Add(this.mnDomSocial);
            this.DatosGenerales.Controls.Add(this.mnFechaOrgAdmin);
            this.DatosGenerales.Controls.Add(this.mnFechaCadCargo);
            this.DatosGenerales.Controls.Add(this.mnCapSoc);
            this.DatosGenerales.Controls.Add(this.mnAccPart);
            this.DatosGenerales.Controls.Add(this.mnOrgAdmin);
            this.DatosGenerales.Controls.Add(this.mnFechaConst);
            this.DatosGenerales.Controls.Add(this.mnNumProto);
            this.DatosGenerales.Controls.Add(this.mnNotario);
            this.DatosGenerales.Controls.Add(this.mnValorAccPart);
            this.DatosGenerales.Location = new System.Drawing.Point(6, 28);
            this.DatosGenerales.Name = "DatosGenerales";
            this.DatosGenerales.Size = new System.Drawing.Size(888, 296);
            this.DatosGenerales.TabIndex = 1;
            this.DatosGenerales.TabStop = true;
            // 
            // mnfechaCapSocial
            // 
            this.mnfechaCapSocial.AutoHideBorder = false;
            this.mnfechaCapSocial.BackColor = System.Drawing.SystemColors.Window;
            this.mnfechaCapSocial.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnfechaCapSocial.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnfechaCapSocial.Etiqueta = "Fecha Actualización Capital Social";
            this.mnfechaCapSocial.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnfechaCapSocial.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnfechaCapSocial.Location = new System.Drawing.Point(224, 55);
            this.mnfechaCapSocial.MaxLength = 0;
            this.mnfechaCapSocial.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnfechaCapSocial.Name = "mnfechaCapSocial";
            this.mnfechaCapSocial.Size = new System.Drawing.Size(213, 46);
            this.mnfechaCapSocial.SoloLectura = false;
            this.mnfechaCapSocial.TabIndex = 13;
            this.mnfechaCapSocial.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnfechaCapSocial.Valor = null;
            // 
            // mnObjSoc
            // 
            this.mnObjSoc.AutoHideBorder = false;
            this.mnObjSoc.BackColor = System.Drawing.SystemColors.Window;
            this.mnObjSoc.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnObjSoc.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnObjSoc.Etiqueta = "Objeto Social";
            this.mnObjSoc.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnObjSoc.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnObjSoc.Location = new System.Drawing.Point(3, 159);
            this.mnObjSoc.MaxLength = 4000;
            this.mnObjSoc.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnObjSoc.Name = "mnObjSoc";
            this.mnObjSoc.Size = new System.Drawing.Size(876, 135);
            this.mnObjSoc.SoloLectura = false;
            this.mnObjSoc.TabIndex = 12;
            this.mnObjSoc.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextosLargo;
            this.mnObjSoc.Valor = "";
            // 
            // mnCNAE
            // 
            this.mnCNAE.AutoHideBorder = false;
            this.mnCNAE.BackColor = System.Drawing.SystemColors.Window;
            this.mnCNAE.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCNAE.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnCNAE.Etiqueta = "CNAE 2009";
            this.mnCNAE.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnCNAE.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCNAE.Location = new System.Drawing.Point(3, 107);
            this.mnCNAE.MaxLength = 100;
            this.mnCNAE.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCNAE.Name = "mnCNAE";
            this.mnCNAE.Size = new System.Drawing.Size(213, 46);
            this.mnCNAE.SoloLectura = false;
            this.mnCNAE.TabIndex = 5;
            this.mnCNAE.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCNAE.Valor = "";
            // 
            // mnDomSocial
            // 
            this.mnDomSocial.AutoHideBorder = false;
            this.mnDomSocial.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnDomSocial.BackColor = System.Drawing.SystemColors.Window;
            this.mnDomSocial.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDomSocial.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnDomSocial.Etiqueta = "Denominación Social";
            this.mnDomSocial.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnDomSocial.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDomSocial.Location = new System.Drawing.Point(222, 3);
            this.mnDomSocial.MaxLength = 70;
            this.mnDomSocial.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDomSocial.Name = "mnDomSocial";
            this.mnDomSocial.Size = new System.Drawing.Size(215, 46);
            this.mnDomSocial.SoloLectura = false;
            this.mnDomSocial.TabIndex = 2;
            this.mnDomSocial.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDomSocial.Valor = "";
            // 
            // mnFechaOrgAdmin
            // 
            this.mnFechaOrgAdmin.AutoHideBorder = false;
            this.mnFechaOrgAdmin.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaOrgAdmin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaOrgAdmin.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnFechaOrgAdmin.Etiqueta = "Fecha del Órgano de Administración";
            this.mnFechaOrgAdmin.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnFechaOrgAdmin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaOrgAdmin.Location = new System.Drawing.Point(443, 107);
            this.mnFechaOrgAdmin.MaxLength = 0;
            this.mnFechaOrgAdmin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaOrgAdmin.Name = "mnFechaOrgAdmin";
            this.mnFechaOrgAdmin.Size = new System.Drawing.Size(215, 46);
            this.mnFechaOrgAdmin.SoloLectura = false;
            this.mnFechaOrgAdmin.TabIndex = 10;
            this.mnFechaOrgAdmin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaOrgAdmin.Valor = null;
            // 
            // mnFechaCadCargo
            // 
            this.mnFechaCadCargo.AutoHideBorder = false;
            this.mnFechaCadCargo.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaCadCargo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaCadCargo.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnFechaCadCargo.Etiqueta = "Fecha Caducidad Cargo";
            this.mnFechaCadCargo.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnFechaCadCargo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaCadCargo.Location = new System.Drawing.Point(664, 107);
            this.mnFechaCadCargo.MaxLength = 20;
            this.mnFechaCadCargo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaCadCargo.Name = "mnFechaCadCargo";
            this.mnFechaCadCargo.Size = new System.Drawing.Size(215, 46);
            this.mnFechaCadCargo.SoloLectura = false;
            this.mnFechaCadCargo.TabIndex = 11;
            this.mnFechaCadCargo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaCadCargo.Valor = null;
            // 
            // mnCapSoc
            // 
            this.mnCapSoc.AutoHideBorder = false;
            this.mnCapSoc.BackColor = System.Drawing.SystemColors.Window;
            this.mnCapSoc.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCapSoc.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnCapSoc.Etiqueta = "Capital Social";
            this.mnCapSoc.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnCapSoc.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCapSoc.Location = new System.Drawing.Point(3, 55);
            this.mnCapSoc.MaxLength = 0;
            this.mnCapSoc.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCapSoc.Name = "mnCapSoc";
            this.mnCapSoc.Size = new System.Drawing.Size(213, 46);
            this.mnCapSoc.SoloLectura = false;
            this.mnCapSoc.TabIndex = 6;
            this.mnCapSoc.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnCapSoc.Valor = null;
            // 
            // mnAccPart
            // 
            this.mnAccPart.AutoHideBorder = false;
            this.mnAccPart.BackColor = System.Drawing.SystemColors.Window;
            this.mnAccPart.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAccPart.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnAccPart.Etiqueta = "Nº Acciones/Participaciones";
            this.mnAccPart.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnAccPart.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAccPart.Location = new System.Drawing.Point(443, 55);
            this.mnAccPart.MaxLength = 0;
            this.mnAccPart.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAccPart.Name = "mnAccPart";
            this.mnAccPart.Size = new System.Drawing.Size(215, 46);
            this.mnAccPart.SoloLectura = false;
            this.mnAccPart.TabIndex = 7;
            this.mnAccPart.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnAccPart.Valor = null;
            // 
            // mnOrgAdmin
            // 
            this.mnOrgAdmin.AutoHideBorder = false;
            this.mnOrgAdmin.BackColor = System.Drawing.SystemColors.Window;
            this.mnOrgAdmin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnOrgAdmin.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnOrgAdmin.Etiqueta = "Forma del Órgano de Administrción";
            this.mnOrgAdmin.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnOrgAdmin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnOrgAdmin.Location = new System.Drawing.Point(222, 107);
            this.mnOrgAdmin.MaxLength = 70;
            this.mnOrgAdmin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnOrgAdmin.Name = "mnOrgAdmin";
            this.mnOrgAdmin.Size = new System.Drawing.Size(215, 46);
            this.mnOrgAdmin.SoloLectura = false;
            this.mnOrgAdmin.TabIndex = 9;
            this.mnOrgAdmin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnOrgAdmin.Valor = "";
            // 
            // mnFechaConst
            // 
            this.mnFechaConst.AutoHideBorder = false;
            this.mnFechaConst.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaConst.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaConst.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnFechaConst.Etiqueta = "Fecha Constitución";
            this.mnFechaConst.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnFechaConst.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaConst.Location = new System.Drawing.Point(443, 3);
            this.mnFechaConst.MaxLength = 0;
            this.mnFechaConst.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaConst.Name = "mnFechaConst";
            this.mnFechaConst.Size = new System.Drawing.Size(215, 46);
            this.mnFechaConst.SoloLectura = false;
            this.mnFechaConst.TabIndex = 3;
            this.mnFechaConst.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaConst.Valor = null;
            // 
            // mnNumProto
            // 
            this.mnNumProto.AutoHideBorder = false;
            this.mnNumProto.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumProto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumProto.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnNumProto.Etiqueta = "Num. de Protocolo";
            this.mnNumProto.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnNumProto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumProto.Location = new System.Drawing.Point(664, 3);
            this.mnNumProto.MaxLength = 50;
            this.mnNumProto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumProto.Name = "mnNumProto";
            this.mnNumProto.Size = new System.Drawing.Size(215, 46);
            this.mnNumProto.SoloLectura = false;
            this.mnNumProto.TabIndex = 4;
            this.mnNumProto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNumProto.Valor = "";
            // 
            // mnNotario
            // 
            this.mnNotario.AutoHideBorder = false;
            this.mnNotario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnNotario.BackColor = System.Drawing.SystemColors.Window;
            this.mnNotario.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNotario.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnNotario.Etiqueta = "Notario";
            this.mnNotario.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnNotario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNotario.Location = new System.Drawing.Point(3, 3);
            this.mnNotario.MaxLength = 100;
            this.mnNotario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNotario.Name = "mnNotario";
            this.mnNotario.Size = new System.Drawing.Size(213, 46);
            this.mnNotario.SoloLectura = true;
            this.mnNotario.TabIndex = 1;
            this.mnNotario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNotario.Valor = "";
            // 
            // mnValorAccPart
            // 
            this.mnValorAccPart.AutoHideBorder = false;
            this.mnValorAccPart.BackColor = System.Drawing.SystemColors.Window;
            this.mnValorAccPart.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnValorAccPart.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnValorAccPart.Etiqueta = "Valor Acciones/Participaciones";
            this.mnValorAccPart.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnValorAccPart.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorAccPart.Location = new System.Drawing.Point(664, 55);
            this.mnValorAccPart.MaxLength = 0;
            this.mnValorAccPart.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnValorAccPart.Name = "mnValorAccPart";
            this.mnValorAccPart.Size = new System.Drawing.Size(215, 46);
            this.mnValorAccPart.SoloLectura = false;
            this.mnValorAccPart.TabIndex = 8;
            this.mnValorAccPart.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnValorAccPart.Valor = null;
            // 
            // mnComboClaseJunta
            // 
            this.mnComboClaseJunta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnComboClaseJunta.AutoHideBorder = false;
            this.mnComboClaseJunta.BackColor = System.Drawing.SystemColors.Window;
            this.mnComboClaseJunta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnComboClaseJunta.ColumnasQueOcupa = Modelo.Configuracion.Visualizacion.TamColum.Todas;
            this.mnComboClaseJunta.Etiqueta = "Clase Junta";
            this.mnComboClaseJunta.FilasQueOcupa = Modelo.Configuracion.Visualizacion.TamFila.Normal;
            this.mnComboClaseJunta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnComboClaseJunta.Location = new System.Drawing.Point(443, 3);
            this.mnComboClaseJunta.MaxLength = 10;
            this.mnComboClaseJunta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnComboClaseJunta.Name = "mnComboClaseJunta";
            this.mnComboClaseJunta.Size = new System.Drawing.Size(215, 46);
            this.mnComboClaseJunta.SoloLectura = false;
            this.mnComboClaseJunta.TabIndex = 34;
            this.mnComboClaseJunta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnComboClaseJunta.Valor = "";
            // 
            // pnlDatosSocialesGenerales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel4);
            this.Name = "pnlDatosSocialesGenerales";
            this.Size = new System.Drawing.Size(900, 568);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.mnPanelJuntaGeneral.ResumeLayout(false);
            this.DatosRegistrales.ResumeLayout(false);
            this.DatosGenerales.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region variablesWF
        /// <summary>
        /// Every MNCampo below is created in InitializeComponent, read or written by CargarDatos
        /// and GuardarDatos, and locked by InhabilitarCampos.
        /// </summary>
        private MNCampo mnHoja;
        private MNCampo mnInscripcion;
        private MNCampo mnFolio;
        private MNCampo mnTomo;
        private MNCampo mnAsiento;
        private MNCampo mnDiario;
        private MNCampo mnArchivo;
        private MNCampo mnRegistro;
        private LabelMN lblRegistrales;
        private Controles.IxraLix.MNPanel DatosRegistrales;
        private LabelMN lblGenerales;
        private Controles.IxraLix.MNPanel DatosGenerales;
        private MNCampo mnObjSoc;
        private MNCampo mnCNAE;
        private MNCampo mnDomSocial;
        private MNCampo mnFechaOrgAdmin;
        private MNCampo mnFechaCadCargo;
        private MNCampo mnCapSoc;
        /// <summary>
        /// Of all the fields, only this one's value decides whether saving triggers the capital
        /// recalculation.
        /// </summary>
        private MNCampo mnAccPart;
        private MNCampo mnOrgAdmin;
        private MNCampo mnFechaConst;
        private MNCampo mnNumProto;
        /// <summary>
        /// Read-only from the designer. Its value changes only through CargarDatos or the selector
        /// handlers, unless the selector setting is off and ReadOnly is false.
        /// </summary>
        private MNCampo mnNotario;
        private MNCampo mnValorAccPart;
        private Panel panel4;
        private Panel panel3;
        private Panel panel5;
        private MNCampo mnfechaCapSocial;
        private LabelMN lblJuntaGeneral;
        private Controles.IxraLix.MNPanel mnPanelJuntaGeneral;
        private MNCampo mnPresidente;
        private MNCampo mnSecretario;
        /// <summary>
        /// Its items come from crearComboBoxEditable during CargarDatos, not from the designer, so
        /// Valor is assigned only after that call.
        /// </summary>
        private MNCampo mnComboClaseJunta;
        #endregion
    }
}
