namespace Comun.HistorialCampos
{
    partial class frmConfigHistorialCampos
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
            this.gridCampos = new System.Windows.Forms.DataGridView();
            this.colEtiqueta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActuacion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAsignar = new System.Windows.Forms.Button();
            this.btnQuitar = new System.Windows.Forms.Button();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridCampos)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridCampos
            // 
            this.gridCampos.AllowUserToAddRows = false;
            this.gridCampos.AllowUserToDeleteRows = false;
            this.gridCampos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridCampos.BackgroundColor = System.Drawing.Color.White;
            this.gridCampos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEtiqueta,
            this.colActuacion});
            this.gridCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCampos.Location = new System.Drawing.Point(0, 0);
            this.gridCampos.MultiSelect = false;
            this.gridCampos.Name = "gridCampos";
            this.gridCampos.ReadOnly = true;
            this.gridCampos.RowHeadersVisible = false;
            this.gridCampos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCampos.Size = new System.Drawing.Size(584, 371);
            this.gridCampos.TabIndex = 0;
            // 
            // colEtiqueta
            // 
            this.colEtiqueta.HeaderText = "Campo";
            this.colEtiqueta.Name = COL_ETIQUETA;
            // 
            // colActuacion
            // 
            this.colActuacion.HeaderText = "Actuación predefinida";
            this.colActuacion.Name = COL_ACTUACION;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAsignar);
            this.pnlBotones.Controls.Add(this.btnQuitar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 371);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(584, 40);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAsignar
            // 
            this.btnAsignar.Location = new System.Drawing.Point(8, 8);
            this.btnAsignar.Name = "btnAsignar";
            this.btnAsignar.Size = new System.Drawing.Size(120, 25);
            this.btnAsignar.TabIndex = 0;
            this.btnAsignar.Text = "Asignar actuación";
            this.btnAsignar.UseVisualStyleBackColor = true;
            this.btnAsignar.Click += new System.EventHandler(this.btnAsignar_Click);
            // 
            // btnQuitar
            // 
            this.btnQuitar.Location = new System.Drawing.Point(134, 8);
            this.btnQuitar.Name = "btnQuitar";
            this.btnQuitar.Size = new System.Drawing.Size(120, 25);
            this.btnQuitar.TabIndex = 1;
            this.btnQuitar.Text = "Quitar actuación";
            this.btnQuitar.UseVisualStyleBackColor = true;
            this.btnQuitar.Click += new System.EventHandler(this.btnQuitar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Location = new System.Drawing.Point(416, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Location = new System.Drawing.Point(497, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmConfigHistorialCampos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 411);
            this.Controls.Add(this.gridCampos);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmConfigHistorialCampos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Actuaciones por campo del historial de cambios";
            ((System.ComponentModel.ISupportInitialize)(this.gridCampos)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridCampos;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEtiqueta;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActuacion;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Button btnAsignar;
        private System.Windows.Forms.Button btnQuitar;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
