using Comun.Facturas.Forms;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Odontograma
{
    partial class pnlTratamientoPredefinido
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlTratamientoPredefinido));
            this.pnlFila01 = new Controles.IxraLix.MNPanel();
            this.mnDescripcion = new Controles.MNCampo();
            this.pnlGrafico = new Controles.IxraLix.MNPanel();
            this.btnGrafico = new System.Windows.Forms.Button();
            this.lblGrafico = new System.Windows.Forms.Label();
            this.picGrafico = new System.Windows.Forms.PictureBox();
            this.mnReferencia = new Controles.MNCampo();
            this.mnConcepto = new Controles.MNCampo();
            this.mnOrden = new Controles.MNCampo();
            this.mnTipoOdontograma = new Controles.MNCampo();
            this.pnlFila02 = new Controles.IxraLix.MNPanel();
            this.mnCarruselUsuarios = new MNCarruselUsuarios();
            this.pnlZona = new Controles.IxraLix.MNPanel();
            this.btnZona = new System.Windows.Forms.Button();
            this.mnZona = new Controles.MNCampo();
            this.pnlPiezas = new Controles.IxraLix.MNPanel();
            this.btnPiezas = new System.Windows.Forms.Button();
            this.mnPiezas = new Controles.MNCampo();
            this.pnlFila03 = new Controles.IxraLix.MNPanel();
            this.mnPrecio = new Controles.MNCampo();
            this.mnTiempoPrevisto = new Controles.MNCampo();
            this.pnlAgenda = new Controles.IxraLix.MNPanel();
            this.picAgenda = new System.Windows.Forms.PictureBox();
            this.lblAgenda = new System.Windows.Forms.Label();
            this.chkAgenda = new System.Windows.Forms.CheckBox();
            this.mnCosteMaterial = new Controles.MNCampo();
            this.pnlFila01.SuspendLayout();
            this.pnlGrafico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGrafico)).BeginInit();
            this.pnlFila02.SuspendLayout();
            this.pnlZona.SuspendLayout();
            this.pnlPiezas.SuspendLayout();
            this.pnlFila03.SuspendLayout();
            this.pnlAgenda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAgenda)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlFila01
            // 
            this.pnlFila01.BorderColor = System.Drawing.SystemColors.Window;
            this.pnlFila01.Controls.Add(this.mnDescripcion);
            this.pnlFila01.Controls.Add(this.pnlGrafico);
            this.pnlFila01.Controls.Add(this.mnReferencia);
            this.pnlFila01.Controls.Add(this.mnConcepto);
            this.pnlFila01.Controls.Add(this.mnOrden);
            this.pnlFila01.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila01.Location = new System.Drawing.Point(0, 0);
            this.pnlFila01.Name = "pnlFila01";
            this.pnlFila01.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.pnlFila01.Size = new System.Drawing.Size(787, 46);
            this.pnlFila01.TabIndex = 0;
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.AutoHideBorder = false;
            this.mnDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcion.ColumnasQueOcupa = 0;
            this.mnDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnDescripcion.EstiloCombo = System.Windows.Forms.ComboBoxStyle.Simple;
            this.mnDescripcion.Etiqueta = "Descripción";
            this.mnDescripcion.FilasQueOcupa = 0;
            this.mnDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcion.Location = new System.Drawing.Point(281, 0);
            this.mnDescripcion.MaxLength = 250;
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.Size = new System.Drawing.Size(453, 46);
            this.mnDescripcion.SoloLectura = false;
            this.mnDescripcion.TabIndex = 3;
            this.mnDescripcion.Tipo = TipoCampo.Texto;
            this.mnDescripcion.Valor = "";
            // 
            // pnlGrafico
            // 
            this.pnlGrafico.BackColor = System.Drawing.SystemColors.Window;
            this.pnlGrafico.BorderColor = System.Drawing.SystemColors.Window;
            this.pnlGrafico.Controls.Add(this.btnGrafico);
            this.pnlGrafico.Controls.Add(this.lblGrafico);
            this.pnlGrafico.Controls.Add(this.picGrafico);
            this.pnlGrafico.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlGrafico.Location = new System.Drawing.Point(734, 0);
            this.pnlGrafico.Name = "pnlGrafico";
            this.pnlGrafico.Size = new System.Drawing.Size(48, 46);
            this.pnlGrafico.TabIndex = 4;
            // 
            // btnGrafico
            // 
            this.btnGrafico.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnGrafico.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGrafico.FlatAppearance.BorderSize = 0;
            this.btnGrafico.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGrafico.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGrafico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrafico.ForeColor = System.Drawing.Color.Transparent;
            this.btnGrafico.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafico.Image")));
            this.btnGrafico.Location = new System.Drawing.Point(33, 18);
            this.btnGrafico.Name = "btnGrafico";
            this.btnGrafico.Size = new System.Drawing.Size(13, 23);
            this.btnGrafico.TabIndex = 2;
            this.btnGrafico.UseVisualStyleBackColor = true;
            this.btnGrafico.Click += new System.EventHandler(this.btnGrafico_Click);
            // 
            // lblGrafico
            // 
            this.lblGrafico.AutoSize = true;
            this.lblGrafico.ForeColor = System.Drawing.Color.Gray;
            this.lblGrafico.Location = new System.Drawing.Point(4, 0);
            this.lblGrafico.Name = "lblGrafico";
            this.lblGrafico.Size = new System.Drawing.Size(41, 13);
            this.lblGrafico.TabIndex = 1;
            this.lblGrafico.Text = "Gráfico";
            // 
            // picGrafico
            // 
            this.picGrafico.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picGrafico.ErrorImage = null;
            this.picGrafico.InitialImage = null;
            this.picGrafico.Location = new System.Drawing.Point(6, 18);
            this.picGrafico.Name = "picGrafico";
            this.picGrafico.Size = new System.Drawing.Size(25, 25);
            this.picGrafico.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picGrafico.TabIndex = 0;
            this.picGrafico.TabStop = false;
            // 
            // mnReferencia
            // 
            this.mnReferencia.AutoHideBorder = false;
            this.mnReferencia.BackColor = System.Drawing.SystemColors.Window;
            this.mnReferencia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnReferencia.ColumnasQueOcupa = 0;
            this.mnReferencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnReferencia.EstiloCombo = System.Windows.Forms.ComboBoxStyle.Simple;
            this.mnReferencia.Etiqueta = "Referencia";
            this.mnReferencia.FilasQueOcupa = 0;
            this.mnReferencia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnReferencia.Location = new System.Drawing.Point(210, 0);
            this.mnReferencia.MaxLength = 50;
            this.mnReferencia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnReferencia.Name = "mnReferencia";
            this.mnReferencia.Size = new System.Drawing.Size(71, 46);
            this.mnReferencia.SoloLectura = false;
            this.mnReferencia.TabIndex = 2;
            this.mnReferencia.Tipo = TipoCampo.Texto;
            this.mnReferencia.Valor = "";
            // 
            // mnConcepto
            // 
            this.mnConcepto.AutoHideBorder = false;
            this.mnConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.mnConcepto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnConcepto.ColumnasQueOcupa = 0;
            this.mnConcepto.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnConcepto.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnConcepto.Etiqueta = "Concepto";
            this.mnConcepto.FilasQueOcupa = 0;
            this.mnConcepto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnConcepto.Location = new System.Drawing.Point(101, 0);
            this.mnConcepto.MaxLength = 0;
            this.mnConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnConcepto.Name = "mnConcepto";
            this.mnConcepto.Size = new System.Drawing.Size(109, 46);
            this.mnConcepto.SoloLectura = false;
            this.mnConcepto.TabIndex = 1;
            this.mnConcepto.Tipo = TipoCampo.Combo;
            this.mnConcepto.Valor = "";
            // 
            // mnOrden
            // 
            this.mnOrden.AutoHideBorder = false;
            this.mnOrden.BackColor = System.Drawing.SystemColors.Window;
            this.mnOrden.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnOrden.ColumnasQueOcupa = 0;
            this.mnOrden.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnOrden.EstiloCombo = System.Windows.Forms.ComboBoxStyle.Simple;
            this.mnOrden.Etiqueta = "Orden";
            this.mnOrden.FilasQueOcupa = 0;
            this.mnOrden.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnOrden.Location = new System.Drawing.Point(0, 0);
            this.mnOrden.MaxLength = 5;
            this.mnOrden.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnOrden.Name = "mnOrden";
            this.mnOrden.Size = new System.Drawing.Size(101, 46);
            this.mnOrden.SoloLectura = false;
            this.mnOrden.TabIndex = 0;
            this.mnOrden.Tipo = TipoCampo.Entero;
            this.mnOrden.Valor = null;
            // 
            // mnTipoOdontograma
            // 
            this.mnTipoOdontograma.AutoHideBorder = false;
            this.mnTipoOdontograma.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoOdontograma.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTipoOdontograma.ColumnasQueOcupa = 0;
            this.mnTipoOdontograma.Dock = System.Windows.Forms.DockStyle.Right;
            this.mnTipoOdontograma.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnTipoOdontograma.Etiqueta = "Tipo Odontograma";
            this.mnTipoOdontograma.FilasQueOcupa = 0;
            this.mnTipoOdontograma.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoOdontograma.Location = new System.Drawing.Point(671, 0);
            this.mnTipoOdontograma.MaxLength = 0;
            this.mnTipoOdontograma.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoOdontograma.Name = "mnTipoOdontograma";
            this.mnTipoOdontograma.Size = new System.Drawing.Size(111, 46);
            this.mnTipoOdontograma.SoloLectura = false;
            this.mnTipoOdontograma.TabIndex = 3;
            this.mnTipoOdontograma.Tipo = TipoCampo.Combo;
            this.mnTipoOdontograma.Valor = "";
            // 
            // pnlFila02
            // 
            this.pnlFila02.BorderColor = System.Drawing.SystemColors.Window;
            this.pnlFila02.Controls.Add(this.mnCarruselUsuarios);
            this.pnlFila02.Controls.Add(this.pnlZona);
            this.pnlFila02.Controls.Add(this.pnlPiezas);
            this.pnlFila02.Controls.Add(this.mnTipoOdontograma);
            this.pnlFila02.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila02.Location = new System.Drawing.Point(0, 46);
            this.pnlFila02.Name = "pnlFila02";
            this.pnlFila02.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.pnlFila02.Size = new System.Drawing.Size(787, 46);
            this.pnlFila02.TabIndex = 1;
            // 
            // mnCarruselUsuarios
            // 
            this.mnCarruselUsuarios.BackColor = System.Drawing.SystemColors.Window;
            this.mnCarruselUsuarios.Codigo = 0;
            this.mnCarruselUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnCarruselUsuarios.Location = new System.Drawing.Point(322, 0);
            this.mnCarruselUsuarios.MinimumSize = new System.Drawing.Size(115, 0);
            this.mnCarruselUsuarios.Name = "mnCarruselUsuarios";
            this.mnCarruselUsuarios.Size = new System.Drawing.Size(349, 46);
            this.mnCarruselUsuarios.TabIndex = 2;
            // 
            // pnlZona
            // 
            this.pnlZona.BackColor = System.Drawing.SystemColors.Window;
            this.pnlZona.BorderColor = System.Drawing.SystemColors.Window;
            this.pnlZona.Controls.Add(this.btnZona);
            this.pnlZona.Controls.Add(this.mnZona);
            this.pnlZona.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlZona.Location = new System.Drawing.Point(100, 0);
            this.pnlZona.Name = "pnlZona";
            this.pnlZona.Size = new System.Drawing.Size(222, 46);
            this.pnlZona.TabIndex = 1;
            // 
            // btnZona
            // 
            this.btnZona.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZona.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnZona.FlatAppearance.BorderSize = 0;
            this.btnZona.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnZona.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnZona.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZona.ForeColor = System.Drawing.Color.Transparent;
            this.btnZona.Image = ((System.Drawing.Image)(resources.GetObject("btnZona.Image")));
            this.btnZona.Location = new System.Drawing.Point(207, 18);
            this.btnZona.Name = "btnZona";
            this.btnZona.Size = new System.Drawing.Size(13, 23);
            this.btnZona.TabIndex = 1;
            this.btnZona.TabStop = false;
            this.btnZona.UseVisualStyleBackColor = true;
            this.btnZona.Click += new System.EventHandler(this.btnZona_Click);
            // 
            // mnZona
            // 
            this.mnZona.AutoHideBorder = false;
            this.mnZona.BackColor = System.Drawing.SystemColors.Window;
            this.mnZona.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnZona.ColumnasQueOcupa = 0;
            this.mnZona.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnZona.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnZona.Etiqueta = "Cara";
            this.mnZona.FilasQueOcupa = 0;
            this.mnZona.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnZona.Location = new System.Drawing.Point(0, 0);
            this.mnZona.MaxLength = 0;
            this.mnZona.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnZona.Name = "mnZona";
            this.mnZona.Size = new System.Drawing.Size(207, 46);
            this.mnZona.SoloLectura = false;
            this.mnZona.TabIndex = 0;
            this.mnZona.Tipo = TipoCampo.Combo;
            this.mnZona.Valor = "";
            // 
            // pnlPiezas
            // 
            this.pnlPiezas.BackColor = System.Drawing.SystemColors.Window;
            this.pnlPiezas.BorderColor = System.Drawing.SystemColors.Window;
            this.pnlPiezas.Controls.Add(this.btnPiezas);
            this.pnlPiezas.Controls.Add(this.mnPiezas);
            this.pnlPiezas.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPiezas.Location = new System.Drawing.Point(0, 0);
            this.pnlPiezas.Name = "pnlPiezas";
            this.pnlPiezas.Size = new System.Drawing.Size(100, 46);
            this.pnlPiezas.TabIndex = 0;
            // 
            // btnPiezas
            // 
            this.btnPiezas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPiezas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPiezas.FlatAppearance.BorderSize = 0;
            this.btnPiezas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPiezas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPiezas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPiezas.ForeColor = System.Drawing.Color.Transparent;
            this.btnPiezas.Image = ((System.Drawing.Image)(resources.GetObject("btnPiezas.Image")));
            this.btnPiezas.Location = new System.Drawing.Point(85, 18);
            this.btnPiezas.Name = "btnPiezas";
            this.btnPiezas.Size = new System.Drawing.Size(13, 23);
            this.btnPiezas.TabIndex = 1;
            this.btnPiezas.TabStop = false;
            this.btnPiezas.UseVisualStyleBackColor = true;
            this.btnPiezas.Click += new System.EventHandler(this.btnPiezas_Click);
            // 
            // mnPiezas
            // 
            this.mnPiezas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnPiezas.AutoHideBorder = false;
            this.mnPiezas.BackColor = System.Drawing.SystemColors.Window;
            this.mnPiezas.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPiezas.ColumnasQueOcupa = 0;
            this.mnPiezas.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mnPiezas.Etiqueta = "Piezas";
            this.mnPiezas.FilasQueOcupa = 0;
            this.mnPiezas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPiezas.Location = new System.Drawing.Point(0, 0);
            this.mnPiezas.MaxLength = 100;
            this.mnPiezas.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPiezas.Name = "mnPiezas";
            this.mnPiezas.Size = new System.Drawing.Size(84, 46);
            this.mnPiezas.SoloLectura = false;
            this.mnPiezas.TabIndex = 0;
            this.mnPiezas.Tipo = TipoCampo.Combo;
            this.mnPiezas.Valor = "";
            // 
            // pnlFila03
            // 
            this.pnlFila03.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFila03.BorderColor = System.Drawing.SystemColors.Window;
            this.pnlFila03.Controls.Add(this.mnCosteMaterial);
            this.pnlFila03.Controls.Add(this.mnPrecio);
            this.pnlFila03.Controls.Add(this.mnTiempoPrevisto);
            this.pnlFila03.Controls.Add(this.pnlAgenda);
            this.pnlFila03.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila03.Location = new System.Drawing.Point(0, 92);
            this.pnlFila03.Name = "pnlFila03";
            this.pnlFila03.Size = new System.Drawing.Size(787, 46);
            this.pnlFila03.TabIndex = 2;
            // 
            // mnPrecio
            // 
            this.mnPrecio.AutoHideBorder = false;
            this.mnPrecio.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrecio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrecio.ColumnasQueOcupa = 0;
            this.mnPrecio.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnPrecio.EstiloCombo = System.Windows.Forms.ComboBoxStyle.Simple;
            this.mnPrecio.Etiqueta = "Precio";
            this.mnPrecio.FilasQueOcupa = 0;
            this.mnPrecio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrecio.Location = new System.Drawing.Point(204, 0);
            this.mnPrecio.MaxLength = 18;
            this.mnPrecio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrecio.Name = "mnPrecio";
            this.mnPrecio.Size = new System.Drawing.Size(103, 46);
            this.mnPrecio.SoloLectura = false;
            this.mnPrecio.TabIndex = 2;
            this.mnPrecio.Tipo = TipoCampo.Moneda;
            this.mnPrecio.Valor = "";
            // 
            // mnTiempoPrevisto
            // 
            this.mnTiempoPrevisto.AutoHideBorder = false;
            this.mnTiempoPrevisto.BackColor = System.Drawing.SystemColors.Window;
            this.mnTiempoPrevisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTiempoPrevisto.ColumnasQueOcupa = 0;
            this.mnTiempoPrevisto.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnTiempoPrevisto.EstiloCombo = System.Windows.Forms.ComboBoxStyle.Simple;
            this.mnTiempoPrevisto.Etiqueta = "T. Previsto";
            this.mnTiempoPrevisto.FilasQueOcupa = 0;
            this.mnTiempoPrevisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTiempoPrevisto.Location = new System.Drawing.Point(101, 0);
            this.mnTiempoPrevisto.MaxLength = 0;
            this.mnTiempoPrevisto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTiempoPrevisto.Name = "mnTiempoPrevisto";
            this.mnTiempoPrevisto.Size = new System.Drawing.Size(103, 46);
            this.mnTiempoPrevisto.SoloLectura = false;
            this.mnTiempoPrevisto.TabIndex = 1;
            this.mnTiempoPrevisto.Tipo = TipoCampo.Tiempo;
            this.mnTiempoPrevisto.Valor = 0;
            // 
            // pnlAgenda
            // 
            this.pnlAgenda.BackColor = System.Drawing.SystemColors.Window;
            this.pnlAgenda.BorderColor = System.Drawing.SystemColors.Window;
            this.pnlAgenda.Controls.Add(this.picAgenda);
            this.pnlAgenda.Controls.Add(this.lblAgenda);
            this.pnlAgenda.Controls.Add(this.chkAgenda);
            this.pnlAgenda.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAgenda.Location = new System.Drawing.Point(0, 0);
            this.pnlAgenda.Name = "pnlAgenda";
            this.pnlAgenda.Size = new System.Drawing.Size(101, 46);
            this.pnlAgenda.TabIndex = 0;
            // 
            // picAgenda
            // 
            this.picAgenda.ErrorImage = null;
            this.picAgenda.Image = global::Comun.Properties.Resources.agenda;
            this.picAgenda.InitialImage = null;
            this.picAgenda.Location = new System.Drawing.Point(23, 17);
            this.picAgenda.Name = "picAgenda";
            this.picAgenda.Size = new System.Drawing.Size(25, 25);
            this.picAgenda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picAgenda.TabIndex = 2;
            this.picAgenda.TabStop = false;
            // 
            // lblAgenda
            // 
            this.lblAgenda.AutoSize = true;
            this.lblAgenda.ForeColor = System.Drawing.Color.Gray;
            this.lblAgenda.Location = new System.Drawing.Point(7, 1);
            this.lblAgenda.Name = "lblAgenda";
            this.lblAgenda.Size = new System.Drawing.Size(44, 13);
            this.lblAgenda.TabIndex = 1;
            this.lblAgenda.Text = "Agenda";
            // 
            // chkAgenda
            // 
            this.chkAgenda.AutoSize = true;
            this.chkAgenda.Location = new System.Drawing.Point(10, 23);
            this.chkAgenda.Name = "chkAgenda";
            this.chkAgenda.Size = new System.Drawing.Size(15, 14);
            this.chkAgenda.TabIndex = 0;
            this.chkAgenda.UseVisualStyleBackColor = true;
            // 
            // mnCosteMaterial
            // 
            this.mnCosteMaterial.AutoHideBorder = false;
            this.mnCosteMaterial.BackColor = System.Drawing.SystemColors.Window;
            this.mnCosteMaterial.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCosteMaterial.ColumnasQueOcupa = 0;
            this.mnCosteMaterial.Etiqueta = "Coste";
            this.mnCosteMaterial.FilasQueOcupa = 0;
            this.mnCosteMaterial.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCosteMaterial.Location = new System.Drawing.Point(307, 0);
            this.mnCosteMaterial.MaxLength = 0;
            this.mnCosteMaterial.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCosteMaterial.Name = "mnCosteMaterial";
            this.mnCosteMaterial.Size = new System.Drawing.Size(103, 46);
            this.mnCosteMaterial.SoloLectura = false;
            this.mnCosteMaterial.TabIndex = 3;
            this.mnCosteMaterial.Tipo = TipoCampo.Moneda;
            this.mnCosteMaterial.Valor = "";
            // 
            // pnlTratamientoPredefinido
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlFila03);
            this.Controls.Add(this.pnlFila02);
            this.Controls.Add(this.pnlFila01);
            this.Name = "pnlTratamientoPredefinido";
            this.Size = new System.Drawing.Size(787, 138);
            this.pnlFila01.ResumeLayout(false);
            this.pnlGrafico.ResumeLayout(false);
            this.pnlGrafico.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGrafico)).EndInit();
            this.pnlFila02.ResumeLayout(false);
            this.pnlZona.ResumeLayout(false);
            this.pnlPiezas.ResumeLayout(false);
            this.pnlFila03.ResumeLayout(false);
            this.pnlAgenda.ResumeLayout(false);
            this.pnlAgenda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAgenda)).EndInit();
            this.ResumeLayout(false);

        }

        private Controles.IxraLix.MNPanel pnlFila01;
        private Controles.MNCampo mnReferencia;
        private Controles.MNCampo mnOrden;
        private Controles.IxraLix.MNPanel pnlFila02;
        private Controles.IxraLix.MNPanel pnlFila03;
        private Controles.MNCampo mnDescripcion;
        private Controles.IxraLix.MNPanel pnlGrafico;
        private Controles.MNCampo mnTipoOdontograma;
        private System.Windows.Forms.PictureBox picGrafico;
        private Controles.IxraLix.MNPanel pnlPiezas;
        private System.Windows.Forms.Button btnPiezas;
        private Controles.MNCampo mnPiezas;
        private Controles.IxraLix.MNPanel pnlZona;
        private System.Windows.Forms.Button btnZona;
        private Controles.MNCampo mnZona;
        private System.Windows.Forms.Button btnGrafico;
        private System.Windows.Forms.Label lblGrafico;
        private Controles.MNCampo mnPrecio;
        private Controles.MNCampo mnTiempoPrevisto;
        private Controles.IxraLix.MNPanel pnlAgenda;
        private System.Windows.Forms.Label lblAgenda;
        private System.Windows.Forms.CheckBox chkAgenda;
        private System.Windows.Forms.PictureBox picAgenda;
        private Controles.MNCampo mnConcepto;
        private MNCarruselUsuarios mnCarruselUsuarios;
        private Controles.MNCampo mnCosteMaterial;
    }
}
