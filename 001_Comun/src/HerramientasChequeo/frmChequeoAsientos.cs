/*
 * Shows one check grid panel for an instance, company number and year, with a button that exports
 * the grid to Excel. The constructor stores the three values before building the controls, and
 * CargarDatos must run after InitializeComponent, which creates the panel it initializes.
 */
using Comun.HerramientasChequeo.paneles;
using Controles;
using Controles.IxraLix;
using System;
using System.Windows.Forms;

namespace Comun.HerramientasChequeo
{
	public class frmChequeoAsientos : Form
	{
		private string instancia;
		private int numEmpresa;
		private int ejercicio;
		private FlowLayoutPanel pnlBotones;
		private DaltaVia_WinForms btnExcel;
		private pnlGridChequeoAsiento pnlGridAsientoSinContra;
		private System.ComponentModel.IContainer components = null;

		public frmChequeoAsientos(string instancia, int numEmpresa, int ejercicio)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.ejercicio = ejercicio;
			InitializeComponent();
			CargarDatos();
		}

		private void CargarDatos()
		{
			pnlGridAsientoSinContra.Inicializar(this.instancia, this.numEmpresa, this.ejercicio);
		}


		private void btnExcel_Click(object sender, EventArgs e)
		{
			// The export covers whatever the panel loaded in CargarDatos.
			pnlGridAsientoSinContra.exportarExcel();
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
			this.pnlGridAsientoSinContra = new pnlGridChequeoAsiento();
			this.pnlBotones.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBotones
			// 
			this.pnlBotones.BackColor = System.Drawing.Color.White;
			this.pnlBotones.Controls.Add(this.btnExcel);
			this.pnlBotones.Dock = DockStyle.Bottom;
			this.pnlBotones.Location = new System.Drawing.Point(0, 395);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new System.Drawing.Size(709, 51);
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
			// pnlGridAsientoSinContra
			// 
			this.pnlGridAsientoSinContra.Dock = DockStyle.Fill;
			this.pnlGridAsientoSinContra.Location = new System.Drawing.Point(0, 0);
			this.pnlGridAsientoSinContra.Name = "pnlGridAsientoSinContra";
			this.pnlGridAsientoSinContra.Size = new System.Drawing.Size(709, 395);
			this.pnlGridAsientoSinContra.TabIndex = 0;
			// 
			// frmChequeoAsientos
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(709, 446);
			this.Controls.Add(this.pnlGridAsientoSinContra);
			this.Controls.Add(this.pnlBotones);
			this.Name = "frmChequeoAsientos";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Chequeo Cta Contrapartida e Ingreso en Asientos";
			this.pnlBotones.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
