/*
 * Asks whether the WhatsApp recipient comes from selecting a record (Ficha) or from typing a
 * mobile number (Movil), and exposes the answer in TipoSeleccion. The constructor only builds the
 * designer controls. Aceptar maps the checked radio button to the enum and closes with
 * DialogResult.OK, while Cancelar closes with Cancel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.AppContext;

namespace Comun.WhatsApp
{
    /// <summary>
    /// Formulario que permite seleccionar si se envia a la ficha o a otro móvil
    /// </summary>
    public class frmSeleccionarDestinatarioWhatsapp : Controles.IxraLix.LorreVik
    {
        #region Enums
        /// <summary>
        /// Ficha is the first member, so TipoSeleccion keeps it when the dialog is cancelled.
        /// </summary>
        public enum TipoSeleccionDestinatario
        {
            Ficha,
            Movil
        }
        /// <summary>
        /// Permite obtener el tipo de selección realizada por el usuario.
        /// </summary>
        public TipoSeleccionDestinatario TipoSeleccion { get; set; }
        #endregion

        #region Constructores
        /// <summary>
        /// Inicializa la ventana de selección.
        /// </summary>
        public frmSeleccionarDestinatarioWhatsapp()
        {
            //Componentes de inicialización.
            InitializeComponent();
        }
        #endregion

        #region Eventos
        private void btnAceptar_Click(object sender, System.EventArgs e)
        {
            // chkFicha starts checked and both radio buttons share pnlOpciones, so exactly one is
            // checked here and one branch assigns.
            if (chkFicha.Checked)
                TipoSeleccion = TipoSeleccionDestinatario.Ficha;
            else if (chkMovil.Checked)
                TipoSeleccion = TipoSeleccionDestinatario.Movil;
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Código generado por el Diseñador
        private Controles.IxraLix.MNPanel pnlOpciones;
        private Controles.IxraLix.MNPanel pnlBotones;
        private RadioButton chkMovil;
        private RadioButton chkFicha;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Controles.IxraLix.MNPanel pnlContenido;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// No option is hidden at run time, so the designer sizes stay as set; this form centres on
        /// the screen rather than on its parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOpciones = new Controles.IxraLix.MNPanel();
            this.chkMovil = new RadioButton();
            this.chkFicha = new RadioButton();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlOpciones.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.BackColor = Color.White;
            this.pnlOpciones.BorderColor = Color.Empty;
            this.pnlOpciones.Controls.Add(this.chkMovil);
            this.pnlOpciones.Controls.Add(this.chkFicha);
            this.pnlOpciones.Dock = DockStyle.Fill;
            this.pnlOpciones.Location = new Point(1, 1);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new Padding(5);
            this.pnlOpciones.Size = new Size(220, 53);
            this.pnlOpciones.TabIndex = 0;
            // 
            // chkMovil
            // 
            this.chkMovil.AutoSize = true;
            this.chkMovil.Dock = DockStyle.Top;
            this.chkMovil.Location = new Point(5, 22);
            this.chkMovil.Name = "chkMovil";
            this.chkMovil.Size = new Size(210, 17);
            this.chkMovil.TabIndex = 1;
            this.chkMovil.Text = "Introducir Móvil";
            this.chkMovil.UseVisualStyleBackColor = true;
            // 
            // chkFicha
            // 
            this.chkFicha.AutoSize = true;
            this.chkFicha.Checked = true;
            this.chkFicha.Dock = DockStyle.Top;
            this.chkFicha.Location = new Point(5, 5);
            this.chkFicha.Margin = new Padding(3, 3, 3, 5);
            this.chkFicha.Name = "chkFicha";
            this.chkFicha.Size = new Size(210, 17);
            this.chkFicha.TabIndex = 0;
            this.chkFicha.TabStop = true;
            this.chkFicha.Text = "Seleccionar Ficha";
            this.chkFicha.UseVisualStyleBackColor = true;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = Color.Empty;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Location = new Point(10, 65);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(222, 46);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(116, 3);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.Location = new Point(16, 3);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = Color.FromArgb(225, 225, 225);
            this.pnlContenido.BorderColor = Color.Empty;
            this.pnlContenido.Controls.Add(this.pnlOpciones);
            this.pnlContenido.Dock = DockStyle.Fill;
            this.pnlContenido.Location = new Point(10, 10);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new Padding(1);
            this.pnlContenido.Size = new Size(222, 55);
            this.pnlContenido.TabIndex = 5;
            // 
            // frmSeleccionarDestinatarioWhatsapp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.ClientSize = new Size(242, 121);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(254, 39);
            this.Name = "frmSeleccionarDestinatarioWhatsapp";
            this.Padding = new Padding(10);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Seleccionar Destinatario";
            this.pnlOpciones.ResumeLayout(false);
            this.pnlOpciones.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
