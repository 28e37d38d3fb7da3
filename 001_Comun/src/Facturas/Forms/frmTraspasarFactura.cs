/*
 * A dialog that turns a source document (proforma, delivery note or other type) into an official
 * invoice or another proforma-type document. The constructor stores the arguments and then
 * Inicializar prepares the sub-panels: payment terms (pnlFormaCobro), target type (pnlFacturar),
 * number and series (pnlNumeroFactura) and the VAT rate list. The radio buttons and the
 * type-change event keep these panels in step while the dialog is open. On Aceptar the panels
 * write into the public ifactura field. When not grouping, the form calls
 * ServicioFacturacion.traspasarProformaAIFactura itself. When grouping, it only returns
 * DialogResult.OK and leaves ifactura for the caller.
 */
using Comun.Facturas.Paneles;
using Controles;
using Modelo;
using Modelo.Clases;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// The dialog expects a non-null proforma, because Inicializar reads proforma.tipoprof and
    /// proforma.inumexp without checking.
    /// </summary>
    public class frmTraspasarFactura : Controles.IxraLix.MNAdjustableForm
    {
        /// <summary>
        /// Shared session context; the properties below read through it, so it must be set before
        /// InitializeComponent and Inicializar run.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;

        /// <summary>
        /// Casts the context to ContextoCom, so a plain ContextoUsu that is not a ContextoCom
        /// throws InvalidCastException here.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config config { get { return contexto.configuracion; } }

        private int ejercicio;
        /// <summary>
        /// Filled by CargarTiposIva and scanned again by CubrirDatosIva, so both work from the same
        /// rows.
        /// </summary>
        private DataTable tiposiva = new DataTable();
        /// <summary>
        /// Data source of cboIva: key -1 maps to a blank entry, and each other key comes from
        /// column index 5 of a tiposiva row.
        /// </summary>
        private Dictionary<long, string> diciva = new Dictionary<long, string>();

        /// <summary>
        /// Passed to the transfer service, and together with radFPagoOff it triggers the receipts
        /// check in btnAceptar_Click.
        /// </summary>
        bool bborrar;
        /// <summary>
        /// When true, the dialog only fills ifactura and returns OK; it performs no transfer and
        /// hides the "all proformas" and payment-term choices.
        /// </summary>
        bool agruparfactura;

        /// <summary>
        /// Source document whose type, client and payment terms seed the dialog.
        /// </summary>
        proforma proforma;

        /// <summary>
        /// factura que devuelve diseñador
        /// </summary>
        public IFactura ifactura;

        /// <summary>
        /// Layout: panel1 holds the type selector, pnlDatosFactura the number, pnlAvanzado the
        /// payment terms on the left and a flow panel of three option groups on the right.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private Comun.Facturas.Paneles.pnlFacturar pnlFacturar;
        private System.Windows.Forms.Panel pnlDatosFactura;
        private Comun.Facturas.Paneles.pnlNumeroFactura pnlNumeroFactura;
        private System.Windows.Forms.Panel pnlAvanzado;
        private Comun.Facturas.Pestañas.pnlFormaCobro pnlFormaCobro;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel groupFPago;
        private System.Windows.Forms.RadioButton radFPagoOff;
        private System.Windows.Forms.RadioButton radFPagoOn;
        private System.Windows.Forms.Label lblTraspasar;
        private System.Windows.Forms.Panel panelDcha;
        private System.Windows.Forms.Panel groupFacturar;
        private System.Windows.Forms.RadioButton radAllProf;
        private System.Windows.Forms.RadioButton radSingleProf;
        private System.Windows.Forms.Label lblProf;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel groupIva;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkIva;
        private MNComboValores cboIva;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// cosntructor del form frmTraspasarFactura
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="proforma"></param>
        public frmTraspasarFactura(Modelo.Contexto.ContextoUsu contexto, proforma proforma, bool bborrar, bool agruparfactura = false)
        {
            // Fields are set before InitializeComponent and Inicializar because Inicializar
            // branches on agruparfactura and reads proforma.
            this.contexto = contexto;
            this.proforma = proforma;
            this.bborrar = bborrar;
            this.agruparfactura = agruparfactura;

            InitializeComponent();

            Inicializar();
        }

        /// <summary>
        /// Hides the "all proformas" group and places groupFPago at the position groupFacturar had.
        /// </summary>
        private void OcultarGroupBoxFacturar()
        {
            groupFacturar.Visible = false;

            groupFPago.Location = groupFacturar.Location;
        }

        /// <summary>
        /// Loads the payment terms stored on the source document; radFPagoOn and Inicializar use
        /// this.
        /// </summary>
        private void RellenarDatosFPago()
        {
            if (proforma != null)
                pnlFormaCobro.CargarDatos(proforma);
        }

        /// <summary>
        /// Loads the client's own payment terms, found by the proforma's inumexp, so the user
        /// starts from the client defaults when the terms are not carried over.
        /// </summary>
        private void RellenarDatosFPagoCliente()
        {
            if (proforma != null)
            {
                if (proforma != null)
                {
                    int inumexp = proforma.inumexp;
                    clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, inumexp, true);

                    pnlFormaCobro.CargarDatos(cliente);
                }
            }
        }

        private void CargarPanelNumFactura(ClaseCuenta tipo)
        {
            pnlNumeroFactura.ResetearCampos(tipo);
        }

        /// <summary>
        /// The order matters: pnlFormaCobro gets its Tipo before Inicializar, and the pnlFacturar
        /// handler is attached only after pnlFacturar.Inicializar, so events raised inside that
        /// call do not reach this form.
        /// </summary>
        void Inicializar()
        {
            // Carga panel formaCobro
            pnlFormaCobro.Tipo = Pestañas.pnlFormaCobro.ETipo.TraspasarFactura;
            pnlFormaCobro.Inicializar(contexto, Pestañas.pnlFormaCobro.Origen.Entidad);

            // Carga panel pnlFacturar
            ClaseCuenta tipo = (ClaseCuenta)proforma.tipoprof;
            pnlFacturar.Inicializar(config, tipo);

            pnlFacturar.CheckCambiado += new pnlFacturar.CheckCambiadoHandler(pnlFacturar_CheckCambiado);

            // Carga panel pnlNumeroFactura
            pnlNumeroFactura.Inicializar(instancia, numEmpresa, operador, config, 0, false, false);

            //Cargar ultimo número de factura

            clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, proforma.inumexp, false);

            // Uses the client's default series, or null when no client is found for inumexp.
            pnlNumeroFactura.CargarNumeroFactura(cli == null ? null : cli.SerieDefecto);

            if (agruparfactura)
            {
                //En este caso no se puede borrar la proforma
                //Ademas se pone el boton de fpago en off
                MostrarTraspasarTodasYFPago(false);
                // When grouping, the proforma's terms are loaded into editable fields even though
                // groupFPago is hidden.
                RellenarDatosFPago();
                pnlFormaCobro.HabilitarCampos(true);
            }
            else
            {
                // Delivery note: only groupFPago stays visible. Proforma: both groups are shown.
                // Any other type loads no payment terms here, and groupFacturar keeps its hidden
                // designer state.
                if (tipo == ClaseCuenta.ALBARAN)
                {
                    OcultarGroupBoxFacturar();
                    RellenarDatosFPago();
                }
                else if (tipo == ClaseCuenta.PROFORMA)
                {
                    MostrarTraspasarTodasYFPago(true);
                    RellenarDatosFPago();
                }
            }
            CargarTiposIva();
        }

        /// <summary>
        /// Validates the request, fills ifactura from the panels and then either runs the transfer
        /// or hands ifactura back to the caller.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            proforma proforma2 = null;

            //guardar datos
            if (pnlFacturar.TipoSeleccionado() == ClaseCuenta.OFICIAL)
                ifactura = new facturas();
            else
                ifactura = new proforma((ClaseCuenta)(-1));

            //no se pueden generar facturas sin el cif cubierto
            if (string.IsNullOrEmpty(proforma.nifcli) && pnlFacturar.TipoSeleccionado() == ClaseCuenta.OFICIAL)
            {
                // The missing-NIF block applies only when an OFICIAL target is built from a source
                // that is not already OFICIAL.
                if (proforma.tipoprof != (int)ClaseCuenta.OFICIAL)
                {
                    MessageBox.Show("No se puede facturar sin tener el NIF cubierto");
                    return;
                }
            }
            //comprobar que si se borra la proforma y no se esta traspasando el fpago,
            //no puede tener recibos de factura
            if (agruparfactura == false)
            {
                // Deleting the source without carrying its terms is refused when the service
                // reports receipts or remitted receipts; mensaje names which.
                if (bborrar && radFPagoOff.Checked)
                {
                    string mensaje = "";
                    if (ServicioFacturacion.EsFacturaConRecibosORecibosRemesados(new ContextoUsu(instancia, numEmpresa, null, null, null), proforma.yearfact, proforma.inumfactura, proforma.codsubusu, null, out mensaje))
                    {
                        MessageBox.Show("No se puede traspasar porque tiene " + mensaje + " y has seleccionado eliminar proforma y no traspasar forma de pago.");
                        return;
                    }
                }
            }

            // True when the user chose to carry the payment terms over. In that case the terms
            // panel is not saved into the new document below.
            bool bsoloprimerafp = radFPagoOn.Checked;
            // Invoicing all of a client's proformas is possible only for a PROFORMA source, which
            // is also the only case where radAllProf is shown.
            bool facturarporcliente = proforma.tipoprof == (int)ClaseCuenta.PROFORMA && radAllProf.Checked;

            // Traspasa la Factura
            int nTraspasadas = 0;

            // The fiscal year comes from the accounting date's year, passed through
            // obtenerUltimoEjercicioDisponible.
            int ejercicio2 = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, pnlNumeroFactura.FechaContabilidad.Year);

            //es importante poner esto ultimo para la cuenta contable que cubre pnlNumerofactura
            pnlNumeroFactura.GuardarDatos(ifactura);

            //hay que guardar el codsubusu
            //en la proformas

            ifactura.codsubusu = proforma.codsubusu;

            // Payment terms from the panel are written when the user chose not to carry them over,
            // and always when grouping.
            if (!bsoloprimerafp || agruparfactura)
                pnlFormaCobro.GuardarDatos(ifactura);

            int tipoprof = 0;
            if (pnlFacturar.TipoSeleccionado() != ClaseCuenta.OFICIAL)
            {
                // For a non-official target, ifactura is the proforma built above with type -1,
                // and its real type is set here from the selector.
                proforma2 = (proforma)ifactura;
                proforma2.tipoprof = (int)pnlFacturar.TipoSeleccionado();
                tipoprof = proforma2.tipoprof;
            }

            if (agruparfactura == false)
            {
                datoscontables datosiva = null;

                // A VAT override is used only for an official invoice with chkIva ticked;
                // CubrirDatosIva can still return null, and then no note about VAT is shown.
                if (ifactura is facturas && chkIva.Checked)
                {
                    datosiva = CubrirDatosIva();
                }

                string cadenaiva = "";

                if (datosiva != null)
                    cadenaiva = "Se ha modificado el iva. Revise los cobros de la factura.";
                    
                string mensaje = ServicioFacturacion.traspasarProformaAIFactura(instancia, numEmpresa, proforma, ifactura, bsoloprimerafp, facturarporcliente, bborrar, config, ejercicio2, ref nTraspasadas, false, datosiva);

                // A non-empty message is a notice, not a failure: the transfer has happened and
                // the form still closes.
                if (!string.IsNullOrEmpty(mensaje))
                {
                    MessageBox.Show(mensaje, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //al final aunque salga el mensaje de aviso tambien se ha traspasado y cerramos
                }
                else
                {
                    if (facturarporcliente)
                        MessageBox.Show("Se han traspasado " + nTraspasadas + " proformas." + cadenaiva);
                    else
                        MessageBox.Show("Factura Proforma traspasada." + cadenaiva, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // Only the grouping path sets DialogResult to OK; the caller then reads ifactura.
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            base.Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Not carrying terms over: the fields become editable and are refilled from the client
        /// record.
        /// </summary>
        private void radFPagoOff_Click(object sender, EventArgs e)
        {
            pnlFormaCobro.HabilitarCampos(true);

            RellenarDatosFPagoCliente();
        }

        /// <summary>
        /// Carrying terms over: the fields are locked and show the source document's terms.
        /// </summary>
        private void radFPagoOn_Click(object sender, EventArgs e)
        {
            pnlFormaCobro.HabilitarCampos(false);

            RellenarDatosFPago();
        }

        /// <summary>
        /// evento para poner o quitar fecha contabilidad en funcion del check de pnlfacturar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tipo"></param>
        void pnlFacturar_CheckCambiado(object sender, ClaseCuenta tipo)
        {
            // The accounting date is shown only for OFICIAL. Each type change also shows
            // pnlAvanzado, sets the height to 520, resets the number fields for that type and
            // shows the VAT group only for official invoices.
            pnlNumeroFactura.MostrarFechaContabilidad = tipo == ClaseCuenta.OFICIAL ? pnlNumeroFactura.EMostrarCampo.Mostrar : pnlNumeroFactura.EMostrarCampo.NoMostrar;

            pnlAvanzado.Visible = true;
            this.Height = 520;
                

            CargarPanelNumFactura(tipo);

            MostrarIva(tipo == ClaseCuenta.OFICIAL);
        }

        /// <summary>
        /// Called once from Inicializar; any repeated key, including a second -1, makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private void CargarTiposIva()
        {
            cboIva.Items.Clear();

            // The VAT classes are read for AppContext.AppContext.ejercicio, not for the accounting
            // date chosen later.
            tiposiva = ServicioFacturacion.obtenerClasesIva(instancia, numEmpresa, AppContext.AppContext.ejercicio);

            DataRowCollection drc = tiposiva.Rows;

            BindingSource bs = new BindingSource();

            diciva.Add(-1, "");

            foreach (DataRow dr in drc)
                diciva.Add(Convert.ToInt64(dr[5]), dr[1].ToString() + "(" + dr[6].ToString() + ")");

            bs.DataSource = diciva;

            cboIva.DisplayMember = "Value";
            cboIva.ValueMember = "Key";
            cboIva.DataSource = bs;
        }

        private void MostrarIva(bool EsFactura)
        {
            groupIva.Visible = EsFactura;
        }

        private void MostrarTraspasarTodasYFPago(bool bmostrar)
        {
            groupFacturar.Visible = bmostrar;
            groupFPago.Visible = bmostrar;
        }

        /// <summary>
        /// Builds the VAT data for the rate chosen in cboIva. It returns a row's data only when its
        /// numcta equals the selected key, and null otherwise, as for the empty -1 entry.
        /// </summary>
        public datoscontables CubrirDatosIva()
        {
            datoscontables dc = null;

            // The key comes back as text, for example "-1" for the blank entry, and is compared
            // with each row's numcta as a string.
            string cuenta = Convert.ToString(cboIva.SelectedValue);

            if (!string.IsNullOrEmpty(cuenta))
            {
                dc = new datoscontables();

                foreach (DataRow dr in this.tiposiva.Rows)
                {
                    // The first row whose numcta matches wins; later rows with the same account
                    // are ignored.
                    if (dr["numcta"].ToString() == Convert.ToString(cuenta))
                    {
                        dc.ctaiva = Convert.ToString(dr["numcta"]);

                        if (!dr.IsNull("iva"))
                        {
                            dc.poriva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(dr["iva"]));
                            dc.iva = dc.poriva;
                        }

                        //si recargo, return tambien el % you know

                        bool recargo = FactoriaConexionSqlServer.getNullableBool(dr["recargo"]) ?? false;

                        // Example: iva 21 and recargo true with recequ 5.2 gives poriva 21,
                        // porrecargo 5.2 and iva 26.2. If iva is null, iva ends up as 0 + 5.2.
                        if (recargo)
                        {
                            dc.porrecargo = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(dr["recequ"]));
                            dc.iva = (dc.iva ?? 0) + (dc.porrecargo ?? 0);  //si es un recargo de equivalencia devolver tambien la suma que es la q necesita el hito
                        }

                        return dc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Disposes designer components and then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. radSingleProf and radFPagoOn start checked and groupFacturar starts
        /// hidden, so Inicializar only needs to change what differs. Enter triggers Aceptar, and
        /// Escape or Cancelar closes the form with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFacturar = new Comun.Facturas.Paneles.pnlFacturar();
            this.pnlDatosFactura = new System.Windows.Forms.Panel();
            this.pnlNumeroFactura = new Comun.Facturas.Paneles.pnlNumeroFactura();
            this.pnlAvanzado = new System.Windows.Forms.Panel();
            this.panelDcha = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupFacturar = new System.Windows.Forms.Panel();
            this.radAllProf = new System.Windows.Forms.RadioButton();
            this.radSingleProf = new System.Windows.Forms.RadioButton();
            this.lblProf = new System.Windows.Forms.Label();
            this.groupFPago = new System.Windows.Forms.Panel();
            this.radFPagoOff = new System.Windows.Forms.RadioButton();
            this.radFPagoOn = new System.Windows.Forms.RadioButton();
            this.lblTraspasar = new System.Windows.Forms.Label();
            this.groupIva = new System.Windows.Forms.Panel();
            this.cboIva = new MNComboValores();
            this.chkIva = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlFormaCobro = new Comun.Facturas.Pestañas.pnlFormaCobro();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1.SuspendLayout();
            this.pnlDatosFactura.SuspendLayout();
            this.pnlAvanzado.SuspendLayout();
            this.panelDcha.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupFacturar.SuspendLayout();
            this.groupFPago.SuspendLayout();
            this.groupIva.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFacturar);
            this.panel1.Location = new System.Drawing.Point(4, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(510, 35);
            this.panel1.TabIndex = 0;
            // 
            // pnlFacturar
            // 
            this.pnlFacturar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFacturar.Location = new System.Drawing.Point(0, 0);
            this.pnlFacturar.Name = "pnlFacturar";
            this.pnlFacturar.Size = new System.Drawing.Size(510, 35);
            this.pnlFacturar.TabIndex = 0;
            // 
            // pnlDatosFactura
            // 
            this.pnlDatosFactura.Controls.Add(this.pnlNumeroFactura);
            this.pnlDatosFactura.Location = new System.Drawing.Point(4, 44);
            this.pnlDatosFactura.Name = "pnlDatosFactura";
            this.pnlDatosFactura.Size = new System.Drawing.Size(510, 35);
            this.pnlDatosFactura.TabIndex = 1;
            // 
            // pnlNumeroFactura
            // 
            this.pnlNumeroFactura.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlNumeroFactura.Fecha = new System.DateTime(2016, 9, 19, 8, 31, 41, 707);
            this.pnlNumeroFactura.FechaContabilidad = new System.DateTime(2018, 5, 7, 14, 45, 43, 16);
            this.pnlNumeroFactura.Location = new System.Drawing.Point(0, 0);
            this.pnlNumeroFactura.MostrarFechaContabilidad = Comun.Facturas.Paneles.pnlNumeroFactura.EMostrarCampo.Mostrar;
            this.pnlNumeroFactura.Name = "pnlNumeroFactura";
            this.pnlNumeroFactura.NumDocu = "";
            this.pnlNumeroFactura.Numero = 1;
            this.pnlNumeroFactura.Serie = "";
            this.pnlNumeroFactura.Size = new System.Drawing.Size(503, 35);
            this.pnlNumeroFactura.TabIndex = 0;
            // 
            // pnlAvanzado
            // 
            this.pnlAvanzado.AutoScroll = true;
            this.pnlAvanzado.Controls.Add(this.panelDcha);
            this.pnlAvanzado.Controls.Add(this.panel2);
            this.pnlAvanzado.Location = new System.Drawing.Point(4, 86);
            this.pnlAvanzado.Name = "pnlAvanzado";
            this.pnlAvanzado.Size = new System.Drawing.Size(510, 339);
            this.pnlAvanzado.TabIndex = 2;
            // 
            // panelDcha
            // 
            this.panelDcha.Controls.Add(this.flowLayoutPanel1);
            this.panelDcha.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDcha.Location = new System.Drawing.Point(286, 0);
            this.panelDcha.Name = "panelDcha";
            this.panelDcha.Size = new System.Drawing.Size(221, 339);
            this.panelDcha.TabIndex = 2;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupFacturar);
            this.flowLayoutPanel1.Controls.Add(this.groupFPago);
            this.flowLayoutPanel1.Controls.Add(this.groupIva);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(221, 339);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // groupFacturar
            // 
            this.groupFacturar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupFacturar.Controls.Add(this.radAllProf);
            this.groupFacturar.Controls.Add(this.radSingleProf);
            this.groupFacturar.Controls.Add(this.lblProf);
            this.groupFacturar.Location = new System.Drawing.Point(10, 3);
            this.groupFacturar.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.groupFacturar.Name = "groupFacturar";
            this.groupFacturar.Size = new System.Drawing.Size(200, 70);
            this.groupFacturar.TabIndex = 3;
            this.groupFacturar.Visible = false;
            // 
            // radAllProf
            // 
            this.radAllProf.AutoSize = true;
            this.radAllProf.Location = new System.Drawing.Point(7, 44);
            this.radAllProf.Name = "radAllProf";
            this.radAllProf.Size = new System.Drawing.Size(173, 17);
            this.radAllProf.TabIndex = 2;
            this.radAllProf.Text = "Todas las Proforma del cliente";
            this.radAllProf.UseVisualStyleBackColor = true;
            // 
            // radSingleProf
            // 
            this.radSingleProf.AutoSize = true;
            this.radSingleProf.Checked = true;
            this.radSingleProf.Location = new System.Drawing.Point(7, 21);
            this.radSingleProf.Name = "radSingleProf";
            this.radSingleProf.Size = new System.Drawing.Size(139, 17);
            this.radSingleProf.TabIndex = 1;
            this.radSingleProf.TabStop = true;
            this.radSingleProf.Text = "Proforma seleccionada";
            this.radSingleProf.UseVisualStyleBackColor = true;
            // 
            // lblProf
            // 
            this.lblProf.AutoSize = true;
            this.lblProf.Location = new System.Drawing.Point(4, 4);
            this.lblProf.Name = "lblProf";
            this.lblProf.Size = new System.Drawing.Size(97, 13);
            this.lblProf.TabIndex = 0;
            this.lblProf.Text = "Facturar Proforma";
            // 
            // groupFPago
            // 
            this.groupFPago.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupFPago.Controls.Add(this.radFPagoOff);
            this.groupFPago.Controls.Add(this.radFPagoOn);
            this.groupFPago.Controls.Add(this.lblTraspasar);
            this.groupFPago.Location = new System.Drawing.Point(10, 79);
            this.groupFPago.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.groupFPago.Name = "groupFPago";
            this.groupFPago.Size = new System.Drawing.Size(200, 70);
            this.groupFPago.TabIndex = 1;
            // 
            // radFPagoOff
            // 
            this.radFPagoOff.AutoSize = true;
            this.radFPagoOff.Location = new System.Drawing.Point(7, 44);
            this.radFPagoOff.Name = "radFPagoOff";
            this.radFPagoOff.Size = new System.Drawing.Size(154, 17);
            this.radFPagoOff.TabIndex = 2;
            this.radFPagoOff.Text = "No Traspasar Formas Pago";
            this.radFPagoOff.UseVisualStyleBackColor = true;
            this.radFPagoOff.Click += new System.EventHandler(this.radFPagoOff_Click);
            // 
            // radFPagoOn
            // 
            this.radFPagoOn.AutoSize = true;
            this.radFPagoOn.Checked = true;
            this.radFPagoOn.Location = new System.Drawing.Point(7, 21);
            this.radFPagoOn.Name = "radFPagoOn";
            this.radFPagoOn.Size = new System.Drawing.Size(137, 17);
            this.radFPagoOn.TabIndex = 1;
            this.radFPagoOn.TabStop = true;
            this.radFPagoOn.Text = "Traspasar Formas Pago";
            this.radFPagoOn.UseVisualStyleBackColor = true;
            this.radFPagoOn.Click += new System.EventHandler(this.radFPagoOn_Click);
            // 
            // lblTraspasar
            // 
            this.lblTraspasar.AutoSize = true;
            this.lblTraspasar.Location = new System.Drawing.Point(4, 4);
            this.lblTraspasar.Name = "lblTraspasar";
            this.lblTraspasar.Size = new System.Drawing.Size(107, 13);
            this.lblTraspasar.TabIndex = 0;
            this.lblTraspasar.Text = "Traspasar a Facturas";
            // 
            // groupIva
            // 
            this.groupIva.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupIva.Controls.Add(this.cboIva);
            this.groupIva.Controls.Add(this.chkIva);
            this.groupIva.Controls.Add(this.label1);
            this.groupIva.Location = new System.Drawing.Point(10, 155);
            this.groupIva.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.groupIva.Name = "groupIva";
            this.groupIva.Size = new System.Drawing.Size(200, 74);
            this.groupIva.TabIndex = 4;
            // 
            // cboIva
            // 
            this.cboIva.FormattingEnabled = true;
            this.cboIva.Location = new System.Drawing.Point(7, 44);
            this.cboIva.Name = "cboIva";
            this.cboIva.Size = new System.Drawing.Size(169, 21);
            this.cboIva.TabIndex = 3;
            // 
            // chkIva
            // 
            this.chkIva.AutoSize = true;
            this.chkIva.Location = new System.Drawing.Point(7, 21);
            this.chkIva.Name = "chkIva";
            this.chkIva.Size = new System.Drawing.Size(169, 17);
            this.chkIva.TabIndex = 2;
            this.chkIva.Text = "Aplicar % IVA a toda la factura";
            this.chkIva.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Modificar IVA";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlFormaCobro);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(286, 339);
            this.panel2.TabIndex = 4;
            // 
            // pnlFormaCobro
            // 
            this.pnlFormaCobro.AutoSize = true;
            this.pnlFormaCobro.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlFormaCobro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFormaCobro.Location = new System.Drawing.Point(0, 0);
            this.pnlFormaCobro.mostrarchkCobrarFactura = false;
            this.pnlFormaCobro.mostrarConcepto = true;
            this.pnlFormaCobro.mostrarFechaResto = true;
            this.pnlFormaCobro.mostrarpnlSeleccionDia = false;
            this.pnlFormaCobro.mostrarpnlSeleccionPlazo = false;
            this.pnlFormaCobro.Name = "pnlFormaCobro";
            this.pnlFormaCobro.ocultarFechaPrimeraPrevision = false;
            this.pnlFormaCobro.Size = new System.Drawing.Size(286, 339);
            this.pnlFormaCobro.TabIndex = 0;
            this.pnlFormaCobro.valorchkCobrarFactura = false;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 433);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(516, 48);
            this.pnlBotones.TabIndex = 3;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(261, 4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(165, 4);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmTraspasarFactura
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(516, 481);
            this.Controls.Add(this.pnlBotones);
            this.Controls.Add(this.pnlAvanzado);
            this.Controls.Add(this.pnlDatosFactura);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTraspasarFactura";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Traspasar";
            this.panel1.ResumeLayout(false);
            this.pnlDatosFactura.ResumeLayout(false);
            this.pnlAvanzado.ResumeLayout(false);
            this.panelDcha.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupFacturar.ResumeLayout(false);
            this.groupFacturar.PerformLayout();
            this.groupFPago.ResumeLayout(false);
            this.groupFPago.PerformLayout();
            this.groupIva.ResumeLayout(false);
            this.groupIva.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
