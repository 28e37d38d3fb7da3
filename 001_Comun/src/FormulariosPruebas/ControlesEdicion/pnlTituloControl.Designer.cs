using Controles;
using Controles.IxraLix;

namespace Comun.FormulariosPruebas.ControlesEdicion
{
    partial class pnlTituloControl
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
            this.contenedor = new Controles.IxraLix.MNPanel();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.pbBajar = new System.Windows.Forms.PictureBox();
            this.pbSubir = new System.Windows.Forms.PictureBox();
            this.pbEliminar = new System.Windows.Forms.PictureBox();
            this.mnTipo = new Controles.MNCampo();
            this.mnTitulo = new Controles.MNCampo();
            this.contenedor.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbBajar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSubir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEliminar)).BeginInit();
            this.SuspendLayout();
            // 
            // contenedor
            // 
            this.contenedor.BackColor = System.Drawing.Color.White;
            this.contenedor.Controls.Add(this.pnlBotones);
            this.contenedor.Controls.Add(this.mnTipo);
            this.contenedor.Controls.Add(this.mnTitulo);
            this.contenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contenedor.Location = new System.Drawing.Point(0, 0);
            this.contenedor.Name = "contenedor";
            this.contenedor.OcultarBorde = true;
            this.contenedor.Size = new System.Drawing.Size(740, 56);
            this.contenedor.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.pbBajar);
            this.pnlBotones.Controls.Add(this.pbSubir);
            this.pnlBotones.Controls.Add(this.pbEliminar);
            this.pnlBotones.Location = new System.Drawing.Point(600, 11);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(120, 30);
            this.pnlBotones.TabIndex = 2;
            // 
            // pbBajar
            // 
            this.pbBajar.BackColor = System.Drawing.Color.White;
            this.pbBajar.Image = global::Comun.Properties.Resources.flecha_abajo_3;
            this.pbBajar.Location = new System.Drawing.Point(80, 1);
            this.pbBajar.Name = "pbBajar";
            this.pbBajar.Size = new System.Drawing.Size(40, 28);
            this.pbBajar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbBajar.TabIndex = 2;
            this.pbBajar.TabStop = false;
            this.pbBajar.Click += new System.EventHandler(this.pbBajar_Click);
            // 
            // pbSubir
            // 
            this.pbSubir.BackColor = System.Drawing.Color.White;
            this.pbSubir.Image = global::Comun.Properties.Resources.flecha_arriba_3;
            this.pbSubir.Location = new System.Drawing.Point(40, 1);
            this.pbSubir.Name = "pbSubir";
            this.pbSubir.Size = new System.Drawing.Size(40, 28);
            this.pbSubir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbSubir.TabIndex = 1;
            this.pbSubir.TabStop = false;
            this.pbSubir.Click += new System.EventHandler(this.pbSubir_Click);
            // 
            // pbEliminar
            // 
            this.pbEliminar.BackColor = System.Drawing.Color.White;
            this.pbEliminar.Image = global::Comun.Properties.Resources.eliminar;
            this.pbEliminar.ImageLocation = "";
            this.pbEliminar.Location = new System.Drawing.Point(0, 1);
            this.pbEliminar.Name = "pbEliminar";
            this.pbEliminar.Size = new System.Drawing.Size(40, 28);
            this.pbEliminar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbEliminar.TabIndex = 0;
            this.pbEliminar.TabStop = false;
            this.pbEliminar.Click += new System.EventHandler(this.pbEliminar_Click);
            // 
            // mnTipo
            // 
            this.mnTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTipo.AutoHideBorder = false;
            this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "";
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new System.Drawing.Point(416, -4);
            this.mnTipo.MaxLength = 0;
            this.mnTipo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Size = new System.Drawing.Size(162, 46);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 1;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Desplegable;
            this.mnTipo.Valor = "";
            // 
            // mnTitulo
            // 
            this.mnTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTitulo.AutoHideBorder = false;
            this.mnTitulo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTitulo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTitulo.ColumnasQueOcupa = 0;
            this.mnTitulo.Etiqueta = "";
            this.mnTitulo.FilasQueOcupa = 0;
            this.mnTitulo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTitulo.Location = new System.Drawing.Point(20, -4);
            this.mnTitulo.MaxLength = 0;
            this.mnTitulo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTitulo.Name = "mnTitulo";
            this.mnTitulo.Size = new System.Drawing.Size(390, 46);
            this.mnTitulo.SoloLectura = false;
            this.mnTitulo.TabIndex = 0;
            this.mnTitulo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTitulo.Valor = "";
            // 
            // pnlTituloControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contenedor);
            this.Name = "pnlTituloControl";
            this.Size = new System.Drawing.Size(740, 56);
            this.Load += new System.EventHandler(this.pnlTituloControl_Load);
            this.contenedor.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbBajar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSubir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEliminar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNPanel contenedor;
        private MNCampo mnTitulo;
        private MNCampo mnTipo;
        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.PictureBox pbEliminar;
        private System.Windows.Forms.PictureBox pbBajar;
        private System.Windows.Forms.PictureBox pbSubir;
    }
}
