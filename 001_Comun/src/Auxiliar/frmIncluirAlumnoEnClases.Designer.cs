namespace Comun.Auxiliar
{
    partial class frmIncluirAlumnoEnClases
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.flpHorariosClase = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxActu1 = new System.Windows.Forms.CheckBox();
            this.checkBoxActu2 = new System.Windows.Forms.CheckBox();
            this.checkBoxActu3 = new System.Windows.Forms.CheckBox();
            this.checkBoxActu4 = new System.Windows.Forms.CheckBox();
            this.checkBoxActu5 = new System.Windows.Forms.CheckBox();
            this.checkBoxActu6 = new System.Windows.Forms.CheckBox();
            this.lblAñadirPorDia = new System.Windows.Forms.Label();
            this.pnlTextoPrincipal = new System.Windows.Forms.Panel();
            this.lblTextoPrincipal = new System.Windows.Forms.Label();
            this.FlowLayoutPanelContenedor = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlFecha = new System.Windows.Forms.Panel();
            this.mnFechaDesde = new Controles.MNCampo();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.flpHorariosClase.SuspendLayout();
            this.pnlTextoPrincipal.SuspendLayout();
            this.FlowLayoutPanelContenedor.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpHorariosClase
            // 
            this.flpHorariosClase.AutoSize = true;
            this.flpHorariosClase.BackColor = System.Drawing.Color.White;
            this.flpHorariosClase.Controls.Add(this.checkBoxActu1);
            this.flpHorariosClase.Controls.Add(this.checkBoxActu2);
            this.flpHorariosClase.Controls.Add(this.checkBoxActu3);
            this.flpHorariosClase.Controls.Add(this.checkBoxActu4);
            this.flpHorariosClase.Controls.Add(this.checkBoxActu5);
            this.flpHorariosClase.Controls.Add(this.checkBoxActu6);
            this.flpHorariosClase.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpHorariosClase.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpHorariosClase.Location = new System.Drawing.Point(3, 37);
            this.flpHorariosClase.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.flpHorariosClase.Name = "flpHorariosClase";
            this.flpHorariosClase.Padding = new System.Windows.Forms.Padding(50, 0, 0, 0);
            this.flpHorariosClase.Size = new System.Drawing.Size(335, 138);
            this.flpHorariosClase.TabIndex = 5;
            // 
            // checkBoxActu1
            // 
            this.checkBoxActu1.AutoSize = true;
            this.checkBoxActu1.Checked = true;
            this.checkBoxActu1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxActu1.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxActu1.Enabled = false;
            this.checkBoxActu1.Location = new System.Drawing.Point(68, 3);
            this.checkBoxActu1.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.checkBoxActu1.Name = "checkBoxActu1";
            this.checkBoxActu1.Size = new System.Drawing.Size(80, 17);
            this.checkBoxActu1.TabIndex = 0;
            this.checkBoxActu1.Text = "checkBox1";
            this.checkBoxActu1.UseVisualStyleBackColor = true;
            this.checkBoxActu1.Visible = false;
            this.checkBoxActu1.CheckedChanged += new System.EventHandler(this.checkBoxActu1_CheckedChanged);
            // 
            // checkBoxActu2
            // 
            this.checkBoxActu2.AutoSize = true;
            this.checkBoxActu2.Checked = true;
            this.checkBoxActu2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxActu2.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxActu2.Enabled = false;
            this.checkBoxActu2.Location = new System.Drawing.Point(68, 26);
            this.checkBoxActu2.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.checkBoxActu2.Name = "checkBoxActu2";
            this.checkBoxActu2.Size = new System.Drawing.Size(80, 17);
            this.checkBoxActu2.TabIndex = 1;
            this.checkBoxActu2.Text = "checkBox2";
            this.checkBoxActu2.UseVisualStyleBackColor = true;
            this.checkBoxActu2.Visible = false;
            this.checkBoxActu2.CheckedChanged += new System.EventHandler(this.checkBoxActu1_CheckedChanged);
            // 
            // checkBoxActu3
            // 
            this.checkBoxActu3.AutoSize = true;
            this.checkBoxActu3.Checked = true;
            this.checkBoxActu3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxActu3.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxActu3.Enabled = false;
            this.checkBoxActu3.Location = new System.Drawing.Point(68, 49);
            this.checkBoxActu3.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.checkBoxActu3.Name = "checkBoxActu3";
            this.checkBoxActu3.Size = new System.Drawing.Size(80, 17);
            this.checkBoxActu3.TabIndex = 2;
            this.checkBoxActu3.Text = "checkBox3";
            this.checkBoxActu3.UseVisualStyleBackColor = true;
            this.checkBoxActu3.Visible = false;
            this.checkBoxActu3.CheckedChanged += new System.EventHandler(this.checkBoxActu1_CheckedChanged);
            // 
            // checkBoxActu4
            // 
            this.checkBoxActu4.AutoSize = true;
            this.checkBoxActu4.Checked = true;
            this.checkBoxActu4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxActu4.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxActu4.Enabled = false;
            this.checkBoxActu4.Location = new System.Drawing.Point(68, 72);
            this.checkBoxActu4.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.checkBoxActu4.Name = "checkBoxActu4";
            this.checkBoxActu4.Size = new System.Drawing.Size(80, 17);
            this.checkBoxActu4.TabIndex = 3;
            this.checkBoxActu4.Text = "checkBox4";
            this.checkBoxActu4.UseVisualStyleBackColor = true;
            this.checkBoxActu4.Visible = false;
            this.checkBoxActu4.CheckedChanged += new System.EventHandler(this.checkBoxActu1_CheckedChanged);
            // 
            // checkBoxActu5
            // 
            this.checkBoxActu5.AutoSize = true;
            this.checkBoxActu5.Checked = true;
            this.checkBoxActu5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxActu5.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxActu5.Enabled = false;
            this.checkBoxActu5.Location = new System.Drawing.Point(68, 95);
            this.checkBoxActu5.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.checkBoxActu5.Name = "checkBoxActu5";
            this.checkBoxActu5.Size = new System.Drawing.Size(80, 17);
            this.checkBoxActu5.TabIndex = 4;
            this.checkBoxActu5.Text = "checkBox5";
            this.checkBoxActu5.UseVisualStyleBackColor = true;
            this.checkBoxActu5.Visible = false;
            this.checkBoxActu5.CheckedChanged += new System.EventHandler(this.checkBoxActu1_CheckedChanged);
            // 
            // checkBoxActu6
            // 
            this.checkBoxActu6.AutoSize = true;
            this.checkBoxActu6.Checked = true;
            this.checkBoxActu6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxActu6.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxActu6.Enabled = false;
            this.checkBoxActu6.Location = new System.Drawing.Point(68, 118);
            this.checkBoxActu6.Margin = new System.Windows.Forms.Padding(18, 3, 3, 3);
            this.checkBoxActu6.Name = "checkBoxActu6";
            this.checkBoxActu6.Size = new System.Drawing.Size(80, 17);
            this.checkBoxActu6.TabIndex = 6;
            this.checkBoxActu6.Text = "checkBox6";
            this.checkBoxActu6.UseVisualStyleBackColor = true;
            this.checkBoxActu6.Visible = false;
            this.checkBoxActu6.CheckedChanged += new System.EventHandler(this.checkBoxActu1_CheckedChanged);
            // 
            // lblAñadirPorDia
            // 
            this.lblAñadirPorDia.BackColor = System.Drawing.SystemColors.Window;
            this.lblAñadirPorDia.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAñadirPorDia.Location = new System.Drawing.Point(3, 178);
            this.lblAñadirPorDia.Name = "lblAñadirPorDia";
            this.lblAñadirPorDia.Padding = new System.Windows.Forms.Padding(35, 0, 0, 0);
            this.lblAñadirPorDia.Size = new System.Drawing.Size(335, 13);
            this.lblAñadirPorDia.TabIndex = 6;
            this.lblAñadirPorDia.Text = "Añadir a las clases a partir del día:";
            // 
            // pnlTextoPrincipal
            // 
            this.pnlTextoPrincipal.BackColor = System.Drawing.Color.White;
            this.pnlTextoPrincipal.Controls.Add(this.lblTextoPrincipal);
            this.pnlTextoPrincipal.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTextoPrincipal.Location = new System.Drawing.Point(3, 3);
            this.pnlTextoPrincipal.Name = "pnlTextoPrincipal";
            this.pnlTextoPrincipal.Size = new System.Drawing.Size(335, 31);
            this.pnlTextoPrincipal.TabIndex = 1;
            // 
            // lblTextoPrincipal
            // 
            this.lblTextoPrincipal.AutoSize = true;
            this.lblTextoPrincipal.Location = new System.Drawing.Point(30, 8);
            this.lblTextoPrincipal.MaximumSize = new System.Drawing.Size(327, 0);
            this.lblTextoPrincipal.Name = "lblTextoPrincipal";
            this.lblTextoPrincipal.Size = new System.Drawing.Size(77, 13);
            this.lblTextoPrincipal.TabIndex = 40;
            this.lblTextoPrincipal.Text = "Texto Principal";
            // 
            // FlowLayoutPanelContenedor
            // 
            this.FlowLayoutPanelContenedor.AutoSize = true;
            this.FlowLayoutPanelContenedor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.FlowLayoutPanelContenedor.BackColor = System.Drawing.SystemColors.Window;
            this.FlowLayoutPanelContenedor.Controls.Add(this.pnlTextoPrincipal);
            this.FlowLayoutPanelContenedor.Controls.Add(this.flpHorariosClase);
            this.FlowLayoutPanelContenedor.Controls.Add(this.lblAñadirPorDia);
            this.FlowLayoutPanelContenedor.Controls.Add(this.pnlFecha);
            this.FlowLayoutPanelContenedor.Controls.Add(this.pnlBotonera);
            this.FlowLayoutPanelContenedor.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowLayoutPanelContenedor.Location = new System.Drawing.Point(0, 0);
            this.FlowLayoutPanelContenedor.Name = "FlowLayoutPanelContenedor";
            this.FlowLayoutPanelContenedor.Size = new System.Drawing.Size(341, 292);
            this.FlowLayoutPanelContenedor.TabIndex = 10;
            // 
            // pnlFecha
            // 
            this.pnlFecha.BackColor = System.Drawing.Color.White;
            this.pnlFecha.Controls.Add(this.mnFechaDesde);
            this.pnlFecha.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFecha.Location = new System.Drawing.Point(3, 194);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.Size = new System.Drawing.Size(335, 42);
            this.pnlFecha.TabIndex = 11;
            // 
            // mnFechaDesde
            // 
            this.mnFechaDesde.AutoHideBorder = false;
            this.mnFechaDesde.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaDesde.ColumnasQueOcupa = 0;
            this.mnFechaDesde.Etiqueta = "";
            this.mnFechaDesde.FilasQueOcupa = 0;
            this.mnFechaDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaDesde.Location = new System.Drawing.Point(64, -13);
            this.mnFechaDesde.MaxLength = 0;
            this.mnFechaDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaDesde.Name = "mnFechaDesde";
            this.mnFechaDesde.Size = new System.Drawing.Size(160, 46);
            this.mnFechaDesde.SoloLectura = false;
            this.mnFechaDesde.TabIndex = 1;
            this.mnFechaDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaDesde.Valor = null;
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Control;
            this.pnlBotonera.Controls.Add(this.btnOk);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotonera.Location = new System.Drawing.Point(3, 239);
            this.pnlBotonera.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.pnlBotonera.MaximumSize = new System.Drawing.Size(0, 50);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(335, 50);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(335, 50);
            this.pnlBotonera.TabIndex = 9;
            // 
            // btnOk
            // 
            this.btnOk.Appearance.Options.UseTextOptions = true;
            this.btnOk.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(235, 8);
            this.btnOk.LookAndFeel.SkinName = "WelleToBotones";
            this.btnOk.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOk.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 30);
            this.btnOk.TabIndex = 35;
            this.btnOk.Text = "&Aceptar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // frmIncluirAlumnoEnClases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(341, 297);
            this.Controls.Add(this.FlowLayoutPanelContenedor);
            this.Name = "frmIncluirAlumnoEnClases";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmIncluirAlumnoEnClases";
            this.TopMost = true;
            this.flpHorariosClase.ResumeLayout(false);
            this.flpHorariosClase.PerformLayout();
            this.pnlTextoPrincipal.ResumeLayout(false);
            this.pnlTextoPrincipal.PerformLayout();
            this.FlowLayoutPanelContenedor.ResumeLayout(false);
            this.FlowLayoutPanelContenedor.PerformLayout();
            this.pnlFecha.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpHorariosClase;
        private System.Windows.Forms.CheckBox checkBoxActu1;
        private System.Windows.Forms.CheckBox checkBoxActu2;
        private System.Windows.Forms.CheckBox checkBoxActu3;
        private System.Windows.Forms.CheckBox checkBoxActu4;
        private System.Windows.Forms.CheckBox checkBoxActu5;
        private System.Windows.Forms.Label lblAñadirPorDia;
        private System.Windows.Forms.Panel pnlTextoPrincipal;
        private System.Windows.Forms.Label lblTextoPrincipal;
        private System.Windows.Forms.FlowLayoutPanel FlowLayoutPanelContenedor;
        private System.Windows.Forms.Panel pnlFecha;
        private Controles.MNCampo mnFechaDesde;
        private System.Windows.Forms.CheckBox checkBoxActu6;
        private System.Windows.Forms.Panel pnlBotonera;
        private DevExpress.XtraEditors.SimpleButton btnOk;
    }
}
