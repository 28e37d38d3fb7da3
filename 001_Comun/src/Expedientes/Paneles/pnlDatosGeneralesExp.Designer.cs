using Controles;

namespace Comun.Expedientes.Paneles
{
    partial class pnlDatosGeneralesExp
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlCabecera = new System.Windows.Forms.Panel();
            this.publicar = new System.Windows.Forms.CheckBox();
            this.lblExpediente = new System.Windows.Forms.Label();
            this.pnlFilasDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlinterescosta = new System.Windows.Forms.Panel();
            this.pnlCuantiaTotal = new System.Windows.Forms.Panel();
            this.pnlCuantiaTotalReconocida = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.expediente = new MNCampo();
            this.iyear = new MNCampo();
            this.dfechaalta = new MNCampo();
            this.codsubusu = new MNCampo();
            this.descripcion = new MNCampo();
            this.itipoexp = new MNCampo();
            this.itipoasunto = new MNCampo();
            this.codproce = new MNCampo();
            this.srefabogado = new MNCampo();
            this.srefcliente = new MNCampo();
            this.refhisto = new MNCampo();
            this.fcuantia = new MNCampo();
            this.intereses = new MNCampo();
            this.costas = new MNCampo();
            this.estado = new MNCampo();
            this.etapa = new MNCampo();
            this.dfechacierre = new MNCampo();
            this.backcolor = new MNCampo();
            this.cuantiaTotal = new MNCampo();
            this.bindeterminada = new MNCampo();
            this.idcentros = new MNCampo();
            this.dfechainiprevista = new MNCampo();
            this.dfechafinprevista = new MNCampo();
            this.expporprogreso = new MNCampo();
            this.srefprocurador = new MNCampo();
            this.tiempo = new MNCampo();
            this.CuantiaTotalReconocida = new MNCampo();
            this.precio = new MNCampo();
            this.pnlCabecera.SuspendLayout();
            this.pnlFilasDatos.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.pnlinterescosta.SuspendLayout();
            this.pnlCuantiaTotal.SuspendLayout();
            this.pnlCuantiaTotalReconocida.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCabecera
            // 
            this.pnlCabecera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCabecera.Controls.Add(this.publicar);
            this.pnlCabecera.Controls.Add(this.lblExpediente);
            this.pnlCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabecera.Location = new System.Drawing.Point(0, 0);
            this.pnlCabecera.Name = "pnlCabecera";
            this.pnlCabecera.Size = new System.Drawing.Size(747, 54);
            this.pnlCabecera.TabIndex = 1;
            // 
            // publicar
            // 
            this.publicar.AutoSize = true;
            this.publicar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.publicar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.publicar.Location = new System.Drawing.Point(137, 34);
            this.publicar.Name = "publicar";
            this.publicar.Size = new System.Drawing.Size(97, 17);
            this.publicar.TabIndex = 4;
            this.publicar.TabStop = false;
            this.publicar.Text = "Acceso Cliente";
            this.publicar.UseVisualStyleBackColor = true;
            // 
            // lblExpediente
            // 
            this.lblExpediente.AutoSize = true;
            this.lblExpediente.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblExpediente.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblExpediente.Location = new System.Drawing.Point(3, 31);
            this.lblExpediente.Name = "lblExpediente";
            this.lblExpediente.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblExpediente.Size = new System.Drawing.Size(119, 20);
            this.lblExpediente.TabIndex = 0;
            this.lblExpediente.Text = "Expediente";
            // 
            // pnlFilasDatos
            // 
            this.pnlFilasDatos.BackColor = System.Drawing.Color.White;
            this.pnlFilasDatos.Controls.Add(this.expediente);
            this.pnlFilasDatos.Controls.Add(this.iyear);
            this.pnlFilasDatos.Controls.Add(this.dfechaalta);
            this.pnlFilasDatos.Controls.Add(this.codsubusu);
            this.pnlFilasDatos.Controls.Add(this.pnlDescripcion);
            this.pnlFilasDatos.Controls.Add(this.itipoexp);
            this.pnlFilasDatos.Controls.Add(this.itipoasunto);
            this.pnlFilasDatos.Controls.Add(this.codproce);
            this.pnlFilasDatos.Controls.Add(this.srefabogado);
            this.pnlFilasDatos.Controls.Add(this.srefcliente);
            this.pnlFilasDatos.Controls.Add(this.refhisto);
            this.pnlFilasDatos.Controls.Add(this.fcuantia);
            this.pnlFilasDatos.Controls.Add(this.pnlinterescosta);
            this.pnlFilasDatos.Controls.Add(this.estado);
            this.pnlFilasDatos.Controls.Add(this.etapa);
            this.pnlFilasDatos.Controls.Add(this.dfechacierre);
            this.pnlFilasDatos.Controls.Add(this.backcolor);
            this.pnlFilasDatos.Controls.Add(this.pnlCuantiaTotal);
            this.pnlFilasDatos.Controls.Add(this.idcentros);
            this.pnlFilasDatos.Controls.Add(this.srefprocurador);
            this.pnlFilasDatos.Controls.Add(this.tiempo);
            this.pnlFilasDatos.Controls.Add(this.pnlCuantiaTotalReconocida);
            this.pnlFilasDatos.Controls.Add(this.precio);
            this.pnlFilasDatos.Controls.Add(this.dfechainiprevista);
            this.pnlFilasDatos.Controls.Add(this.dfechafinprevista);
            this.pnlFilasDatos.Controls.Add(this.expporprogreso);
            this.pnlFilasDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilasDatos.Location = new System.Drawing.Point(0, 54);
            this.pnlFilasDatos.Name = "pnlFilasDatos";
            this.pnlFilasDatos.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlFilasDatos.Size = new System.Drawing.Size(747, 375);
            this.pnlFilasDatos.TabIndex = 2;
            this.pnlFilasDatos.TabStop = true;
            this.pnlFilasDatos.Resize += new System.EventHandler(this.pnlFilasDatos_Resize);
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDescripcion.Controls.Add(this.descripcion);
            this.pnlDescripcion.Location = new System.Drawing.Point(23, 55);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(170, 46);
            this.pnlDescripcion.TabIndex = 4;
            // 
            // pnlinterescosta
            // 
            this.pnlinterescosta.BackColor = System.Drawing.SystemColors.Window;
            this.pnlinterescosta.Controls.Add(this.intereses);
            this.pnlinterescosta.Controls.Add(this.costas);
            this.pnlinterescosta.Location = new System.Drawing.Point(23, 159);
            this.pnlinterescosta.Name = "pnlinterescosta";
            this.pnlinterescosta.Size = new System.Drawing.Size(170, 46);
            this.pnlinterescosta.TabIndex = 23;
            // 
            // pnlCuantiaTotal
            // 
            this.pnlCuantiaTotal.Controls.Add(this.cuantiaTotal);
            this.pnlCuantiaTotal.Controls.Add(this.bindeterminada);
            this.pnlCuantiaTotal.Location = new System.Drawing.Point(23, 211);
            this.pnlCuantiaTotal.Name = "pnlCuantiaTotal";
            this.pnlCuantiaTotal.Size = new System.Drawing.Size(170, 46);
            this.pnlCuantiaTotal.TabIndex = 22;
            // 
            // pnlCuantiaTotalReconocida
            // 
            this.pnlCuantiaTotalReconocida.Controls.Add(this.CuantiaTotalReconocida);
            this.pnlCuantiaTotalReconocida.Location = new System.Drawing.Point(23, 263);
            this.pnlCuantiaTotalReconocida.Name = "pnlCuantiaTotalReconocida";
            this.pnlCuantiaTotalReconocida.Size = new System.Drawing.Size(170, 46);
            this.pnlCuantiaTotalReconocida.TabIndex = 23;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // expediente
            // 
            this.expediente.AutoHideBorder = false;
            this.expediente.BackColor = System.Drawing.SystemColors.Window;
            this.expediente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.expediente.ColumnasQueOcupa = 2;
            this.expediente.Etiqueta = "Num. Expediente";
            this.expediente.FilasQueOcupa = 0;
            this.expediente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.expediente.Location = new System.Drawing.Point(23, 3);
            this.expediente.MaxLength = 0;
            this.expediente.MinimumSize = new System.Drawing.Size(150, 45);
            this.expediente.Name = "expediente";
            this.expediente.Size = new System.Drawing.Size(170, 46);
            this.expediente.SoloLectura = true;
            this.expediente.TabIndex = 0;
            this.expediente.TabStop = false;
            this.expediente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.expediente.Valor = "";
            // 
            // iyear
            // 
            this.iyear.AutoHideBorder = false;
            this.iyear.BackColor = System.Drawing.SystemColors.Window;
            this.iyear.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.iyear.ColumnasQueOcupa = 1;
            this.iyear.Etiqueta = "Año";
            this.iyear.FilasQueOcupa = 0;
            this.iyear.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.iyear.Location = new System.Drawing.Point(199, 3);
            this.iyear.MaxLength = 0;
            this.iyear.MinimumSize = new System.Drawing.Size(0, 45);
            this.iyear.Name = "iyear";
            this.iyear.Size = new System.Drawing.Size(170, 46);
            this.iyear.SoloLectura = true;
            this.iyear.TabIndex = 1;
            this.iyear.TabStop = false;
            this.iyear.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.iyear.Valor = "";
            // 
            // dfechaalta
            // 
            this.dfechaalta.AutoHideBorder = false;
            this.dfechaalta.BackColor = System.Drawing.SystemColors.Window;
            this.dfechaalta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dfechaalta.ColumnasQueOcupa = 1;
            this.dfechaalta.Etiqueta = "Fecha Alta";
            this.dfechaalta.FilasQueOcupa = 0;
            this.dfechaalta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dfechaalta.Location = new System.Drawing.Point(375, 3);
            this.dfechaalta.MaxLength = 0;
            this.dfechaalta.MinimumSize = new System.Drawing.Size(0, 45);
            this.dfechaalta.Name = "dfechaalta";
            this.dfechaalta.Size = new System.Drawing.Size(170, 46);
            this.dfechaalta.SoloLectura = true;
            this.dfechaalta.TabIndex = 2;
            this.dfechaalta.TabStop = false;
            this.dfechaalta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dfechaalta.Valor = null;
            // 
            // codsubusu
            // 
            this.codsubusu.AutoHideBorder = false;
            this.codsubusu.BackColor = System.Drawing.SystemColors.Window;
            this.codsubusu.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codsubusu.ColumnasQueOcupa = 2;
            this.codsubusu.Etiqueta = "Usuario";
            this.codsubusu.FilasQueOcupa = 0;
            this.codsubusu.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codsubusu.Location = new System.Drawing.Point(551, 3);
            this.codsubusu.MaxLength = 0;
            this.codsubusu.MinimumSize = new System.Drawing.Size(0, 45);
            this.codsubusu.Name = "codsubusu";
            this.codsubusu.Size = new System.Drawing.Size(170, 46);
            this.codsubusu.SoloLectura = true;
            this.codsubusu.TabIndex = 3;
            this.codsubusu.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codsubusu.Valor = "";
            // 
            // descripcion
            // 
            this.descripcion.AutoHideBorder = false;
            this.descripcion.BackColor = System.Drawing.SystemColors.Window;
            this.descripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.descripcion.ColumnasQueOcupa = 4;
            this.descripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descripcion.Etiqueta = "Descripción";
            this.descripcion.FilasQueOcupa = 0;
            this.descripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descripcion.Location = new System.Drawing.Point(0, 0);
            this.descripcion.MaxLength = 100;
            this.descripcion.MinimumSize = new System.Drawing.Size(0, 45);
            this.descripcion.Name = "descripcion";
            this.descripcion.Size = new System.Drawing.Size(170, 46);
            this.descripcion.SoloLectura = false;
            this.descripcion.TabIndex = 0;
            this.descripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.descripcion.Valor = "";
            // 
            // itipoexp
            // 
            this.itipoexp.AutoHideBorder = false;
            this.itipoexp.BackColor = System.Drawing.SystemColors.Window;
            this.itipoexp.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.itipoexp.ColumnasQueOcupa = 2;
            this.itipoexp.Etiqueta = "Tipo Expediente";
            this.itipoexp.FilasQueOcupa = 0;
            this.itipoexp.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.itipoexp.Location = new System.Drawing.Point(199, 55);
            this.itipoexp.MaxLength = 0;
            this.itipoexp.MinimumSize = new System.Drawing.Size(0, 45);
            this.itipoexp.Name = "itipoexp";
            this.itipoexp.Size = new System.Drawing.Size(170, 46);
            this.itipoexp.SoloLectura = true;
            this.itipoexp.TabIndex = 5;
            this.itipoexp.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.itipoexp.Valor = "";
            // 
            // itipoasunto
            // 
            this.itipoasunto.AutoHideBorder = false;
            this.itipoasunto.BackColor = System.Drawing.SystemColors.Window;
            this.itipoasunto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.itipoasunto.ColumnasQueOcupa = 2;
            this.itipoasunto.Etiqueta = "Tipo Asunto";
            this.itipoasunto.FilasQueOcupa = 0;
            this.itipoasunto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.itipoasunto.Location = new System.Drawing.Point(375, 55);
            this.itipoasunto.MaxLength = 0;
            this.itipoasunto.MinimumSize = new System.Drawing.Size(0, 45);
            this.itipoasunto.Name = "itipoasunto";
            this.itipoasunto.Size = new System.Drawing.Size(170, 46);
            this.itipoasunto.SoloLectura = true;
            this.itipoasunto.TabIndex = 6;
            this.itipoasunto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.itipoasunto.Valor = "";
            // 
            // codproce
            // 
            this.codproce.AutoHideBorder = false;
            this.codproce.BackColor = System.Drawing.SystemColors.Window;
            this.codproce.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codproce.ColumnasQueOcupa = 2;
            this.codproce.Etiqueta = "Tipo Procedimiento";
            this.codproce.FilasQueOcupa = 0;
            this.codproce.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codproce.Location = new System.Drawing.Point(551, 55);
            this.codproce.MaxLength = 0;
            this.codproce.MinimumSize = new System.Drawing.Size(0, 45);
            this.codproce.Name = "codproce";
            this.codproce.Size = new System.Drawing.Size(170, 46);
            this.codproce.SoloLectura = true;
            this.codproce.TabIndex = 7;
            this.codproce.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.codproce.Valor = "";
            // 
            // srefabogado
            // 
            this.srefabogado.AutoHideBorder = false;
            this.srefabogado.BackColor = System.Drawing.SystemColors.Window;
            this.srefabogado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.srefabogado.ColumnasQueOcupa = 2;
            this.srefabogado.Etiqueta = "Ref. Propia";
            this.srefabogado.FilasQueOcupa = 0;
            this.srefabogado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.srefabogado.Location = new System.Drawing.Point(23, 107);
            this.srefabogado.MaxLength = 255;
            this.srefabogado.MinimumSize = new System.Drawing.Size(0, 45);
            this.srefabogado.Name = "srefabogado";
            this.srefabogado.Size = new System.Drawing.Size(170, 46);
            this.srefabogado.SoloLectura = false;
            this.srefabogado.TabIndex = 8;
            this.srefabogado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.srefabogado.Valor = "";
            // 
            // srefcliente
            // 
            this.srefcliente.AutoHideBorder = false;
            this.srefcliente.BackColor = System.Drawing.SystemColors.Window;
            this.srefcliente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.srefcliente.ColumnasQueOcupa = 2;
            this.srefcliente.Etiqueta = "Ref. Expediente";
            this.srefcliente.FilasQueOcupa = 0;
            this.srefcliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.srefcliente.Location = new System.Drawing.Point(199, 107);
            this.srefcliente.MaxLength = 50;
            this.srefcliente.MinimumSize = new System.Drawing.Size(0, 45);
            this.srefcliente.Name = "srefcliente";
            this.srefcliente.Size = new System.Drawing.Size(170, 46);
            this.srefcliente.SoloLectura = false;
            this.srefcliente.TabIndex = 11;
            this.srefcliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.srefcliente.Valor = "";
            // 
            // refhisto
            // 
            this.refhisto.AutoHideBorder = false;
            this.refhisto.BackColor = System.Drawing.SystemColors.Window;
            this.refhisto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.refhisto.ColumnasQueOcupa = 2;
            this.refhisto.Etiqueta = "Ref. Histórico";
            this.refhisto.FilasQueOcupa = 0;
            this.refhisto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.refhisto.Location = new System.Drawing.Point(375, 107);
            this.refhisto.MaxLength = 50;
            this.refhisto.MinimumSize = new System.Drawing.Size(0, 45);
            this.refhisto.Name = "refhisto";
            this.refhisto.Size = new System.Drawing.Size(170, 46);
            this.refhisto.SoloLectura = true;
            this.refhisto.TabIndex = 10;
            this.refhisto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.refhisto.Valor = "";
            // 
            // fcuantia
            // 
            this.fcuantia.AutoHideBorder = false;
            this.fcuantia.BackColor = System.Drawing.SystemColors.Window;
            this.fcuantia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.fcuantia.ColumnasQueOcupa = 2;
            this.fcuantia.Decimales = 2;
            this.fcuantia.Etiqueta = "Cuantía Principal";
            this.fcuantia.FilasQueOcupa = 0;
            this.fcuantia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.fcuantia.Location = new System.Drawing.Point(551, 107);
            this.fcuantia.MaxLength = 0;
            this.fcuantia.MinimumSize = new System.Drawing.Size(0, 45);
            this.fcuantia.MNToolTip = this.toolTip1;
            this.fcuantia.MNToolTipText = "Cuantía principal reclamada";
            this.fcuantia.Name = "fcuantia";
            this.fcuantia.Size = new System.Drawing.Size(170, 46);
            this.fcuantia.SoloLectura = true;
            this.fcuantia.TabIndex = 9;
            this.fcuantia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.toolTip1.SetToolTip(this.fcuantia, "Cuantía principal reclamada");
            this.fcuantia.Valor = null;
            // 
            // intereses
            // 
            this.intereses.AutoHideBorder = false;
            this.intereses.BackColor = System.Drawing.SystemColors.Window;
            this.intereses.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.intereses.ColumnasQueOcupa = 2;
            this.intereses.Decimales = 2;
            this.intereses.Dock = System.Windows.Forms.DockStyle.Left;
            this.intereses.Etiqueta = "Intereses";
            this.intereses.FilasQueOcupa = 0;
            this.intereses.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.intereses.Location = new System.Drawing.Point(0, 0);
            this.intereses.MaxLength = 0;
            this.intereses.MinimumSize = new System.Drawing.Size(0, 45);
            this.intereses.MNToolTip = this.toolTip1;
            this.intereses.MNToolTipText = "Intereses reclamados";
            this.intereses.Name = "intereses";
            this.intereses.Size = new System.Drawing.Size(85, 46);
            this.intereses.SoloLectura = true;
            this.intereses.TabIndex = 12;
            this.intereses.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.toolTip1.SetToolTip(this.intereses, "Intereses reclamados");
            this.intereses.Valor = null;
            // 
            // costas
            // 
            this.costas.AutoHideBorder = false;
            this.costas.BackColor = System.Drawing.SystemColors.Window;
            this.costas.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.costas.ColumnasQueOcupa = 0;
            this.costas.Decimales = 2;
            this.costas.Dock = System.Windows.Forms.DockStyle.Right;
            this.costas.Etiqueta = "Costas";
            this.costas.FilasQueOcupa = 0;
            this.costas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.costas.Location = new System.Drawing.Point(85, 0);
            this.costas.MaxLength = 0;
            this.costas.MinimumSize = new System.Drawing.Size(0, 45);
            this.costas.MNToolTip = this.toolTip1;
            this.costas.MNToolTipText = "Costas reclamadas";
            this.costas.Name = "costas";
            this.costas.Size = new System.Drawing.Size(85, 46);
            this.costas.SoloLectura = true;
            this.costas.TabIndex = 13;
            this.costas.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.toolTip1.SetToolTip(this.costas, "Costas reclamadas");
            this.costas.Valor = null;
            // 
            // estado
            // 
            this.estado.AutoHideBorder = false;
            this.estado.BackColor = System.Drawing.SystemColors.Window;
            this.estado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.estado.ColumnasQueOcupa = 2;
            this.estado.Etiqueta = "Estado";
            this.estado.FilasQueOcupa = 0;
            this.estado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.estado.Location = new System.Drawing.Point(199, 159);
            this.estado.MaxLength = 0;
            this.estado.MinimumSize = new System.Drawing.Size(0, 45);
            this.estado.Name = "estado";
            this.estado.Size = new System.Drawing.Size(170, 46);
            this.estado.SoloLectura = false;
            this.estado.TabIndex = 17;
            this.estado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.estado.Valor = "";
            // 
            // etapa
            // 
            this.etapa.AutoHideBorder = false;
            this.etapa.BackColor = System.Drawing.SystemColors.Window;
            this.etapa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.etapa.ColumnasQueOcupa = 2;
            this.etapa.Etiqueta = "Etapa";
            this.etapa.FilasQueOcupa = 0;
            this.etapa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.etapa.Location = new System.Drawing.Point(199, 159);
            this.etapa.MaxLength = 0;
            this.etapa.MinimumSize = new System.Drawing.Size(0, 45);
            this.etapa.Name = "etapaexpedien";
            this.etapa.Size = new System.Drawing.Size(170, 46);
            this.etapa.SoloLectura = false;
            this.etapa.TabIndex = 18;
            this.etapa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.etapa.Valor = "";
            // 
            // dfechacierre
            // 
            this.dfechacierre.AutoHideBorder = false;
            this.dfechacierre.BackColor = System.Drawing.SystemColors.Window;
            this.dfechacierre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dfechacierre.ColumnasQueOcupa = 2;
            this.dfechacierre.Etiqueta = "Fecha Cierre";
            this.dfechacierre.FilasQueOcupa = 0;
            this.dfechacierre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dfechacierre.Location = new System.Drawing.Point(375, 159);
            this.dfechacierre.MaxLength = 0;
            this.dfechacierre.MinimumSize = new System.Drawing.Size(0, 45);
            this.dfechacierre.Name = "dfechacierre";
            this.dfechacierre.Size = new System.Drawing.Size(170, 46);
            this.dfechacierre.SoloLectura = false;
            this.dfechacierre.TabIndex = 15;
            this.dfechacierre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dfechacierre.Valor = null;
            // 
            // backcolor
            // 
            this.backcolor.AutoHideBorder = false;
            this.backcolor.BackColor = System.Drawing.SystemColors.Window;
            this.backcolor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.backcolor.ColumnasQueOcupa = 2;
            this.backcolor.Etiqueta = "Color";
            this.backcolor.FilasQueOcupa = 0;
            this.backcolor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.backcolor.Location = new System.Drawing.Point(551, 159);
            this.backcolor.MaxLength = 0;
            this.backcolor.MinimumSize = new System.Drawing.Size(0, 45);
            this.backcolor.Name = "backcolor";
            this.backcolor.Size = new System.Drawing.Size(170, 46);
            this.backcolor.SoloLectura = false;
            this.backcolor.TabIndex = 18;
            this.backcolor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Color;
            this.backcolor.Valor = 16777215;
            // 
            // cuantiaTotal
            // 
            this.cuantiaTotal.AutoHideBorder = false;
            this.cuantiaTotal.BackColor = System.Drawing.SystemColors.Window;
            this.cuantiaTotal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cuantiaTotal.ColumnasQueOcupa = 2;
            this.cuantiaTotal.Decimales = 2;
            this.cuantiaTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cuantiaTotal.Etiqueta = "Cuantía Total";
            this.cuantiaTotal.FilasQueOcupa = 0;
            this.cuantiaTotal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cuantiaTotal.Location = new System.Drawing.Point(0, 0);
            this.cuantiaTotal.MaxLength = 0;
            this.cuantiaTotal.MinimumSize = new System.Drawing.Size(0, 45);
            this.cuantiaTotal.MNToolTip = this.toolTip1;
            this.cuantiaTotal.MNToolTipText = "Cuantía total reclamada";
            this.cuantiaTotal.Name = "cuantiaTotal";
            this.cuantiaTotal.Size = new System.Drawing.Size(134, 46);
            this.cuantiaTotal.SoloLectura = true;
            this.cuantiaTotal.TabIndex = 14;
            this.cuantiaTotal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.toolTip1.SetToolTip(this.cuantiaTotal, "Cuantía total reclamada");
            this.cuantiaTotal.Valor = null;
            // 
            // bindeterminada
            // 
            this.bindeterminada.AutoHideBorder = false;
            this.bindeterminada.BackColor = System.Drawing.SystemColors.Window;
            this.bindeterminada.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.bindeterminada.ColumnasQueOcupa = 0;
            this.bindeterminada.Dock = System.Windows.Forms.DockStyle.Right;
            this.bindeterminada.Etiqueta = "Indet.";
            this.bindeterminada.FilasQueOcupa = 0;
            this.bindeterminada.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.bindeterminada.Location = new System.Drawing.Point(134, 0);
            this.bindeterminada.MaxLength = 0;
            this.bindeterminada.MinimumSize = new System.Drawing.Size(0, 45);
            this.bindeterminada.MNToolTip = this.toolTip1;
            this.bindeterminada.MNToolTipText = "Cuantía reclamada indeterminada";
            this.bindeterminada.Name = "bindeterminada";
            this.bindeterminada.Size = new System.Drawing.Size(36, 46);
            this.bindeterminada.SoloLectura = false;
            this.bindeterminada.TabIndex = 19;
            this.bindeterminada.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.toolTip1.SetToolTip(this.bindeterminada, "Cuantía reclamada indeterminada");
            this.bindeterminada.Valor = false;
            // 
            // idcentros
            // 
            this.idcentros.AutoHideBorder = false;
            this.idcentros.BackColor = System.Drawing.SystemColors.Window;
            this.idcentros.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.idcentros.ColumnasQueOcupa = 2;
            this.idcentros.Etiqueta = "Centro";
            this.idcentros.FilasQueOcupa = 0;
            this.idcentros.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.idcentros.Location = new System.Drawing.Point(199, 211);
            this.idcentros.MaxLength = 0;
            this.idcentros.MinimumSize = new System.Drawing.Size(0, 45);
            this.idcentros.Name = "idcentros";
            this.idcentros.Size = new System.Drawing.Size(170, 46);
            this.idcentros.SoloLectura = true;
            this.idcentros.TabIndex = 20;
            this.idcentros.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.idcentros.Valor = "";
            // 
            // dfechainiprevista
            // 
            this.dfechainiprevista.AutoHideBorder = false;
            this.dfechainiprevista.BackColor = System.Drawing.SystemColors.Window;
            this.dfechainiprevista.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dfechainiprevista.ColumnasQueOcupa = 2;
            this.dfechainiprevista.Etiqueta = "Fecha Inicio Prevista";
            this.dfechainiprevista.FilasQueOcupa = 0;
            this.dfechainiprevista.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dfechainiprevista.Location = new System.Drawing.Point(375, 159);
            this.dfechainiprevista.MaxLength = 0;
            this.dfechainiprevista.MinimumSize = new System.Drawing.Size(0, 45);
            this.dfechainiprevista.Name = "dFechaIniprevista";
            this.dfechainiprevista.Size = new System.Drawing.Size(170, 46);
            this.dfechainiprevista.SoloLectura = false;
            this.dfechainiprevista.TabIndex = 15;
            this.dfechainiprevista.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dfechainiprevista.Valor = null;
            // 
            // dfechafinprevista
            // 
            this.dfechafinprevista.AutoHideBorder = false;
            this.dfechafinprevista.BackColor = System.Drawing.SystemColors.Window;
            this.dfechafinprevista.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dfechafinprevista.ColumnasQueOcupa = 2;
            this.dfechafinprevista.Etiqueta = "Fecha Fin Prevista";
            this.dfechafinprevista.FilasQueOcupa = 0;
            this.dfechafinprevista.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dfechafinprevista.Location = new System.Drawing.Point(375, 159);
            this.dfechafinprevista.MaxLength = 0;
            this.dfechafinprevista.MinimumSize = new System.Drawing.Size(0, 45);
            this.dfechafinprevista.Name = "dFechaFinprevista";
            this.dfechafinprevista.Size = new System.Drawing.Size(170, 46);
            this.dfechafinprevista.SoloLectura = false;
            this.dfechafinprevista.TabIndex = 15;
            this.dfechafinprevista.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dfechafinprevista.Valor = null;
            // 
            // expporprogreso
            // 
            this.expporprogreso.AutoHideBorder = false;
            this.expporprogreso.BackColor = System.Drawing.SystemColors.Window;
            this.expporprogreso.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.expporprogreso.ColumnasQueOcupa = 2;
            this.expporprogreso.Etiqueta = "% Progreso";
            this.expporprogreso.FilasQueOcupa = 0;
            this.expporprogreso.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.expporprogreso.Location = new System.Drawing.Point(375, 211);
            this.expporprogreso.MaxLength = 50;
            this.expporprogreso.MinimumSize = new System.Drawing.Size(0, 45);
            this.expporprogreso.Name = "expporprogreso";
            this.expporprogreso.Size = new System.Drawing.Size(170, 46);
            this.expporprogreso.SoloLectura = false;
            this.expporprogreso.TabIndex = 24;
            this.expporprogreso.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.numero;
            this.expporprogreso.Valor = "";
            // 
            // srefprocurador
            // 
            this.srefprocurador.AutoHideBorder = false;
            this.srefprocurador.BackColor = System.Drawing.SystemColors.Window;
            this.srefprocurador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.srefprocurador.ColumnasQueOcupa = 2;
            this.srefprocurador.Etiqueta = "Ref. Abogado";
            this.srefprocurador.FilasQueOcupa = 0;
            this.srefprocurador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.srefprocurador.Location = new System.Drawing.Point(375, 211);
            this.srefprocurador.MaxLength = 50;
            this.srefprocurador.MinimumSize = new System.Drawing.Size(0, 45);
            this.srefprocurador.Name = "srefprocurador";
            this.srefprocurador.Size = new System.Drawing.Size(170, 46);
            this.srefprocurador.SoloLectura = false;
            this.srefprocurador.TabIndex = 24;
            this.srefprocurador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.srefprocurador.Valor = "";
            // 
            // tiempo
            // 
            this.tiempo.AutoHideBorder = false;
            this.tiempo.BackColor = System.Drawing.SystemColors.Window;
            this.tiempo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.tiempo.ColumnasQueOcupa = 2;
            this.tiempo.Etiqueta = "Tiempo";
            this.tiempo.FilasQueOcupa = 0;
            this.tiempo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tiempo.Location = new System.Drawing.Point(551, 211);
            this.tiempo.MaskTime = "00:00:00";
            this.tiempo.MaxLength = 50;
            this.tiempo.MinimumSize = new System.Drawing.Size(0, 45);
            this.tiempo.Name = "tiempo";
            this.tiempo.Size = new System.Drawing.Size(170, 46);
            this.tiempo.SoloLectura = true;
            this.tiempo.TabIndex = 25;
            this.tiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.tiempo.Valor = 0;
            // 
            // CuantiaTotalReconocida
            // 
            this.CuantiaTotalReconocida.AutoHideBorder = false;
            this.CuantiaTotalReconocida.BackColor = System.Drawing.SystemColors.Window;
            this.CuantiaTotalReconocida.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.CuantiaTotalReconocida.ColumnasQueOcupa = 2;
            this.CuantiaTotalReconocida.Decimales = 2;
            this.CuantiaTotalReconocida.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CuantiaTotalReconocida.Etiqueta = "Cuantía Total Rec.";
            this.CuantiaTotalReconocida.FilasQueOcupa = 0;
            this.CuantiaTotalReconocida.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CuantiaTotalReconocida.Location = new System.Drawing.Point(0, 0);
            this.CuantiaTotalReconocida.MaxLength = 0;
            this.CuantiaTotalReconocida.MinimumSize = new System.Drawing.Size(0, 45);
            this.CuantiaTotalReconocida.MNToolTip = this.toolTip1;
            this.CuantiaTotalReconocida.MNToolTipText = "Cuantía Total Reconocida";
            this.CuantiaTotalReconocida.MostrarToolTipConControlDeshabilitado = true;
            this.CuantiaTotalReconocida.Name = "CuantiaTotalReconocida";
            this.CuantiaTotalReconocida.Size = new System.Drawing.Size(170, 46);
            this.CuantiaTotalReconocida.SoloLectura = true;
            this.CuantiaTotalReconocida.TabIndex = 14;
            this.CuantiaTotalReconocida.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.toolTip1.SetToolTip(this.CuantiaTotalReconocida, "Cuantía Total Reconocida");
            this.CuantiaTotalReconocida.Valor = null;
            // 
            // precio
            // 
            this.precio.AutoHideBorder = false;
            this.precio.BackColor = System.Drawing.SystemColors.Window;
            this.precio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.precio.ColumnasQueOcupa = 2;
            this.precio.Decimales = 2;
            this.precio.Etiqueta = "Precio";
            this.precio.FilasQueOcupa = 0;
            this.precio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.precio.Location = new System.Drawing.Point(199, 263);
            this.precio.MaxLength = 0;
            this.precio.MinimumSize = new System.Drawing.Size(0, 45);
            this.precio.MNToolTip = this.toolTip1;
            this.precio.MNToolTipText = "Precio";
            this.precio.Name = "precio";
            this.precio.Size = new System.Drawing.Size(170, 46);
            this.precio.SoloLectura = false;
            this.precio.TabIndex = 26;
            this.precio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.toolTip1.SetToolTip(this.precio, "Precio");
            this.precio.Valor = null;
            // 
            // pnlDatosGeneralesExp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlFilasDatos);
            this.Controls.Add(this.pnlCabecera);
            this.Name = "pnlDatosGeneralesExp";
            this.Size = new System.Drawing.Size(747, 429);
            this.pnlCabecera.ResumeLayout(false);
            this.pnlCabecera.PerformLayout();
            this.pnlFilasDatos.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlinterescosta.ResumeLayout(false);
            this.pnlCuantiaTotal.ResumeLayout(false);
            this.pnlCuantiaTotalReconocida.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCabecera;
        private System.Windows.Forms.Label lblExpediente;
        private MNCampo expediente;
        private MNCampo iyear;
        private MNCampo dfechaalta;
        private MNCampo codsubusu;
        private MNCampo itipoexp;
        private MNCampo itipoasunto;
        private MNCampo codproce;
        private MNCampo srefabogado;
        private MNCampo srefcliente;
        private MNCampo refhisto;
        private MNCampo fcuantia;
        private MNCampo intereses;
        private MNCampo costas;
        private MNCampo cuantiaTotal;
        private MNCampo estado;
        private MNCampo etapa;
        private MNCampo dfechacierre;
        private MNCampo backcolor;
        private MNCampo idcentros;
        private MNCampo dfechainiprevista;
        private MNCampo dfechafinprevista;
        private MNCampo expporprogreso;
        private System.Windows.Forms.Panel pnlDescripcion;
        private MNCampo descripcion;
        private System.Windows.Forms.Panel pnlCuantiaTotal;
        public MNCampo bindeterminada;
        private System.Windows.Forms.CheckBox publicar;
        public System.Windows.Forms.FlowLayoutPanel pnlFilasDatos;
        private System.Windows.Forms.Panel pnlinterescosta;
        private MNCampo srefprocurador;
        private MNCampo tiempo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel pnlCuantiaTotalReconocida;
        private MNCampo CuantiaTotalReconocida;
        private System.Windows.Forms.ToolTip toolTip1;
        private MNCampo precio;
    }
}
