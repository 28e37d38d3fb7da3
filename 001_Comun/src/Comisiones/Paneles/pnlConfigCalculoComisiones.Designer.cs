namespace Comun.Comisiones.Paneles
{
    partial class pnlConfigCalculoComisiones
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
            this.pnlComisionesOpor = new System.Windows.Forms.Panel();
            this.rbSinComision = new System.Windows.Forms.RadioButton();
            this.chkBeneficio = new System.Windows.Forms.CheckBox();
            this.rbComisionOporTipos = new System.Windows.Forms.RadioButton();
            this.rbComisionFija = new System.Windows.Forms.RadioButton();
            this.chkPorCoste = new System.Windows.Forms.CheckBox();
            this.mnPorCoste = new Controles.MNCampo();
            this.pnlComisionesUsuario1 = new Comun.Comisiones.Paneles.pnlComisionesTrabajador();
            this.mnValorFijo = new Controles.MNCampo();
            this.mnComboFijoOpor = new Controles.MNCampo();
            this.pnlComisionesOpor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlComisionesOpor
            // 
            this.pnlComisionesOpor.BackColor = System.Drawing.Color.White;
            this.pnlComisionesOpor.Controls.Add(this.mnPorCoste);
            this.pnlComisionesOpor.Controls.Add(this.chkPorCoste);
            this.pnlComisionesOpor.Controls.Add(this.rbSinComision);
            this.pnlComisionesOpor.Controls.Add(this.chkBeneficio);
            this.pnlComisionesOpor.Controls.Add(this.pnlComisionesUsuario1);
            this.pnlComisionesOpor.Controls.Add(this.mnValorFijo);
            this.pnlComisionesOpor.Controls.Add(this.mnComboFijoOpor);
            this.pnlComisionesOpor.Controls.Add(this.rbComisionOporTipos);
            this.pnlComisionesOpor.Controls.Add(this.rbComisionFija);
            this.pnlComisionesOpor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlComisionesOpor.Location = new System.Drawing.Point(0, 0);
            this.pnlComisionesOpor.Name = "pnlComisionesOpor";
            this.pnlComisionesOpor.Size = new System.Drawing.Size(485, 462);
            this.pnlComisionesOpor.TabIndex = 16;
            this.pnlComisionesOpor.Visible = false;
            // 
            // rbSinComision
            // 
            this.rbSinComision.AutoSize = true;
            this.rbSinComision.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSinComision.Location = new System.Drawing.Point(30, 19);
            this.rbSinComision.Name = "rbSinComision";
            this.rbSinComision.Size = new System.Drawing.Size(84, 17);
            this.rbSinComision.TabIndex = 1;
            this.rbSinComision.TabStop = true;
            this.rbSinComision.Text = "Sin Comisión";
            this.rbSinComision.UseVisualStyleBackColor = true;
            // 
            // chkBeneficio
            // 
            this.chkBeneficio.AutoSize = true;
            this.chkBeneficio.Location = new System.Drawing.Point(46, 139);
            this.chkBeneficio.Name = "chkBeneficio";
            this.chkBeneficio.Size = new System.Drawing.Size(166, 17);
            this.chkBeneficio.TabIndex = 5;
            this.chkBeneficio.Text = "Calcular sobre el  T. beneficio";
            this.chkBeneficio.UseVisualStyleBackColor = true;
            this.chkBeneficio.Visible = false;
            this.chkBeneficio.CheckedChanged += new System.EventHandler(this.chkBeneficio_CheckedChanged);
            // 
            // rbComisionOporTipos
            // 
            this.rbComisionOporTipos.AutoSize = true;
            this.rbComisionOporTipos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbComisionOporTipos.Location = new System.Drawing.Point(30, 202);
            this.rbComisionOporTipos.Name = "rbComisionOporTipos";
            this.rbComisionOporTipos.Size = new System.Drawing.Size(138, 17);
            this.rbComisionOporTipos.TabIndex = 8;
            this.rbComisionOporTipos.TabStop = true;
            this.rbComisionOporTipos.Text = "Comisiones por Tipo de ";
            this.rbComisionOporTipos.UseVisualStyleBackColor = true;
            this.rbComisionOporTipos.CheckedChanged += new System.EventHandler(this.rbComisionOpor_CheckedChanged);
            // 
            // rbComisionFija
            // 
            this.rbComisionFija.AutoSize = true;
            this.rbComisionFija.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbComisionFija.Location = new System.Drawing.Point(30, 69);
            this.rbComisionFija.Name = "rbComisionFija";
            this.rbComisionFija.Size = new System.Drawing.Size(87, 17);
            this.rbComisionFija.TabIndex = 2;
            this.rbComisionFija.TabStop = true;
            this.rbComisionFija.Text = "Comisión Fija";
            this.rbComisionFija.UseVisualStyleBackColor = true;
            this.rbComisionFija.CheckedChanged += new System.EventHandler(this.rbComisionOpor_CheckedChanged);
            // 
            // chkPorCoste
            // 
            this.chkPorCoste.AutoSize = true;
            this.chkPorCoste.Location = new System.Drawing.Point(46, 165);
            this.chkPorCoste.Name = "chkPorCoste";
            this.chkPorCoste.Size = new System.Drawing.Size(147, 17);
            this.chkPorCoste.TabIndex = 6;
            this.chkPorCoste.Text = "Descontar un % del coste";
            this.chkPorCoste.UseVisualStyleBackColor = true;
            this.chkPorCoste.Visible = false;
            this.chkPorCoste.CheckedChanged += new System.EventHandler(this.chkPorCoste_CheckedChanged);
            // 
            // mnPorCoste
            // 
            this.mnPorCoste.AutoHideBorder = false;
            this.mnPorCoste.BackColor = System.Drawing.SystemColors.Window;
            this.mnPorCoste.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPorCoste.ColumnasQueOcupa = 0;
            this.mnPorCoste.Etiqueta = "";
            this.mnPorCoste.FilasQueOcupa = 0;
            this.mnPorCoste.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPorCoste.Location = new System.Drawing.Point(210, 142);
            this.mnPorCoste.MaxLength = 0;
            this.mnPorCoste.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPorCoste.Name = "mnPorCoste";
            this.mnPorCoste.Size = new System.Drawing.Size(50, 46);
            this.mnPorCoste.SoloLectura = false;
            this.mnPorCoste.TabIndex = 7;
            this.mnPorCoste.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTONUMERODIEZ;
            this.mnPorCoste.Valor = null;
            this.mnPorCoste.Visible = false;
            // 
            // pnlComisionesUsuario1
            // 
            this.pnlComisionesUsuario1.filtroBase = "";
            this.pnlComisionesUsuario1.filtroRapido = "";
            this.pnlComisionesUsuario1.GridRefreshing = false;
            this.pnlComisionesUsuario1.GridStandardTab = true;
            this.pnlComisionesUsuario1.HabilitarEdicion = false;
            this.pnlComisionesUsuario1.Location = new System.Drawing.Point(42, 232);
            this.pnlComisionesUsuario1.Name = "pnlComisionesUsuario1";
            this.pnlComisionesUsuario1.Size = new System.Drawing.Size(417, 165);
            this.pnlComisionesUsuario1.TabIndex = 9;
            // 
            // mnValorFijo
            // 
            this.mnValorFijo.AutoHideBorder = false;
            this.mnValorFijo.BackColor = System.Drawing.SystemColors.Window;
            this.mnValorFijo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnValorFijo.ColumnasQueOcupa = 0;
            this.mnValorFijo.Etiqueta = "";
            this.mnValorFijo.FilasQueOcupa = 0;
            this.mnValorFijo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorFijo.Location = new System.Drawing.Point(184, 82);
            this.mnValorFijo.MaxLength = 0;
            this.mnValorFijo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnValorFijo.Name = "mnValorFijo";
            this.mnValorFijo.Size = new System.Drawing.Size(90, 46);
            this.mnValorFijo.SoloLectura = false;
            this.mnValorFijo.TabIndex = 4;
            this.mnValorFijo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTONUMERODIEZ;
            this.mnValorFijo.Valor = null;
            // 
            // mnComboFijoOpor
            // 
            this.mnComboFijoOpor.AutoHideBorder = false;
            this.mnComboFijoOpor.BackColor = System.Drawing.SystemColors.Window;
            this.mnComboFijoOpor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnComboFijoOpor.ColumnasQueOcupa = 0;
            this.mnComboFijoOpor.Etiqueta = "";
            this.mnComboFijoOpor.FilasQueOcupa = 0;
            this.mnComboFijoOpor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnComboFijoOpor.Location = new System.Drawing.Point(42, 82);
            this.mnComboFijoOpor.MaxLength = 0;
            this.mnComboFijoOpor.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnComboFijoOpor.Name = "mnComboFijoOpor";
            this.mnComboFijoOpor.Size = new System.Drawing.Size(125, 46);
            this.mnComboFijoOpor.SoloLectura = false;
            this.mnComboFijoOpor.TabIndex = 3;
            this.mnComboFijoOpor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MULTIPLES_OPCIONES;
            this.mnComboFijoOpor.Valor = "";
            // 
            // pnlConfigCalculoComisiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlComisionesOpor);
            this.Name = "pnlConfigCalculoComisiones";
            this.Size = new System.Drawing.Size(485, 462);
            this.pnlComisionesOpor.ResumeLayout(false);
            this.pnlComisionesOpor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlComisionesOpor;
        private System.Windows.Forms.RadioButton rbSinComision;
        private Controles.MNCampo mnPorCoste;
        private System.Windows.Forms.CheckBox chkPorCoste;
        private System.Windows.Forms.CheckBox chkBeneficio;
        private pnlComisionesTrabajador pnlComisionesUsuario1;
        private Controles.MNCampo mnValorFijo;
        private Controles.MNCampo mnComboFijoOpor;
        private System.Windows.Forms.RadioButton rbComisionOporTipos;
        private System.Windows.Forms.RadioButton rbComisionFija;

    }
}
