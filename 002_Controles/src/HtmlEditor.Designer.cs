namespace Controles
{
    partial class HtmlEditor
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.Windows.Forms.ToolStrip barraHerramientas;
        private System.Windows.Forms.ToolStripButton btnCortar;
        private System.Windows.Forms.ToolStripButton btnCopiar;
        private System.Windows.Forms.ToolStripButton btnPegar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnIzquierda;
        private System.Windows.Forms.ToolStripButton btnCentrado;
        private System.Windows.Forms.ToolStripButton btnDerecha;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnNegrita;
        private System.Windows.Forms.ToolStripButton btnCursiva;
        private System.Windows.Forms.ToolStripButton btnSubrayado;
        private System.Windows.Forms.ToolStripButton btnLista;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnColor;
        private System.Windows.Forms.ToolStripButton btnColorFondo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnInsertarLink;
        private System.Windows.Forms.ToolStripComboBox cmbTamanoFuente;
        private System.Windows.Forms.ToolStripButton btnReducirSangria;
        private System.Windows.Forms.ToolStripButton btnAumentarSangria;
        private System.Windows.Forms.ToolStripComboBox cmbTipoFuente;
        protected System.Windows.Forms.WebBrowser txtHTML;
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
            this.barraHerramientas = new System.Windows.Forms.ToolStrip();
            this.btnCortar = new System.Windows.Forms.ToolStripButton();
            this.btnCopiar = new System.Windows.Forms.ToolStripButton();
            this.btnPegar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnIzquierda = new System.Windows.Forms.ToolStripButton();
            this.btnCentrado = new System.Windows.Forms.ToolStripButton();
            this.btnDerecha = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNegrita = new System.Windows.Forms.ToolStripButton();
            this.btnCursiva = new System.Windows.Forms.ToolStripButton();
            this.btnSubrayado = new System.Windows.Forms.ToolStripButton();
            this.btnLista = new System.Windows.Forms.ToolStripButton();
            this.btnReducirSangria = new System.Windows.Forms.ToolStripButton();
            this.btnAumentarSangria = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmbTipoFuente = new System.Windows.Forms.ToolStripComboBox();
            this.cmbTamanoFuente = new System.Windows.Forms.ToolStripComboBox();
            this.btnColor = new System.Windows.Forms.ToolStripButton();
            this.btnColorFondo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnInsertarLink = new System.Windows.Forms.ToolStripButton();
            this.txtHTML = new System.Windows.Forms.WebBrowser();
            this.barraHerramientas.SuspendLayout();
            this.SuspendLayout();
            // 
            // barraHerramientas
            // 
            this.barraHerramientas.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.barraHerramientas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCortar,
            this.btnCopiar,
            this.btnPegar,
            this.toolStripSeparator4,
            this.btnIzquierda,
            this.btnCentrado,
            this.btnDerecha,
            this.toolStripSeparator1,
            this.btnNegrita,
            this.btnCursiva,
            this.btnSubrayado,
            this.btnLista,
            this.btnReducirSangria,
            this.btnAumentarSangria,
            this.toolStripSeparator2,
            this.cmbTipoFuente,
            this.cmbTamanoFuente,
            this.btnColor,
            this.btnColorFondo,
            this.toolStripSeparator3,
            this.btnInsertarLink});
            this.barraHerramientas.Location = new System.Drawing.Point(0, 0);
            this.barraHerramientas.Name = "barraHerramientas";
            this.barraHerramientas.Size = new System.Drawing.Size(560, 25);
            this.barraHerramientas.TabIndex = 3;
            this.barraHerramientas.Text = "toolStrip1";
            // 
            // btnCortar
            // 
            this.btnCortar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCortar.Image = global::Controles.Properties.Resources.Cortar_16x16__Cut_1_Green_;
            this.btnCortar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCortar.Name = "btnCortar";
            this.btnCortar.Size = new System.Drawing.Size(23, 22);
            this.btnCortar.Text = "Cortar";
            this.btnCortar.Click += new System.EventHandler(this.btnCortar_Click);
            // 
            // btnCopiar
            // 
            this.btnCopiar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopiar.Image = global::Controles.Properties.Resources.Copiar_16x16__copy_;
            this.btnCopiar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopiar.Name = "btnCopiar";
            this.btnCopiar.Size = new System.Drawing.Size(23, 22);
            this.btnCopiar.Text = "Copiar";
            this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click);
            // 
            // btnPegar
            // 
            this.btnPegar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPegar.Image = global::Controles.Properties.Resources.Pegar_16x16__paste_;
            this.btnPegar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPegar.Name = "btnPegar";
            this.btnPegar.Size = new System.Drawing.Size(23, 22);
            this.btnPegar.Text = "Pegar";
            this.btnPegar.Click += new System.EventHandler(this.btnPegar_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // btnIzquierda
            // 
            this.btnIzquierda.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnIzquierda.Image = global::Controles.Properties.Resources.Izquierda;
            this.btnIzquierda.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIzquierda.Name = "btnIzquierda";
            this.btnIzquierda.Size = new System.Drawing.Size(23, 22);
            this.btnIzquierda.Text = "Alineado izquierda";
            this.btnIzquierda.Click += new System.EventHandler(this.btnIzquierda_Click);
            // 
            // btnCentrado
            // 
            this.btnCentrado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCentrado.Image = global::Controles.Properties.Resources.Centrado;
            this.btnCentrado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCentrado.Name = "btnCentrado";
            this.btnCentrado.Size = new System.Drawing.Size(23, 22);
            this.btnCentrado.Text = "Centrado";
            this.btnCentrado.Click += new System.EventHandler(this.btnCentrado_Click);
            // 
            // btnDerecha
            // 
            this.btnDerecha.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDerecha.Image = global::Controles.Properties.Resources.Derecha;
            this.btnDerecha.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDerecha.Name = "btnDerecha";
            this.btnDerecha.Size = new System.Drawing.Size(23, 22);
            this.btnDerecha.Text = "Alineado derecha";
            this.btnDerecha.Click += new System.EventHandler(this.btnDerecha_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnNegrita
            // 
            this.btnNegrita.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNegrita.Image = global::Controles.Properties.Resources.Negrita_16x16;
            this.btnNegrita.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNegrita.Name = "btnNegrita";
            this.btnNegrita.Size = new System.Drawing.Size(23, 22);
            this.btnNegrita.Text = "Negrita";
            this.btnNegrita.Click += new System.EventHandler(this.btnNegrita_Click);
            // 
            // btnCursiva
            // 
            this.btnCursiva.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCursiva.Image = global::Controles.Properties.Resources.Cursiva_16x16;
            this.btnCursiva.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCursiva.Name = "btnCursiva";
            this.btnCursiva.Size = new System.Drawing.Size(23, 22);
            this.btnCursiva.Text = "Cursiva";
            this.btnCursiva.Click += new System.EventHandler(this.btnCursiva_Click);
            // 
            // btnSubrayado
            // 
            this.btnSubrayado.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSubrayado.Image = global::Controles.Properties.Resources.Subrayado_16x16;
            this.btnSubrayado.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubrayado.Name = "btnSubrayado";
            this.btnSubrayado.Size = new System.Drawing.Size(23, 22);
            this.btnSubrayado.Text = "Subrayado";
            this.btnSubrayado.Click += new System.EventHandler(this.btnSubrayado_Click);
            // 
            // btnLista
            // 
            this.btnLista.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLista.Image = global::Controles.Properties.Resources.Lista;
            this.btnLista.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLista.Name = "btnLista";
            this.btnLista.Size = new System.Drawing.Size(23, 22);
            this.btnLista.Text = "Lista";
            this.btnLista.Click += new System.EventHandler(this.btnLista_Click);
            // 
            // btnReducirSangria
            // 
            this.btnReducirSangria.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnReducirSangria.Image = global::Controles.Properties.Resources.Reducir_Sangría_16x16__arrow_left_2_;
            this.btnReducirSangria.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReducirSangria.Name = "btnReducirSangria";
            this.btnReducirSangria.Size = new System.Drawing.Size(23, 22);
            this.btnReducirSangria.Text = "Reducir Sangría";
            this.btnReducirSangria.Click += new System.EventHandler(this.btnReducirSangria_Click);
            // 
            // btnAumentarSangria
            // 
            this.btnAumentarSangria.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAumentarSangria.Image = global::Controles.Properties.Resources.Ampliar_Sangría_16x16__arrow_right_2_;
            this.btnAumentarSangria.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAumentarSangria.Name = "btnAumentarSangria";
            this.btnAumentarSangria.Size = new System.Drawing.Size(23, 22);
            this.btnAumentarSangria.Text = "Aumentar Sangría";
            this.btnAumentarSangria.Click += new System.EventHandler(this.btnAumentarSangria_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // cmbTipoFuente
            // 
            this.cmbTipoFuente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoFuente.DropDownWidth = 160;
            this.cmbTipoFuente.Name = "cmbTipoFuente";
            this.cmbTipoFuente.Size = new System.Drawing.Size(128, 25);
            this.cmbTipoFuente.SelectedIndexChanged += new System.EventHandler(this.cmbTipoFuente_SelectedIndexChanged);
            // 
            // cmbTamanoFuente
            // 
            this.cmbTamanoFuente.AutoSize = false;
            this.cmbTamanoFuente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTamanoFuente.DropDownWidth = 20;
            this.cmbTamanoFuente.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "18",
            "24",
            "36"});
            this.cmbTamanoFuente.Name = "cmbTamanoFuente";
            this.cmbTamanoFuente.Size = new System.Drawing.Size(40, 23);
            this.cmbTamanoFuente.SelectedIndexChanged += new System.EventHandler(this.cmbTamanoFuente_SelectedIndexChanged);
            // 
            // btnColor
            // 
            this.btnColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnColor.Image = global::Controles.Properties.Resources.icono_color_fuente;
            this.btnColor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(23, 22);
            this.btnColor.Text = "Color de fuente";
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColorFondo
            // 
            this.btnColorFondo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnColorFondo.Image = global::Controles.Properties.Resources.color_fondo;
            this.btnColorFondo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnColorFondo.Name = "btnColorFondo";
            this.btnColorFondo.Size = new System.Drawing.Size(23, 22);
            this.btnColorFondo.Text = "Color de fondo";
            this.btnColorFondo.Click += new System.EventHandler(this.btnColorFondo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnInsertarLink
            // 
            this.btnInsertarLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsertarLink.Image = global::Controles.Properties.Resources.Ver_Imagen_16x16__photograph_1_;
            this.btnInsertarLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsertarLink.Name = "btnInsertarLink";
            this.btnInsertarLink.Size = new System.Drawing.Size(23, 22);
            this.btnInsertarLink.Text = "Insertar imagen";
            this.btnInsertarLink.ToolTipText = "Insertar imagen externa";
            this.btnInsertarLink.Click += new System.EventHandler(this.btnInsertarLink_Click);
            // 
            // txtHTML
            // 
            this.txtHTML.AllowNavigation = false;
            this.txtHTML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHTML.Location = new System.Drawing.Point(0, 25);
            this.txtHTML.MinimumSize = new System.Drawing.Size(20, 20);
            this.txtHTML.Name = "txtHTML";
            this.txtHTML.ScriptErrorsSuppressed = true;
            this.txtHTML.Size = new System.Drawing.Size(560, 424);
            this.txtHTML.TabIndex = 8;
            // 
            // HtmlEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtHTML);
            this.Controls.Add(this.barraHerramientas);
            this.Name = "HtmlEditor";
            this.Size = new System.Drawing.Size(560, 449);
            this.Load += new System.EventHandler(this.HtmlEditor_Load);
            this.Enter += new System.EventHandler(this.HtmlEditor_Enter);
            this.barraHerramientas.ResumeLayout(false);
            this.barraHerramientas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
