/*
 * Shows and edits the accounting accounts of either a client record (clientes) or an expediente
 * (expedien), using six account selectors plus two combos for the IVA and IRPF accounts. One of
 * the two Inicializar overloads must run first: it stores the connection context, hooks the combo
 * events, sets visibility from the client type, and then calls CargarDatos. CargarDatos prepares
 * the selectors and reloads both combos before copying the entity's values in, and GuardarDatos
 * later copies the edited values back onto an entity. A non-null _expediente switches every step
 * into expediente mode.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using static Modelo.Configuracion.Visualizacion;
using Comun.Cuentas.Auxiliar;

namespace Comun.Facturas.Paneles {
    using static Modelo.Factorias.Servicios;
    public partial class pnlConfigCuentas : UserControl {
        string _instancia;
        int _numEmpresa;
        int _ejercicio;
        /// <summary>
        /// Its bverContPGC field decides the selectors: equal to 1, they are initialized and saved;
        /// any other value hides them and skips saving them.
        /// </summary>
        config _configuracion;
        /// <summary>
        /// Drives both the visibility rules in OpcionesVisualizacion and the prefixes in
        /// SetPrefijosCuentas.
        /// </summary>
        ServicioClientes.tipoCliente _tipo;

        /// <summary>
        /// These tables are the combos' DataSource, so a combo's SelectedIndex is also the row
        /// index the change handlers read from them.
        /// </summary>
        DataTable tiposiva;
        DataTable tiposirpf;

        /// <summary>
        /// Passed only to ctaCliente's Inicializar; the expediente overload never reassigns it, so
        /// it keeps this initial instance there.
        /// </summary>
        clientes cli = new clientes();
        /// <summary>
        /// Non-null means expediente mode (esExpediente).
        /// </summary>
        expedien _expediente = null;

        public bool esExpediente => _expediente != null;

        public pnlConfigCuentas() {
            InitializeComponent();
        }

        /// <summary>
        /// cli must be assigned before CargarDatos, because InicializarCuentas hands it to
        /// ctaCliente.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, config configuracion, int ejercicio, clientes cliente) {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _ejercicio = ejercicio;
            // A null cliente or a null tipobd both cast 0 to tipoCliente.
            _tipo = (ServicioClientes.tipoCliente)(cliente?.tipobd ?? 0);
            _configuracion = configuracion;
            CargarEventos();

            cli = cliente;

            OpcionesVisualizacion();
            CargarDatos(cliente);
        }

        /// <summary>
        /// _expediente is set before OpcionesVisualizacion, which reads esExpediente; the type is
        /// forced to Cliente.
        /// </summary>
        public void Inicializar(string instancia, int numEmpresa, config configuracion, int ejercicio, expedien expediente) {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _ejercicio = ejercicio;
            _configuracion = configuracion;
            _expediente = expediente;
            _tipo = ServicioClientes.tipoCliente.Cliente;
            CargarEventos();
            OpcionesVisualizacion();
            CargarDatos(_expediente);
        }

        /// <summary>
        /// Handlers attach to the inner CampoCombo of each MNCampo, not to the MNCampo itself.
        /// </summary>
        void CargarEventos() {
            cbCuentaIVA.CampoCombo.KeyPress += ctaIVA_keyPress;
            cbCuentaIVA.CampoCombo.SelectedIndexChanged += ctaIVA_valorCambiado;
            cbCuentaIRPF.CampoCombo.KeyPress += ctaIRPF_keyPress;
            cbCuentaIRPF.CampoCombo.SelectedIndexChanged += ctaIRPF_valorCambiado;

            cbCuentaIVA.CampoCombo.DropDown += cta_DropDown;
            cbCuentaIRPF.CampoCombo.DropDown += cta_DropDown;
        }

        /// <summary>
        /// Proveedor hides ventas and banco/caja, and impagados and prov/gastos show only for
        /// Cliente or an expediente. InicializarCuentas can still hide every selector afterwards
        /// when bverContPGC is not 1.
        /// </summary>
        void OpcionesVisualizacion() {
            string descripTipo = _tipo.ToDescription();

            ctaCliente.Etiqueta = $"Cuenta Contable {descripTipo}";
            ctaCliente.Visible = !esExpediente;

            ctaImpagados.Visible = _tipo == ServicioClientes.tipoCliente.Cliente || esExpediente;

            ctaProvGastos.Visible = _tipo == ServicioClientes.tipoCliente.Cliente || esExpediente;

            ctaVentas.Visible = !(_tipo == ServicioClientes.tipoCliente.Proveedor);
            ctaVentas.Etiqueta = "Cuenta Contable Ventas (Honorarios)";

            ctaBancoCaja.Visible = !(_tipo == ServicioClientes.tipoCliente.Proveedor);

            ctaCobroFact.Etiqueta = "Cuenta Contable Cobro";

            // In a closed exercise both combos become read-only; cta_DropDown also closes their
            // lists.
            cbCuentaIVA.SoloLectura = cbCuentaIRPF.SoloLectura = ServicioComun.esEjercicioCerrado(_instancia, _numEmpresa, _ejercicio);
        }

        /// <summary>
        /// Combos are reloaded before a value is selected, so SelectedValue is matched against the
        /// fresh numcta values. With a null cliente it returns right after setup, assigning
        /// nothing.
        /// </summary>
        public void CargarDatos(clientes cliente) {
            InicializarCuentas();
            CargarTiposIvaIrpf();
            if (cliente == null) return;

            ctaCliente.NumeroCuenta = cliente.cuencont;
            ctaProvGastos.NumeroCuenta = cliente.CtaProvSupl;
            ctaImpagados.NumeroCuenta = cliente.ctaimpagado;
            ctaCobroFact.NumeroCuenta = cliente.ctacobrocli;
            ctaVentas.NumeroCuenta = cliente.ctaventas;
            ctaBancoCaja.NumeroCuenta = cliente.ctabancocaja;
            // A null account sets SelectedIndex to -1, which fires ctaIVA_valorCambiado and clears
            // the percentage field.
            if (cliente.ctaiva != null) cbCuentaIVA.CampoCombo.SelectedValue = cliente.ctaiva; else cbCuentaIVA.CampoCombo.SelectedIndex = -1;
            if (cliente.ctairpf != null) cbCuentaIRPF.CampoCombo.SelectedValue = cliente.ctairpf; else cbCuentaIRPF.CampoCombo.SelectedIndex = -1;
        }
        /// <summary>
        /// Same order as the client overload; an expediente has no field for ctaCliente, which
        /// stays hidden.
        /// </summary>
        public void CargarDatos(expedien expediente) {
            InicializarCuentas();
            CargarTiposIvaIrpf();
            if (expediente == null) return;

            ctaProvGastos.NumeroCuenta = expediente.ctaprovgast;
            ctaImpagados.NumeroCuenta = expediente.ctaimpagado;
            ctaCobroFact.NumeroCuenta = expediente.ctacobroexp;
            ctaVentas.NumeroCuenta = expediente.ctaventas;
            ctaBancoCaja.NumeroCuenta = expediente.ctabancocaja;
            if (expediente.ctaiva != null) cbCuentaIVA.CampoCombo.SelectedValue = expediente.ctaiva; else cbCuentaIVA.CampoCombo.SelectedIndex = -1;
            if (expediente.ctairpf != null) cbCuentaIRPF.CampoCombo.SelectedValue = expediente.ctairpf; else cbCuentaIRPF.CampoCombo.SelectedIndex = -1;
        }

        /// <summary>
        /// Prefixes must be set before each selector's Inicializar in InicializarCuentas. Client
        /// types other than Cliente and Proveedor leave ctaCliente without a prefix or range.
        /// </summary>
        void SetPrefijosCuentas() {
            if (esExpediente) {
                ctaImpagados.Prefijo = "436";
                ctaProvGastos.Prefijo = "561";
                ctaCliente.Prefijo = "430";
            } else {
                switch (_tipo) {
                    case ServicioClientes.tipoCliente.Cliente:
                        ctaCliente.Prefijo = "430";
                        // Clientes also gets fixed prefixes for the unpaid (436) and provisions
                        // (561) accounts.
                        if (_tipo == ServicioClientes.tipoCliente.Cliente) {
                            ctaImpagados.Prefijo = "436";
                            ctaProvGastos.Prefijo = "561";
                        }
                        break;
                    case ServicioClientes.tipoCliente.Proveedor:
                        // Suppliers get a range between 400 and 411 instead of a single fixed
                        // prefix.
                        ctaCliente.PrefijoMenor = "400";
                        ctaCliente.PrefijoMayor = "411";
                        break;

                }
            }

            // Ventas takes the 700–800 range; cobro and banco/caja share 570–580.
            ctaVentas.PrefijoMenor = "700";
            ctaVentas.PrefijoMayor = "800";

            ctaCobroFact.PrefijoMenor = "570";
            ctaCobroFact.PrefijoMayor = "580";

            ctaBancoCaja.PrefijoMenor = "570";
            ctaBancoCaja.PrefijoMayor = "580";
        }

        void InicializarCuentas() {
            SetPrefijosCuentas();
            // Only MNSeleccionCuentaContable children are touched; pnlTitulo, pnlIVA and pnlIRPF
            // are skipped.
            foreach (Control c in this.pnlCuentas.Controls) {
                if (c is MNSeleccionCuentaContable) {
                    MNSeleccionCuentaContable ctaCon2 = (MNSeleccionCuentaContable)c;
                    // Only ctaCliente receives the client; the other selectors get null.
                    if (_configuracion.bverContPGC != 1) ctaCon2.Visible = false; else ctaCon2.Inicializar(_instancia, _numEmpresa, _ejercicio, c == ctaCliente ? cli : null, false, true);
                }
            }
        }

        /// <summary>
        /// Selectors are saved only under the same bverContPGC == 1 rule that shows them. The IVA
        /// and IRPF accounts are always written from the combo Text, which is numcta because numcta
        /// is the DisplayMember.
        /// </summary>
        public void GuardarDatos(clientes cliente) {
            if (_configuracion.bverContPGC == 1) {
                cliente.cuencont = ctaCliente.NumeroCuenta;
                cliente.CtaProvSupl = ctaProvGastos.NumeroCuenta;
                cliente.ctaimpagado = ctaImpagados.NumeroCuenta;
                cliente.ctacobrocli = ctaCobroFact.NumeroCuenta;
                cliente.ctaventas = ctaVentas.NumeroCuenta;
                cliente.ctabancocaja = ctaBancoCaja.NumeroCuenta;
            }
            cliente.ctaiva = cbCuentaIVA.Text;
            cliente.ctairpf = cbCuentaIRPF.Text;
        }
        public void GuardarDatos(expedien expediente) {
            if (_configuracion.bverContPGC == 1) {
                expediente.ctaprovgast = ctaProvGastos.NumeroCuenta;
                expediente.ctaimpagado = ctaImpagados.NumeroCuenta;
                expediente.ctacobroexp = ctaCobroFact.NumeroCuenta;
                expediente.ctaventas = ctaVentas.NumeroCuenta;
                expediente.ctabancocaja = ctaBancoCaja.NumeroCuenta;
            }
            expediente.ctaiva = cbCuentaIVA.Text;
            expediente.ctairpf = cbCuentaIRPF.Text;
        }

        void CargarTiposIvaIrpf() {
            // numcta is both display and value, so Text and SelectedValue carry the same account
            // number.
            cbCuentaIVA.CampoCombo.DisplayMember = cbCuentaIRPF.CampoCombo.ValueMember = cbCuentaIRPF.CampoCombo.DisplayMember = cbCuentaIVA.CampoCombo.ValueMember = "numcta";
            tiposiva = ServicioFacturacion.obtenerTiposIva(_instancia, _numEmpresa, _ejercicio);
            cbCuentaIVA.CampoCombo.DataSource = tiposiva;
            tiposirpf = ServicioFacturacion.obtenerTiposIrpf(_instancia, _numEmpresa, _ejercicio);
            cbCuentaIRPF.CampoCombo.DataSource = tiposirpf;
        }

        /// <summary>
        /// Closes the list as soon as it opens in a closed exercise, in addition to the read-only
        /// flag.
        /// </summary>
        private void cta_DropDown(object sender, EventArgs e) {
            if (AuxContabilidad.EjercicioCerrado(_instancia, _numEmpresa, _ejercicio)) ((ComboBox)sender).DroppedDown = false;
        }

        /// <summary>
        /// Row values stotiva 21 and descripcioncorta X give "21(X)"; index -1 clears the field.
        /// </summary>
        void ctaIVA_valorCambiado(object sender, EventArgs e) {
            if (cbCuentaIVA.CampoCombo.SelectedIndex == -1) txtPorIVA.Text = "";
            else txtPorIVA.Text = tiposiva.Rows[cbCuentaIVA.CampoCombo.SelectedIndex]["stotiva"] + "(" + tiposiva.Rows[cbCuentaIVA.CampoCombo.SelectedIndex]["descripcioncorta"] + ")";
        }

        /// <summary>
        /// Typing clears the percentage until a selection change fills it again.
        /// </summary>
        void ctaIVA_keyPress(object sender, EventArgs e) {
            txtPorIVA.Text = "";
        }

        void ctaIRPF_valorCambiado(object sender, EventArgs e) {
            if (cbCuentaIRPF.CampoCombo.SelectedIndex != -1) {
                // A DBNull irpf value turns into an empty string through the concatenation.
                string porcent = "" + tiposirpf.Rows[cbCuentaIRPF.CampoCombo.SelectedIndex]["irpf"];
                txtPorIRPF.Text = porcent;
            } else
                txtPorIRPF.Text = "";
        }

        void ctaIRPF_keyPress(object sender, EventArgs e) {
            txtPorIRPF.Text = "";
        }

        /// <summary>
        /// Keeps the title 8 px narrower than the flow panel at its own height, e.g. width 262
        /// gives 254.
        /// </summary>
        private void pnlCuentas_SizeChanged(object sender, EventArgs e) {
            pnlTitulo.Size = new System.Drawing.Size(pnlCuentas.Size.Width - 8, pnlTitulo.Size.Height);
        }
    }
}
