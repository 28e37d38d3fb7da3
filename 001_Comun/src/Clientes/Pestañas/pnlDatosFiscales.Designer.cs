namespace Comun.Clientes.Pestañas
{
    partial class pnlDatosFiscales
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabDetalles = new Controles.IxraLix.MNTabControl();
            this.tabGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.pnlGeneralFiscal = new Comun.Clientes.Pestañas.DatosFiscales.pnlDatosFiscalesGenerales();
            this.tabRiesgo = new DevExpress.XtraTab.XtraTabPage();
            this.pnlRiesgo = new Comun.Pestañas.pnlPestañaNotas();
            this.tabQuiebra = new DevExpress.XtraTab.XtraTabPage();
            this.pnlQuiebra = new Comun.Pestañas.pnlPestañaNotas();
            this.tabIAE = new DevExpress.XtraTab.XtraTabPage();
            this.pnlIAE = new Comun.Clientes.Pestañas.DatosFiscales.IAE.pnlIAE();
            this.tabResultados = new DevExpress.XtraTab.XtraTabPage();
            this.pnlResultados = new Comun.Clientes.Pestañas.DatosFiscales.Resultados.pnlResultados();
            this.tabImpSocie = new DevExpress.XtraTab.XtraTabPage();
            this.pnlImpuestoSoc = new Comun.Clientes.Pestañas.DatosFiscales.ImpuestoSoc.pnlImpuestoSoc();
            this.tabIRPF = new DevExpress.XtraTab.XtraTabPage();
            this.pnlIRPF = new Comun.Clientes.Pestañas.DatosFiscales.IRPF.pnlIRPF();
            this.tabBaseImpComp = new DevExpress.XtraTab.XtraTabPage();
            this.pnlBasesImp = new Comun.Clientes.Pestañas.DatosFiscales.BasesImpComp.pnlBasesImp();
            this.tabIVA = new DevExpress.XtraTab.XtraTabPage();
            this.pnlIVA = new Comun.Clientes.Pestañas.DatosFiscales.IVA.pnlIVA();
            this.tabIvaCompen = new DevExpress.XtraTab.XtraTabPage();
            this.pnlIVAComp = new Comun.Clientes.Pestañas.DatosFiscales.IVACompensado.pnlIVAComp();
            this.tabAdministraciones = new DevExpress.XtraTab.XtraTabPage();
            this.pnlAdministraciones = new Comun.Clientes.Pestañas.DatosFiscales.Administraciones.pnlAdministraciones();
            this.tabAlquileres = new DevExpress.XtraTab.XtraTabPage();
            this.pnlAlquileres = new Comun.Clientes.Pestañas.DatosFiscales.Alquileres.pnlAlquileres();
            ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).BeginInit();
            this.tabDetalles.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabRiesgo.SuspendLayout();
            this.tabQuiebra.SuspendLayout();
            this.tabIAE.SuspendLayout();
            this.tabResultados.SuspendLayout();
            this.tabImpSocie.SuspendLayout();
            this.tabIRPF.SuspendLayout();
            this.tabBaseImpComp.SuspendLayout();
            this.tabIVA.SuspendLayout();
            this.tabIvaCompen.SuspendLayout();
            this.tabAdministraciones.SuspendLayout();
            this.tabAlquileres.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDetalles
            // 
            this.tabDetalles.AllowDrop = true;
            this.tabDetalles.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabDetalles.Appearance.Options.UseBackColor = true;
            this.tabDetalles.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabDetalles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDetalles.Location = new System.Drawing.Point(0, 0);
            this.tabDetalles.LookAndFeel.SkinName = "WelleToBotones";
            this.tabDetalles.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabDetalles.Name = "tabDetalles";
            this.tabDetalles.SelectedTabPage = this.tabGeneral;
            this.tabDetalles.ShowToolTips = DevExpress.Utils.DefaultBoolean.False;
            this.tabDetalles.Size = new System.Drawing.Size(731, 240);
            this.tabDetalles.TabIndex = 1;
            this.tabDetalles.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabGeneral,
            this.tabRiesgo,
            this.tabQuiebra,
            this.tabIAE,
            this.tabResultados,
            this.tabImpSocie,
            this.tabIRPF,
            this.tabBaseImpComp,
            this.tabIVA,
            this.tabIvaCompen,
            this.tabAdministraciones,
            this.tabAlquileres});
            this.tabDetalles.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabDetalles_SelectedPageChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.pnlGeneralFiscal);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(725, 201);
            this.tabGeneral.Text = "General";
            this.tabGeneral.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlGeneralFiscal
            // 
            this.pnlGeneralFiscal.AutoScroll = true;
            this.pnlGeneralFiscal.BackColor = System.Drawing.Color.White;
            this.pnlGeneralFiscal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneralFiscal.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneralFiscal.Name = "pnlGeneralFiscal";
            this.pnlGeneralFiscal.ReadOnly = false;
            this.pnlGeneralFiscal.Size = new System.Drawing.Size(725, 201);
            this.pnlGeneralFiscal.TabIndex = 0;
            // 
            // tabRiesgo
            // 
            this.tabRiesgo.Controls.Add(this.pnlRiesgo);
            this.tabRiesgo.Name = "tabRiesgo";
            this.tabRiesgo.Size = new System.Drawing.Size(725, 201);
            this.tabRiesgo.Text = "Riesgo";
            this.tabRiesgo.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlRiesgo
            // 
            this.pnlRiesgo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRiesgo.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlRiesgo.Location = new System.Drawing.Point(0, 0);
            this.pnlRiesgo.mostrarBtnArchivar = false;
            this.pnlRiesgo.Name = "pnlRiesgo";
            this.pnlRiesgo.Size = new System.Drawing.Size(725, 201);
            this.pnlRiesgo.TabIndex = 0;
            this.pnlRiesgo.TituloNotasMaximizda = "";
            // 
            // tabQuiebra
            // 
            this.tabQuiebra.Controls.Add(this.pnlQuiebra);
            this.tabQuiebra.Name = "tabQuiebra";
            this.tabQuiebra.Size = new System.Drawing.Size(725, 201);
            this.tabQuiebra.Text = "Quiebra";
            this.tabQuiebra.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlQuiebra
            // 
            this.pnlQuiebra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuiebra.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
            this.pnlQuiebra.Location = new System.Drawing.Point(0, 0);
            this.pnlQuiebra.mostrarBtnArchivar = false;
            this.pnlQuiebra.Name = "pnlQuiebra";
            this.pnlQuiebra.Size = new System.Drawing.Size(725, 201);
            this.pnlQuiebra.TabIndex = 0;
            this.pnlQuiebra.TituloNotasMaximizda = "";
            // 
            // tabIAE
            // 
            this.tabIAE.Controls.Add(this.pnlIAE);
            this.tabIAE.Name = "tabIAE";
            this.tabIAE.Size = new System.Drawing.Size(725, 201);
            this.tabIAE.Text = "I.A.E.";
            this.tabIAE.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlIAE
            // 
            this.pnlIAE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIAE.Location = new System.Drawing.Point(0, 0);
            this.pnlIAE.Name = "pnlIAE";
            this.pnlIAE.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlIAE.Size = new System.Drawing.Size(725, 201);
            this.pnlIAE.TabIndex = 0;
            // 
            // tabResultados
            // 
            this.tabResultados.Controls.Add(this.pnlResultados);
            this.tabResultados.Name = "tabResultados";
            this.tabResultados.Size = new System.Drawing.Size(725, 201);
            this.tabResultados.Text = "Resultados";
            this.tabResultados.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlResultados
            // 
            this.pnlResultados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResultados.Location = new System.Drawing.Point(0, 0);
            this.pnlResultados.Name = "pnlResultados";
            this.pnlResultados.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlResultados.Size = new System.Drawing.Size(725, 201);
            this.pnlResultados.TabIndex = 0;
            // 
            // tabImpSocie
            // 
            this.tabImpSocie.Controls.Add(this.pnlImpuestoSoc);
            this.tabImpSocie.Name = "tabImpSocie";
            this.tabImpSocie.Size = new System.Drawing.Size(725, 201);
            this.tabImpSocie.Text = "Imp. Socie.";
            this.tabImpSocie.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlImpuestoSoc
            // 
            this.pnlImpuestoSoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImpuestoSoc.Location = new System.Drawing.Point(0, 0);
            this.pnlImpuestoSoc.Name = "pnlImpuestoSoc";
            this.pnlImpuestoSoc.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlImpuestoSoc.Size = new System.Drawing.Size(725, 201);
            this.pnlImpuestoSoc.TabIndex = 0;
            // 
            // tabIRPF
            // 
            this.tabIRPF.Controls.Add(this.pnlIRPF);
            this.tabIRPF.Name = "tabIRPF";
            this.tabIRPF.Size = new System.Drawing.Size(725, 201);
            this.tabIRPF.Text = "I.R.P.F.";
            this.tabIRPF.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlIRPF
            // 
            this.pnlIRPF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIRPF.Location = new System.Drawing.Point(0, 0);
            this.pnlIRPF.Name = "pnlIRPF";
            this.pnlIRPF.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlIRPF.Size = new System.Drawing.Size(725, 201);
            this.pnlIRPF.TabIndex = 0;
            // 
            // tabBaseImpComp
            // 
            this.tabBaseImpComp.Controls.Add(this.pnlBasesImp);
            this.tabBaseImpComp.Name = "tabBaseImpComp";
            this.tabBaseImpComp.Size = new System.Drawing.Size(725, 201);
            this.tabBaseImpComp.Text = "Base Imp. Comp.";
            this.tabBaseImpComp.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlBasesImp
            // 
            this.pnlBasesImp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasesImp.Location = new System.Drawing.Point(0, 0);
            this.pnlBasesImp.Name = "pnlBasesImp";
            this.pnlBasesImp.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlBasesImp.Size = new System.Drawing.Size(725, 201);
            this.pnlBasesImp.TabIndex = 0;
            // 
            // tabIVA
            // 
            this.tabIVA.Controls.Add(this.pnlIVA);
            this.tabIVA.Name = "tabIVA";
            this.tabIVA.Size = new System.Drawing.Size(725, 201);
            this.tabIVA.Text = "I.V.A.";
            this.tabIVA.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlIVA
            // 
            this.pnlIVA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIVA.Location = new System.Drawing.Point(0, 0);
            this.pnlIVA.Name = "pnlIVA";
            this.pnlIVA.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlIVA.Size = new System.Drawing.Size(725, 201);
            this.pnlIVA.TabIndex = 0;
            // 
            // tabIvaCompen
            // 
            this.tabIvaCompen.Controls.Add(this.pnlIVAComp);
            this.tabIvaCompen.Name = "tabIvaCompen";
            this.tabIvaCompen.Size = new System.Drawing.Size(725, 201);
            this.tabIvaCompen.Text = "I.V.A. Compen.";
            this.tabIvaCompen.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlIVAComp
            // 
            this.pnlIVAComp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIVAComp.Location = new System.Drawing.Point(0, 0);
            this.pnlIVAComp.Name = "pnlIVAComp";
            this.pnlIVAComp.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlIVAComp.Size = new System.Drawing.Size(725, 201);
            this.pnlIVAComp.TabIndex = 1;
            // 
            // tabAdministraciones
            // 
            this.tabAdministraciones.Controls.Add(this.pnlAdministraciones);
            this.tabAdministraciones.Name = "tabAdministraciones";
            this.tabAdministraciones.Size = new System.Drawing.Size(725, 201);
            this.tabAdministraciones.Text = "Administraciones";
            this.tabAdministraciones.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlAdministraciones
            // 
            this.pnlAdministraciones.AutoScroll = true;
            this.pnlAdministraciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdministraciones.Location = new System.Drawing.Point(0, 0);
            this.pnlAdministraciones.Name = "pnlAdministraciones";
            this.pnlAdministraciones.ReadOnly = false;
            this.pnlAdministraciones.Size = new System.Drawing.Size(725, 201);
            this.pnlAdministraciones.TabIndex = 0;
            // 
            // tabAlquileres
            // 
            this.tabAlquileres.Controls.Add(this.pnlAlquileres);
            this.tabAlquileres.Name = "tabAlquileres";
            this.tabAlquileres.Size = new System.Drawing.Size(725, 201);
            this.tabAlquileres.Text = "Alquileres";
            this.tabAlquileres.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlAlquileres
            // 
            this.pnlAlquileres.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAlquileres.Location = new System.Drawing.Point(0, 0);
            this.pnlAlquileres.Name = "pnlAlquileres";
            this.pnlAlquileres.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
            this.pnlAlquileres.Size = new System.Drawing.Size(725, 201);
            this.pnlAlquileres.TabIndex = 2;
            // 
            // pnlDatosFiscales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabDetalles);
            this.Name = "pnlDatosFiscales";
            this.Size = new System.Drawing.Size(731, 240);
            ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).EndInit();
            this.tabDetalles.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabRiesgo.ResumeLayout(false);
            this.tabQuiebra.ResumeLayout(false);
            this.tabIAE.ResumeLayout(false);
            this.tabResultados.ResumeLayout(false);
            this.tabImpSocie.ResumeLayout(false);
            this.tabIRPF.ResumeLayout(false);
            this.tabBaseImpComp.ResumeLayout(false);
            this.tabIVA.ResumeLayout(false);
            this.tabIvaCompen.ResumeLayout(false);
            this.tabAdministraciones.ResumeLayout(false);
            this.tabAlquileres.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNTabControl tabDetalles;
        private DevExpress.XtraTab.XtraTabPage tabGeneral;
        private DevExpress.XtraTab.XtraTabPage tabRiesgo;
        private DevExpress.XtraTab.XtraTabPage tabQuiebra;
        private DevExpress.XtraTab.XtraTabPage tabIAE;
        private DevExpress.XtraTab.XtraTabPage tabResultados;
        private DevExpress.XtraTab.XtraTabPage tabImpSocie;
        private DevExpress.XtraTab.XtraTabPage tabIRPF;
        private DevExpress.XtraTab.XtraTabPage tabBaseImpComp;
        private DevExpress.XtraTab.XtraTabPage tabIVA;
        private DevExpress.XtraTab.XtraTabPage tabIvaCompen;
        private DevExpress.XtraTab.XtraTabPage tabAdministraciones;
        private DevExpress.XtraTab.XtraTabPage tabAlquileres;
        private DatosFiscales.pnlDatosFiscalesGenerales pnlGeneralFiscal;
        private Comun.Pestañas.pnlPestañaNotas pnlRiesgo;
        private Comun.Pestañas.pnlPestañaNotas pnlQuiebra;
        private DatosFiscales.IAE.pnlIAE pnlIAE;
        private DatosFiscales.Resultados.pnlResultados pnlResultados;
        private DatosFiscales.Administraciones.pnlAdministraciones pnlAdministraciones;
        private DatosFiscales.ImpuestoSoc.pnlImpuestoSoc pnlImpuestoSoc;
        private DatosFiscales.IRPF.pnlIRPF pnlIRPF;
        private DatosFiscales.BasesImpComp.pnlBasesImp pnlBasesImp;
        private DatosFiscales.IVA.pnlIVA pnlIVA;
        private DatosFiscales.IVACompensado.pnlIVAComp pnlIVAComp;
        private DatosFiscales.Alquileres.pnlAlquileres pnlAlquileres;
    }
}
