/*
 * A WinForms user control for creating or editing one recurring client service: description,
 * units, unit price, amount, frequency, payment method, dates and assigned user. A public
 * Inicializar overload picks the mode: a client code means creation and loads that client, while
 * an existing service means editing. Both overloads then run the private Inicializar, which fills
 * the fields with the amount handlers detached. Once attached, the units, price and amount fields
 * keep each other consistent, and every handler that writes to another field detaches that field's
 * handler first so the writes do not loop. GuardarDatos validates the fields and copies them onto
 * a caller-supplied entity. Choosing several predefined fees instead builds new entities and
 * passes them to OnCrearServiciosCliente.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Modelo;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.ServiciosCli
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// UserControl de edición/alta de un servicio de cliente
    /// </summary>
    public partial class pnlDatosServicioCli : UserControl
    {
        #region CONSTANTES
        /// <summary>
        /// texto de error al cargar los datos
        /// </summary>
        private const string ERROR_CARGA = "Ha ocurrido un error al cargar los datos del servicio.";
        /// <summary>
        /// frecuencia por defecto
        /// </summary>
        private const FrecuenciaCobro FRECUENCIA_DEFAULT = FrecuenciaCobro.Mensual;
        /// <summary>
        /// Formato para decimales
        /// </summary>
        private const string FORMATO_DECIMAL = "#.##";
        #endregion

        #region eventos
        /// <summary>
        /// evento de crear servicios de cliente
        /// </summary>
        /// <param name="serviciosCli">lista de servicios de cliente</param>
        public delegate void CrearServiciosCliente(List<serviciosCli> serviciosCli);

        /// <summary>
        /// Invoked directly, with no null check, with the services built when several predefined
        /// items are chosen, so the host must assign a handler before that path can run.
        /// </summary>
        public CrearServiciosCliente OnCrearServiciosCliente;

        #endregion

        #region PARAMETROS

        /// <summary>
        /// Code of the assigned user. It is 0 when the field shows "DESPACHO", is set by
        /// CargarUsuario and by the user picker, and is stored in CodSubUsu on save.
        /// </summary>
        private int codsubusu;
        /// <summary>
        /// importe de la ud x precio unitario
        /// </summary>
        public decimal Importe
        {
            // The amount text is read before CalcularImporte runs, so the value returned is the
            // one shown before any recalculation from price × units. A blank value gives 0, and
            // text that still fails to parse after the trailing '€' is trimmed gives -1, which
            // VerificarDatos rejects.
            get
            {

                decimal importe = 0;
                string importeValor = txtImporte.CampoMoney.ValorInterno?.ToString();
                CalcularImporte();
                if (string.IsNullOrWhiteSpace(importeValor))
                    return 0;

                if (!decimal.TryParse(importeValor.TrimEnd('€'), out importe))
                    return -1;

                return importe;
            }
        }

        /// <summary>
        /// Derives the units to save from the three fields, treating empty ones as 0.
        /// </summary>
        public int Uds
        {
            get
            {
                int unidades = (int?)txtUnidades.Valor ?? 0;
                decimal precioUnit = (decimal?)txtPrecioUnitario.Valor ?? 0,
                    importe = (decimal?)txtImporte.Valor ?? 0;

                // With no units and price equal to amount (for example all three 0), one unit is
                // assumed.
                if (unidades == 0 && precioUnit == importe)
                    return 1;

                // With a non-zero price, units are recomputed only when the amount is an exact
                // multiple. Amount 30 and price 10 give 3, while amount 25 and price 10 keep the
                // typed units.
                return precioUnit == 0
                    ? unidades
                    : ((importe % precioUnit == 0) ? (int)Math.Floor(importe / precioUnit) : unidades);
            }
        }

        /// <summary>
        /// Returns the typed price, or derives one when the price is 0 and the amount is not.
        /// </summary>
        public decimal PrecioUnitario
        {
            get
            {
                decimal precioUnitario = (decimal?)txtPrecioUnitario.Valor ?? 0,  
                    importe = (decimal?)txtImporte.Valor ?? 0;
                if (precioUnitario == 0 && precioUnitario != importe)
                {
                    int unidades = (int?)txtUnidades.Valor ?? 1;
                    // The units default to 1 when empty. Amount 100 over 3 units gives 33.33, and
                    // 0 or negative units return the whole amount.
                    precioUnitario = unidades > 0 ? Math.Round(importe / unidades, 2) : importe;
                }
                return precioUnitario;
            }
        }
        #endregion

        #region VARIABLES

        /// <summary>
        /// Service being edited. CalcularFechaVencimiento prefers its initial due date over the
        /// alta date as the base for new due dates.
        /// </summary>
        private serviciosCli _servicio = null;

        /// <summary>
        /// <c>true</c> si es un alta de servicio
        /// </summary>
        private bool esAlta = true;
        /// <summary>
        /// fichero de cliente actual
        /// </summary>
        private clientes _cliente = null;

        #endregion

        /// <summary>
        /// constuctor por defecto
        /// </summary>
        public pnlDatosServicioCli()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Inicializar
        /// </summary>
        /// <param name="icodcli">código del cliente</param>
        public void Inicializar(int icodcli)
        {
            // Creation mode needs a positive code that resolves to an existing client. Anything
            // else throws ERROR_CARGA before any control is touched.
            bool cargaSatisfactoria = false;
            if (icodcli > 0)
            {
                _cliente = ServicioClientes.buscarCliente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodcli, true);
                if (_cliente != null) cargaSatisfactoria = true;
            }

            if (!cargaSatisfactoria) throw new Exception(ERROR_CARGA);
            esAlta = true;
            InicializarControles();
            // Inside the class this call binds to the private parameterless overload, because C#
            // prefers a candidate that needs no default arguments.
            this.Inicializar();
        }
        /// <summary>
        /// Inicializar
        /// </summary>
        /// <param name="servicio"></param>
        public void Inicializar(serviciosCli servicio = null)
        {
            // Despite the default, a null service is rejected, so edit mode always has _servicio
            // set for CargarValoresServicio and CargarFormaCobro.
            if (servicio == null) throw new Exception(ERROR_CARGA);
            _servicio = servicio;
            esAlta = false;
            InicializarControles();
            this.Inicializar();
        }
        /// <summary>
        /// Inicializar
        /// </summary>
        private void Inicializar()
        {
            // Values loaded below must not fire the units, price and amount handlers, or they
            // would overwrite one another while loading.
            VincularEventos(false);
            if (esAlta) CargarValoresDefecto();
            else CargarValoresServicio();

            // Runs after the values are loaded because in creation mode it reads _cliente and in
            // edit mode _servicio.
            CargarFormaCobro();
            VincularEventos();
        }
        private void InicializarControles()
        {
            // Fills the frequency combo from the FrecuenciaCobro enum. GuardarDatos and
            // CalcularFechaVencimiento cast its SelectedValue back to that enum.
            AuxCombos.rellenarComboConEnumerado
                <FrecuenciaCobro>(cbFrecuencia.CampoCombo, true, new List<FrecuenciaCobro>() { FrecuenciaCobro.SinFamiliar });
            // A frequency change and an alta date change share one handler that recomputes the due
            // date.
            cbFrecuencia.CampoCombo.SelectedIndexChanged += cbFrencuencia_SelectedIndexChanged;
            // DropDownList limits the frequency combo to the listed values, so the enum cast on
            // SelectedValue gets one of them.
            cbFrecuencia.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            //formaCobro
            MNComboBoxEditable.crearComboBoxEditable(AppContext.AppContext.instancia, 0, cbFormaCobro,
                "formacobro", "formacobro", null, TipoComboEditable.ComboValores);
            cbFormaCobro.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            dtFechaAlta.CampoFecha.DateTimeChanged += cbFrencuencia_SelectedIndexChanged;
            txtDescripcion.CampoBoton.Click += txtDescripcion_Click;

            //CódigoSubUsuario
            VincularEventos();
            // The user field's caption comes from the stored label, defaulting to "Usuario".
            mnTxtUsuario.Etiqueta = ServicioEtiquetasIni.buscarEtiquetasini(AppContext.AppContext.instancia, "CodPerso", "cliUsuario")?.valor ?? "Usuario";
            mnTxtUsuario.Click += labelUsuario_Click;
            // Double-clicking or typing in the read-only user field opens the user picker through
            // codsubusu_event.
            mnTxtUsuario.CampoTexto.DoubleClick += codsubusu_event;
            mnTxtUsuario.CampoTexto.KeyPress += codsubusu_event;
        }

        public void ResetCampos()
        {
            // Reloads in the current mode. _servicio is cleared only on creation because in edit
            // mode CargarValoresServicio and CargarFormaCobro read it on every reload.
            Inicializar();
            if (esAlta) _servicio = null;
        }

        private void CargarValoresServicio()
        {
            txtDescripcion.Text = _servicio.descripcion;
            txtImporte.Valor = _servicio.importe;
            txtPrecioUnitario.Valor = _servicio.preciounitario;
            txtUnidades.Valor = _servicio.unidades;
            dtFechaAlta.Valor = _servicio.fecha;
            // An existing service without a current due date shows its initial due date instead.
            dtFechaVencimiento.Valor = _servicio.fechavencimiento ?? _servicio.fechainivencimiento;
            if(_servicio.fechabaja != null)
                dtFechaBaja.Valor = _servicio.fechabaja;
            // The frequency is read from the service, with the default when it has none, and
            // GuardarDatos stores whatever is selected in the combo.
            cbFrecuencia.Valor = (FrecuenciaCobro?)_servicio.periodo ?? FRECUENCIA_DEFAULT;
            // A null or non-positive user code shows the "DESPACHO" default.
            CargarUsuario(_servicio.CodSubUsu);
        }

        private void VincularEventos(bool vincular = true)
        {
            if (vincular)
            {
                txtUnidades.CampoNumero.TextChanged += txtUnidades_TextChanged;
                txtImporte.CampoMoney.TextChanged += txtImporte_TextChanged;
                txtPrecioUnitario.CampoMoney.TextChanged += txtPrecioUnitario_TextChanged;
            }
            else
            {
                txtUnidades.CampoNumero.TextChanged -= txtUnidades_TextChanged;
                txtImporte.CampoMoney.TextChanged -= txtImporte_TextChanged;
                txtPrecioUnitario.CampoMoney.TextChanged -= txtPrecioUnitario_TextChanged;
            }
        }

        private void CargarValoresDefecto()
        {
            var fechaActual = DateTime.Today;
            dtFechaAlta.Valor = fechaActual;
            cbFrecuencia.Valor = FrecuenciaCobro.Mensual;
            // Runs after the alta date and frequency are set, because CalcularFechaVencimiento
            // reads both.
            dtFechaVencimiento.Valor = CalcularFechaVencimiento();
            dtFechaBaja.Valor = null;
            txtDescripcion.Text = "";
            // The handlers are detached here, so these starting values (amount 0, 1 unit, price 0)
            // cause no recalculation.
            txtImporte.Valor = 0;
            txtUnidades.Valor = 1;
            txtPrecioUnitario.Valor = 0;
            cbFormaCobro.CampoCombo.Text = "";
            // Clears any previous selection so CargarFormaCobro starts from an empty combo.
            cbFormaCobro.CampoCombo.SelectedIndex = -1;
            CargarUsuario(AppContext.AppContext.CodSubUsuario);
        }

        private void CargarFormaCobro()
        {
            // Creation takes the client's own payment method first. Only when the client has none,
            // and the configuration flag is set, is the first stored default value used.
            if (esAlta)
            {
                if (!string.IsNullOrWhiteSpace(_cliente.formapago))
                    cbFormaCobro.CampoCombo.SelectedItem = _cliente.formapago;
                else if (AppContext.AppContext.configuracion.bformacobrodefecto)
                {
                    var lCombo = ServicioComun.obtenerCombovaloresUsu(AppContext.AppContext.instancia,
                        AppContext.AppContext.numEmpresa, "formacobro", "formacobrodefecto");
                    if (lCombo.Any())
                        cbFormaCobro.CampoCombo.SelectedItem = lCombo.First().valor;
                }
            }
            else
                cbFormaCobro.CampoCombo.SelectedItem = _servicio.formapago;

            // If no payment method ended up shown, the first list item is selected, when the list
            // has any.
            if (string.IsNullOrWhiteSpace(cbFormaCobro.Text))
            {
                if (cbFormaCobro.CampoCombo.Items.Count > 0)
                    cbFormaCobro.CampoCombo.SelectedItem = cbFormaCobro.CampoCombo.Items[0];
            }
        }

        /// <summary>
        /// Carga el usuario asignado
        /// </summary>
        /// <param name="usuario">Codígo del Usuario</param>
        private void CargarUsuario(int? usuario = null)
        {
            // For a positive code the user record is loaded, and codsubusu takes that record's
            // code.
            if (usuario.HasValue && usuario.Value > 0)
            {
                var subUsu = ServicioUsuarios.obtenerUsuario(AppContext.AppContext.instancia,
                    AppContext.AppContext.numEmpresa, usuario.Value);
                mnTxtUsuario.Text = subUsu.nombre;
                codsubusu = subUsu.icodsubusu;
            }
            else
            {
                mnTxtUsuario.Text = "DESPACHO";
                codsubusu = 0;
            }
        }

        private DateTime CalcularFechaVencimiento(DateTime? fechaVencimiento = null)
        {
            // The base date is the service's initial due date, else the alta date, else today. The
            // selected frequency and an optional current due date go to the entity's own
            // calculation.
            return serviciosCli
                .CalcularFechaVencimiento(_servicio?.fechainivencimiento ?? dtFechaAlta.CampoFecha.NullableDateTime ?? DateTime.Today,
                fechaVencimiento, ((FrecuenciaCobro)cbFrecuencia.CampoCombo.SelectedValue));
        }

        private bool VerificarDatos(out string mensaje)
        {
            mensaje = "";
            // The checks form an else-if chain, so only the first failure is reported. Reading
            // Importe here also rewrites the amount field from price × units.
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
                mensaje = "La descripción del servicio no puede ser vacía.";
            else if (Importe < 0)
                mensaje = "El importe del servicio no es válido.";
            else
            {
                var fecha = dtFechaVencimiento.CampoFecha.NullableDateTime;
                // A missing due date, or one earlier than the alta date, is invalid.
                if (fecha == null || dtFechaVencimiento.CampoFecha.DateTime < dtFechaAlta.CampoFecha.DateTime)
                    mensaje = "La fecha de vencimiento no es válida.";
            }


            // This runs after the checks, whatever their result, and gives an empty alta date
            // today's value.
            if ((dtFechaAlta.CampoFecha.NullableDateTime ?? DateTime.MinValue) == DateTime.MinValue)
                dtFechaAlta.CampoFecha.DateTime = DateTime.Today;

            return string.IsNullOrWhiteSpace(mensaje);
        }

        public serviciosCli GuardarDatos(serviciosCli servicio)
        {
            string mensaje;
            // A failed check surfaces as InvalidOperationException carrying the check's message.
            if (!VerificarDatos(out mensaje))
                throw new InvalidOperationException(mensaje);
            servicio.descripcion = txtDescripcion.Text;
            servicio.periodo = (FrecuenciaCobro)cbFrecuencia.CampoCombo.SelectedValue;
            // Importe is read first and recalculates the amount field, so Uds and PrecioUnitario
            // then see the updated amount.
            servicio.importe = Importe;
            servicio.unidades = Uds;
            servicio.preciounitario = PrecioUnitario;
            servicio.fechavencimiento = ((DateTime)dtFechaVencimiento.CampoFecha.DateTime);
            servicio.fechabaja = dtFechaBaja.CampoFecha.NullableDateTime;
            servicio.formapago = cbFormaCobro.Text;  //formaCobro
            servicio.CodSubUsu = codsubusu;
            // Only a new service gets its alta date and initial due date. Editing keeps the stored
            // ones, which later act as the base for due-date calculations.
            if (esAlta)
            {
                servicio.fecha = dtFechaAlta.CampoFecha.DateTime;
                servicio.fechainivencimiento = servicio.fechavencimiento.Value;

            }
            return servicio;
        }

        /// <summary>
        /// Selecciona uno o varios honorarios predefinidos
        /// </summary>
        private void SeleccionarItemPredefinido()
        {
            // The dialog allows selecting several predefined fees, and each branch below handles
            // one outcome.
            using (frmSeleccionItemPredefinido frm = new frmSeleccionItemPredefinido(AppContext.AppContext.ContextoUsu, TipoPredefinido.Honorarios, true))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A single item only fills this form, with the handlers detached so one unit
                    // at the item's price is not recalculated.
                    if (frm.ItemSeleccionado != null && frm.ItemSeleccionado is derechos)
                    {
                        derechos item = (derechos)frm.ItemSeleccionado;
                        txtDescripcion.Text = item.descripcion;
                        VincularEventos(false);
                        // Math.Round on a decimal rounds halves to even, so 12.345 becomes 12.34.
                        decimal importe = Math.Round(item.importe ?? 0, 2);
                        txtImporte.Valor = importe;
                        txtUnidades.Valor = 1;
                        txtPrecioUnitario.Valor = importe;
                        VincularEventos();
                    }
                    else if (frm.ItemsSeleccionados.Any() && frm.ItemsSeleccionados.First() is derechos)
                    {
                        // Several items skip VerificarDatos, so the due date is checked here
                        // before any service is built.
                        if (dtFechaVencimiento.CampoFecha.NullableDateTime == null || dtFechaVencimiento.CampoFecha.DateTime < dtFechaAlta.CampoFecha.DateTime)
                            throw new InvalidOperationException("La fecha de vencimiento no es válida.");
                        List<serviciosCli> serviciosCli = new List<serviciosCli>();
                        foreach (derechos item in frm.ItemsSeleccionados)
                        {
                            decimal importe = Math.Round(item.importe ?? 0, 2);
                            // Each item becomes one unit at its own rounded amount. All of them
                            // share this form's frequency, dates, payment method and user, and the
                            // due date also becomes the initial due date.
                            serviciosCli servicio = new Modelo.Entidades.Generic.UsuX.serviciosCli()
                            {
                                descripcion = item.descripcion,
                                unidades = 1,
                                importe = importe,
                                preciounitario = importe,
                                periodo = (FrecuenciaCobro)cbFrecuencia.CampoCombo.SelectedValue,
                                fechavencimiento = dtFechaVencimiento.CampoFecha.DateTime,
                                fechabaja = dtFechaBaja.CampoFecha.NullableDateTime,
                                formapago = cbFormaCobro.Text,
                                fecha = dtFechaAlta.CampoFecha.DateTime,
                                fechainivencimiento = dtFechaVencimiento.CampoFecha.DateTime,
                                CodSubUsu = codsubusu
                            };
                            serviciosCli.Add(servicio);
                        }

                        // The new services go to the host instead of the form's fields.
                        OnCrearServiciosCliente(serviciosCli);
                    }

                }
            }
        }


        private decimal CalcularImporte()
        {
            decimal importe = 0;
            decimal preciounitario = -1;
            int unidades = -1;
            string sPreciounitario = txtPrecioUnitario.CampoMoney.ValorInterno?.ToString();
            // Blank units count as 1. If the price or units fail to parse, or the units are not
            // positive, the amount is left untouched.
            string sUnidades = string.IsNullOrWhiteSpace(txtUnidades.Text) ? "1" : txtUnidades.Text;
            if (decimal.TryParse(sPreciounitario, out preciounitario) && int.TryParse(sUnidades, out unidades) && unidades > 0)
            {
                // Detaching stops this write from reaching ComprobarCamposImporte, which would
                // recompute the units from the new amount.
                txtImporte.CampoMoney.TextChanged -= txtImporte_TextChanged;
                // For example, 3 units at 12.50 set the amount to 37.50.
                txtImporte.Valor = Math.Round(preciounitario * unidades, 2);
                txtImporte.CampoMoney.TextChanged += txtImporte_TextChanged;
            }
            return importe;
        }

        /// <summary>
        /// Runs after the user edits the amount. An empty price is derived from amount and units,
        /// then the units are recomputed through Uds.
        /// </summary>
        private void ComprobarCamposImporte(decimal importe)
        {
            int unidades = (int?)txtUnidades.Valor ?? 1;
            if (string.IsNullOrWhiteSpace(txtPrecioUnitario.Text))
            {
                // Each write happens with that field's handler detached, because the handlers call
                // CalcularImporte, which would overwrite the amount just typed.
                txtPrecioUnitario.CampoMoney.TextChanged -= txtPrecioUnitario_TextChanged;
                txtPrecioUnitario.Valor = PrecioUnitario;
                txtPrecioUnitario.CampoMoney.TextChanged += txtPrecioUnitario_TextChanged;
            }
            txtUnidades.CampoNumero.TextChanged -= txtUnidades_TextChanged;
            txtUnidades.Valor = Uds;
            txtUnidades.CampoNumero.TextChanged += txtUnidades_TextChanged;
        }

        #region EVENTOS

        /// <summary>
        /// evento del botón asociado a descripción importe para asignar una descripción de honorario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDescripcion_Click(object sender, EventArgs e)
        {
            SeleccionarItemPredefinido();
        }

        private void cbFrencuencia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only new services get an automatic due date. While editing, the stored date stays
            // until changed by hand.
            if(esAlta)
                dtFechaVencimiento.CampoFecha.DateTime = CalcularFechaVencimiento();
        }

        private void txtPrecioUnitario_TextChanged(object sender, EventArgs e)
        {
            CalcularImporte();
        }

        private void txtImporte_TextChanged(object sender, EventArgs e)
        {
            string importe = (txtImporte.Valor?.ToString() ?? "").TrimEnd('€');
            decimal imp = -1;

            // Text that does not parse yet, such as a partly typed value, is ignored.
            if (!decimal.TryParse(importe, out imp))
            {
                return;
            }
            ComprobarCamposImporte(imp);
        }

        private void txtUnidades_TextChanged(object sender, EventArgs e)
        {
            CalcularImporte();
        }

        private void labelUsuario_Click(object sender, EventArgs e)
        {
            // The event arguments are cast to MouseEventArgs, and only a right click opens the
            // rename menu.
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                ContextMenu textMenu = new ContextMenu();
                textMenu.MenuItems.Add(new MenuItem("Modificar Etiqueta", new EventHandler(modificarEtiquetaUsuarioClick)));
                textMenu.Show((Control)sender, ((MouseEventArgs)e).Location);
            }
        }

        private void modificarEtiquetaUsuarioClick(object sender, EventArgs e)
        {
            etiquetasini etiquetaActual = ServicioEtiquetasIni.buscarEtiquetasini(AppContext.AppContext.instancia, "CodPerso", "cliUsuario");
            Controles.frmCambiarLabel nuevaEtiqueta = new Controles.frmCambiarLabel(etiquetaActual?.valor ?? "Usuario");
            if (nuevaEtiqueta.ShowDialog() == DialogResult.OK)
            {
                // The stored caption, or "Usuario" when there is none, is passed as the old value
                // to each update so it can be replaced by the new text.
                string preEtiqueta = etiquetaActual?.valor ?? "Usuario";
                ServicioEtiquetasIni.actualizarEtiquetasUsuarios(AppContext.AppContext.instancia, preEtiqueta, nuevaEtiqueta.Texto);
                ServicioComun.actualizarEtiexcelCompletoUsuarios(AppContext.AppContext.instancia, preEtiqueta, nuevaEtiqueta.Texto);
                Visualizacion.actualizarEtiquetasUsuario(AppContext.AppContext.instancia);
                mnTxtUsuario.Etiqueta = nuevaEtiqueta.Texto;
            }
        }

        private void codsubusu_event(object sender, EventArgs e)
        {
            frmUsuarios f = null;
            // Only the user field's text editor, which both the double-click and key-press
            // handlers belong to, is handled.
            if (!(sender is Controles.IxraLix.MNTextEdit))
                return;
            Controles.IxraLix.MNTextEdit txt = (Controles.IxraLix.MNTextEdit)sender;
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs evento = (KeyPressEventArgs)e;
                // A printable key opens the picker pre-filtered by that character. Control keys
                // such as Backspace are ignored.
                if (!char.IsControl(evento.KeyChar))
                {
                    f = new frmUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, null, false, modoBusqueda: false, contextoCliente: null, chkSoloAltaCli: false, txtFiltro: evento.KeyChar.ToString());
                }
                else
                    return;
            }
            else
            {
                f = new frmUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, null, false, modoBusqueda: false, contextoCliente: null, chkSoloAltaCli: false, txtFiltro: "");
            }
            // Only a confirmed choice replaces the shown name and codsubusu.
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                mnTxtUsuario.Text = f.NombreUsuario;
                codsubusu = f.CodigoUsuario;
            }
        }


        #endregion
    }


}
