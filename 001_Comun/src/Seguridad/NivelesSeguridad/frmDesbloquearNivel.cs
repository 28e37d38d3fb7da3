/*
 * A modal dialog that asks for a password to unlock a security level for the current user context.
 * The constructor loads the stored record for the requested level number. On Load, the level's
 * label is shown read-only and the window is brought forward. Pressing Aceptar runs
 * DesbloquearNivel, which accepts the supervisor password, the master level password or the
 * level's own password. It records the attempt when audit logging is on and closes the dialog with
 * OK only on success, leaving Aceptado true for the caller to read.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Properties;
using Controles;
using Controles.Auxiliar.Extensiones;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.LOPD;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Windows.Forms;

namespace Comun.Seguridad.NivelesSeguridad
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    ///     Esta ventana permite desbloquear un nivel de seguridad en la aplicación con una contraseña.
    /// </summary>
    public class frmDesbloquearNivel : LorreVik
    {
        private readonly ContextoUsu contexto;
        private readonly System.Collections.Generic.List<nivelpermisos> listaNiveles;
        private readonly bool esInformesTimeReport;
        private readonly nivelpermisos nivelBD;
        private Modelo.Entidades.Operador opeSupervisor;
        private readonly string origen;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlCentral;
        private System.Windows.Forms.PictureBox imgVerClave;
        private System.Windows.Forms.Label label1;
        private Controles.MNCampo mnClaveNivel;
        private Controles.MNCampo mnNiveles;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;

        /// <summary>
        ///     Indica si el nivel ha sido desbloqueado.
        /// </summary>
        public bool Aceptado { get; private set; }

        private nivelpermisos nivelMaestro;
        /// <summary>
        /// Looked up on first access and then cached; a null result is not cached, so the lookup
        /// runs again on the next access.
        /// </summary>
        private nivelpermisos NivelMaestro { get { return nivelMaestro ?? (nivelMaestro = ServicioNivelesSeguridad.BuscarNivelMaestro(contexto)); } }

        public frmDesbloquearNivel(ContextoUsu contexto, int nivel, string origen, bool esInformesTimeReport = false)
        {
            this.InitializeComponent();
            this.contexto = contexto;
            this.Icon = Resources.Permisos;
            // nivelBD may be null; in that case the label lookup uses level 0 and the audit
            // entries use -1.
            nivelBD = ServicioNivelesSeguridad.ObtenerNivelPermisos(contexto.instancia, contexto.numEmpresa, nivel);
            this.origen = origen;
            this.esInformesTimeReport = esInformesTimeReport;
        }

        private void ConfigurarModo()
        {
            mnNiveles.Valor = ObtenerEtiquetaNivel();
            mnNiveles.SoloLectura = true;
            mnNiveles.Enabled = false;
            pnlCentral.PosicionarCursorEnPrimerControlEditable();

            // A minimized dialog is only restored; otherwise toggling TopMost on and off raises it
            // above other windows without leaving it pinned on top.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            else
            {
                TopMost = true;
                Focus();
                BringToFront();
                TopMost = false;
            }
        }

        private string ObtenerEtiquetaNivel()
        {
            // Prefers the predefined description for the level number, then the stored
            // description, then the literal "Nivel 0".
            return
            ServicioNivelesSeguridad.ObtenerDescripcionNivelPredefinido(nivelBD?.nivel ?? 0, false)
            ?? nivelBD?.descripcion
            ?? "Nivel 0";
        }

        private bool DesbloquearNivel()
        {

            string clave = mnClaveNivel.Text;
            string claveEncriptada = Claves.encriptar(clave);
            bool esLaClaveNivelMaestro = false;
            // -1 stands for a missing level record and is the value logged in that case.
            var niveldsactualpwd = nivelBD?.nivel ?? -1; ;

            // The supervisor operator is fetched once and reused on later attempts while the
            // dialog stays open.
            opeSupervisor = (opeSupervisor ?? ServicioOperador.buscarOperador(contexto.instancia, "Supervisor", false));

            // Checks run in order: the typed text against the supervisor's stored password through
            // comprobarClave, then the encrypted text against the master level password. An empty
            // master password never matches.
            var aceptado = ServicioComun.comprobarClave(clave, opeSupervisor.Clave, false);

            if (!aceptado)//si es el supuesto de Supervisor ya daria aceptado, de lo contrario comprobaria el supuesto de nivelMaestro.
                aceptado = !string.IsNullOrEmpty(NivelMaestro?.password) && NivelMaestro?.password == claveEncriptada;

            // Only reached when neither of the checks above matched; compares the encrypted text
            // with the password stored for this level.
            if (!aceptado)//y si claveEncriptada no es la de supervisor, ni la nivelMaestro, entonces comprobaria el supuesto de nivel de empresa.
                esLaClaveNivelMaestro = nivelBD?.password == claveEncriptada;

            if (aceptado || esLaClaveNivelMaestro)
            {
                Aceptado = true;
                //Siempre tiene que ser nivel 0, dado que es con el que damos el acceso, si es que es correcta la clave... y en el caso de que es 
                //supuesto de clave nivel => Se pondra el nivel que le corresponde a la empresa... De lo contrario aceptado quedaria a false... y no se daria acceso.
                short nivelSuperioroIgual = (aceptado) ? (short)0 : (short)niveldsactualpwd;

                if (ServicioAuditoria.GestionDeLogsActivada(contexto.instancia, contexto.numEmpresa))
                    RegistroAccionesLopd.RegistrarPermisoNivelPrivacidad(contexto.instancia, contexto.numEmpresa, contexto.operador, nivelSuperioroIgual, aceptado || esLaClaveNivelMaestro, origen);
            }

            else
            {
                // A failed attempt is logged with the level number and false, then focus returns
                // to the password box so the user can retry.
                if (ServicioAuditoria.GestionDeLogsActivada(contexto.instancia, contexto.numEmpresa))
                    RegistroAccionesLopd.RegistrarPermisoNivelPrivacidad(contexto.instancia, contexto.numEmpresa, contexto.operador, (short)niveldsactualpwd, false, origen);

                MessageBoxHelper.ShowWarning("Contraseña incorrecta");
                mnClaveNivel.CampoTexto.Focus();
            }

            return aceptado || esLaClaveNivelMaestro;
        }

        private void frmDesbloquearNivel_Load(object sender, EventArgs e)
        {
            ConfigurarModo();
            MNCampo.CopiarConfiguracionDeEtiqueta(mnClaveNivel, label1);
            // When the application places button bars at the top, the Aceptar and Cancelar buttons
            // are moved into a top bar built by AuxMNStyle.
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnCancelar }, null, false, null, pnlBotones);
            }
        }

        private void imgVerClave_Click(object sender, EventArgs e)
        {
            // Toggles masking of the typed password and swaps the eye icon to match the new state.
            mnClaveNivel.CampoTexto.Properties.UseSystemPasswordChar = !mnClaveNivel.CampoTexto.Properties.UseSystemPasswordChar;
            imgVerClave.Image = mnClaveNivel.CampoTexto.Properties.UseSystemPasswordChar ? Resources.icono_ojo_cerrado_blanco : Resources.icono_ojo_abierto_blanco;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // On a wrong password the dialog stays open, so the user can try again.
            if (DesbloquearNivel())
                Cerrar(DialogResult.OK);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Cerrar(DialogResult.Cancel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load handler, so ConfigurarModo runs only after the
        /// constructor has loaded nivelBD.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.imgVerClave = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mnClaveNivel = new Controles.MNCampo();
            this.mnNiveles = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgVerClave)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCentral
            // 
            this.pnlCentral.AutoScroll = true;
            this.pnlCentral.BackColor = System.Drawing.Color.White;
            this.pnlCentral.Controls.Add(this.imgVerClave);
            this.pnlCentral.Controls.Add(this.label1);
            this.pnlCentral.Controls.Add(this.mnClaveNivel);
            this.pnlCentral.Controls.Add(this.mnNiveles);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(308, 188);
            this.pnlCentral.TabIndex = 2;
            // 
            // imgVerClave
            // 
            this.imgVerClave.Image = Resources.icono_ojo_cerrado_blanco;
            this.imgVerClave.Location = new System.Drawing.Point(220, 89);
            this.imgVerClave.Name = "imgVerClave";
            this.imgVerClave.Size = new System.Drawing.Size(25, 25);
            this.imgVerClave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgVerClave.TabIndex = 7;
            this.imgVerClave.TabStop = false;
            this.imgVerClave.Click += new System.EventHandler(this.imgVerClave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "1. Nivel de Seguridad";
            // 
            // mnClaveNivel
            // 
            this.mnClaveNivel.AutoHideBorder = false;
            this.mnClaveNivel.BackColor = System.Drawing.SystemColors.Window;
            this.mnClaveNivel.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnClaveNivel.ColumnasQueOcupa = 0;
            this.mnClaveNivel.Etiqueta = "2. Introduce la contraseña";
            this.mnClaveNivel.FilasQueOcupa = 0;
            this.mnClaveNivel.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnClaveNivel.Location = new System.Drawing.Point(33, 72);
            this.mnClaveNivel.MaxLength = 0;
            this.mnClaveNivel.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnClaveNivel.Name = "mnClaveNivel";
            this.mnClaveNivel.Size = new System.Drawing.Size(170, 46);
            this.mnClaveNivel.SoloLectura = false;
            this.mnClaveNivel.TabIndex = 2;
            this.mnClaveNivel.Tipo = TipoCampo.contrasena;
            this.mnClaveNivel.Valor = "";
            // 
            // mnNiveles
            // 
            this.mnNiveles.AutoHideBorder = false;
            this.mnNiveles.BackColor = System.Drawing.SystemColors.Window;
            this.mnNiveles.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNiveles.ColumnasQueOcupa = 0;
            this.mnNiveles.Etiqueta = "";
            this.mnNiveles.FilasQueOcupa = 0;
            this.mnNiveles.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNiveles.Location = new System.Drawing.Point(33, 17);
            this.mnNiveles.MaxLength = 0;
            this.mnNiveles.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNiveles.Name = "mnNiveles";
            this.mnNiveles.Size = new System.Drawing.Size(170, 46);
            this.mnNiveles.SoloLectura = false;
            this.mnNiveles.TabIndex = 1;
            this.mnNiveles.Tipo = TipoCampo.Texto;
            this.mnNiveles.Valor = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 138);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(308, 50);
            this.pnlBotones.TabIndex = 8;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(159, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(59, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmDesbloquearNivel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(308, 188);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlCentral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDesbloquearNivel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Desbloquear Nivel";
            this.Load += new System.EventHandler(this.frmDesbloquearNivel_Load);
            this.pnlCentral.ResumeLayout(false);
            this.pnlCentral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgVerClave)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
