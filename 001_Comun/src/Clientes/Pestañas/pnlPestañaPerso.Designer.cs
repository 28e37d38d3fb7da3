using Controles.IxraLix;

namespace Comun.Clientes.Pestañas
{
    partial class pnlPestañaPerso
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlScroll = new System.Windows.Forms.Panel();
            this.flowGeneral = new System.Windows.Forms.FlowLayoutPanel();
            this.flowOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOpciones = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlScroll.SuspendLayout();
            this.flowOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlScroll
            // 
            this.pnlScroll.AutoScroll = true;
            this.pnlScroll.Controls.Add(this.flowGeneral);
            this.pnlScroll.Controls.Add(this.flowOpciones);
            this.pnlScroll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScroll.Location = new System.Drawing.Point(0, 0);
            this.pnlScroll.Name = "pnlScroll";
            this.pnlScroll.Size = new System.Drawing.Size(910, 341);
            this.pnlScroll.TabIndex = 59;
            // 
            // flowGeneral
            // 
            this.flowGeneral.AutoSize = true;
            this.flowGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowGeneral.Location = new System.Drawing.Point(3, 0);
            this.flowGeneral.Name = "flowGeneral";
            this.flowGeneral.Size = new System.Drawing.Size(0, 0);
            this.flowGeneral.TabIndex = 6;
            // 
            // flowOpciones
            // 
            this.flowOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowOpciones.AutoSize = true;
            this.flowOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowOpciones.Controls.Add(this.btnOpciones);
            this.flowOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowOpciones.Location = new System.Drawing.Point(875, 3);
            this.flowOpciones.Name = "flowOpciones";
            this.flowOpciones.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.flowOpciones.Size = new System.Drawing.Size(35, 30);
            this.flowOpciones.TabIndex = 57;
            this.flowOpciones.Visible = false;
            // 
            // btnOpciones
            // 
            this.btnOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpciones.Location = new System.Drawing.Point(3, 3);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(24, 24);
            this.btnOpciones.TabIndex = 3;
            this.btnOpciones.TabStop = false;
            this.toolTip1.SetToolTip(this.btnOpciones, "Configuración");
            this.btnOpciones.Click += new System.EventHandler(this.btnOpciones_Click);
            // 
            // pnlPestañaPerso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScroll);
            this.Name = "pnlPestañaPerso";
            this.Size = new System.Drawing.Size(910, 341);
            this.pnlScroll.ResumeLayout(false);
            this.pnlScroll.PerformLayout();
            this.flowOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnOpciones)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
