using Comun.Bonos.Paneles;
using Comun.Pestañas;

namespace Comun.Bonos.Formularios
{
    partial class frmEditarBonoPredefinido
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// A veces es recomendable permitir que la modificación de este método generado sea lo menos posible.
        /// El contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDatosGeneralesBonosPredef = new pnlDatosGeneralesBonosPredef();
            this.tabPrincipal = new Controles.IxraLix.MNTabControl();
            this.tabNotas1 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas1 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas2 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas2 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas3 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas3 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas4 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas4 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas5 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas5 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabNotas6 = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas6 = new Comun.Pestañas.pnlPestañaNotas();
            this.tabActuAutorizadas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlActuAutorizadasBonoPredef = new Comun.Bonos.Pestañas.pnlActuAutorizadasBonoPredef();
            this.pnlInferior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
            this.tabPrincipal.SuspendLayout();
            this.tabNotas1.SuspendLayout();
            this.tabNotas2.SuspendLayout();
            this.tabNotas3.SuspendLayout();
            this.tabNotas4.SuspendLayout();
            this.tabNotas5.SuspendLayout();
            this.tabNotas6.SuspendLayout();
            this.tabActuAutorizadas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Controls.Add(this.btnGuardar);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(0, 467);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(919, 56);
            this.pnlInferior.TabIndex = 3;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(462, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(366, 8);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlDatosGeneralesBonosPredef
            // 
            this.pnlDatosGeneralesBonosPredef.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosGeneralesBonosPredef.Location = new System.Drawing.Point(12, 12);
            this.pnlDatosGeneralesBonosPredef.Name = "pnlDatosGeneralesBonosPredef";
            this.pnlDatosGeneralesBonosPredef.Size = new System.Drawing.Size(896, 130);
            this.pnlDatosGeneralesBonosPredef.TabIndex = 4;
            // 
            // tabPrincipal
            // 
            this.tabPrincipal.AllowDrop = true;
            this.tabPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabPrincipal.Appearance.Options.UseBackColor = true;
            this.tabPrincipal.ClaveRegistro = "devenv\\EditarBonoPredef\\tabPrincipal";
            this.tabPrincipal.estado = Controles.IxraLix.MNTabControl.Estados.BordeVerde;
            this.tabPrincipal.Location = new System.Drawing.Point(12, 161);
            this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPrincipal.Name = "tabPrincipal";
            this.tabPrincipal.SelectedTabPage = this.tabNotas1;
            this.tabPrincipal.Size = new System.Drawing.Size(895, 288);
            this.tabPrincipal.TabIndex = 5;
            this.tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas1,
            this.tabNotas2,
            this.tabNotas3,
            this.tabNotas4,
            this.tabNotas5,
            this.tabNotas6,
            this.tabActuAutorizadas});
            this.tabPrincipal.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabPrincipal_SelectedPageChanged);
            // 
            // tabNotas1
            // 
            this.tabNotas1.Controls.Add(this.pnlPestañaNotas1);
            this.tabNotas1.Name = "tabNotas1";
            this.tabNotas1.Size = new System.Drawing.Size(889, 249);
            this.tabNotas1.Text = "Notas 1";
            // 
            // pnlPestañaNotas1
            // 
            this.pnlPestañaNotas1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas1.mostrarBtnArchivar = false;
            this.pnlPestañaNotas1.Name = "pnlPestañaNotas1";
            this.pnlPestañaNotas1.Size = new System.Drawing.Size(889, 249);
            this.pnlPestañaNotas1.TabIndex = 0;
            this.pnlPestañaNotas1.TituloNotasMaximizda = "";
            // 
            // tabNotas2
            // 
            this.tabNotas2.Controls.Add(this.pnlPestañaNotas2);
            this.tabNotas2.Name = "tabNotas2";
            this.tabNotas2.Size = new System.Drawing.Size(889, 249);
            this.tabNotas2.Text = "Notas 2";
            // 
            // pnlPestañaNotas2
            // 
            this.pnlPestañaNotas2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas2.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas2.mostrarBtnArchivar = false;
            this.pnlPestañaNotas2.Name = "pnlPestañaNotas2";
            this.pnlPestañaNotas2.Size = new System.Drawing.Size(889, 249);
            this.pnlPestañaNotas2.TabIndex = 1;
            this.pnlPestañaNotas2.TituloNotasMaximizda = "";
            // 
            // tabNotas3
            // 
            this.tabNotas3.Controls.Add(this.pnlPestañaNotas3);
            this.tabNotas3.Name = "tabNotas3";
            this.tabNotas3.Size = new System.Drawing.Size(889, 249);
            this.tabNotas3.Text = "Notas 3";
            // 
            // pnlPestañaNotas3
            // 
            this.pnlPestañaNotas3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas3.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas3.mostrarBtnArchivar = false;
            this.pnlPestañaNotas3.Name = "pnlPestañaNotas3";
            this.pnlPestañaNotas3.Size = new System.Drawing.Size(889, 249);
            this.pnlPestañaNotas3.TabIndex = 1;
            this.pnlPestañaNotas3.TituloNotasMaximizda = "";
            // 
            // tabNotas4
            // 
            this.tabNotas4.Controls.Add(this.pnlPestañaNotas4);
            this.tabNotas4.Name = "tabNotas4";
            this.tabNotas4.Size = new System.Drawing.Size(889, 249);
            this.tabNotas4.Text = "Notas 4";
            // 
            // pnlPestañaNotas4
            // 
            this.pnlPestañaNotas4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas4.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas4.mostrarBtnArchivar = false;
            this.pnlPestañaNotas4.Name = "pnlPestañaNotas4";
            this.pnlPestañaNotas4.Size = new System.Drawing.Size(889, 249);
            this.pnlPestañaNotas4.TabIndex = 1;
            this.pnlPestañaNotas4.TituloNotasMaximizda = "";
            // 
            // tabNotas5
            // 
            this.tabNotas5.Controls.Add(this.pnlPestañaNotas5);
            this.tabNotas5.Name = "tabNotas5";
            this.tabNotas5.Size = new System.Drawing.Size(889, 249);
            this.tabNotas5.Text = "Notas 5";
            // 
            // pnlPestañaNotas5
            // 
            this.pnlPestañaNotas5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas5.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas5.mostrarBtnArchivar = false;
            this.pnlPestañaNotas5.Name = "pnlPestañaNotas5";
            this.pnlPestañaNotas5.Size = new System.Drawing.Size(889, 249);
            this.pnlPestañaNotas5.TabIndex = 1;
            this.pnlPestañaNotas5.TituloNotasMaximizda = "";
            // 
            // tabNotas6
            // 
            this.tabNotas6.Controls.Add(this.pnlPestañaNotas6);
            this.tabNotas6.Name = "tabNotas6";
            this.tabNotas6.Size = new System.Drawing.Size(889, 249);
            this.tabNotas6.Text = "Notas 6";
            // 
            // pnlPestañaNotas6
            // 
            this.pnlPestañaNotas6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas6.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas6.mostrarBtnArchivar = false;
            this.pnlPestañaNotas6.Name = "pnlPestañaNotas6";
            this.pnlPestañaNotas6.Size = new System.Drawing.Size(889, 249);
            this.pnlPestañaNotas6.TabIndex = 1;
            this.pnlPestañaNotas6.TituloNotasMaximizda = "";
            // 
            // tabActuAutorizadas
            // 
            this.tabActuAutorizadas.Controls.Add(this.pnlActuAutorizadasBonoPredef);
            this.tabActuAutorizadas.Name = "tabActuAutorizadas";
            this.tabActuAutorizadas.Size = new System.Drawing.Size(889, 249);
            this.tabActuAutorizadas.Text = "Actuaciones Autorizadas";
            // 
            // pnlActuAutorizadasBonoPredef
            // 
            this.pnlActuAutorizadasBonoPredef.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlActuAutorizadasBonoPredef.Location = new System.Drawing.Point(0, 0);
            this.pnlActuAutorizadasBonoPredef.Name = "pnlActuAutorizadasBonoPredef";
            this.pnlActuAutorizadasBonoPredef.Padding = new System.Windows.Forms.Padding(3);
            this.pnlActuAutorizadasBonoPredef.Size = new System.Drawing.Size(889, 249);
            this.pnlActuAutorizadasBonoPredef.TabIndex = 0;
            // 
            // frmEditarBonoPredefinido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(919, 523);
            this.Controls.Add(this.tabPrincipal);
            this.Controls.Add(this.pnlDatosGeneralesBonosPredef);
            this.Controls.Add(this.pnlInferior);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(846, 562);
            this.Name = "frmEditarBonoPredefinido";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bonos Predefinidos";
            this.Load += new System.EventHandler(this.frmEditarBonoPredefinido_Load);
            this.pnlInferior.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
            this.tabPrincipal.ResumeLayout(false);
            this.tabNotas1.ResumeLayout(false);
            this.tabNotas2.ResumeLayout(false);
            this.tabNotas3.ResumeLayout(false);
            this.tabNotas4.ResumeLayout(false);
            this.tabNotas5.ResumeLayout(false);
            this.tabNotas6.ResumeLayout(false);
            this.tabActuAutorizadas.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        private System.Windows.Forms.Panel pnlInferior;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private pnlDatosGeneralesBonosPredef pnlDatosGeneralesBonosPredef;
        private Controles.IxraLix.MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage tabNotas1;
        private DevExpress.XtraTab.XtraTabPage tabNotas2;
        private DevExpress.XtraTab.XtraTabPage tabNotas3;
        private DevExpress.XtraTab.XtraTabPage tabNotas4;
        private DevExpress.XtraTab.XtraTabPage tabNotas5;
        private DevExpress.XtraTab.XtraTabPage tabNotas6;
        private pnlPestañaNotas pnlPestañaNotas1;
        private pnlPestañaNotas pnlPestañaNotas2;
        private pnlPestañaNotas pnlPestañaNotas3;
        private pnlPestañaNotas pnlPestañaNotas4;
        private pnlPestañaNotas pnlPestañaNotas5;
        private pnlPestañaNotas pnlPestañaNotas6;
        private DevExpress.XtraTab.XtraTabPage tabActuAutorizadas;
        private Pestañas.pnlActuAutorizadasBonoPredef pnlActuAutorizadasBonoPredef;
    }
}
