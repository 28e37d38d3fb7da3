namespace Comun.Auxiliar
{
    partial class frmOrdenPestañas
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.btntodosizq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btndertodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnizq = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnder = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.btnbajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnsubir1 = new Controles.IxraLix.DaltaVia_WinForms();
            this.label2 = new System.Windows.Forms.Label();
            this.lbxVisibles = new System.Windows.Forms.ListBox();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.lbxDisponibles = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlprincipal.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Archivos Excel|*.xls";
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.btntodosizq);
            this.pnlprincipal.Controls.Add(this.btndertodos);
            this.pnlprincipal.Controls.Add(this.btnizq);
            this.pnlprincipal.Controls.Add(this.btnder);
            this.pnlprincipal.Controls.Add(this.pnlseleccionados);
            this.pnlprincipal.Controls.Add(this.pnldisponibles);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(5, 12);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(581, 439);
            this.pnlprincipal.TabIndex = 120;
            // 
            // btntodosizq
            // 
            this.btntodosizq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btntodosizq.Image = Comun.Properties.Resources.todo_izquierda;
            this.btntodosizq.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btntodosizq.Location = new System.Drawing.Point(262, 311);
            this.btntodosizq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btntodosizq.Name = "btntodosizq";
            this.btntodosizq.Size = new System.Drawing.Size(40, 40);
            this.btntodosizq.TabIndex = 131;
            this.btntodosizq.Click += new System.EventHandler(this.btntodosizq_Click);
            // 
            // btndertodos
            // 
            this.btndertodos.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btndertodos.Image = Comun.Properties.Resources.todo_derecha;
            this.btndertodos.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btndertodos.Location = new System.Drawing.Point(262, 247);
            this.btndertodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btndertodos.Name = "btndertodos";
            this.btndertodos.Size = new System.Drawing.Size(40, 40);
            this.btndertodos.TabIndex = 130;
            this.btndertodos.Click += new System.EventHandler(this.btndertodos_Click);
            // 
            // btnizq
            // 
            this.btnizq.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnizq.Image = Comun.Properties.Resources.izquierda;
            this.btnizq.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnizq.Location = new System.Drawing.Point(262, 126);
            this.btnizq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnizq.Name = "btnizq";
            this.btnizq.Size = new System.Drawing.Size(40, 40);
            this.btnizq.TabIndex = 129;
            this.btnizq.Click += new System.EventHandler(this.btnizq_Click);
            // 
            // btnder
            // 
            this.btnder.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnder.Image = Comun.Properties.Resources.derecha;
            this.btnder.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnder.Location = new System.Drawing.Point(262, 68);
            this.btnder.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnder.Name = "btnder";
            this.btnder.Size = new System.Drawing.Size(40, 40);
            this.btnder.TabIndex = 128;
            this.btnder.Click += new System.EventHandler(this.btnder_Click);
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlseleccionados.Controls.Add(this.btnbajar);
            this.pnlseleccionados.Controls.Add(this.btnsubir1);
            this.pnlseleccionados.Controls.Add(this.label2);
            this.pnlseleccionados.Controls.Add(this.lbxVisibles);
            this.pnlseleccionados.Location = new System.Drawing.Point(343, 3);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(231, 433);
            this.pnlseleccionados.TabIndex = 127;
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Location = new System.Drawing.Point(3, 397);
            this.btnOrdAlfabSel.Name = "btnOrdAlfabSel";
            this.btnOrdAlfabSel.Size = new System.Drawing.Size(223, 23);
            this.btnOrdAlfabSel.TabIndex = 136;
            this.btnOrdAlfabSel.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabSel.UseVisualStyleBackColor = true;
            this.btnOrdAlfabSel.Click += new System.EventHandler(this.btnOrdAlfabSel_Click);
            // 
            // btnbajar
            // 
            this.btnbajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnbajar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnbajar.Image = Comun.Properties.Resources.mover_abajo;
            this.btnbajar.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnbajar.Location = new System.Drawing.Point(187, 9);
            this.btnbajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnbajar.Name = "btnbajar";
            this.btnbajar.Size = new System.Drawing.Size(40, 40);
            this.btnbajar.TabIndex = 130;
            this.btnbajar.Click += new System.EventHandler(this.btnbajar_Click);
            // 
            // btnsubir1
            // 
            this.btnsubir1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnsubir1.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Secundario;
            this.btnsubir1.Image = Comun.Properties.Resources.mover_arriba;
            this.btnsubir1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnsubir1.Location = new System.Drawing.Point(134, 9);
            this.btnsubir1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnsubir1.Name = "btnsubir1";
            this.btnsubir1.Size = new System.Drawing.Size(40, 40);
            this.btnsubir1.TabIndex = 129;
            this.btnsubir1.Click += new System.EventHandler(this.btnsubir1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 120;
            this.label2.Text = "Pestañas activadas";
            // 
            // lbxVisibles
            // 
            this.lbxVisibles.FormattingEnabled = true;
            this.lbxVisibles.Location = new System.Drawing.Point(3, 65);
            this.lbxVisibles.Name = "lbxVisibles";
            this.lbxVisibles.Size = new System.Drawing.Size(223, 316);
            this.lbxVisibles.TabIndex = 119;
            this.lbxVisibles.DoubleClick += new System.EventHandler(this.btnizq_Click);
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Controls.Add(this.lbxDisponibles);
            this.pnldisponibles.Controls.Add(this.label1);
            this.pnldisponibles.Location = new System.Drawing.Point(7, 3);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(227, 433);
            this.pnldisponibles.TabIndex = 126;
            // 
            // lbxDisponibles
            // 
            this.lbxDisponibles.FormattingEnabled = true;
            this.lbxDisponibles.Location = new System.Drawing.Point(3, 65);
            this.lbxDisponibles.Name = "lbxDisponibles";
            this.lbxDisponibles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxDisponibles.Size = new System.Drawing.Size(223, 355);
            this.lbxDisponibles.TabIndex = 129;
            this.lbxDisponibles.DoubleClick += new System.EventHandler(this.btnder_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 128;
            this.label1.Text = "Pestañas disponibles";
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
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.btnCancelar);
            this.panel4.Controls.Add(this.btnAceptar);
            this.panel4.Location = new System.Drawing.Point(5, 454);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(581, 66);
            this.panel4.TabIndex = 121;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(297, 13);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 10;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TieneIconoNuevo = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(204, 13);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 9;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.TieneIconoNuevo = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmOrdenPestañas
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(588, 520);
            this.ControlBox = false;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.pnlprincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmOrdenPestañas";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar pestañas a mostrar";
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel pnlprincipal;
        private System.Windows.Forms.Panel pnlseleccionados;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lbxVisibles;
        private System.Windows.Forms.Panel pnldisponibles;
        private System.Windows.Forms.ListBox lbxDisponibles;
        private System.Windows.Forms.Label lblSeleccionTabla;
        private System.Windows.Forms.Panel panel4;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private Controles.IxraLix.DaltaVia btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnsubir1;
        private Controles.IxraLix.DaltaVia_WinForms btnbajar;
        private Controles.IxraLix.DaltaVia_WinForms btnizq;
        private Controles.IxraLix.DaltaVia_WinForms btnder;
        private Controles.IxraLix.DaltaVia_WinForms btntodosizq;
        private Controles.IxraLix.DaltaVia_WinForms btndertodos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOrdAlfabSel;
    }
}
