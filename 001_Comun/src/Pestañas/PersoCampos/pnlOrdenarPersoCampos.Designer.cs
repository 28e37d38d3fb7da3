namespace Comun.Pestañas.PersoCampos
{
    partial class pnlOrdenarPersoCampos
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlScroll = new System.Windows.Forms.Panel();
            this.flowGeneral = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSubirCampo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajarCampo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDesplazarIzquierda = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDesplazarDerecha = new Controles.IxraLix.DaltaVia_WinForms();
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
            this.pnlBotones.Controls.Add(this.btnSubirCampo);
            this.pnlBotones.Controls.Add(this.btnBajarCampo);
            this.pnlBotones.Controls.Add(this.btnDesplazarIzquierda);
            this.pnlBotones.Controls.Add(this.btnDesplazarDerecha);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotones.Location = new System.Drawing.Point(875, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotones.Size = new System.Drawing.Size(40, 341);
            this.pnlBotones.TabIndex = 60;
            // 
            // btnSubirCampo
            // 
            this.btnSubirCampo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubirCampo.BackColor = System.Drawing.Color.White;
            this.btnSubirCampo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSubirCampo.DibujarFoco = false;
            this.btnSubirCampo.FlatAppearance.BorderSize = 0;
            this.btnSubirCampo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSubirCampo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSubirCampo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubirCampo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubirCampo.ForeColor = System.Drawing.Color.White;
            this.btnSubirCampo.Image = global::Comun.Properties.Resources.flecha_arriba_2;
            this.btnSubirCampo.Location = new System.Drawing.Point(8, 3);
            this.btnSubirCampo.Name = "btnSubirCampo";
            this.btnSubirCampo.Size = new System.Drawing.Size(24, 24);
            this.btnSubirCampo.TabIndex = 4;
            this.toolTip1.SetToolTip(this.btnSubirCampo, "Subir Campo");
            this.btnSubirCampo.UseVisualStyleBackColor = false;
            this.btnSubirCampo.Click += new System.EventHandler(this.btnSubirCampo_Click);
            // 
            // btnBajarCampo
            // 
            this.btnBajarCampo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajarCampo.BackColor = System.Drawing.Color.White;
            this.btnBajarCampo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajarCampo.DibujarFoco = false;
            this.btnBajarCampo.FlatAppearance.BorderSize = 0;
            this.btnBajarCampo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajarCampo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajarCampo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajarCampo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajarCampo.ForeColor = System.Drawing.Color.White;
            this.btnBajarCampo.Image = global::Comun.Properties.Resources.flecha_abajo_2;
            this.btnBajarCampo.Location = new System.Drawing.Point(8, 33);
            this.btnBajarCampo.Name = "btnBajarCampo";
            this.btnBajarCampo.Size = new System.Drawing.Size(24, 24);
            this.btnBajarCampo.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnBajarCampo, "Bajar Campo");
            this.btnBajarCampo.UseVisualStyleBackColor = false;
            this.btnBajarCampo.Click += new System.EventHandler(this.btnBajarCampo_Click);
            // 
            // btnDesplazarIzquierda
            // 
            this.btnDesplazarIzquierda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesplazarIzquierda.BackColor = System.Drawing.Color.White;
            this.btnDesplazarIzquierda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDesplazarIzquierda.DibujarFoco = false;
            this.btnDesplazarIzquierda.FlatAppearance.BorderSize = 0;
            this.btnDesplazarIzquierda.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDesplazarIzquierda.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDesplazarIzquierda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesplazarIzquierda.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesplazarIzquierda.ForeColor = System.Drawing.Color.White;
            this.btnDesplazarIzquierda.Image = global::Comun.Properties.Resources.flecha_izquierda;
            this.btnDesplazarIzquierda.Location = new System.Drawing.Point(8, 63);
            this.btnDesplazarIzquierda.Name = "btnDesplazarIzquierda";
            this.btnDesplazarIzquierda.Size = new System.Drawing.Size(24, 24);
            this.btnDesplazarIzquierda.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnDesplazarIzquierda, "Desplazar a la Izquierda");
            this.btnDesplazarIzquierda.UseVisualStyleBackColor = false;
            this.btnDesplazarIzquierda.Click += new System.EventHandler(this.btnDesplazarIzquierda_Click);
            // 
            // btnDesplazarDerecha
            // 
            this.btnDesplazarDerecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDesplazarDerecha.BackColor = System.Drawing.Color.White;
            this.btnDesplazarDerecha.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDesplazarDerecha.DibujarFoco = false;
            this.btnDesplazarDerecha.FlatAppearance.BorderSize = 0;
            this.btnDesplazarDerecha.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDesplazarDerecha.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDesplazarDerecha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesplazarDerecha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesplazarDerecha.ForeColor = System.Drawing.Color.White;
            this.btnDesplazarDerecha.Image = global::Comun.Properties.Resources.flecha_derecha_2;
            this.btnDesplazarDerecha.Location = new System.Drawing.Point(8, 93);
            this.btnDesplazarDerecha.Name = "btnDesplazarDerecha";
            this.btnDesplazarDerecha.Size = new System.Drawing.Size(24, 24);
            this.btnDesplazarDerecha.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnDesplazarDerecha, "Desplazar a la Derecha");
            this.btnDesplazarDerecha.UseVisualStyleBackColor = false;
            this.btnDesplazarDerecha.Click += new System.EventHandler(this.btnDesplazarDerecha_Click);
            // 
            // pnlOrdenarPersoCampos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScroll);
            this.Controls.Add(this.pnlBotones);
            this.Name = "pnlOrdenarPersoCampos";
            this.Size = new System.Drawing.Size(915, 341);
            this.pnlScroll.ResumeLayout(false);
            this.pnlScroll.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlScroll;
        private System.Windows.Forms.FlowLayoutPanel flowGeneral;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.IxraLix.DaltaVia_WinForms btnSubirCampo;
        private Controles.IxraLix.DaltaVia_WinForms btnBajarCampo;
        private Controles.IxraLix.DaltaVia_WinForms btnDesplazarIzquierda;
        private Controles.IxraLix.DaltaVia_WinForms btnDesplazarDerecha;
    }
}
