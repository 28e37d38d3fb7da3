/*
 * Drives the supplier options section of the concept editor. It shows or hides the
 * received-invoice and supplier-entry panels depending on whether the concept is an expense
 * (esGasto) or a suplidos entry (esSuplidos). rellenarDatosOpcionesProveedor either applies
 * defaults from the accounting-account configuration and the main client, or reloads the values
 * stored in concepto and locks checkboxes whose invoice or entry already exists. The checkbox
 * handlers call it with true so that defaults are reapplied without restoring the stored checkbox
 * states. Picker dialogs store the chosen client, supplier, expedient or student codes in form
 * fields. The configuration menu toggles, persists and lays out the user, chapter and subchapter
 * panels.
 */
using Controles;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Historial
{
    public partial class frmEditarConceptoActu : Controles.IxraLix.MNAdjustableForm
    {
        /// <summary>
        /// The account panel and the expense-entry box appear only when this box is checked and
        /// configuracion.bverContPGC is 1, while the data panel follows the box alone. The refill
        /// passes true, so the stored flags in concepto cannot overwrite the click the user just
        /// made.
        /// </summary>
        private void chkGenerarFactRecProv_CheckedChanged(object sender, EventArgs e)
        {
            pnlCuentaContaFR.Visible = chkGenerarFactRecProv.Checked && configuracion.bverContPGC == 1;
            pnlDatosFacRec.Visible = chkGenerarFactRecProv.Checked;
            chkGenerarAsientoGasto.Visible = chkGenerarFactRecProv.Checked && configuracion.bverContPGC == 1;
            rellenarDatosOpcionesProveedor(true);
        }
        /// <summary>
        /// With iyear above 0 the expedient inumexp/iyear is looked up and its codcliente is
        /// returned, or -1 when codcliente is null. Otherwise inumexp itself is returned as the
        /// client code.
        /// </summary>
        private int obtenerCodCliPrincipal() {
            if (iyear > 0) return Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true).codcliente?? -1;
            else return inumexp;
        }
        /// <summary>
        /// Runs in one of two modes. When concepto_old is null or bcambiacheck is true, defaults
        /// are applied. Otherwise the values stored in concepto are loaded. bcambiacheck also
        /// decides whether stored flags may reset the checkboxes.
        /// </summary>
        private void rellenarDatosOpcionesProveedor(bool bcambiacheck)
        {
            //si es un albarán puesto a mano (fac factu clifactu=false)
            if (concepto_old == null | bcambiacheck)
            {
                // The frgasto, friva and frpago fields of this company and exercise configuration
                // supply the default accounts below.
                cueconta configCuentas = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);

                if (esGasto)
                {
                    // Expense defaults fill only account fields that are still blank, so accounts
                    // the user typed survive a checkbox toggle. The expense-entry box starts
                    // checked only when bverContPGC is 1 and bGenAsientosAuto is not 0.
                    if (!String.IsNullOrWhiteSpace(configCuentas.frgasto) & String.IsNullOrWhiteSpace(ctaGastoFR.Cuenta)) ctaGastoFR.Cuenta = configCuentas.frgasto;
                    if (!String.IsNullOrWhiteSpace(configCuentas.friva) & String.IsNullOrWhiteSpace(ctaIvaSopFR.Cuenta)) ctaIvaSopFR.Cuenta = configCuentas.friva;
                    chkGenerarAsientoGasto.Checked = (configuracion.bverContPGC == 1 && configuracion.bGenAsientosAuto != 0);
                }
                else
                {
                    // For non-expense concepts the cash account is overwritten whenever frpago is
                    // set. The first payment method is selected if the combo has any items, and
                    // the expense-entry box is cleared.
                    if (!string.IsNullOrWhiteSpace(configCuentas.frpago)) ctaCajaProv.Cuenta = configCuentas.frpago;
                    if (comboPagoProv.CampoCombo.Items.Count > 0) comboPagoProv.CampoCombo.SelectedIndex = 0;
                    chkGenerarAsientoGasto.Checked = false;
                }
                // icodclienteFR takes the main client code even when no client is found and the
                // name box stays unchanged. For suplidos, ctaSuplido takes the client's cuencont,
                // or an account built by construirCuentaContable from "430" when cuencont is
                // blank.
                var cli = obtenerCodCliPrincipal();
                var clientepri = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cli, true);
                if (clientepri != null)
                {
                    txtCliente.Text = clientepri.snombrecli;
                    if (esSuplidos)
                    {
                        if (!string.IsNullOrWhiteSpace(clientepri.cuencont)) ctaSuplido.Cuenta = clientepri.cuencont;
                        else ctaSuplido.Cuenta = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "430");
                    }
                }

                icodclienteFR = cli;
            }
            else
            {
                // Stored accounts replace field contents only when they are non-blank, so empty
                // stored values keep whatever the fields already hold.
                if (esGasto)
                {
                    if (!string.IsNullOrWhiteSpace(concepto.ctagastoFR)) ctaGastoFR.Cuenta = concepto.ctagastoFR;
                    if (!string.IsNullOrWhiteSpace(concepto.ctaivasopFR)) ctaIvaSopFR.Cuenta = concepto.ctaivasopFR;
                    if (!string.IsNullOrWhiteSpace(concepto.ctairpfFR)) ctaIrpfFR.Cuenta = concepto.ctairpfFR;
                    // Stored flags restore the checkbox only on a plain load (bcambiacheck false);
                    // 1 means checked and any other value means unchecked.
                    if (!bcambiacheck && concepto.generarFRProv.HasValue) chkGenerarFactRecProv.Checked = (concepto.generarFRProv == 1 ? true : false);
                    // Locks the invoice box once it was saved as 1 and an idFactRec exists. For
                    // example, generarFRProv 1 with a null idFactRec leaves the box enabled.
                    if (concepto.generarFRProv.HasValue && concepto.generarFRProv == 1 && concepto.idFactRec.HasValue) chkGenerarFactRecProv.Enabled = false;
                    else chkGenerarFactRecProv.Enabled = true;
                    if (!bcambiacheck && concepto.enviarDiarioFRProv.HasValue) chkGenerarAsientoGasto.Checked = (concepto.enviarDiarioFRProv == 1);

                    // With the diary flag at 1 and an invoice id present, the box stays enabled
                    // unless the chain of line, then contagastos, then
                    // ExisteAsientoFacturaRecibida confirms that an entry is already booked. A
                    // missing link anywhere in that chain leaves the box enabled.
                    if (concepto.enviarDiarioFRProv.HasValue && concepto.enviarDiarioFRProv == 1 && concepto.idFactRec.HasValue && concepto.enviarDiarioFRProv.HasValue && concepto.enviarDiarioFRProv == 1)
                    {
                        chkGenerarAsientoGasto.Enabled = true;
                        linecontagastos next = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.buscarLinecontagastos(instancia, numEmpresa, concepto.idFactRec.Value);
                        if (next != null)
                        {
                            contagastos cont = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.buscarContagastos(instancia, numEmpresa, next.id);
                            if (cont != null)
                            {
                                if (Modelo.Factorias.Servicios.ServicioContabilidad.ExisteAsientoFacturaRecibida(instancia, numEmpresa, cont))
                                    chkGenerarAsientoGasto.Enabled = false;
                            }
                        }
                    }
                    else chkGenerarAsientoGasto.Enabled = true;
                    // The document number is copied only when non-blank, so a blank stored value
                    // keeps the current text.
                    if (!string.IsNullOrWhiteSpace(concepto.documentoFR)) txtNumDocumento.Text = concepto.documentoFR;
                }
                else
                {
                    // In the suplidos path, the cash account and payment method come from
                    // concepto. The entry box locks only when generarAsientoSupProv is 1 and
                    // tipoPrevPain, fechaPrevPain and lineaPrevPain all have values.
                    if (!string.IsNullOrWhiteSpace(concepto.ctaCajaProv)) ctaCajaProv.Cuenta = concepto.ctaCajaProv;
                    if (!bcambiacheck && concepto.generarAsientoSupProv.HasValue) chkGenerarAsientoSupProv.Checked = (concepto.generarAsientoSupProv == 1 ? true : false);
                    if (concepto.generarAsientoSupProv.HasValue && concepto.generarAsientoSupProv == 1 && concepto.tipoPrevPain.HasValue && concepto.fechaPrevPain.HasValue && concepto.lineaPrevPain.HasValue) chkGenerarAsientoSupProv.Enabled = false;
                    else chkGenerarAsientoSupProv.Enabled = true;
                    if (!string.IsNullOrWhiteSpace(concepto.formaPagoProv)) comboPagoProv.CampoCombo.Text = concepto.formaPagoProv;
                }

                //Poner nombre de cliente y proveedor
                Modelo.Entidades.clientes dbcli=null;
                // A stored icodcliFR wins, but icodclienteFR changes only when that client is
                // found. Without a stored code, the main client is used and icodclienteFR is set
                // even if the lookup fails.
                if (concepto.icodcliFR.HasValue)
                {
                   dbcli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, concepto.icodcliFR.Value, true);
                   if (dbcli != null)
                   {
                       txtCliente.Text = dbcli.snombrecli;
                       icodclienteFR = concepto.icodcliFR.Value;
                   }
                }
                else {
                    var cli = obtenerCodCliPrincipal();
                    dbcli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cli, true);
                    if (dbcli != null) txtCliente.Text = dbcli.snombrecli;
                    icodclienteFR = cli;
                }
                // The supplier is also looked up with buscarCliente. The name box and
                // icodProveedorFR change only when a record is returned.
                if (concepto.icodprovFR.HasValue)
                {
                    var dbpro = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, concepto.icodprovFR.Value, true);
                    if (dbpro != null)
                    {
                        txtProveedor.Text = dbpro.snombrecli;
                        icodProveedorFR = concepto.icodprovFR.Value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Opens the picker restricted to clients of type Proveedor or Cliente, chosen by
        /// esProveedor. On OK the chosen code is stored before the lookup, so it changes even if no
        /// record is returned and the field text stays as it was.
        /// </summary>
        private void selecFichero(bool esProveedor, MNCampo campo)
        {
            frmSeleccionarFicha frm;
            if (esProveedor) frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloClientes, frmSeleccionarFicha.desdeModulo.PlaJuSQL, false, false, tipoCliente.Proveedor, false);
            else frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloClientes, frmSeleccionarFicha.desdeModulo.PlaJuSQL, false, false, tipoCliente.Cliente, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (esProveedor) icodProveedorFR = frm.icodcliSeleccionado;
                else icodclienteFR = frm.icodcliSeleccionado;
                Modelo.Entidades.clientes dbcli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, frm.icodcliSeleccionado, true);
                if (dbcli != null)
                {
                    campo.Text = dbcli.snombrecli;
                    // For suplidos, a supplier pick fills ctaContraPartida with a fallback built
                    // from "400", and a client pick fills ctaSuplido with a fallback built from
                    // "430". The record's cuencont is preferred when it is not blank.
                    if (esSuplidos)
                    {
                        if (esProveedor)
                        {
                            if (!string.IsNullOrWhiteSpace(dbcli.cuencont)) ctaContraPartida.Cuenta = dbcli.cuencont;
                            else ctaContraPartida.Cuenta = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "400");
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(dbcli.cuencont)) ctaSuplido.Cuenta = dbcli.cuencont;
                            else ctaSuplido.Cuenta = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "430");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Serves both double clicks and key presses. The sender is the inner text edit, and its
        /// Parent decides whether this is the supplier field and which MNCampo receives the name.
        /// </summary>
        private void txtCliente_DoubleClick(object sender, EventArgs e)
        {
            Controles.IxraLix.MNTextEdit campo = sender as Controles.IxraLix.MNTextEdit;
            bool esProveedor = campo.Parent == txtProveedor;
            // For a key press, only non-control characters open the picker, so keys such as
            // Backspace or Tab return without a dialog.
            if (e.GetType() == typeof(System.Windows.Forms.KeyPressEventArgs))
            {
                KeyPressEventArgs ee = (KeyPressEventArgs)(object)e;
                if (!char.IsControl(ee.KeyChar)) selecFichero(esProveedor, (MNCampo)campo.Parent);
                else return;
            }
            else selecFichero(esProveedor, (MNCampo)campo.Parent);

        }
        /// <summary>
        /// Neither branch runs when esGasto and esSuplidos are both false, leaving visibility as it
        /// was. In expense mode the checkbox states come straight from concepto, where 1 means
        /// checked and null or any other value means unchecked.
        /// </summary>
        private void mostrarPnlOpcionesProveedor()
        {
            if (esGasto)
            {
                pnlGenerarFactRecProv.Visible = true;
                chkGenerarAsientoSupProv.Visible = false;
                chkGenerarFactRecProv.Visible = true;
                chkGenerarAsientoSupProv.Checked = false;
                // The expense-entry box is shown only alongside the invoice box and only when
                // bverContPGC is 1, matching the rule in chkGenerarFactRecProv_CheckedChanged.
                chkGenerarAsientoGasto.Visible = chkGenerarFactRecProv.Visible && configuracion.bverContPGC == 1;
                chkGenerarFactRecProv.Checked = (concepto.generarFRProv == 1 ? true : false);
                chkGenerarAsientoGasto.Checked = (concepto.enviarDiarioFRProv == 1 ? true : false);
                pnlCuentaContaFR.Visible = chkGenerarFactRecProv.Checked && configuracion.bverContPGC == 1;
                pnlDatosFacRec.Visible = chkGenerarFactRecProv.Checked;
                txtNumDocumento.Visible = true;
                comboPagoProv.Visible = false;
            }
            else if (esSuplidos)
            {
                pnlGenerarFactRecProv.Visible = true;
                // The supplier-entry box takes the invoice box's position. The invoice and
                // expense-entry boxes are hidden and cleared, and the data panel follows the
                // stored generarAsientoSupProv flag.
                chkGenerarAsientoSupProv.Location = chkGenerarFactRecProv.Location;
                chkGenerarAsientoSupProv.Visible = true;
                chkGenerarFactRecProv.Visible = false;
                chkGenerarFactRecProv.Checked = false;
                chkGenerarAsientoGasto.Visible = chkGenerarFactRecProv.Visible;
                chkGenerarFactRecProv.Checked = false;
                chkGenerarAsientoSupProv.Checked = (concepto.generarAsientoSupProv == 1 ? true : false);
                pnlDatosFacRec.Visible = chkGenerarAsientoSupProv.Checked;
                txtNumDocumento.Visible = false;
                comboPagoProv.Visible = true;
            }
        }
        /// <summary>
        /// The cash account and its label show only while this box is checked, and the two account
        /// labels switch wording to match. The refill with true then reapplies the default client
        /// and accounts.
        /// </summary>
        private void chkGenerarAsientoSupProv_CheckedChanged(object sender, EventArgs e)
        {
            bool mostrar = chkGenerarAsientoSupProv.Checked;
            pnlDatosFacRec.Visible = mostrar;
            lblctacajaprovee.Visible = ctaCajaProv.Visible = mostrar;
            if (mostrar)
            {
                label1.Text = "Cta. Cliente";
                label3.Text = "Cta. Proveedor";
            }
            else
            {
                label1.Text = "Cta. Suplido";
                label3.Text = "Contrapartida";
            }
            rellenarDatosOpcionesProveedor(true);//seleccionar el cliente si hay uno por defecto
        }
        /// <summary>
        /// When MostrarDatosExpediente returns true, clifactu is false and icodclialum is still -1,
        /// the expedient number becomes icodclialum if the client field tipobd reads 5. The dialog
        /// then lists expedients for icodclialum, with its add, delete and modify buttons hidden.
        /// </summary>
        private void btnExp_Click(object sender, EventArgs e)
        {
            frmSeleccionarFicha dialogo;
            if (this.MostrarDatosExpediente() && !clifactu)
            {
                if (icodclialum == -1)
                {
                    object oResul = Modelo.Factorias.Servicios.ServicioClientes.ObtenerCampoCliente(this.instancia, numEmpresa, this.inumexp, "tipobd");
                    if (oResul != System.DBNull.Value && System.Convert.ToInt32(oResul) == 5 /* Actualización y ATC */ )
                        icodclialum = this.inumexp;
                }
            }

            dialogo = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, icodclialum, false, false);
            dialogo.MostrarBotonAltas = false;
            dialogo.MostrarBotonBajas = false;
            dialogo.MostrarBotonModificar = false;

            if (dialogo.ShowDialog() == DialogResult.OK)
            {
                // The chosen expedient fills the description, number and year boxes and
                // concepto.lineaexpalum. The alum fields are copied only when esFormacion is true.
                Modelo.Entidades.expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, dialogo.inumexpSeleccionado, dialogo.iyearSeleccionado, true);
                this.txtExpediente.Text = expediente.descripcion;
                txtNumExp.Text = System.Convert.ToString(expediente.expediente);
                txtIyear.Text = System.Convert.ToString(expediente.iyear);
                concepto.lineaexpalum = dialogo.iLineaSeleccionada;
                if (this.esFormacion)
                {
                    inumexpalum = dialogo.inumexpSeleccionado;
                    iyearalum = dialogo.iyearSeleccionado;
                    ilinealum = dialogo.iLineaSeleccionada;
                    icodclialum = dialogo.icodclialumno;
                }
            }

        }

        /// <summary>
        /// Picks a client of type Alumno for expedient inumexp. On OK the name is shown and the
        /// expedient boxes are cleared so that an earlier expedient choice does not remain.
        /// icodclialum is then set to the picked code.
        /// </summary>
        private void btnAlumno_Click(object sender, EventArgs e)
        {
            frmSeleccionarFicha dialogo = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, this.inumexp, true, true);

            if (dialogo.ShowDialog(this) == DialogResult.OK)
            {
                Modelo.Entidades.clientes cliselec = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, dialogo.icodcliSeleccionado, true);

                this.txtAlumno.Text = cliselec.snombrecli;
                this.txtExpediente.Text = "";
                this.txtNumExp.Text = "";
                this.txtIyear.Text = "";


                icodclialum = cliselec.icodcli;
            }

        }

        #region Botón de configuración

        /// <summary>
        /// Drops the menu leftward from the button's bottom-left corner.
        /// </summary>
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            mnuConfiguracion.Show(btnConfiguracion, new System.Drawing.Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.Left);
        }

        /// <summary>
        /// Each of the three menu handlers toggles its check, shows or hides its panel and re-lays
        /// out the shared row. It then saves 1 or 0 under its own config key for the company.
        /// </summary>
        private void mnuVerCampoUsuario_Click(object sender, EventArgs e)
        {
            mnuVerCampoUsuario.Checked = !mnuVerCampoUsuario.Checked;
            pnlUsuario.Visible = mnuVerCampoUsuario.Checked;
            VisualizarPnlUsuarioCapitulo();
            Modelo.Factorias.Servicios.ServicioConfigValores.actualizarValorConfigValores(instancia, this.numEmpresa, VER_USUARIO, mnuVerCampoUsuario.Checked ? 1 : 0);
        }

        private void mnuVerCampoCapituloConcepto_Click(object sender, EventArgs e)
        {
            mnuVerCampoCapituloConcepto.Checked = !mnuVerCampoCapituloConcepto.Checked;
            pnlCapituloConcepto.Visible = mnuVerCampoCapituloConcepto.Checked;
            VisualizarPnlUsuarioCapitulo();
            Modelo.Factorias.Servicios.ServicioConfigValores.actualizarValorConfigValores(instancia, this.numEmpresa, VER_CAPITULOCONCEPTO, mnuVerCampoCapituloConcepto.Checked ? 1 : 0);
        }
        private void mnuVerCampoSubcapituloConcepto_Click(object sender, EventArgs e)
        {
            mnuVerCampoSubcapitulo.Checked = !mnuVerCampoSubcapitulo.Checked;
            pnlSubcapitulo.Visible = mnuVerCampoSubcapitulo.Checked;
            VisualizarPnlUsuarioCapitulo();
            Modelo.Factorias.Servicios.ServicioConfigValores.actualizarValorConfigValores(instancia, this.numEmpresa, VER_SUBCAPITULOCONCEPTO, mnuVerCampoSubcapitulo.Checked ? 1 : 0);
        }

        /// <summary>
        /// The row shows when the user panel is checked, or when mostrarCapituloConcepto is true
        /// and the chapter or subchapter is checked. On the first call the user panel's width is
        /// captured, since -1 means unset. With neither chapter nor subchapter checked, the user
        /// panel widens to the row width minus the chapter panel's width beyond its combo. For
        /// example, a 600 row with a 300 panel and a 200 combo gives 500. The captured width is
        /// restored once either is checked again.
        /// </summary>
        private void VisualizarPnlUsuarioCapitulo()
        {
            // Inicializa por primera vez si es necesario
            if (pnlusuarioiniwidth == -1)
                pnlusuarioiniwidth = pnlUsuario.Width;
            // Comprobamos el ancho mínimo que necesitaremos para mostrar pnlCapituloConcepto
            int cierreControlWidth = pnlCapituloConcepto.Width - cbCapituloConcepto.Width; // Con el cálculo de diferencia englobará el ancho del control MNCampo y del control GroupLayoutComboBox

            // Establecemos visibilidad del panel "panel usuario y capítulo" dependiendo de las opciones de "Ver campo usuario" y de "Ver campo capítulo de concepto"
            pnlusuarioycapitulo.Visible = (mostrarCapituloConcepto && (mnuVerCampoCapituloConcepto.Checked || mnuVerCampoSubcapitulo.Checked)) || mnuVerCampoUsuario.Checked;
            // Si es posible establecemos a la anchura mínima posible el panel usuario para dar espacio a pnlCapituloConcepto porque no está visible pnlUsuario
            if (pnlusuarioiniwidth != -1 && !mnuVerCampoCapituloConcepto.Checked && !mnuVerCampoSubcapitulo.Checked && pnlUsuario.Width == pnlusuarioiniwidth) pnlUsuario.Width = pnlusuarioycapitulo.Width - cierreControlWidth;
            // Si es posible y es necesario restauramos la anchura del panel usuario porque ha de ser visible
            else if (pnlusuarioiniwidth != -1 && (mnuVerCampoCapituloConcepto.Checked || mnuVerCampoSubcapitulo.Checked) && pnlUsuario.Width != pnlusuarioiniwidth) pnlUsuario.Width = pnlusuarioiniwidth;

            // Dependiendo de las opciones ordenaremos los paneles visibles de izquierda a derecha: usuario, capítulo de concepto y subcapitulo de concepto
            if (!mnuVerCampoUsuario.Checked && mnuVerCampoCapituloConcepto.Checked && mnuVerCampoSubcapitulo.Checked)
            {
                // Without the user panel, the chapter panel docks left at a fixed width of 381 and
                // the subchapter panel is brought to the front.
                pnlSubcapitulo.BringToFront();
                pnlCapituloConcepto.Padding = new System.Windows.Forms.Padding(0);
                pnlCapituloConcepto.Dock = System.Windows.Forms.DockStyle.Left;
                pnlCapituloConcepto.Width = 381;
            }
            else if (mnuVerCampoUsuario.Checked && mnuVerCampoCapituloConcepto.Checked && mnuVerCampoSubcapitulo.Checked)
            {
                // With all three panels visible, the chapter panel docks left at the narrower
                // fixed width of 267 to leave room for the user panel.
                pnlSubcapitulo.BringToFront();
                pnlCapituloConcepto.Padding = new System.Windows.Forms.Padding(0);
                pnlCapituloConcepto.Dock = System.Windows.Forms.DockStyle.Left;
                pnlCapituloConcepto.Width = 267;
            }
            else if (mnuVerCampoCapituloConcepto.Checked && !mnuVerCampoSubcapitulo.Checked)
            {
                // Chapter alone fills the space with 10 pixels of right padding. Other
                // combinations, such as subchapter alone, keep the previous docking.
                pnlSubcapitulo.SendToBack();
                pnlCapituloConcepto.Dock = System.Windows.Forms.DockStyle.Fill;
                pnlCapituloConcepto.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            }
        }

        /// <summary>
        /// Unchecks and hides both the chapter menu item and its panel, then re-lays out. Unlike
        /// the menu handlers, it saves nothing to the configuration values.
        /// </summary>
        private void OcultarCapituloConcepto()
        {
            mnuVerCampoCapituloConcepto.Checked = false;
            mnuVerCampoCapituloConcepto.Visible = false;
            pnlCapituloConcepto.Visible = false;
            VisualizarPnlUsuarioCapitulo();
        }

        #endregion

        #region Para cambiar el signo de la unidad según el importe

        /// <summary>
        /// Negates the unit only when the amount is above 0. For example, amount 10 and unit 2 give
        /// -2, and a second call with the same amount gives 2 again. An amount of zero or below
        /// leaves the unit untouched.
        /// </summary>
        private void EstablecerUnidadesEnNegativo()
        {
            decimal importe = txtImporte.CampoNumero.DecimalValue;
            if (importe > 0)
            {
                decimal unidad = txtUnidad.CampoNumero.DecimalValue;
                txtUnidad.CampoNumero.DecimalValueNullable = -1 * unidad; // Multiplicamos por -1 la unidad
            }
        }

        #endregion

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is disposed only on an explicit
            // dispose. base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
