namespace Comun.Facturas.Forms
{
    partial class frmImprimirLibroFact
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
            this.components = new System.ComponentModel.Container();
            this.pnlFechas = new System.Windows.Forms.Panel();
            this.mnDtHasta = new Controles.MNCampo();
            this.mnDtDesde = new Controles.MNCampo();
            this.pnlOpcionesUsuario = new System.Windows.Forms.Panel();
            this.chkSoloUno = new System.Windows.Forms.RadioButton();
            this.chkTodos = new System.Windows.Forms.RadioButton();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.btnUsuario = new System.Windows.Forms.Button();
            this.pnlCuerpo = new System.Windows.Forms.Panel();
            this.pnlTipoExportación = new System.Windows.Forms.Panel();
            this.cmbTipoExportacion = new Controles.IxraLix.MNComboBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pnlOrden = new System.Windows.Forms.Panel();
            this.chkAgrupado = new System.Windows.Forms.RadioButton();
            this.chkOrdenExpedien = new System.Windows.Forms.RadioButton();
            this.chkOrdenFecha = new System.Windows.Forms.RadioButton();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlFechas.SuspendLayout();
            this.pnlOpcionesUsuario.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlCuerpo.SuspendLayout();
            this.pnlTipoExportación.SuspendLayout();
            this.pnlOrden.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFechas
            // 
            this.pnlFechas.BackColor = System.Drawing.Color.White;
            this.pnlFechas.Controls.Add(this.mnDtHasta);
            this.pnlFechas.Controls.Add(this.mnDtDesde);
            this.pnlFechas.Location = new System.Drawing.Point(4, 5);
            this.pnlFechas.Name = "pnlFechas";
            this.pnlFechas.Size = new System.Drawing.Size(264, 69);
            this.pnlFechas.TabIndex = 0;
            // 
            // mnDtHasta
            // 
            this.mnDtHasta.AutoHideBorder = false;
            this.mnDtHasta.BackColor = System.Drawing.SystemColors.Window;
            this.mnDtHasta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDtHasta.ColumnasQueOcupa = 0;
            this.mnDtHasta.Etiqueta = "Hasta";
            this.mnDtHasta.FilasQueOcupa = 0;
            this.mnDtHasta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDtHasta.Location = new System.Drawing.Point(146, 7);
            this.mnDtHasta.MaxLength = 0;
            this.mnDtHasta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDtHasta.Name = "mnDtHasta";
            this.mnDtHasta.Size = new System.Drawing.Size(100, 43);
            this.mnDtHasta.SoloLectura = false;
            this.mnDtHasta.TabIndex = 6;
            this.mnDtHasta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnDtHasta.Valor = null;
            // 
            // mnDtDesde
            // 
            this.mnDtDesde.AutoHideBorder = false;
            this.mnDtDesde.BackColor = System.Drawing.SystemColors.Window;
            this.mnDtDesde.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDtDesde.ColumnasQueOcupa = 0;
            this.mnDtDesde.Etiqueta = "Desde";
            this.mnDtDesde.FilasQueOcupa = 0;
            this.mnDtDesde.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDtDesde.Location = new System.Drawing.Point(12, 7);
            this.mnDtDesde.MaxLength = 0;
            this.mnDtDesde.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDtDesde.Name = "mnDtDesde";
            this.mnDtDesde.Size = new System.Drawing.Size(100, 43);
            this.mnDtDesde.SoloLectura = false;
            this.mnDtDesde.TabIndex = 5;
            this.mnDtDesde.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnDtDesde.Valor = null;
            // 
            // pnlOpcionesUsuario
            // 
            this.pnlOpcionesUsuario.BackColor = System.Drawing.Color.White;
            this.pnlOpcionesUsuario.Controls.Add(this.chkSoloUno);
            this.pnlOpcionesUsuario.Controls.Add(this.chkTodos);
            this.pnlOpcionesUsuario.Controls.Add(this.pnlUsuario);
            this.pnlOpcionesUsuario.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpcionesUsuario.Location = new System.Drawing.Point(0, 0);
            this.pnlOpcionesUsuario.Name = "pnlOpcionesUsuario";
            this.pnlOpcionesUsuario.Size = new System.Drawing.Size(264, 108);
            this.pnlOpcionesUsuario.TabIndex = 1;
            // 
            // chkSoloUno
            // 
            this.chkSoloUno.AutoSize = true;
            this.chkSoloUno.Location = new System.Drawing.Point(14, 35);
            this.chkSoloUno.Name = "chkSoloUno";
            this.chkSoloUno.Size = new System.Drawing.Size(160, 17);
            this.chkSoloUno.TabIndex = 8;
            this.chkSoloUno.TabStop = true;
            this.chkSoloUno.Text = "Solo el usuario seleccionado";
            this.chkSoloUno.UseVisualStyleBackColor = true;
            this.chkSoloUno.CheckedChanged += new System.EventHandler(this.chkSoloUno_CheckedChanged);
            // 
            // chkTodos
            // 
            this.chkTodos.AutoSize = true;
            this.chkTodos.Location = new System.Drawing.Point(14, 12);
            this.chkTodos.Name = "chkTodos";
            this.chkTodos.Size = new System.Drawing.Size(113, 17);
            this.chkTodos.TabIndex = 7;
            this.chkTodos.TabStop = true;
            this.chkTodos.Text = "Todos los usuarios";
            this.chkTodos.UseVisualStyleBackColor = true;
            this.chkTodos.CheckedChanged += new System.EventHandler(this.chkTodos_CheckedChanged);
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.BackColor = System.Drawing.Color.White;
            this.pnlUsuario.Controls.Add(this.txtUsuario);
            this.pnlUsuario.Controls.Add(this.btnUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUsuario.Location = new System.Drawing.Point(0, 62);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(264, 46);
            this.pnlUsuario.TabIndex = 1;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsuario.Location = new System.Drawing.Point(14, 9);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.ReadOnly = true;
            this.txtUsuario.Size = new System.Drawing.Size(161, 24);
            this.txtUsuario.TabIndex = 9;
            // 
            // btnUsuario
            // 
            this.btnUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuario.BackColor = System.Drawing.Color.LightGray;
            this.btnUsuario.FlatAppearance.BorderSize = 0;
            this.btnUsuario.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsuario.Location = new System.Drawing.Point(186, 9);
            this.btnUsuario.Name = "btnUsuario";
            this.btnUsuario.Size = new System.Drawing.Size(24, 23);
            this.btnUsuario.TabIndex = 10;
            this.btnUsuario.Text = "...";
            this.btnUsuario.UseVisualStyleBackColor = false;
            this.btnUsuario.Click += new System.EventHandler(this.btnUsuario_Click);
            // 
            // pnlCuerpo
            // 
            this.pnlCuerpo.BackColor = System.Drawing.Color.White;
            this.pnlCuerpo.Controls.Add(this.pnlTipoExportación);
            this.pnlCuerpo.Controls.Add(this.pnlOrden);
            this.pnlCuerpo.Controls.Add(this.pnlOpcionesUsuario);
            this.pnlCuerpo.Location = new System.Drawing.Point(4, 80);
            this.pnlCuerpo.Name = "pnlCuerpo";
            this.pnlCuerpo.Size = new System.Drawing.Size(264, 242);
            this.pnlCuerpo.TabIndex = 5;
            // 
            // pnlTipoExportación
            // 
            this.pnlTipoExportación.BackColor = System.Drawing.Color.White;
            this.pnlTipoExportación.Controls.Add(this.cmbTipoExportacion);
            this.pnlTipoExportación.Controls.Add(this.label1);
            this.pnlTipoExportación.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTipoExportación.Location = new System.Drawing.Point(0, 108);
            this.pnlTipoExportación.Name = "pnlTipoExportación";
            this.pnlTipoExportación.Size = new System.Drawing.Size(264, 41);
            this.pnlTipoExportación.TabIndex = 3;
            // 
            // cmbTipoExportacion
            // 
            this.cmbTipoExportacion.AutoDropDownWidth = false;
            this.cmbTipoExportacion.BorderColor = System.Drawing.Color.Transparent;
            this.cmbTipoExportacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoExportacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbTipoExportacion.FormattingEnabled = true;
            this.cmbTipoExportacion.HideBoxBorder = false;
            this.cmbTipoExportacion.IntegralHeight = false;
            this.cmbTipoExportacion.Location = new System.Drawing.Point(115, 10);
            this.cmbTipoExportacion.MaxDropDownItems = 15;
            this.cmbTipoExportacion.Name = "cmbTipoExportacion";
            this.cmbTipoExportacion.Size = new System.Drawing.Size(88, 21);
            this.cmbTipoExportacion.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Generar archivo en";
            // 
            // pnlOrden
            // 
            this.pnlOrden.BackColor = System.Drawing.Color.White;
            this.pnlOrden.Controls.Add(this.chkAgrupado);
            this.pnlOrden.Controls.Add(this.chkOrdenExpedien);
            this.pnlOrden.Controls.Add(this.chkOrdenFecha);
            this.pnlOrden.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOrden.Location = new System.Drawing.Point(0, 149);
            this.pnlOrden.Name = "pnlOrden";
            this.pnlOrden.Size = new System.Drawing.Size(264, 93);
            this.pnlOrden.TabIndex = 4;
            // 
            // chkAgrupado
            // 
            this.chkAgrupado.AutoSize = true;
            this.chkAgrupado.Location = new System.Drawing.Point(14, 62);
            this.chkAgrupado.Name = "chkAgrupado";
            this.chkAgrupado.Size = new System.Drawing.Size(144, 17);
            this.chkAgrupado.TabIndex = 14;
            this.chkAgrupado.TabStop = true;
            this.chkAgrupado.Text = "Agrupado por expediente";
            this.chkAgrupado.UseVisualStyleBackColor = true;
            // 
            // chkOrdenExpedien
            // 
            this.chkOrdenExpedien.AutoSize = true;
            this.chkOrdenExpedien.Location = new System.Drawing.Point(14, 36);
            this.chkOrdenExpedien.Name = "chkOrdenExpedien";
            this.chkOrdenExpedien.Size = new System.Drawing.Size(166, 17);
            this.chkOrdenExpedien.TabIndex = 13;
            this.chkOrdenExpedien.TabStop = true;
            this.chkOrdenExpedien.Text = "Ordenar por Nº de expediente";
            this.chkOrdenExpedien.UseVisualStyleBackColor = true;
            // 
            // chkOrdenFecha
            // 
            this.chkOrdenFecha.AutoSize = true;
            this.chkOrdenFecha.Location = new System.Drawing.Point(14, 10);
            this.chkOrdenFecha.Name = "chkOrdenFecha";
            this.chkOrdenFecha.Size = new System.Drawing.Size(111, 17);
            this.chkOrdenFecha.TabIndex = 12;
            this.chkOrdenFecha.TabStop = true;
            this.chkOrdenFecha.Text = "Ordenar por fecha";
            this.chkOrdenFecha.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(41, 330);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 14;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(137, 330);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 15;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmImprimirLibroFact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(273, 377);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlCuerpo);
            this.Controls.Add(this.pnlFechas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImprimirLibroFact";
            this.ShowIcon = false;
            this.Text = "frmImprimirLibroFact";
            this.pnlFechas.ResumeLayout(false);
            this.pnlOpcionesUsuario.ResumeLayout(false);
            this.pnlOpcionesUsuario.PerformLayout();
            this.pnlUsuario.ResumeLayout(false);
            this.pnlUsuario.PerformLayout();
            this.pnlCuerpo.ResumeLayout(false);
            this.pnlTipoExportación.ResumeLayout(false);
            this.pnlTipoExportación.PerformLayout();
            this.pnlOrden.ResumeLayout(false);
            this.pnlOrden.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFechas;
        private System.Windows.Forms.Panel pnlOpcionesUsuario;
        private System.Windows.Forms.Button btnUsuario;
        private Controles.MNCampo mnDtHasta;
        private Controles.MNCampo mnDtDesde;
        private System.Windows.Forms.Panel pnlUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Panel pnlCuerpo;
        private System.Windows.Forms.Panel pnlOrden;
        private System.Windows.Forms.RadioButton chkOrdenExpedien;
        private System.Windows.Forms.RadioButton chkOrdenFecha;
        private System.Windows.Forms.Panel pnlTipoExportación;
        private Controles.IxraLix.MNComboBox cmbTipoExportacion;
        private System.Windows.Forms.Label label1;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.RadioButton chkSoloUno;
        private System.Windows.Forms.RadioButton chkTodos;
        private System.Windows.Forms.RadioButton chkAgrupado;
    }
}
