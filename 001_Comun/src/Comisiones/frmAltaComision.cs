/*
 * Form for creating or editing a commission, opened as a dialog. The constructor or Inicializar
 * sets the context codes; then Load fills the combos, fetches the linked expedient or client,
 * wires the handlers and copies the stored commission into the controls. Every later read of
 * Comision writes the current control values back into the cached entity. Saving validates the
 * form, then creates or updates that entity through the commissions service. The base, IVA and
 * IRPF controls drive the displayed total, which is recalculated whenever any of them changes.
 */
using Comun.Auxiliar;
using Comun.Comisiones.Auxiliar;
using Modelo.Contexto;
using Controles.IxraLix;
using DevExpress.XtraScheduler;
using Modelo;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComisiones;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Comisiones
{
    public partial class frmAltaComision : LorreVik
    {
        /// <summary>
        /// The Load handler picks one of these two titles once esAlta is known.
        /// </summary>
        private const String TITLE_ALTA = "Alta Comisión";
        private const String TITLE_EDIT = "Editar Comisión";
        private const Boolean MOSTRAR_FECHA_LIQUIDACION = true;

        /// <summary>
        /// A value of -1 means unset. _id above 0 selects edit mode. _cod and _iyear hold the
        /// expedient number and year, or a client code alone.
        /// </summary>
        private int _cod = -1, _iyear = -1, _id = -1;
        /// <summary>
        /// Stays false until CargarDatos has filled the controls. While false, reading Comision
        /// does not copy the half-filled controls back into the entity.
        /// </summary>
        Boolean datosCargados = false;
        private ContextoUsu contexto = Comun.AppContext.AppContext.ContextoUsu;
        private string _instancia { get { return Comun.AppContext.AppContext.instancia; } }
        private int _numEmpresa { get { return Comun.AppContext.AppContext.numEmpresa; } }

        // Diccionarios de iva e irpf de la instancia para guardar Num cuenta y Porcentaje
        Dictionary<string, string> ctasIVA = new Dictionary<string, string>();
        Dictionary<string, string> ctasIRPF = new Dictionary<string, string>();
        List<String> tiposComision = null;
        /// <summary>
        /// Any id of 0 or below counts as a new commission.
        /// </summary>
        bool esAlta { get { return _id <= 0; } }
        /// <summary>
        /// The payment panel is shown only when the configuration flag bverContPGC equals 1.
        /// </summary>
        private bool MostrarFormaPago { get { return contexto.configuracion.bverContPGC.GetValueOrDefault() == 1 && contexto.configuracion.bverContPGC != null; } }

        #region -------------------- Variables públicas
        /// <summary>
        /// Set by the caller before showing the form. Together with esAlta it enables the
        /// association panel.
        /// </summary>
        public bool ModuloComisiones = false;

        bool esAltaDesdeModulo { get { return esAlta && ModuloComisiones; } }
        #endregion

        #region -------------------- Propiedades
        bool esExpediente { get { return Expediente != null; } }

        expedien _expediente = null;
        /// <summary>
        /// Loaded lazily, only when the commission has a positive year. Once loaded, it is cached
        /// until the setter replaces it.
        /// </summary>
        private expedien Expediente
        {
            get
            {
                if (_expediente == null && _comision?.iyear > 0) _expediente = SvcExpedientes.buscarExpediente(_instancia, _numEmpresa, Comision.inumexp, (int)Comision.iyear, true);
                return _expediente;
            }
            set { _expediente = value; }
        }

        clientes _cliComisionista = null;
        /// <summary>
        /// Loaded once from the commission's icodcli when that code is positive. Setting it, for
        /// example from the picker, replaces the cached client.
        /// </summary>
        private clientes ClienteComisionista
        {
            get
            {
                if (_cliComisionista == null && Comision?.icodcli > 0) _cliComisionista = SvcClientes.buscarCliente(_instancia, _numEmpresa, (int)Comision.icodcli, true);
                return _cliComisionista;
            }
            set { _cliComisionista = value; }
        }

        clientes _cliente = null;
        /// <summary>
        /// Loaded only when an expedient exists and _cod is positive. The client code used for the
        /// lookup is the commission's inumexp.
        /// </summary>
        private clientes ClienteOrigen
        {
            get
            {
                if (_cliente == null && esExpediente && _cod > 0) _cliente = SvcClientes.buscarCliente(_instancia, _numEmpresa, Comision.inumexp, true);
                return _cliente;
            }
            set { _cliente = value; }
        }

        AuxComisiones Auxiliar { get { return AuxComisiones.GetInstance(); } }

        /// <summary>
        /// Yields 0 cast to Estado when no state is selected.
        /// </summary>
        ServicioComisiones.Estado Estado { get { return cbEstado?.CampoCombo?.SelectedValue != null ? (ServicioComisiones.Estado)cbEstado?.CampoCombo?.SelectedValue : 0; } }

        comision _comision = null;
        /// <summary>
        /// The first read loads the commission by _id, or creates a new one stamped with _cod and
        /// _iyear. After datosCargados is set, every read rewrites the entity from the controls.
        /// That includes the client, state, dates, concept, base, tax fields, payment method and
        /// bank account. A new commission also gets manual liquidation and the chosen expedient.
        /// </summary>
        private comision Comision
        {
            get
            {
                if (DesignMode) return null;
                if (_comision == null)
                {
                    if (_id > 0) _comision = SvcComisiones.BuscarComision(_instancia, _numEmpresa, _id);
                    else _comision = new comision();
                    if (esAlta)
                    {
                        _comision.inumexp = _cod;
                        _comision.iyear = _iyear;
                    }
                }

                if (datosCargados)
                {
                    if (esAlta)
                    {
                        _comision.icodcli = _cliComisionista?.icodcli ?? -1;
                        _comision.TipoLiquidacion = ServicioComisiones.TipoLiquidacion.Manual;
                        if (esAltaDesdeModulo && Expediente != null)
                        {
                            _comision.inumexp = Expediente.inumexp;
                            _comision.iyear = Expediente.iyear;
                        }
                    }

                    _comision.Estado = cbEstado?.CampoCombo?.SelectedValue != null ? (ServicioComisiones.Estado)cbEstado?.CampoCombo?.SelectedValue : 0;
                    // An empty payment date leaves the stored fechaliquidacion as it was.
                    if (dtLiquidacion.CampoFecha.NullableDateTime.HasValue) _comision.fechaliquidacion = dtLiquidacion.CampoFecha.NullableDateTime;
                    _comision.fecha = dtFecha.CampoFecha.DateTime;
                    _comision.concepto = txtConcepto.Text;
                    _comision.baseimponible = BaseImponible;
                    if (!String.IsNullOrWhiteSpace(cbTipoComision.Text)) _comision.tipocomision = cbTipoComision.Text;
                    // Index 0 is the empty entry, so a tax field is filled only when a real rate
                    // is chosen, and cleared when the empty entry is chosen.
                    if (cbIRPF.CampoCombo.SelectedIndex > 0) RellenarCamposCta(_comision, false);
                    else if (cbIRPF.CampoCombo.SelectedIndex == 0) { _comision.porirpf = null; _comision.ctairpf = null; _comision.totalirpf = 0; }
                    if (cbIVA.CampoCombo.SelectedIndex > 0) RellenarCamposCta(_comision);
                    else if (cbIVA.CampoCombo.SelectedIndex == 0) { _comision.poriva = null; _comision.ctaiva = null; _comision.totaliva = 0; }
                    _comision.formapago = cbFormaCobro.Text;
                    _comision.ctacajban = ctaBancoCaja.NumeroCuenta;
                }                
                return _comision;
            }
            set { _comision = value; }
        }
        /// <summary>
        /// Rounded to two decimals. A blank or unparsable field gives 0.
        /// </summary>
        private decimal BaseImponible { get { return Math.Round(GetCampoDecimal(txtBaseImp), 2); } }
        /// <summary>
        /// Reading this has a side effect: it first rewrites txtTotal, then reads the value back
        /// from the display.
        /// </summary>
        private decimal Total
        {
            get
            {
                CalcularTotal();
                return Math.Round(GetCampoDecimal(txtTotal), 2);
            }
        }
        #endregion

        #region -------------------- Funciones privadas
        /// <summary>
        /// Every caller passes txtBaseImp. Returns true when its text is blank. With esDecimal, it
        /// also returns true when the parsed amount is 0 or less, so "-5 €" and "abc" both count as
        /// empty.
        /// </summary>
        private Boolean EsCampoVacio(Controles.MNCampo campo, bool esDecimal = false)
        {
            if (String.IsNullOrWhiteSpace(txtBaseImp.Text)) return true;
            if (esDecimal && GetCampoDecimal(campo) <= 0) return true;
            return false;
        }

        /// <summary>
        /// Strips the euro sign and parses with the current culture. "100 €" gives 100, while blank
        /// or unparsable text gives 0.
        /// </summary>
        private decimal GetCampoDecimal(Controles.MNCampo campo)
        {
            if (String.IsNullOrWhiteSpace(campo.Text)) return 0;
            decimal valor = -1;
            if (decimal.TryParse(campo.Text.Replace("€", "").Trim(), out valor)) return valor;
            return 0;
        }

        #region -------------------- Propiedades Servicios
        /// <summary>
        /// These four properties fetch the service from the factory on every read, so nothing here
        /// holds a service reference.
        /// </summary>
        private Modelo.Servicios.ServicioComisiones.ServicioComisiones SvcComisiones
        {
            get { return Modelo.Factorias.Servicios.ServicioComisiones; }
        }

        private Modelo.Servicios.ServicioClientes.ServicioClientes SvcClientes
        {
            get { return Modelo.Factorias.Servicios.ServicioClientes; }
        }

        private Modelo.Servicios.ServicioComun.ServicioComun SvcComun
        {
            get { return Modelo.Factorias.Servicios.ServicioComun; }
        }

        private Modelo.Servicios.ServicioExpedientes.ServicioExpedientes SvcExpedientes
        {
            get { return Modelo.Factorias.Servicios.ServicioExpedientes; }
        }
        #endregion

        /// <summary>
        /// With both codes positive, the Load handler treats them as an expedient. With only codigo
        /// positive, it treats codigo as a client.
        /// </summary>
        public frmAltaComision(int codigo = -1, int iyear = -1)
        {
            _cod = codigo; _iyear = iyear;
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the form loads so that esAlta and the association codes reflect the
        /// stored commission. Reading Comision here loads it from the service, and because
        /// datosCargados is still false, nothing is overwritten.
        /// </summary>
        public void Inicializar(int id)
        {
            _id = id;
            _cod = Comision.inumexp;
            _iyear = Comision.iyear ?? -1;
        }

        /// <summary>
        /// Later checks overwrite msgError, so only the last failing message is shown. The
        /// zero-total question is asked only when the earlier checks in the chain pass, and
        /// answering No aborts without showing any pending message. The commission type is
        /// registered only after validation succeeds.
        /// </summary>
        private Boolean ComprobarDatos()
        {
            String msgError = null;

            if (esAltaDesdeModulo && ((esExpediente && !(Expediente?.inumexp > 0)) || (!esExpediente && !(ClienteOrigen?.icodcli > 0)))) msgError = String.Format("El campo \"{0}\" no es válido", txtAsociar.Etiqueta);
            if (!(ClienteComisionista?.icodcli > 0)) msgError = String.Format("El campo \"{0}\" no es válido", txtComisionista.Etiqueta);
            else if (!dtFecha.CampoFecha.NullableDateTime.HasValue) msgError = String.Format("El campo \"{0}\" no es válido", dtFecha.Etiqueta);
            else if (Estado == ServicioComisiones.Estado.Pagada && !dtLiquidacion.CampoFecha.NullableDateTime.HasValue) msgError = String.Format("El campo \"{0}\" no es válido", dtLiquidacion.Etiqueta);
            else if (Total <= 0 && MessageBoxHelper.ShowQuestion("El total del importe es 0. ¿Estás seguro de que quieres guardar los cambios en la comisión?") == DialogResult.No) return false;
            
            if (!String.IsNullOrWhiteSpace(msgError))
            {
                MessageBoxHelper.ShowInfo(msgError);
                return false;
            }

            AuxComisiones.GetInstance().RegistrarTipoComision(cbTipoComision);

            return true;
        }

        /// <summary>
        /// Hooks the picker only for new commissions. Editing disables the picker button and the
        /// creation date. The base-amount and state handlers are attached here, before CargarDatos
        /// sets their values.
        /// </summary>
        private void CargarControles()
        {
            if (AppContext.AppContext.BotoneraArriba) AuxMNStyle.CrearBotoneraSuperior(this, pnlBotones.Controls.Cast<Control>().Reverse().ToArray(), null, true, null, pnlBotones);
            txtComisionista.CampoTexto.Enabled = false;
            if (esAlta) txtComisionista.CampoBoton.Click += txtComisionista_Click;
            else txtComisionista.CampoBoton.Enabled = false;
            txtBaseImp.CampoMoney.TextChanged += Total_Change;
            cbEstado.CampoCombo.SelectedIndexChanged += cbEstado_CheckedChanged;

            dtLiquidacion.Visible = MOSTRAR_FECHA_LIQUIDACION;

            dtFecha.CampoFecha.DateTime = Comision.fecha;
            dtFecha.Enabled = esAlta;
        }

        /// <summary>
        /// Depends on CargarValoresCombo having filled the rate dictionaries and state combo first.
        /// Sets datosCargados last, so the Comision reads in this method return stored values
        /// instead of pulling them from the controls.
        /// </summary>
        private void CargarDatos()
        {
            // DATOS CUENTA CONTABLE
            InicializarCuentaContable();
            // DATOS DE LA COMISIÓN
            if (esAlta) dtFecha.CampoFecha.DateTime = DateTime.Today;
            else
            {
                // IVA
                CargarCampoCta(true);
                // IRPF
                CargarCampoCta(false);
                txtConcepto.Text = Comision.concepto;
                // Re-fetches the commissionist by its own code. A missing client gives code -1 and
                // an empty name.
                ClienteComisionista = SvcClientes.buscarCliente(_instancia, _numEmpresa, ClienteComisionista?.icodcli ?? -1, true);
                txtComisionista.Text = ClienteComisionista?.snombrecli;
                cbEstado.CampoCombo.SelectedValue = Comision.Estado;
                dtLiquidacion.CampoFecha.NullableDateTime = Comision.fechaliquidacion;

                if (!string.IsNullOrWhiteSpace(Comision.tipocomision)) cbTipoComision.Text = Comision.tipocomision;
                cbFormaCobro.Text = Comision.formapago;
                ctaBancoCaja.NumeroCuenta = Comision.ctacajban;
            }
            // A new commission starts at "0 €". An existing one shows its base rounded to two
            // decimals, for example 150.456 becomes "150.46 €".
            txtBaseImp.Text = esAlta ? "0 €" : string.Format("{0} €", Math.Round(Comision.baseimponible, 2));

            datosCargados = true;
        }

        private void InicializarCuentaContable()
        {
            // Uses the current fiscal year from the application context.
            ctaBancoCaja.Inicializar(_instancia, _numEmpresa, AppContext.AppContext.ejercicio, null, true, false);
        }

        /// <summary>
        /// Any exception is logged as a warning and reported as a failed save, so the dialog stays
        /// open. The Comision read here is what copies the controls into the entity before it is
        /// sent.
        /// </summary>
        private Boolean GuardarDatos()
        {
            try
            {
                if (ComprobarDatos())
                {
                    if (esAlta) SvcComisiones.CrearComision(_instancia, _numEmpresa, Comision);
                    else SvcComisiones.ActualizarComision(_instancia, _numEmpresa, Comision);
                    return true;
                }
            }
            catch(Exception ex) { LogManager.RecordWarning(ex.ToString()); }
            return false;
        }

        private void CalcularTotal()
        {
            // Only a positive base produces a computed total. Otherwise the total shows "0 €".
            if (!EsCampoVacio(txtBaseImp, true) && BaseImponible > 0)
            {
                decimal porcentajeIVA = (BaseImponible * GetPorcentajeCta() / 100);
                decimal porcentajeIRPF = (BaseImponible * GetPorcentajeCta(false) / 100);
                // With a base of 100, IVA 21% and IRPF 15%, this shows 100 + 21 - 15 = 106.00 €. A
                // rate that fails to parse counts as 0.
                txtTotal.Text = string.Format("{0} €", Math.Round(BaseImponible + porcentajeIVA - porcentajeIRPF, 2));
            }
            else txtTotal.Text = "0 €";
        }

        /// <summary>
        /// Index 0, the empty entry, and no selection both give 0. Otherwise the rate comes from
        /// the display text, so "21%" gives 21.
        /// </summary>
        private decimal GetPorcentajeCta(bool esIVA = true)
        {
            MNComboBox cb = esIVA ? cbIVA.CampoCombo : cbIRPF.CampoCombo;
            if (cb.SelectedIndex <= 0) return 0;
            decimal resultado = -1;
            if (decimal.TryParse(cb.Text.Replace("%", ""), out resultado)) return resultado;
            return 0;
        }

        /// <summary>
        /// Selects the account whose key matches the stored rate rounded to a whole number. For
        /// example, poriva 21.00 matches "21%". A null rate, or one without a matching key, leaves
        /// the combo untouched.
        /// </summary>
        private void CargarCampoCta(bool esIVA = true)
        {
            decimal? cta = esIVA ? Comision.poriva : Comision.porirpf;
            MNComboBox campoCombo = esIVA ? cbIVA.CampoCombo : cbIRPF.CampoCombo;
            Dictionary<string, string> ctas = esIVA ? ctasIVA : ctasIRPF;
            if (cta.HasValue)
            {
                string ctaActual = ctas.FirstOrDefault(x => x.Key?.Replace("%", "").Trim() == Math.Round(cta ?? 0, 0).ToString()).Value;
                if (ctaActual != null) campoCombo.SelectedValue = ctaActual;
            }
        }

        /// <summary>
        /// The tax combos must be filled before CargarDatos, because CargarCampoCta looks up these
        /// dictionaries.
        /// </summary>
        private void CargarValoresCombo()
        {
            RellenarComboCtas(true);
            RellenarComboCtas(false);

            Auxiliar.SetDataSourceCombo<ServicioComisiones.Estado>(cbEstado.CampoCombo);
            // With no stored state, the combo gets 0.
            cbEstado.CampoCombo.SelectedValue = Comision?.estado != null ? Comision?.Estado : 0;

            AuxComisiones.GetInstance().CargarTiposComision(cbTipoComision);

            RellenarFormaCobro();            
        }

        /// <summary>
        /// The form height shrinks by the panel height, so hiding the panel leaves no gap.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            if (!MostrarFormaPago)
            {
                pnlFormaPago.Visible = false;
                this.Height = this.Height - pnlFormaPago.Height;
            }
        }

        private void RellenarFormaCobro()
        {
            // Skipped in design mode, so the designer does not query data.
            if(!Comun.Auxiliar.Disenho.IsInDesignMode()) Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, cbFormaCobro, "formacobro", "formacobro", null, TipoComboEditable.ComboValores);
        }

        /// <summary>
        /// Rates are rounded to whole percentages. When two rows round to the same key, the first
        /// account is kept. For example, Math.Round rounds 10.5 to even, giving "10%", which then
        /// collides with a 10 row. The selection is cleared, and only afterwards is the total
        /// handler attached, so filling the combo does not recalculate.
        /// </summary>
        private void RellenarComboCtas(bool esIVA = true)
        {
            Dictionary<string, string> dictCtas = esIVA ? ctasIVA : ctasIRPF;
            MNComboBox campoCombo = esIVA ? cbIVA.CampoCombo : cbIRPF.CampoCombo;
            string ctaNombre = esIVA ? "iva" : "irpf";

            campoCombo.Items.Clear();

            DataTable dt = esIVA ? Modelo.Factorias.Servicios.ServicioFacturacion.obtenerClasesIva(_instancia, _numEmpresa, AppContext.AppContext.ejercicio): Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(_instancia, _numEmpresa, AppContext.AppContext.ejercicio, "473");
            DataRowCollection rows = dt.Rows;
            BindingSource bindingSource = new BindingSource();

            dictCtas.Add("", null);
            foreach (DataRow row in rows)
            {
                decimal porcentaje = -1;
                if (decimal.TryParse(row[ctaNombre]?.ToString(), out porcentaje) && !dictCtas.ContainsKey($"{Math.Round(porcentaje, 0)}%")) dictCtas.Add($"{Math.Round(porcentaje, 0)}%", row["numcta"]?.ToString());
            }

            campoCombo.DisplayMember = "Key";
            campoCombo.ValueMember = "Value";
            campoCombo.DataSource = new BindingSource(dictCtas, null);
            campoCombo.SelectedIndex = -1;

            campoCombo.SelectedIndexChanged += Total_Change;
        }

        /// <summary>
        /// The account comes from the combo value and the rate from its text. The amount is base ×
        /// rate / 100 and is not rounded. A base of 100 with "15%" IRPF sets porirpf 15 and
        /// totalirpf 15. With an empty or zero base, only the amount is zeroed, and the rate and
        /// account keep their previous values.
        /// </summary>
        private void RellenarCamposCta(comision comision, bool esIVA = true)
        {
            MNComboBox campoCombo = esIVA ? cbIVA.CampoCombo : cbIRPF.CampoCombo;
            if (!EsCampoVacio(txtBaseImp, true) && campoCombo.SelectedIndex > 0)
            {
                string cta = campoCombo.SelectedValue?.ToString();
                decimal bImp = BaseImponible;
                decimal porcentaje = -1;
                if (decimal.TryParse(campoCombo.Text?.Replace("%", "").Trim(), out porcentaje))
                {
                    if (esIVA) comision.poriva = porcentaje;
                    else comision.porirpf = porcentaje;
                }
                decimal total = bImp * porcentaje / 100;
                if (esIVA)
                {
                    comision.ctaiva = cta;
                    comision.totaliva = total;
                }
                else
                {
                    comision.ctairpf = cta;
                    comision.totalirpf = total;
                }
            }
            else { if(esIVA) comision.totaliva = 0; else comision.totalirpf = 0; }
        }
        #endregion

        #region -------------------- EventHandler - Eventos
        /// <summary>
        /// The order matters. Combos are filled first, then panels are hidden and the form resized.
        /// Next the associated expedient or client is resolved, then handlers are wired, and
        /// finally the stored data is loaded.
        /// </summary>
        private void frmAltaComision_Load(object sender, EventArgs e)
        {
            CargarValoresCombo();
            OpcionesVisualizacion();

            if(esAlta) txtComisionista.CampoBoton.Focus();

            // The association panel appears only for a new commission created from the module, and
            // it is read-only there.
            if (!esAltaDesdeModulo)
            {
                pnlAsociar.Visible = false;
                this.Height = this.Height - pnlAsociar.Height;
            }
            else
            {
                pnlAsociar.Enabled = false;
                txtComisionista.CampoTexto.Enabled = false;
                string valor = "";
                string etiqueta = "Asociar";
                if (_cod > 0 && _iyear > 0)
                {
                    Expediente = SvcExpedientes.buscarExpediente(_instancia, _numEmpresa, _cod, _iyear, true);
                    valor = Expediente?.descripcion;
                    etiqueta = AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false);
                }
                else if(_cod > 0)
                {
                    ClienteOrigen = SvcClientes.buscarCliente(_instancia, _numEmpresa, _cod, true);
                    valor = ClienteOrigen.snombrecli;
                    // The label is chosen from the client's tipobd.
                    etiqueta = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente((ServicioClientes.tipoCliente)ClienteOrigen.tipobd, false);
                }

                txtAsociar.Text = valor;
                txtAsociar.Etiqueta = etiqueta;
            }
            txtComisionista.CampoTexto.Enabled = false;

            CargarControles();
            CargarDatos();
            Text = esAlta ? TITLE_ALTA : TITLE_EDIT;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, but only after a successful save.
            if (GuardarDatos()) this.DialogResult = DialogResult.OK;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Choosing Pagada enables the payment date and fills in today if it is empty. Any other
        /// state clears the date and disables it.
        /// </summary>
        private void cbEstado_CheckedChanged(object sender, EventArgs e)
        {
            bool val = Estado == ServicioComisiones.Estado.Pagada;
            if (val) { if(!dtLiquidacion.CampoFecha.NullableDateTime.HasValue) dtLiquidacion.CampoFecha.DateTime = DateTime.Today; }
            else dtLiquidacion.CampoFecha.NullableDateTime = null;
            dtLiquidacion.Enabled = val;
        }

        private void txtComisionista_Click(object sender, EventArgs e)
        {
            // A cancelled selection returns null and leaves everything as it was. The client's
            // payment method and bank account are copied only when they are non-blank.
            clientes cli = AuxComisiones.GetInstance().SeleccionarComisionista();
            if (cli != null)
            {
                ClienteComisionista = cli;
                txtComisionista.Text = ClienteComisionista?.snombrecli;
                if (!string.IsNullOrWhiteSpace(ClienteComisionista?.formapago)) cbFormaCobro.Text = ClienteComisionista?.formapago;
                if (!string.IsNullOrWhiteSpace(ClienteComisionista?.ctabancocaja)) ctaBancoCaja.NumeroCuenta = ClienteComisionista?.ctabancocaja;

            }
        }

        private void txtAsociar_Click(object sender, EventArgs e)
        {
            // The selector is limited to expedients and allows creating a new one. The chosen
            // number and year replace the cached Expediente.
            frmSeleccionarFicha seleccionarFicha = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, -1, false, false);
            seleccionarFicha.MostrarBotonAltas = true;
            if (seleccionarFicha.ShowDialog() == DialogResult.OK)
            {
                Expediente = SvcExpedientes.buscarExpediente(_instancia, _numEmpresa, seleccionarFicha.inumexpSeleccionado, seleccionarFicha.iyearSeleccionado, true);
                txtAsociar.Text = Expediente?.descripcion;
            }
        }

        /// <summary>
        /// Shared by the base-amount text and both rate combos.
        /// </summary>
        private void Total_Change(object sender, EventArgs e)
        {
            CalcularTotal();
        }
        #endregion
    }
}
