namespace Comun.Clientes.Pestañas
{
    partial class pnlPestañaPerfil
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
            this.components = new System.ComponentModel.Container();
            this.pnlScroll = new System.Windows.Forms.Panel();
            this.flowGeneral = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfigurar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnRecalcular = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImportar = new Controles.IxraLix.DaltaVia_WinForms();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlScroll.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScroll
            // 
            this.pnlScroll.AutoScroll = true;
            this.pnlScroll.Controls.Add(this.flowGeneral);
            this.pnlScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScroll.Location = new System.Drawing.Point(0, 0);
            this.pnlScroll.Name = "pnlScroll";
            this.pnlScroll.Size = new System.Drawing.Size(875, 341);
            this.pnlScroll.TabIndex = 59;
            // 
            // flowGeneral
            // 
            this.flowGeneral.AutoSize = true;
            this.flowGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowGeneral.Location = new System.Drawing.Point(0, 0);
            this.flowGeneral.Name = "flowGeneral";
            this.flowGeneral.Size = new System.Drawing.Size(0, 0);
            this.flowGeneral.TabIndex = 6;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnConfigurar);
            this.pnlBotones.Controls.Add(this.btnRecalcular);
            this.pnlBotones.Controls.Add(this.btnImportar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotones.Location = new System.Drawing.Point(875, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotones.Size = new System.Drawing.Size(40, 341);
            this.pnlBotones.TabIndex = 60;
            // 
            // btnConfigurar
            // 
            this.btnConfigurar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigurar.BackColor = System.Drawing.Color.White;
            this.btnConfigurar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfigurar.DibujarFoco = false;
            this.btnConfigurar.FlatAppearance.BorderSize = 0;
            this.btnConfigurar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnConfigurar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnConfigurar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfigurar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigurar.ForeColor = System.Drawing.Color.White;
            this.btnConfigurar.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfigurar.Location = new System.Drawing.Point(8, 3);
            this.btnConfigurar.Name = "btnConfigurar";
            this.btnConfigurar.Size = new System.Drawing.Size(24, 24);
            this.btnConfigurar.TabIndex = 0;
            this.btnConfigurar.ToolTip = "";
            this.toolTip1.SetToolTip(this.btnConfigurar, "Configurar");
            this.btnConfigurar.UseVisualStyleBackColor = false;
            this.btnConfigurar.Click += new System.EventHandler(this.btnConfigurar_Click);
            // 
            // btnRecalcular
            // 
            this.btnRecalcular.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecalcular.BackColor = System.Drawing.Color.White;
            this.btnRecalcular.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecalcular.DibujarFoco = false;
            this.btnRecalcular.FlatAppearance.BorderSize = 0;
            this.btnRecalcular.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRecalcular.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRecalcular.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecalcular.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecalcular.ForeColor = System.Drawing.Color.White;
            this.btnRecalcular.Image = global::Comun.Properties.Resources.btn_recalcular_perfil;
            this.btnRecalcular.Location = new System.Drawing.Point(8, 33);
            this.btnRecalcular.Name = "btnRecalcular";
            this.btnRecalcular.Size = new System.Drawing.Size(24, 24);
            this.btnRecalcular.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnRecalcular, "Recalcular");
            this.btnRecalcular.UseVisualStyleBackColor = false;
            this.btnRecalcular.Click += new System.EventHandler(this.btnRecalcular_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportar.BackColor = System.Drawing.Color.White;
            this.btnImportar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportar.DibujarFoco = false;
            this.btnImportar.FlatAppearance.BorderSize = 0;
            this.btnImportar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImportar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportar.ForeColor = System.Drawing.Color.White;
            this.btnImportar.Image = global::Comun.Properties.Resources.btn_importar_perfil;
            this.btnImportar.Location = new System.Drawing.Point(8, 63);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(24, 24);
            this.btnImportar.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnImportar, "Importar");
            this.btnImportar.UseVisualStyleBackColor = false;
            this.btnImportar.Visible = false;
            // 
            // pnlPestañaPerfil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScroll);
            this.Controls.Add(this.pnlBotones);
            this.Name = "pnlPestañaPerfil";
            this.Size = new System.Drawing.Size(915, 341);
            this.pnlScroll.ResumeLayout(false);
            this.pnlScroll.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlScroll;
        private System.Windows.Forms.FlowLayoutPanel flowGeneral;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnImportar;
        private Controles.IxraLix.DaltaVia_WinForms btnConfigurar;
        private Controles.IxraLix.DaltaVia_WinForms btnRecalcular;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
