namespace Comun.Clientes.Pestañas.HorarioLaboral
{
    partial class pnlHorarioLaboral
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Controles.LabelMN lblHora1;
        private Controles.LabelMN lblHora2;
        private System.Windows.Forms.CheckBox chkCrearActuFueraHoraLabo;
        private System.Windows.Forms.Label lblTotalHoras;
        private System.Windows.Forms.Label lblTotalDias;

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
            this.lblHora1 = new Controles.LabelMN();
            this.lblHora2 = new Controles.LabelMN();
            this.chkCrearActuFueraHoraLabo = new System.Windows.Forms.CheckBox();
            this.lblTotalHoras = new System.Windows.Forms.Label();
            this.lblTotalDias = new System.Windows.Forms.Label();
            this.pnlTopExtra.SuspendLayout();
            this.pnlBottomExtra.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Controls.Add(this.lblHora1);
            this.pnlTopExtra.Controls.Add(this.lblHora2);
            this.pnlTopExtra.Size = new System.Drawing.Size(921, 22);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Controls.Add(this.lblTotalDias);
            this.pnlBottomExtra.Controls.Add(this.lblTotalHoras);
            this.pnlBottomExtra.Controls.Add(this.chkCrearActuFueraHoraLabo);
            this.pnlBottomExtra.Location = new System.Drawing.Point(0, 265);
            this.pnlBottomExtra.Size = new System.Drawing.Size(921, 29);
            this.pnlBottomExtra.Visible = true;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 242);
            this.pnlIndicadores.Size = new System.Drawing.Size(863, 30);
            // 
            // pnlVistaRejilla
            // 
            this.pnlVistaRejilla.Location = new System.Drawing.Point(0, 22);
            this.pnlVistaRejilla.Size = new System.Drawing.Size(921, 272);
            // 
            // lblHora1
            // 
            this.lblHora1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHora1.AutoSize = true;
            this.lblHora1.campoTipoFicherocli = null;
            this.lblHora1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHora1.LlaveEtiexcel = null;
            this.lblHora1.LlaveIni = null;
            this.lblHora1.Location = new System.Drawing.Point(102, 6);
            this.lblHora1.Name = "lblHora1";
            this.lblHora1.SeccionIni = null;
            this.lblHora1.Size = new System.Drawing.Size(115, 13);
            this.lblHora1.TabIndex = 3;
            this.lblHora1.TablaEtiexcel = null;
            this.lblHora1.Text = "Horario de Mañana";
            this.lblHora1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblHora2
            // 
            this.lblHora2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblHora2.AutoSize = true;
            this.lblHora2.campoTipoFicherocli = null;
            this.lblHora2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHora2.LlaveEtiexcel = null;
            this.lblHora2.LlaveIni = null;
            this.lblHora2.Location = new System.Drawing.Point(244, 6);
            this.lblHora2.Name = "lblHora2";
            this.lblHora2.SeccionIni = null;
            this.lblHora2.Size = new System.Drawing.Size(103, 13);
            this.lblHora2.TabIndex = 4;
            this.lblHora2.TablaEtiexcel = null;
            this.lblHora2.Text = "Horario de Tarde";
            this.lblHora2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkCrearActuFueraHoraLabo
            // 
            this.chkCrearActuFueraHoraLabo.AutoSize = true;
            this.chkCrearActuFueraHoraLabo.Enabled = false;
            this.chkCrearActuFueraHoraLabo.Location = new System.Drawing.Point(3, 9);
            this.chkCrearActuFueraHoraLabo.Name = "chkCrearActuFueraHoraLabo";
            this.chkCrearActuFueraHoraLabo.Size = new System.Drawing.Size(283, 17);
            this.chkCrearActuFueraHoraLabo.TabIndex = 2;
            this.chkCrearActuFueraHoraLabo.Text = "No permitir crear actuaciones fuera del Horario Laboral";
            this.chkCrearActuFueraHoraLabo.UseVisualStyleBackColor = true;
            this.chkCrearActuFueraHoraLabo.CheckedChanged += new System.EventHandler(this.chkCrearActuFueraHoraLabo_CheckedChanged);
            // 
            // lblTotalHoras
            // 
            this.lblTotalHoras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalHoras.AutoSize = true;
            this.lblTotalHoras.Location = new System.Drawing.Point(810, 9);
            this.lblTotalHoras.Name = "lblTotalHoras";
            this.lblTotalHoras.Size = new System.Drawing.Size(95, 13);
            this.lblTotalHoras.TabIndex = 4;
            this.lblTotalHoras.Text = "Total Horas: 00:00";
            // 
            // lblTotalDias
            // 
            this.lblTotalDias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalDias.AutoSize = true;
            this.lblTotalDias.Location = new System.Drawing.Point(722, 9);
            this.lblTotalDias.Name = "lblTotalDias";
            this.lblTotalDias.Size = new System.Drawing.Size(57, 13);
            this.lblTotalDias.TabIndex = 5;
            this.lblTotalDias.Text = "Nº Días: 0";
            // 
            // pnlHorarioLaboral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MostrarFiltros = Comun.Auxiliar.MNElementList.EMostrarFiltros.BotonFiltrar;
            this.MsgBoxAlternativo = true;
            this.Name = "pnlHorarioLaboral";
            this.Size = new System.Drawing.Size(921, 294);
            this.pnlTopExtra.ResumeLayout(false);
            this.pnlTopExtra.PerformLayout();
            this.pnlBottomExtra.ResumeLayout(false);
            this.pnlBottomExtra.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
