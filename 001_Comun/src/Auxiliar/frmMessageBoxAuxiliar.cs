/*
 * Shows a message dialog built from a title, a wrapping main text, an icon and an OK, OK/Cancel or
 * Yes/No button set, plus optional extras: a confirmation checkbox, one or two date fields and two
 * fixed warning panels. The constructor lays out the text and buttons; callers then set the public
 * properties, which show their panels and grow the form's height. The check text, the date fields
 * and DeshabilitarAceptarSinCheckSeleccionado feed HabilitarDeshabilitarAceptar, which enables or
 * disables OK, and the checkbox and date-editor events call back into it. Each button closes the
 * form with its own DialogResult, and CheckSeleccionado and the date properties return what the
 * user picked.
 */
using Controles;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    public class frmMessageBoxAuxiliar : Form
    {
        /// <summary>
        /// Selects an extra panel for the constructor to build; the constructor's switch handles
        /// AdvertenciaModificarRuta by calling cargarPanelAvisoModificarRuta.
        /// </summary>
        public enum tiposPaneles
        {
            AdvertenciaModificarRuta
        }

        /// <summary>
        /// Height in pixels that lblTextoPrincipal may reach before AjustarTamaño grows the layout;
        /// cargarPanelAvisoEliminarBloque also uses it as its growth step.
        /// </summary>
        private int LBL_BASE_HEIGHT = 39;
        private bool _DeshabilitarAceptarSinCheckSeleccionado = false;
        private string _textoCheck = null;
        private bool _tieneFecha = false;
        private bool _tieneFechaDesde = false;
        private bool _tieneFechaHasta = false;

        #region PROPIEDADES

        [System.ComponentModel.DefaultValue(false)]
        public bool DeshabilitarAceptarSinCheckSeleccionado
        { 
            get
            {
                return _DeshabilitarAceptarSinCheckSeleccionado;
            }
            set
            {
                // OK is re-evaluated only when the flag actually changes, and
                // HabilitarDeshabilitarAceptar runs even when the flag is turned off.
                if (_DeshabilitarAceptarSinCheckSeleccionado != value)
                {
                    _DeshabilitarAceptarSinCheckSeleccionado = value;
                    HabilitarDeshabilitarAceptar();
                }
            }
        }
        [System.ComponentModel.DefaultValue(null)]
        public string TextoCheck
        {
            get
            {
                return _textoCheck;
            }
            set
            {
                _textoCheck = value;
                if (!string.IsNullOrEmpty(value))
                {
                    lblTextoCheck.Text = value;

                    //Redimensionando
                    double cantidadCaracteres = 54;
                    int cantidadPixelPorLinea = 20;
                    // Estimates wrapped lines at 54 characters each and 20 pixels each; for
                    // example 120 characters gives Ceiling(2.22) = 3 lines, so the label and panel
                    // become 60 pixels high.
                    int cantLineasCheck = (int)Math.Ceiling(lblTextoCheck.Text.Length / cantidadCaracteres);
                    if (cantLineasCheck != 0)
                    {
                        lblTextoCheck.Height = cantLineasCheck * cantidadPixelPorLinea;
                        pnlCheck.Height = cantLineasCheck * cantidadPixelPorLinea;
                    }
                    // The form grows by the panel's new height every time a non-empty text is
                    // assigned.
                    this.Height += pnlCheck.Height;

                    pnlCheck.Visible = true;
                    // With the flag on, OK starts disabled until the box is ticked, since the
                    // checkbox begins unchecked.
                    if (_DeshabilitarAceptarSinCheckSeleccionado)
                        HabilitarDeshabilitarAceptar();
                }
                else
                    pnlCheck.Visible = false;
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        public bool TieneFecha
        {
            get
            {
                return _tieneFecha;
            }
            set
            {
                _tieneFecha = value;
                if (_tieneFecha)
                {
                    pnlFecha.Visible = true;
                    // The field starts at today, which passes the "today or later" test in
                    // HabilitarDeshabilitarAceptar, so OK starts enabled.
                    mnFechaDesde.Valor = DateTime.Today;

                    //Necesario para que al cambiar el valor de la fecha con el DateTimePicker, se actualizen los botones
                    mnFechaDesde.CampoFecha.EditValueChanged += new EventHandler(chkValidacion_CheckedChanged);
                    // Both editing and leaving the date editor re-run the OK check through the
                    // checkbox handler, which acts only when
                    // DeshabilitarAceptarSinCheckSeleccionado is set.
                    mnFechaDesde.CampoFecha.LostFocus += new EventHandler(chkValidacion_CheckedChanged);

                    this.Height += pnlFecha.Height;
                }
                else
                    pnlFecha.Visible = false;
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        public bool TieneFechaDesde
        {
            get
            {
                return _tieneFechaDesde;
            }
            set
            {
                _tieneFechaDesde = value;
                if (_tieneFechaDesde)
                {
                    pnlFecha.Visible = true;
                    mnFechaDesde.Valor = DateTime.Today;

                    //Necesario para que al cambiar el valor de la fecha con el DateTimePicker, se actualizen los botones
                    mnFechaDesde.CampoFecha.EditValueChanged += new EventHandler(chkValidacion_CheckedChanged);
                    mnFechaDesde.CampoFecha.LostFocus += new EventHandler(chkValidacion_CheckedChanged);

                    this.Height += pnlFecha.Height;
                }
                else
                    pnlFecha.Visible = false;
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        public bool TieneFechaHasta
        {
            get
            {
                return _tieneFechaHasta;
            }
            set
            {
                _tieneFechaHasta = value;
                // Only the second field is made visible here; pnlFecha itself is shown only by
                // TieneFecha or TieneFechaDesde.
                if (_tieneFechaHasta)
                {
                    mnFechaHasta.Visible = true;
                    mnFechaHasta.Valor = DateTime.Today;

                    //Necesario para que al cambiar el valor de la fecha con el DateTimePicker, se actualizen los botones
                    mnFechaHasta.CampoFecha.EditValueChanged += new EventHandler(chkValidacion_CheckedChanged);
                    mnFechaHasta.CampoFecha.LostFocus += new EventHandler(chkValidacion_CheckedChanged);

                    this.Height += pnlFecha.Height;
                }
                else
                    mnFechaHasta.Visible = false;
            }
        }
        public DateTime FechaSeleccionda
        {
            get
            {
                // A null value converts to DateTime.MinValue instead of throwing.
                return Convert.ToDateTime(mnFechaDesde.Valor);
            }
            set
            {
                mnFechaDesde.Valor = value;
            }
        }
        public DateTime FechaHastaSeleccionada 
        {
            get
            {
                return Convert.ToDateTime(mnFechaHasta.Valor);
            }
            set
            {
                mnFechaHasta.Valor = value;
            }
        } 

        #endregion

        #region CONSTRUCTOR Y FUNCIONES

        public frmMessageBoxAuxiliar(string titulo, string textoPrincipal, Icon icono, MessageBoxButtons botones, frmMessageBoxAuxiliar.tiposPaneles? tiposPaneles = default(frmMessageBoxAuxiliar.tiposPaneles?), int aumentoHorizontal = 0)
        {
            InitializeComponent();

            // Starts from the 160-pixel minimum so every later height change adds to a known base.
            Height = MinimumSize.Height;

            Text = titulo;
            
            lblTextoPrincipal.Text = textoPrincipal;
            lblTextoPrincipal.Font = SystemFonts.MessageBoxFont;
            lblTextoPrincipal.Width +=  aumentoHorizontal;

            // Must run after the text is set, because the AutoSize label's height (width capped at
            // 327 pixels) is what is measured.
            AjustarTamaño();

            if (tiposPaneles != null)
            {
                switch (tiposPaneles)
                {
                    case frmMessageBoxAuxiliar.tiposPaneles.AdvertenciaModificarRuta:
                        cargarPanelAvisoModificarRuta();
                        break;
                    default:
                        break;
                }
            }

            // icono must not be null, since ToBitmap is called on it directly.
            picIcono.Image = icono.ToBitmap();

            switch (botones)
            {
                case MessageBoxButtons.OK:
                    btnCancel.Visible = false;
                    // With a single button, OK takes Cancel's right-hand spot; any value not
                    // listed keeps the designer's "&Aceptar"/"&Cancelar" texts and OK/Cancel
                    // results.
                    btnOk.Location = btnCancel.Location;
                    btnOk.Text = "Aceptar";
                    break;
                case MessageBoxButtons.OKCancel:
                    btnOk.Text = "Aceptar";
                    btnCancel.Text = "Cancelar";
                    break;
                case MessageBoxButtons.YesNo:
                    btnOk.Text = "Sí";
                    // boton_Click copies the button's DialogResult to the form, so these
                    // assignments decide what ShowDialog returns.
                    btnOk.DialogResult = DialogResult.Yes;
                    btnCancel.Text = "No";
                    btnCancel.DialogResult = DialogResult.No;
                    break;
                default:
                    break;
            }
        }

        private void AjustarTamaño()
        {
            // For example, a wrapped label 65 pixels high gives 26, so the text panel and form
            // grow by 26 and the check and date panels move down 26.
            int diffHeight = lblTextoPrincipal.Height - LBL_BASE_HEIGHT;
            if (diffHeight > 0)
            {
                pnlTextoPrincipal.Height += diffHeight;
                this.Height += diffHeight;
                pnlCheck.Top += diffHeight;
                pnlFecha.Top += diffHeight;
            }
        }

        public bool CheckSeleccionado()
        {
            return chkValidacion.Checked;
        }

        private void HabilitarDeshabilitarAceptar()
        {
            // An OK is allowed only when the chosen date is today or later; yesterday disables it.
            if (TieneFecha)
                btnOk.Enabled = FechaSeleccionda.CompareTo(DateTime.Today) >= 0;

            // This rule runs last, so when both apply, the checkbox alone decides whether OK is
            // enabled.
            if (!string.IsNullOrEmpty(TextoCheck))
                this.btnOk.Enabled = chkValidacion.Checked;
        } 

        #endregion

        #region PANELES EXTRA

        public void cargarPanelAvisoModificarRuta()
        {           
            Panel panelAvisoModificarRuta = new Panel();

            // Uses the same location as pnlTextoPrincipal and is brought to front, so it covers
            // the main text instead of adding below it.
            panelAvisoModificarRuta.Location = new Point(60, 12);
            panelAvisoModificarRuta.Name = "pnlAvisoModificarRuta";
            panelAvisoModificarRuta.Size = new System.Drawing.Size(322, 45);
            panelAvisoModificarRuta.TabIndex = 1;

            Label lbl1 = new Label();
            Label lbl2 = new Label();

            lbl1.AutoSize = true;
            lbl1.Font = new System.Drawing.Font(SystemFonts.MessageBoxFont.FontFamily, SystemFonts.MessageBoxFont.Size, System.Drawing.FontStyle.Bold, SystemFonts.MessageBoxFont.Unit, ((byte)(0)));
            lbl1.ForeColor = System.Drawing.Color.Red;
            lbl1.Location = new System.Drawing.Point(0, 0);
            lbl1.Name = "lblAtencion";
            lbl1.Size = new System.Drawing.Size(94, 13);
            lbl1.TabIndex = 2;
            lbl1.Text = "¡¡¡ATENCIÓN!!!";

            lbl2.Font = SystemFonts.MessageBoxFont;
            lbl2.Dock = System.Windows.Forms.DockStyle.Top;
            lbl2.Location = new System.Drawing.Point(0, 0);
            lbl2.Name = "lblTextoPrincipal";
            lbl2.Size = new System.Drawing.Size(322, 48);
            lbl2.TabIndex = 0;
            // The leading spaces leave room on the first line for the bold red lbl1 at (0,0),
            // since lbl2 is docked to the top of the panel.
            lbl2.Text = "                             No modifique la estructura " +
                        "de carpetas desde la ventana que se muestra a continuación (Directorio de Windows).";

            panelAvisoModificarRuta.Controls.Add(lbl1);
            panelAvisoModificarRuta.Controls.Add(lbl2);
            this.Controls.Add(panelAvisoModificarRuta);

            this.Height += 10;
            panelAvisoModificarRuta.BringToFront();
        }

        public void cargarPanelAvisoEliminarBloque()
        {
            //Labels
            Label lbl1 = new Label();
            Label lbl2 = new Label();

            //Label2 - Label que se añade al panel seleccionado del bloque
            lbl2.Font = SystemFonts.MessageBoxFont;
            // Both labels start just below the main label, using its measured height as the Y
            // offset.
            lbl2.Location = new System.Drawing.Point(0, this.lblTextoPrincipal.Height);
            lbl2.Name = "lblTexto";
            lbl2.Size = new System.Drawing.Size(350, 70);
            lbl2.TabIndex = 0;
            // The gap of spaces in this text is where the bold lbl1, at X 157, is drawn, and
            // lbl1.BringToFront keeps it above lbl2.
            lbl2.Text = "Te recomendamos hacer una                                            previa." + Environment.NewLine
                         + Environment.NewLine + "¿Estás seguro de que deseas continuar?";

            //Label1 - Label que contiene el texto "Copia de Seguridad"
            lbl1.AutoSize = true;
            lbl1.Font = new System.Drawing.Font(SystemFonts.MessageBoxFont.FontFamily, SystemFonts.MessageBoxFont.Size, System.Drawing.FontStyle.Bold, SystemFonts.MessageBoxFont.Unit, ((byte)(0)));
            lbl1.ForeColor = System.Drawing.Color.Black;
            lbl1.Location = new System.Drawing.Point(157, this.lblTextoPrincipal.Height);
            lbl1.Name = "lblAtencion";
            lbl1.Size = new System.Drawing.Size(86, 12);
            lbl1.TabIndex = 2;
            lbl1.Text = "COPIA DE SEGURIDAD";

            this.pnlTextoPrincipal.Controls.Add(lbl1);
            this.pnlTextoPrincipal.Controls.Add(lbl2);
            // The text panel grows by 70, the form only by 39, and only pnlCheck is moved down;
            // pnlFecha stays where it was.
            this.pnlTextoPrincipal.Height += lbl2.Height;

            this.Height += LBL_BASE_HEIGHT;
            this.pnlCheck.Top += LBL_BASE_HEIGHT;

            //OTROS
            this.pnlCheck.BringToFront();
            lbl1.BringToFront();
        }

        #endregion

        #region EVENTOS

        /// <summary>
        /// Also wired to the date editors' EditValueChanged and LostFocus, so it serves as the
        /// shared trigger for re-checking OK.
        /// </summary>
        private void chkValidacion_CheckedChanged(object sender, EventArgs e)
        {
            if (this._DeshabilitarAceptarSinCheckSeleccionado)
                HabilitarDeshabilitarAceptar();
        }

        private void lblTextoCheck_Click(object sender, EventArgs e)
        {
            // Clicking the label toggles the box, which raises CheckedChanged and re-runs the OK
            // check.
            chkValidacion.Checked = !chkValidacion.Checked;
        }

        private void boton_Click(object sender, EventArgs e)
        {
            // Only SimpleButton senders are expected; both designer buttons are wired here.
            SimpleButton btn = (SimpleButton)sender;
            this.DialogResult = btn.DialogResult;
            this.Close();
        }

        #endregion

        #region DISEÑADOR

        private System.Windows.Forms.Panel pnlBotonera;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private System.Windows.Forms.PictureBox picIcono;
        private System.Windows.Forms.Label lblTextoPrincipal;
        private System.Windows.Forms.Panel pnlTextoPrincipal;
        private System.Windows.Forms.CheckBox chkValidacion;
        private System.Windows.Forms.Panel pnlCheck;
        private System.Windows.Forms.Label lblTextoCheck;
        private System.Windows.Forms.Panel pnlFecha;
        /// <summary>
        /// Date editor read through Valor and CampoFecha; mnFechaHasta sits beside it at X 164
        /// inside pnlFecha.
        /// </summary>
        private Controles.MNCampo mnFechaDesde;
        private Controles.MNCampo mnFechaHasta;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes only the designer's components container, then the form and its child controls
        /// through the base class.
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
        /// Lays out the form at 404x163; pnlCheck and pnlFecha both start hidden at the same spot
        /// (60,61), and AcceptButton and CancelButton map Enter and Esc to btnOk and btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.picIcono = new System.Windows.Forms.PictureBox();
            this.lblTextoPrincipal = new System.Windows.Forms.Label();
            this.pnlTextoPrincipal = new System.Windows.Forms.Panel();
            this.chkValidacion = new System.Windows.Forms.CheckBox();
            this.pnlCheck = new System.Windows.Forms.Panel();
            this.lblTextoCheck = new System.Windows.Forms.Label();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.mnFechaHasta = new Controles.MNCampo();
            this.mnFechaDesde = new Controles.MNCampo();
            this.pnlBotonera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcono)).BeginInit();
            this.pnlTextoPrincipal.SuspendLayout();
            this.pnlCheck.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBotonera.Controls.Add(this.btnCancel);
            this.pnlBotonera.Controls.Add(this.btnOk);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 116);
            this.pnlBotonera.MaximumSize = new System.Drawing.Size(0, 50);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(404, 47);
            this.pnlBotonera.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.Options.UseTextOptions = true;
            this.btnCancel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(313, 8);
            this.btnCancel.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 30);
            this.btnCancel.TabIndex = 36;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.boton_Click);
            // 
            // btnOk
            // 
            this.btnOk.Appearance.Options.UseTextOptions = true;
            this.btnOk.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(226, 8);
            this.btnOk.LookAndFeel.SkinName = "WelleToBotones";
            this.btnOk.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOk.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 30);
            this.btnOk.TabIndex = 35;
            this.btnOk.Text = "&Aceptar";
            this.btnOk.Click += new System.EventHandler(this.boton_Click);
            // 
            // picIcono
            // 
            this.picIcono.Location = new System.Drawing.Point(19, 15);
            this.picIcono.Name = "picIcono";
            this.picIcono.Size = new System.Drawing.Size(50, 50);
            this.picIcono.TabIndex = 1;
            this.picIcono.TabStop = false;
            // 
            // lblTextoPrincipal
            // 
            this.lblTextoPrincipal.AutoSize = true;
            this.lblTextoPrincipal.Location = new System.Drawing.Point(3, 3);
            this.lblTextoPrincipal.MaximumSize = new System.Drawing.Size(327, 0);
            this.lblTextoPrincipal.Name = "lblTextoPrincipal";
            this.lblTextoPrincipal.Size = new System.Drawing.Size(77, 13);
            this.lblTextoPrincipal.TabIndex = 1;
            this.lblTextoPrincipal.Text = "Texto Principal";
            // 
            // pnlTextoPrincipal
            // 
            this.pnlTextoPrincipal.Controls.Add(this.lblTextoPrincipal);
            this.pnlTextoPrincipal.Location = new System.Drawing.Point(60, 12);
            this.pnlTextoPrincipal.Name = "pnlTextoPrincipal";
            this.pnlTextoPrincipal.Size = new System.Drawing.Size(333, 50);
            this.pnlTextoPrincipal.TabIndex = 1;
            // 
            // chkValidacion
            // 
            this.chkValidacion.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkValidacion.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkValidacion.Location = new System.Drawing.Point(0, 0);
            this.chkValidacion.Name = "chkValidacion";
            this.chkValidacion.Size = new System.Drawing.Size(24, 42);
            this.chkValidacion.TabIndex = 0;
            this.chkValidacion.UseVisualStyleBackColor = true;
            this.chkValidacion.CheckedChanged += new System.EventHandler(this.chkValidacion_CheckedChanged);
            // 
            // pnlCheck
            // 
            this.pnlCheck.Controls.Add(this.lblTextoCheck);
            this.pnlCheck.Controls.Add(this.chkValidacion);
            this.pnlCheck.Location = new System.Drawing.Point(60, 61);
            this.pnlCheck.Name = "pnlCheck";
            this.pnlCheck.Size = new System.Drawing.Size(333, 42);
            this.pnlCheck.TabIndex = 2;
            this.pnlCheck.Visible = false;
            // 
            // lblTextoCheck
            // 
            this.lblTextoCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTextoCheck.Location = new System.Drawing.Point(24, 0);
            this.lblTextoCheck.MaximumSize = new System.Drawing.Size(307, 0);
            this.lblTextoCheck.Name = "lblTextoCheck";
            this.lblTextoCheck.Size = new System.Drawing.Size(307, 42);
            this.lblTextoCheck.TabIndex = 2;
            this.lblTextoCheck.Text = "Texto Principal";
            this.lblTextoCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTextoCheck.Click += new System.EventHandler(this.lblTextoCheck_Click);
            // 
            // pnlFecha
            // 
            this.pnlFecha.Controls.Add(this.mnFechaHasta);
            this.pnlFecha.Controls.Add(this.mnFechaDesde);
            this.pnlFecha.Location = new System.Drawing.Point(60, 61);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(333, 42);
            this.pnlFecha.TabIndex = 3;
            this.pnlFecha.Visible = false;
            // 
            // mnFechaHasta
            // 
            this.mnFechaHasta.AutoHideBorder = false;
            this.mnFechaHasta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaHasta.ColumnasQueOcupa = 0;
            this.mnFechaHasta.Etiqueta = "";
            this.mnFechaHasta.FilasQueOcupa = 0;
            this.mnFechaHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaHasta.Location = new System.Drawing.Point(164, -4);
            this.mnFechaHasta.MaxLength = 0;
            this.mnFechaHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaHasta.Name = "mnFechaHasta";
            this.mnFechaHasta.Size = new System.Drawing.Size(160, 46);
            this.mnFechaHasta.SoloLectura = false;
            this.mnFechaHasta.TabIndex = 2;
            this.mnFechaHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaHasta.Valor = null;
            this.mnFechaHasta.Visible = false;
            // 
            // mnFechaDesde
            // 
            this.mnFechaDesde.AutoHideBorder = false;
            this.mnFechaDesde.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaDesde.ColumnasQueOcupa = 0;
            this.mnFechaDesde.Etiqueta = "";
            this.mnFechaDesde.FilasQueOcupa = 0;
            this.mnFechaDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaDesde.Location = new System.Drawing.Point(0, -4);
            this.mnFechaDesde.MaxLength = 0;
            this.mnFechaDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaDesde.Name = "mnFechaDesde";
            this.mnFechaDesde.Size = new System.Drawing.Size(160, 46);
            this.mnFechaDesde.SoloLectura = false;
            this.mnFechaDesde.TabIndex = 1;
            this.mnFechaDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaDesde.Valor = null;
            // 
            // frmMessageBoxAuxiliar
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 163);
            this.Controls.Add(this.pnlFecha);
            this.Controls.Add(this.pnlTextoPrincipal);
            this.Controls.Add(this.pnlCheck);
            this.Controls.Add(this.picIcono);
            this.Controls.Add(this.pnlBotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 160);
            this.Name = "frmMessageBoxAuxiliar";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnlBotonera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcono)).EndInit();
            this.pnlTextoPrincipal.ResumeLayout(false);
            this.pnlTextoPrincipal.PerformLayout();
            this.pnlCheck.ResumeLayout(false);
            this.pnlFecha.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
