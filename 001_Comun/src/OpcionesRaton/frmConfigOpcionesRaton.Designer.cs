namespace Comun.OpcionesRaton
{
    partial class frmConfigOpcionesRaton
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigOpcionesRaton));
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.btnOrdAlfabDisp = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lbxDisponibles = new System.Windows.Forms.ListBox();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.lbxSeleccionadas = new System.Windows.Forms.ListBox();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlprincipal.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(296, 421);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 144;
            this.btnCancelar.Text = "Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(203, 421);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 143;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.btnIzq);
            this.pnlprincipal.Controls.Add(this.pnldisponibles);
            this.pnlprincipal.Controls.Add(this.pnlseleccionados);
            this.pnlprincipal.Controls.Add(this.btnDer);
            this.pnlprincipal.Location = new System.Drawing.Point(12, 12);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(569, 397);
            this.pnlprincipal.TabIndex = 142;
            // 
            // btnIzq
            // 
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnIzq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Gris;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Image = ((System.Drawing.Image)(resources.GetObject("btnIzq.Image")));
            this.btnIzq.Location = new System.Drawing.Point(262, 135);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 129;
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Controls.Add(this.btnOrdAlfabDisp);
            this.pnldisponibles.Controls.Add(this.label4);
            this.pnldisponibles.Controls.Add(this.lbxDisponibles);
            this.pnldisponibles.Location = new System.Drawing.Point(3, 3);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(227, 393);
            this.pnldisponibles.TabIndex = 126;
            // 
            // btnOrdAlfabDisp
            // 
            this.btnOrdAlfabDisp.Location = new System.Drawing.Point(12, 361);
            this.btnOrdAlfabDisp.Name = "btnOrdAlfabDisp";
            this.btnOrdAlfabDisp.Size = new System.Drawing.Size(203, 23);
            this.btnOrdAlfabDisp.TabIndex = 136;
            this.btnOrdAlfabDisp.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabDisp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabDisp.UseVisualStyleBackColor = true;
            this.btnOrdAlfabDisp.MouseCaptureChanged += new System.EventHandler(this.btnOrdAlfabDisp_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 13);
            this.label4.TabIndex = 142;
            this.label4.Text = "Opciones Disponibles";
            // 
            // lbxDisponibles
            // 
            this.lbxDisponibles.FormattingEnabled = true;
            this.lbxDisponibles.Location = new System.Drawing.Point(12, 65);
            this.lbxDisponibles.Name = "lbxDisponibles";
            this.lbxDisponibles.Size = new System.Drawing.Size(203, 290);
            this.lbxDisponibles.TabIndex = 130;
            this.lbxDisponibles.DoubleClick += new System.EventHandler(this.btnDer_Click);
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Controls.Add(this.label2);
            this.pnlseleccionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlseleccionados.Controls.Add(this.btnBajar);
            this.pnlseleccionados.Controls.Add(this.btnSubir);
            this.pnlseleccionados.Controls.Add(this.lbxSeleccionadas);
            this.pnlseleccionados.Location = new System.Drawing.Point(335, 3);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(231, 393);
            this.pnlseleccionados.TabIndex = 127;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 143;
            this.label2.Text = "Opciones Activadas";
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Location = new System.Drawing.Point(12, 361);
            this.btnOrdAlfabSel.Name = "btnOrdAlfabSel";
            this.btnOrdAlfabSel.Size = new System.Drawing.Size(208, 23);
            this.btnOrdAlfabSel.TabIndex = 135;
            this.btnOrdAlfabSel.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabSel.UseVisualStyleBackColor = true;
            this.btnOrdAlfabSel.MouseCaptureChanged += new System.EventHandler(this.btnOrdAlfabSel_Click);
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnBajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Gris;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = ((System.Drawing.Image)(resources.GetObject("btnBajar.Image")));
            this.btnBajar.Location = new System.Drawing.Point(179, 12);
            this.btnBajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(40, 40);
            this.btnBajar.TabIndex = 130;
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubir.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Gris;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = ((System.Drawing.Image)(resources.GetObject("btnSubir.Image")));
            this.btnSubir.Location = new System.Drawing.Point(129, 12);
            this.btnSubir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(40, 40);
            this.btnSubir.TabIndex = 129;
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // lbxSeleccionadas
            // 
            this.lbxSeleccionadas.FormattingEnabled = true;
            this.lbxSeleccionadas.Location = new System.Drawing.Point(12, 65);
            this.lbxSeleccionadas.Name = "lbxSeleccionadas";
            this.lbxSeleccionadas.Size = new System.Drawing.Size(208, 290);
            this.lbxSeleccionadas.TabIndex = 121;
            this.lbxSeleccionadas.DoubleClick += new System.EventHandler(this.btnIzq_Click);
            // 
            // btnDer
            // 
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(188, 188, 188);
            this.btnDer.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Gris;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Image = ((System.Drawing.Image)(resources.GetObject("btnDer.Image")));
            this.btnDer.Location = new System.Drawing.Point(262, 77);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 128;
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // frmConfigOpcionesRaton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 472);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlprincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmConfigOpcionesRaton";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seleccionar opciones favoritas";
            this.pnlprincipal.ResumeLayout(false);
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.ResumeLayout(false);
        }

        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private System.Windows.Forms.Panel pnlprincipal;
        private Controles.IxraLix.DaltaVia_WinForms btnIzq;
        private System.Windows.Forms.Panel pnldisponibles;
        private System.Windows.Forms.Button btnOrdAlfabDisp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lbxDisponibles;
        private System.Windows.Forms.Panel pnlseleccionados;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnOrdAlfabSel;
        private Controles.IxraLix.DaltaVia_WinForms btnBajar;
        private Controles.IxraLix.DaltaVia_WinForms btnSubir;
        private System.Windows.Forms.ListBox lbxSeleccionadas;
        private Controles.IxraLix.DaltaVia_WinForms btnDer;
    }
}
