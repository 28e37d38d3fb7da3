namespace Comun.Seleccion
{
    partial class frmSeleccionMultipleGenerico<T>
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Aceptar = new Controles.IxraLix.DaltaVia();
            this.garraNix1 = new Controles.IxraLix.GarraNix();
            ((System.ComponentModel.ISupportInitialize)(this.garraNix1)).BeginInit();
            this.SuspendLayout();
            // 
            // Aceptar
            // 
            this.Aceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Aceptar.Appearance.Options.UseTextOptions = true;
            this.Aceptar.Location = new System.Drawing.Point(368, 220);
            this.Aceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.Aceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Aceptar.Name = "Aceptar";
            this.Aceptar.Size = new System.Drawing.Size(90, 40);
            this.Aceptar.TabIndex = 1;
            this.Aceptar.Text = "Aceptar";
            this.Aceptar.Click += new System.EventHandler(this.button1_Click);
            // 
            // garraNix1
            // 
            this.garraNix1.AllowUserToAddRows = false;
            this.garraNix1.AllowUserToDeleteRows = false;
            this.garraNix1.AllowUserToOrderColumns = true;
            this.garraNix1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.garraNix1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.garraNix1.AutoAdjustColumnsWidthToGridWidth = false;
            this.garraNix1.BackgroundColor = System.Drawing.Color.White;
            this.garraNix1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.garraNix1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.garraNix1.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.garraNix1.Columnas = null;
            this.garraNix1.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPermitidas;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.garraNix1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.garraNix1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.garraNix1.Location = new System.Drawing.Point(12, 12);
            this.garraNix1.MultiSelect = false;
            this.garraNix1.Name = "garraNix1";
            this.garraNix1.NombreColumnaPrincipal = "";
            this.garraNix1.ReadOnly = true;
            this.garraNix1.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.garraNix1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.garraNix1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.garraNix1.Size = new System.Drawing.Size(446, 195);
            this.garraNix1.StandardTab = true;
            this.garraNix1.TabIndex = 2;
            // 
            // frmSeleccionMultipleGenerico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 265);
            this.Controls.Add(this.garraNix1);
            this.Controls.Add(this.Aceptar);
            this.Name = "frmSeleccionMultipleGenerico";
            this.Text = "frmSeleccionUsuarios";
            this.Load += new System.EventHandler(this.frmSeleccionUsuarios_Load);
            ((System.ComponentModel.ISupportInitialize)(this.garraNix1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Controles.IxraLix.DaltaVia Aceptar;
        private Controles.IxraLix.GarraNix garraNix1;
    }
}
