namespace Comun.DashboardIndicadores
{
    partial class pnlDashboardIndicadores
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
            DevExpress.XtraPivotGrid.PivotGridGroup pivotGridGroup1 = new DevExpress.XtraPivotGrid.PivotGridGroup();
            DevExpress.XtraPivotGrid.PivotGridGroup pivotGridGroup2 = new DevExpress.XtraPivotGrid.PivotGridGroup();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlGrafico = new System.Windows.Forms.Panel();
            this.pnlAvisoGrafico = new System.Windows.Forms.Panel();
            this.lblAvisoGrafico = new DevExpress.XtraEditors.LabelControl();
            this.pnlControlGrafico = new System.Windows.Forms.Panel();
            this.checkShowPointLabels = new DevExpress.XtraEditors.CheckEdit();
            this.comboChartType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlGrafico.SuspendLayout();
            this.pnlAvisoGrafico.SuspendLayout();
            this.pnlControlGrafico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowPointLabels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChartType.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.pivotGridControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.panel2);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.panel4);
            this.splitContainerControl1.Panel2.Controls.Add(this.panel3);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(980, 578);
            this.splitContainerControl1.SplitterPosition = 343;
            this.splitContainerControl1.TabIndex = 97;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // pivotGridControl1
            // 
            this.pivotGridControl1.Appearance.HeaderArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
            this.pivotGridControl1.Appearance.HeaderArea.Options.UseBackColor = true;
            this.pivotGridControl1.Appearance.TotalCell.BackColor = System.Drawing.Color.White;
            this.pivotGridControl1.Appearance.TotalCell.Options.UseBackColor = true;
            this.pivotGridControl1.AppearancePrint.TotalCell.BackColor = System.Drawing.Color.White;
            this.pivotGridControl1.AppearancePrint.TotalCell.Options.UseBackColor = true;
            this.pivotGridControl1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.pivotGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            pivotGridGroup1.Hierarchy = null;
            pivotGridGroup1.ShowNewValues = true;
            pivotGridGroup2.Hierarchy = null;
            pivotGridGroup2.ShowNewValues = true;
            this.pivotGridControl1.Groups.AddRange(new DevExpress.XtraPivotGrid.PivotGridGroup[] {
            pivotGridGroup1,
            pivotGridGroup2});
            this.pivotGridControl1.Location = new System.Drawing.Point(0, 35);
            this.pivotGridControl1.Name = "pivotGridControl1";
            this.pivotGridControl1.OptionsBehavior.HorizontalScrolling = DevExpress.XtraPivotGrid.PivotGridScrolling.Control;
            this.pivotGridControl1.OptionsChartDataSource.FieldValuesProvideMode = DevExpress.XtraPivotGrid.PivotChartFieldValuesProvideMode.DisplayText;
            this.pivotGridControl1.OptionsCustomization.AllowSortBySummary = false;
            this.pivotGridControl1.OptionsData.CaseSensitive = false;
            this.pivotGridControl1.OptionsView.ShowColumnGrandTotals = false;
            this.pivotGridControl1.OptionsView.ShowFilterHeaders = false;
            this.pivotGridControl1.Size = new System.Drawing.Size(980, 308);
            this.pivotGridControl1.TabIndex = 95;
            this.pivotGridControl1.ToolTipController = this.toolTipController1;
            this.pivotGridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pivotGridControl1_MouseClick);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(980, 35);
            this.panel2.TabIndex = 96;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Window;
            this.label1.Location = new System.Drawing.Point(5, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dashboard";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel4.Controls.Add(this.pnlGrafico);
            this.panel4.Controls.Add(this.pnlAvisoGrafico);
            this.panel4.Controls.Add(this.pnlControlGrafico);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 35);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(980, 195);
            this.panel4.TabIndex = 98;
            // 
            // pnlGrafico
            // 
            this.pnlGrafico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrafico.Location = new System.Drawing.Point(0, 51);
            this.pnlGrafico.Name = "pnlGrafico";
            this.pnlGrafico.Size = new System.Drawing.Size(980, 144);
            this.pnlGrafico.TabIndex = 10;
            // 
            // pnlAvisoGrafico
            // 
            this.pnlAvisoGrafico.Controls.Add(this.lblAvisoGrafico);
            this.pnlAvisoGrafico.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAvisoGrafico.Location = new System.Drawing.Point(0, 30);
            this.pnlAvisoGrafico.Name = "pnlAvisoGrafico";
            this.pnlAvisoGrafico.Size = new System.Drawing.Size(980, 21);
            this.pnlAvisoGrafico.TabIndex = 9;
            this.pnlAvisoGrafico.Visible = false;
            // 
            // lblAvisoGrafico
            // 
            this.lblAvisoGrafico.Location = new System.Drawing.Point(21, 6);
            this.lblAvisoGrafico.Name = "lblAvisoGrafico";
            this.lblAvisoGrafico.Size = new System.Drawing.Size(646, 13);
            this.lblAvisoGrafico.TabIndex = 8;
            this.lblAvisoGrafico.Text = "Para representar datos en gráficos es necesario seleccionar las columnas pinchando y arrastrastrando  sobre las columnas con el ratón";
            // 
            // pnlControlGrafico
            // 
            this.pnlControlGrafico.Controls.Add(this.checkShowPointLabels);
            this.pnlControlGrafico.Controls.Add(this.comboChartType);
            this.pnlControlGrafico.Controls.Add(this.labelControl2);
            this.pnlControlGrafico.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlControlGrafico.Location = new System.Drawing.Point(0, 0);
            this.pnlControlGrafico.Name = "pnlControlGrafico";
            this.pnlControlGrafico.Size = new System.Drawing.Size(980, 30);
            this.pnlControlGrafico.TabIndex = 9;
            // 
            // checkShowPointLabels
            // 
            this.checkShowPointLabels.Location = new System.Drawing.Point(267, 8);
            this.checkShowPointLabels.Name = "checkShowPointLabels";
            this.checkShowPointLabels.Properties.AutoWidth = true;
            this.checkShowPointLabels.Properties.Caption = "Mostrar etiquetas";
            this.checkShowPointLabels.Size = new System.Drawing.Size(107, 19);
            this.checkShowPointLabels.TabIndex = 7;
            this.checkShowPointLabels.ToolTip = "Toggles whether value labels are shown in the Chart control";
            this.checkShowPointLabels.CheckedChanged += new System.EventHandler(this.checkShowPointLabels_CheckedChanged);
            // 
            // comboChartType
            // 
            this.comboChartType.EditValue = "";
            this.comboChartType.Location = new System.Drawing.Point(101, 6);
            this.comboChartType.Name = "comboChartType";
            this.comboChartType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChartType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChartType.Size = new System.Drawing.Size(154, 20);
            this.comboChartType.TabIndex = 5;
            this.comboChartType.SelectedIndexChanged += new System.EventHandler(this.comboChartType_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(19, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(76, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Tipo de Gráfico:";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(980, 35);
            this.panel3.TabIndex = 97;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.Window;
            this.label2.Location = new System.Drawing.Point(5, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Gráficos";
            // 
            // pnlDashboardIndicadores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "pnlDashboardIndicadores";
            this.Size = new System.Drawing.Size(980, 578);
            this.Load += new System.EventHandler(this.pnlDashboardIndicadores_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.pnlGrafico.ResumeLayout(false);
            this.pnlAvisoGrafico.ResumeLayout(false);
            this.pnlAvisoGrafico.PerformLayout();
            this.pnlControlGrafico.ResumeLayout(false);
            this.pnlControlGrafico.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowPointLabels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChartType.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl1;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboChartType;
        private DevExpress.XtraEditors.LabelControl lblAvisoGrafico;
        private DevExpress.XtraEditors.CheckEdit checkShowPointLabels;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private System.Windows.Forms.Panel pnlGrafico;
        private System.Windows.Forms.Panel pnlControlGrafico;
        private System.Windows.Forms.Panel pnlAvisoGrafico;
    }
}
