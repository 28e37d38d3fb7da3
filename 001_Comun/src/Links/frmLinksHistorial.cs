/*
 * Shows a dialog with a links panel for one of four record kinds: a client, a file with its year,
 * or an action on either, identified by date and line. The parameterized constructor checks that
 * the identifiers the chosen kind needs were supplied, stores them in fields and throws if any
 * check fails. On Load the form puts the panel's buttons at the bottom and calls cargar. cargar
 * reads those fields and calls the matching CargarDatos overload.
 */
using Controles.IxraLix;
using System;
using System.Windows.Forms;

namespace Comun.Links
{
    public partial class frmLinksHistorial : LorreVik
    {
        string instancia;
        int numEmpresa;
        int inumexp, iyear, linea;
        DateTime dfechaact;
        Modelo.Entidades.Operador operador;
        TipoLink tipo;

        Comun.Expedientes.Pestañas.pnlPestañaLinks pnlPestañaLinks;

        /// <summary>
        /// Sets no fields, so on Load tipo is LinksCliente and inumexp is 0.
        /// </summary>
        public frmLinksHistorial()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Load runs after the constructor, so the fields that cargar reads are already set.
        /// </summary>
        private void frmLinksHistorial_Load(object sender, EventArgs e)
        {
            this.pnlPestañaLinks.posicionPnlBotones = Comun.Auxiliar.Disenho.PosicionPnlBotones.Inferior;
            cargar();
        }

        /// <summary>
        /// Every check sets one flag, so a single exception covers all failures. For example,
        /// LinksExpediente with inumexp 5 and the default iyear of -1 throws, and inumexp 0 throws
        /// for any kind.
        /// </summary>
        public frmLinksHistorial(string instancia, int numEmpresa, TipoLink tipo, Modelo.Entidades.Operador operador, int inumexp, int iyear = -1, DateTime? dfechaact = null, int linea = -1)
        {
            this.InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipo = tipo;
            this.operador = operador;
            bool error = false;

            // Controlar que nos hayan pasado los parámetros adecuados a los distintos tipos de links
            if (inumexp <= 0)
                error = true;
            switch (tipo)
            {
                case TipoLink.LinksCliente:
                    this.inumexp = inumexp;
                    break;
                case TipoLink.LinksExpediente:
                    this.inumexp = inumexp;
                    this.iyear = iyear;
                    if (iyear < 0)
                        error = true;
                    break;
                case TipoLink.LinksActuacionCliente:
                case TipoLink.LinksActuacionExpediente:
                    // The date must be present and not DateTime.MinValue, and linea must not be
                    // -1; iyear is stored as given.
                    if (dfechaact == null || dfechaact == DateTime.MinValue || linea == -1)
                        error = true;
                    else
                    {
                        this.inumexp = inumexp;
                        this.iyear = iyear;
                        this.dfechaact = dfechaact.Value;
                        this.linea = linea;
                    }
                    break;
                // Any value outside the four enum members, such as a cast integer, is rejected.
                default:
                    error = true;
                    break;
            }

            if (error)
                throw new Exception("No se puede localizar la ficha recibida como parámetro");
        }

        /// <summary>
        /// The client kinds pass no year, and the action kinds add the date and line. A kind
        /// outside the switch loads nothing.
        /// </summary>
        private void cargar()
        {
            // Cargar los datos según el tipo de links que se muestran
            switch (tipo)
            {
                case TipoLink.LinksCliente:
                    pnlPestañaLinks.CargarDatos(instancia, numEmpresa, operador, inumexp, false);
                    break;
                case TipoLink.LinksActuacionCliente:
                    pnlPestañaLinks.CargarDatos(instancia, numEmpresa, operador, inumexp, dfechaact, linea, false);
                    break;
                case TipoLink.LinksExpediente:
                    pnlPestañaLinks.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, false);
                    break;
                case TipoLink.LinksActuacionExpediente:
                    pnlPestañaLinks.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, dfechaact, linea, false);
                    break;
            }
        }

        public enum TipoLink { LinksCliente, LinksActuacionCliente, LinksExpediente, LinksActuacionExpediente }

        #region código autogenerado

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            pnlPestañaLinks = new Comun.Expedientes.Pestañas.pnlPestañaLinks();
            SuspendLayout();
            // 
            // pnlPestañaLinks
            // 
            pnlPestañaLinks.BorderStyle = BorderStyle.FixedSingle;
            pnlPestañaLinks.Dock = DockStyle.Fill;
            pnlPestañaLinks.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            pnlPestañaLinks.filtroBase = "";
            pnlPestañaLinks.filtroRapido = "";
            pnlPestañaLinks.Location = new System.Drawing.Point(0, 0);
            pnlPestañaLinks.Name = "pnlPestañaLinks";
            pnlPestañaLinks.posicionPnlBotones = Comun.Auxiliar.Disenho.PosicionPnlBotones.Inferior;
            pnlPestañaLinks.Size = new System.Drawing.Size(881, 394);
            pnlPestañaLinks.TabIndex = 0;
            // 
            // frmLinksHistorial
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(881, 394);
            Controls.Add(pnlPestañaLinks);
            Estilo = default(LorreVik.EEstilo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLinksHistorial";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Links";
            Load += frmLinksHistorial_Load;
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Disposed in Dispose only when disposing and not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
