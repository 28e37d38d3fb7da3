/*
 * Lets the user pick the WhatsApp recipient (case client, own lawyer or solicitor, office user, or
 * opposing party) and returns the choice in TipoSeleccion. The constructor builds the designer
 * controls, then hides options according to the program version, the caller's flag and a
 * configuration value. Each hidden option shrinks the form by one 17-pixel row, and the form
 * widens if a custom title needs it. Aceptar maps the checked radio button to the enum and closes
 * with DialogResult.OK, so callers should read TipoSeleccion only after that result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;

namespace Comun.WhatsApp
{
    /// <summary>
    /// Formulario que permite seleccionar si se envia a un abogado, cliente, usuario o contrario
    /// </summary>
    public class frmSeleccionarClienteWhatsapp : Controles.IxraLix.LorreVik
    {
        #region Enums
        /// <summary>
        /// Cliente is the first member, so TipoSeleccion keeps this value when the dialog is
        /// cancelled and btnAceptar_Click never runs.
        /// </summary>
        public enum TipoSeleccionWhatsApp
        {
            /// <summary>
            /// El cliente del expediente
            /// </summary>
            Cliente,
            /// <summary>
            /// El abogado o procurador propio del expediente
            /// </summary>
            AbogadoProcurador,
            /// <summary>
            /// El usuario de la oficina
            /// </summary>
            Usuario,
            /// <summary>
            /// El contrario del expediente
            /// </summary>
            Contrario
        }
        /// <summary>
        /// Permite obtener el tipo de selección realizada por el usuario.
        /// </summary>
        public TipoSeleccionWhatsApp TipoSeleccion { get; set; }
        #endregion

        #region Constructores
        /// <summary>
        /// Inicializa la ventana de selección.
        /// </summary>
        public frmSeleccionarClienteWhatsapp(bool añadirUsuario, string titulo = null)
        {
            //Componentes de inicialización.
            InitializeComponent();
            // Must run after InitializeComponent, since it edits texts, visibility and heights
            // that the designer code sets.
            InicializarSegunColectivo(añadirUsuario);
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new[] { btnAceptar, btnCancelar }, null, false, this, pnlBotones);
            var sizeInicial = TextRenderer.MeasureText(Text, Font);
            this.Text = titulo ?? this.Text;
            var sizeFinal = TextRenderer.MeasureText(Text, Font);
            this.SuspendLayout();
            // The form never gets narrower than its designer width, and it grows to fit the title
            // plus 80 pixels; a title measuring 300 pixels makes the form 380 wide if it was
            // narrower.
            this.Width = Math.Max(sizeFinal.Width + 80, this.Width);
            this.ResumeLayout();

        }
        #endregion
        #region Métodos


        /// <summary>
        /// Each hidden radio button frees a 17-pixel row, so the panel and the form each lose 17
        /// pixels for it; with the default version, añadirUsuario false and bverficcont not 1, both
        /// heights drop by 51.
        /// </summary>
        private void InicializarSegunColectivo(bool añadirUsuario)
        {
            //Modificación de textos según el tipo de programa
            switch (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma)
            {
                case Modelo.Configuracion.ObtenerConfiguracion.version.procuradores:
                    chkAbogadoProcurador.Text = "Enviar WhatsApp a Procurador Propio";
                    break;
                case Modelo.Configuracion.ObtenerConfiguracion.version.abogados:
                    chkAbogadoProcurador.Text = "Enviar WhatsApp a Abogado Propio";
                    break;
                default:
                    chkAbogadoProcurador.Visible = false;
                    pnlContenido.Height -= 17;
                    this.Height -= 17;
                    break;
            }
            //Mostrar opcion usuario
            chkUsuario.Visible = añadirUsuario;

            //Mostrar opcion contrario
            chkContrario.Visible = AppContext.AppContext.configuracion.bverficcont == 1;
            if (!añadirUsuario)
            {
                pnlContenido.Height -= 17;
                this.Height -= 17;
            }
            if (AppContext.AppContext.configuracion.bverficcont != 1)
            {
                pnlContenido.Height -= 17;
                this.Height -= 17;
            }
        }

        #endregion

        #region Eventos

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The radio buttons share one parent, so at most one is checked; Cliente starts
            // checked and the user can only move the check, so one branch assigns.
            if (chkUsuario.Checked)
                TipoSeleccion = TipoSeleccionWhatsApp.Usuario;
            else if (chkCliente.Checked)
                TipoSeleccion = TipoSeleccionWhatsApp.Cliente;
            else if (chkAbogadoProcurador.Checked)
                TipoSeleccion = TipoSeleccionWhatsApp.AbogadoProcurador;
            else if (chkContrario.Checked)
                TipoSeleccion = TipoSeleccionWhatsApp.Contrario;
            // Setting DialogResult makes the caller's ShowDialog return OK; Cancelar closes
            // through its own DialogResult and leaves TipoSeleccion unchanged.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Código generado por el Diseñador
        private Controles.IxraLix.MNPanel pnlOpciones;
        private Controles.IxraLix.MNPanel pnlBotones;
        private RadioButton chkUsuario;
        private RadioButton chkAbogadoProcurador;
        private RadioButton chkCliente;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Controles.IxraLix.MNPanel pnlContenido;
        private RadioButton chkContrario;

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
        /// Docked to the top of pnlOpciones, the radio buttons stack Cliente, Abogado, Usuario,
        /// Contrario from the top, matching their Location values, so a hidden one leaves no gap.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOpciones = new Controles.IxraLix.MNPanel();
            this.chkUsuario = new RadioButton();
            this.chkAbogadoProcurador = new RadioButton();
            this.chkCliente = new RadioButton();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.chkContrario = new RadioButton();
            this.pnlOpciones.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.BackColor = Color.White;
            this.pnlOpciones.BorderColor = Color.Empty;
            this.pnlOpciones.Controls.Add(this.chkContrario);
            this.pnlOpciones.Controls.Add(this.chkUsuario);
            this.pnlOpciones.Controls.Add(this.chkAbogadoProcurador);
            this.pnlOpciones.Controls.Add(this.chkCliente);
            this.pnlOpciones.Dock = DockStyle.Fill;
            this.pnlOpciones.Location = new Point(1, 1);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new Padding(5);
            this.pnlOpciones.Size = new Size(220, 76);
            this.pnlOpciones.TabIndex = 0;
            // 
            // chkUsuario
            // 
            this.chkUsuario.AutoSize = true;
            this.chkUsuario.Dock = DockStyle.Top;
            this.chkUsuario.Location = new Point(5, 39);
            this.chkUsuario.Name = "chkUsuario";
            this.chkUsuario.Size = new Size(210, 17);
            this.chkUsuario.TabIndex = 2;
            this.chkUsuario.Text = "Enviar WhatsApp a Usuario";
            this.chkUsuario.UseVisualStyleBackColor = true;
            // 
            // chkAbogadoProcurador
            // 
            this.chkAbogadoProcurador.AutoSize = true;
            this.chkAbogadoProcurador.Dock = DockStyle.Top;
            this.chkAbogadoProcurador.Location = new Point(5, 22);
            this.chkAbogadoProcurador.Name = "chkAbogadoProcurador";
            this.chkAbogadoProcurador.Size = new Size(210, 17);
            this.chkAbogadoProcurador.TabIndex = 1;
            this.chkAbogadoProcurador.Text = "Enviar WhatsApp a Abogado Propio";
            this.chkAbogadoProcurador.UseVisualStyleBackColor = true;
            // 
            // chkCliente
            // 
            this.chkCliente.AutoSize = true;
            this.chkCliente.Checked = true;
            this.chkCliente.Dock = DockStyle.Top;
            this.chkCliente.Location = new Point(5, 5);
            this.chkCliente.Margin = new Padding(3, 3, 3, 5);
            this.chkCliente.Name = "chkCliente";
            this.chkCliente.Size = new Size(210, 17);
            this.chkCliente.TabIndex = 0;
            this.chkCliente.TabStop = true;
            this.chkCliente.Text = "Enviar WhatsApp a Cliente";
            this.chkCliente.UseVisualStyleBackColor = true;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = Color.Empty;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Location = new Point(10, 88);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(222, 46);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(116, 6);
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
            this.btnAceptar.Location = new Point(16, 6);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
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
            this.pnlContenido.Size = new Size(222, 78);
            this.pnlContenido.TabIndex = 5;
            // 
            // chkContrario
            // 
            this.chkContrario.AutoSize = true;
            this.chkContrario.Dock = DockStyle.Top;
            this.chkContrario.Location = new Point(5, 56);
            this.chkContrario.Margin = new Padding(3, 3, 3, 5);
            this.chkContrario.Name = "chkContrario";
            this.chkContrario.Size = new Size(210, 17);
            this.chkContrario.TabIndex = 3;
            this.chkContrario.TabStop = true;
            this.chkContrario.Text = "Enviar WhatsApp a Contrario";
            this.chkContrario.UseVisualStyleBackColor = true;
            // 
            // frmSeleccionarClienteWhatsapp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.ClientSize = new Size(242, 144);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(254, 39);
            this.Name = "frmSeleccionarClienteWhatsapp";
            this.Padding = new Padding(10);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar destinatario";
            this.pnlOpciones.ResumeLayout(false);
            this.pnlOpciones.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
