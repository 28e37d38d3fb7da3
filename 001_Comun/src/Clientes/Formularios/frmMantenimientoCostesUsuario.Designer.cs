namespace Comun.Clientes.Formularios
{
	partial class frmMantenimientoCostesUsuario
	{
		private System.ComponentModel.IContainer components = null;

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
			System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
			this.pnlSuperior = new System.Windows.Forms.Panel();
			this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
			this.btnConfig = new System.Windows.Forms.PictureBox();
			this.bttnCancelar = new Controles.IxraLix.DaltaVia();
			this.bttnAceptar = new Controles.IxraLix.DaltaVia();
			this.pnlBotones = new System.Windows.Forms.Panel();
			this.pnlContenido = new System.Windows.Forms.Panel();
			this.garraNixCostes = new Controles.IxraLix.GarraNix();
			this.pnlSuperior.SuspendLayout();
			this.pnlOpciones.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnConfig)).BeginInit();
			this.pnlBotones.SuspendLayout();
			this.pnlContenido.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.garraNixCostes)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlSuperior
			// 
			this.pnlSuperior.BackColor = System.Drawing.Color.White;
			this.pnlSuperior.Controls.Add(this.pnlOpciones);
			this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
			this.pnlSuperior.Name = "pnlSuperior";
			this.pnlSuperior.Size = new System.Drawing.Size(434, 34);
			this.pnlSuperior.TabIndex = 0;
			// 
			// pnlOpciones
			// 
			this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlOpciones.AutoSize = true;
			this.pnlOpciones.BackColor = System.Drawing.Color.White;
			this.pnlOpciones.Controls.Add(this.btnConfig);
			this.pnlOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnlOpciones.Location = new System.Drawing.Point(390, 0);
			this.pnlOpciones.Margin = new System.Windows.Forms.Padding(0);
			this.pnlOpciones.Name = "pnlOpciones";
			this.pnlOpciones.Size = new System.Drawing.Size(35, 35);
			this.pnlOpciones.TabIndex = 6;
			// 
			// btnConfig
			// 
			this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnConfig.Image = global::Comun.Properties.Resources.configuración;
			this.btnConfig.Location = new System.Drawing.Point(5, 5);
			this.btnConfig.Margin = new System.Windows.Forms.Padding(5);
			this.btnConfig.Name = "btnConfig";
			this.btnConfig.Size = new System.Drawing.Size(25, 25);
			this.btnConfig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnConfig.TabIndex = 11;
			this.btnConfig.TabStop = false;
			this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
			// 
			// bttnCancelar
			// 
			this.bttnCancelar.Appearance.Options.UseTextOptions = true;
			this.bttnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancelar.Location = new System.Drawing.Point(215, 9);
			this.bttnCancelar.LookAndFeel.SkinName = "WelleToBotones";
			this.bttnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.bttnCancelar.Name = "bttnCancelar";
			this.bttnCancelar.Size = new System.Drawing.Size(92, 41);
			this.bttnCancelar.TabIndex = 2;
			this.bttnCancelar.Text = "Cancelar";
			// 
			// bttnAceptar
			// 
			this.bttnAceptar.Appearance.Options.UseTextOptions = true;
			this.bttnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bttnAceptar.Location = new System.Drawing.Point(119, 9);
			this.bttnAceptar.LookAndFeel.SkinName = "WelleToBotones";
			this.bttnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.bttnAceptar.Name = "bttnAceptar";
			this.bttnAceptar.Size = new System.Drawing.Size(90, 41);
			this.bttnAceptar.TabIndex = 1;
			this.bttnAceptar.Text = "Aceptar";
			this.bttnAceptar.Click += new System.EventHandler(this.bttnAceptar_Click);
			// 
			// pnlBotones
			// 
			this.pnlBotones.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBotones.Controls.Add(this.bttnAceptar);
			this.pnlBotones.Controls.Add(this.bttnCancelar);
			this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBotones.Location = new System.Drawing.Point(0, 260);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new System.Drawing.Size(434, 58);
			this.pnlBotones.TabIndex = 3;
			// 
			// pnlContenido
			// 
			this.pnlContenido.BackColor = System.Drawing.SystemColors.Control;
			this.pnlContenido.Controls.Add(this.garraNixCostes);
			this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContenido.Location = new System.Drawing.Point(0, 34);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.Size = new System.Drawing.Size(434, 284);
			this.pnlContenido.TabIndex = 1;
			// 
			// garraNixCostes
			// 
			this.garraNixCostes.AllowUserToAddRows = false;
			this.garraNixCostes.AllowUserToDeleteRows = false;
			this.garraNixCostes.AllowUserToOrderColumns = true;
			this.garraNixCostes.AllowUserToResizeRows = false;
			estiloFilasAlternas.BackColor = System.Drawing.Color.White;
			estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
			estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
			this.garraNixCostes.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
			this.garraNixCostes.AutoAdjustColumnsWidthToGridWidth = false;
			this.garraNixCostes.BackgroundColor = System.Drawing.Color.White;
			this.garraNixCostes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.garraNixCostes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.garraNixCostes.ClaveRegistro = "devenv\\Form\\garraNix1";
			this.garraNixCostes.Columnas = null;
			this.garraNixCostes.ColumnasPersonalizables = default(Controles.IxraLix.GarraNix.ePersonalizacionColumnas);
			this.garraNixCostes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
			estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
			estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
			estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.garraNixCostes.ColumnHeadersDefaultCellStyle = estiloCabeceras;
			this.garraNixCostes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.garraNixCostes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.garraNixCostes.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.garraNixCostes.Location = new System.Drawing.Point(0, 0);
			this.garraNixCostes.MultiSelect = false;
			this.garraNixCostes.Name = "garraNixCostes";
			this.garraNixCostes.NombreColumnaPrincipal = "";
			this.garraNixCostes.ReadOnly = true;
			this.garraNixCostes.RowHeadersVisible = false;
			estiloFilas.BackColor = System.Drawing.Color.White;
			estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
			estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
			this.garraNixCostes.RowsDefaultCellStyle = estiloFilas;
			this.garraNixCostes.RowTemplate.Height = 30;
			this.garraNixCostes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.garraNixCostes.Size = new System.Drawing.Size(434, 284);
			this.garraNixCostes.StandardTab = true;
			this.garraNixCostes.TabIndex = 0;
			// 
			// frmMantenimientoCostesUsuario
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bttnCancelar;
			this.ClientSize = new System.Drawing.Size(434, 318);
			this.ControlBox = false;
			this.Controls.Add(this.pnlContenido);
			this.Controls.Add(this.pnlBotones);
			this.Controls.Add(this.pnlSuperior);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMantenimientoCostesUsuario";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Costes / Hora";
			this.Load += new System.EventHandler(this.frmMantenimientoCostesUsuario_Load);
			this.pnlSuperior.ResumeLayout(false);
			this.pnlSuperior.PerformLayout();
			this.pnlOpciones.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnConfig)).EndInit();
			this.pnlBotones.ResumeLayout(false);
			this.pnlContenido.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.garraNixCostes)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Panel pnlSuperior;
		private Controles.IxraLix.DaltaVia bttnAceptar;
		private Controles.IxraLix.DaltaVia bttnCancelar;
		private System.Windows.Forms.Panel pnlBotones;
		private System.Windows.Forms.Panel pnlContenido;
		private Controles.IxraLix.GarraNix garraNixCostes;
		private System.Windows.Forms.FlowLayoutPanel pnlOpciones;
		private System.Windows.Forms.PictureBox btnConfig;
	}
}
