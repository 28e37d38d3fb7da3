namespace Comun.Facturas.Paneles
{
    partial class pnlConfigFacturacion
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.lblFacDomiciliaciones = new System.Windows.Forms.Label();
            this.chkFacMostrarPedido = new System.Windows.Forms.CheckBox();
            this.chkFacMostrarAlbaran = new System.Windows.Forms.CheckBox();
            this.chkFacMostrarPresupuesto = new System.Windows.Forms.CheckBox();
            this.chkFactRecibida = new System.Windows.Forms.CheckBox();
            this.pnlFacDomiciliacion = new System.Windows.Forms.Panel();
            this.pnlFacRecibos = new System.Windows.Forms.Panel();
            this.chkFacRecibos = new System.Windows.Forms.CheckBox();
            this.lblFacRecibos = new System.Windows.Forms.Label();
            this.pnlFacDomiciliaciones = new System.Windows.Forms.Panel();
            this.chkFacDomiciliaciones = new System.Windows.Forms.CheckBox();
            this.separador2 = new System.Windows.Forms.Panel();
            this.pnlFacRecibida = new System.Windows.Forms.Panel();
            this.pnlRecibidaPedidos = new System.Windows.Forms.Panel();
            this.pnlRecibidaAlbaranes = new System.Windows.Forms.Panel();
            this.pnlRecibidaPresupuestos = new System.Windows.Forms.Panel();
            this.pnlHeaderRecibida = new System.Windows.Forms.Panel();
            this.separador1 = new System.Windows.Forms.Panel();
            this.pnlNumMandato = new System.Windows.Forms.Panel();
            this.txtNumMandato2 = new System.Windows.Forms.TextBox();
            this.rbNumMandatoManual = new System.Windows.Forms.RadioButton();
            this.rbNumMandatoCif = new System.Windows.Forms.RadioButton();
            this.rbNumMandatoContador = new System.Windows.Forms.RadioButton();
            this.lblCubrirNumMandato = new System.Windows.Forms.Label();
            this.separador3 = new System.Windows.Forms.Panel();
            this.pnlFacDescripCobro = new System.Windows.Forms.Panel();
            this.lblSupFacDescripCobro = new System.Windows.Forms.Label();
            this.separador10 = new System.Windows.Forms.Panel();
            this.chkFacDescripCobro = new System.Windows.Forms.CheckBox();
            this.pnlFacCuentasIVA = new System.Windows.Forms.Panel();
            this.separador9 = new System.Windows.Forms.Panel();
            this.chkFacCuentasIVA = new System.Windows.Forms.CheckBox();
            this.pnlFacClasificacioIVA = new System.Windows.Forms.Panel();
            this.separador8 = new System.Windows.Forms.Panel();
            this.chkFacIVA = new System.Windows.Forms.CheckBox();
            this.pnlFacRecargo = new System.Windows.Forms.Panel();
            this.separador7 = new System.Windows.Forms.Panel();
            this.chkFacRecargo = new System.Windows.Forms.CheckBox();
            this.pnlFacIGIC = new System.Windows.Forms.Panel();
            this.separador6 = new System.Windows.Forms.Panel();
            this.chkFacIGIC = new System.Windows.Forms.CheckBox();
            this.pnlFacIRPF = new System.Windows.Forms.Panel();
            this.separador5 = new System.Windows.Forms.Panel();
            this.chkFacIRPF = new System.Windows.Forms.CheckBox();
            this.pnlFacImpagados = new System.Windows.Forms.Panel();
            this.label57 = new System.Windows.Forms.Label();
            this.separador4 = new System.Windows.Forms.Panel();
            this.chkFacImpagados = new System.Windows.Forms.CheckBox();
            this.pnlSeparador11 = new System.Windows.Forms.Panel();
            this.separador11 = new System.Windows.Forms.Panel();
            this.pnlDocPresupuestoCli = new System.Windows.Forms.Panel();
            this.lblPresupuestoCli = new System.Windows.Forms.Label();
            this.btnPlantillaPresupuesto = new System.Windows.Forms.Button();
            this.txtPlantillaPresupuestoCli = new System.Windows.Forms.TextBox();
            this.pnlDocPedidoCli = new System.Windows.Forms.Panel();
            this.lblPedidoCli = new System.Windows.Forms.Label();
            this.btnPlantillaPedido = new System.Windows.Forms.Button();
            this.txtPlantillaPedidoCli = new System.Windows.Forms.TextBox();
            this.pnlDocAlbCli = new System.Windows.Forms.Panel();
            this.lblAlbaranCli = new System.Windows.Forms.Label();
            this.btnPlantillaAlbaran = new System.Windows.Forms.Button();
            this.txtPlantillaAlbaranCli = new System.Windows.Forms.TextBox();
            this.pnlDocProfCli = new System.Windows.Forms.Panel();
            this.lblProformaCli = new System.Windows.Forms.Label();
            this.btnPlantillaProforma = new System.Windows.Forms.Button();
            this.txtPlantillaProformaCli = new System.Windows.Forms.TextBox();
            this.pnlDocFacCli = new System.Windows.Forms.Panel();
            this.lblFacturaCli = new System.Windows.Forms.Label();
            this.btnPlantillaFactura = new System.Windows.Forms.Button();
            this.txtPlantillaFacturaCli = new System.Windows.Forms.TextBox();
            this.pnlEmitidaCli = new System.Windows.Forms.Panel();
            this.lblEmitidaCli = new System.Windows.Forms.Label();
            this.pnlDocProfExp = new System.Windows.Forms.Panel();
            this.lblProformaExp = new System.Windows.Forms.Label();
            this.btnPlantillaProfExp = new System.Windows.Forms.Button();
            this.txtPlantillaProformaExp = new System.Windows.Forms.TextBox();
            this.pnlDocFacExp = new System.Windows.Forms.Panel();
            this.lblFacturaExp = new System.Windows.Forms.Label();
            this.btnPlantillaFacExp = new System.Windows.Forms.Button();
            this.txtPlantillaFacturaExp = new System.Windows.Forms.TextBox();
            this.pnlEmitidaExp = new System.Windows.Forms.Panel();
            this.lblEmitidaExp = new System.Windows.Forms.Label();
            this.pnlFacPlant1 = new System.Windows.Forms.Panel();
            this.lblEmitidaPlant = new System.Windows.Forms.Label();
            this.pnlAreaGasto = new System.Windows.Forms.Panel();
            this.chkAreaGastos = new System.Windows.Forms.CheckBox();
            this.pnlSaldoPrevias = new System.Windows.Forms.Panel();
            this.chkSaldoPreviaRealizada = new System.Windows.Forms.CheckBox();
            this.pnlTipoAbono = new System.Windows.Forms.Panel();
            this.separador13 = new System.Windows.Forms.Panel();
            this.txtTipoRectificacion = new Controles.MNCampo();
            this.txtTipoFactura = new Controles.MNCampo();
            this.lblTipoAbono = new System.Windows.Forms.Label();
            this.PnlMostrarArea = new System.Windows.Forms.Panel();
            this.chkMostrarArea = new System.Windows.Forms.CheckBox();
            this.pnlMostrarRefServSupGast = new System.Windows.Forms.Panel();
            this.chkMostrarRefServSupGast = new System.Windows.Forms.CheckBox();
            this.pnlFactRefRecibo = new System.Windows.Forms.Panel();
            this.chkFacRefRecibo = new System.Windows.Forms.CheckBox();
            this.pnlFactImprimirPDF = new System.Windows.Forms.Panel();
            this.separador12 = new System.Windows.Forms.Panel();
            this.chkFactImprimirPDF = new System.Windows.Forms.CheckBox();
            this.pnlDocParteCli = new System.Windows.Forms.Panel();
            this.label66 = new System.Windows.Forms.Label();
            this.btnPlantillaParte = new System.Windows.Forms.Button();
            this.txtPlantillaParteCli = new System.Windows.Forms.TextBox();
            this.pnlFacPlantillas = new System.Windows.Forms.Panel();
            this.pnlFacPlantExp = new System.Windows.Forms.Panel();
            this.pnlFacPlantCli = new System.Windows.Forms.Panel();
            this.pnlSeparadorV = new System.Windows.Forms.Panel();
            this.pnlContenido = new System.Windows.Forms.Panel();
            this.chkRecEq = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFacDomiciliacion.SuspendLayout();
            this.pnlFacRecibos.SuspendLayout();
            this.pnlFacDomiciliaciones.SuspendLayout();
            this.pnlFacRecibida.SuspendLayout();
            this.pnlRecibidaPedidos.SuspendLayout();
            this.pnlRecibidaAlbaranes.SuspendLayout();
            this.pnlRecibidaPresupuestos.SuspendLayout();
            this.pnlHeaderRecibida.SuspendLayout();
            this.pnlNumMandato.SuspendLayout();
            this.pnlFacDescripCobro.SuspendLayout();
            this.pnlFacCuentasIVA.SuspendLayout();
            this.pnlFacClasificacioIVA.SuspendLayout();
            this.pnlFacRecargo.SuspendLayout();
            this.pnlFacIGIC.SuspendLayout();
            this.pnlFacIRPF.SuspendLayout();
            this.pnlFacImpagados.SuspendLayout();
            this.pnlSeparador11.SuspendLayout();
            this.pnlDocPresupuestoCli.SuspendLayout();
            this.pnlDocPedidoCli.SuspendLayout();
            this.pnlDocAlbCli.SuspendLayout();
            this.pnlDocProfCli.SuspendLayout();
            this.pnlDocFacCli.SuspendLayout();
            this.pnlEmitidaCli.SuspendLayout();
            this.pnlDocProfExp.SuspendLayout();
            this.pnlDocFacExp.SuspendLayout();
            this.pnlEmitidaExp.SuspendLayout();
            this.pnlFacPlant1.SuspendLayout();
            this.pnlAreaGasto.SuspendLayout();
            this.pnlSaldoPrevias.SuspendLayout();
            this.pnlTipoAbono.SuspendLayout();
            this.PnlMostrarArea.SuspendLayout();
            this.pnlMostrarRefServSupGast.SuspendLayout();
            this.pnlFactRefRecibo.SuspendLayout();
            this.pnlFactImprimirPDF.SuspendLayout();
            this.pnlDocParteCli.SuspendLayout();
            this.pnlFacPlantillas.SuspendLayout();
            this.pnlFacPlantExp.SuspendLayout();
            this.pnlFacPlantCli.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFacDomiciliaciones
            // 
            this.lblFacDomiciliaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFacDomiciliaciones.BackColor = System.Drawing.Color.White;
            this.lblFacDomiciliaciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFacDomiciliaciones.Location = new System.Drawing.Point(35, 25);
            this.lblFacDomiciliaciones.Name = "lblFacDomiciliaciones";
            this.lblFacDomiciliaciones.Size = new System.Drawing.Size(444, 42);
            this.lblFacDomiciliaciones.TabIndex = 38;
            this.lblFacDomiciliaciones.Text = "(Esta opción muestra en el menú de Facturación el menú de Domiciliaciones Bancarias y la opción Recibos de los desplegables de Forma de Cobro de todo el programa)\r\n";
            // 
            // chkFacMostrarPedido
            // 
            this.chkFacMostrarPedido.AutoSize = true;
            this.chkFacMostrarPedido.Location = new System.Drawing.Point(33, 5);
            this.chkFacMostrarPedido.Name = "chkFacMostrarPedido";
            this.chkFacMostrarPedido.Size = new System.Drawing.Size(102, 17);
            this.chkFacMostrarPedido.TabIndex = 39;
            this.chkFacMostrarPedido.Text = "Mostrar Pedidos";
            this.chkFacMostrarPedido.UseVisualStyleBackColor = true;
            // 
            // chkFacMostrarAlbaran
            // 
            this.chkFacMostrarAlbaran.AutoSize = true;
            this.chkFacMostrarAlbaran.Location = new System.Drawing.Point(33, 5);
            this.chkFacMostrarAlbaran.Name = "chkFacMostrarAlbaran";
            this.chkFacMostrarAlbaran.Size = new System.Drawing.Size(111, 17);
            this.chkFacMostrarAlbaran.TabIndex = 38;
            this.chkFacMostrarAlbaran.Text = "Mostrar Albaranes";
            this.chkFacMostrarAlbaran.UseVisualStyleBackColor = true;
            // 
            // chkFacMostrarPresupuesto
            // 
            this.chkFacMostrarPresupuesto.AutoSize = true;
            this.chkFacMostrarPresupuesto.Location = new System.Drawing.Point(33, 3);
            this.chkFacMostrarPresupuesto.Name = "chkFacMostrarPresupuesto";
            this.chkFacMostrarPresupuesto.Size = new System.Drawing.Size(128, 17);
            this.chkFacMostrarPresupuesto.TabIndex = 37;
            this.chkFacMostrarPresupuesto.Text = "Mostrar Presupuestos";
            this.chkFacMostrarPresupuesto.UseVisualStyleBackColor = true;
            // 
            // chkFactRecibida
            // 
            this.chkFactRecibida.AutoSize = true;
            this.chkFactRecibida.Location = new System.Drawing.Point(15, 13);
            this.chkFactRecibida.Name = "chkFactRecibida";
            this.chkFactRecibida.Size = new System.Drawing.Size(165, 17);
            this.chkFactRecibida.TabIndex = 19;
            this.chkFactRecibida.Text = "Mostrar Facturación Recibida";
            this.chkFactRecibida.UseVisualStyleBackColor = true;
            this.chkFactRecibida.Click += new System.EventHandler(this.chkFactRecibida_CheckedChanged);
            // 
            // pnlFacDomiciliacion
            // 
            this.pnlFacDomiciliacion.Controls.Add(this.pnlFacRecibos);
            this.pnlFacDomiciliacion.Controls.Add(this.pnlFacDomiciliaciones);
            this.pnlFacDomiciliacion.Controls.Add(this.separador2);
            this.pnlFacDomiciliacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacDomiciliacion.Location = new System.Drawing.Point(0, 117);
            this.pnlFacDomiciliacion.Name = "pnlFacDomiciliacion";
            this.pnlFacDomiciliacion.Size = new System.Drawing.Size(640, 141);
            this.pnlFacDomiciliacion.TabIndex = 31;
            // 
            // pnlFacRecibos
            // 
            this.pnlFacRecibos.Controls.Add(this.chkFacRecibos);
            this.pnlFacRecibos.Controls.Add(this.lblFacRecibos);
            this.pnlFacRecibos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacRecibos.Location = new System.Drawing.Point(0, 72);
            this.pnlFacRecibos.Name = "pnlFacRecibos";
            this.pnlFacRecibos.Size = new System.Drawing.Size(640, 53);
            this.pnlFacRecibos.TabIndex = 41;
            // 
            // chkFacRecibos
            // 
            this.chkFacRecibos.AutoSize = true;
            this.chkFacRecibos.Location = new System.Drawing.Point(33, 6);
            this.chkFacRecibos.Name = "chkFacRecibos";
            this.chkFacRecibos.Size = new System.Drawing.Size(160, 17);
            this.chkFacRecibos.TabIndex = 37;
            this.chkFacRecibos.Text = "Mostrar Pestaña de Recibos";
            this.chkFacRecibos.UseVisualStyleBackColor = true;
            // 
            // lblFacRecibos
            // 
            this.lblFacRecibos.BackColor = System.Drawing.Color.White;
            this.lblFacRecibos.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFacRecibos.Location = new System.Drawing.Point(48, 23);
            this.lblFacRecibos.Name = "lblFacRecibos";
            this.lblFacRecibos.Size = new System.Drawing.Size(394, 26);
            this.lblFacRecibos.TabIndex = 39;
            this.lblFacRecibos.Text = "(Esta opcion permanecerá oculta mientras no se introduzan cuentas bancarias en Bancos)\r\n";
            // 
            // pnlFacDomiciliaciones
            // 
            this.pnlFacDomiciliaciones.Controls.Add(this.chkFacDomiciliaciones);
            this.pnlFacDomiciliaciones.Controls.Add(this.lblFacDomiciliaciones);
            this.pnlFacDomiciliaciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacDomiciliaciones.Location = new System.Drawing.Point(0, 0);
            this.pnlFacDomiciliaciones.Name = "pnlFacDomiciliaciones";
            this.pnlFacDomiciliaciones.Size = new System.Drawing.Size(640, 72);
            this.pnlFacDomiciliaciones.TabIndex = 40;
            // 
            // chkFacDomiciliaciones
            // 
            this.chkFacDomiciliaciones.AutoSize = true;
            this.chkFacDomiciliaciones.Location = new System.Drawing.Point(15, 6);
            this.chkFacDomiciliaciones.Name = "chkFacDomiciliaciones";
            this.chkFacDomiciliaciones.Size = new System.Drawing.Size(187, 17);
            this.chkFacDomiciliaciones.TabIndex = 19;
            this.chkFacDomiciliaciones.Text = "Mostrar Domiciliaciones Bancarias";
            this.chkFacDomiciliaciones.UseVisualStyleBackColor = true;
            this.chkFacDomiciliaciones.Click += new System.EventHandler(this.chkFacDomiciliaciones_CheckedChanged);
            // 
            // separador2
            // 
            this.separador2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador2.Location = new System.Drawing.Point(5, 133);
            this.separador2.Name = "separador2";
            this.separador2.Size = new System.Drawing.Size(509, 1);
            this.separador2.TabIndex = 21;
            // 
            // pnlFacRecibida
            // 
            this.pnlFacRecibida.Controls.Add(this.pnlRecibidaPedidos);
            this.pnlFacRecibida.Controls.Add(this.pnlRecibidaAlbaranes);
            this.pnlFacRecibida.Controls.Add(this.pnlRecibidaPresupuestos);
            this.pnlFacRecibida.Controls.Add(this.pnlHeaderRecibida);
            this.pnlFacRecibida.Controls.Add(this.separador1);
            this.pnlFacRecibida.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacRecibida.Location = new System.Drawing.Point(0, 0);
            this.pnlFacRecibida.Name = "pnlFacRecibida";
            this.pnlFacRecibida.Size = new System.Drawing.Size(640, 117);
            this.pnlFacRecibida.TabIndex = 30;
            // 
            // pnlRecibidaPedidos
            // 
            this.pnlRecibidaPedidos.Controls.Add(this.chkFacMostrarPedido);
            this.pnlRecibidaPedidos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecibidaPedidos.Location = new System.Drawing.Point(0, 86);
            this.pnlRecibidaPedidos.Name = "pnlRecibidaPedidos";
            this.pnlRecibidaPedidos.Size = new System.Drawing.Size(640, 23);
            this.pnlRecibidaPedidos.TabIndex = 40;
            // 
            // pnlRecibidaAlbaranes
            // 
            this.pnlRecibidaAlbaranes.Controls.Add(this.chkFacMostrarAlbaran);
            this.pnlRecibidaAlbaranes.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecibidaAlbaranes.Location = new System.Drawing.Point(0, 63);
            this.pnlRecibidaAlbaranes.Name = "pnlRecibidaAlbaranes";
            this.pnlRecibidaAlbaranes.Size = new System.Drawing.Size(640, 23);
            this.pnlRecibidaAlbaranes.TabIndex = 41;
            // 
            // pnlRecibidaPresupuestos
            // 
            this.pnlRecibidaPresupuestos.Controls.Add(this.chkFacMostrarPresupuesto);
            this.pnlRecibidaPresupuestos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecibidaPresupuestos.Location = new System.Drawing.Point(0, 40);
            this.pnlRecibidaPresupuestos.Name = "pnlRecibidaPresupuestos";
            this.pnlRecibidaPresupuestos.Size = new System.Drawing.Size(640, 23);
            this.pnlRecibidaPresupuestos.TabIndex = 42;
            // 
            // pnlHeaderRecibida
            // 
            this.pnlHeaderRecibida.Controls.Add(this.chkFactRecibida);
            this.pnlHeaderRecibida.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeaderRecibida.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderRecibida.Name = "pnlHeaderRecibida";
            this.pnlHeaderRecibida.Size = new System.Drawing.Size(640, 40);
            this.pnlHeaderRecibida.TabIndex = 32;
            // 
            // separador1
            // 
            this.separador1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador1.Location = new System.Drawing.Point(5, 109);
            this.separador1.Name = "separador1";
            this.separador1.Size = new System.Drawing.Size(509, 1);
            this.separador1.TabIndex = 21;
            // 
            // pnlNumMandato
            // 
            this.pnlNumMandato.Controls.Add(this.txtNumMandato2);
            this.pnlNumMandato.Controls.Add(this.rbNumMandatoManual);
            this.pnlNumMandato.Controls.Add(this.rbNumMandatoCif);
            this.pnlNumMandato.Controls.Add(this.rbNumMandatoContador);
            this.pnlNumMandato.Controls.Add(this.lblCubrirNumMandato);
            this.pnlNumMandato.Controls.Add(this.separador3);
            this.pnlNumMandato.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNumMandato.Location = new System.Drawing.Point(0, 258);
            this.pnlNumMandato.Name = "pnlNumMandato";
            this.pnlNumMandato.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlNumMandato.Size = new System.Drawing.Size(640, 119);
            this.pnlNumMandato.TabIndex = 32;
            // 
            // txtNumMandato2
            // 
            this.txtNumMandato2.Location = new System.Drawing.Point(255, 61);
            this.txtNumMandato2.Name = "txtNumMandato2";
            this.txtNumMandato2.Size = new System.Drawing.Size(75, 20);
            this.txtNumMandato2.TabIndex = 26;
            this.txtNumMandato2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rbNumMandatoManual
            // 
            this.rbNumMandatoManual.AutoSize = true;
            this.rbNumMandatoManual.Location = new System.Drawing.Point(33, 39);
            this.rbNumMandatoManual.Name = "rbNumMandatoManual";
            this.rbNumMandatoManual.Size = new System.Drawing.Size(88, 17);
            this.rbNumMandatoManual.TabIndex = 25;
            this.rbNumMandatoManual.TabStop = true;
            this.rbNumMandatoManual.Text = "manualmente";
            this.rbNumMandatoManual.UseVisualStyleBackColor = true;
            // 
            // rbNumMandatoCif
            // 
            this.rbNumMandatoCif.AutoSize = true;
            this.rbNumMandatoCif.Location = new System.Drawing.Point(33, 85);
            this.rbNumMandatoCif.Name = "rbNumMandatoCif";
            this.rbNumMandatoCif.Size = new System.Drawing.Size(114, 17);
            this.rbNumMandatoCif.TabIndex = 24;
            this.rbNumMandatoCif.TabStop = true;
            this.rbNumMandatoCif.Text = "con CIF del Cliente";
            this.rbNumMandatoCif.UseVisualStyleBackColor = true;
            // 
            // rbNumMandatoContador
            // 
            this.rbNumMandatoContador.AutoSize = true;
            this.rbNumMandatoContador.Location = new System.Drawing.Point(33, 62);
            this.rbNumMandatoContador.Name = "rbNumMandatoContador";
            this.rbNumMandatoContador.Size = new System.Drawing.Size(145, 17);
            this.rbNumMandatoContador.TabIndex = 23;
            this.rbNumMandatoContador.TabStop = true;
            this.rbNumMandatoContador.Text = "con Contador Automático";
            this.rbNumMandatoContador.UseVisualStyleBackColor = true;
            // 
            // lblCubrirNumMandato
            // 
            this.lblCubrirNumMandato.AutoSize = true;
            this.lblCubrirNumMandato.Location = new System.Drawing.Point(15, 11);
            this.lblCubrirNumMandato.Name = "lblCubrirNumMandato";
            this.lblCubrirNumMandato.Size = new System.Drawing.Size(97, 13);
            this.lblCubrirNumMandato.TabIndex = 22;
            this.lblCubrirNumMandato.Text = "Cubrir Nº Mandato:";
            // 
            // separador3
            // 
            this.separador3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador3.Location = new System.Drawing.Point(15, 111);
            this.separador3.Name = "separador3";
            this.separador3.Size = new System.Drawing.Size(499, 1);
            this.separador3.TabIndex = 21;
            // 
            // pnlFacDescripCobro
            // 
            this.pnlFacDescripCobro.Controls.Add(this.lblSupFacDescripCobro);
            this.pnlFacDescripCobro.Controls.Add(this.separador10);
            this.pnlFacDescripCobro.Controls.Add(this.chkFacDescripCobro);
            this.pnlFacDescripCobro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacDescripCobro.Location = new System.Drawing.Point(0, 704);
            this.pnlFacDescripCobro.Name = "pnlFacDescripCobro";
            this.pnlFacDescripCobro.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFacDescripCobro.Size = new System.Drawing.Size(640, 77);
            this.pnlFacDescripCobro.TabIndex = 63;
            // 
            // lblSupFacDescripCobro
            // 
            this.lblSupFacDescripCobro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSupFacDescripCobro.BackColor = System.Drawing.Color.White;
            this.lblSupFacDescripCobro.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSupFacDescripCobro.Location = new System.Drawing.Point(35, 30);
            this.lblSupFacDescripCobro.Name = "lblSupFacDescripCobro";
            this.lblSupFacDescripCobro.Size = new System.Drawing.Size(434, 26);
            this.lblSupFacDescripCobro.TabIndex = 39;
            this.lblSupFacDescripCobro.Text = "(Se pondrá en texto el nombre del mes de la fecha del cobro para generar Facturas y Recibos Bancarios)\r\n\r\n\r\n";
            // 
            // separador10
            // 
            this.separador10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador10.Location = new System.Drawing.Point(15, 69);
            this.separador10.Name = "separador10";
            this.separador10.Size = new System.Drawing.Size(499, 1);
            this.separador10.TabIndex = 21;
            // 
            // chkFacDescripCobro
            // 
            this.chkFacDescripCobro.AutoSize = true;
            this.chkFacDescripCobro.Location = new System.Drawing.Point(15, 11);
            this.chkFacDescripCobro.Name = "chkFacDescripCobro";
            this.chkFacDescripCobro.Size = new System.Drawing.Size(324, 17);
            this.chkFacDescripCobro.TabIndex = 0;
            this.chkFacDescripCobro.Text = "Incluir el texto del nombre del “mes” en la descripción del Cobro";
            this.chkFacDescripCobro.UseVisualStyleBackColor = true;
            // 
            // pnlFacCuentasIVA
            // 
            this.pnlFacCuentasIVA.Controls.Add(this.separador9);
            this.pnlFacCuentasIVA.Controls.Add(this.chkFacCuentasIVA);
            this.pnlFacCuentasIVA.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacCuentasIVA.Location = new System.Drawing.Point(0, 655);
            this.pnlFacCuentasIVA.Name = "pnlFacCuentasIVA";
            this.pnlFacCuentasIVA.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFacCuentasIVA.Size = new System.Drawing.Size(640, 49);
            this.pnlFacCuentasIVA.TabIndex = 62;
            // 
            // separador9
            // 
            this.separador9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador9.Location = new System.Drawing.Point(15, 41);
            this.separador9.Name = "separador9";
            this.separador9.Size = new System.Drawing.Size(499, 1);
            this.separador9.TabIndex = 21;
            // 
            // chkFacCuentasIVA
            // 
            this.chkFacCuentasIVA.AutoSize = true;
            this.chkFacCuentasIVA.Location = new System.Drawing.Point(15, 11);
            this.chkFacCuentasIVA.Name = "chkFacCuentasIVA";
            this.chkFacCuentasIVA.Size = new System.Drawing.Size(154, 17);
            this.chkFacCuentasIVA.TabIndex = 0;
            this.chkFacCuentasIVA.Text = "Mostrar solo Cuentas I.V.A.";
            this.chkFacCuentasIVA.UseVisualStyleBackColor = true;
            // 
            // pnlFacClasificacioIVA
            // 
            this.pnlFacClasificacioIVA.Controls.Add(this.separador8);
            this.pnlFacClasificacioIVA.Controls.Add(this.chkFacIVA);
            this.pnlFacClasificacioIVA.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacClasificacioIVA.Location = new System.Drawing.Point(0, 606);
            this.pnlFacClasificacioIVA.Name = "pnlFacClasificacioIVA";
            this.pnlFacClasificacioIVA.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFacClasificacioIVA.Size = new System.Drawing.Size(640, 49);
            this.pnlFacClasificacioIVA.TabIndex = 61;
            // 
            // separador8
            // 
            this.separador8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador8.Location = new System.Drawing.Point(15, 41);
            this.separador8.Name = "separador8";
            this.separador8.Size = new System.Drawing.Size(499, 1);
            this.separador8.TabIndex = 21;
            // 
            // chkFacIVA
            // 
            this.chkFacIVA.AutoSize = true;
            this.chkFacIVA.Location = new System.Drawing.Point(15, 11);
            this.chkFacIVA.Name = "chkFacIVA";
            this.chkFacIVA.Size = new System.Drawing.Size(152, 17);
            this.chkFacIVA.TabIndex = 0;
            this.chkFacIVA.Text = "Mostrar Clasificación I.V.A.";
            this.chkFacIVA.UseVisualStyleBackColor = true;
            // 
            // pnlFacRecargo
            // 
            this.pnlFacRecargo.Controls.Add(this.separador7);
            this.pnlFacRecargo.Controls.Add(this.chkFacRecargo);
            this.pnlFacRecargo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacRecargo.Location = new System.Drawing.Point(0, 557);
            this.pnlFacRecargo.Name = "pnlFacRecargo";
            this.pnlFacRecargo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFacRecargo.Size = new System.Drawing.Size(640, 49);
            this.pnlFacRecargo.TabIndex = 60;
            // 
            // separador7
            // 
            this.separador7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador7.Location = new System.Drawing.Point(15, 41);
            this.separador7.Name = "separador7";
            this.separador7.Size = new System.Drawing.Size(499, 1);
            this.separador7.TabIndex = 21;
            // 
            // chkFacRecargo
            // 
            this.chkFacRecargo.AutoSize = true;
            this.chkFacRecargo.Location = new System.Drawing.Point(15, 11);
            this.chkFacRecargo.Name = "chkFacRecargo";
            this.chkFacRecargo.Size = new System.Drawing.Size(184, 17);
            this.chkFacRecargo.TabIndex = 0;
            this.chkFacRecargo.Text = "Mostrar Recargo de Equivalencia";
            this.chkFacRecargo.UseVisualStyleBackColor = true;
            // 
            // pnlFacIGIC
            // 
            this.pnlFacIGIC.Controls.Add(this.separador6);
            this.pnlFacIGIC.Controls.Add(this.chkFacIGIC);
            this.pnlFacIGIC.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacIGIC.Location = new System.Drawing.Point(0, 508);
            this.pnlFacIGIC.Name = "pnlFacIGIC";
            this.pnlFacIGIC.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFacIGIC.Size = new System.Drawing.Size(640, 49);
            this.pnlFacIGIC.TabIndex = 59;
            // 
            // separador6
            // 
            this.separador6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador6.Location = new System.Drawing.Point(15, 41);
            this.separador6.Name = "separador6";
            this.separador6.Size = new System.Drawing.Size(499, 1);
            this.separador6.TabIndex = 21;
            // 
            // chkFacIGIC
            // 
            this.chkFacIGIC.AutoSize = true;
            this.chkFacIGIC.Location = new System.Drawing.Point(15, 11);
            this.chkFacIGIC.Name = "chkFacIGIC";
            this.chkFacIGIC.Size = new System.Drawing.Size(97, 17);
            this.chkFacIGIC.TabIndex = 0;
            this.chkFacIGIC.Text = "Mostrar I.G.I.C.";
            this.chkFacIGIC.UseVisualStyleBackColor = true;
            // 
            // pnlFacIRPF
            // 
            this.pnlFacIRPF.Controls.Add(this.separador5);
            this.pnlFacIRPF.Controls.Add(this.chkFacIRPF);
            this.pnlFacIRPF.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacIRPF.Location = new System.Drawing.Point(0, 459);
            this.pnlFacIRPF.Name = "pnlFacIRPF";
            this.pnlFacIRPF.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFacIRPF.Size = new System.Drawing.Size(640, 49);
            this.pnlFacIRPF.TabIndex = 58;
            // 
            // separador5
            // 
            this.separador5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador5.Location = new System.Drawing.Point(15, 41);
            this.separador5.Name = "separador5";
            this.separador5.Size = new System.Drawing.Size(499, 1);
            this.separador5.TabIndex = 21;
            // 
            // chkFacIRPF
            // 
            this.chkFacIRPF.AutoSize = true;
            this.chkFacIRPF.Location = new System.Drawing.Point(15, 11);
            this.chkFacIRPF.Name = "chkFacIRPF";
            this.chkFacIRPF.Size = new System.Drawing.Size(100, 17);
            this.chkFacIRPF.TabIndex = 0;
            this.chkFacIRPF.Text = "Mostrar I.R.P.F.";
            this.chkFacIRPF.UseVisualStyleBackColor = true;
            // 
            // pnlFacImpagados
            // 
            this.pnlFacImpagados.Controls.Add(this.label57);
            this.pnlFacImpagados.Controls.Add(this.separador4);
            this.pnlFacImpagados.Controls.Add(this.chkFacImpagados);
            this.pnlFacImpagados.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacImpagados.Location = new System.Drawing.Point(0, 377);
            this.pnlFacImpagados.Name = "pnlFacImpagados";
            this.pnlFacImpagados.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFacImpagados.Size = new System.Drawing.Size(640, 82);
            this.pnlFacImpagados.TabIndex = 57;
            // 
            // label57
            // 
            this.label57.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label57.BackColor = System.Drawing.Color.White;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label57.Location = new System.Drawing.Point(35, 30);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(434, 39);
            this.label57.TabIndex = 39;
            this.label57.Text = "(Esta opción muestra la Pestaña de Impagados en la ventana de Alta Factura y en las Cuentas. Permanecerá oculta mientras no se introduzan cuentas bancarias en Bancos)\r\n\r\n";
            // 
            // separador4
            // 
            this.separador4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador4.Location = new System.Drawing.Point(15, 74);
            this.separador4.Name = "separador4";
            this.separador4.Size = new System.Drawing.Size(499, 1);
            this.separador4.TabIndex = 21;
            // 
            // chkFacImpagados
            // 
            this.chkFacImpagados.AutoSize = true;
            this.chkFacImpagados.Location = new System.Drawing.Point(15, 11);
            this.chkFacImpagados.Name = "chkFacImpagados";
            this.chkFacImpagados.Size = new System.Drawing.Size(116, 17);
            this.chkFacImpagados.TabIndex = 0;
            this.chkFacImpagados.Text = "Mostrar Impagados";
            this.chkFacImpagados.UseVisualStyleBackColor = true;
            // 
            // pnlSeparador11
            // 
            this.pnlSeparador11.Controls.Add(this.separador11);
            this.pnlSeparador11.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparador11.Location = new System.Drawing.Point(0, 106);
            this.pnlSeparador11.Name = "pnlSeparador11";
            this.pnlSeparador11.Size = new System.Drawing.Size(640, 16);
            this.pnlSeparador11.TabIndex = 65;
            // 
            // separador11
            // 
            this.separador11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador11.Location = new System.Drawing.Point(16, 8);
            this.separador11.Name = "separador11";
            this.separador11.Size = new System.Drawing.Size(499, 1);
            this.separador11.TabIndex = 22;
            // 
            // pnlDocPresupuestoCli
            // 
            this.pnlDocPresupuestoCli.Controls.Add(this.lblPresupuestoCli);
            this.pnlDocPresupuestoCli.Controls.Add(this.btnPlantillaPresupuesto);
            this.pnlDocPresupuestoCli.Controls.Add(this.txtPlantillaPresupuestoCli);
            this.pnlDocPresupuestoCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocPresupuestoCli.Location = new System.Drawing.Point(0, 186);
            this.pnlDocPresupuestoCli.Name = "pnlDocPresupuestoCli";
            this.pnlDocPresupuestoCli.Size = new System.Drawing.Size(640, 40);
            this.pnlDocPresupuestoCli.TabIndex = 72;
            // 
            // lblPresupuestoCli
            // 
            this.lblPresupuestoCli.AutoSize = true;
            this.lblPresupuestoCli.Location = new System.Drawing.Point(72, 0);
            this.lblPresupuestoCli.Name = "lblPresupuestoCli";
            this.lblPresupuestoCli.Size = new System.Drawing.Size(66, 13);
            this.lblPresupuestoCli.TabIndex = 52;
            this.lblPresupuestoCli.Text = "Presupuesto";
            // 
            // btnPlantillaPresupuesto
            // 
            this.btnPlantillaPresupuesto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaPresupuesto.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaPresupuesto.Name = "btnPlantillaPresupuesto";
            this.btnPlantillaPresupuesto.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaPresupuesto.TabIndex = 51;
            this.btnPlantillaPresupuesto.Text = "...";
            this.btnPlantillaPresupuesto.UseVisualStyleBackColor = true;
            this.btnPlantillaPresupuesto.Click += new System.EventHandler(this.btnPlantillaPresupuesto_Click);
            // 
            // txtPlantillaPresupuestoCli
            // 
            this.txtPlantillaPresupuestoCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaPresupuestoCli.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaPresupuestoCli.Name = "txtPlantillaPresupuestoCli";
            this.txtPlantillaPresupuestoCli.ReadOnly = true;
            this.txtPlantillaPresupuestoCli.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaPresupuestoCli.TabIndex = 50;
            // 
            // pnlDocPedidoCli
            // 
            this.pnlDocPedidoCli.Controls.Add(this.lblPedidoCli);
            this.pnlDocPedidoCli.Controls.Add(this.btnPlantillaPedido);
            this.pnlDocPedidoCli.Controls.Add(this.txtPlantillaPedidoCli);
            this.pnlDocPedidoCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocPedidoCli.Location = new System.Drawing.Point(0, 146);
            this.pnlDocPedidoCli.Name = "pnlDocPedidoCli";
            this.pnlDocPedidoCli.Size = new System.Drawing.Size(640, 40);
            this.pnlDocPedidoCli.TabIndex = 71;
            // 
            // lblPedidoCli
            // 
            this.lblPedidoCli.AutoSize = true;
            this.lblPedidoCli.Location = new System.Drawing.Point(72, 0);
            this.lblPedidoCli.Name = "lblPedidoCli";
            this.lblPedidoCli.Size = new System.Drawing.Size(40, 13);
            this.lblPedidoCli.TabIndex = 49;
            this.lblPedidoCli.Text = "Pedido";
            // 
            // btnPlantillaPedido
            // 
            this.btnPlantillaPedido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaPedido.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaPedido.Name = "btnPlantillaPedido";
            this.btnPlantillaPedido.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaPedido.TabIndex = 48;
            this.btnPlantillaPedido.Text = "...";
            this.btnPlantillaPedido.UseVisualStyleBackColor = true;
            this.btnPlantillaPedido.Click += new System.EventHandler(this.btnPlantillaPedido_Click);
            // 
            // txtPlantillaPedidoCli
            // 
            this.txtPlantillaPedidoCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaPedidoCli.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaPedidoCli.Name = "txtPlantillaPedidoCli";
            this.txtPlantillaPedidoCli.ReadOnly = true;
            this.txtPlantillaPedidoCli.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaPedidoCli.TabIndex = 47;
            // 
            // pnlDocAlbCli
            // 
            this.pnlDocAlbCli.Controls.Add(this.lblAlbaranCli);
            this.pnlDocAlbCli.Controls.Add(this.btnPlantillaAlbaran);
            this.pnlDocAlbCli.Controls.Add(this.txtPlantillaAlbaranCli);
            this.pnlDocAlbCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocAlbCli.Location = new System.Drawing.Point(0, 106);
            this.pnlDocAlbCli.Name = "pnlDocAlbCli";
            this.pnlDocAlbCli.Size = new System.Drawing.Size(640, 40);
            this.pnlDocAlbCli.TabIndex = 70;
            // 
            // lblAlbaranCli
            // 
            this.lblAlbaranCli.AutoSize = true;
            this.lblAlbaranCli.Location = new System.Drawing.Point(72, 0);
            this.lblAlbaranCli.Name = "lblAlbaranCli";
            this.lblAlbaranCli.Size = new System.Drawing.Size(43, 13);
            this.lblAlbaranCli.TabIndex = 46;
            this.lblAlbaranCli.Text = "Albarán";
            // 
            // btnPlantillaAlbaran
            // 
            this.btnPlantillaAlbaran.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaAlbaran.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaAlbaran.Name = "btnPlantillaAlbaran";
            this.btnPlantillaAlbaran.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaAlbaran.TabIndex = 45;
            this.btnPlantillaAlbaran.Text = "...";
            this.btnPlantillaAlbaran.UseVisualStyleBackColor = true;
            this.btnPlantillaAlbaran.Click += new System.EventHandler(this.btnPlantillaAlbaran_Click);
            // 
            // txtPlantillaAlbaranCli
            // 
            this.txtPlantillaAlbaranCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaAlbaranCli.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaAlbaranCli.Name = "txtPlantillaAlbaranCli";
            this.txtPlantillaAlbaranCli.ReadOnly = true;
            this.txtPlantillaAlbaranCli.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaAlbaranCli.TabIndex = 44;
            // 
            // pnlDocProfCli
            // 
            this.pnlDocProfCli.Controls.Add(this.lblProformaCli);
            this.pnlDocProfCli.Controls.Add(this.btnPlantillaProforma);
            this.pnlDocProfCli.Controls.Add(this.txtPlantillaProformaCli);
            this.pnlDocProfCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocProfCli.Location = new System.Drawing.Point(0, 66);
            this.pnlDocProfCli.Name = "pnlDocProfCli";
            this.pnlDocProfCli.Size = new System.Drawing.Size(640, 40);
            this.pnlDocProfCli.TabIndex = 69;
            // 
            // lblProformaCli
            // 
            this.lblProformaCli.AutoSize = true;
            this.lblProformaCli.Location = new System.Drawing.Point(72, 0);
            this.lblProformaCli.Name = "lblProformaCli";
            this.lblProformaCli.Size = new System.Drawing.Size(52, 13);
            this.lblProformaCli.TabIndex = 43;
            this.lblProformaCli.Text = "Pro forma";
            // 
            // btnPlantillaProforma
            // 
            this.btnPlantillaProforma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaProforma.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaProforma.Name = "btnPlantillaProforma";
            this.btnPlantillaProforma.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaProforma.TabIndex = 42;
            this.btnPlantillaProforma.Text = "...";
            this.btnPlantillaProforma.UseVisualStyleBackColor = true;
            this.btnPlantillaProforma.Click += new System.EventHandler(this.btnPlantillaProforma_Click);
            // 
            // txtPlantillaProformaCli
            // 
            this.txtPlantillaProformaCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaProformaCli.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaProformaCli.Name = "txtPlantillaProformaCli";
            this.txtPlantillaProformaCli.ReadOnly = true;
            this.txtPlantillaProformaCli.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaProformaCli.TabIndex = 41;
            // 
            // pnlDocFacCli
            // 
            this.pnlDocFacCli.Controls.Add(this.lblFacturaCli);
            this.pnlDocFacCli.Controls.Add(this.btnPlantillaFactura);
            this.pnlDocFacCli.Controls.Add(this.txtPlantillaFacturaCli);
            this.pnlDocFacCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocFacCli.Location = new System.Drawing.Point(0, 26);
            this.pnlDocFacCli.Name = "pnlDocFacCli";
            this.pnlDocFacCli.Size = new System.Drawing.Size(640, 40);
            this.pnlDocFacCli.TabIndex = 67;
            // 
            // lblFacturaCli
            // 
            this.lblFacturaCli.AutoSize = true;
            this.lblFacturaCli.Location = new System.Drawing.Point(72, 0);
            this.lblFacturaCli.Name = "lblFacturaCli";
            this.lblFacturaCli.Size = new System.Drawing.Size(43, 13);
            this.lblFacturaCli.TabIndex = 40;
            this.lblFacturaCli.Text = "Factura";
            // 
            // btnPlantillaFactura
            // 
            this.btnPlantillaFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaFactura.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaFactura.Name = "btnPlantillaFactura";
            this.btnPlantillaFactura.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaFactura.TabIndex = 39;
            this.btnPlantillaFactura.Text = "...";
            this.btnPlantillaFactura.UseVisualStyleBackColor = true;
            this.btnPlantillaFactura.Click += new System.EventHandler(this.btnPlantillaFactura_Click);
            // 
            // txtPlantillaFacturaCli
            // 
            this.txtPlantillaFacturaCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaFacturaCli.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaFacturaCli.Name = "txtPlantillaFacturaCli";
            this.txtPlantillaFacturaCli.ReadOnly = true;
            this.txtPlantillaFacturaCli.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaFacturaCli.TabIndex = 38;
            // 
            // pnlEmitidaCli
            // 
            this.pnlEmitidaCli.Controls.Add(this.lblEmitidaCli);
            this.pnlEmitidaCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEmitidaCli.Location = new System.Drawing.Point(0, 0);
            this.pnlEmitidaCli.Name = "pnlEmitidaCli";
            this.pnlEmitidaCli.Size = new System.Drawing.Size(640, 26);
            this.pnlEmitidaCli.TabIndex = 66;
            // 
            // lblEmitidaCli
            // 
            this.lblEmitidaCli.AutoSize = true;
            this.lblEmitidaCli.Location = new System.Drawing.Point(50, 5);
            this.lblEmitidaCli.Name = "lblEmitidaCli";
            this.lblEmitidaCli.Size = new System.Drawing.Size(155, 13);
            this.lblEmitidaCli.TabIndex = 35;
            this.lblEmitidaCli.Text = "Facturación Emitida de Clientes";
            // 
            // pnlDocProfExp
            // 
            this.pnlDocProfExp.Controls.Add(this.lblProformaExp);
            this.pnlDocProfExp.Controls.Add(this.btnPlantillaProfExp);
            this.pnlDocProfExp.Controls.Add(this.txtPlantillaProformaExp);
            this.pnlDocProfExp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocProfExp.Location = new System.Drawing.Point(0, 66);
            this.pnlDocProfExp.Name = "pnlDocProfExp";
            this.pnlDocProfExp.Size = new System.Drawing.Size(640, 40);
            this.pnlDocProfExp.TabIndex = 74;
            // 
            // lblProformaExp
            // 
            this.lblProformaExp.AutoSize = true;
            this.lblProformaExp.Location = new System.Drawing.Point(72, 0);
            this.lblProformaExp.Name = "lblProformaExp";
            this.lblProformaExp.Size = new System.Drawing.Size(52, 13);
            this.lblProformaExp.TabIndex = 43;
            this.lblProformaExp.Text = "Pro forma";
            // 
            // btnPlantillaProfExp
            // 
            this.btnPlantillaProfExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaProfExp.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaProfExp.Name = "btnPlantillaProfExp";
            this.btnPlantillaProfExp.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaProfExp.TabIndex = 42;
            this.btnPlantillaProfExp.Text = "...";
            this.btnPlantillaProfExp.UseVisualStyleBackColor = true;
            this.btnPlantillaProfExp.Click += new System.EventHandler(this.btnPlantillaProfExp_Click);
            // 
            // txtPlantillaProformaExp
            // 
            this.txtPlantillaProformaExp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaProformaExp.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaProformaExp.Name = "txtPlantillaProformaExp";
            this.txtPlantillaProformaExp.ReadOnly = true;
            this.txtPlantillaProformaExp.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaProformaExp.TabIndex = 41;
            // 
            // pnlDocFacExp
            // 
            this.pnlDocFacExp.Controls.Add(this.lblFacturaExp);
            this.pnlDocFacExp.Controls.Add(this.btnPlantillaFacExp);
            this.pnlDocFacExp.Controls.Add(this.txtPlantillaFacturaExp);
            this.pnlDocFacExp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocFacExp.Location = new System.Drawing.Point(0, 26);
            this.pnlDocFacExp.Name = "pnlDocFacExp";
            this.pnlDocFacExp.Size = new System.Drawing.Size(640, 40);
            this.pnlDocFacExp.TabIndex = 73;
            // 
            // lblFacturaExp
            // 
            this.lblFacturaExp.AutoSize = true;
            this.lblFacturaExp.Location = new System.Drawing.Point(72, 0);
            this.lblFacturaExp.Name = "lblFacturaExp";
            this.lblFacturaExp.Size = new System.Drawing.Size(43, 13);
            this.lblFacturaExp.TabIndex = 40;
            this.lblFacturaExp.Text = "Factura";
            // 
            // btnPlantillaFacExp
            // 
            this.btnPlantillaFacExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaFacExp.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaFacExp.Name = "btnPlantillaFacExp";
            this.btnPlantillaFacExp.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaFacExp.TabIndex = 39;
            this.btnPlantillaFacExp.Text = "...";
            this.btnPlantillaFacExp.UseVisualStyleBackColor = true;
            this.btnPlantillaFacExp.Click += new System.EventHandler(this.btnPlantillaFacExp_Click);
            // 
            // txtPlantillaFacturaExp
            // 
            this.txtPlantillaFacturaExp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaFacturaExp.BackColor = System.Drawing.SystemColors.Control;
            this.txtPlantillaFacturaExp.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaFacturaExp.Name = "txtPlantillaFacturaExp";
            this.txtPlantillaFacturaExp.ReadOnly = true;
            this.txtPlantillaFacturaExp.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaFacturaExp.TabIndex = 38;
            // 
            // pnlEmitidaExp
            // 
            this.pnlEmitidaExp.Controls.Add(this.lblEmitidaExp);
            this.pnlEmitidaExp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEmitidaExp.Location = new System.Drawing.Point(0, 0);
            this.pnlEmitidaExp.Name = "pnlEmitidaExp";
            this.pnlEmitidaExp.Size = new System.Drawing.Size(640, 26);
            this.pnlEmitidaExp.TabIndex = 68;
            // 
            // lblEmitidaExp
            // 
            this.lblEmitidaExp.AutoSize = true;
            this.lblEmitidaExp.Location = new System.Drawing.Point(50, 7);
            this.lblEmitidaExp.Name = "lblEmitidaExp";
            this.lblEmitidaExp.Size = new System.Drawing.Size(176, 13);
            this.lblEmitidaExp.TabIndex = 35;
            this.lblEmitidaExp.Text = "Facturación Emitida de Expedientes";
            // 
            // pnlFacPlant1
            // 
            this.pnlFacPlant1.Controls.Add(this.lblEmitidaPlant);
            this.pnlFacPlant1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacPlant1.Location = new System.Drawing.Point(0, 0);
            this.pnlFacPlant1.Name = "pnlFacPlant1";
            this.pnlFacPlant1.Size = new System.Drawing.Size(640, 25);
            this.pnlFacPlant1.TabIndex = 64;
            // 
            // lblEmitidaPlant
            // 
            this.lblEmitidaPlant.AutoSize = true;
            this.lblEmitidaPlant.Location = new System.Drawing.Point(15, 6);
            this.lblEmitidaPlant.Name = "lblEmitidaPlant";
            this.lblEmitidaPlant.Size = new System.Drawing.Size(378, 13);
            this.lblEmitidaPlant.TabIndex = 33;
            this.lblEmitidaPlant.Text = "Modelos de Plantillas que se usarán al Imprimir los Documentos de Facturación";
            // 
            // pnlAreaGasto
            // 
            this.pnlAreaGasto.Controls.Add(this.chkAreaGastos);
            this.pnlAreaGasto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAreaGasto.Location = new System.Drawing.Point(0, 1529);
            this.pnlAreaGasto.Name = "pnlAreaGasto";
            this.pnlAreaGasto.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlAreaGasto.Size = new System.Drawing.Size(640, 49);
            this.pnlAreaGasto.TabIndex = 81;
            // 
            // chkAreaGastos
            // 
            this.chkAreaGastos.AutoSize = true;
            this.chkAreaGastos.Location = new System.Drawing.Point(15, 11);
            this.chkAreaGastos.Name = "chkAreaGastos";
            this.chkAreaGastos.Size = new System.Drawing.Size(218, 17);
            this.chkAreaGastos.TabIndex = 19;
            this.chkAreaGastos.Text = "Mostrar campo área en gastos y suplidos";
            this.chkAreaGastos.UseVisualStyleBackColor = true;
            // 
            // pnlSaldoPrevias
            // 
            this.pnlSaldoPrevias.Controls.Add(this.chkSaldoPreviaRealizada);
            this.pnlSaldoPrevias.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSaldoPrevias.Location = new System.Drawing.Point(0, 1480);
            this.pnlSaldoPrevias.Name = "pnlSaldoPrevias";
            this.pnlSaldoPrevias.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlSaldoPrevias.Size = new System.Drawing.Size(640, 49);
            this.pnlSaldoPrevias.TabIndex = 80;
            // 
            // chkSaldoPreviaRealizada
            // 
            this.chkSaldoPreviaRealizada.AutoSize = true;
            this.chkSaldoPreviaRealizada.Location = new System.Drawing.Point(15, 11);
            this.chkSaldoPreviaRealizada.Name = "chkSaldoPreviaRealizada";
            this.chkSaldoPreviaRealizada.Size = new System.Drawing.Size(308, 17);
            this.chkSaldoPreviaRealizada.TabIndex = 19;
            this.chkSaldoPreviaRealizada.Text = "Contar para el saldo solo las previas con marca de realizada";
            this.chkSaldoPreviaRealizada.UseVisualStyleBackColor = true;
            // 
            // pnlTipoAbono
            // 
            this.pnlTipoAbono.Controls.Add(this.separador13);
            this.pnlTipoAbono.Controls.Add(this.txtTipoRectificacion);
            this.pnlTipoAbono.Controls.Add(this.txtTipoFactura);
            this.pnlTipoAbono.Controls.Add(this.lblTipoAbono);
            this.pnlTipoAbono.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTipoAbono.Location = new System.Drawing.Point(0, 1390);
            this.pnlTipoAbono.Name = "pnlTipoAbono";
            this.pnlTipoAbono.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlTipoAbono.Size = new System.Drawing.Size(640, 90);
            this.pnlTipoAbono.TabIndex = 79;
            // 
            // separador13
            // 
            this.separador13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador13.Location = new System.Drawing.Point(15, 2);
            this.separador13.Name = "separador13";
            this.separador13.Size = new System.Drawing.Size(499, 1);
            this.separador13.TabIndex = 37;
            // 
            // txtTipoRectificacion
            // 
            this.txtTipoRectificacion.AutoHideBorder = false;
            this.txtTipoRectificacion.BackColor = System.Drawing.SystemColors.Window;
            this.txtTipoRectificacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTipoRectificacion.ColumnasQueOcupa = 0;
            this.txtTipoRectificacion.Etiqueta = "Tipo de Rectificación";
            this.txtTipoRectificacion.FilasQueOcupa = 0;
            this.txtTipoRectificacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTipoRectificacion.Location = new System.Drawing.Point(277, 32);
            this.txtTipoRectificacion.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.txtTipoRectificacion.MaxLength = 0;
            this.txtTipoRectificacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTipoRectificacion.Name = "txtTipoRectificacion";
            this.txtTipoRectificacion.Size = new System.Drawing.Size(250, 46);
            this.txtTipoRectificacion.SoloLectura = false;
            this.txtTipoRectificacion.TabIndex = 36;
            this.txtTipoRectificacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtTipoRectificacion.Valor = "";
            // 
            // txtTipoFactura
            // 
            this.txtTipoFactura.AutoHideBorder = false;
            this.txtTipoFactura.BackColor = System.Drawing.Color.White;
            this.txtTipoFactura.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTipoFactura.ColumnasQueOcupa = 0;
            this.txtTipoFactura.Etiqueta = "Tipo de Factura";
            this.txtTipoFactura.FilasQueOcupa = 0;
            this.txtTipoFactura.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
            this.txtTipoFactura.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTipoFactura.Location = new System.Drawing.Point(13, 32);
            this.txtTipoFactura.Margin = new System.Windows.Forms.Padding(0);
            this.txtTipoFactura.MaxLength = 0;
            this.txtTipoFactura.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTipoFactura.Name = "txtTipoFactura";
            this.txtTipoFactura.Size = new System.Drawing.Size(250, 46);
            this.txtTipoFactura.SoloLectura = false;
            this.txtTipoFactura.TabIndex = 35;
            this.txtTipoFactura.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.txtTipoFactura.Valor = "";
            // 
            // lblTipoAbono
            // 
            this.lblTipoAbono.AutoSize = true;
            this.lblTipoAbono.BackColor = System.Drawing.Color.White;
            this.lblTipoAbono.Location = new System.Drawing.Point(15, 11);
            this.lblTipoAbono.Name = "lblTipoAbono";
            this.lblTipoAbono.Size = new System.Drawing.Size(139, 13);
            this.lblTipoAbono.TabIndex = 34;
            this.lblTipoAbono.Text = "Tipos de Abono por defecto";
            // 
            // PnlMostrarArea
            // 
            this.PnlMostrarArea.Controls.Add(this.chkMostrarArea);
            this.PnlMostrarArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlMostrarArea.Location = new System.Drawing.Point(0, 1341);
            this.PnlMostrarArea.Name = "PnlMostrarArea";
            this.PnlMostrarArea.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.PnlMostrarArea.Size = new System.Drawing.Size(640, 49);
            this.PnlMostrarArea.TabIndex = 78;
            // 
            // chkMostrarArea
            // 
            this.chkMostrarArea.AutoSize = true;
            this.chkMostrarArea.Location = new System.Drawing.Point(15, 11);
            this.chkMostrarArea.Name = "chkMostrarArea";
            this.chkMostrarArea.Size = new System.Drawing.Size(120, 17);
            this.chkMostrarArea.TabIndex = 19;
            this.chkMostrarArea.Text = "Mostrar campo área";
            this.chkMostrarArea.UseVisualStyleBackColor = true;
            // 
            // pnlMostrarRefServSupGast
            // 
            this.pnlMostrarRefServSupGast.Controls.Add(this.chkMostrarRefServSupGast);
            this.pnlMostrarRefServSupGast.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMostrarRefServSupGast.Location = new System.Drawing.Point(0, 1292);
            this.pnlMostrarRefServSupGast.Name = "pnlMostrarRefServSupGast";
            this.pnlMostrarRefServSupGast.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlMostrarRefServSupGast.Size = new System.Drawing.Size(640, 49);
            this.pnlMostrarRefServSupGast.TabIndex = 77;
            // 
            // chkMostrarRefServSupGast
            // 
            this.chkMostrarRefServSupGast.AutoSize = true;
            this.chkMostrarRefServSupGast.Location = new System.Drawing.Point(15, 11);
            this.chkMostrarRefServSupGast.Name = "chkMostrarRefServSupGast";
            this.chkMostrarRefServSupGast.Size = new System.Drawing.Size(317, 17);
            this.chkMostrarRefServSupGast.TabIndex = 19;
            this.chkMostrarRefServSupGast.Text = "Mostrar Referencia al dar de alta un Servicio, Suplido o Gasto";
            this.chkMostrarRefServSupGast.UseVisualStyleBackColor = true;
            // 
            // pnlFactRefRecibo
            // 
            this.pnlFactRefRecibo.Controls.Add(this.chkFacRefRecibo);
            this.pnlFactRefRecibo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFactRefRecibo.Location = new System.Drawing.Point(0, 1243);
            this.pnlFactRefRecibo.Name = "pnlFactRefRecibo";
            this.pnlFactRefRecibo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFactRefRecibo.Size = new System.Drawing.Size(640, 49);
            this.pnlFactRefRecibo.TabIndex = 76;
            // 
            // chkFacRefRecibo
            // 
            this.chkFacRefRecibo.AutoSize = true;
            this.chkFacRefRecibo.Location = new System.Drawing.Point(15, 11);
            this.chkFacRefRecibo.Name = "chkFacRefRecibo";
            this.chkFacRefRecibo.Size = new System.Drawing.Size(408, 17);
            this.chkFacRefRecibo.TabIndex = 0;
            this.chkFacRefRecibo.Text = "Cambiar la Referencia Recibo por el Código Cliente para la Norma 19 y Norma 58";
            this.chkFacRefRecibo.UseVisualStyleBackColor = true;
            // 
            // pnlFactImprimirPDF
            // 
            this.pnlFactImprimirPDF.Controls.Add(this.separador12);
            this.pnlFactImprimirPDF.Controls.Add(this.chkFactImprimirPDF);
            this.pnlFactImprimirPDF.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFactImprimirPDF.Location = new System.Drawing.Point(0, 1194);
            this.pnlFactImprimirPDF.Name = "pnlFactImprimirPDF";
            this.pnlFactImprimirPDF.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pnlFactImprimirPDF.Size = new System.Drawing.Size(640, 49);
            this.pnlFactImprimirPDF.TabIndex = 75;
            // 
            // separador12
            // 
            this.separador12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separador12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.separador12.Location = new System.Drawing.Point(15, 41);
            this.separador12.Name = "separador12";
            this.separador12.Size = new System.Drawing.Size(499, 1);
            this.separador12.TabIndex = 21;
            // 
            // chkFactImprimirPDF
            // 
            this.chkFactImprimirPDF.AutoSize = true;
            this.chkFactImprimirPDF.Location = new System.Drawing.Point(15, 11);
            this.chkFactImprimirPDF.Name = "chkFactImprimirPDF";
            this.chkFactImprimirPDF.Size = new System.Drawing.Size(239, 17);
            this.chkFactImprimirPDF.TabIndex = 19;
            this.chkFactImprimirPDF.Text = "Imprimir Facturas en formato PDF por defecto";
            this.chkFactImprimirPDF.UseVisualStyleBackColor = true;
            // 
            // pnlDocParteCli
            // 
            this.pnlDocParteCli.Controls.Add(this.label66);
            this.pnlDocParteCli.Controls.Add(this.btnPlantillaParte);
            this.pnlDocParteCli.Controls.Add(this.txtPlantillaParteCli);
            this.pnlDocParteCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocParteCli.Location = new System.Drawing.Point(0, 226);
            this.pnlDocParteCli.Name = "pnlDocParteCli";
            this.pnlDocParteCli.Size = new System.Drawing.Size(640, 40);
            this.pnlDocParteCli.TabIndex = 60;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(72, 0);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(101, 13);
            this.label66.TabIndex = 55;
            this.label66.Text = "Órdenes de Trabajo";
            // 
            // btnPlantillaParte
            // 
            this.btnPlantillaParte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlantillaParte.Location = new System.Drawing.Point(471, 14);
            this.btnPlantillaParte.Name = "btnPlantillaParte";
            this.btnPlantillaParte.Size = new System.Drawing.Size(27, 23);
            this.btnPlantillaParte.TabIndex = 54;
            this.btnPlantillaParte.Text = "...";
            this.btnPlantillaParte.UseVisualStyleBackColor = true;
            this.btnPlantillaParte.Click += new System.EventHandler(this.btnPlantillaParte_Click);
            // 
            // txtPlantillaParteCli
            // 
            this.txtPlantillaParteCli.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPlantillaParteCli.Location = new System.Drawing.Point(75, 15);
            this.txtPlantillaParteCli.Name = "txtPlantillaParteCli";
            this.txtPlantillaParteCli.ReadOnly = true;
            this.txtPlantillaParteCli.Size = new System.Drawing.Size(392, 20);
            this.txtPlantillaParteCli.TabIndex = 53;
            // 
            // pnlFacPlantillas
            // 
            this.pnlFacPlantillas.AutoSize = true;
            this.pnlFacPlantillas.Controls.Add(this.pnlFacPlantExp);
            this.pnlFacPlantillas.Controls.Add(this.pnlFacPlantCli);
            this.pnlFacPlantillas.Controls.Add(this.pnlFacPlant1);
            this.pnlFacPlantillas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacPlantillas.Location = new System.Drawing.Point(0, 781);
            this.pnlFacPlantillas.Name = "pnlFacPlantillas";
            this.pnlFacPlantillas.Size = new System.Drawing.Size(640, 413);
            this.pnlFacPlantillas.TabIndex = 27;
            // 
            // pnlFacPlantExp
            // 
            this.pnlFacPlantExp.AutoSize = true;
            this.pnlFacPlantExp.Controls.Add(this.pnlSeparador11);
            this.pnlFacPlantExp.Controls.Add(this.pnlDocProfExp);
            this.pnlFacPlantExp.Controls.Add(this.pnlDocFacExp);
            this.pnlFacPlantExp.Controls.Add(this.pnlEmitidaExp);
            this.pnlFacPlantExp.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacPlantExp.Location = new System.Drawing.Point(0, 291);
            this.pnlFacPlantExp.Name = "pnlFacPlantExp";
            this.pnlFacPlantExp.Size = new System.Drawing.Size(640, 122);
            this.pnlFacPlantExp.TabIndex = 41;
            // 
            // pnlFacPlantCli
            // 
            this.pnlFacPlantCli.AutoSize = true;
            this.pnlFacPlantCli.Controls.Add(this.pnlDocParteCli);
            this.pnlFacPlantCli.Controls.Add(this.pnlDocPresupuestoCli);
            this.pnlFacPlantCli.Controls.Add(this.pnlDocPedidoCli);
            this.pnlFacPlantCli.Controls.Add(this.pnlDocAlbCli);
            this.pnlFacPlantCli.Controls.Add(this.pnlDocProfCli);
            this.pnlFacPlantCli.Controls.Add(this.pnlDocFacCli);
            this.pnlFacPlantCli.Controls.Add(this.pnlEmitidaCli);
            this.pnlFacPlantCli.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFacPlantCli.Location = new System.Drawing.Point(0, 25);
            this.pnlFacPlantCli.Name = "pnlFacPlantCli";
            this.pnlFacPlantCli.Size = new System.Drawing.Size(640, 266);
            this.pnlFacPlantCli.TabIndex = 27;
            // 
            // pnlSeparadorV
            // 
            this.pnlSeparadorV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.pnlSeparadorV.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSeparadorV.Location = new System.Drawing.Point(0, 0);
            this.pnlSeparadorV.Name = "pnlSeparadorV";
            this.pnlSeparadorV.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.pnlSeparadorV.Size = new System.Drawing.Size(5, 1627);
            this.pnlSeparadorV.TabIndex = 67;
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlContenido.Controls.Add(this.panel1);
            this.pnlContenido.Controls.Add(this.pnlAreaGasto);
            this.pnlContenido.Controls.Add(this.pnlSaldoPrevias);
            this.pnlContenido.Controls.Add(this.pnlTipoAbono);
            this.pnlContenido.Controls.Add(this.PnlMostrarArea);
            this.pnlContenido.Controls.Add(this.pnlMostrarRefServSupGast);
            this.pnlContenido.Controls.Add(this.pnlFactRefRecibo);
            this.pnlContenido.Controls.Add(this.pnlFactImprimirPDF);
            this.pnlContenido.Controls.Add(this.pnlFacPlantillas);
            this.pnlContenido.Controls.Add(this.pnlFacDescripCobro);
            this.pnlContenido.Controls.Add(this.pnlFacCuentasIVA);
            this.pnlContenido.Controls.Add(this.pnlFacClasificacioIVA);
            this.pnlContenido.Controls.Add(this.pnlFacRecargo);
            this.pnlContenido.Controls.Add(this.pnlFacIGIC);
            this.pnlContenido.Controls.Add(this.pnlFacIRPF);
            this.pnlContenido.Controls.Add(this.pnlFacImpagados);
            this.pnlContenido.Controls.Add(this.pnlNumMandato);
            this.pnlContenido.Controls.Add(this.pnlFacDomiciliacion);
            this.pnlContenido.Controls.Add(this.pnlFacRecibida);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(640, 1627);
            this.pnlContenido.TabIndex = 20;
            // 
            // chkRecEq
            // 
            this.chkRecEq.AutoSize = true;
            this.chkRecEq.Location = new System.Drawing.Point(15, 11);
            this.chkRecEq.Name = "chkRecEq";
            this.chkRecEq.Size = new System.Drawing.Size(184, 17);
            this.chkRecEq.TabIndex = 19;
            this.chkRecEq.Text = "Mostrar Recargo de Equivalencia";
            this.chkRecEq.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkRecEq);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 1578);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(640, 49);
            this.panel1.TabIndex = 82;
            // 
            // pnlConfigFacturacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlSeparadorV);
            this.Controls.Add(this.pnlContenido);
            this.Name = "pnlConfigFacturacion";
            this.Size = new System.Drawing.Size(640, 1627);
            this.pnlFacDomiciliacion.ResumeLayout(false);
            this.pnlFacRecibos.ResumeLayout(false);
            this.pnlFacRecibos.PerformLayout();
            this.pnlFacDomiciliaciones.ResumeLayout(false);
            this.pnlFacDomiciliaciones.PerformLayout();
            this.pnlFacRecibida.ResumeLayout(false);
            this.pnlRecibidaPedidos.ResumeLayout(false);
            this.pnlRecibidaPedidos.PerformLayout();
            this.pnlRecibidaAlbaranes.ResumeLayout(false);
            this.pnlRecibidaAlbaranes.PerformLayout();
            this.pnlRecibidaPresupuestos.ResumeLayout(false);
            this.pnlRecibidaPresupuestos.PerformLayout();
            this.pnlHeaderRecibida.ResumeLayout(false);
            this.pnlHeaderRecibida.PerformLayout();
            this.pnlNumMandato.ResumeLayout(false);
            this.pnlNumMandato.PerformLayout();
            this.pnlFacDescripCobro.ResumeLayout(false);
            this.pnlFacDescripCobro.PerformLayout();
            this.pnlFacCuentasIVA.ResumeLayout(false);
            this.pnlFacCuentasIVA.PerformLayout();
            this.pnlFacClasificacioIVA.ResumeLayout(false);
            this.pnlFacClasificacioIVA.PerformLayout();
            this.pnlFacRecargo.ResumeLayout(false);
            this.pnlFacRecargo.PerformLayout();
            this.pnlFacIGIC.ResumeLayout(false);
            this.pnlFacIGIC.PerformLayout();
            this.pnlFacIRPF.ResumeLayout(false);
            this.pnlFacIRPF.PerformLayout();
            this.pnlFacImpagados.ResumeLayout(false);
            this.pnlFacImpagados.PerformLayout();
            this.pnlSeparador11.ResumeLayout(false);
            this.pnlDocPresupuestoCli.ResumeLayout(false);
            this.pnlDocPresupuestoCli.PerformLayout();
            this.pnlDocPedidoCli.ResumeLayout(false);
            this.pnlDocPedidoCli.PerformLayout();
            this.pnlDocAlbCli.ResumeLayout(false);
            this.pnlDocAlbCli.PerformLayout();
            this.pnlDocProfCli.ResumeLayout(false);
            this.pnlDocProfCli.PerformLayout();
            this.pnlDocFacCli.ResumeLayout(false);
            this.pnlDocFacCli.PerformLayout();
            this.pnlEmitidaCli.ResumeLayout(false);
            this.pnlEmitidaCli.PerformLayout();
            this.pnlDocProfExp.ResumeLayout(false);
            this.pnlDocProfExp.PerformLayout();
            this.pnlDocFacExp.ResumeLayout(false);
            this.pnlDocFacExp.PerformLayout();
            this.pnlEmitidaExp.ResumeLayout(false);
            this.pnlEmitidaExp.PerformLayout();
            this.pnlFacPlant1.ResumeLayout(false);
            this.pnlFacPlant1.PerformLayout();
            this.pnlAreaGasto.ResumeLayout(false);
            this.pnlAreaGasto.PerformLayout();
            this.pnlSaldoPrevias.ResumeLayout(false);
            this.pnlSaldoPrevias.PerformLayout();
            this.pnlTipoAbono.ResumeLayout(false);
            this.pnlTipoAbono.PerformLayout();
            this.PnlMostrarArea.ResumeLayout(false);
            this.PnlMostrarArea.PerformLayout();
            this.pnlMostrarRefServSupGast.ResumeLayout(false);
            this.pnlMostrarRefServSupGast.PerformLayout();
            this.pnlFactRefRecibo.ResumeLayout(false);
            this.pnlFactRefRecibo.PerformLayout();
            this.pnlFactImprimirPDF.ResumeLayout(false);
            this.pnlFactImprimirPDF.PerformLayout();
            this.pnlDocParteCli.ResumeLayout(false);
            this.pnlDocParteCli.PerformLayout();
            this.pnlFacPlantillas.ResumeLayout(false);
            this.pnlFacPlantillas.PerformLayout();
            this.pnlFacPlantExp.ResumeLayout(false);
            this.pnlFacPlantCli.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFacDomiciliaciones;
        private System.Windows.Forms.CheckBox chkFacMostrarPedido;
        private System.Windows.Forms.CheckBox chkFacMostrarAlbaran;
        private System.Windows.Forms.CheckBox chkFacMostrarPresupuesto;
        private System.Windows.Forms.CheckBox chkFactRecibida;
        private System.Windows.Forms.Panel pnlFacDomiciliacion;
        private System.Windows.Forms.Label lblFacRecibos;
        private System.Windows.Forms.CheckBox chkFacRecibos;
        private System.Windows.Forms.Panel separador2;
        private System.Windows.Forms.CheckBox chkFacDomiciliaciones;
        private System.Windows.Forms.Panel pnlFacRecibida;
        private System.Windows.Forms.Panel pnlRecibidaPedidos;
        private System.Windows.Forms.Panel pnlHeaderRecibida;
        private System.Windows.Forms.Panel separador1;
        private System.Windows.Forms.Panel pnlRecibidaPresupuestos;
        private System.Windows.Forms.Panel pnlRecibidaAlbaranes;
        private System.Windows.Forms.Panel pnlFacDomiciliaciones;
        private System.Windows.Forms.Panel pnlFacRecibos;
        private System.Windows.Forms.Panel pnlNumMandato;
        private System.Windows.Forms.TextBox txtNumMandato2;
        private System.Windows.Forms.RadioButton rbNumMandatoManual;
        private System.Windows.Forms.RadioButton rbNumMandatoCif;
        private System.Windows.Forms.RadioButton rbNumMandatoContador;
        private System.Windows.Forms.Label lblCubrirNumMandato;
        private System.Windows.Forms.Panel separador3;
        private System.Windows.Forms.Panel pnlFacDescripCobro;
        private System.Windows.Forms.Label lblSupFacDescripCobro;
        private System.Windows.Forms.Panel separador10;
        private System.Windows.Forms.CheckBox chkFacDescripCobro;
        private System.Windows.Forms.Panel pnlFacCuentasIVA;
        private System.Windows.Forms.Panel separador9;
        private System.Windows.Forms.CheckBox chkFacCuentasIVA;
        private System.Windows.Forms.Panel pnlFacClasificacioIVA;
        private System.Windows.Forms.Panel separador8;
        private System.Windows.Forms.CheckBox chkFacIVA;
        private System.Windows.Forms.Panel pnlFacRecargo;
        private System.Windows.Forms.Panel separador7;
        private System.Windows.Forms.CheckBox chkFacRecargo;
        private System.Windows.Forms.Panel pnlFacIGIC;
        private System.Windows.Forms.Panel separador6;
        private System.Windows.Forms.CheckBox chkFacIGIC;
        private System.Windows.Forms.Panel pnlFacIRPF;
        private System.Windows.Forms.Panel separador5;
        private System.Windows.Forms.CheckBox chkFacIRPF;
        private System.Windows.Forms.Panel pnlFacImpagados;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Panel separador4;
        private System.Windows.Forms.CheckBox chkFacImpagados;
        private System.Windows.Forms.Panel pnlSeparador11;
        private System.Windows.Forms.Panel separador11;
        private System.Windows.Forms.Panel pnlDocPresupuestoCli;
        private System.Windows.Forms.Label lblPresupuestoCli;
        private System.Windows.Forms.Button btnPlantillaPresupuesto;
        private System.Windows.Forms.TextBox txtPlantillaPresupuestoCli;
        private System.Windows.Forms.Panel pnlDocPedidoCli;
        private System.Windows.Forms.Label lblPedidoCli;
        private System.Windows.Forms.Button btnPlantillaPedido;
        private System.Windows.Forms.TextBox txtPlantillaPedidoCli;
        private System.Windows.Forms.Panel pnlDocAlbCli;
        private System.Windows.Forms.Label lblAlbaranCli;
        private System.Windows.Forms.Button btnPlantillaAlbaran;
        private System.Windows.Forms.TextBox txtPlantillaAlbaranCli;
        private System.Windows.Forms.Panel pnlDocProfCli;
        private System.Windows.Forms.Label lblProformaCli;
        private System.Windows.Forms.Button btnPlantillaProforma;
        private System.Windows.Forms.TextBox txtPlantillaProformaCli;
        private System.Windows.Forms.Panel pnlDocFacCli;
        private System.Windows.Forms.Label lblFacturaCli;
        private System.Windows.Forms.Button btnPlantillaFactura;
        private System.Windows.Forms.TextBox txtPlantillaFacturaCli;
        private System.Windows.Forms.Panel pnlEmitidaCli;
        private System.Windows.Forms.Label lblEmitidaCli;
        private System.Windows.Forms.Panel pnlDocProfExp;
        private System.Windows.Forms.Label lblProformaExp;
        private System.Windows.Forms.Button btnPlantillaProfExp;
        private System.Windows.Forms.TextBox txtPlantillaProformaExp;
        private System.Windows.Forms.Panel pnlDocFacExp;
        private System.Windows.Forms.Label lblFacturaExp;
        private System.Windows.Forms.Button btnPlantillaFacExp;
        private System.Windows.Forms.TextBox txtPlantillaFacturaExp;
        private System.Windows.Forms.Panel pnlEmitidaExp;
        private System.Windows.Forms.Label lblEmitidaExp;
        private System.Windows.Forms.Panel pnlFacPlant1;
        private System.Windows.Forms.Label lblEmitidaPlant;
        private System.Windows.Forms.Panel pnlAreaGasto;
        private System.Windows.Forms.CheckBox chkAreaGastos;
        private System.Windows.Forms.Panel pnlSaldoPrevias;
        private System.Windows.Forms.CheckBox chkSaldoPreviaRealizada;
        private System.Windows.Forms.Panel pnlTipoAbono;
        private System.Windows.Forms.Panel separador13;
        private Controles.MNCampo txtTipoRectificacion;
        private Controles.MNCampo txtTipoFactura;
        private System.Windows.Forms.Label lblTipoAbono;
        private System.Windows.Forms.Panel PnlMostrarArea;
        private System.Windows.Forms.CheckBox chkMostrarArea;
        private System.Windows.Forms.Panel pnlMostrarRefServSupGast;
        private System.Windows.Forms.CheckBox chkMostrarRefServSupGast;
        private System.Windows.Forms.Panel pnlFactRefRecibo;
        private System.Windows.Forms.CheckBox chkFacRefRecibo;
        private System.Windows.Forms.Panel pnlFactImprimirPDF;
        private System.Windows.Forms.Panel separador12;
        private System.Windows.Forms.CheckBox chkFactImprimirPDF;
        private System.Windows.Forms.Panel pnlDocParteCli;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Button btnPlantillaParte;
        private System.Windows.Forms.TextBox txtPlantillaParteCli;
        private System.Windows.Forms.Panel pnlFacPlantillas;
        private System.Windows.Forms.Panel pnlFacPlantExp;
        private System.Windows.Forms.Panel pnlFacPlantCli;
        private System.Windows.Forms.Panel pnlSeparadorV;
        private System.Windows.Forms.Panel pnlContenido;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkRecEq;
    }
}
