namespace Comun.Auxiliar.Excel
{
    partial class frmConfigColumnasExcel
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.lblDescripcion = new System.Windows.Forms.Label();
            this.btnIzqTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDerTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOrdAlfabDisp = new System.Windows.Forms.Button();
            this.lbxDisponibles = new System.Windows.Forms.ListBox();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lbxSeleccionadas = new System.Windows.Forms.ListBox();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.btnSalir = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlprincipal.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.lblDescripcion);
            this.pnlprincipal.Controls.Add(this.btnIzqTodos);
            this.pnlprincipal.Controls.Add(this.btnDerTodos);
            this.pnlprincipal.Controls.Add(this.btnIzq);
            this.pnlprincipal.Controls.Add(this.pnldisponibles);
            this.pnlprincipal.Controls.Add(this.pnlseleccionados);
            this.pnlprincipal.Controls.Add(this.btnDer);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(13, 7);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(620, 434);
            this.pnlprincipal.TabIndex = 141;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescripcion.Location = new System.Drawing.Point(12, 14);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(516, 13);
            this.lblDescripcion.TabIndex = 132;
            this.lblDescripcion.Text = "Selecciona los campos que aparecerán disponibles para añadir a la ventana de exportación a Excel en: {0} ";
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzqTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzqTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzqTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzqTodos.ForeColor = System.Drawing.Color.White;
            this.btnIzqTodos.Location = new System.Drawing.Point(252, 339);
            this.btnIzqTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzqTodos.Name = "btnIzqTodos";
            this.btnIzqTodos.Size = new System.Drawing.Size(40, 40);
            this.btnIzqTodos.TabIndex = 131;
            this.btnIzqTodos.UseVisualStyleBackColor = false;
            this.btnIzqTodos.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDerTodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDerTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDerTodos.ForeColor = System.Drawing.Color.White;
            this.btnDerTodos.Location = new System.Drawing.Point(252, 279);
            this.btnDerTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDerTodos.Name = "btnDerTodos";
            this.btnDerTodos.Size = new System.Drawing.Size(40, 40);
            this.btnDerTodos.TabIndex = 130;
            this.btnDerTodos.UseVisualStyleBackColor = false;
            this.btnDerTodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // btnIzq
            // 
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Location = new System.Drawing.Point(252, 167);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 129;
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Controls.Add(this.label2);
            this.pnldisponibles.Controls.Add(this.btnOrdAlfabDisp);
            this.pnldisponibles.Controls.Add(this.lbxDisponibles);
            this.pnldisponibles.Location = new System.Drawing.Point(3, 44);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(227, 379);
            this.pnldisponibles.TabIndex = 126;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 13);
            this.label2.TabIndex = 136;
            this.label2.Text = "Campos disponibles";
            // 
            // btnOrdAlfabDisp
            // 
            this.btnOrdAlfabDisp.Location = new System.Drawing.Point(12, 347);
            this.btnOrdAlfabDisp.Name = "btnOrdAlfabDisp";
            this.btnOrdAlfabDisp.Size = new System.Drawing.Size(203, 23);
            this.btnOrdAlfabDisp.TabIndex = 136;
            this.btnOrdAlfabDisp.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabDisp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabDisp.UseVisualStyleBackColor = true;
            this.btnOrdAlfabDisp.Click += new System.EventHandler(this.btnOrdAlfabDisp_Click);
            // 
            // lbxDisponibles
            // 
            this.lbxDisponibles.FormattingEnabled = true;
            this.lbxDisponibles.Location = new System.Drawing.Point(12, 48);
            this.lbxDisponibles.Name = "lbxDisponibles";
            this.lbxDisponibles.Size = new System.Drawing.Size(203, 290);
            this.lbxDisponibles.TabIndex = 130;
            this.lbxDisponibles.DoubleClick += new System.EventHandler(this.lbxDisponibles_DoubleClick);
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlseleccionados.Controls.Add(this.label3);
            this.pnlseleccionados.Controls.Add(this.lbxSeleccionadas);
            this.pnlseleccionados.Location = new System.Drawing.Point(312, 44);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(305, 379);
            this.pnlseleccionados.TabIndex = 127;
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Location = new System.Drawing.Point(12, 344);
            this.btnOrdAlfabSel.Name = "btnOrdAlfabSel";
            this.btnOrdAlfabSel.Size = new System.Drawing.Size(279, 23);
            this.btnOrdAlfabSel.TabIndex = 135;
            this.btnOrdAlfabSel.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabSel.UseVisualStyleBackColor = true;
            this.btnOrdAlfabSel.Click += new System.EventHandler(this.btnOrdAlfabSel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 131;
            this.label3.Text = "Campos visibles";
            // 
            // lbxSeleccionadas
            // 
            this.lbxSeleccionadas.FormattingEnabled = true;
            this.lbxSeleccionadas.Location = new System.Drawing.Point(12, 48);
            this.lbxSeleccionadas.Name = "lbxSeleccionadas";
            this.lbxSeleccionadas.Size = new System.Drawing.Size(279, 290);
            this.lbxSeleccionadas.TabIndex = 121;
            this.lbxSeleccionadas.DoubleClick += new System.EventHandler(this.lbxSeleccionadas_DoubleClick);
            // 
            // btnDer
            // 
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDer.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Location = new System.Drawing.Point(252, 109);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 128;
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // lblSeleccionTabla
            // 
            this.lblSeleccionTabla.AutoSize = true;
            this.lblSeleccionTabla.Location = new System.Drawing.Point(-14, -21);
            this.lblSeleccionTabla.Name = "lblSeleccionTabla";
            this.lblSeleccionTabla.Size = new System.Drawing.Size(176, 13);
            this.lblSeleccionTabla.TabIndex = 114;
            this.lblSeleccionTabla.Text = "Seleccionar campos disponibles en:";
            // 
            // btnSalir
            // 
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(308, 452);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 145;
            this.btnSalir.Text = "Cancelar";
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(215, 452);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 144;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmConfigColumnasExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 501);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlprincipal);
            this.Name = "frmConfigColumnasExcel";
            this.ShowIcon = false;
            this.Text = "Configurar Columnas";
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlprincipal;
        private System.Windows.Forms.Label lblDescripcion;
        private Controles.IxraLix.DaltaVia_WinForms btnIzqTodos;
        private Controles.IxraLix.DaltaVia_WinForms btnDerTodos;
        private Controles.IxraLix.DaltaVia_WinForms btnIzq;
        private System.Windows.Forms.Panel pnldisponibles;
        private System.Windows.Forms.Button btnOrdAlfabDisp;
        private System.Windows.Forms.ListBox lbxDisponibles;
        private System.Windows.Forms.Panel pnlseleccionados;
        private System.Windows.Forms.Button btnOrdAlfabSel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lbxSeleccionadas;
        private Controles.IxraLix.DaltaVia_WinForms btnDer;
        private System.Windows.Forms.Label lblSeleccionTabla;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Controles.IxraLix.DaltaVia btnSalir;
        private System.Windows.Forms.Label label2;
    }
}
