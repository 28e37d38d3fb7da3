namespace Comun.Pestañas
{
    partial class pnlPestañaNotas
    {
        /// <summary> 
        /// Variable del diseñador requerida.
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
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.ToolTip = new System.Windows.Forms.ToolTip();
            this.btnHerramientas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnMax2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnArchivar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnImprimir2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnMax = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnArchivar = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnImprimir = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.txtNotas);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(665, 247);
            this.pnlGrid.TabIndex = 5;
            // 
            // txtNotas
            // 
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.winform;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(0, 0);
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.OcultarIconoMostrarHerramientas = true;
            this.txtNotas.Size = new System.Drawing.Size(665, 247);
            this.txtNotas.TabIndex = 50;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            this.txtNotas.Load += new System.EventHandler(this.txtNotas_Load);
            this.txtNotas.Leave += new System.EventHandler(this.txtNotas_Leave);
            // 
            // btnHerramientas
            // 
            this.btnHerramientas.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnHerramientas.BackColor = System.Drawing.Color.Transparent;
            this.btnHerramientas.BackgroundImage = global::Comun.Properties.Resources.editarNotas;
            this.btnHerramientas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHerramientas.DibujarFoco = false;
            this.btnHerramientas.FlatAppearance.BorderSize = 0;
            this.btnHerramientas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHerramientas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHerramientas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHerramientas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHerramientas.ForeColor = System.Drawing.Color.White;
            this.btnHerramientas.Location = new System.Drawing.Point(8, 3);
            this.btnHerramientas.Name = "btnHerramientas";
            this.btnHerramientas.Size = new System.Drawing.Size(24, 24);
            this.btnHerramientas.TabIndex = 3;
            this.ToolTip.SetToolTip(this.btnHerramientas, "Maximizar Notas");
            this.btnHerramientas.UseVisualStyleBackColor = false;
            this.btnHerramientas.Click += new System.EventHandler(this.btnHerramientas_Click);
            // 
            // btnMax2
            // 
            this.btnMax2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnMax2.BackColor = System.Drawing.Color.Transparent;
            this.btnMax2.BackgroundImage = global::Comun.Properties.Resources.maximizar;
            this.btnMax2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMax2.DibujarFoco = false;
            this.btnMax2.FlatAppearance.BorderSize = 0;
            this.btnMax2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMax2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMax2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMax2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMax2.ForeColor = System.Drawing.Color.White;
            this.btnMax2.Location = new System.Drawing.Point(8, 33);
            this.btnMax2.Name = "btnMax2";
            this.btnMax2.Size = new System.Drawing.Size(24, 24);
            this.btnMax2.TabIndex = 0;
            this.ToolTip.SetToolTip(this.btnMax2, "Maximizar Notas");
            this.btnMax2.UseVisualStyleBackColor = false;
            this.btnMax2.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnArchivar2
            // 
            this.btnArchivar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnArchivar2.BackColor = System.Drawing.Color.Transparent;
            this.btnArchivar2.BackgroundImage = global::Comun.Properties.Resources.archivar;
            this.btnArchivar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnArchivar2.DibujarFoco = false;
            this.btnArchivar2.FlatAppearance.BorderSize = 0;
            this.btnArchivar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnArchivar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnArchivar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnArchivar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnArchivar2.ForeColor = System.Drawing.Color.White;
            this.btnArchivar2.Location = new System.Drawing.Point(8, 63);
            this.btnArchivar2.Name = "btnArchivar2";
            this.btnArchivar2.Size = new System.Drawing.Size(24, 24);
            this.btnArchivar2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnArchivar2, "Archivar");
            this.btnArchivar2.UseVisualStyleBackColor = false;
            this.btnArchivar2.Click += new System.EventHandler(this.btnArchivar_Click);
            // 
            // mnImprimir2
            // 
            this.mnImprimir2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnImprimir2.BackColor = System.Drawing.Color.Transparent;
            this.mnImprimir2.BackgroundImage = global::Comun.Properties.Resources.imprimir2;
            this.mnImprimir2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mnImprimir2.DibujarFoco = false;
            this.mnImprimir2.FlatAppearance.BorderSize = 0;
            this.mnImprimir2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.mnImprimir2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.mnImprimir2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mnImprimir2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnImprimir2.ForeColor = System.Drawing.Color.White;
            this.mnImprimir2.Location = new System.Drawing.Point(8, 93);
            this.mnImprimir2.Name = "mnImprimir2";
            this.mnImprimir2.Size = new System.Drawing.Size(24, 24);
            this.mnImprimir2.TabIndex = 2;
            this.mnImprimir2.ToolTip = "Imprimir";
            this.ToolTip.SetToolTip(this.mnImprimir2, "Imprimir");
            this.mnImprimir2.UseVisualStyleBackColor = false;
            this.mnImprimir2.Visible = false;
            this.mnImprimir2.Click += new System.EventHandler(this.mnImprimir_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(665, 0);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(119, 247);
            this.pnlBotonera.TabIndex = 19;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnHerramientas);
            this.pnlBotonesGridImagen.Controls.Add(this.btnMax2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnArchivar2);
            this.pnlBotonesGridImagen.Controls.Add(this.mnImprimir2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 120);
            this.pnlBotonesGridImagen.TabIndex = 14;
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.AutoScroll = true;
            this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGrid.Controls.Add(this.btnMax);
            this.pnlBotonesGrid.Controls.Add(this.btnArchivar);
            this.pnlBotonesGrid.Controls.Add(this.mnImprimir);
            this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(50, 0);
            this.pnlBotonesGrid.MinimumSize = new System.Drawing.Size(95, 100);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 221);
            this.pnlBotonesGrid.TabIndex = 6;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnMax
            // 
            this.btnMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnMax.FlatAppearance.BorderSize = 0;
            this.btnMax.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnMax.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMax.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMax.ForeColor = System.Drawing.Color.White;
            this.btnMax.Location = new System.Drawing.Point(6, 0);
            this.btnMax.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(90, 40);
            this.btnMax.TabIndex = 0;
            this.btnMax.Text = "&Maximizar";
            this.btnMax.UseVisualStyleBackColor = true;
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnArchivar
            // 
            this.btnArchivar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnArchivar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnArchivar.FlatAppearance.BorderSize = 0;
            this.btnArchivar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnArchivar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnArchivar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnArchivar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnArchivar.ForeColor = System.Drawing.Color.White;
            this.btnArchivar.Location = new System.Drawing.Point(6, 46);
            this.btnArchivar.Name = "btnArchivar";
            this.btnArchivar.Size = new System.Drawing.Size(90, 40);
            this.btnArchivar.TabIndex = 1;
            this.btnArchivar.Text = "&Archivar";
            this.btnArchivar.UseVisualStyleBackColor = true;
            this.btnArchivar.Click += new System.EventHandler(this.btnArchivar_Click);
            // 
            // mnImprimir
            // 
            this.mnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.mnImprimir.FlatAppearance.BorderSize = 0;
            this.mnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.mnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.mnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mnImprimir.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnImprimir.ForeColor = System.Drawing.Color.White;
            this.mnImprimir.Location = new System.Drawing.Point(6, 92);
            this.mnImprimir.Name = "mnImprimir";
            this.mnImprimir.Size = new System.Drawing.Size(90, 40);
            this.mnImprimir.TabIndex = 2;
            this.mnImprimir.Text = "&Imprimir";
            this.mnImprimir.UseVisualStyleBackColor = true;
            this.mnImprimir.Visible = false;
            this.mnImprimir.Click += new System.EventHandler(this.mnImprimir_Click);
            // 
            // pnlPestañaNotas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlBotonera);
            this.Name = "pnlPestañaNotas";
            this.Size = new System.Drawing.Size(784, 247);
            this.VisibleChanged += new System.EventHandler(this.pnlPestañaNotas_VisibleChanged);
            this.Resize += new System.EventHandler(this.pnlPestañaNotas_Resize);
            this.pnlGrid.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnArchivar;
        private Controles.IxraLix.DaltaVia_WinForms btnMax;
        private Controles.IxraLix.DaltaVia_WinForms btnArchivar2;
        private Controles.IxraLix.DaltaVia_WinForms btnMax2;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
        private Controles.RichHtmlEditor txtNotas;
        private Controles.IxraLix.DaltaVia_WinForms mnImprimir2;
        private Controles.IxraLix.DaltaVia_WinForms mnImprimir;
        private Controles.IxraLix.DaltaVia_WinForms btnHerramientas;
    }
}
