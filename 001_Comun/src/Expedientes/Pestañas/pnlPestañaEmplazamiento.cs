/*
 * Shows and edits the site address, six key dates and final cost of one case file inside a Windows
 * Forms tab. Inicializar resolves the case-file entity, fills a map from each captioned control to
 * its settings key, applies captions and rename menus from the shared EtiquetasIni object, loads
 * the field values and then sets the panels' enabled state. CargarDatos copies entity properties
 * into the MNCampo controls, and GuardarDatos copies the same properties back into the entity in
 * memory; both fall back to the entity kept by Inicializar. A rename from a context menu writes
 * the new caption to EtiquetasIni by section and key, then copies every on-screen caption back
 * into that settings object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Tab with the site address, the six key dates and the final cost of a case file. Each caption
    /// can be renamed from its context menu, and the new name is kept in the captions settings.
    /// </summary>
    public class pnlPestañaEmplazamiento : UserControl
    {
        /// <summary>
        /// Context passed to Inicializar and stored there as given.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private Operador operador;
        private int inumexp;
        private int iyear;

        /// <summary>
        /// Controls created in InitializeComponent; txtCosteFinal and the six address fields use
        /// TipoCampo.Texto, and the six date fields use TipoCampo.Fecha.
        /// </summary>
        private Panel panel2;
        private MNCampo txtProvincia;
        private MNCampo txtCodigoPostal;
        private MNCampo txtPais;
        /// <summary>
        /// These three fields are public, so code outside the class can read or change them
        /// directly.
        /// </summary>
        public MNCampo txtDirección;
        public MNCampo txtMunicipio;
        public MNCampo txtPoblacion;
        private MNCampo txtFechaCierreObras;
        private MNCampo txtFechaLicenciaObras;
        private MNCampo txtFechaVisadoColegial;
        private MNCampo txtFechaEncargo;
        private MNCampo txtFechaFinObras;
        private MNCampo txtFechaComienzoObras;
        private MNCampo txtCosteFinal;
        private Panel pnlContenedor;
        private Panel pnlEmplazamiento;
        private Panel pnlFechas;
        private Panel pnlOtrosDatos;
        private LabelMN lblOtrosDatos;
        private LabelMN lblFechas;
        private LabelMN lblEmplazamiento;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private GroupBox groupBox1;

        /// <summary>
        /// Switches every address, cost and date field between editable and read-only. The field
        /// lists are rebuilt on each set, so this works only after InitializeComponent.
        /// </summary>
        [DefaultValue(false)]
        public bool soloLectura
        {
            get { return _soloLectura; }
            set
            {
                var controlesMNCampo = new List<MNCampo>() { txtDirección, txtPoblacion, txtMunicipio, txtCodigoPostal, txtProvincia, txtPais, txtCosteFinal };
                var controlesMNFecha = new List<MNCampo>() { txtFechaEncargo, txtFechaVisadoColegial, txtFechaLicenciaObras, txtFechaComienzoObras, txtFechaFinObras, txtFechaCierreObras };
                var labels = new List<LabelMN>() { lblEmplazamiento, lblFechas, lblOtrosDatos };

                foreach (MNCampo campo in controlesMNCampo)
                {
                    campo.SoloLectura = value;
                    // Text fields are forced to white whatever the value. The date fields keep
                    // their own colour.
                    campo.BackColor = Color.White;
                }

                foreach (MNCampo campo in controlesMNFecha)
                    campo.SoloLectura = value;

                // Read-only mode removes the header labels' rename menus. Setting it back to false
                // does not restore them; only cargarEtiquetas builds them again.
                foreach (LabelMN label in labels)
                    if (value) label.ContextMenu = null;
                // Stored after the controls are updated; in this class only the getter reads it.
                _soloLectura = value;
            }
        }

        #region Datos
        /// <summary>
        /// Entity that CargarDatos and GuardarDatos use when they are passed null.
        /// </summary>
        public expedien expediente { get; set; }
        public tipoexp tipoexpediente { get; set; }
        public config configuracion { get; set; }

        /// <summary>
        /// The setter only stores the flag. Panels are enabled or disabled from it only at the end
        /// of Inicializar.
        /// </summary>
        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set
            {
                _habilitarEdicion = value;
            }
        }
        #endregion


        private List<TextBox> readOnlyBoxes = new List<TextBox>();
        /// <summary>
        /// Maps each captioned control to the section and key of its caption;
        /// crearListaEtiquetasExpediente fills it and cargarEtiquetas walks it to attach rename
        /// menus.
        /// </summary>
        private Dictionary<Control, TuplaEtiqueta> ListaExpedientes = new Dictionary<Control, TuplaEtiqueta>();
        private bool _soloLectura = false;
        private bool _habilitarEdicion = true;
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose only passes on to the base class.
        /// </summary>
        private IContainer components = null;

        public pnlPestañaEmplazamiento()
        {
            // Builds the controls only; captions, data and enabled state need a later Inicializar
            // call.
            InitializeComponent();
        }

        /// <summary>
        /// Must run before CargarDatos or GuardarDatos is called with null, and before any rename
        /// menu exists.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, expedien expediente, tipoexp tipoexpediente, config configuracion)
        {
            // If no entity is passed in, it is looked up by instance, company, number and year.
            this.expediente = expediente ?? ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

            // The type is looked up only when none is passed in and the case file has a type id.
            // Otherwise the property keeps its previous value, possibly null.
            if (tipoexpediente != null) this.tipoexpediente = tipoexpediente;
            else if (this.expediente.itipoexp != null)
                this.tipoexpediente = ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, (int)this.expediente.itipoexp);

            // Must not be null, because cargarEtiquetas reads bVerCosteEmplExp from it.
            this.configuracion = configuracion;

            // Kept for the life of the control; the lookups above use the parameters directly.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;

            // Order matters. The caption map must exist before cargarEtiquetas walks it.
            // CargarDatos gets the argument, which may be null, and falls back to this.expediente
            // set above. Enable state is applied last.
            crearListaEtiquetasExpediente();
            cargarEtiquetas();
            CargarDatos(expediente);
            DeshabilitarEdicion();
        }

        /// <summary>
        /// Enables or disables the three section panels as a whole, following HabilitarEdicion.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            // Disabling a panel disables all of its child controls at once, whatever each field's
            // SoloLectura is.
            pnlEmplazamiento.Enabled = _habilitarEdicion;
            pnlFechas.Enabled = _habilitarEdicion;
            pnlOtrosDatos.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Every entry uses section FormExpPral; the second string is the key under which
        /// cambiarValor stores that caption.
        /// </summary>
        private void crearListaEtiquetasExpediente()
        {
            // Dictionary.Add throws on a duplicate key, so the map is emptied before a second
            // Inicializar refills it.
            ListaExpedientes.Clear();

            // For example, renaming txtDirección stores the new text under the pair (FormExpPral,
            // ExpDir).
            ListaExpedientes.Add(txtDirección, new TuplaEtiqueta("FormExpPral", "ExpDir"));
            ListaExpedientes.Add(txtPoblacion, new TuplaEtiqueta("FormExpPral", "ExpPob"));
            ListaExpedientes.Add(txtMunicipio, new TuplaEtiqueta("FormExpPral", "ExpMun"));
            ListaExpedientes.Add(txtCodigoPostal, new TuplaEtiqueta("FormExpPral", "ExpCp"));
            ListaExpedientes.Add(txtProvincia, new TuplaEtiqueta("FormExpPral", "ExpProv"));
            ListaExpedientes.Add(txtPais, new TuplaEtiqueta("FormExpPral", "ExpProv"));

            ListaExpedientes.Add(txtFechaEncargo, new TuplaEtiqueta("FormExpPral", "Expfencargo"));
            ListaExpedientes.Add(txtFechaVisadoColegial, new TuplaEtiqueta("FormExpPral", "Expfvisado"));
            ListaExpedientes.Add(txtFechaLicenciaObras, new TuplaEtiqueta("FormExpPral", "Expflicencia"));
            ListaExpedientes.Add(txtFechaComienzoObras, new TuplaEtiqueta("FormExpPral", "Expfcomienzo"));
            ListaExpedientes.Add(txtFechaFinObras, new TuplaEtiqueta("FormExpPral", "Expffinal"));
            ListaExpedientes.Add(txtFechaCierreObras, new TuplaEtiqueta("FormExpPral", "Expfcierre"));

            ListaExpedientes.Add(txtCosteFinal, new TuplaEtiqueta("FormExpPral", "ExpcostefinArq"));

            // The three header labels share the same section but each has its own key.
            ListaExpedientes.Add(lblEmplazamiento, new TuplaEtiqueta("FormExpPral", "Label140"));
            ListaExpedientes.Add(lblFechas, new TuplaEtiqueta("FormExpPral", "Label146"));
            ListaExpedientes.Add(lblOtrosDatos, new TuplaEtiqueta("FormExpPral", "Label135"));
        }

        /// <summary>
        /// Copies captions from EtiquetasIni onto the controls, then attaches a rename menu to each
        /// mapped MNCampo or LabelMN. Calling it again replaces each LabelMN's menu with a new
        /// ContextMenu.
        /// </summary>
        private void cargarEtiquetas()
        {
            // MNCampo captions are set through Etiqueta, and the header labels through Text.
            txtDirección.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpDir;
            txtPoblacion.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpPob;
            txtMunicipio.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpMun;
            txtCodigoPostal.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpCp;
            txtProvincia.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpProv;
            txtPais.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpPais;

            txtFechaEncargo.Etiqueta = AppContext.AppContext.EtiquetasIni.Expfencargo;
            txtFechaVisadoColegial.Etiqueta = AppContext.AppContext.EtiquetasIni.Expfvisado;
            txtFechaLicenciaObras.Etiqueta = AppContext.AppContext.EtiquetasIni.Expflicencia;
            txtFechaComienzoObras.Etiqueta = AppContext.AppContext.EtiquetasIni.Expfcomienzo;
            txtFechaFinObras.Etiqueta = AppContext.AppContext.EtiquetasIni.Expffinal;
            txtFechaCierreObras.Etiqueta = AppContext.AppContext.EtiquetasIni.Expfcierre;

            txtCosteFinal.Etiqueta = AppContext.AppContext.EtiquetasIni.ExpcostefinArq;

            lblEmplazamiento.Text = AppContext.AppContext.EtiquetasIni.Label140;
            lblFechas.Text = AppContext.AppContext.EtiquetasIni.Label146;
            lblOtrosDatos.Text = AppContext.AppContext.EtiquetasIni.Label135;

            // This flag shows or hides pnlEmplazamiento, which holds the final-cost box and the
            // lblOtrosDatos caption, not the address fields. configuracion must already be set, so
            // this method runs only after Inicializar has stored it.
            pnlEmplazamiento.Visible = configuracion.bVerCosteEmplExp;

            // Only controls in the map get a rename menu; any other control gets its caption but
            // no menu.
            foreach (var item in ListaExpedientes)
            {
                Control control = item.Key;
                // This is an exact type match, so a control derived from MNCampo or LabelMN gets
                // no rename menu.
                if (control.GetType() == typeof(MNCampo))
                {
                    MNCampo campo = (MNCampo)control;

                    // C# 5 gives each foreach pass its own item and campo, so every menu renames
                    // the control it was built for.
                    campo.CrearContextMenuEtiqueta(MODIFICAR_ETIQUETA, (sender, args) =>
                    {
                        // The dialog opens with the current caption filled in. Any result other
                        // than OK leaves the caption and the settings unchanged.
                        frmCambiarLabel frm = new frmCambiarLabel(campo.Etiqueta);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The control is updated first, so both the stored value and the copy
                            // made by GuardarEtiquetasTodosExpedientes read the new caption.
                            campo.Etiqueta = frm.Texto;
                            // This stores the new caption under the pair from ListaExpedientes.
                            // The next call then copies every on-screen caption back into
                            // EtiquetasIni.
                            AppContext.AppContext.EtiquetasIni.cambiarValor(item.Value.campo, item.Value.predefinido, campo.Etiqueta);
                            GuardarEtiquetasTodosExpedientes();
                        }
                    });
                }

                // This is not an else-if, but a control's type can equal only one of the two
                // types, so at most one branch runs.
                if (control.GetType() == typeof(LabelMN))
                {
                    LabelMN label = (LabelMN)control;

                    // The one menu item runs the same rename flow as the field branch, reading and
                    // writing Text instead of Etiqueta.
                    ContextMenu cm = new ContextMenu();
                    MenuItem mi = new MenuItem(MODIFICAR_ETIQUETA);
                    mi.Click += (sender, args) =>
                    {
                        frmCambiarLabel frm = new frmCambiarLabel(label.Text);
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            label.Text = frm.Texto;
                            AppContext.AppContext.EtiquetasIni.cambiarValor(item.Value.campo, item.Value.predefinido, label.Text);
                            GuardarEtiquetasTodosExpedientes();
                        }
                    };

                    cm.MenuItems.Add(mi);
                    // This replaces any earlier menu; setting soloLectura to true sets it back to
                    // null.
                    label.ContextMenu = cm;
                }
            }
        }

        /// <summary>
        /// Pushes every current caption back into the settings object, so it matches the screen
        /// after any single rename.
        /// </summary>
        private void GuardarEtiquetasTodosExpedientes()
        {
            // Each assignment overwrites its settings value even when that caption did not change.
            AppContext.AppContext.EtiquetasIni.ExpDir = txtDirección.Etiqueta;
            AppContext.AppContext.EtiquetasIni.ExpPob = txtPoblacion.Etiqueta;
            AppContext.AppContext.EtiquetasIni.ExpMun = txtMunicipio.Etiqueta;
            AppContext.AppContext.EtiquetasIni.ExpCp = txtCodigoPostal.Etiqueta;
            AppContext.AppContext.EtiquetasIni.ExpProv = txtProvincia.Etiqueta;
            AppContext.AppContext.EtiquetasIni.ExpPais = txtPais.Etiqueta;

            AppContext.AppContext.EtiquetasIni.Expfencargo = txtFechaEncargo.Etiqueta;
            AppContext.AppContext.EtiquetasIni.Expfvisado = txtFechaVisadoColegial.Etiqueta;
            AppContext.AppContext.EtiquetasIni.Expflicencia = txtFechaLicenciaObras.Etiqueta;
            AppContext.AppContext.EtiquetasIni.Expfcomienzo = txtFechaComienzoObras.Etiqueta;
            AppContext.AppContext.EtiquetasIni.Expffinal = txtFechaFinObras.Etiqueta;
            AppContext.AppContext.EtiquetasIni.Expfcierre = txtFechaCierreObras.Etiqueta;

            AppContext.AppContext.EtiquetasIni.ExpcostefinArq = txtCosteFinal.Etiqueta;

            AppContext.AppContext.EtiquetasIni.Label140 = lblEmplazamiento.Text;
            AppContext.AppContext.EtiquetasIni.Label146 = lblFechas.Text;
            AppContext.AppContext.EtiquetasIni.Label135 = lblOtrosDatos.Text;
        }

        /// <summary>
        /// Text fields get the string through Text, not Valor, and the value from the entity is
        /// passed on unchanged.
        /// </summary>
        private void asignarTexto(MNCampo txt, string texto)
        {
            txt.Text = texto;

            // If a control's Tag holds a TextBox, that box is kept in sync with the displayed
            // text.
            TextBox tagInfo = txt.Tag as TextBox;
            if (tagInfo != null) tagInfo.Text = txt.Text;
        }

        private void asignarFecha(MNCampo txt, DateTime? fecha)
        {
            // A missing date clears the field instead of leaving the previous record's value.
            if (fecha.HasValue) txt.Valor = fecha.Value;
            else txt.Valor = null;

            // This copies txt.Text, not the DateTime, so the mirror gets the text as the field
            // shows it after Valor is set.
            TextBox tagInfo = txt.Tag as TextBox;
            if (tagInfo != null) tagInfo.Text = txt.Text;
        }

        /// <summary>
        /// Copies the seven text values and the six dates from the entity into the controls;
        /// GuardarDatos reads the same properties back.
        /// </summary>
        public void CargarDatos(expedien expediente)
        {
            // A null argument falls back to the entity from Inicializar, so Inicializar must have
            // run first.
            if (expediente == null) expediente = this.expediente;
            asignarTexto(txtDirección, expediente.sdirArq);
            asignarTexto(txtPoblacion, expediente.spobArq);
            asignarTexto(txtMunicipio, expediente.smuniArq);
            asignarTexto(txtCodigoPostal, expediente.scpArq);
            asignarTexto(txtProvincia, expediente.sprovArq);
            asignarTexto(txtPais, expediente.spaisArq);

            // costefinArq is passed as a string, so the cost goes through asignarTexto like the
            // address fields.
            asignarTexto(txtCosteFinal, expediente.costefinArq);

            // The dates load in the on-screen order of their fields, left to right, from x = 2 for
            // the order date to x = 663 for the closing date.
            asignarFecha(txtFechaEncargo, expediente.fencargoArq);
            asignarFecha(txtFechaVisadoColegial, expediente.fvisadoArq);
            asignarFecha(txtFechaLicenciaObras, expediente.flicenciaArq);
            asignarFecha(txtFechaComienzoObras, expediente.finicioObraArq);
            asignarFecha(txtFechaFinObras, expediente.ffinobraArq);
            asignarFecha(txtFechaCierreObras, expediente.fcierreobraArq);

        }

        /// <summary>
        /// Reloads the fields from the entity kept by Inicializar.
        /// </summary>
        public void CargarDatos()
        {
            CargarDatos(null);
        }

        /// <summary>
        /// This only writes the control values into the entity in memory. Nothing here persists it.
        /// </summary>
        public void GuardarDatos(expedien expediente)
        {
            // With a null argument the values go into the entity from Inicializar, so callers see
            // them through the expediente property.
            if (expediente == null) expediente = this.expediente;
            expediente.sdirArq = txtDirección.Text;
            expediente.spobArq = txtPoblacion.Text;
            expediente.smuniArq = txtMunicipio.Text;
            expediente.scpArq = txtCodigoPostal.Text;
            expediente.sprovArq = txtProvincia.Text;
            expediente.spaisArq = txtPais.Text;

            // The final cost is stored exactly as typed, with no numeric parsing.
            expediente.costefinArq = txtCosteFinal.Text;

            // Dates are read with obtenerFecha rather than Text, the reverse of asignarFecha,
            // which sets Valor.
            expediente.fencargoArq = txtFechaEncargo.obtenerFecha();
            expediente.fvisadoArq = txtFechaVisadoColegial.obtenerFecha();
            expediente.flicenciaArq = txtFechaLicenciaObras.obtenerFecha();
            expediente.finicioObraArq = txtFechaComienzoObras.obtenerFecha();
            expediente.ffinobraArq = txtFechaFinObras.obtenerFecha();
            expediente.fcierreobraArq = txtFechaCierreObras.obtenerFecha();
        }

        /// <summary>
        /// Writes into the entity kept by Inicializar.
        /// </summary>
        public void GuardarDatos()
        {
            GuardarDatos(null);
        }

        protected override void Dispose(bool disposing)
        {
            // The base call always runs, whether or not components exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three Dock.Top panels inside the auto-scrolling panel2, which fills
        /// pnlContenedor. Their locations match the stacking: pnlOtrosDatos with the address at y =
        /// 0, pnlFechas at 142 and pnlEmplazamiento with the cost at 237. The heights 142 + 95 + 91
        /// add up to panel2's height of 328. Designer captions such as "labelMN1" are replaced by
        /// cargarEtiquetas.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.pnlEmplazamiento = new Panel();
            this.groupBox1 = new GroupBox();
            this.txtCosteFinal = new MNCampo();
            this.lblOtrosDatos = new LabelMN();
            this.pnlFechas = new Panel();
            this.groupBox2 = new GroupBox();
            this.txtFechaCierreObras = new MNCampo();
            this.txtFechaLicenciaObras = new MNCampo();
            this.txtFechaVisadoColegial = new MNCampo();
            this.txtFechaEncargo = new MNCampo();
            this.txtFechaFinObras = new MNCampo();
            this.txtFechaComienzoObras = new MNCampo();
            this.lblFechas = new LabelMN();
            this.pnlOtrosDatos = new Panel();
            this.groupBox3 = new GroupBox();
            this.txtDirección = new MNCampo();
            this.txtPoblacion = new MNCampo();
            this.txtMunicipio = new MNCampo();
            this.txtPais = new MNCampo();
            this.txtCodigoPostal = new MNCampo();
            this.txtProvincia = new MNCampo();
            this.lblEmplazamiento = new LabelMN();
            this.pnlContenedor = new Panel();
            this.panel2.SuspendLayout();
            this.pnlEmplazamiento.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlFechas.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlOtrosDatos.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.pnlEmplazamiento);
            this.panel2.Controls.Add(this.pnlFechas);
            this.panel2.Controls.Add(this.pnlOtrosDatos);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(809, 328);
            this.panel2.TabIndex = 0;
            // 
            // pnlEmplazamiento
            // 
            this.pnlEmplazamiento.BackColor = Color.Transparent;
            this.pnlEmplazamiento.Controls.Add(this.groupBox1);
            this.pnlEmplazamiento.Controls.Add(this.lblOtrosDatos);
            this.pnlEmplazamiento.Dock = DockStyle.Top;
            this.pnlEmplazamiento.Location = new Point(0, 237);
            this.pnlEmplazamiento.Name = "pnlEmplazamiento";
            this.pnlEmplazamiento.Padding = new Padding(3);
            this.pnlEmplazamiento.Size = new Size(809, 91);
            this.pnlEmplazamiento.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCosteFinal);
            this.groupBox1.Location = new Point(9, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(790, 60);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // txtCosteFinal
            // 
            this.txtCosteFinal.BackColor = SystemColors.Window;
            this.txtCosteFinal.Color = Color.FromArgb(33, 33, 33);
            this.txtCosteFinal.ColumnasQueOcupa = 0;
            this.txtCosteFinal.Etiqueta = "Coste Final";
            this.txtCosteFinal.FilasQueOcupa = 0;
            this.txtCosteFinal.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtCosteFinal.Location = new Point(3, 10);
            this.txtCosteFinal.MaxLength = 0;
            this.txtCosteFinal.MinimumSize = new Size(0, 43);
            this.txtCosteFinal.Name = "txtCosteFinal";
            this.txtCosteFinal.Size = new Size(122, 43);
            this.txtCosteFinal.SoloLectura = false;
            this.txtCosteFinal.TabIndex = 0;
            this.txtCosteFinal.Tipo = TipoCampo.Texto;
            this.txtCosteFinal.Valor = "";
            // 
            // lblOtrosDatos
            // 
            this.lblOtrosDatos.AutoSize = true;
            this.lblOtrosDatos.campoTipoFicherocli = null;
            this.lblOtrosDatos.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblOtrosDatos.LlaveEtiexcel = null;
            this.lblOtrosDatos.LlaveIni = null;
            this.lblOtrosDatos.Location = new Point(6, 3);
            this.lblOtrosDatos.Name = "lblOtrosDatos";
            this.lblOtrosDatos.SeccionIni = null;
            this.lblOtrosDatos.Size = new Size(60, 13);
            this.lblOtrosDatos.TabIndex = 7;
            this.lblOtrosDatos.TablaEtiexcel = null;
            this.lblOtrosDatos.Text = "labelMN1";
            // 
            // pnlFechas
            // 
            this.pnlFechas.BackColor = Color.Transparent;
            this.pnlFechas.Controls.Add(this.groupBox2);
            this.pnlFechas.Controls.Add(this.lblFechas);
            this.pnlFechas.Dock = DockStyle.Top;
            this.pnlFechas.Location = new Point(0, 142);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Padding = new Padding(3);
            this.pnlFechas.Size = new Size(809, 95);
            this.pnlFechas.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtFechaCierreObras);
            this.groupBox2.Controls.Add(this.txtFechaLicenciaObras);
            this.groupBox2.Controls.Add(this.txtFechaVisadoColegial);
            this.groupBox2.Controls.Add(this.txtFechaEncargo);
            this.groupBox2.Controls.Add(this.txtFechaFinObras);
            this.groupBox2.Controls.Add(this.txtFechaComienzoObras);
            this.groupBox2.Location = new Point(9, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(790, 63);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // txtFechaCierreObras
            // 
            this.txtFechaCierreObras.BackColor = SystemColors.Window;
            this.txtFechaCierreObras.Color = Color.FromArgb(33, 33, 33);
            this.txtFechaCierreObras.ColumnasQueOcupa = 0;
            this.txtFechaCierreObras.Etiqueta = "Fecha Cierre de Obra";
            this.txtFechaCierreObras.FilasQueOcupa = 0;
            this.txtFechaCierreObras.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtFechaCierreObras.Location = new Point(663, 12);
            this.txtFechaCierreObras.MaxLength = 255;
            this.txtFechaCierreObras.MinimumSize = new Size(121, 20);
            this.txtFechaCierreObras.Name = "txtFechaCierreObras";
            this.txtFechaCierreObras.Size = new Size(121, 44);
            this.txtFechaCierreObras.SoloLectura = false;
            this.txtFechaCierreObras.TabIndex = 5;
            this.txtFechaCierreObras.Tipo = TipoCampo.Fecha;
            this.txtFechaCierreObras.Valor = null;
            // 
            // txtFechaLicenciaObras
            // 
            this.txtFechaLicenciaObras.BackColor = SystemColors.Window;
            this.txtFechaLicenciaObras.Color = Color.FromArgb(33, 33, 33);
            this.txtFechaLicenciaObras.ColumnasQueOcupa = 0;
            this.txtFechaLicenciaObras.Etiqueta = "Fecha Licencia de Obras";
            this.txtFechaLicenciaObras.FilasQueOcupa = 0;
            this.txtFechaLicenciaObras.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtFechaLicenciaObras.Location = new Point(259, 12);
            this.txtFechaLicenciaObras.MaxLength = 255;
            this.txtFechaLicenciaObras.MinimumSize = new Size(123, 20);
            this.txtFechaLicenciaObras.Name = "txtFechaLicenciaObras";
            this.txtFechaLicenciaObras.Size = new Size(131, 44);
            this.txtFechaLicenciaObras.SoloLectura = false;
            this.txtFechaLicenciaObras.TabIndex = 2;
            this.txtFechaLicenciaObras.Tipo = TipoCampo.Fecha;
            this.txtFechaLicenciaObras.Valor = null;
            // 
            // txtFechaVisadoColegial
            // 
            this.txtFechaVisadoColegial.BackColor = SystemColors.Window;
            this.txtFechaVisadoColegial.Color = Color.FromArgb(33, 33, 33);
            this.txtFechaVisadoColegial.ColumnasQueOcupa = 0;
            this.txtFechaVisadoColegial.Etiqueta = "Fecha Visado Colegial";
            this.txtFechaVisadoColegial.FilasQueOcupa = 0;
            this.txtFechaVisadoColegial.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtFechaVisadoColegial.Location = new Point(130, 12);
            this.txtFechaVisadoColegial.MaxLength = 255;
            this.txtFechaVisadoColegial.MinimumSize = new Size(123, 20);
            this.txtFechaVisadoColegial.Name = "txtFechaVisadoColegial";
            this.txtFechaVisadoColegial.Size = new Size(123, 43);
            this.txtFechaVisadoColegial.SoloLectura = false;
            this.txtFechaVisadoColegial.TabIndex = 1;
            this.txtFechaVisadoColegial.Tipo = TipoCampo.Fecha;
            this.txtFechaVisadoColegial.Valor = null;
            // 
            // txtFechaEncargo
            // 
            this.txtFechaEncargo.BackColor = SystemColors.Window;
            this.txtFechaEncargo.Color = Color.FromArgb(33, 33, 33);
            this.txtFechaEncargo.ColumnasQueOcupa = 0;
            this.txtFechaEncargo.Etiqueta = "Fecha Encargo";
            this.txtFechaEncargo.FilasQueOcupa = 0;
            this.txtFechaEncargo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtFechaEncargo.Location = new Point(2, 12);
            this.txtFechaEncargo.MaxLength = 255;
            this.txtFechaEncargo.MinimumSize = new Size(122, 20);
            this.txtFechaEncargo.Name = "txtFechaEncargo";
            this.txtFechaEncargo.Size = new Size(122, 44);
            this.txtFechaEncargo.SoloLectura = false;
            this.txtFechaEncargo.TabIndex = 0;
            this.txtFechaEncargo.Tipo = TipoCampo.Fecha;
            this.txtFechaEncargo.Valor = null;
            // 
            // txtFechaFinObras
            // 
            this.txtFechaFinObras.BackColor = SystemColors.Window;
            this.txtFechaFinObras.Color = Color.FromArgb(33, 33, 33);
            this.txtFechaFinObras.ColumnasQueOcupa = 0;
            this.txtFechaFinObras.Etiqueta = "Fecha Final de Obras";
            this.txtFechaFinObras.FilasQueOcupa = 0;
            this.txtFechaFinObras.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtFechaFinObras.Location = new Point(537, 12);
            this.txtFechaFinObras.MaxLength = 255;
            this.txtFechaFinObras.MinimumSize = new Size(120, 20);
            this.txtFechaFinObras.Name = "txtFechaFinObras";
            this.txtFechaFinObras.Size = new Size(120, 44);
            this.txtFechaFinObras.SoloLectura = false;
            this.txtFechaFinObras.TabIndex = 4;
            this.txtFechaFinObras.Tipo = TipoCampo.Fecha;
            this.txtFechaFinObras.Valor = null;
            // 
            // txtFechaComienzoObras
            // 
            this.txtFechaComienzoObras.BackColor = SystemColors.Window;
            this.txtFechaComienzoObras.Color = Color.FromArgb(33, 33, 33);
            this.txtFechaComienzoObras.ColumnasQueOcupa = 0;
            this.txtFechaComienzoObras.Etiqueta = "Fecha Comienzo de Obras";
            this.txtFechaComienzoObras.FilasQueOcupa = 0;
            this.txtFechaComienzoObras.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtFechaComienzoObras.Location = new Point(396, 12);
            this.txtFechaComienzoObras.MaxLength = 255;
            this.txtFechaComienzoObras.MinimumSize = new Size(135, 20);
            this.txtFechaComienzoObras.Name = "txtFechaComienzoObras";
            this.txtFechaComienzoObras.Size = new Size(135, 44);
            this.txtFechaComienzoObras.SoloLectura = false;
            this.txtFechaComienzoObras.TabIndex = 3;
            this.txtFechaComienzoObras.Tipo = TipoCampo.Fecha;
            this.txtFechaComienzoObras.Valor = null;
            // 
            // lblFechas
            // 
            this.lblFechas.AutoSize = true;
            this.lblFechas.campoTipoFicherocli = null;
            this.lblFechas.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblFechas.LlaveEtiexcel = null;
            this.lblFechas.LlaveIni = null;
            this.lblFechas.Location = new Point(6, 3);
            this.lblFechas.Name = "lblFechas";
            this.lblFechas.SeccionIni = null;
            this.lblFechas.Size = new Size(60, 13);
            this.lblFechas.TabIndex = 6;
            this.lblFechas.TablaEtiexcel = null;
            this.lblFechas.Text = "labelMN1";
            // 
            // pnlOtrosDatos
            // 
            this.pnlOtrosDatos.BackColor = Color.Transparent;
            this.pnlOtrosDatos.Controls.Add(this.groupBox3);
            this.pnlOtrosDatos.Controls.Add(this.lblEmplazamiento);
            this.pnlOtrosDatos.Dock = DockStyle.Top;
            this.pnlOtrosDatos.Location = new Point(0, 0);
            this.pnlOtrosDatos.Name = "pnlOtrosDatos";
            this.pnlOtrosDatos.Padding = new Padding(3);
            this.pnlOtrosDatos.Size = new Size(809, 142);
            this.pnlOtrosDatos.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtDirección);
            this.groupBox3.Controls.Add(this.txtPoblacion);
            this.groupBox3.Controls.Add(this.txtMunicipio);
            this.groupBox3.Controls.Add(this.txtPais);
            this.groupBox3.Controls.Add(this.txtCodigoPostal);
            this.groupBox3.Controls.Add(this.txtProvincia);
            this.groupBox3.Location = new Point(9, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(790, 112);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            // 
            // txtDirección
            // 
            this.txtDirección.BackColor = SystemColors.Window;
            this.txtDirección.Color = Color.FromArgb(33, 33, 33);
            this.txtDirección.ColumnasQueOcupa = 0;
            this.txtDirección.Etiqueta = "Dirección";
            this.txtDirección.FilasQueOcupa = 0;
            this.txtDirección.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtDirección.Location = new Point(3, 13);
            this.txtDirección.MaxLength = 0;
            this.txtDirección.MinimumSize = new Size(0, 43);
            this.txtDirección.Name = "txtDirección";
            this.txtDirección.Size = new Size(781, 43);
            this.txtDirección.SoloLectura = false;
            this.txtDirección.TabIndex = 0;
            this.txtDirección.Tipo = TipoCampo.Texto;
            this.txtDirección.Valor = "";
            // 
            // txtPoblacion
            // 
            this.txtPoblacion.BackColor = SystemColors.Window;
            this.txtPoblacion.Color = Color.FromArgb(33, 33, 33);
            this.txtPoblacion.ColumnasQueOcupa = 0;
            this.txtPoblacion.Etiqueta = "Población";
            this.txtPoblacion.FilasQueOcupa = 0;
            this.txtPoblacion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtPoblacion.Location = new Point(3, 62);
            this.txtPoblacion.MaxLength = 0;
            this.txtPoblacion.MinimumSize = new Size(0, 43);
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new Size(160, 43);
            this.txtPoblacion.SoloLectura = false;
            this.txtPoblacion.TabIndex = 1;
            this.txtPoblacion.Tipo = TipoCampo.Texto;
            this.txtPoblacion.Valor = "";
            // 
            // txtMunicipio
            // 
            this.txtMunicipio.BackColor = SystemColors.Window;
            this.txtMunicipio.Color = Color.FromArgb(33, 33, 33);
            this.txtMunicipio.ColumnasQueOcupa = 0;
            this.txtMunicipio.Etiqueta = "Municipio";
            this.txtMunicipio.FilasQueOcupa = 0;
            this.txtMunicipio.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtMunicipio.Location = new Point(169, 62);
            this.txtMunicipio.MaxLength = 0;
            this.txtMunicipio.MinimumSize = new Size(0, 43);
            this.txtMunicipio.Name = "txtMunicipio";
            this.txtMunicipio.Size = new Size(163, 43);
            this.txtMunicipio.SoloLectura = false;
            this.txtMunicipio.TabIndex = 2;
            this.txtMunicipio.Tipo = TipoCampo.Texto;
            this.txtMunicipio.Valor = "";
            // 
            // txtPais
            // 
            this.txtPais.BackColor = SystemColors.Window;
            this.txtPais.Color = Color.FromArgb(33, 33, 33);
            this.txtPais.ColumnasQueOcupa = 0;
            this.txtPais.Etiqueta = "País";
            this.txtPais.FilasQueOcupa = 0;
            this.txtPais.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtPais.Location = new Point(614, 62);
            this.txtPais.MaxLength = 0;
            this.txtPais.MinimumSize = new Size(0, 43);
            this.txtPais.Name = "txtPais";
            this.txtPais.Size = new Size(171, 43);
            this.txtPais.SoloLectura = false;
            this.txtPais.TabIndex = 5;
            this.txtPais.Tipo = TipoCampo.Texto;
            this.txtPais.Valor = "";
            // 
            // txtCodigoPostal
            // 
            this.txtCodigoPostal.BackColor = SystemColors.Window;
            this.txtCodigoPostal.Color = Color.FromArgb(33, 33, 33);
            this.txtCodigoPostal.ColumnasQueOcupa = 0;
            this.txtCodigoPostal.Etiqueta = "Código Postal";
            this.txtCodigoPostal.FilasQueOcupa = 0;
            this.txtCodigoPostal.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtCodigoPostal.Location = new Point(338, 62);
            this.txtCodigoPostal.MaxLength = 5;
            this.txtCodigoPostal.MinimumSize = new Size(0, 43);
            this.txtCodigoPostal.Name = "txtCodigoPostal";
            this.txtCodigoPostal.Size = new Size(99, 43);
            this.txtCodigoPostal.SoloLectura = false;
            this.txtCodigoPostal.TabIndex = 3;
            this.txtCodigoPostal.Tipo = TipoCampo.Texto;
            this.txtCodigoPostal.Valor = "";
            // 
            // txtProvincia
            // 
            this.txtProvincia.BackColor = SystemColors.Window;
            this.txtProvincia.Color = Color.FromArgb(33, 33, 33);
            this.txtProvincia.ColumnasQueOcupa = 0;
            this.txtProvincia.Etiqueta = "Provincia";
            this.txtProvincia.FilasQueOcupa = 0;
            this.txtProvincia.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.txtProvincia.Location = new Point(443, 62);
            this.txtProvincia.MaxLength = 0;
            this.txtProvincia.MinimumSize = new Size(0, 43);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new Size(165, 43);
            this.txtProvincia.SoloLectura = false;
            this.txtProvincia.TabIndex = 4;
            this.txtProvincia.Tipo = TipoCampo.Texto;
            this.txtProvincia.Valor = "";
            // 
            // lblEmplazamiento
            // 
            this.lblEmplazamiento.AutoSize = true;
            this.lblEmplazamiento.campoTipoFicherocli = null;
            this.lblEmplazamiento.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblEmplazamiento.LlaveEtiexcel = null;
            this.lblEmplazamiento.LlaveIni = null;
            this.lblEmplazamiento.Location = new Point(6, 3);
            this.lblEmplazamiento.Name = "lblEmplazamiento";
            this.lblEmplazamiento.SeccionIni = null;
            this.lblEmplazamiento.Size = new Size(60, 13);
            this.lblEmplazamiento.TabIndex = 7;
            this.lblEmplazamiento.TablaEtiexcel = null;
            this.lblEmplazamiento.Text = "labelMN1";
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.Controls.Add(this.panel2);
            this.pnlContenedor.Dock = DockStyle.Fill;
            this.pnlContenedor.Location = new Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Padding = new Padding(3);
            this.pnlContenedor.Size = new Size(815, 334);
            this.pnlContenedor.TabIndex = 38;
            // 
            // pnlPestañaEmplazamiento
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlPestañaEmplazamiento";
            this.Size = new Size(815, 334);
            this.panel2.ResumeLayout(false);
            this.pnlEmplazamiento.ResumeLayout(false);
            this.pnlEmplazamiento.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.pnlFechas.ResumeLayout(false);
            this.pnlFechas.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.pnlOtrosDatos.ResumeLayout(false);
            this.pnlOtrosDatos.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.pnlContenedor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Text of the context-menu item that opens the rename dialog.
        /// </summary>
        private static string MODIFICAR_ETIQUETA = "Modificar Etiqueta";

        /// <summary>
        /// The section and key under which one caption is stored, passed in that order to
        /// cambiarValor.
        /// </summary>
        private struct TuplaEtiqueta
        {
            /// <summary>
            /// Section name, FormExpPral for every entry in the map.
            /// </summary>
            public string campo;
            /// <summary>
            /// Key within the section, for example ExpDir for txtDirección.
            /// </summary>
            public string predefinido;

            public TuplaEtiqueta(string campo, string predefinido)
            {
                this.campo = campo;
                this.predefinido = predefinido;
            }
        }
    }
}
