namespace Comun.FormacionBonificada.Pestañas
{
	partial class pnlPestañaFBonificadaExp
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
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

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.tabDatosBonificada = new DevExpress.XtraTab.XtraTabControl();
			this.tabDatosGenerales = new DevExpress.XtraTab.XtraTabPage();
			this.pnlDatosGeneralesFBonificada = new pnlDatosGeneralesFBonificada();
			this.tabInicioCuro = new DevExpress.XtraTab.XtraTabPage();
			this.pnlInicioCursoFBonificada = new pnlInicioCursoFBonificada();
			((System.ComponentModel.ISupportInitialize)(this.tabDatosBonificada)).BeginInit();
			this.tabDatosBonificada.SuspendLayout();
			this.tabDatosGenerales.SuspendLayout();
			this.tabInicioCuro.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabDatosBonificada
			// 
			this.tabDatosBonificada.AllowDrop = true;
			this.tabDatosBonificada.Appearance.BackColor = System.Drawing.Color.White;
			this.tabDatosBonificada.Appearance.Options.UseBackColor = true;
			this.tabDatosBonificada.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabDatosBonificada.Location = new System.Drawing.Point(0, 0);
			this.tabDatosBonificada.LookAndFeel.SkinName = "WelleToBotones";
			this.tabDatosBonificada.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabDatosBonificada.Name = "tabDatosBonificada";
			this.tabDatosBonificada.SelectedTabPage = this.tabDatosGenerales;
			this.tabDatosBonificada.Size = new System.Drawing.Size(762, 284);
			this.tabDatosBonificada.TabIndex = 5;
			this.tabDatosBonificada.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.tabDatosGenerales,
			this.tabInicioCuro});
			this.tabDatosBonificada.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabDatosBonificada_SelectedPageChanged);
			// 
			// tabDatosGenerales
			// 
			this.tabDatosGenerales.AutoScroll = true;
			this.tabDatosGenerales.Controls.Add(this.pnlDatosGeneralesFBonificada);
			this.tabDatosGenerales.Name = "tabDatosGenerales";
			this.tabDatosGenerales.Size = new System.Drawing.Size(756, 245);
			this.tabDatosGenerales.Text = "Datos Generales";
			// 
			// pnlDatosGeneralesFBonificada
			// 
			this.pnlDatosGeneralesFBonificada.AutoScroll = true;
			this.pnlDatosGeneralesFBonificada.AutoSize = true;
			this.pnlDatosGeneralesFBonificada.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDatosGeneralesFBonificada.expediente = null;
			this.pnlDatosGeneralesFBonificada.Location = new System.Drawing.Point(0, 0);
			this.pnlDatosGeneralesFBonificada.Name = "pnlDatosGeneralesFBonificada";
			this.pnlDatosGeneralesFBonificada.Size = new System.Drawing.Size(756, 245);
			this.pnlDatosGeneralesFBonificada.TabIndex = 0;
			this.pnlDatosGeneralesFBonificada.tipoexpediente = null;
			// 
			// tabInicioCuro
			// 
			this.tabInicioCuro.Controls.Add(this.pnlInicioCursoFBonificada);
			this.tabInicioCuro.Name = "tabInicioCuro";
			this.tabInicioCuro.Size = new System.Drawing.Size(756, 245);
			this.tabInicioCuro.Text = "Inicio Curso";
			// 
			// pnlInicioCursoFBonificada
			// 
			this.pnlInicioCursoFBonificada.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInicioCursoFBonificada.expediente = null;
			this.pnlInicioCursoFBonificada.Location = new System.Drawing.Point(0, 0);
			this.pnlInicioCursoFBonificada.Name = "pnlInicioCursoFBonificada";
			this.pnlInicioCursoFBonificada.Size = new System.Drawing.Size(756, 245);
			this.pnlInicioCursoFBonificada.TabIndex = 0;
			// 
			// pnlPestañaFBonificadaExp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabDatosBonificada);
			this.Name = "pnlPestañaFBonificadaExp";
			this.Size = new System.Drawing.Size(762, 284);
			((System.ComponentModel.ISupportInitialize)(this.tabDatosBonificada)).EndInit();
			this.tabDatosBonificada.ResumeLayout(false);
			this.tabDatosGenerales.ResumeLayout(false);
			this.tabDatosGenerales.PerformLayout();
			this.tabInicioCuro.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraTab.XtraTabControl tabDatosBonificada;
		private DevExpress.XtraTab.XtraTabPage tabDatosGenerales;
		private DevExpress.XtraTab.XtraTabPage tabInicioCuro;
		private pnlInicioCursoFBonificada pnlInicioCursoFBonificada;
		private pnlDatosGeneralesFBonificada pnlDatosGeneralesFBonificada;
	}
}
