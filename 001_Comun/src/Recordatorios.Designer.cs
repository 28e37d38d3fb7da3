namespace Comun
{
    partial class Recordatorios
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
            this.pnlMasOpciones = new System.Windows.Forms.Panel();
            this.btnMasOpciones = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblMasOpciones = new System.Windows.Forms.Label();
            this.recordatoriosAbogados1 = new Comun.RecordatoriosAbogados();
            this.recordatoriosProcuradores1 = new Comun.RecordatoriosProcuradores();
            this.recordatoriosAutomaticos1 = new Comun.RecordatoriosAutomaticos();
            this.pnlMasOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasOpciones
            // 
            this.pnlMasOpciones.Controls.Add(this.btnMasOpciones);
            this.pnlMasOpciones.Controls.Add(this.lblMasOpciones);
            this.pnlMasOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasOpciones.Location = new System.Drawing.Point(0, 237);
            this.pnlMasOpciones.Name = "pnlMasOpciones";
            this.pnlMasOpciones.Size = new System.Drawing.Size(810, 22);
            this.pnlMasOpciones.TabIndex = 103;
            // 
            // btnMasOpciones
            // 
            this.btnMasOpciones.BackColor = System.Drawing.Color.White;
            this.btnMasOpciones.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Transparente;
            this.btnMasOpciones.EstiloSeleccionable = false;
            this.btnMasOpciones.FlatAppearance.BorderSize = 0;
            this.btnMasOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnMasOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnMasOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMasOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMasOpciones.ForeColor = System.Drawing.Color.White;
            this.btnMasOpciones.Image = global::Comun.Properties.Resources.flecha_abajo_2;
            this.btnMasOpciones.Location = new System.Drawing.Point(13, 1);
            this.btnMasOpciones.Name = "btnMasOpciones";
            this.btnMasOpciones.Size = new System.Drawing.Size(26, 17);
            this.btnMasOpciones.TabIndex = 1;
            this.btnMasOpciones.UseVisualStyleBackColor = false;
            this.btnMasOpciones.Click += new System.EventHandler(this.lblOpciones_Click);
            // 
            // lblMasOpciones
            // 
            this.lblMasOpciones.AutoSize = true;
            this.lblMasOpciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lblMasOpciones.Location = new System.Drawing.Point(26, 1);
            this.lblMasOpciones.Name = "lblMasOpciones";
            this.lblMasOpciones.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblMasOpciones.Size = new System.Drawing.Size(105, 17);
            this.lblMasOpciones.TabIndex = 0;
            this.lblMasOpciones.Text = TEXTO_MAS_OPCIONES;
            this.lblMasOpciones.Click += new System.EventHandler(this.lblOpciones_Click);
            // 
            // recordatoriosAbogados1
            // 
            this.recordatoriosAbogados1.AutoSize = true;
            this.recordatoriosAbogados1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.recordatoriosAbogados1.configurador = null;
            this.recordatoriosAbogados1.Dock = System.Windows.Forms.DockStyle.Top;
            this.recordatoriosAbogados1.instancia = null;
            this.recordatoriosAbogados1.Location = new System.Drawing.Point(0, 185);
            this.recordatoriosAbogados1.MinimumSize = new System.Drawing.Size(795, 0);
            this.recordatoriosAbogados1.Name = "recordatoriosAbogados1";
            this.recordatoriosAbogados1.numEmpresa = 0;
            this.recordatoriosAbogados1.operador = null;
            this.recordatoriosAbogados1.Size = new System.Drawing.Size(810, 52);
            this.recordatoriosAbogados1.TabIndex = 1;
            // 
            // recordatoriosProcuradores1
            // 
            this.recordatoriosProcuradores1.AutoSize = true;
            this.recordatoriosProcuradores1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.recordatoriosProcuradores1.configurador = null;
            this.recordatoriosProcuradores1.Dock = System.Windows.Forms.DockStyle.Top;
            this.recordatoriosProcuradores1.Location = new System.Drawing.Point(0, 130);
            this.recordatoriosProcuradores1.MinimumSize = new System.Drawing.Size(795, 0);
            this.recordatoriosProcuradores1.Name = "recordatoriosProcuradores1";
            this.recordatoriosProcuradores1.Size = new System.Drawing.Size(810, 55);
            this.recordatoriosProcuradores1.TabIndex = 2;
            // 
            // recordatoriosAutomaticos1
            // 
            this.recordatoriosAutomaticos1.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.recordatoriosAutomaticos1.AutoSize = true;
            this.recordatoriosAutomaticos1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.recordatoriosAutomaticos1.Configurador = null;
            this.recordatoriosAutomaticos1.Dock = System.Windows.Forms.DockStyle.Top;
            this.recordatoriosAutomaticos1.instancia = null;
            this.recordatoriosAutomaticos1.Location = new System.Drawing.Point(0, 0);
            this.recordatoriosAutomaticos1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.recordatoriosAutomaticos1.MinimumSize = new System.Drawing.Size(795, 0);
            this.recordatoriosAutomaticos1.Name = "recordatoriosAutomaticos1";
            this.recordatoriosAutomaticos1.numEmpresa = 0;
            this.recordatoriosAutomaticos1.operador = null;
            this.recordatoriosAutomaticos1.RecordatorioPacientes = false;
            this.recordatoriosAutomaticos1.Size = new System.Drawing.Size(810, 130);
            this.recordatoriosAutomaticos1.TabIndex = 0;
            this.recordatoriosAutomaticos1.tipoPlantilla = null;
            // 
            // Recordatorios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMasOpciones);
            this.Controls.Add(this.recordatoriosAbogados1);
            this.Controls.Add(this.recordatoriosProcuradores1);
            this.Controls.Add(this.recordatoriosAutomaticos1);
            this.MinimumSize = new System.Drawing.Size(791, 0);
            this.Name = "Recordatorios";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 5, 5);
            this.Size = new System.Drawing.Size(832, 264);
            this.pnlMasOpciones.ResumeLayout(false);
            this.pnlMasOpciones.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private RecordatoriosAutomaticos recordatoriosAutomaticos1;
        private RecordatoriosAbogados recordatoriosAbogados1;
        private RecordatoriosProcuradores recordatoriosProcuradores1;
        private System.Windows.Forms.Panel pnlMasOpciones;
        private Controles.IxraLix.DaltaVia_WinForms btnMasOpciones;
        private System.Windows.Forms.Label lblMasOpciones;
    }
}
