/*
 * Shows a small dialog with one text field whose label, window title and initial text are supplied
 * by the caller. The accepted text is delivered through the ValorAceptado event rather than a
 * return value, and the dialog then closes. Every key pressed in the inner text box is forwarded
 * through TeclaSeleccionada, so a subscriber can inspect each keystroke. When
 * AppContext.BotoneraArriba is set, the accept and cancel buttons are handed to
 * AuxMNStyle.CrearBotoneraSuperior together with the bottom button panel.
 */
using Comun.AppContext;
using Controles.IxraLix;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Facturas.Forms
{
    /// <summary>
    /// Clase para editar un valor
    /// </summary>
    public class frmEditarValor : MNAdjustableForm
    {
        /// <summary>
        /// Raised when the value is accepted; the string argument carries the text to use.
        /// </summary>
        public delegate void ValorAceptadoHandler(object sender, string valor);
        public event ValorAceptadoHandler ValorAceptado;

        /// <summary>
        /// Raised for each key press in the text box, with the original KeyPressEventArgs, so a
        /// subscriber may set Handled to reject the key.
        /// </summary>
        public delegate void TeclaHandler(object sender, KeyPressEventArgs e);
        public event TeclaHandler TeclaSeleccionada;

        int idValor;
        private Panel panel1;
        private Panel pnlBotonera;
        private DaltaVia btnAceptar;
        private DaltaVia btnCancelar;
        private Controles.MNCampo txtValor;
        private Panel pnlContenido;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Passing null as the value leaves the text box with no initial content.
        /// </summary>
        public frmEditarValor(string label, string title) : this(label, title, null) { }
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="label"></param>
        /// <param name="title"></param>
        /// <param name="valor"></param>
        public frmEditarValor(string label, string title, string valor)
        {
            InitializeComponent();

            txtValor.lblCampo.Text = label;
            this.Text = title;
            txtValor.CampoTexto.Text = valor;

            // The handler is attached to CampoTexto, the inner text box, because that control
            // receives the keystrokes.
            txtValor.CampoTexto.KeyPress += new KeyPressEventHandler(txtValor_KeyPress);

            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new Control[] { btnAceptar, btnCancelar }, null, true, this, new Panel[] { pnlBotonera});
        }

        /// <summary>
        /// Lanza el evento Aceptar, que devuelve el valor seleccionado
        /// </summary>
        private void Aceptar()
        {
            if (ValorAceptado != null)
            {
                ValorAceptado(this, txtValor.lblCampo.Text);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {

        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The sender passed on is the accept button, not the form.
            ValorAceptado(sender, txtValor.Text);
            this.Close();
        }

        private void txtValor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TeclaSeleccionada != null)
                TeclaSeleccionada(sender, e);
        }

        /// <summary>
        /// Limpia los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtValor = new Controles.MNCampo();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.txtValor);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(220, 123);
            this.panel1.TabIndex = 0;
            // 
            // txtValor
            // 
            this.txtValor.AutoHideBorder = false;
            this.txtValor.BackColor = System.Drawing.SystemColors.Window;
            this.txtValor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtValor.ColumnasQueOcupa = 0;
            this.txtValor.Etiqueta = "Día de Cobro";
            this.txtValor.FilasQueOcupa = 0;
            this.txtValor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtValor.Location = new System.Drawing.Point(12, 14);
            this.txtValor.MaxLength = 0;
            this.txtValor.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(191, 46);
            this.txtValor.SoloLectura = false;
            this.txtValor.TabIndex = 2;
            this.txtValor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.textBox;
            this.txtValor.Valor = "";
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.Color.White;
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(3, 74);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(220, 52);
            this.pnlBotonera.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(113, 7);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAceptar.Location = new System.Drawing.Point(17, 7);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.pnlBotonera);
            this.pnlContenido.Controls.Add(this.panel1);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(3);
            this.pnlContenido.Size = new System.Drawing.Size(226, 129);
            this.pnlContenido.TabIndex = 3;
            // 
            // frmEditarValor
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(226, 129);
            this.Controls.Add(this.pnlContenido);
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarValor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Insertar valor";
            this.panel1.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
