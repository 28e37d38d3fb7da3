/*
 * Shows two check grids on tabs, one for NIF/CIF mismatches and one for ledger account mismatches
 * between invoice and journal, and exports the active one to Excel. The selected tab's Tag decides
 * which grid is loaded and which is exported. Construction stores the parameters, builds the
 * controls, wires the tab change handler, then loads the tab selected at design time, tabCif.
 */
using Comun.HerramientasChequeo.paneles;
using Controles;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace Comun.HerramientasChequeo
{
	public class frmChequeoCifCtaContable : System.Windows.Forms.Form
	{
		private enum EPestañas : int
		{
			NifNoCoincidente = 0,
			CtaNoCoincidente = 1
		}
		private string instancia;
		private int numEmpresa;
		private int ejercicio;
		private FlowLayoutPanel pnlBotones;
		private DaltaVia_WinForms btnExcel;
		private Panel pnlContenido;
		private MNTabControl tabPrincipal;
		private XtraTabWithButtons.XtraTabPageDescendant tabCif;
		private XtraTabWithButtons.XtraTabPageDescendant tabCta;
		private pnlGridNifCta pnlGridNif;
		private pnlGridNifCta pnlGridCta;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The Tag strings map onto EPestañas: tabCif's "0" gives NifNoCoincidente and tabCta's "1"
		/// gives CtaNoCoincidente.
		/// </summary>
		private frmChequeoCifCtaContable.EPestañas Seleccionada => (EPestañas)Convert.ToInt32(tabPrincipal.SelectedTabPage.Tag);

		public frmChequeoCifCtaContable(string instancia, int numEmpresa, int ejercicio)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.ejercicio = ejercicio;
			InitializeComponent();
			AñadirEventos();
			CargarDatos();
		}

		private void CargarDatos()
		{
			// Only the visible tab's grid is initialized; the other is not initialized until its
			// tab is selected.
			switch (Seleccionada)
			{
				case EPestañas.NifNoCoincidente:
					pnlGridNif.Inicializar(this.instancia, this.numEmpresa, this.ejercicio,
						pnlGridNifCta.TipoChequeo.NifNoCoincidentes);
					break;
				case EPestañas.CtaNoCoincidente:
					pnlGridCta.Inicializar(this.instancia, this.numEmpresa, this.ejercicio,
						pnlGridNifCta.TipoChequeo.CtaContableNoCoincidentes);
					break;
			}
		}
		private void AñadirEventos()
		{
			//añadimos eventos
			tabPrincipal.SelectedPageChanged -= tabPrincipal_SelectedPageChanged;
			// Removing before adding keeps a single subscription if this method runs more than
			// once.
			tabPrincipal.SelectedPageChanged += tabPrincipal_SelectedPageChanged;
		}

		private void tabPrincipal_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Each tab change calls Inicializar again on that tab's grid, even for a tab already
			// visited.
			CargarDatos();
		}

		private pnlGridNifCta devolverPanel()
		{
			// Stays null if the Tag matches neither tab value.
			pnlGridNifCta panel = null;
			switch (Seleccionada)
			{
				case EPestañas.NifNoCoincidente:
					panel = pnlGridNif;
					break;
				case EPestañas.CtaNoCoincidente:
					panel = pnlGridCta;
					break;
			}

			return panel;
		}

		private void btnExcel_Click(object sender, EventArgs e)
		{
			var panel = this.devolverPanel();
			panel.exportarExcel();
		}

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
			this.pnlBotones = new FlowLayoutPanel();
			this.btnExcel = new DaltaVia_WinForms();
			this.pnlContenido = new Panel();
			this.tabPrincipal = new MNTabControl();
			this.tabCif = new XtraTabWithButtons.XtraTabPageDescendant();
			this.pnlGridNif = new pnlGridNifCta();
			this.tabCta = new XtraTabWithButtons.XtraTabPageDescendant();
			this.pnlGridCta = new pnlGridNifCta();
			this.pnlBotones.SuspendLayout();
			this.pnlContenido.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).BeginInit();
			this.tabPrincipal.SuspendLayout();
			this.tabCif.SuspendLayout();
			this.tabCta.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBotones
			// 
			this.pnlBotones.BackColor = System.Drawing.Color.White;
			this.pnlBotones.Controls.Add(this.btnExcel);
			this.pnlBotones.Dock = DockStyle.Bottom;
			this.pnlBotones.Location = new System.Drawing.Point(0, 305);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new System.Drawing.Size(693, 51);
			this.pnlBotones.TabIndex = 8;
			// 
			// btnExcel
			// 
			this.btnExcel.Anchor = AnchorStyles.Left;
			this.btnExcel.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnExcel.FlatAppearance.BorderSize = 0;
			this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnExcel.FlatStyle = FlatStyle.Flat;
			this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExcel.ForeColor = System.Drawing.Color.White;
			this.btnExcel.Location = new System.Drawing.Point(0, 5);
			this.btnExcel.Margin = new Padding(0, 5, 5, 0);
			this.btnExcel.Name = "btnExcel";
			this.btnExcel.Size = new System.Drawing.Size(90, 40);
			this.btnExcel.TabIndex = 7;
			this.btnExcel.Text = "&Excel";
			this.btnExcel.UseVisualStyleBackColor = true;
			this.btnExcel.Click += new EventHandler(this.btnExcel_Click);
			// 
			// pnlContenido
			// 
			this.pnlContenido.Controls.Add(this.tabPrincipal);
			this.pnlContenido.Dock = DockStyle.Fill;
			this.pnlContenido.Location = new System.Drawing.Point(0, 0);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new System.Drawing.Size(693, 305);
			this.pnlContenido.TabIndex = 9;
			// 
			// tabPrincipal
			// 
			this.tabPrincipal.AllowDrop = true;
			this.tabPrincipal.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tabPrincipal.Appearance.BorderColor = System.Drawing.Color.LightGray;
			this.tabPrincipal.Appearance.Options.UseBackColor = true;
			this.tabPrincipal.Appearance.Options.UseBorderColor = true;
			this.tabPrincipal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tabPrincipal.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tabPrincipal.ClaveRegistro = "Comun\\Facturas\\frmEconomico\\tabPrincipal";
			this.tabPrincipal.Dock = DockStyle.Fill;
			this.tabPrincipal.Location = new System.Drawing.Point(0, 0);
			this.tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
			this.tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabPrincipal.Name = "tabPrincipal";
			this.tabPrincipal.SelectedTabPage = this.tabCif;
			this.tabPrincipal.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
			this.tabPrincipal.Size = new System.Drawing.Size(693, 305);
			this.tabPrincipal.TabIndex = 0;
			this.tabPrincipal.TabPages.AddRange(new XtraTabPage[] {
			this.tabCif,
			this.tabCta});
			// 
			// tabCif
			// 
			this.tabCif.Controls.Add(this.pnlGridNif);
			this.tabCif.Name = "tabCif";
			this.tabCif.Size = new System.Drawing.Size(693, 275);
			this.tabCif.Tag = "0";
			this.tabCif.Text = "Nif/Cif no coincidentes entre diario y factura";
			// 
			// pnlGridNif
			// 
			this.pnlGridNif.Dock = DockStyle.Fill;
			this.pnlGridNif.Location = new System.Drawing.Point(0, 0);
			this.pnlGridNif.Name = "pnlGridNif";
			this.pnlGridNif.Size = new System.Drawing.Size(693, 275);
			this.pnlGridNif.TabIndex = 0;
			// 
			// tabCta
			// 
			this.tabCta.Controls.Add(this.pnlGridCta);
			this.tabCta.Name = "tabCta";
			this.tabCta.Size = new System.Drawing.Size(693, 275);
			this.tabCta.Tag = "1";
			this.tabCta.Text = "Cta. Contable de Factura no coincide con contrapartida diario";
			// 
			// pnlGridCta
			// 
			this.pnlGridCta.Dock = DockStyle.Fill;
			this.pnlGridCta.Location = new System.Drawing.Point(0, 0);
			this.pnlGridCta.Name = "pnlGridCta";
			this.pnlGridCta.Size = new System.Drawing.Size(693, 275);
			this.pnlGridCta.TabIndex = 0;
			// 
			// frmChequeoCifCtaContable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(693, 356);
			this.Controls.Add(this.pnlContenido);
			this.Controls.Add(this.pnlBotones);
			this.Name = "frmChequeoCifCtaContable";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Chequeos";
			this.pnlBotones.ResumeLayout(false);
			this.pnlContenido.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabPrincipal)).EndInit();
			this.tabPrincipal.ResumeLayout(false);
			this.tabCif.ResumeLayout(false);
			this.tabCta.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
