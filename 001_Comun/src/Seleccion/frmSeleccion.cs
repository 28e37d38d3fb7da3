/*
 * Shows a modal choice among the entries of a string-keyed dictionary, either as radio buttons or
 * as a combo box, and returns the value of the chosen entry. The caller runs Inicializar before
 * showing the form. The Load handler then shows only the panel for the chosen mode, fills it, and
 * sizes the window to the visible panels. After the dialog closes, OpcionSeleccionada reads the
 * choice from the control that mode used. In radio mode, each radio's Tag holds its position in
 * the dictionary's key order, which links the shown text back to the stored value.
 */
using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seleccion
{
public class frmSeleccion : Form
{
    /// <summary>
    /// The numeric values matter: InicializarControles compares them as text with panel Tags, so
    /// Radio (0) matches pnlOpcionRadio's Tag "0" and Combo (1) matches pnlOpcionCombo's Tag "1".
    /// </summary>
    public enum TipoSeleccion
    {
        Radio,
        Combo
    }

    public enum EstiloBotonera
    {
        Default = -1,
        BotonesClasico,
        MenuSuperior
    }

    public EstiloBotonera EstiloBotones { get { return this._estiloBotonera; } set { this._estiloBotonera = value; } }
    public TipoSeleccion Tipo { get { return this._tipo; } set { this._tipo = value; } }

    /// <summary>
    /// Both branches throw a plain Exception when nothing is selected, and any other mode raises
    /// NotSupportedException.
    /// </summary>
    public object OpcionSeleccionada
    {
        get
        {
            switch (this._tipo)
            {
                case TipoSeleccion.Radio:
                    return this.GetOpcionSelRadio();
                case TipoSeleccion.Combo:
                    return this.GetOpcionSelCombo();
                default:
                    throw new NotSupportedException();
            }
        }
    }

    EstiloBotonera _estiloBotonera = EstiloBotonera.MenuSuperior;
    /// <summary>
    /// Combo is this field's default, but Inicializar overwrites it and defaults its own parameter
    /// to Radio.
    /// </summary>
    TipoSeleccion _tipo = TipoSeleccion.Combo;
    /// <summary>
    /// -1 means no preselection, and an index outside the filled items is ignored as well.
    /// </summary>
    int _defaultIndex = -1;
    Dictionary<string, object> _opciones = null;

    System.ComponentModel.IContainer components = null;

    public frmSeleccion()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Stores the options and the mode that the Load handler reads, so it has to run before the
    /// form is shown. An empty or whitespace title or prompt leaves the designer's text in place.
    /// </summary>
    public void Inicializar(Dictionary<string, object> opciones, string tituloVentana = null, string textoOpcion = null, TipoSeleccion tipo = TipoSeleccion.Radio, int defaultIndex = -1)
    {
        this._opciones = opciones;
        this._tipo = tipo;
        this._defaultIndex = defaultIndex;
        if (!string.IsNullOrWhiteSpace(tituloVentana))
            this.Text = tituloVentana;
        if (!string.IsNullOrWhiteSpace(textoOpcion))
            this.lblTextoOpcion.Text = textoOpcion;
    }

    private void frmSeleccion_Load(object sender, EventArgs e)
    {
        // A null or empty dictionary leaves nothing to pick, so the result is set to Cancel and no
        // controls are built.
        if ((this._opciones?.Count ?? 0) == 0)
        {
            this.DialogResult = DialogResult.Cancel;
            return;
        }

        this.InicializarControles();
    }

    private void InicializarControles()
    {
        foreach (Panel cp in this.pnlOpciones.Controls.Cast<Panel>().ToList())
        {
            cp.Visible = cp.Tag != null && cp.Tag.ToString() == ((short)this._tipo).ToString();
        }

        switch (this._tipo)
        {
            case TipoSeleccion.Combo:
                this.InicializarOpcionCombo();
                break;
            case TipoSeleccion.Radio:
                this.InicializarOpcionRadio();
                break;
        }

        int altoPanelOpciones = 40;
        // The heights of the visible panels docked directly on the form are summed, and 40 is
        // added. These are pnlContenido, which auto-sizes around the shown option panel, and
        // pnlBotones. With the designer sizes 149 + 54, this gives an outer window height of 243.
        int altoControlesUI = this.Controls.Cast<Control>().Where(x => x as Panel != null && x.Visible == true).Sum(x => x.Height);

        this.Height = altoControlesUI + altoPanelOpciones;
    }

    private void InicializarOpcionCombo()
    {
        Controles.IxraLix.MNComboBox combo = this.cbOpciones.CampoCombo;
        // If the preselect index falls outside the items that AuxCombos produced, it is skipped.
        AuxCombos.rellenarComboConDiccionario(combo, this._opciones, true);
        if (this._defaultIndex >= 0 && this._defaultIndex < combo.Items.Count)
            combo.SelectedIndex = this._defaultIndex;
    }

    private void InicializarOpcionRadio()
    {
        int i = 0;
        List<RadioButton> radios = new List<RadioButton>();
        // Keys are paired with radios in enumeration order: the i-th key becomes the text of the
        // radio tagged i, and its value stays in the dictionary.
        foreach (string tipo in this._opciones.Keys)
        {
            var radio = GetRadio(i);
            radio.Text = tipo;
            radios.Add(radio);
            i++;
        }

        if (this._defaultIndex >= 0 && this._defaultIndex < radios.Count)
            radios[this._defaultIndex].Checked = true;
    }

    private object GetOpcionSelCombo()
    {
        object rsp = this.cbOpciones.CampoCombo.SelectedValue;
        if (rsp == null)
            throw new Exception("Selección no válida.");

        return rsp;
    }

    private object GetOpcionSelRadio()
    {
        var rad = this.pnlOpcionRadio.Controls.Cast<RadioButton>().FirstOrDefault(r => r.Checked);
        int index = -1;
        if (rad == null || !int.TryParse(rad.Tag?.ToString() ?? "", out index))
            throw new Exception("Selección no válida.");

        // The parsed Tag is a position in Keys order, so it is turned back into a key and then
        // into the stored value. This relies on the dictionary being unchanged since the radios
        // were built.
        string key = this._opciones.Keys.ToList()[index];
        return this._opciones[key];
    }

    /// <summary>
    /// Obtiene la opción de las que hay en el panel si contiene la opción solicitada con indexOpcion.
    /// En caso contrario, crea una nueva.
    /// </summary>
    private RadioButton GetRadio(int indexOpcion)
    {
        var radios = this.pnlOpcionRadio.Controls.Cast<RadioButton>().ToList();
        RadioButton radio;
        // The designer radio radOpc_1 carries Tag "0", so index 0 reuses it and higher indexes
        // create new radios. A reused radio is made visible again.
        if (!radios.Any(r => r.Tag.ToString() == indexOpcion.ToString()))
        {
            radio = new RadioButton();
            radio.Name = "radOpc_" + indexOpcion;
            radio.Dock = DockStyle.Top;
            radio.Tag = indexOpcion.ToString();
            this.pnlOpcionRadio.Controls.Add(radio);
            radio.SendToBack();
            // Copying radOpc_1's padding spaces the created radios like the designer one.
            radio.Padding = this.radOpc_1.Padding;
        }
        else
        {
            radio = radios.First(r => r.Tag.ToString() == indexOpcion.ToString());
            radio.Visible = true;
        }

        return radio;
    }

    private void btnAceptar_Click(object sender, EventArgs e)
    {
        // The designer gives btnAceptar a Cancel DialogResult, and this handler sets the form's
        // result to OK.
        this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.pnlPregunta = new Controles.IxraLix.MNPanel();
            this.lblTextoOpcion = new Controles.LabelMN();
            this.pnlOpcionRadio = new System.Windows.Forms.Panel();
            this.radOpc_1 = new System.Windows.Forms.RadioButton();
            this.pnlOpcionCombo = new System.Windows.Forms.Panel();
            this.cbOpciones = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlOpciones = new System.Windows.Forms.Panel();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnlPregunta.SuspendLayout();
            this.pnlOpcionRadio.SuspendLayout();
            this.pnlOpcionCombo.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPregunta
            // 
            this.pnlPregunta.Controls.Add(this.lblTextoOpcion);
            this.pnlPregunta.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPregunta.Location = new System.Drawing.Point(5, 5);
            this.pnlPregunta.Name = "pnlPregunta";
            this.pnlPregunta.Size = new System.Drawing.Size(410, 45);
            this.pnlPregunta.TabIndex = 0;
            // 
            // lblTextoOpcion
            // 
            this.lblTextoOpcion.BackColor = System.Drawing.SystemColors.Window;
            this.lblTextoOpcion.campoTipoFicherocli = null;
            this.lblTextoOpcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTextoOpcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTextoOpcion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTextoOpcion.LlaveEtiexcel = null;
            this.lblTextoOpcion.LlaveIni = null;
            this.lblTextoOpcion.Location = new System.Drawing.Point(0, 0);
            this.lblTextoOpcion.Margin = new System.Windows.Forms.Padding(0);
            this.lblTextoOpcion.Name = "lblTextoOpcion";
            this.lblTextoOpcion.Padding = new System.Windows.Forms.Padding(4);
            this.lblTextoOpcion.SeccionIni = null;
            this.lblTextoOpcion.Size = new System.Drawing.Size(410, 45);
            this.lblTextoOpcion.TabIndex = 0;
            this.lblTextoOpcion.TablaEtiexcel = null;
            this.lblTextoOpcion.Text = "Selecciona una opción:";
            this.lblTextoOpcion.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlOpcionRadio
            // 
            this.pnlOpcionRadio.AutoSize = true;
            this.pnlOpcionRadio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpcionRadio.Controls.Add(this.radOpc_1);
            this.pnlOpcionRadio.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpcionRadio.Location = new System.Drawing.Point(0, 57);
            this.pnlOpcionRadio.Name = "pnlOpcionRadio";
            this.pnlOpcionRadio.Size = new System.Drawing.Size(410, 27);
            this.pnlOpcionRadio.TabIndex = 1;
            this.pnlOpcionRadio.Tag = "0";
            // 
            // radOpc_1
            // 
            this.radOpc_1.AutoSize = true;
            this.radOpc_1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radOpc_1.Location = new System.Drawing.Point(0, 0);
            this.radOpc_1.Name = "radOpc_1";
            this.radOpc_1.Padding = new System.Windows.Forms.Padding(15, 5, 5, 5);
            this.radOpc_1.Size = new System.Drawing.Size(410, 27);
            this.radOpc_1.TabIndex = 0;
            this.radOpc_1.TabStop = true;
            this.radOpc_1.Tag = "0";
            this.radOpc_1.Text = "Opción 1";
            this.radOpc_1.UseVisualStyleBackColor = true;
            // 
            // pnlOpcionCombo
            // 
            this.pnlOpcionCombo.Controls.Add(this.cbOpciones);
            this.pnlOpcionCombo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpcionCombo.Location = new System.Drawing.Point(0, 0);
            this.pnlOpcionCombo.Name = "pnlOpcionCombo";
            this.pnlOpcionCombo.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlOpcionCombo.Size = new System.Drawing.Size(410, 57);
            this.pnlOpcionCombo.TabIndex = 2;
            this.pnlOpcionCombo.Tag = "1";
            // 
            // cbOpciones
            // 
            this.cbOpciones.AutoHideBorder = false;
            this.cbOpciones.BackColor = System.Drawing.SystemColors.Window;
            this.cbOpciones.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbOpciones.ColumnasQueOcupa = 0;
            this.cbOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbOpciones.Etiqueta = "";
            this.cbOpciones.FilasQueOcupa = 0;
            this.cbOpciones.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbOpciones.Location = new System.Drawing.Point(5, 0);
            this.cbOpciones.MaxLength = 0;
            this.cbOpciones.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbOpciones.Name = "cbOpciones";
            this.cbOpciones.Size = new System.Drawing.Size(400, 57);
            this.cbOpciones.SoloLectura = false;
            this.cbOpciones.TabIndex = 0;
            this.cbOpciones.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbOpciones.Valor = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotones.Location = new System.Drawing.Point(0, 149);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(420, 54);
            this.pnlBotones.TabIndex = 3;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(215, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(115, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.AutoSize = true;
            this.pnlOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpciones.BackColor = System.Drawing.SystemColors.Window;
            this.pnlOpciones.Controls.Add(this.pnlOpcionRadio);
            this.pnlOpciones.Controls.Add(this.pnlOpcionCombo);
            this.pnlOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpciones.Location = new System.Drawing.Point(5, 50);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.pnlOpciones.Size = new System.Drawing.Size(410, 94);
            this.pnlOpciones.TabIndex = 2;
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlContenido.BackColor = System.Drawing.SystemColors.Window;
            this.pnlContenido.Controls.Add(this.pnlOpciones);
            this.pnlContenido.Controls.Add(this.pnlPregunta);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(5);
            this.pnlContenido.Size = new System.Drawing.Size(420, 149);
            this.pnlContenido.TabIndex = 1;
            // 
            // frmSeleccion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(420, 224);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeleccion";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selección";
            this.Load += new System.EventHandler(this.frmSeleccion_Load);
            this.pnlPregunta.ResumeLayout(false);
            this.pnlOpcionRadio.ResumeLayout(false);
            this.pnlOpcionRadio.PerformLayout();
            this.pnlOpcionCombo.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.pnlOpciones.ResumeLayout(false);
            this.pnlOpciones.PerformLayout();
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private Controles.IxraLix.MNPanel pnlPregunta;
    private Controles.LabelMN lblTextoOpcion;
    private System.Windows.Forms.Panel pnlOpcionRadio;
    /// <summary>
    /// Serves both as the radio for index 0 and as the padding template for radios that GetRadio
    /// creates.
    /// </summary>
    private System.Windows.Forms.RadioButton radOpc_1;
    private System.Windows.Forms.Panel pnlOpcionCombo;
    private Controles.MNCampo cbOpciones;
    private System.Windows.Forms.Panel pnlBotones;
    private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
    private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
    private System.Windows.Forms.Panel pnlOpciones;
    private System.Windows.Forms.Panel pnlContenido;
    }
}
