namespace Comun.Facturas.Forms
{
    partial class frmFacturar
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlNumeroFactura = new Comun.Facturas.Paneles.pnlNumeroFactura();
            this.pnlTipologias = new Comun.Facturas.Paneles.pnlTipologias();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.pnldatos = new Controles.IxraLix.MNPanel();
            this.pnlbotonera = new Controles.IxraLix.MNPanel();
            this.pnlOpcionesCobros = new Comun.Facturas.Paneles.pnlOpcionesCobros();
            this.pnlContenido.SuspendLayout();
            this.pnldatos.SuspendLayout();
            this.pnlbotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(159, 9);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(267, 9);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // pnlTipologias
            // 
            this.pnlTipologias.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipologias.Location = new System.Drawing.Point(15, 50);
            this.pnlTipologias.Name = "pnlTipologias";
            this.pnlTipologias.Size = new System.Drawing.Size(516, 55);
            this.pnlTipologias.TabIndex = 3;
            this.pnlTipologias.Tipologia1 = "";
            this.pnlTipologias.Tipologia2 = "";
            this.pnlTipologias.Tipologia3 = "";
            this.pnlTipologias.TipologiaRecibo = "";
            // 
            // pnlContenido
            // 
            this.pnlContenido.BackColor = System.Drawing.Color.White;
            this.pnlContenido.Controls.Add(this.pnlOpcionesCobros);
            this.pnlContenido.Controls.Add(this.pnlNumeroFactura);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(2, 2);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(15);
            this.pnlContenido.Size = new System.Drawing.Size(567, 281);
            this.pnlContenido.TabIndex = 0;
            // 
            // pnldatos
            // 
            this.pnldatos.BackColor = System.Drawing.Color.White;
            this.pnldatos.Controls.Add(this.pnlContenido);
            this.pnldatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnldatos.Location = new System.Drawing.Point(0, 0);
            this.pnldatos.Name = "pnldatos";
            this.pnldatos.Padding = new System.Windows.Forms.Padding(2);
            this.pnldatos.Size = new System.Drawing.Size(571, 285);
            this.pnldatos.TabIndex = 3;
            // 
            // pnlbotonera
            // 
            this.pnlbotonera.BackColor = System.Drawing.Color.White;
            this.pnlbotonera.Controls.Add(this.btnCancelar);
            this.pnlbotonera.Controls.Add(this.btnAceptar);
            this.pnlbotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlbotonera.Location = new System.Drawing.Point(0, 226);
            this.pnlbotonera.Name = "pnlbotonera";
            this.pnlbotonera.Size = new System.Drawing.Size(571, 59);
            this.pnlbotonera.TabIndex = 3;
            // 
            // pnlOpcionesCobros
            // 
            this.pnlOpcionesCobros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpcionesCobros.eliminarCobros = false;
            this.pnlOpcionesCobros.generarCobros = false;
            this.pnlOpcionesCobros.Location = new System.Drawing.Point(15, 50);
            this.pnlOpcionesCobros.Name = "pnlOpcionesCobros";
            this.pnlOpcionesCobros.Size = new System.Drawing.Size(537, 106);
            this.pnlOpcionesCobros.TabIndex = 4;
            // 
            // pnlNumeroFactura
            // 
            this.pnlNumeroFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNumeroFactura.Fecha = new System.DateTime(2018, 5, 7, 14, 59, 40, 365);
            this.pnlNumeroFactura.FechaContabilidad = new System.DateTime(2018, 5, 7, 14, 59, 47, 847);
            this.pnlNumeroFactura.Location = new System.Drawing.Point(15, 15);
            this.pnlNumeroFactura.MostrarFechaContabilidad = Comun.Facturas.Paneles.pnlNumeroFactura.EMostrarCampo.Mostrar;
            this.pnlNumeroFactura.Name = "pnlNumeroFactura";
            this.pnlNumeroFactura.NumDocu = "";
            this.pnlNumeroFactura.Numero = 1;
            this.pnlNumeroFactura.Serie = "";
            this.pnlNumeroFactura.Size = new System.Drawing.Size(537, 35);
            this.pnlNumeroFactura.TabIndex = 0;
            // 
            // frmFacturar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(571, 285);
            this.Controls.Add(this.pnlbotonera);
            this.Controls.Add(this.pnldatos);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.AlturaPequeña;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmFacturar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Facturar";
            this.Load += new System.EventHandler(this.frmFacturar_Load);
            this.pnlContenido.ResumeLayout(false);
            this.pnldatos.ResumeLayout(false);
            this.pnlbotonera.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        protected Comun.Facturas.Paneles.pnlNumeroFactura pnlNumeroFactura;
        private Comun.Facturas.Paneles.pnlTipologias pnlTipologias;
        private System.Windows.Forms.Panel pnlContenido;
        private Comun.Facturas.Paneles.pnlOpcionesCobros pnlOpcionesCobros;
        private Controles.IxraLix.MNPanel pnldatos;
        private Controles.IxraLix.MNPanel pnlbotonera;
    }
}
