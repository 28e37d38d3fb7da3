namespace Comun.Clientes.Pestañas
{
    partial class pnlPestañaResumenEconomico
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPestañaResumenEconomico));
            this.pnlScrollRE = new System.Windows.Forms.Panel();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlForzarScroll = new System.Windows.Forms.Panel();
            this.btnMaximizar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnConfigurar = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnFLPanelImpagados = new Controles.IxraLix.MNFlowLayoutPanel();
            this.mnFLPanelCobros = new Controles.IxraLix.MNFlowLayoutPanel();
            this.mnFLPanelFacturas = new Controles.IxraLix.MNFlowLayoutPanel();
            this.mnFLPanelOportunidades = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlScrollRE.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScrollRE
            // 
            this.pnlScrollRE.AutoScroll = true;
            this.pnlScrollRE.Controls.Add(this.pnlBotones);
            this.pnlScrollRE.Controls.Add(this.mnFLPanelImpagados);
            this.pnlScrollRE.Controls.Add(this.mnFLPanelCobros);
            this.pnlScrollRE.Controls.Add(this.mnFLPanelFacturas);
            this.pnlScrollRE.Controls.Add(this.mnFLPanelOportunidades);
            this.pnlScrollRE.Controls.Add(this.pnlForzarScroll);
            this.pnlScrollRE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScrollRE.Location = new System.Drawing.Point(0, 0);
            this.pnlScrollRE.MaximumSize = new System.Drawing.Size(1915, 800);
            this.pnlScrollRE.Name = "pnlScrollRE";
            this.pnlScrollRE.Size = new System.Drawing.Size(1915, 557);
            this.pnlScrollRE.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnMaximizar);
            this.pnlBotones.Controls.Add(this.btnConfigurar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotones.Location = new System.Drawing.Point(1875, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotones.Size = new System.Drawing.Size(40, 557);
            this.pnlBotones.TabIndex = 61;
            // 
            // pnlForzarScroll
            // 
            this.pnlForzarScroll.BackColor = System.Drawing.Color.White;
            this.pnlForzarScroll.Location = new System.Drawing.Point(3, 3);
            this.pnlForzarScroll.Name = "pnlForzarScroll";
            this.pnlForzarScroll.Size = new System.Drawing.Size(1, 250);
            this.pnlForzarScroll.TabIndex = 0;
            // 
            // btnMaximizar
            // 
            this.btnMaximizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaximizar.BackColor = System.Drawing.Color.White;
            this.btnMaximizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMaximizar.DibujarFoco = false;
            this.btnMaximizar.FlatAppearance.BorderSize = 0;
            this.btnMaximizar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaximizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMaximizar.ForeColor = System.Drawing.Color.White;
            this.btnMaximizar.Image = ((System.Drawing.Image)(resources.GetObject("btnMaximizar.Image")));
            this.btnMaximizar.Location = new System.Drawing.Point(8, 3);
            this.btnMaximizar.Name = "btnMaximizar";
            this.btnMaximizar.Size = new System.Drawing.Size(24, 24);
            this.btnMaximizar.TabIndex = 1;
            this.btnMaximizar.ToolTip = "Maximizar Económico";
            this.btnMaximizar.UseVisualStyleBackColor = false;
            this.btnMaximizar.Click += new System.EventHandler(this.btnMaximizar_Click);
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
            this.btnConfigurar.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigurar.Image")));
            this.btnConfigurar.Location = new System.Drawing.Point(8, 33);
            this.btnConfigurar.Name = "btnConfigurar";
            this.btnConfigurar.Size = new System.Drawing.Size(24, 24);
            this.btnConfigurar.TabIndex = 0;
            this.btnConfigurar.ToolTip = "";
            this.btnConfigurar.UseVisualStyleBackColor = false;
            this.btnConfigurar.Click += new System.EventHandler(this.btnConfigurar_Click);
            // 
            // mnFLPanelImpagados
            // 
            this.mnFLPanelImpagados.AutoSize = true;
            this.mnFLPanelImpagados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnFLPanelImpagados.BackColor = System.Drawing.Color.White;
            this.mnFLPanelImpagados.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFLPanelImpagados.Location = new System.Drawing.Point(1320, 0);
            this.mnFLPanelImpagados.MinimumSize = new System.Drawing.Size(350, 294);
            this.mnFLPanelImpagados.Name = "mnFLPanelImpagados";
            this.mnFLPanelImpagados.Size = new System.Drawing.Size(350, 557);
            this.mnFLPanelImpagados.TabIndex = 4;
            // 
            // mnFLPanelCobros
            // 
            this.mnFLPanelCobros.AutoSize = true;
            this.mnFLPanelCobros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnFLPanelCobros.BackColor = System.Drawing.Color.White;
            this.mnFLPanelCobros.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFLPanelCobros.Location = new System.Drawing.Point(970, 0);
            this.mnFLPanelCobros.MinimumSize = new System.Drawing.Size(350, 294);
            this.mnFLPanelCobros.Name = "mnFLPanelCobros";
            this.mnFLPanelCobros.Size = new System.Drawing.Size(350, 557);
            this.mnFLPanelCobros.TabIndex = 3;
            // 
            // mnFLPanelFacturas
            // 
            this.mnFLPanelFacturas.AutoSize = true;
            this.mnFLPanelFacturas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mnFLPanelFacturas.BackColor = System.Drawing.Color.White;
            this.mnFLPanelFacturas.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFLPanelFacturas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnFLPanelFacturas.Location = new System.Drawing.Point(520, 0);
            this.mnFLPanelFacturas.MinimumSize = new System.Drawing.Size(450, 294);
            this.mnFLPanelFacturas.Name = "mnFLPanelFacturas";
            this.mnFLPanelFacturas.Size = new System.Drawing.Size(450, 557);
            this.mnFLPanelFacturas.TabIndex = 2;
            // 
            // mnFLPanelOportunidades
            // 
            this.mnFLPanelOportunidades.AutoSize = true;
            this.mnFLPanelOportunidades.BackColor = System.Drawing.Color.White;
            this.mnFLPanelOportunidades.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnFLPanelOportunidades.Location = new System.Drawing.Point(0, 0);
            this.mnFLPanelOportunidades.MinimumSize = new System.Drawing.Size(520, 294);
            this.mnFLPanelOportunidades.Name = "mnFLPanelOportunidades";
            this.mnFLPanelOportunidades.Size = new System.Drawing.Size(520, 557);
            this.mnFLPanelOportunidades.TabIndex = 1;
            // 
            // pnlPestañaResumenEconomico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScrollRE);
            this.MinimumSize = new System.Drawing.Size(720, 210);
            this.Name = "pnlPestañaResumenEconomico";
            this.Size = new System.Drawing.Size(1915, 557);
            this.pnlScrollRE.ResumeLayout(false);
            this.pnlScrollRE.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Controles.IxraLix.MNFlowLayoutPanel mnFLPanelOportunidades;
        private Controles.IxraLix.MNFlowLayoutPanel mnFLPanelFacturas;
        private Controles.IxraLix.MNFlowLayoutPanel mnFLPanelCobros;
        private Controles.IxraLix.MNFlowLayoutPanel mnFLPanelImpagados;
        private System.Windows.Forms.Panel pnlScrollRE;
        private System.Windows.Forms.Panel pnlForzarScroll;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnConfigurar;
        private Controles.IxraLix.DaltaVia_WinForms btnMaximizar;
    }
}
