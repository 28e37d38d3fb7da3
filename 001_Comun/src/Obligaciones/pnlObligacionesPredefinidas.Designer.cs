namespace Comun.Obligaciones
{
    partial class pnlObligacionesPredefinidas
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitObligaciones = new Controles.IxraLix.MNSplitContainer();
            this.gridObligaciones = new Controles.IxraLix.GarraNix();
            this.gridObligacionesDetalles = new Controles.IxraLix.GarraNix();
            this.splitObligaciones.Panel1.SuspendLayout();
            this.splitObligaciones.Panel2.SuspendLayout();
            this.splitObligaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridObligaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridObligacionesDetalles)).BeginInit();
            this.SuspendLayout();
            // 
            // splitObligaciones
            // 
            this.splitObligaciones.BackColor = System.Drawing.SystemColors.Control;
            this.splitObligaciones.ClaveRegistro = null;
            this.splitObligaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitObligaciones.Location = new System.Drawing.Point(0, 0);
            this.splitObligaciones.Name = "splitObligaciones";
            // 
            // splitObligaciones.Panel1
            // 
            this.splitObligaciones.Panel1.Controls.Add(this.gridObligaciones);
            // 
            // splitObligaciones.Panel2
            // 
            this.splitObligaciones.Panel2.Controls.Add(this.gridObligacionesDetalles);
            this.splitObligaciones.Size = new System.Drawing.Size(827, 455);
            this.splitObligaciones.SplitterDistance = 271;
            this.splitObligaciones.TabIndex = 0;
            // 
            // gridObligaciones
            // 
            this.gridObligaciones.AllowUserToAddRows = false;
            this.gridObligaciones.AllowUserToDeleteRows = false;
            this.gridObligaciones.AllowUserToOrderColumns = true;
            this.gridObligaciones.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
            this.gridObligaciones.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridObligaciones.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridObligaciones.BackgroundColor = System.Drawing.Color.White;
            this.gridObligaciones.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridObligaciones.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridObligaciones.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridObligaciones.Columnas = null;
            this.gridObligaciones.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPersonalizables;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridObligaciones.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridObligaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridObligaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridObligaciones.Location = new System.Drawing.Point(0, 0);
            this.gridObligaciones.MultiSelect = false;
            this.gridObligaciones.Name = "gridObligaciones";
            this.gridObligaciones.NombreColumnaPrincipal = "";
            this.gridObligaciones.ReadOnly = true;
            this.gridObligaciones.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
            this.gridObligaciones.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridObligaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridObligaciones.Size = new System.Drawing.Size(271, 455);
            this.gridObligaciones.StandardTab = true;
            this.gridObligaciones.TabIndex = 0;
            this.gridObligaciones.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridObligaciones_CellDoubleClick);
            this.gridObligaciones.SelectionChanged += new System.EventHandler(this.gridObligaciones_SelectionChanged);
            // 
            // gridObligacionesDetalles
            // 
            this.gridObligacionesDetalles.AllowUserToAddRows = false;
            this.gridObligacionesDetalles.AllowUserToDeleteRows = false;
            this.gridObligacionesDetalles.AllowUserToOrderColumns = true;
            this.gridObligacionesDetalles.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
            this.gridObligacionesDetalles.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.gridObligacionesDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridObligacionesDetalles.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridObligacionesDetalles.BackgroundColor = System.Drawing.Color.White;
            this.gridObligacionesDetalles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridObligacionesDetalles.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridObligacionesDetalles.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridObligacionesDetalles.Columnas = null;
            this.gridObligacionesDetalles.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.MenuPersonalizables;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridObligacionesDetalles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.gridObligacionesDetalles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridObligacionesDetalles.Location = new System.Drawing.Point(0, 0);
            this.gridObligacionesDetalles.MultiSelect = false;
            this.gridObligacionesDetalles.Name = "gridObligacionesDetalles";
            this.gridObligacionesDetalles.NombreColumnaPrincipal = "";
            this.gridObligacionesDetalles.ReadOnly = true;
            this.gridObligacionesDetalles.RowHeadersVisible = false;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(66)))), ((int)(((byte)(15)))));
            this.gridObligacionesDetalles.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.gridObligacionesDetalles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridObligacionesDetalles.Size = new System.Drawing.Size(552, 455);
            this.gridObligacionesDetalles.StandardTab = true;
            this.gridObligacionesDetalles.TabIndex = 1;
            this.gridObligacionesDetalles.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridObligacionesDetalles_CellDoubleClick);
            this.gridObligacionesDetalles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridObligacionesDetalles_KeyDown);
            // 
            // pnlObligacionesPredefinidas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.splitObligaciones);
            this.Name = "pnlObligacionesPredefinidas";
            this.Size = new System.Drawing.Size(827, 455);
            this.splitObligaciones.Panel1.ResumeLayout(false);
            this.splitObligaciones.Panel2.ResumeLayout(false);
            this.splitObligaciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridObligaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridObligacionesDetalles)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNSplitContainer splitObligaciones;
        private Controles.IxraLix.GarraNix gridObligaciones;
        private Controles.IxraLix.GarraNix gridObligacionesDetalles;

    }
}
