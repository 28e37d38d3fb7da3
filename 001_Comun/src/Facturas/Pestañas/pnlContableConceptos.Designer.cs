using static Modelo.Configuracion.Visualizacion;

namespace Comun.Facturas.Pestañas
{
    partial class pnlContableConceptos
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
            this.pnlVentana = new System.Windows.Forms.Panel();
            this.pnlIrpf = new System.Windows.Forms.Panel();
            this.btnMasOpcionesIRPF = new btnMasOpciones();
            this.pnlMasOpcionesIRPF = new System.Windows.Forms.Panel();
            this.pnlModelosIRPF = new System.Windows.Forms.Panel();
            this.lblModelosIRPF = new System.Windows.Forms.Label();
            this.pnlOpcionesIRPF = new System.Windows.Forms.Panel();
            this.pnlTipoOpeIrpf = new System.Windows.Forms.Panel();
            this.cbTipoOpeIRPF = new Controles.MNCampo();
            this.pnlTitIrpf = new System.Windows.Forms.Panel();
            this.lblIrpf = new Controles.LabelMN();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.pnlIva = new System.Windows.Forms.Panel();
            this.btnMasOpcionesIva = new btnMasOpciones();
            this.pnlMasOpcionesIva = new System.Windows.Forms.Panel();
            this.pnlModelosIVA = new System.Windows.Forms.Panel();
            this.lblModelosIva = new System.Windows.Forms.Label();
            this.pnlOpcionesIva = new System.Windows.Forms.Panel();
            this.pnlRecargo = new System.Windows.Forms.Panel();
            this.chkRecargoEquivalencia = new System.Windows.Forms.CheckBox();
            this.pnlExencion = new System.Windows.Forms.Panel();
            this.cbMotivoExencion = new Controles.MNCampo();
            this.cbExencion = new Controles.MNCampo();
            this.pnlTipoOpeIva = new System.Windows.Forms.Panel();
            this.cbTipoOpeIva = new Controles.MNCampo();
            this.cbDetalleOpIva = new Controles.MNCampo();
            this.pnlTitIva = new System.Windows.Forms.Panel();
            this.lblIva = new Controles.LabelMN();
            this.pnlVentana.SuspendLayout();
            this.pnlIrpf.SuspendLayout();
            this.pnlMasOpcionesIRPF.SuspendLayout();
            this.pnlModelosIRPF.SuspendLayout();
            this.pnlOpcionesIRPF.SuspendLayout();
            this.pnlTipoOpeIrpf.SuspendLayout();
            this.pnlTitIrpf.SuspendLayout();
            this.pnlIva.SuspendLayout();
            this.pnlMasOpcionesIva.SuspendLayout();
            this.pnlModelosIVA.SuspendLayout();
            this.pnlOpcionesIva.SuspendLayout();
            this.pnlRecargo.SuspendLayout();
            this.pnlExencion.SuspendLayout();
            this.pnlTipoOpeIva.SuspendLayout();
            this.pnlTitIva.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlVentana
            // 
            this.pnlVentana.AutoScroll = true;
            this.pnlVentana.BackColor = System.Drawing.SystemColors.Window;
            this.pnlVentana.Controls.Add(this.pnlIrpf);
            this.pnlVentana.Controls.Add(this.pnlSeparador);
            this.pnlVentana.Controls.Add(this.pnlIva);
            this.pnlVentana.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVentana.Location = new System.Drawing.Point(0, 0);
            this.pnlVentana.Name = "pnlVentana";
            this.pnlVentana.Size = new System.Drawing.Size(693, 350);
            this.pnlVentana.TabIndex = 1;
            // 
            // pnlIrpf
            // 
            this.pnlIrpf.Controls.Add(this.btnMasOpcionesIRPF);
            this.pnlIrpf.Controls.Add(this.pnlMasOpcionesIRPF);
            this.pnlIrpf.Controls.Add(this.pnlOpcionesIRPF);
            this.pnlIrpf.Controls.Add(this.pnlTitIrpf);
            this.pnlIrpf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIrpf.Location = new System.Drawing.Point(446, 0);
            this.pnlIrpf.Name = "pnlIrpf";
            this.pnlIrpf.Size = new System.Drawing.Size(247, 350);
            this.pnlIrpf.TabIndex = 6;
            // 
            // btnMasOpcionesIRPF
            // 
            this.btnMasOpcionesIRPF.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMasOpcionesIRPF.Location = new System.Drawing.Point(0, 229);
            this.btnMasOpcionesIRPF.Name = "btnMasOpcionesIRPF";
            this.btnMasOpcionesIRPF.Size = new System.Drawing.Size(247, 30);
            this.btnMasOpcionesIRPF.TabIndex = 4;
            this.btnMasOpcionesIRPF.Target = this.pnlMasOpcionesIRPF;
            // 
            // pnlMasOpcionesIRPF
            // 
            this.pnlMasOpcionesIRPF.BackColor = System.Drawing.SystemColors.Window;
            this.pnlMasOpcionesIRPF.Controls.Add(this.pnlModelosIRPF);
            this.pnlMasOpcionesIRPF.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasOpcionesIRPF.Location = new System.Drawing.Point(0, 89);
            this.pnlMasOpcionesIRPF.Name = "pnlMasOpcionesIRPF";
            this.pnlMasOpcionesIRPF.Size = new System.Drawing.Size(247, 140);
            this.pnlMasOpcionesIRPF.TabIndex = 3;
            this.pnlMasOpcionesIRPF.Visible = false;
            // 
            // pnlModelosIRPF
            // 
            this.pnlModelosIRPF.Controls.Add(this.lblModelosIRPF);
            this.pnlModelosIRPF.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlModelosIRPF.Location = new System.Drawing.Point(0, 0);
            this.pnlModelosIRPF.Name = "pnlModelosIRPF";
            this.pnlModelosIRPF.Size = new System.Drawing.Size(247, 50);
            this.pnlModelosIRPF.TabIndex = 1;
            // 
            // lblModelosIRPF
            // 
            this.lblModelosIRPF.AutoSize = true;
            this.lblModelosIRPF.Font = new System.Drawing.Font("Roboto", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblModelosIRPF.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblModelosIRPF.Location = new System.Drawing.Point(4, 4);
            this.lblModelosIRPF.Name = "lblModelosIRPF";
            this.lblModelosIRPF.Size = new System.Drawing.Size(173, 15);
            this.lblModelosIRPF.TabIndex = 0;
            this.lblModelosIRPF.Text = "Aplicar a los siguientes modelos:";
            // 
            // pnlOpcionesIRPF
            // 
            this.pnlOpcionesIRPF.Controls.Add(this.pnlTipoOpeIrpf);
            this.pnlOpcionesIRPF.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpcionesIRPF.Location = new System.Drawing.Point(0, 32);
            this.pnlOpcionesIRPF.Name = "pnlOpcionesIRPF";
            this.pnlOpcionesIRPF.Size = new System.Drawing.Size(247, 57);
            this.pnlOpcionesIRPF.TabIndex = 16;
            // 
            // pnlTipoOpeIrpf
            // 
            this.pnlTipoOpeIrpf.Controls.Add(this.cbTipoOpeIRPF);
            this.pnlTipoOpeIrpf.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipoOpeIrpf.Location = new System.Drawing.Point(0, 0);
            this.pnlTipoOpeIrpf.Name = "pnlTipoOpeIrpf";
            this.pnlTipoOpeIrpf.Size = new System.Drawing.Size(247, 57);
            this.pnlTipoOpeIrpf.TabIndex = 2;
            // 
            // cbTipoOpeIRPF
            // 
            this.cbTipoOpeIRPF.AutoHideBorder = false;
            this.cbTipoOpeIRPF.BackColor = System.Drawing.SystemColors.Window;
            this.cbTipoOpeIRPF.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbTipoOpeIRPF.ColumnasQueOcupa = 0;
            this.cbTipoOpeIRPF.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbTipoOpeIRPF.Etiqueta = "Tipo de Operación";
            this.cbTipoOpeIRPF.FilasQueOcupa = 0;
            this.cbTipoOpeIRPF.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbTipoOpeIRPF.Location = new System.Drawing.Point(0, 0);
            this.cbTipoOpeIRPF.Margin = new System.Windows.Forms.Padding(0);
            this.cbTipoOpeIRPF.MaxLength = 0;
            this.cbTipoOpeIRPF.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbTipoOpeIRPF.Name = "cbTipoOpeIRPF";
            this.cbTipoOpeIRPF.Size = new System.Drawing.Size(221, 57);
            this.cbTipoOpeIRPF.SoloLectura = false;
            this.cbTipoOpeIRPF.TabIndex = 15;
            this.cbTipoOpeIRPF.Tipo = TipoCampo.Combo;
            this.cbTipoOpeIRPF.Valor = "";
            // 
            // pnlTitIrpf
            // 
            this.pnlTitIrpf.Controls.Add(this.lblIrpf);
            this.pnlTitIrpf.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitIrpf.Location = new System.Drawing.Point(0, 0);
            this.pnlTitIrpf.Name = "pnlTitIrpf";
            this.pnlTitIrpf.Size = new System.Drawing.Size(247, 32);
            this.pnlTitIrpf.TabIndex = 1;
            // 
            // lblIrpf
            // 
            this.lblIrpf.AutoSize = true;
            this.lblIrpf.campoTipoFicherocli = null;
            this.lblIrpf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIrpf.LlaveEtiexcel = null;
            this.lblIrpf.LlaveIni = null;
            this.lblIrpf.Location = new System.Drawing.Point(10, 10);
            this.lblIrpf.Name = "lblIrpf";
            this.lblIrpf.SeccionIni = null;
            this.lblIrpf.Size = new System.Drawing.Size(35, 13);
            this.lblIrpf.TabIndex = 0;
            this.lblIrpf.TablaEtiexcel = null;
            this.lblIrpf.Text = "IRPF";
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSeparador.Location = new System.Drawing.Point(436, 0);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(10, 350);
            this.pnlSeparador.TabIndex = 0;
            // 
            // pnlIva
            // 
            this.pnlIva.Controls.Add(this.btnMasOpcionesIva);
            this.pnlIva.Controls.Add(this.pnlMasOpcionesIva);
            this.pnlIva.Controls.Add(this.pnlOpcionesIva);
            this.pnlIva.Controls.Add(this.pnlTitIva);
            this.pnlIva.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlIva.Location = new System.Drawing.Point(0, 0);
            this.pnlIva.Name = "pnlIva";
            this.pnlIva.Size = new System.Drawing.Size(436, 350);
            this.pnlIva.TabIndex = 5;
            // 
            // btnMasOpcionesIva
            // 
            this.btnMasOpcionesIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnMasOpcionesIva.Location = new System.Drawing.Point(0, 314);
            this.btnMasOpcionesIva.Name = "btnMasOpcionesIva";
            this.btnMasOpcionesIva.Size = new System.Drawing.Size(436, 30);
            this.btnMasOpcionesIva.TabIndex = 3;
            this.btnMasOpcionesIva.Target = this.pnlMasOpcionesIva;
            // 
            // pnlMasOpcionesIva
            // 
            this.pnlMasOpcionesIva.BackColor = System.Drawing.SystemColors.Window;
            this.pnlMasOpcionesIva.Controls.Add(this.pnlModelosIVA);
            this.pnlMasOpcionesIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasOpcionesIva.Location = new System.Drawing.Point(0, 174);
            this.pnlMasOpcionesIva.Name = "pnlMasOpcionesIva";
            this.pnlMasOpcionesIva.Size = new System.Drawing.Size(436, 140);
            this.pnlMasOpcionesIva.TabIndex = 2;
            this.pnlMasOpcionesIva.Visible = false;
            // 
            // pnlModelosIVA
            // 
            this.pnlModelosIVA.Controls.Add(this.lblModelosIva);
            this.pnlModelosIVA.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlModelosIVA.Location = new System.Drawing.Point(0, 0);
            this.pnlModelosIVA.Name = "pnlModelosIVA";
            this.pnlModelosIVA.Size = new System.Drawing.Size(436, 50);
            this.pnlModelosIVA.TabIndex = 0;
            // 
            // lblModelosIva
            // 
            this.lblModelosIva.AutoSize = true;
            this.lblModelosIva.Font = new System.Drawing.Font("Roboto", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblModelosIva.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblModelosIva.Location = new System.Drawing.Point(4, 4);
            this.lblModelosIva.Name = "lblModelosIva";
            this.lblModelosIva.Size = new System.Drawing.Size(173, 15);
            this.lblModelosIva.TabIndex = 0;
            this.lblModelosIva.Text = "Aplicar a los siguientes modelos:";
            // 
            // pnlOpcionesIva
            // 
            this.pnlOpcionesIva.AutoSize = true;
            this.pnlOpcionesIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpcionesIva.Controls.Add(this.pnlRecargo);
            this.pnlOpcionesIva.Controls.Add(this.pnlExencion);
            this.pnlOpcionesIva.Controls.Add(this.pnlTipoOpeIva);
            this.pnlOpcionesIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpcionesIva.Location = new System.Drawing.Point(0, 32);
            this.pnlOpcionesIva.Name = "pnlOpcionesIva";
            this.pnlOpcionesIva.Size = new System.Drawing.Size(436, 142);
            this.pnlOpcionesIva.TabIndex = 0;
            // 
            // pnlRecargo
            // 
            this.pnlRecargo.Controls.Add(this.chkRecargoEquivalencia);
            this.pnlRecargo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecargo.Location = new System.Drawing.Point(0, 114);
            this.pnlRecargo.Name = "pnlRecargo";
            this.pnlRecargo.Size = new System.Drawing.Size(436, 28);
            this.pnlRecargo.TabIndex = 3;
            this.pnlRecargo.Visible = false;
            // 
            // chkRecargoEquivalencia
            // 
            this.chkRecargoEquivalencia.AutoSize = true;
            this.chkRecargoEquivalencia.Font = new System.Drawing.Font("Roboto", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkRecargoEquivalencia.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.chkRecargoEquivalencia.Location = new System.Drawing.Point(6, 6);
            this.chkRecargoEquivalencia.Name = "chkRecargoEquivalencia";
            this.chkRecargoEquivalencia.Size = new System.Drawing.Size(171, 19);
            this.chkRecargoEquivalencia.TabIndex = 2;
            this.chkRecargoEquivalencia.Text = "Aplicar Recargo Equivalencia";
            this.chkRecargoEquivalencia.UseVisualStyleBackColor = true;
            // 
            // pnlExencion
            // 
            this.pnlExencion.Controls.Add(this.cbMotivoExencion);
            this.pnlExencion.Controls.Add(this.cbExencion);
            this.pnlExencion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExencion.Location = new System.Drawing.Point(0, 57);
            this.pnlExencion.Name = "pnlExencion";
            this.pnlExencion.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.pnlExencion.Size = new System.Drawing.Size(436, 57);
            this.pnlExencion.TabIndex = 4;
            // 
            // cbMotivoExencion
            // 
            this.cbMotivoExencion.AutoHideBorder = false;
            this.cbMotivoExencion.BackColor = System.Drawing.SystemColors.Window;
            this.cbMotivoExencion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbMotivoExencion.ColumnasQueOcupa = 0;
            this.cbMotivoExencion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMotivoExencion.Etiqueta = "Motivo Exención/No Exención";
            this.cbMotivoExencion.FilasQueOcupa = 0;
            this.cbMotivoExencion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbMotivoExencion.Location = new System.Drawing.Point(253, 0);
            this.cbMotivoExencion.MaxLength = 0;
            this.cbMotivoExencion.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbMotivoExencion.Name = "cbMotivoExencion";
            this.cbMotivoExencion.Size = new System.Drawing.Size(179, 57);
            this.cbMotivoExencion.SoloLectura = false;
            this.cbMotivoExencion.TabIndex = 1;
            this.cbMotivoExencion.Tipo = TipoCampo.Combo;
            this.cbMotivoExencion.Valor = "";
            // 
            // cbExencion
            // 
            this.cbExencion.AutoHideBorder = false;
            this.cbExencion.BackColor = System.Drawing.SystemColors.Window;
            this.cbExencion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbExencion.ColumnasQueOcupa = 0;
            this.cbExencion.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbExencion.Etiqueta = "Exenta/No Exenta";
            this.cbExencion.FilasQueOcupa = 0;
            this.cbExencion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbExencion.Location = new System.Drawing.Point(0, 0);
            this.cbExencion.MaxLength = 0;
            this.cbExencion.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbExencion.Name = "cbExencion";
            this.cbExencion.Size = new System.Drawing.Size(253, 57);
            this.cbExencion.SoloLectura = false;
            this.cbExencion.TabIndex = 0;
            this.cbExencion.Tipo = TipoCampo.Combo;
            this.cbExencion.Valor = "";
            // 
            // pnlTipoOpeIva
            // 
            this.pnlTipoOpeIva.Controls.Add(this.cbTipoOpeIva);
            this.pnlTipoOpeIva.Controls.Add(this.cbDetalleOpIva);
            this.pnlTipoOpeIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipoOpeIva.Location = new System.Drawing.Point(0, 0);
            this.pnlTipoOpeIva.Name = "pnlTipoOpeIva";
            this.pnlTipoOpeIva.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.pnlTipoOpeIva.Size = new System.Drawing.Size(436, 57);
            this.pnlTipoOpeIva.TabIndex = 1;
            // 
            // cbTipoOpeIva
            // 
            this.cbTipoOpeIva.AutoHideBorder = false;
            this.cbTipoOpeIva.BackColor = System.Drawing.SystemColors.Window;
            this.cbTipoOpeIva.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbTipoOpeIva.ColumnasQueOcupa = 0;
            this.cbTipoOpeIva.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTipoOpeIva.Etiqueta = "Tipo de Operación";
            this.cbTipoOpeIva.FilasQueOcupa = 0;
            this.cbTipoOpeIva.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbTipoOpeIva.Location = new System.Drawing.Point(0, 0);
            this.cbTipoOpeIva.Margin = new System.Windows.Forms.Padding(0);
            this.cbTipoOpeIva.MaxLength = 0;
            this.cbTipoOpeIva.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbTipoOpeIva.Name = "cbTipoOpeIva";
            this.cbTipoOpeIva.Size = new System.Drawing.Size(253, 57);
            this.cbTipoOpeIva.SoloLectura = false;
            this.cbTipoOpeIva.TabIndex = 14;
            this.cbTipoOpeIva.Tipo = TipoCampo.Combo;
            this.cbTipoOpeIva.Valor = "";
            // 
            // cbDetalleOpIva
            // 
            this.cbDetalleOpIva.AutoHideBorder = false;
            this.cbDetalleOpIva.BackColor = System.Drawing.SystemColors.Window;
            this.cbDetalleOpIva.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbDetalleOpIva.ColumnasQueOcupa = 0;
            this.cbDetalleOpIva.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbDetalleOpIva.Etiqueta = "Detalle de Operación";
            this.cbDetalleOpIva.FilasQueOcupa = 0;
            this.cbDetalleOpIva.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbDetalleOpIva.Location = new System.Drawing.Point(253, 0);
            this.cbDetalleOpIva.Margin = new System.Windows.Forms.Padding(0);
            this.cbDetalleOpIva.MaxLength = 0;
            this.cbDetalleOpIva.MinimumSize = new System.Drawing.Size(0, 43);
            this.cbDetalleOpIva.Name = "cbDetalleOpIva";
            this.cbDetalleOpIva.Size = new System.Drawing.Size(179, 57);
            this.cbDetalleOpIva.SoloLectura = false;
            this.cbDetalleOpIva.TabIndex = 15;
            this.cbDetalleOpIva.Tipo = TipoCampo.Combo;
            this.cbDetalleOpIva.Valor = "";
            // 
            // pnlTitIva
            // 
            this.pnlTitIva.Controls.Add(this.lblIva);
            this.pnlTitIva.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitIva.Location = new System.Drawing.Point(0, 0);
            this.pnlTitIva.Name = "pnlTitIva";
            this.pnlTitIva.Size = new System.Drawing.Size(436, 32);
            this.pnlTitIva.TabIndex = 0;
            // 
            // lblIva
            // 
            this.lblIva.AutoSize = true;
            this.lblIva.campoTipoFicherocli = null;
            this.lblIva.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIva.LlaveEtiexcel = null;
            this.lblIva.LlaveIni = null;
            this.lblIva.Location = new System.Drawing.Point(10, 10);
            this.lblIva.Name = "lblIva";
            this.lblIva.SeccionIni = null;
            this.lblIva.Size = new System.Drawing.Size(27, 13);
            this.lblIva.TabIndex = 0;
            this.lblIva.TablaEtiexcel = null;
            this.lblIva.Text = "IVA";
            // 
            // pnlContableConceptos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlVentana);
            this.Name = "pnlContableConceptos";
            this.Size = new System.Drawing.Size(693, 350);
            this.pnlVentana.ResumeLayout(false);
            this.pnlIrpf.ResumeLayout(false);
            this.pnlMasOpcionesIRPF.ResumeLayout(false);
            this.pnlModelosIRPF.ResumeLayout(false);
            this.pnlModelosIRPF.PerformLayout();
            this.pnlOpcionesIRPF.ResumeLayout(false);
            this.pnlTipoOpeIrpf.ResumeLayout(false);
            this.pnlTitIrpf.ResumeLayout(false);
            this.pnlTitIrpf.PerformLayout();
            this.pnlIva.ResumeLayout(false);
            this.pnlIva.PerformLayout();
            this.pnlMasOpcionesIva.ResumeLayout(false);
            this.pnlModelosIVA.ResumeLayout(false);
            this.pnlModelosIVA.PerformLayout();
            this.pnlOpcionesIva.ResumeLayout(false);
            this.pnlRecargo.ResumeLayout(false);
            this.pnlRecargo.PerformLayout();
            this.pnlExencion.ResumeLayout(false);
            this.pnlTipoOpeIva.ResumeLayout(false);
            this.pnlTitIva.ResumeLayout(false);
            this.pnlTitIva.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlVentana;
        private System.Windows.Forms.Panel pnlIva;
        private System.Windows.Forms.Panel pnlIrpf;
        private System.Windows.Forms.Panel pnlTitIva;
        private Controles.LabelMN lblIva;
        private System.Windows.Forms.Panel pnlTitIrpf;
        private Controles.LabelMN lblIrpf;
        private System.Windows.Forms.Panel pnlTipoOpeIva;
        private System.Windows.Forms.Panel pnlTipoOpeIrpf;
        private Controles.MNCampo cbDetalleOpIva;
        private Controles.MNCampo cbTipoOpeIva;
        private System.Windows.Forms.Panel pnlMasOpcionesIva;
        private System.Windows.Forms.Panel pnlMasOpcionesIRPF;
        private btnMasOpciones btnMasOpcionesIva;
        private btnMasOpciones btnMasOpcionesIRPF;
        private Controles.MNCampo cbTipoOpeIRPF;
        private System.Windows.Forms.Panel pnlOpcionesIva;
        private System.Windows.Forms.Panel pnlOpcionesIRPF;
        private System.Windows.Forms.CheckBox chkRecargoEquivalencia;
        private System.Windows.Forms.Panel pnlSeparador;
        private System.Windows.Forms.Panel pnlModelosIVA;
        private System.Windows.Forms.Label lblModelosIva;
        private System.Windows.Forms.Panel pnlModelosIRPF;
        private System.Windows.Forms.Label lblModelosIRPF;
        private System.Windows.Forms.Panel pnlRecargo;
        private System.Windows.Forms.Panel pnlExencion;
        private Controles.MNCampo cbExencion;
        private Controles.MNCampo cbMotivoExencion;
    }
}
