/*
 * A WinForms control that shows and edits the subsidized-training data of one course type or one
 * expedient, and copies the edits back when asked. An Inicializar overload stores the context and
 * fetches or accepts the entity. It then fills the four combos from the private enums, hooks the
 * modality combo and calls the matching CargarDatos. That method pushes each entity field into an
 * MNCampo, a checkbox or one of three note tabs. GuardarDatos writes the controls back into the
 * same object, and this class never stores it anywhere. The modality handler shows or hides the
 * modality sub-panels and the horizontal scrollbar, while two picker dialogs and a maximized note
 * editor change fields in place.
 */
using Comun.Auxiliar;
using Comun.Pestañas;
using Controles;
using Controles.Auxiliar.Extensiones;
using DevExpress.XtraEditors;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.FormacionBonificada.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Edits the general data of either a course type (tipoexp) or an expedient (expedien). Each
    /// Inicializar overload sets up one of these, and the matching CargarDatos/GuardarDatos pair
    /// must be used with it.
    /// </summary>
    public class pnlDatosGeneralesFBonificada : UserControl
    {
        #region ENUMERADORES
        /// <summary>
        /// Items for the nivel combo, loaded by CargarCombos.
        /// </summary>
        private enum NivelFormacion
        {
            [System.ComponentModel.Description("Básico")]
            Basico,
            [System.ComponentModel.Description("Superior")]
            Superior
        }
        /// <summary>
        /// Items for the tipoaccion combo, loaded by CargarCombos.
        /// </summary>
        private enum TipoAccion
        {
            [System.ComponentModel.Description("Genérica")]
            Generica,
            [System.ComponentModel.Description("Específica")]
            Especifica
        }
        /// <summary>
        /// Items for the modalidad combo. The three constants below must match these descriptions
        /// for the visibility logic to react.
        /// </summary>
        private enum Modalidad
        {
            [System.ComponentModel.Description("Teleformación")]
            Teleformacion,
            [System.ComponentModel.Description("Mixta")]
            Mixta,
            [System.ComponentModel.Description("Presencial")]
            Presencial
        }
        /// <summary>
        /// Items for the mntipo combo, loaded by CargarCombos.
        /// </summary>
        private enum TipoAccionFormativa
        {
            [System.ComponentModel.Description("Propia")]
            Propia,
            [System.ComponentModel.Description("Vinculada a Certificado de Profesionalidad")]
            Vinculada
        }
        #endregion

        #region CONSTANTES
        /// <summary>
        /// These texts repeat the Description strings of Modalidad word for word.
        /// modalidad_SelectedValueChanged compares the combo value against them, so a change to one
        /// must be made to the other too.
        /// </summary>
        private const string MIXTA = "Mixta";
        private const string TELEFORMACION = "Teleformación";
        private const string PRESENCIAL = "Presencial";
        #endregion

        #region ATRIBUTOS
        /// <summary>
        /// Passed, together with numEmpresa, to the service lookups and to both picker dialogs, so
        /// the pickers list data from the same context as the loaded entity.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// The course-type overload sets this to -1. Any value below 1 is treated as a new record
        /// when the modality changes.
        /// </summary>
        private int inumexp;
        private int iyear;
        private Operador operador;
        /// <summary>
        /// Only the course-type overload uses this, as the key for fetching the tipoexp.
        /// </summary>
        private int icod;
        #endregion

        #region CONTROLES
        private System.ComponentModel.IContainer components = null;
        private Panel pnlDatos;
        private Panel pnlTop;
        /// <summary>
        /// The designer limits this field to 5 characters.
        /// </summary>
        private MNCampo codigobonificacion;
        private CheckBox bexportarxml;
        private MNCampo grupo;
        private MNCampo mntipo;
        private Controles.IxraLix.DaltaVia_WinForms btnGrupo;
        private MNCampo tipoaccion;
        private Controles.IxraLix.DaltaVia_WinForms btnArea;
        private MNCampo areaprofesional;
        private MNCampo nivel;
        private Panel panelSep1;
        private Panel pnlMedio;
        private Panel pnlModalidad;
        private Panel pnlUrl;
        private Panel pnlTelefMixta;
        private Panel pnlHorasPresenciales;
        private Panel pnlMedioIzq;
        private MNCampo horastotal;
        private MNCampo modalidad;
        private MNCampo horaspresencial;
        /// <summary>
        /// The designer limits this field to 9 characters. Only the course-type load and save touch
        /// it.
        /// </summary>
        private MNCampo cifPlataforma;
        private MNCampo horasformacion;
        private MNCampo razonSocialPlataforma;
        /// <summary>
        /// Entered as a Password-type field, but saved as plain text through Valor.ToString() like
        /// the other fields.
        /// </summary>
        private MNCampo clave;
        private MNCampo usuario;
        private MNCampo url;
        private Panel pnlTrasversales;
        private MNCampo horaspromocion;
        private Panel pnlSep2;
        private CheckBox promocion;
        private Label lblModTrasversales;
        private Panel pnlSep3;
        private Panel pnlNotas;
        private DevExpress.XtraTab.XtraTabControl tabNotas;
        private DevExpress.XtraTab.XtraTabPage tabObjetivos;
        private pnlPestañaNotas pnlObjetivos;
        private DevExpress.XtraTab.XtraTabPage tabContenidos;
        private pnlPestañaNotas pnlContenidos;
        private DevExpress.XtraTab.XtraTabPage tabObservaciones;
        private pnlPestañaNotas pnlObservaciones;
        #endregion

        #region PROPIEDADES
        /// <summary>
        /// Set by the expedient overload of Inicializar. The expedient CargarDatos and GuardarDatos
        /// fall back to it when given null.
        /// </summary>
        public expedien expediente { get; set; }
        /// <summary>
        /// Set by the course-type overload of Inicializar. The tipoexp CargarDatos and GuardarDatos
        /// fall back to it when given null.
        /// </summary>
        public tipoexp tipoexpediente { get; set; }

        private bool _soloLectura = false;
        /// <summary>
        /// With false as the declared default, the designer writes nothing for this property unless
        /// it is set to true.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool soloLectura
        {
            get
            {
                return _soloLectura;
            }
            set
            {
                // Only a true value locks the controls. Setting false afterwards changes the
                // stored flag alone.
                if (value)
                {
                    pnlDatos.BloquearEdicion(false);
                }
                _soloLectura = value;
            }
        }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Only builds the controls. Until an Inicializar overload runs, both entity properties are
        /// null, and a CargarDatos or GuardarDatos call with a null argument then throws
        /// NullReferenceException.
        /// </summary>
        public pnlDatosGeneralesFBonificada()
        {
            InitializeComponent();
        }
        public void Inicializar(string instancia, int numEmpresa, int icod)
        {
            // Setting -1 marks the panel as having no expedient. modalidad_SelectedValueChanged
            // then treats it as new and shows the platform CIF and company name fields.
            inumexp = -1;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.icod = icod;
            // The course type is looked up by instance, company and code. Everything that follows
            // loads from this property.
            tipoexpediente = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, icod);
            // Combos are filled and the handler is attached before loading. That way the modalidad
            // value set in CargarDatos finds its item and fires the handler, which sets the
            // initial panel visibility.
            CargarCombos();
            modalidad.CampoCombo.SelectedValueChanged += modalidad_SelectedValueChanged;
            CargarDatos(tipoexpediente);
        }
        /// <summary>
        /// Null or empty text values keep whatever the field already shows; they do not clear it.
        /// Hours are always assigned, including null.
        /// </summary>
        public void CargarDatos(tipoexp tipoexpediente)
        {
            // If both the argument and the property are null, the next line throws
            // NullReferenceException.
            if (tipoexpediente == null) tipoexpediente = this.tipoexpediente;
            if (!string.IsNullOrEmpty(tipoexpediente.codigobonificacion)) codigobonificacion.Valor = tipoexpediente.codigobonificacion;
            if (!string.IsNullOrEmpty(tipoexpediente.grupo)) grupo.Valor = tipoexpediente.grupo;
            if (!string.IsNullOrEmpty(tipoexpediente.tipo)) mntipo.Valor = tipoexpediente.tipo;
            if (!string.IsNullOrEmpty(tipoexpediente.tipoaccion)) tipoaccion.Valor = tipoexpediente.tipoaccion;
            if (!string.IsNullOrEmpty(tipoexpediente.nivel)) nivel.Valor = tipoexpediente.nivel;
            if (!string.IsNullOrEmpty(tipoexpediente.areaprofesional)) areaprofesional.Valor = tipoexpediente.areaprofesional;
            if (!string.IsNullOrEmpty(tipoexpediente.modalidad)) modalidad.Valor = tipoexpediente.modalidad;
            if (!string.IsNullOrEmpty(tipoexpediente.url)) url.Valor = tipoexpediente.url;
            if (!string.IsNullOrEmpty(tipoexpediente.usuario)) usuario.Valor = tipoexpediente.usuario;
            if (!string.IsNullOrEmpty(tipoexpediente.clave)) clave.Valor = tipoexpediente.clave;
            if (!string.IsNullOrEmpty(tipoexpediente.razonSocialPlataforma)) razonSocialPlataforma.Valor = tipoexpediente.razonSocialPlataforma;
            if (!string.IsNullOrEmpty(tipoexpediente.cifPlataforma)) cifPlataforma.Valor = tipoexpediente.cifPlataforma;

            // Unlike the text fields, a null hour count here clears whatever the field showed
            // before.
            horaspromocion.Valor = tipoexpediente.horaspromocion;
            horastotal.Valor = tipoexpediente.horastotal;
            horaspresencial.Valor = tipoexpediente.horaspresencial;
            horasformacion.Valor = tipoexpediente.horasformacion;
            // A null flag or any value other than 1 leaves the box unchecked.
            bexportarxml.Checked = tipoexpediente.bexportarxml.HasValue && tipoexpediente.bexportarxml.Value == 1;
            promocion.Checked = tipoexpediente.promocion.HasValue && tipoexpediente.promocion.Value == 1;
            // The notes come from the tipoexpediente property, not from the argument.
            CargarDatosNotasTipoExp();
            // Routes the tab panels' maximize requests to MaximizarNota.
            EventosPestañaNotas();
        }
        /// <summary>
        /// Text fields are saved with ToString(), so each Valor must be non-null. Empty hours are
        /// stored as 0, and Convert.ToInt32 throws on a non-numeric or out-of-range value. Flags
        /// are stored as 1 or 0.
        /// </summary>
        public void GuardarDatos(tipoexp tipoexpediente)
        {
            if (tipoexpediente == null) tipoexpediente = this.tipoexpediente;

            tipoexpediente.codigobonificacion = codigobonificacion.Valor.ToString();
            tipoexpediente.grupo = grupo.Valor.ToString();
            tipoexpediente.tipoaccion = tipoaccion.Valor.ToString();
            tipoexpediente.nivel = nivel.Valor.ToString();
            tipoexpediente.areaprofesional = areaprofesional.Valor.ToString();
            tipoexpediente.modalidad = modalidad.Valor.ToString();
            tipoexpediente.tipo = mntipo.Valor.ToString();
            tipoexpediente.url = url.Valor.ToString();
            tipoexpediente.usuario = usuario.Valor.ToString();
            tipoexpediente.clave = clave.Valor.ToString();
            // Example: Valor 40 is saved as 40 and Valor null as 0. A text value of "abc" throws
            // FormatException, and a value past Int32 range throws OverflowException.
            tipoexpediente.horasformacion = horasformacion.Valor != null ? Convert.ToInt32(horasformacion.Valor) : 0;
            tipoexpediente.horaspresencial = horaspresencial.Valor != null ? Convert.ToInt32(horaspresencial.Valor) : 0;
            tipoexpediente.horaspromocion = horaspromocion.Valor != null ? Convert.ToInt32(horaspromocion.Valor) : 0;
            tipoexpediente.horastotal = horastotal.Valor != null ? Convert.ToInt32(horastotal.Valor) : 0;
            // This round-trips with CargarDatos: a checked box is saved as 1, and 1 loads back as
            // checked.
            tipoexpediente.bexportarxml = (short)(bexportarxml.Checked ? 1 : 0);
            tipoexpediente.promocion = (short)(promocion.Checked ? 1 : 0);
            // The three note texts are taken from the tab panels, including any change made
            // through the maximized editor.
            tipoexpediente.objetivos = pnlObjetivos.getTextoNotas();
            tipoexpediente.contenidos = pnlContenidos.getTextoNotas();
            tipoexpediente.observaciones = pnlObservaciones.getTextoNotas();
            // Only the course-type save writes the platform company name and CIF. The expedient
            // save leaves them untouched.
            tipoexpediente.razonSocialPlataforma = razonSocialPlataforma.Valor.ToString();
            tipoexpediente.cifPlataforma = cifPlataforma.Valor.ToString();
        }
        private void CargarDatosNotasTipoExp()
        {
            // Each tab receives its own text from the stored course type.
            pnlObjetivos.CargarDatos(tipoexpediente.objetivos, false);
            pnlContenidos.CargarDatos(tipoexpediente.contenidos, false);
            pnlObservaciones.CargarDatos(tipoexpediente.observaciones, false);
        }

        public void Inicializar(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, expedien expediente)
        {
            // When no expedient is passed, it is looked up by number and year. CargarDatos then
            // receives the null argument and falls back to this looked-up property.
            this.expediente = expediente ?? ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;
            // Same order as the course-type overload. The combos need their items, and the handler
            // must be attached, before CargarDatos sets modalidad.
            CargarCombos();
            modalidad.CampoCombo.SelectedValueChanged += modalidad_SelectedValueChanged;
            CargarDatos(expediente);
        }
        /// <summary>
        /// The same load rules apply as in the course-type overload. Empty texts keep the current
        /// field value, and only a flag equal to 1 checks its box.
        /// </summary>
        public void CargarDatos(expedien expediente)
        {
            // If both the argument and the property are null, the next line throws
            // NullReferenceException.
            if (expediente == null) expediente = this.expediente;
            // Unlike the course-type load, the platform CIF and company name are not read here, so
            // those fields keep the designer default of empty text.
            if (!string.IsNullOrEmpty(expediente.codigobonificacion)) codigobonificacion.Valor = expediente.codigobonificacion;
            if (!string.IsNullOrEmpty(expediente.grupo)) grupo.Valor = expediente.grupo;
            if (!string.IsNullOrEmpty(expediente.tipo)) mntipo.Valor = expediente.tipo;
            if (!string.IsNullOrEmpty(expediente.tipoaccion)) tipoaccion.Valor = expediente.tipoaccion;
            if (!string.IsNullOrEmpty(expediente.nivel)) nivel.Valor = expediente.nivel;
            if (!string.IsNullOrEmpty(expediente.areaprofesional)) areaprofesional.Valor = expediente.areaprofesional;
            if (!string.IsNullOrEmpty(expediente.modalidad)) modalidad.Valor = expediente.modalidad;
            if (!string.IsNullOrEmpty(expediente.url)) url.Valor = expediente.url;
            if (!string.IsNullOrEmpty(expediente.usuario)) usuario.Valor = expediente.usuario;
            if (!string.IsNullOrEmpty(expediente.clave)) clave.Valor = expediente.clave;

            horaspromocion.Valor = expediente.horaspromocion;
            horastotal.Valor = expediente.horastotal;
            horaspresencial.Valor = expediente.horaspresencial;
            horasformacion.Valor = expediente.horasformacion;
            bexportarxml.Checked = expediente.bexportarxml.HasValue && expediente.bexportarxml.Value == 1;
            promocion.Checked = expediente.promocion.HasValue && expediente.promocion.Value == 1;
            // The notes come from the expediente property, not from the argument.
            CargarDatosNotas();
            EventosPestañaNotas();
        }
        /// <summary>
        /// Valor must be non-null on every text field. Empty hours become 0, and flags become 1 or
        /// 0.
        /// </summary>
        public void GuardarDatos(expedien expediente)
        {
            // Same rule as the course-type save: with a null argument and a null property, the
            // first assignment throws.
            if (expediente == null) expediente = this.expediente;

            expediente.codigobonificacion = codigobonificacion.Valor.ToString();
            expediente.grupo = grupo.Valor.ToString();
            expediente.tipoaccion = tipoaccion.Valor.ToString();
            expediente.areaprofesional = areaprofesional.Valor.ToString();
            expediente.modalidad = modalidad.Valor.ToString();
            expediente.tipo = mntipo.Valor.ToString();
            expediente.nivel = nivel.Valor.ToString();
            expediente.url = url.Valor.ToString();
            expediente.usuario = usuario.Valor.ToString();
            expediente.clave = clave.Valor.ToString();
            expediente.horasformacion = horasformacion.Valor != null ? Convert.ToInt32(horasformacion.Valor) : 0;
            expediente.horaspresencial = horaspresencial.Valor != null ? Convert.ToInt32(horaspresencial.Valor) : 0;
            expediente.horaspromocion = horaspromocion.Valor != null ? Convert.ToInt32(horaspromocion.Valor) : 0;
            expediente.horastotal = horastotal.Valor != null ? Convert.ToInt32(horastotal.Valor) : 0;
            expediente.bexportarxml = (short)(bexportarxml.Checked ? 1 : 0);
            expediente.promocion = (short)(promocion.Checked ? 1 : 0);
            expediente.objetivos = pnlObjetivos.getTextoNotas();
            expediente.contenidos = pnlContenidos.getTextoNotas();
            expediente.observaciones = pnlObservaciones.getTextoNotas();
        }
        #endregion

        #region MET. AUX. CARGA/GUARDAR

        #region COMBOS
        /// <summary>
        /// Must run before any CargarDatos, because a modalidad text that matches no item cannot
        /// select one and so cannot raise SelectedValueChanged.
        /// </summary>
        private void CargarCombos()
        {
            mntipo.CampoCombo.AsignarEnum<TipoAccionFormativa>();
            tipoaccion.CampoCombo.AsignarEnum<TipoAccion>();
            nivel.CampoCombo.AsignarEnum<NivelFormacion>();
            modalidad.CampoCombo.AsignarEnum<Modalidad>();
        }
        #endregion
        #region TABPAGECONTROL
        /// <summary>
        /// Each tab receives its own text from the stored expedient.
        /// </summary>
        private void CargarDatosNotas()
        {
            pnlObjetivos.CargarDatos(expediente.objetivos, false);
            pnlContenidos.CargarDatos(expediente.contenidos, false);
            pnlObservaciones.CargarDatos(expediente.observaciones, false);
        }
        /// <summary>
        /// All three tabs share one handler, which tells them apart by sender.
        /// </summary>
        private void EventosPestañaNotas()
        {
            pnlObjetivos.Maximizar += MaximizarNota;
            pnlContenidos.Maximizar += MaximizarNota;
            pnlObservaciones.Maximizar += MaximizarNota;
        }
      
        #endregion
        #endregion
        #region MET. AUX. INTERFAZ
        /// <summary>
        /// Presencial hours stay visible whenever any modality is chosen. Teleformación and Mixta
        /// also show the platform hours and the URL, user and password row.
        /// </summary>
        private void modalidad_SelectedValueChanged(object sender, EventArgs e)
        {
            // A panel set up for a course type has inumexp -1, so it counts as new here.
            bool newExpediente = inumexp < 1;
            // The designer starts Valor as an empty string, so the empty branch runs until a
            // modality is chosen.
            string valueMod = modalidad.Valor.ToString();
            if (!string.IsNullOrEmpty(valueMod))
            {
                pnlModalidad.Visible = true;
                // Trace: "Mixta" or "Teleformación" gives true for both rows, while "Presencial"
                // hides them and leaves only pnlHorasPresenciales visible inside pnlModalidad.
                pnlTelefMixta.Visible = valueMod == MIXTA || valueMod == TELEFORMACION;
                pnlUrl.Visible = valueMod == MIXTA || valueMod == TELEFORMACION;
                // The platform CIF and company name are shown only for a new one.
                cifPlataforma.Visible = razonSocialPlataforma.Visible = newExpediente;
                // Example: a new course type with "Teleformación" takes this branch and shows the
                // scrollbar. Expedient number 5 with "Mixta" takes the else branch, which hides
                // the scrollbar even though the platform rows are visible.
                if (inumexp < 1 && (valueMod == MIXTA || valueMod == TELEFORMACION))
                {
                    // AutoScroll is switched off before the scrollbar is changed and back on
                    // afterwards. While AutoScroll is on, WinForms ignores direct changes to
                    // HorizontalScroll.
                    pnlDatos.AutoScroll = false;
                    pnlDatos.HorizontalScroll.Enabled = true;
                    pnlDatos.HorizontalScroll.Visible = true;
                    // The maximum works out as 520 + 355 = 875, the same width as the designer's
                    // AutoScrollMinSize.
                    pnlDatos.HorizontalScroll.Maximum = 520 + 355;
                    pnlDatos.AutoScroll = true;
                }
                else
                {
                    // Same AutoScroll toggling as above, this time to hide the horizontal
                    // scrollbar and reset its maximum to 0.
                    pnlDatos.AutoScroll = false;
                    pnlDatos.HorizontalScroll.Enabled = false;
                    pnlDatos.HorizontalScroll.Visible = false;
                    pnlDatos.HorizontalScroll.Maximum = 0;
                    pnlDatos.AutoScroll = true;
                }
            }
            else
            {
                // With no modality, the whole right-hand block, hours included, is hidden, and the
                // horizontal scrollbar is reset the same way.
                pnlModalidad.Visible = false;
                pnlDatos.AutoScroll = false;
                pnlDatos.HorizontalScroll.Enabled = false;
                pnlDatos.HorizontalScroll.Visible = false;
                pnlDatos.HorizontalScroll.Maximum = 0;
                pnlDatos.AutoScroll = true;
            }
        }
        /// <summary>
        /// The sender must be a pnlPestañaNotas; the cast throws for any other control. The note
        /// text is replaced only when the dialog returns OK.
        /// </summary>
        private void MaximizarNota(object sender, EventArgs e)
        {
            pnlPestañaNotas nota = (pnlPestañaNotas)sender;
            // The dialog receives the tab's current text as a one-item array, the tab's ReadOnly
            // flag and this control's own Text.
            NotaMaximizada popNota = new NotaMaximizada(new[] { nota.getTextoNotas() }, nota.ReadOnly, Text, true, false);
            if (popNota.ShowDialog() == DialogResult.OK)
            {
                nota.CargarDatos(popNota.getTxtNota(), false, false);
            }
        }
        /// <summary>
        /// Cancelling the picker leaves the current area unchanged.
        /// </summary>
        private void btnArea_Click(object sender, EventArgs e)
        {
            // The picker receives the same instance and company that the panel was initialized
            // with.
            frmSeleccionarAreaProfesional frmSelect = new frmSeleccionarAreaProfesional(instancia, numEmpresa);
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                // The chosen value replaces the field as a whole. It is written back to the entity
                // only when GuardarDatos is called.
                areaprofesional.Valor = frmSelect.areaProfesional;
            }
        }

        /// <summary>
        /// Cancelling the picker leaves the current group unchanged.
        /// </summary>
        private void btnGrupo_Click(object sender, EventArgs e)
        {
            frmSeleccionarGrupoAcciones frmSelect = new frmSeleccionarGrupoAcciones(instancia, numEmpresa);
            if (frmSelect.ShowDialog() == DialogResult.OK)
            {
                // The chosen group is held only in the field until GuardarDatos copies it.
                grupo.Valor = frmSelect.grupoAcciones;
            }
        }
        #endregion

        #region DISEÑADOR
        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// runs. That call disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last-added child backwards. pnlTop (155 high) docks first, then
        /// pnlMedio (112) and pnlTrasversales (84), and pnlNotas fills the rest: 155 + 112 + 84 =
        /// 351 is its top, and 493 - 351 = 142 its height. pnlModalidad, pnlUrl and pnlTelefMixta
        /// start hidden, so modalidad_SelectedValueChanged controls what appears.
        /// </summary>
        private void InitializeComponent()
        {
            pnlDatos = new Panel();
            pnlNotas = new Panel();
            tabNotas = new DevExpress.XtraTab.XtraTabControl();
            tabObjetivos = new DevExpress.XtraTab.XtraTabPage();
            pnlObjetivos = new pnlPestañaNotas();
            tabContenidos = new DevExpress.XtraTab.XtraTabPage();
            pnlContenidos = new pnlPestañaNotas();
            tabObservaciones = new DevExpress.XtraTab.XtraTabPage();
            pnlObservaciones = new pnlPestañaNotas();
            pnlTrasversales = new Panel();
            pnlSep3 = new Panel();
            horaspromocion = new MNCampo();
            pnlSep2 = new Panel();
            promocion = new CheckBox();
            lblModTrasversales = new Label();
            pnlMedio = new Panel();
            pnlModalidad = new Panel();
            pnlUrl = new Panel();
            clave = new MNCampo();
            usuario = new MNCampo();
            url = new MNCampo();
            pnlTelefMixta = new Panel();
            razonSocialPlataforma = new MNCampo();
            cifPlataforma = new MNCampo();
            horasformacion = new MNCampo();
            pnlHorasPresenciales = new Panel();
            horaspresencial = new MNCampo();
            pnlMedioIzq = new Panel();
            horastotal = new MNCampo();
            modalidad = new MNCampo();
            pnlTop = new Panel();
            panelSep1 = new Panel();
            btnArea = new Controles.IxraLix.DaltaVia_WinForms();
            areaprofesional = new MNCampo();
            nivel = new MNCampo();
            tipoaccion = new MNCampo();
            btnGrupo = new Controles.IxraLix.DaltaVia_WinForms();
            grupo = new MNCampo();
            mntipo = new MNCampo();
            codigobonificacion = new MNCampo();
            bexportarxml = new CheckBox();
            pnlDatos.SuspendLayout();
            pnlNotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabNotas).BeginInit();
            tabNotas.SuspendLayout();
            tabObjetivos.SuspendLayout();
            tabContenidos.SuspendLayout();
            tabObservaciones.SuspendLayout();
            pnlTrasversales.SuspendLayout();
            pnlMedio.SuspendLayout();
            pnlModalidad.SuspendLayout();
            pnlUrl.SuspendLayout();
            pnlTelefMixta.SuspendLayout();
            pnlHorasPresenciales.SuspendLayout();
            pnlMedioIzq.SuspendLayout();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // pnlDatos
            // 
            pnlDatos.AutoScroll = true;
            pnlDatos.AutoScrollMinSize = new System.Drawing.Size(875, 493);
            pnlDatos.BackColor = System.Drawing.SystemColors.Window;
            pnlDatos.Controls.Add(pnlNotas);
            pnlDatos.Controls.Add(pnlTrasversales);
            pnlDatos.Controls.Add(pnlMedio);
            pnlDatos.Controls.Add(pnlTop);
            pnlDatos.Dock = DockStyle.Fill;
            pnlDatos.Location = new System.Drawing.Point(0, 0);
            pnlDatos.Name = "pnlDatos";
            pnlDatos.Size = new System.Drawing.Size(875, 493);
            pnlDatos.TabIndex = 1;
            // 
            // pnlNotas
            // 
            pnlNotas.Controls.Add(tabNotas);
            pnlNotas.Dock = DockStyle.Fill;
            pnlNotas.Location = new System.Drawing.Point(0, 351);
            pnlNotas.Name = "pnlNotas";
            pnlNotas.Size = new System.Drawing.Size(875, 142);
            pnlNotas.TabIndex = 5;
            // 
            // tabNotas
            // 
            tabNotas.AllowDrop = true;
            tabNotas.Appearance.BackColor = System.Drawing.Color.White;
            tabNotas.Appearance.Options.UseBackColor = true;
            tabNotas.Dock = DockStyle.Fill;
            tabNotas.Location = new System.Drawing.Point(0, 0);
            tabNotas.LookAndFeel.SkinName = "WelleToBotones";
            tabNotas.LookAndFeel.UseDefaultLookAndFeel = false;
            tabNotas.Name = "tabNotas";
            tabNotas.SelectedTabPage = tabObjetivos;
            tabNotas.Size = new System.Drawing.Size(875, 142);
            tabNotas.TabIndex = 5;
            tabNotas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tabObjetivos, tabContenidos, tabObservaciones });
            // 
            // tabObjetivos
            // 
            tabObjetivos.Controls.Add(pnlObjetivos);
            tabObjetivos.Name = "tabObjetivos";
            tabObjetivos.Size = new System.Drawing.Size(869, 103);
            tabObjetivos.Text = "Objetivos";
            // 
            // pnlObjetivos
            // 
            pnlObjetivos.Dock = DockStyle.Fill;
            pnlObjetivos.Location = new System.Drawing.Point(0, 0);
            pnlObjetivos.Name = "pnlObjetivos";
            pnlObjetivos.Size = new System.Drawing.Size(869, 103);
            pnlObjetivos.TabIndex = 0;
            pnlObjetivos.TituloNotasMaximizda = "";
            // 
            // tabContenidos
            // 
            tabContenidos.Controls.Add(pnlContenidos);
            tabContenidos.Name = "tabContenidos";
            tabContenidos.Size = new System.Drawing.Size(869, 103);
            tabContenidos.Text = "Contenidos";
            // 
            // pnlContenidos
            // 
            pnlContenidos.Dock = DockStyle.Fill;
            pnlContenidos.Location = new System.Drawing.Point(0, 0);
            pnlContenidos.Name = "pnlContenidos";
            pnlContenidos.Size = new System.Drawing.Size(869, 103);
            pnlContenidos.TabIndex = 0;
            pnlContenidos.TituloNotasMaximizda = "";
            // 
            // tabObservaciones
            // 
            tabObservaciones.Controls.Add(pnlObservaciones);
            tabObservaciones.Name = "tabObservaciones";
            tabObservaciones.Size = new System.Drawing.Size(869, 103);
            tabObservaciones.Text = "Observaciones";
            // 
            // pnlObservaciones
            // 
            pnlObservaciones.Dock = DockStyle.Fill;
            pnlObservaciones.Location = new System.Drawing.Point(0, 0);
            pnlObservaciones.Name = "pnlObservaciones";
            pnlObservaciones.Size = new System.Drawing.Size(869, 103);
            pnlObservaciones.TabIndex = 0;
            pnlObservaciones.TituloNotasMaximizda = "";
            // 
            // pnlTrasversales
            // 
            pnlTrasversales.Controls.Add(pnlSep3);
            pnlTrasversales.Controls.Add(horaspromocion);
            pnlTrasversales.Controls.Add(pnlSep2);
            pnlTrasversales.Controls.Add(promocion);
            pnlTrasversales.Controls.Add(lblModTrasversales);
            pnlTrasversales.Dock = DockStyle.Top;
            pnlTrasversales.Location = new System.Drawing.Point(0, 267);
            pnlTrasversales.Name = "pnlTrasversales";
            pnlTrasversales.Size = new System.Drawing.Size(875, 84);
            pnlTrasversales.TabIndex = 4;
            // 
            // pnlSep3
            // 
            pnlSep3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlSep3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            pnlSep3.Location = new System.Drawing.Point(9, 74);
            pnlSep3.Name = "pnlSep3";
            pnlSep3.Size = new System.Drawing.Size(850, 1);
            pnlSep3.TabIndex = 65;
            // 
            // horaspromocion
            // 
            horaspromocion.AutoHideBorder = false;
            horaspromocion.BackColor = System.Drawing.SystemColors.Window;
            horaspromocion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            horaspromocion.ColumnasQueOcupa = 0;
            horaspromocion.Etiqueta = "";
            horaspromocion.FilasQueOcupa = 0;
            horaspromocion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            horaspromocion.Location = new System.Drawing.Point(177, 13);
            horaspromocion.MaxLength = 0;
            horaspromocion.MinimumSize = new System.Drawing.Size(0, 43);
            horaspromocion.Name = "horaspromocion";
            horaspromocion.Size = new System.Drawing.Size(150, 46);
            horaspromocion.SoloLectura = false;
            horaspromocion.TabIndex = 64;
            horaspromocion.Tipo = TipoCampo.Entero;
            horaspromocion.Valor = null;
            // 
            // pnlSep2
            // 
            pnlSep2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlSep2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            pnlSep2.Location = new System.Drawing.Point(9, 6);
            pnlSep2.Name = "pnlSep2";
            pnlSep2.Size = new System.Drawing.Size(850, 1);
            pnlSep2.TabIndex = 63;
            // 
            // promocion
            // 
            promocion.AutoSize = true;
            promocion.ForeColor = System.Drawing.SystemColors.GrayText;
            promocion.Location = new System.Drawing.Point(36, 37);
            promocion.Name = "promocion";
            promocion.Size = new System.Drawing.Size(146, 17);
            promocion.TabIndex = 11;
            promocion.Text = "Promoción de la Igualdad";
            promocion.UseVisualStyleBackColor = true;
            // 
            // lblModTrasversales
            // 
            lblModTrasversales.AutoSize = true;
            lblModTrasversales.BackColor = System.Drawing.SystemColors.Window;
            lblModTrasversales.Cursor = Cursors.Default;
            lblModTrasversales.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblModTrasversales.ForeColor = System.Drawing.SystemColors.GrayText;
            lblModTrasversales.Location = new System.Drawing.Point(14, 10);
            lblModTrasversales.Name = "lblModTrasversales";
            lblModTrasversales.Size = new System.Drawing.Size(110, 13);
            lblModTrasversales.TabIndex = 0;
            lblModTrasversales.Text = "Módulos Trasversales";
            // 
            // pnlMedio
            // 
            pnlMedio.Controls.Add(pnlModalidad);
            pnlMedio.Controls.Add(pnlMedioIzq);
            pnlMedio.Dock = DockStyle.Top;
            pnlMedio.Location = new System.Drawing.Point(0, 155);
            pnlMedio.Name = "pnlMedio";
            pnlMedio.Size = new System.Drawing.Size(875, 112);
            pnlMedio.TabIndex = 3;
            // 
            // pnlModalidad
            // 
            pnlModalidad.Controls.Add(pnlUrl);
            pnlModalidad.Controls.Add(pnlTelefMixta);
            pnlModalidad.Controls.Add(pnlHorasPresenciales);
            pnlModalidad.Dock = DockStyle.Fill;
            pnlModalidad.Location = new System.Drawing.Point(171, 0);
            pnlModalidad.Name = "pnlModalidad";
            pnlModalidad.Size = new System.Drawing.Size(704, 112);
            pnlModalidad.TabIndex = 8;
            pnlModalidad.Visible = false;
            // 
            // pnlUrl
            // 
            pnlUrl.Controls.Add(clave);
            pnlUrl.Controls.Add(usuario);
            pnlUrl.Controls.Add(url);
            pnlUrl.Location = new System.Drawing.Point(0, 55);
            pnlUrl.Name = "pnlUrl";
            pnlUrl.Size = new System.Drawing.Size(693, 56);
            pnlUrl.TabIndex = 2;
            pnlUrl.Visible = false;
            // 
            // clave
            // 
            clave.AutoHideBorder = false;
            clave.BackColor = System.Drawing.SystemColors.Window;
            clave.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            clave.ColumnasQueOcupa = 0;
            clave.Etiqueta = "Clave";
            clave.FilasQueOcupa = 0;
            clave.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            clave.Location = new System.Drawing.Point(543, 3);
            clave.MaxLength = 0;
            clave.MinimumSize = new System.Drawing.Size(0, 43);
            clave.Name = "clave";
            clave.Size = new System.Drawing.Size(138, 46);
            clave.SoloLectura = false;
            clave.TabIndex = 2;
            clave.Tipo = TipoCampo.Password;
            clave.Valor = "";
            // 
            // usuario
            // 
            usuario.AutoHideBorder = false;
            usuario.BackColor = System.Drawing.SystemColors.Window;
            usuario.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            usuario.ColumnasQueOcupa = 0;
            usuario.Etiqueta = "Usuario";
            usuario.FilasQueOcupa = 0;
            usuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            usuario.Location = new System.Drawing.Point(387, 3);
            usuario.MaxLength = 0;
            usuario.MinimumSize = new System.Drawing.Size(0, 43);
            usuario.Name = "usuario";
            usuario.Size = new System.Drawing.Size(150, 46);
            usuario.SoloLectura = false;
            usuario.TabIndex = 1;
            usuario.Tipo = TipoCampo.Texto;
            usuario.Valor = "";
            // 
            // url
            // 
            url.AutoHideBorder = false;
            url.BackColor = System.Drawing.SystemColors.Window;
            url.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            url.ColumnasQueOcupa = 0;
            url.Etiqueta = "Url";
            url.FilasQueOcupa = 0;
            url.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            url.Location = new System.Drawing.Point(6, 3);
            url.MaxLength = 0;
            url.MinimumSize = new System.Drawing.Size(0, 43);
            url.Name = "url";
            url.Size = new System.Drawing.Size(375, 46);
            url.SoloLectura = false;
            url.TabIndex = 0;
            url.Tipo = TipoCampo.Texto;
            url.Valor = "";
            // 
            // pnlTelefMixta
            // 
            pnlTelefMixta.Controls.Add(razonSocialPlataforma);
            pnlTelefMixta.Controls.Add(cifPlataforma);
            pnlTelefMixta.Controls.Add(horasformacion);
            pnlTelefMixta.Location = new System.Drawing.Point(157, 0);
            pnlTelefMixta.Name = "pnlTelefMixta";
            pnlTelefMixta.Size = new System.Drawing.Size(536, 56);
            pnlTelefMixta.TabIndex = 1;
            pnlTelefMixta.Visible = false;
            // 
            // razonSocialPlataforma
            // 
            razonSocialPlataforma.AutoHideBorder = false;
            razonSocialPlataforma.BackColor = System.Drawing.SystemColors.Window;
            razonSocialPlataforma.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            razonSocialPlataforma.ColumnasQueOcupa = 0;
            razonSocialPlataforma.Etiqueta = "Razón Social Plataforma";
            razonSocialPlataforma.FilasQueOcupa = 0;
            razonSocialPlataforma.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            razonSocialPlataforma.Location = new System.Drawing.Point(317, 3);
            razonSocialPlataforma.MaxLength = 0;
            razonSocialPlataforma.MinimumSize = new System.Drawing.Size(0, 43);
            razonSocialPlataforma.Name = "razonSocialPlataforma";
            razonSocialPlataforma.Size = new System.Drawing.Size(207, 46);
            razonSocialPlataforma.SoloLectura = false;
            razonSocialPlataforma.TabIndex = 2;
            razonSocialPlataforma.Tipo = TipoCampo.Texto;
            razonSocialPlataforma.Valor = "";
            // 
            // cifPlataforma
            // 
            cifPlataforma.AutoHideBorder = false;
            cifPlataforma.BackColor = System.Drawing.SystemColors.Window;
            cifPlataforma.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            cifPlataforma.ColumnasQueOcupa = 0;
            cifPlataforma.Etiqueta = "CIF Plataforma";
            cifPlataforma.FilasQueOcupa = 0;
            cifPlataforma.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            cifPlataforma.Location = new System.Drawing.Point(161, 3);
            cifPlataforma.MaxLength = 9;
            cifPlataforma.MinimumSize = new System.Drawing.Size(0, 43);
            cifPlataforma.Name = "cifPlataforma";
            cifPlataforma.Size = new System.Drawing.Size(150, 46);
            cifPlataforma.SoloLectura = false;
            cifPlataforma.TabIndex = 1;
            cifPlataforma.Tipo = TipoCampo.Texto;
            cifPlataforma.Valor = "";
            // 
            // horasformacion
            // 
            horasformacion.AutoHideBorder = false;
            horasformacion.BackColor = System.Drawing.SystemColors.Window;
            horasformacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            horasformacion.ColumnasQueOcupa = 0;
            horasformacion.Etiqueta = "H. Teleformación";
            horasformacion.FilasQueOcupa = 0;
            horasformacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            horasformacion.Location = new System.Drawing.Point(5, 3);
            horasformacion.MaxLength = 0;
            horasformacion.MinimumSize = new System.Drawing.Size(0, 43);
            horasformacion.Name = "horasformacion";
            horasformacion.Size = new System.Drawing.Size(150, 46);
            horasformacion.SoloLectura = false;
            horasformacion.TabIndex = 0;
            horasformacion.Tipo = TipoCampo.Entero;
            horasformacion.Valor = null;
            // 
            // pnlHorasPresenciales
            // 
            pnlHorasPresenciales.Controls.Add(horaspresencial);
            pnlHorasPresenciales.Location = new System.Drawing.Point(0, 0);
            pnlHorasPresenciales.Name = "pnlHorasPresenciales";
            pnlHorasPresenciales.Size = new System.Drawing.Size(156, 56);
            pnlHorasPresenciales.TabIndex = 0;
            // 
            // horaspresencial
            // 
            horaspresencial.AutoHideBorder = false;
            horaspresencial.BackColor = System.Drawing.SystemColors.Window;
            horaspresencial.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            horaspresencial.ColumnasQueOcupa = 0;
            horaspresencial.Etiqueta = "H. Presenciales";
            horaspresencial.FilasQueOcupa = 0;
            horaspresencial.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            horaspresencial.Location = new System.Drawing.Point(6, 3);
            horaspresencial.MaxLength = 0;
            horaspresencial.MinimumSize = new System.Drawing.Size(0, 43);
            horaspresencial.Name = "horaspresencial";
            horaspresencial.Size = new System.Drawing.Size(150, 46);
            horaspresencial.SoloLectura = false;
            horaspresencial.TabIndex = 0;
            horaspresencial.Tipo = TipoCampo.Entero;
            horaspresencial.Valor = null;
            // 
            // pnlMedioIzq
            // 
            pnlMedioIzq.Controls.Add(horastotal);
            pnlMedioIzq.Controls.Add(modalidad);
            pnlMedioIzq.Dock = DockStyle.Left;
            pnlMedioIzq.Location = new System.Drawing.Point(0, 0);
            pnlMedioIzq.Name = "pnlMedioIzq";
            pnlMedioIzq.Size = new System.Drawing.Size(171, 112);
            pnlMedioIzq.TabIndex = 7;
            // 
            // horastotal
            // 
            horastotal.AutoHideBorder = false;
            horastotal.BackColor = System.Drawing.SystemColors.Window;
            horastotal.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            horastotal.ColumnasQueOcupa = 0;
            horastotal.Etiqueta = "Horas Totales Curso";
            horastotal.FilasQueOcupa = 0;
            horastotal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            horastotal.Location = new System.Drawing.Point(17, 58);
            horastotal.MaxLength = 0;
            horastotal.MinimumSize = new System.Drawing.Size(0, 43);
            horastotal.Name = "horastotal";
            horastotal.Size = new System.Drawing.Size(150, 46);
            horastotal.SoloLectura = false;
            horastotal.TabIndex = 1;
            horastotal.Tipo = TipoCampo.Entero;
            horastotal.Valor = null;
            // 
            // modalidad
            // 
            modalidad.AutoHideBorder = false;
            modalidad.BackColor = System.Drawing.SystemColors.Window;
            modalidad.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            modalidad.ColumnasQueOcupa = 0;
            modalidad.Etiqueta = "Modalidad";
            modalidad.FilasQueOcupa = 0;
            modalidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            modalidad.Location = new System.Drawing.Point(17, 3);
            modalidad.MaxLength = 0;
            modalidad.MinimumSize = new System.Drawing.Size(0, 43);
            modalidad.Name = "modalidad";
            modalidad.Size = new System.Drawing.Size(150, 46);
            modalidad.SoloLectura = false;
            modalidad.TabIndex = 0;
            modalidad.Tipo = TipoCampo.Combo;
            modalidad.Valor = "";
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(panelSep1);
            pnlTop.Controls.Add(btnArea);
            pnlTop.Controls.Add(areaprofesional);
            pnlTop.Controls.Add(nivel);
            pnlTop.Controls.Add(tipoaccion);
            pnlTop.Controls.Add(btnGrupo);
            pnlTop.Controls.Add(grupo);
            pnlTop.Controls.Add(mntipo);
            pnlTop.Controls.Add(codigobonificacion);
            pnlTop.Controls.Add(bexportarxml);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new System.Drawing.Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(875, 155);
            pnlTop.TabIndex = 2;
            // 
            // panelSep1
            // 
            panelSep1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panelSep1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            panelSep1.Location = new System.Drawing.Point(9, 145);
            panelSep1.Name = "panelSep1";
            panelSep1.Size = new System.Drawing.Size(850, 1);
            panelSep1.TabIndex = 62;
            // 
            // btnArea
            // 
            btnArea.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnArea.BackColor = System.Drawing.Color.White;
            btnArea.BackgroundImage = Comun.Properties.Resources.opciones;
            btnArea.BackgroundImageLayout = ImageLayout.Zoom;
            btnArea.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            btnArea.FlatAppearance.BorderSize = 0;
            btnArea.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnArea.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            btnArea.FlatStyle = FlatStyle.Flat;
            btnArea.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnArea.ForeColor = System.Drawing.Color.White;
            btnArea.Location = new System.Drawing.Point(835, 110);
            btnArea.Name = "btnArea";
            btnArea.Size = new System.Drawing.Size(24, 24);
            btnArea.TabIndex = 18;
            btnArea.UseVisualStyleBackColor = false;
            btnArea.Click += btnArea_Click;
            // 
            // areaprofesional
            // 
            areaprofesional.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            areaprofesional.AutoHideBorder = false;
            areaprofesional.BackColor = System.Drawing.SystemColors.Window;
            areaprofesional.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            areaprofesional.ColumnasQueOcupa = 0;
            areaprofesional.Etiqueta = "Área Profesional";
            areaprofesional.FilasQueOcupa = 0;
            areaprofesional.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            areaprofesional.Location = new System.Drawing.Point(329, 91);
            areaprofesional.MaxLength = 0;
            areaprofesional.MinimumSize = new System.Drawing.Size(0, 43);
            areaprofesional.Name = "areaprofesional";
            areaprofesional.Size = new System.Drawing.Size(500, 46);
            areaprofesional.SoloLectura = false;
            areaprofesional.TabIndex = 17;
            areaprofesional.Tipo = TipoCampo.Texto;
            areaprofesional.Valor = "";
            // 
            // nivel
            // 
            nivel.AutoHideBorder = false;
            nivel.BackColor = System.Drawing.SystemColors.Window;
            nivel.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            nivel.ColumnasQueOcupa = 0;
            nivel.Etiqueta = "Nivel de Formación";
            nivel.FilasQueOcupa = 0;
            nivel.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            nivel.Location = new System.Drawing.Point(173, 91);
            nivel.MaxLength = 0;
            nivel.MinimumSize = new System.Drawing.Size(0, 43);
            nivel.Name = "nivel";
            nivel.Size = new System.Drawing.Size(150, 46);
            nivel.SoloLectura = false;
            nivel.TabIndex = 16;
            nivel.Tipo = TipoCampo.Combo;
            nivel.Valor = "";
            // 
            // tipoaccion
            // 
            tipoaccion.AutoHideBorder = false;
            tipoaccion.BackColor = System.Drawing.SystemColors.Window;
            tipoaccion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            tipoaccion.ColumnasQueOcupa = 0;
            tipoaccion.Etiqueta = "Tipo de Acción";
            tipoaccion.FilasQueOcupa = 0;
            tipoaccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            tipoaccion.Location = new System.Drawing.Point(17, 91);
            tipoaccion.MaxLength = 0;
            tipoaccion.MinimumSize = new System.Drawing.Size(0, 43);
            tipoaccion.Name = "tipoaccion";
            tipoaccion.Size = new System.Drawing.Size(150, 46);
            tipoaccion.SoloLectura = false;
            tipoaccion.TabIndex = 15;
            tipoaccion.Tipo = TipoCampo.Combo;
            tipoaccion.Valor = "";
            // 
            // btnGrupo
            // 
            btnGrupo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnGrupo.BackColor = System.Drawing.Color.White;
            btnGrupo.BackgroundImage = Comun.Properties.Resources.opciones;
            btnGrupo.BackgroundImageLayout = ImageLayout.Zoom;
            btnGrupo.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Imagen;
            btnGrupo.FlatAppearance.BorderSize = 0;
            btnGrupo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnGrupo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            btnGrupo.FlatStyle = FlatStyle.Flat;
            btnGrupo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnGrupo.ForeColor = System.Drawing.Color.White;
            btnGrupo.Location = new System.Drawing.Point(835, 58);
            btnGrupo.Name = "btnGrupo";
            btnGrupo.Size = new System.Drawing.Size(24, 24);
            btnGrupo.TabIndex = 14;
            btnGrupo.UseVisualStyleBackColor = false;
            btnGrupo.Click += btnGrupo_Click;
            // 
            // grupo
            // 
            grupo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            grupo.AutoHideBorder = false;
            grupo.BackColor = System.Drawing.SystemColors.Window;
            grupo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            grupo.ColumnasQueOcupa = 0;
            grupo.Etiqueta = "Grupo de Acciones";
            grupo.FilasQueOcupa = 0;
            grupo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            grupo.Location = new System.Drawing.Point(329, 39);
            grupo.MaxLength = 0;
            grupo.MinimumSize = new System.Drawing.Size(0, 43);
            grupo.Name = "grupo";
            grupo.Size = new System.Drawing.Size(500, 46);
            grupo.SoloLectura = false;
            grupo.TabIndex = 13;
            grupo.Tipo = TipoCampo.Texto;
            grupo.Valor = "";
            // 
            // mntipo
            // 
            mntipo.AutoHideBorder = false;
            mntipo.BackColor = System.Drawing.SystemColors.Window;
            mntipo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            mntipo.ColumnasQueOcupa = 0;
            mntipo.Etiqueta = "Tipo de Acción Formativa";
            mntipo.FilasQueOcupa = 0;
            mntipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            mntipo.Location = new System.Drawing.Point(173, 39);
            mntipo.MaxLength = 0;
            mntipo.MinimumSize = new System.Drawing.Size(0, 43);
            mntipo.Name = "mntipo";
            mntipo.Size = new System.Drawing.Size(150, 46);
            mntipo.SoloLectura = false;
            mntipo.TabIndex = 12;
            mntipo.Tipo = TipoCampo.Combo;
            mntipo.Valor = "";
            // 
            // codigobonificacion
            // 
            codigobonificacion.AutoHideBorder = false;
            codigobonificacion.BackColor = System.Drawing.SystemColors.Window;
            codigobonificacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            codigobonificacion.ColumnasQueOcupa = 0;
            codigobonificacion.Etiqueta = "Código";
            codigobonificacion.FilasQueOcupa = 0;
            codigobonificacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            codigobonificacion.Location = new System.Drawing.Point(17, 39);
            codigobonificacion.MaxLength = 5;
            codigobonificacion.MinimumSize = new System.Drawing.Size(0, 43);
            codigobonificacion.Name = "codigobonificacion";
            codigobonificacion.Size = new System.Drawing.Size(150, 46);
            codigobonificacion.SoloLectura = false;
            codigobonificacion.TabIndex = 11;
            codigobonificacion.Tipo = TipoCampo.Texto;
            codigobonificacion.Valor = "";
            // 
            // bexportarxml
            // 
            bexportarxml.AutoSize = true;
            bexportarxml.ForeColor = System.Drawing.SystemColors.GrayText;
            bexportarxml.Location = new System.Drawing.Point(17, 16);
            bexportarxml.Name = "bexportarxml";
            bexportarxml.Size = new System.Drawing.Size(99, 17);
            bexportarxml.TabIndex = 10;
            bexportarxml.Text = "Exportar a XML";
            bexportarxml.UseVisualStyleBackColor = true;
            // 
            // pnlDatosGeneralesFBonificada
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlDatos);
            Name = "pnlDatosGeneralesFBonificada";
            Size = new System.Drawing.Size(875, 493);
            pnlDatos.ResumeLayout(false);
            pnlNotas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabNotas).EndInit();
            tabNotas.ResumeLayout(false);
            tabObjetivos.ResumeLayout(false);
            tabContenidos.ResumeLayout(false);
            tabObservaciones.ResumeLayout(false);
            pnlTrasversales.ResumeLayout(false);
            pnlTrasversales.PerformLayout();
            pnlMedio.ResumeLayout(false);
            pnlModalidad.ResumeLayout(false);
            pnlUrl.ResumeLayout(false);
            pnlTelefMixta.ResumeLayout(false);
            pnlHorasPresenciales.ResumeLayout(false);
            pnlMedioIzq.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
