/*
 * A WinForms user control that lets the user link a Google Calendar account by pasting an access
 * code. Inicializar fills the labels from the shared agenda configuration, the button opens the
 * shared service's authorization address, and GuardarDatos rebuilds the shared calendar service
 * with the typed code and tests it, reporting the outcome in a message box. All state it uses
 * lives on AppContext, so Inicializar is meant to run before the panel is shown and GuardarDatos
 * when the user saves.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Comun.AppContext;

using Controles;
using Controles.IxraLix;

using Modelo.Logs;

namespace Comun.Agenda
{
    public class pnlTokenGoogleCalendar : System.Windows.Forms.UserControl
    {
        #region Variables

        private System.Windows.Forms.Label lblUltSync;
        private Controles.LabelMN lblSubtitle;
        private Controles.LabelMN lblSubtitle2;
        /// <summary>
        /// Holds the access code the user pastes after signing in; GuardarDatos reads its Text, and
        /// empty or whitespace-only input saves nothing.
        /// </summary>
        private MNCampo txtToken;
        private DaltaVia_WinForms btnCodigoAcceso;
        private LabelMN lblCuenta;
        private IContainer components = null;

        #endregion

        #region Constructores

        public pnlTokenGoogleCalendar()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Only opens the address; nothing is read back, so the user must copy the code from the
        /// browser into txtToken.
        /// </summary>
        private void btnCodigoAcceso_Click(
            object sender,
            System.EventArgs e)
        {
            // abrimos google
            Process.Start(
                Comun.AppContext.AppContext.GoogleCalendarSvc?.servicioAuthentication.AuthURI);
        }

        #endregion

        #region Métodos Estáticos

        #endregion

        #region Métodos Públicos

        public void Inicializar()
        {
            // comprobamos si hay cuenta asociada
            if (!string.IsNullOrWhiteSpace(
                AppContext.AppContext.ConfiguracionAgenda?.syncGoogleCuenta))
            {
                // Replaces the placeholder address set in InitializeComponent with the linked
                // account.
                this.lblCuenta.Text =
                    AppContext.AppContext.ConfiguracionAgenda?.syncGoogleCuenta;
            }
            else
            {
                // With no linked account, the subtitle is reworded and the account label is
                // hidden, so the placeholder address never shows.
                this.lblSubtitle.Text = string.Format(
                    "Actualmente Google Calendar no se encuentra configurado en WelleTo.");
                this.lblCuenta.Visible = false;
            }
        }

        public void GuardarDatos()
        {
            // si el campo de texto está vacío, mostramos mensaje y salimos
            if (string.IsNullOrWhiteSpace(this.txtToken.Text))
            {
                Auxiliar.MessageBoxHelper.ShowInfo(
                    "No se ha introducido ningún Código de Acceso. "
                    + "No se guardarán los cambios.");
                return;
            }

            // intentamos crear el servicio google calendar con el código de acceso
            // y probamos autentificación
            try
            {
                // recreamos el servicio para que se regenere el refresh token
                AppContext.AppContext.GoogleCalendarSvc = null;

                // asignamos código acceso al token
                AppContext.AppContext.GoogleCalendarSvc.servicioAuthentication.AuthCode =
                    this.txtToken.Text;
                // The refresh token is cleared after the new code is set, so no earlier token
                // stays on the service when TestAuthentication runs.
                AppContext.AppContext.GoogleCalendarSvc.servicioAuthentication.RefreshToken =
                    null;

                // probamos la autentificación
                AppContext.AppContext.GoogleCalendarSvc.TestAuthentication();
            }
            catch (Exception ex)
            {
                // guardamos log
                LogManager.RecordError(string.Format(
                    "Excepción no contemplada: {0}",
                    ex.ToString()));

                // mostramos mensaje
                Auxiliar.MessageBoxHelper.ShowInfo(
                    "Ha habido un error al configurar el servicio de Google Calendar.");

                // Any exception from these property accesses or from the test is logged with its
                // full text and ends the save without the success message.
                return; // salimos
            }

            // Reached only when TestAuthentication returned without throwing.
            Auxiliar.MessageBoxHelper.ShowInfo(
                "Los cambios se han guardado correctamente.");
        }
        #endregion

        #region Metodos

        #endregion

        #region Métodos WinForms

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null, this branch is
            // skipped and only base.Dispose runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUltSync = new System.Windows.Forms.Label();
            this.lblSubtitle = new Controles.LabelMN();
            this.lblSubtitle2 = new Controles.LabelMN();
            this.txtToken = new Controles.MNCampo();
            this.btnCodigoAcceso = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblCuenta = new Controles.LabelMN();
            this.SuspendLayout();
            // 
            // lblUltSync
            // 
            this.lblUltSync.AutoSize = true;
            this.lblUltSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblUltSync.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblUltSync.Location = new System.Drawing.Point(15, 21);
            this.lblUltSync.Name = "lblUltSync";
            this.lblUltSync.Size = new System.Drawing.Size(257, 20);
            this.lblUltSync.TabIndex = 9;
            this.lblUltSync.Text = "Conexión con Google Calendar";
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.campoTipoFicherocli = null;
            this.lblSubtitle.Estilo = Controles.LabelMN.EEstiloLabel.Correcto;
            this.lblSubtitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblSubtitle.LlaveEtiexcel = null;
            this.lblSubtitle.LlaveIni = null;
            this.lblSubtitle.Location = new System.Drawing.Point(16, 62);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.SeccionIni = null;
            this.lblSubtitle.Size = new System.Drawing.Size(573, 27);
            this.lblSubtitle.TabIndex = 10;
            this.lblSubtitle.TablaEtiexcel = null;
            this.lblSubtitle.Text = "WelleTo Cloud está actualmente conectado con la cuenta";
            // 
            // lblSubtitle2
            // 
            this.lblSubtitle2.campoTipoFicherocli = null;
            this.lblSubtitle2.Estilo = Controles.LabelMN.EEstiloLabel.Correcto;
            this.lblSubtitle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblSubtitle2.LlaveEtiexcel = null;
            this.lblSubtitle2.LlaveIni = null;
            this.lblSubtitle2.Location = new System.Drawing.Point(16, 89);
            this.lblSubtitle2.Name = "lblSubtitle2";
            this.lblSubtitle2.SeccionIni = null;
            this.lblSubtitle2.Size = new System.Drawing.Size(573, 32);
            this.lblSubtitle2.TabIndex = 11;
            this.lblSubtitle2.TablaEtiexcel = null;
            this.lblSubtitle2.Text = "Para asociar tu cuenta de Google Calendar debes identificarte en Google y obtener" +
    " un Código de Acceso.";
            // 
            // txtToken
            // 
            this.txtToken.AutoHideBorder = false;
            this.txtToken.BackColor = System.Drawing.SystemColors.Window;
            this.txtToken.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtToken.ColumnasQueOcupa = 0;
            this.txtToken.Etiqueta = "Código Acceso";
            this.txtToken.FilasQueOcupa = 0;
            this.txtToken.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtToken.Location = new System.Drawing.Point(11, 124);
            this.txtToken.MaxLength = 0;
            this.txtToken.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new System.Drawing.Size(458, 46);
            this.txtToken.SoloLectura = false;
            this.txtToken.TabIndex = 12;
            this.txtToken.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtToken.Valor = "";
            // 
            // btnCodigoAcceso
            // 
            this.btnCodigoAcceso.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnCodigoAcceso.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.MuyPequeno;
            this.btnCodigoAcceso.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnCodigoAcceso.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCodigoAcceso.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnCodigoAcceso.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCodigoAcceso.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCodigoAcceso.ForeColor = System.Drawing.Color.White;
            this.btnCodigoAcceso.Location = new System.Drawing.Point(475, 142);
            this.btnCodigoAcceso.Name = "btnCodigoAcceso";
            this.btnCodigoAcceso.Size = new System.Drawing.Size(114, 24);
            this.btnCodigoAcceso.TabIndex = 13;
            this.btnCodigoAcceso.Text = "Obtener";
            this.btnCodigoAcceso.UseVisualStyleBackColor = false;
            this.btnCodigoAcceso.Click += new System.EventHandler(this.btnCodigoAcceso_Click);
            // 
            // lblCuenta
            // 
            this.lblCuenta.AutoSize = true;
            this.lblCuenta.campoTipoFicherocli = null;
            this.lblCuenta.LlaveEtiexcel = null;
            this.lblCuenta.LlaveIni = null;
            this.lblCuenta.Location = new System.Drawing.Point(314, 62);
            this.lblCuenta.Name = "lblCuenta";
            this.lblCuenta.SeccionIni = null;
            this.lblCuenta.Size = new System.Drawing.Size(115, 13);
            this.lblCuenta.TabIndex = 14;
            this.lblCuenta.TablaEtiexcel = null;
            this.lblCuenta.Text = "usuario@correo.example";
            // 
            // pnlTokenGoogleCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblCuenta);
            this.Controls.Add(this.btnCodigoAcceso);
            this.Controls.Add(this.txtToken);
            this.Controls.Add(this.lblSubtitle2);
            this.Controls.Add(this.lblSubtitle);
            this.Controls.Add(this.lblUltSync);
            this.Name = "pnlTokenGoogleCalendar";
            this.Size = new System.Drawing.Size(600, 300);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
