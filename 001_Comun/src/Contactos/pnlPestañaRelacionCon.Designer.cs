namespace Comun.Contactos
{
    partial class pnlPestañaRelacionCon
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridRelacionCon = new Controles.IxraLix.GarraNix();
            ((System.ComponentModel.ISupportInitialize)(this.gridRelacionCon)).BeginInit();
            this.SuspendLayout();
            // 
            // gridRelacionCon
            // 
            this.gridRelacionCon.AllowUserToAddRows = false;
            this.gridRelacionCon.AllowUserToDeleteRows = false;
            this.gridRelacionCon.AllowUserToOrderColumns = true;
            this.gridRelacionCon.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
            this.gridRelacionCon.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridRelacionCon.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridRelacionCon.BackgroundColor = System.Drawing.Color.White;
            this.gridRelacionCon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridRelacionCon.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridRelacionCon.ClaveRegistro = "devenv\\Form\\grid";
            this.gridRelacionCon.Columnas = null;
            this.gridRelacionCon.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.soloPrimero;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridRelacionCon.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridRelacionCon.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRelacionCon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRelacionCon.Location = new System.Drawing.Point(0, 0);
            this.gridRelacionCon.MultiSelect = false;
            this.gridRelacionCon.Name = "gridRelacionCon";
            this.gridRelacionCon.NombreColumnaPrincipal = "";
            this.gridRelacionCon.ReadOnly = true;
            this.gridRelacionCon.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
            this.gridRelacionCon.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridRelacionCon.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRelacionCon.Size = new System.Drawing.Size(676, 279);
            this.gridRelacionCon.StandardTab = true;
            this.gridRelacionCon.TabIndex = 1;
            this.gridRelacionCon.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRelacionCon_CellDoubleClick);
            this.gridRelacionCon.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.gridRelacionCon_CellToolTipTextNeeded);
            // 
            // pnlPestañaRelacionCon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridRelacionCon);
            this.Name = "pnlPestañaRelacionCon";
            this.Size = new System.Drawing.Size(676, 279);
            ((System.ComponentModel.ISupportInitialize)(this.gridRelacionCon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.GarraNix gridRelacionCon;
    }
}
