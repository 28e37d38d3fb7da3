/*
 * Shows a small modal dialog that asks for a name and, depending on the constructor arguments, a
 * second value, a type filter, a state filter, a check option and a colour, then exposes what was
 * entered through read-only properties. The long constructor fills the fields, chooses their kinds
 * and labels, shows the optional panels it needs and sizes the form from the flow panel's height.
 * Aceptar validates and sets DialogResult, and FormClosing refuses to close while DialogResult is
 * None. The "Más opciones" toggle shows or hides the optional panels and grows or shrinks the form
 * by each panel's height.
 */
using Modelo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comun
{
    public class frmNombre : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// For a date-kind field this returns only the short time text of the time control, or ""
        /// when it holds no DateTime. Any other kind returns the field value as text.
        /// </summary>
        public string Nombre
        {
            get
            {
                if (mnNombre.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.Fecha)
                {
                    if (mnNombre.CampoTiempo.Value is DateTime)
                        return mnNombre.CampoTiempo.Value.Value.ToShortTimeString();
                    else
                        return "";
                }
                else
                    return mnNombre.Valor.ToString();
            }
        }

        /// <summary>
        /// Reads the second field by the same rule as Nombre.
        /// </summary>
        public string Nombre2
        {
            get
            {
                if (mnNombre2.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.Fecha)
                {
                    if (mnNombre2.CampoTiempo.Value is DateTime)
                        return mnNombre2.CampoTiempo.Value.Value.ToShortTimeString();
                    else
                        return "";
                }
                else
                    return mnNombre2.Valor.ToString();
            }
        }

        public string Tipo
        {
            get
            {
                return mnTipo.Valor.ToString();
            }
        }

        public string Estado
        {
            get
            {
                return mnEstado.Valor.ToString();
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns a plain int, so this is never null even though the type allows
        /// it. A boolean check value gives 0 or 1.
        /// </summary>
        public int? Check
        {
            get
            {
                return Convert.ToInt32(mnCheck.Valor);
            }
        }

        /// <summary>
        /// These three flags are kept from the constructor so that btnMasOpciones_Click knows which
        /// extra panels it may toggle.
        /// </summary>
        private bool _habilitarCheck;
        private bool _esPestañaAutomatica;
        private bool _mostrarColor;

        /// <summary>
        /// Holds the colour as the integer form used by the Modelo converters. It stays null until
        /// it is assigned.
        /// </summary>
        private int? _Color = null;
        public int? Color {
            get { return _Color; }
            // Each assignment, null included, is converted and redrawn as a circle image in
            // pctColor, so the preview always follows the stored value.
            set
            {
                _Color = value;
                Color color = Modelo.Conversores.Colores.DelphiIntColorToColor(value, false, true);
                pctColor.Image = Modelo.Conversores.Imagenes.CrearImagenCirculo(color, true, null);
                pctColor.SizeMode = PictureBoxSizeMode.StretchImage;
            }
        }
        #region ControlesVisuales

        private ErrorProvider errorProvider1;
        private System.ComponentModel.IContainer components = null;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private FlowLayoutPanel panel1;
        private Panel panelNombres;
        private Controles.MNCampo mnNombre2;
        private Controles.MNCampo mnNombre;
        private Panel panelTipo;
        private Controles.MNCampo mnTipo;
        private Panel panelCheck;
        private Controles.MNCampo mnCheck;
        private Panel panelEstado;
        private Controles.MNCampo mnEstado;
        private Panel pnlMasOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnMasOpciones;
        private Label lblMasOpciones;
        private Panel pnlColor;
        private Controles.LabelMN lblColor;
        private PictureBox pctColor;
        private Controles.IxraLix.DaltaVia_WinForms btnColor;
        #endregion
        /// <summary>
        /// Builds the controls and puts the caret in the first name box.
        /// </summary>
        public frmNombre()
        {
            InitializeComponent();

            this.ActiveControl = mnNombre.CampoTexto;
        }

        public frmNombre(string header, string label, string texto, int? check = null, bool habilitarCheck = false,
            int? longitudMaxima = null, bool? bloquearTexto = false, bool? mostrar2Campos = false, string etiquetaNombre = "", string etiquetaNombre2 = "",
            string texto2 = "", Modelo.Configuracion.Visualizacion.TipoCampo? campotipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto, Modelo.Configuracion.Visualizacion.TipoCampo? campotipo2 = Modelo.Configuracion.Visualizacion.TipoCampo.Texto, 
            bool mostrarFiltroTipo = false, List<string> lstTipos = null, string textoTipoFiltro = "", string etiquetaTipo = "Tipo",
            bool MostrarFiltroEstado = false, List<string> lstEstados = null, string textoEstadoFiltro = "",
            bool pestañaAutomatica = false, string etiquetaCheck = null, bool mostrarColor = false, int? color = null) : this()
        {
            mnCheck.Valor = check;
            mnNombre.Etiqueta = label;
            this.Text = header;
            mnNombre.Valor = texto;
            // A null maximum length becomes 0 on both fields.
            mnNombre.MaxLength = longitudMaxima ?? 0;
            mnNombre2.MaxLength = longitudMaxima ?? 0;
            // The nullable arguments are cast directly, so passing null for bloquearTexto,
            // campotipo or campotipo2 throws InvalidOperationException.
            mnNombre.SoloLectura = mnNombre2.SoloLectura = (bool)bloquearTexto;
            mnNombre.Tipo = (Modelo.Configuracion.Visualizacion.TipoCampo)campotipo;
            mnNombre2.Tipo =  (Modelo.Configuracion.Visualizacion.TipoCampo)campotipo2;
            _habilitarCheck = habilitarCheck;
            _esPestañaAutomatica = pestañaAutomatica;
            _mostrarColor = mostrarColor;
            if (mnNombre.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.Fecha)
            {
                DateTime fecha;
                // If parsing fails, TryParse leaves fecha at DateTime.MinValue, and that value is
                // put in the control.
                DateTime.TryParse(texto, out fecha);
                mnNombre.CampoTiempo.Value = fecha;
            }
            else
                mnNombre.Valor = texto;
            if (mnNombre2.Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.Fecha)
            {
                DateTime fecha;
                DateTime.TryParse(texto2, out fecha);
                mnNombre2.CampoTiempo.Value = fecha;
            }
            else
                mnNombre2.Valor = texto2;
            // The check label comes from etiquetaCheck when given. Otherwise it is chosen by
            // pestañaAutomatica.
            if (habilitarCheck)
            {
                if (!string.IsNullOrEmpty(etiquetaCheck))
                    mnCheck.CampoCheck.Text = etiquetaCheck;
                else
                {
                    if (pestañaAutomatica)
                        mnCheck.CampoCheck.Text = "Crear Pestaña Automática";
                    else
                        mnCheck.CampoCheck.Text = "Ocupa plaza";
                }
                mnCheck.CampoCheck.Font = new Font("Microsoft Sans Serif", 11, FontStyle.Regular, GraphicsUnit.Pixel, 0);
                mnCheck.CampoCheck.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);

                mnCheck.Visible = true;
                panelCheck.Visible = true;
            }
            // With a single name field, the second is hidden and the first widened to 250 px.
            if (!(bool)mostrar2Campos)
            {
                mnNombre2.Visible = false;
                mnNombre.Width = 250;
            }
            if (etiquetaNombre != "")
            {
                mnNombre.Etiqueta = etiquetaNombre;
            }
            if (etiquetaNombre2 != "")
            {
                mnNombre2.Etiqueta = etiquetaNombre2;
            }
            if (mostrarFiltroTipo)
            {
                // This label is replaced below by etiquetaTipo.
                mnTipo.Etiqueta = !string.IsNullOrWhiteSpace(etiquetaNombre2) ? etiquetaNombre2 : "Tipo";
                mnTipo.Visible = true;
                pnlMasOpciones.Visible = true;
                int idtipo = -1;
                // A numeric filter text is treated as a type id and shown as that type's name from
                // the expedientes service. Any other text is shown as it is.
                if (!string.IsNullOrWhiteSpace(textoTipoFiltro) && int.TryParse(textoTipoFiltro, out idtipo))
                {
                        mnTipo.Text = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, idtipo).tipoexp1;
                }
                else
                    mnTipo.Text = textoTipoFiltro;
                mnTipo.Etiqueta = etiquetaTipo;
                if (lstTipos != null)
                    mnTipo.CampoCombo.AsignarDataSource(lstTipos);

                // In this case the check panel starts hidden and is revealed with the type panel
                // by "Más opciones". The first SetChildIndex leaves panelTipo where it is. The
                // second moves panelCheck to panelTipo's index, so it flows just above the type
                // panel.
                if (habilitarCheck && !pestañaAutomatica)
                {
                    panelCheck.Visible = false;
                    int indiceTipo = panel1.Controls.IndexOf(panelTipo);
                    int indiceCheck = panel1.Controls.IndexOf(panelCheck);

                    panel1.Controls.SetChildIndex(panelTipo, indiceTipo);
                    panel1.Controls.SetChildIndex(panelCheck, indiceTipo);
                    mnTipo.Visible = true;
                    if (string.IsNullOrWhiteSpace(textoTipoFiltro))
                        mnTipo.CampoCombo.Text = "Todos";
                }
            }

            if (MostrarFiltroEstado)
            {
                mnEstado.Visible = true;
                panelEstado.Visible = true;
                mnEstado.Text = textoEstadoFiltro;
                if (lstEstados != null)
                    mnEstado.CampoCombo.AsignarDataSource(lstEstados);
            }

            if (mostrarColor)
                Color = color;

            // Because panel1 auto-sizes to its visible children, the height follows what was
            // shown. With the designer sizes, that is 281 + 40 + 70 = 391.
            this.Height = panel1.Height + btnAceptar.Height + 70;
            this.Width = 312;
        }

        /// <summary>
        /// An empty or blank name only sets the error icon and leaves DialogResult unchanged. A
        /// name over 100 characters is cut to its first 100 after a notice. The type and state
        /// checks run in every case, and they reset DialogResult to None when a visible combo is
        /// empty, which keeps the dialog open.
        /// </summary>
        private void Aceptar()
        {
            if (mnNombre.Valor.ToString().Trim() == "")
                errorProvider1.SetError(mnNombre.CampoTexto, "El nombre no puede ser vacío");
            else
            {
                if (mnNombre.Valor.ToString().Length > 100)
                {
                    MessageBox.Show("Texto demasiado largo. Solo se guardarán los 100 primeros carácteres.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    mnNombre.Valor = mnNombre.Valor.ToString().Substring(0, 100);
                }
                this.DialogResult = DialogResult.OK;
            }
            if (panelTipo.Visible && mnTipo.CampoCombo.Text == "")
            {
                MessageBox.Show("Debe indicar un tipo", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.DialogResult = DialogResult.None;
            }
            if (panelEstado.Visible && mnEstado.CampoCombo.Text == "")
            {
                MessageBox.Show("Debe indicar un estado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                this.DialogResult = DialogResult.None;
            }
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Escape closes and Enter accepts, and the key is still forwarded to the base
        /// implementation afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                this.Close();
            if (keyData == Keys.Enter)
                Aceptar();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Blocks any close while DialogResult is None, for example after Aceptar has rejected the
        /// input.
        /// </summary>
        private void frmNombre_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.None)
                e.Cancel = true;
        }

        /// <summary>
        /// The label text doubles as the state flag: when it reads "Más opciones", the panels have
        /// just been opened.
        /// </summary>
        private void btnMasOpciones_Click(object sender, EventArgs e)
        {
            panelTipo.Visible = !panelTipo.Visible;
            if (_habilitarCheck && !_esPestañaAutomatica)
                panelCheck.Visible = !panelCheck.Visible;
            if (_mostrarColor)
                pnlColor.Visible = !pnlColor.Visible;
            bool esMasOpciones = lblMasOpciones.Text == "Más opciones";
            btnMasOpciones.Image = (esMasOpciones ? Properties.Resources.flecha_arriba_2 : Properties.Resources.flecha_abajo_2);
            lblMasOpciones.Text = (esMasOpciones ? "Menos opciones" : "Más opciones");
            // Runs after the toggles, so each panel's Visible already reflects its new state when
            // the height is adjusted.
            AjustarAlturaForm((Panel)panelTipo);
            if (_mostrarColor)
                AjustarAlturaForm((Panel)pnlColor);
            if (_habilitarCheck && !_esPestañaAutomatica)
                AjustarAlturaForm((Panel)panelCheck);
        }

        /// <summary>
        /// Adds the control's height when it is visible and subtracts it when hidden. The 52 px
        /// type panel, for example, grows the form by 52 and later shrinks it by 52.
        /// </summary>
        private void AjustarAlturaForm(Control ctrl)
        {
            if (ctrl.Visible)
                this.Height += ctrl.Height;
            else
                this.Height -= ctrl.Height;
        }

        /// <summary>
        /// Cancelling the dialog leaves the colour as it was. An accepted colour is converted to
        /// the integer form and goes through the Color setter, which redraws the preview.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            Controles.MNColorDialog cd = new Controles.MNColorDialog();
            cd.AllowFullOpen = true;

            if (cd.ShowDialog() != DialogResult.OK)
                return;

            Color = Modelo.Conversores.Colores.ColorToDelphiIntColor(cd.Color);
        }

        /// <summary>
        /// Releases the components container, which owns errorProvider1, before the base form
        /// disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. panel1 is a top-down, auto-sizing flow panel, so hidden panels take
        /// no space. KeyPreview lets ProcessCmdKey see Enter and Escape, and the base OnAceptar
        /// event is routed to the same handler as the Aceptar button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelNombres = new System.Windows.Forms.Panel();
            this.mnNombre2 = new Controles.MNCampo();
            this.mnNombre = new Controles.MNCampo();
            this.panelEstado = new System.Windows.Forms.Panel();
            this.mnEstado = new Controles.MNCampo();
            this.panelTipo = new System.Windows.Forms.Panel();
            this.mnTipo = new Controles.MNCampo();
            this.panelCheck = new System.Windows.Forms.Panel();
            this.mnCheck = new Controles.MNCampo();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.btnColor = new Controles.IxraLix.DaltaVia_WinForms();
            this.pctColor = new System.Windows.Forms.PictureBox();
            this.lblColor = new Controles.LabelMN();
            this.pnlMasOpciones = new System.Windows.Forms.Panel();
            this.btnMasOpciones = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblMasOpciones = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelNombres.SuspendLayout();
            this.panelEstado.SuspendLayout();
            this.panelTipo.SuspendLayout();
            this.panelCheck.SuspendLayout();
            this.pnlColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctColor)).BeginInit();
            this.pnlMasOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(53, 311);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 291;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(149, 311);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 292;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panelNombres);
            this.panel1.Controls.Add(this.panelEstado);
            this.panel1.Controls.Add(this.panelTipo);
            this.panel1.Controls.Add(this.panelCheck);
            this.panel1.Controls.Add(this.pnlColor);
            this.panel1.Controls.Add(this.pnlMasOpciones);
            this.panel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panel1.Location = new System.Drawing.Point(13, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(270, 281);
            this.panel1.TabIndex = 295;
            // 
            // panelNombres
            // 
            this.panelNombres.Controls.Add(this.mnNombre2);
            this.panelNombres.Controls.Add(this.mnNombre);
            this.panelNombres.Location = new System.Drawing.Point(0, 3);
            this.panelNombres.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panelNombres.Name = "panelNombres";
            this.panelNombres.Size = new System.Drawing.Size(270, 52);
            this.panelNombres.TabIndex = 0;
            // 
            // mnNombre2
            // 
            this.mnNombre2.AutoHideBorder = false;
            this.mnNombre2.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre2.ColumnasQueOcupa = 0;
            this.mnNombre2.Etiqueta = "Nombre Campo 2";
            this.mnNombre2.FilasQueOcupa = 0;
            this.mnNombre2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre2.Location = new System.Drawing.Point(138, 2);
            this.mnNombre2.MaxLength = 0;
            this.mnNombre2.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre2.Name = "mnNombre2";
            this.mnNombre2.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.mnNombre2.Size = new System.Drawing.Size(120, 49);
            this.mnNombre2.SoloLectura = false;
            this.mnNombre2.TabIndex = 40;
            this.mnNombre2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre2.Valor = "";
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre Campo";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(12, 2);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.mnNombre.Size = new System.Drawing.Size(120, 49);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 39;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // panelEstado
            // 
            this.panelEstado.Controls.Add(this.mnEstado);
            this.panelEstado.Location = new System.Drawing.Point(0, 55);
            this.panelEstado.Margin = new System.Windows.Forms.Padding(0);
            this.panelEstado.Name = "panelEstado";
            this.panelEstado.Size = new System.Drawing.Size(270, 52);
            this.panelEstado.TabIndex = 3;
            this.panelEstado.Visible = false;
            // 
            // mnEstado
            // 
            this.mnEstado.AutoHideBorder = false;
            this.mnEstado.BackColor = System.Drawing.SystemColors.Window;
            this.mnEstado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEstado.ColumnasQueOcupa = 0;
            this.mnEstado.Etiqueta = "Estado";
            this.mnEstado.FilasQueOcupa = 0;
            this.mnEstado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstado.Location = new System.Drawing.Point(13, 2);
            this.mnEstado.MaxLength = 0;
            this.mnEstado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEstado.Name = "mnEstado";
            this.mnEstado.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.mnEstado.Size = new System.Drawing.Size(244, 49);
            this.mnEstado.SoloLectura = false;
            this.mnEstado.TabIndex = 40;
            this.mnEstado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnEstado.Valor = "";
            this.mnEstado.Visible = false;
            // 
            // panelTipo
            // 
            this.panelTipo.Controls.Add(this.mnTipo);
            this.panelTipo.Location = new System.Drawing.Point(0, 107);
            this.panelTipo.Margin = new System.Windows.Forms.Padding(0);
            this.panelTipo.Name = "panelTipo";
            this.panelTipo.Size = new System.Drawing.Size(270, 52);
            this.panelTipo.TabIndex = 1;
            this.panelTipo.Visible = false;
            // 
            // mnTipo
            // 
            this.mnTipo.AutoHideBorder = false;
            this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "Nombre Tipo";
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new System.Drawing.Point(13, 2);
            this.mnTipo.MaxLength = 0;
            this.mnTipo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.mnTipo.Size = new System.Drawing.Size(244, 49);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 40;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipo.Valor = "";
            this.mnTipo.Visible = false;
            // 
            // panelCheck
            // 
            this.panelCheck.Controls.Add(this.mnCheck);
            this.panelCheck.Location = new System.Drawing.Point(0, 169);
            this.panelCheck.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panelCheck.Name = "panelCheck";
            this.panelCheck.Size = new System.Drawing.Size(270, 32);
            this.panelCheck.TabIndex = 2;
            this.panelCheck.Visible = false;
            // 
            // mnCheck
            // 
            this.mnCheck.AutoHideBorder = false;
            this.mnCheck.BackColor = System.Drawing.SystemColors.Window;
            this.mnCheck.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCheck.ColumnasQueOcupa = 0;
            this.mnCheck.Etiqueta = "";
            this.mnCheck.FilasQueOcupa = 0;
            this.mnCheck.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCheck.Location = new System.Drawing.Point(16, -11);
            this.mnCheck.MaxLength = 0;
            this.mnCheck.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCheck.Name = "mnCheck";
            this.mnCheck.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.mnCheck.Size = new System.Drawing.Size(158, 43);
            this.mnCheck.SoloLectura = false;
            this.mnCheck.TabIndex = 38;
            this.mnCheck.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnCheck.Valor = false;
            this.mnCheck.Visible = false;
            // 
            // pnlColor
            // 
            this.pnlColor.Controls.Add(this.btnColor);
            this.pnlColor.Controls.Add(this.pctColor);
            this.pnlColor.Controls.Add(this.lblColor);
            this.pnlColor.Location = new System.Drawing.Point(0, 201);
            this.pnlColor.Margin = new System.Windows.Forms.Padding(0);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(270, 52);
            this.pnlColor.TabIndex = 6;
            this.pnlColor.Visible = false;
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnColor.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.SinFondo;
            this.btnColor.FlatAppearance.BorderSize = 0;
            this.btnColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnColor.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnColor.ForeColor = System.Drawing.Color.White;
            this.btnColor.Location = new System.Drawing.Point(100, 14);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(24, 24);
            this.btnColor.TabIndex = 2;
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // pctColor
            // 
            this.pctColor.Location = new System.Drawing.Point(62, 14);
            this.pctColor.Name = "pctColor";
            this.pctColor.Size = new System.Drawing.Size(24, 24);
            this.pctColor.TabIndex = 1;
            this.pctColor.TabStop = false;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.campoTipoFicherocli = null;
            this.lblColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblColor.LlaveEtiexcel = null;
            this.lblColor.LlaveIni = null;
            this.lblColor.Location = new System.Drawing.Point(16, 19);
            this.lblColor.Name = "lblColor";
            this.lblColor.SeccionIni = null;
            this.lblColor.Size = new System.Drawing.Size(31, 13);
            this.lblColor.TabIndex = 0;
            this.lblColor.TablaEtiexcel = null;
            this.lblColor.Text = "Color";
            // 
            // pnlMasOpciones
            // 
            this.pnlMasOpciones.Controls.Add(this.btnMasOpciones);
            this.pnlMasOpciones.Controls.Add(this.lblMasOpciones);
            this.pnlMasOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasOpciones.Location = new System.Drawing.Point(3, 256);
            this.pnlMasOpciones.Name = "pnlMasOpciones";
            this.pnlMasOpciones.Size = new System.Drawing.Size(264, 22);
            this.pnlMasOpciones.TabIndex = 5;
            this.pnlMasOpciones.Visible = false;
            // 
            // btnMasOpciones
            // 
            this.btnMasOpciones.BackColor = System.Drawing.Color.White;
            this.btnMasOpciones.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Luminoso;
            this.btnMasOpciones.EstiloSeleccionable = false;
            this.btnMasOpciones.FlatAppearance.BorderSize = 0;
            this.btnMasOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnMasOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnMasOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMasOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnMasOpciones.ForeColor = System.Drawing.Color.White;
            this.btnMasOpciones.Image = global::Comun.Properties.Resources.flecha_abajo_2;
            this.btnMasOpciones.Location = new System.Drawing.Point(13, 1);
            this.btnMasOpciones.Name = "btnMasOpciones";
            this.btnMasOpciones.Size = new System.Drawing.Size(26, 17);
            this.btnMasOpciones.TabIndex = 1;
            this.btnMasOpciones.UseVisualStyleBackColor = false;
            this.btnMasOpciones.Click += new System.EventHandler(this.btnMasOpciones_Click);
            // 
            // lblMasOpciones
            // 
            this.lblMasOpciones.AutoSize = true;
            this.lblMasOpciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblMasOpciones.Location = new System.Drawing.Point(26, 1);
            this.lblMasOpciones.Name = "lblMasOpciones";
            this.lblMasOpciones.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblMasOpciones.Size = new System.Drawing.Size(105, 17);
            this.lblMasOpciones.TabIndex = 0;
            this.lblMasOpciones.Text = "Más opciones";
            this.lblMasOpciones.Click += new System.EventHandler(this.btnMasOpciones_Click);
            // 
            // frmNombre
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(296, 356);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(16, 170);
            this.Name = "frmNombre";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nombre de Consulta";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNombre_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelNombres.ResumeLayout(false);
            this.panelEstado.ResumeLayout(false);
            this.panelTipo.ResumeLayout(false);
            this.panelCheck.ResumeLayout(false);
            this.pnlColor.ResumeLayout(false);
            this.pnlColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctColor)).EndInit();
            this.pnlMasOpciones.ResumeLayout(false);
            this.pnlMasOpciones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
