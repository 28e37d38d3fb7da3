namespace Comun.Clientes.Pestañas
{
    partial class PnlPestañaClipersX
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridClipersX = new Controles.IxraLix.GarraNix();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaCloud2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpcionesActualizacion = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEscritorioCloud2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaCloud = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAltaAnalytics = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEscritorioCloud = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridClipersX)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridClipersX);
            this.pnlGrid.Controls.Add(this.pnlBotonera);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(784, 247);
            this.pnlGrid.TabIndex = 6;
            // 
            // gridClipersX
            // 
            this.gridClipersX.AllowDrop = true;
            this.gridClipersX.AllowUserToAddRows = false;
            this.gridClipersX.AllowUserToDeleteRows = false;
            this.gridClipersX.AllowUserToOrderColumns = true;
            this.gridClipersX.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridClipersX.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridClipersX.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridClipersX.BackgroundColor = System.Drawing.Color.White;
            this.gridClipersX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridClipersX.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridClipersX.ClaveRegistro = "devenv\\Form\\gridClipersX";
            this.gridClipersX.Columnas = null;
            this.gridClipersX.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Si;
            this.gridClipersX.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridClipersX.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridClipersX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridClipersX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClipersX.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridClipersX.Location = new System.Drawing.Point(0, 0);
            this.gridClipersX.MultiSelect = false;
            this.gridClipersX.Name = "gridClipersX";
            this.gridClipersX.NombreColumnaPrincipal = "";
            this.gridClipersX.ReadOnly = true;
            this.gridClipersX.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridClipersX.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridClipersX.RowTemplate.Height = 30;
            this.gridClipersX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridClipersX.Size = new System.Drawing.Size(665, 247);
            this.gridClipersX.StandardTab = true;
            this.gridClipersX.TabIndex = 0;
            this.gridClipersX.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(665, 0);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(119, 247);
            this.pnlBotonera.TabIndex = 20;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnModificar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltaCloud2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnOpcionesActualizacion);
            this.pnlBotonesGridImagen.Controls.Add(this.btnEscritorioCloud2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 180);
            this.pnlBotonesGridImagen.TabIndex = 20;
            // 
            // btnAltas2
            // 
            this.btnAltas2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.BackgroundImage = global::Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Location = new System.Drawing.Point(8, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.btnAltas2.ToolTip = "Alta";
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.BackgroundImage = global::Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Location = new System.Drawing.Point(8, 33);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.btnBajas2.ToolTip = "Baja";
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar2
            // 
            this.btnModificar2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.BackgroundImage = global::Comun.Properties.Resources.btn_modificar;
            this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnModificar2.DibujarFoco = false;
            this.btnModificar2.FlatAppearance.BorderSize = 0;
            this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar2.ForeColor = System.Drawing.Color.White;
            this.btnModificar2.Location = new System.Drawing.Point(8, 63);
            this.btnModificar2.Name = "btnModificar2";
            this.btnModificar2.Size = new System.Drawing.Size(24, 24);
            this.btnModificar2.TabIndex = 9;
            this.btnModificar2.ToolTip = "Modificar";
            this.btnModificar2.UseVisualStyleBackColor = false;
            this.btnModificar2.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnAltaCloud2
            // 
            this.btnAltaCloud2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAltaCloud2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltaCloud2.BackgroundImage = global::Comun.Properties.Resources.AltaCloud;
            this.btnAltaCloud2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltaCloud2.DibujarFoco = false;
            this.btnAltaCloud2.FlatAppearance.BorderSize = 0;
            this.btnAltaCloud2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltaCloud2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltaCloud2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaCloud2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaCloud2.ForeColor = System.Drawing.Color.White;
            this.btnAltaCloud2.Location = new System.Drawing.Point(8, 93);
            this.btnAltaCloud2.Name = "btnAltaCloud2";
            this.btnAltaCloud2.Size = new System.Drawing.Size(24, 24);
            this.btnAltaCloud2.TabIndex = 6;
            this.btnAltaCloud2.ToolTip = "Alta Cloud Web";
            this.btnAltaCloud2.UseVisualStyleBackColor = false;
            this.btnAltaCloud2.Visible = false;
            // 
            // btnOpcionesActualizacion
            // 
            this.btnOpcionesActualizacion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnOpcionesActualizacion.BackColor = System.Drawing.Color.White;
            this.btnOpcionesActualizacion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpcionesActualizacion.DibujarFoco = false;
            this.btnOpcionesActualizacion.FlatAppearance.BorderSize = 0;
            this.btnOpcionesActualizacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOpcionesActualizacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOpcionesActualizacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpcionesActualizacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpcionesActualizacion.ForeColor = System.Drawing.Color.Gray;
            this.btnOpcionesActualizacion.Location = new System.Drawing.Point(8, 123);
            this.btnOpcionesActualizacion.Name = "btnOpcionesActualizacion";
            this.btnOpcionesActualizacion.Size = new System.Drawing.Size(24, 24);
            this.btnOpcionesActualizacion.TabIndex = 12;
            this.btnOpcionesActualizacion.Text = "A";
            this.btnOpcionesActualizacion.ToolTip = "Opciones Actualización";
            this.btnOpcionesActualizacion.UseVisualStyleBackColor = false;
            this.btnOpcionesActualizacion.Visible = false;
            // 
            // btnEscritorioCloud2
            // 
            this.btnEscritorioCloud2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnEscritorioCloud2.BackColor = System.Drawing.Color.White;
            this.btnEscritorioCloud2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEscritorioCloud2.DibujarFoco = false;
            this.btnEscritorioCloud2.FlatAppearance.BorderSize = 0;
            this.btnEscritorioCloud2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEscritorioCloud2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEscritorioCloud2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEscritorioCloud2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEscritorioCloud2.ForeColor = System.Drawing.Color.Gray;
            this.btnEscritorioCloud2.Location = new System.Drawing.Point(8, 153);
            this.btnEscritorioCloud2.Name = "btnEscritorioCloud2";
            this.btnEscritorioCloud2.Size = new System.Drawing.Size(24, 24);
            this.btnEscritorioCloud2.TabIndex = 10;
            this.btnEscritorioCloud2.Text = "C";
            this.btnEscritorioCloud2.ToolTip = "Cloud";
            this.btnEscritorioCloud2.UseVisualStyleBackColor = false;
            this.btnEscritorioCloud2.Visible = false;
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Controls.Add(this.btnModificar);
            this.pnlBotonesGrid.Controls.Add(this.btnAltaCloud);
            this.pnlBotonesGrid.Controls.Add(this.btnAltaAnalytics);
            this.pnlBotonesGrid.Controls.Add(this.btnEscritorioCloud);
            this.pnlBotonesGrid.Location = new System.Drawing.Point(45, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(93, 247);
            this.pnlBotonesGrid.TabIndex = 19;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(3, 0);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Altas";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(3, 46);
            this.btnBajas.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Bajas";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(3, 92);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnAltaCloud
            // 
            this.btnAltaCloud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltaCloud.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltaCloud.FlatAppearance.BorderSize = 0;
            this.btnAltaCloud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltaCloud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaCloud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaCloud.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaCloud.ForeColor = System.Drawing.Color.White;
            this.btnAltaCloud.Location = new System.Drawing.Point(3, 138);
            this.btnAltaCloud.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.btnAltaCloud.Name = "btnAltaCloud";
            this.btnAltaCloud.Size = new System.Drawing.Size(90, 40);
            this.btnAltaCloud.TabIndex = 3;
            this.btnAltaCloud.Text = "Crear Cuenta Cloud";
            this.btnAltaCloud.UseVisualStyleBackColor = true;
            this.btnAltaCloud.Visible = false;
            // 
            // btnAltaAnalytics
            // 
            this.btnAltaAnalytics.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAltaAnalytics.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltaAnalytics.FlatAppearance.BorderSize = 0;
            this.btnAltaAnalytics.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltaAnalytics.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaAnalytics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaAnalytics.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaAnalytics.ForeColor = System.Drawing.Color.White;
            this.btnAltaAnalytics.Location = new System.Drawing.Point(3, 184);
            this.btnAltaAnalytics.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.btnAltaAnalytics.Name = "btnAltaAnalytics";
            this.btnAltaAnalytics.Size = new System.Drawing.Size(90, 40);
            this.btnAltaAnalytics.TabIndex = 7;
            this.btnAltaAnalytics.Text = "Crear Cuenta MN Analytics";
            this.btnAltaAnalytics.UseVisualStyleBackColor = true;
            this.btnAltaAnalytics.Visible = false;
            // 
            // btnEscritorioCloud
            // 
            this.btnEscritorioCloud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEscritorioCloud.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnEscritorioCloud.FlatAppearance.BorderSize = 0;
            this.btnEscritorioCloud.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnEscritorioCloud.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnEscritorioCloud.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEscritorioCloud.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnEscritorioCloud.ForeColor = System.Drawing.Color.White;
            this.btnEscritorioCloud.Location = new System.Drawing.Point(3, 230);
            this.btnEscritorioCloud.Margin = new System.Windows.Forms.Padding(0, 0, 3, 6);
            this.btnEscritorioCloud.Name = "btnEscritorioCloud";
            this.btnEscritorioCloud.Size = new System.Drawing.Size(90, 40);
            this.btnEscritorioCloud.TabIndex = 8;
            this.btnEscritorioCloud.Text = "Escritorio Cloud";
            this.btnEscritorioCloud.UseVisualStyleBackColor = true;
            this.btnEscritorioCloud.Visible = false;
            // 
            // PnlPestañaClipersX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Name = "PnlPestañaClipersX";
            this.Size = new System.Drawing.Size(784, 247);
            this.Resize += new System.EventHandler(this.pnlPestañaClipersX_Resize);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridClipersX)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix gridClipersX;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaCloud;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaCloud2;
        private Controles.IxraLix.DaltaVia_WinForms btnAltaAnalytics;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
        private Controles.IxraLix.DaltaVia_WinForms btnEscritorioCloud;
        private System.Windows.Forms.Panel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnEscritorioCloud2;
        private Controles.IxraLix.DaltaVia_WinForms btnOpcionesActualizacion;
    }
}
