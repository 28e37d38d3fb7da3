/*
 * Shows two tabs, insurers and injured parties, each holding its own sub-panel. CargarDatos saves
 * the context values (instancia, numEmpresa, operador, inumexp, iyear) and loads only the panel of
 * the selected tab. When the tab changes later, the newly selected panel reloads from those saved
 * values. The panels' enabled state follows HabilitarEdicion, but it is applied only at the end of
 * each CargarDatos call.
 */
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
    public class pnlSegurosLesionad : Controles.IxraLix.MNUserControl
    {
        private System.Data.DataRow filaActual;
        private string instancia;
        private int numEmpresa;
        private Operador operador;
        private int inumexp;
        private int iyear;

        /// <summary>
        /// Setting this alone does not change the panels; it takes effect on the next CargarDatos
        /// call.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }

        /// <summary>
        /// The flag is copied to a panel only when true, so false leaves that panel's
        /// MostrarBotonesGrid as it was.
        /// </summary>
        private bool mostrarBotones = true;
        private bool _habilitarEdicion = true;

        #region Diseñador de Componentes

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabPage tabSeguros;
        private pnlPestañaSeguros pnlSeguros;
        private DevExpress.XtraTab.XtraTabPage tabLesionad;
        private pnlPestañaLesionados pnlLesionad;

        private DevExpress.XtraTab.XtraTabControl tabDetalles;


        #endregion Diseñador de Componentes

        public pnlSegurosLesionad()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pages other than the two known tabs map to "SIEMPRE_VISIBLE".
        /// </summary>
        private string obtenerNombrePestaña(DevExpress.XtraTab.XtraTabPage pestaña)
        {
            if (pestaña == tabSeguros)
                return "tabSeguros";
            else if (pestaña == tabLesionad)
                return "tabLesionad";
            else return "SIEMPRE_VISIBLE";
        }

        /// <summary>
        /// Matches on the page Name strings set in InitializeComponent, so renaming a page breaks
        /// loading. It always forces a reload. If this fires before CargarDatos, the panel gets
        /// null and zero context values.
        /// </summary>
        private void tabDetalles_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (tabDetalles.SelectedTabPage.Name == "tabLesionad")
            {
                if (mostrarBotones) pnlLesionad.MostrarBotonesGrid = mostrarBotones;
                pnlLesionad.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, true);
            }
            if (tabDetalles.SelectedTabPage.Name == "tabSeguros")
            {
                if (mostrarBotones) pnlSeguros.MostrarBotonesGrid = mostrarBotones;
                pnlSeguros.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, true);
            }
        }

        public void CargarDatos(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, bool forzarRecarga, bool mostrarBotones)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.mostrarBotones = mostrarBotones;
            // Any page other than tabLesionad falls through to the insurers panel.
            if (tabDetalles.SelectedTabPage.Name == "tabLesionad")
            {
                if (mostrarBotones) pnlLesionad.MostrarBotonesGrid = mostrarBotones;
                pnlLesionad.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, forzarRecarga);
            }
            else
            {
                if (mostrarBotones) pnlSeguros.MostrarBotonesGrid = mostrarBotones;
                pnlSeguros.CargarDatos(instancia, numEmpresa, operador, inumexp, iyear, forzarRecarga);
            }
            DeshabilitarEdicion();
        }

        /// <summary>
        /// Despite the name, this sets Enabled to the flag, so true re-enables both panels.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            pnlSeguros.Enabled = _habilitarEdicion;
            pnlLesionad.Enabled = _habilitarEdicion;
        }

        #region Diseñador de Componentes

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The initial selected page is tabSeguros, so the first CargarDatos loads the insurers
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabSeguros = new DevExpress.XtraTab.XtraTabPage();
            this.pnlSeguros = new Comun.Expedientes.Pestañas.pnlPestañaSeguros();
            this.tabLesionad = new DevExpress.XtraTab.XtraTabPage();
            this.pnlLesionad = new Comun.Expedientes.Pestañas.pnlPestañaLesionados();
            this.tabDetalles = new DevExpress.XtraTab.XtraTabControl();
            this.tabSeguros.SuspendLayout();
            this.tabLesionad.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).BeginInit();
            this.tabDetalles.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSeguros
            // 
            this.tabSeguros.Controls.Add(this.pnlSeguros);
            this.tabSeguros.Name = "tabSeguros";
            this.tabSeguros.Size = new System.Drawing.Size(778, 204);
            this.tabSeguros.Text = "Cía. Seguros";
            // 
            // pnlSeguros
            // 
            this.pnlSeguros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeguros.Location = new System.Drawing.Point(0, 0);
            this.pnlSeguros.Name = "pnlSeguros";
            this.pnlSeguros.Size = new System.Drawing.Size(778, 204);
            this.pnlSeguros.TabIndex = 14;
            // 
            // tabLesionad
            // 
            this.tabLesionad.Controls.Add(this.pnlLesionad);
            this.tabLesionad.Name = "tabLesionad";
            this.tabLesionad.Size = new System.Drawing.Size(543, 202);
            this.tabLesionad.Text = "Lesionados";
            // 
            // pnlLesionad
            // 
            this.pnlLesionad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLesionad.Location = new System.Drawing.Point(0, 0);
            this.pnlLesionad.Name = "pnlLesionad";
            this.pnlLesionad.Size = new System.Drawing.Size(543, 202);
            this.pnlLesionad.TabIndex = 14;
            // 
            // tabDetalles
            // 
            this.tabDetalles.AllowDrop = true;
            this.tabDetalles.Appearance.BackColor = System.Drawing.Color.White;
            this.tabDetalles.Appearance.Options.UseBackColor = true;
            this.tabDetalles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDetalles.Location = new System.Drawing.Point(0, 0);
            this.tabDetalles.LookAndFeel.SkinName = "WelleToBotones";
            this.tabDetalles.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabDetalles.Name = "tabDetalles";
            this.tabDetalles.SelectedTabPage = this.tabSeguros;
            this.tabDetalles.Size = new System.Drawing.Size(784, 234);
            this.tabDetalles.TabIndex = 2;
            this.tabDetalles.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabSeguros,
            this.tabLesionad});
            this.tabDetalles.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabDetalles_SelectedPageChanged);
            // 
            // pnlSegurosLesionad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.Controls.Add(this.tabDetalles);
            this.Name = "pnlSegurosLesionad";
            this.Size = new System.Drawing.Size(784, 234);
            this.tabSeguros.ResumeLayout(false);
            this.tabLesionad.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).EndInit();
            this.tabDetalles.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Diseñador de Componentes
    }
}
