/*
 * Creates or edits one Iprevicli record, tied either to a client or, when iyear is above zero, to
 * an expediente identified by codigo and iyear. The constructor picks the concrete entity class
 * from TipoPrevia, fills the type combo and the accounting tab, then either defaults the date for
 * a new record or loads an existing one into the controls. Aceptar validates the inputs, copies
 * every control back into previcli through rellenarPreviCli, and then calls ServicioFacturacion to
 * update or create it. The four breakdown fields add up into a read-only total, which must match
 * the amount whenever that total is positive.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Configuracion;
using Comun.Properties;
using Comun.Seleccion;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Previas
{
    using static Modelo.Factorias.Servicios;
    public partial class frmPrevias : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Requires contexto to be a ContextoCom; the direct cast throws InvalidCastException for
        /// any other ContextoUsu.
        /// </summary>
        private string instancia { get => ((ContextoCom)contexto).instancia; }

        private int numEmpresa { get => contexto.numEmpresa; }

        private Operador operador { get => contexto.operador; }

        private config configuracion { get => contexto.configuracion; }

        /// <summary>
        /// Set to true by the Grabar y Seguir button before saving, and nothing in this form resets
        /// it, so it stays true even when that save fails.
        /// </summary>
        public bool grabarYSeguir { get; set; }

        /// <summary>
        /// True only when an existing record was passed in; Aceptar then updates instead of
        /// creating.
        /// </summary>
        private bool Modificar = false;

        private Iprevicli previcli = null;

        private Iprevicli previcli_old = null;

        /// <summary>
        /// Only consulted in btnDescripcion_Click, where it stops a predefined item from filling an
        /// empty date.
        /// </summary>
        bool esEdicion = false;

        private Modelo.Contexto.ContextoUsu contexto;

        /// <summary>
        /// Holds the client code when iyear is 0 and the expediente number when iyear is above
        /// zero; rellenarPreviCli and Cliente both branch on that.
        /// </summary>
        private int codigo;

        private int iyear;

        private TipoPrevia tprevi = TipoPrevia.PreviCli;

        /// <summary>
        /// When not null, the type combo offers only the types described "Entrada" or "Salida", the
        /// add-new menu is not created, and the title gets " de Recobro".
        /// </summary>
        private int? _icodopor = null;

        /// <summary>
        /// Returns null when no item is selected; the items are the tipoPrevias objects that
        /// CargarComboTipo adds.
        /// </summary>
        private tipoPrevias tipoPreviasSeleccionada
        {
            get
            {
                if (comboTipo.CampoCombo.SelectedIndex == -1)
                    return null;
                return (tipoPrevias)comboTipo.CampoCombo.SelectedItem;
            }
        }

        private decimal cantidad
        {
            get
            {
                // Reads the raw text, so blank or whitespace gives 0; any other text goes through
                // Convert.ToDecimal with the current culture.
                string sImporte = txtImporte.CampoNumero.Text;
                if (string.IsNullOrWhiteSpace(sImporte))
                    return 0;
                return Convert.ToDecimal(sImporte);
            }

            set
            {
                // The setter writes both the decimal and the nullable double value of the numeric
                // editor.
                txtImporte.CampoNumero.DecimalValue = value;
                txtImporte.CampoNumero.DoubleValueNullable = Convert.ToDouble(value);
            }
        }

        /// <summary>
        /// True only for the AP and APDCartera program versions; it turns the breakdown toggle, its
        /// Leave handlers and the total check on or off.
        /// </summary>
        public bool usarDesglose
        {
            get
            {
                return Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.AP || Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.APDCartera;
            }
        }

        public bool MostrarPanelRealizada
        {
            get => configuracion.bsaldopreviarealizada;
        }

        private expedien _expediente;

        private clientes _cliente;

        private expedien Expediente
        {
            // Loaded on first access, and only when iyear is above zero; a null result is not
            // cached, so a later access queries again.
            get
            {
                if (_expediente == null && iyear > 0)
                    _expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, codigo, iyear, true);

                return _expediente;
            }
        }

        private clientes Cliente
        {
            // Resolves the client in this order: the record's own icodcli when positive, then the
            // expediente's codcliente when iyear is above zero, otherwise codigo as a client code.
            // A non-null result is cached in _cliente.
            get
            {
                if (_cliente == null)
                {
                    if (previcli != null && previcli.icodcli > 0)
                        _cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, previcli.icodcli, true);
                    else
                    {
                        if (iyear > 0)
                        {
                            if (Expediente != null && Expediente.codcliente.HasValue)
                                _cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, Expediente.codcliente.Value, false);
                        }
                        else
                            _cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, codigo, true);
                    }
                }

                return _cliente;
            }
        }

        /// <summary>
        /// Fields are assigned before CargarComboTipo and InicializarPestanhaContable because both
        /// read instancia through contexto, and the combo also reads _icodopor.
        /// </summary>
        public frmPrevias(ContextoUsu contexto, int codigo, TipoPrevia tp, Iprevicli previ = null, int? icodOpor = null, int? iyear = null, bool esEdicion = false)
        {
            InitializeComponent();
            this.contexto = contexto;
            tprevi = tp;
            this.codigo = codigo;
            this.iyear = iyear ?? 0;
            this.esEdicion = esEdicion;
            _icodopor = icodOpor;

            CargarComboTipo(true);
            InicializarPestanhaContable();
            // Creates an empty entity of the class that matches tp, and the client and expediente
            // variants share one class; when previ is given, it replaces this instance below.
            switch (tp)
            {
                case TipoPrevia.PreviCli:
                case TipoPrevia.PreviExp:
                    previcli = new previcli();
                    Text = tp == TipoPrevia.PreviExp ? "Previas Expediente" : "Previas";
                    break;
                case TipoPrevia.PreviCli1:
                case TipoPrevia.PreviExp1:
                    previcli = new previcli1();
                    Text = tp == TipoPrevia.PreviExp1 ? "Previas Expediente 1" : "Previas 1";
                    break;
                case TipoPrevia.PreviCli2:
                case TipoPrevia.PreviExp2:
                    previcli = new previcli2();
                    Text = tp == TipoPrevia.PreviExp2 ? "Previas Expediente 2" : "Previas 2";
                    break;
                case TipoPrevia.PreviCli3:
                case TipoPrevia.PreviExp3:
                    previcli = new previcli3();
                    Text = tp == TipoPrevia.PreviExp3 ? "Previas Expediente 3" : "Previas 3";
                    break;
            }

            Text = string.Format(Text, AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false));
            if (icodOpor != null)
            {
                previcli.icodOpor = icodOpor;
                Text = Text + " de Recobro";
            }


            // A new record gets today's date. An edit keeps a Clone taken before the controls
            // change, loads the fields, switches Aceptar to update and hides Grabar y Seguir.
            if (previ == null)
                dtFechaAlta.Valor = DateTime.Now.Date;
            else
            {
                previcli = previ;
                previcli_old = previcli?.Clone();
                cargarCampos(tp);
                Modificar = true;
                btnGrabarySeguir.Visible = false;
            }

            ActiveControl = txtDescripcion;

            // Runs after cargarCampos, so in edit mode the total is computed from the loaded
            // breakdown values, while a new record has them zeroed first.
            InicializarDesglose(previ == null);
            ConfigurarPanelesVisibles();
            AsignarEventos();
        }

        /// <summary>
        /// Adds the four breakdown fields; Convert.ToDecimal turns null into 0. For example, 100 +
        /// 5.5 + 20 + 0 sets the total to 125.5.
        /// </summary>
        private void CalcularTotalDesglose()
        {
            mnDesgloseTotal.Valor = Convert.ToDecimal(mnDesglosePrincipal.Valor) + Convert.ToDecimal(mnDesgloseIntereses.Valor) + Convert.ToDecimal(mnDesgloseCostasAbogado.Valor) + Convert.ToDecimal(mnDesgloseCostasProcurador.Valor);
        }

        /// <summary>
        /// The tooltip names the action a click will perform, not the current state.
        /// </summary>
        private void CambiarTooltipDesglose(bool pnlEstaVisible)
        {
            if (pnlEstaVisible)
                toolTip.SetToolTip(btnMostrarDesglose, "Ocultar desglose");
            else
                toolTip.SetToolTip(btnMostrarDesglose, "Desglosar");
        }

        /// <summary>
        /// Inicializacion de los datos del desglose.
        /// </summary>
        /// <param name="esAlta">Indica si la previa es de alta o modificacion</param>
        private void InicializarDesglose(bool esAlta)
        {
            if (esAlta)
            {
                mnDesglosePrincipal.Valor = 0m;
                mnDesgloseIntereses.Valor = 0m;
                mnDesgloseCostasAbogado.Valor = 0m;
                mnDesgloseCostasProcurador.Valor = 0m;
            }

            CalcularTotalDesglose();
            // The total is only ever derived, never typed in.
            mnDesgloseTotal.CampoMoney.ReadOnly = true;

            // The handlers are attached once, from the constructor, and only when the breakdown is
            // enabled; otherwise the toggle is hidden, so pnlDesglose stays invisible as the
            // designer left it.
            if (usarDesglose)
            {
                CambiarTooltipDesglose(false);

                mnDesglosePrincipal.CampoMoney.Leave += (x, y) => CalcularTotalDesglose();
                mnDesgloseIntereses.CampoMoney.Leave += (x, y) => CalcularTotalDesglose();
                mnDesgloseCostasAbogado.CampoMoney.Leave += (x, y) => CalcularTotalDesglose();
                mnDesgloseCostasProcurador.CampoMoney.Leave += (x, y) => CalcularTotalDesglose();
                txtImporte.CampoNumero.Leave += (x, y) => CopiarImporteAPrincipal();
            }
            else
                pnlMostrarDesglose.Visible = false;
        }

        /// <summary>
        /// Comprueba si el destotal coincide con el importe de la cuenta.
        /// </summary>
        /// <returns>Indica si coincide.</returns>
        private bool CoincideTotalDesglose()
        {
            // A total of 0 means the breakdown was not used, so the check passes. With an amount
            // of 150 and a total of 125.5, it warns and returns false; the form stays open because
            // btnAceptar carries no DialogResult of its own.
            if (usarDesglose && (Decimal)mnDesgloseTotal.Valor > 0 && (decimal)mnDesgloseTotal.Valor != cantidad)
            {
                MessageBoxHelper.ShowWarning("No coincide el Total Desglose con el importe de la cuenta");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Toggles the breakdown panel and swaps the plus and minus icons and the tooltip to match.
        /// </summary>
        private void btnMostrarDesglose_Click(object sender, EventArgs e)
        {
            if (!pnlDesglose.Visible)
            {
                CambiarTooltipDesglose(true);
                btnMostrarDesglose.Image = Resources.menos_claro;
                pnlDesglose.Visible = true;
            }
            else
            {
                CambiarTooltipDesglose(false);
                btnMostrarDesglose.Image = Resources.mas_claro;
                pnlDesglose.Visible = false;
            }
        }

        /// <summary>
        /// Copia el valor del importe al campo principal del desglose.
        /// </summary>
        private void CopiarImporteAPrincipal()
        {
            // Runs when focus leaves the amount field, and only for a selected type whose
            // impprincipal flag is set.
            if (tipoPreviasSeleccionada != null && tipoPreviasSeleccionada.impprincipal)
                mnDesglosePrincipal.Valor = Convert.ToDecimal(txtImporte.Valor);
        }

        /// <summary>
        /// Comprueba que paneles son visibles y configura sus propiedades correspondientes.
        /// </summary>
        private void ConfigurarPanelesVisibles()
        {
            // The Realizada panel and its handler in AsignarEventos both depend on the same
            // configuration flag.
            pnlRealizada.Visible = MostrarPanelRealizada;
        }

        /// <summary>
        /// Configura la asignacion de eventos relativos a los controles visibles.
        /// </summary>
        private void AsignarEventos()
        {
            if (MostrarPanelRealizada)
                chkRealizada.CampoCheck.CheckedChanged += chkRealizada_CheckedChanged;
        }
        /// <summary>
        /// Método que inicializa los datos de la pestaña contable
        /// </summary>
        private void InicializarPestanhaContable()
        {
            // The selector is initialized before its prefix bounds are set.
            ctaCajaBanco.inicializar(instancia, numEmpresa);
            ctaCajaBanco.PrefijoMenor = "570";
            ctaCajaBanco.PrefijoMayor = "580";
        }

        private void CargarComboTipo(bool primeraEjecucion)
        {
            comboTipo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            // Reloads the full list from the service on every call, then filters it by exact
            // description text in the recovery case.
            var lista = ServicioFacturacion.buscarTodosTipoprevias(instancia);
            if (_icodopor != null)
                lista = lista.FindAll(x => x.descripcion == "Entrada" || x.descripcion == "Salida");
            comboTipo.CampoCombo.DisplayMember = "descripcion";
            comboTipo.CampoCombo.ValueMember = "id";
            comboTipo.CampoCombo.Items.Clear();
            comboTipo.CampoCombo.Items.AddRange(lista.ToArray());

            // If nothing is selected after the refill, the first type is picked, so a new record
            // always starts with a type when the list is not empty.
            if (comboTipo.CampoCombo.SelectedIndex == -1 && comboTipo.CampoCombo.Items.Count > 0)
                comboTipo.CampoCombo.SelectedIndex = 0;

            // The add-new handlers are hooked up only on the first call, so a reload from
            // ComboTipo_Event does not subscribe them twice.
            if (primeraEjecucion && _icodopor == null)
            {
                comboTipo.CampoCombo.OnAnhadirElementoCombo += ComboTipo_Event;
                comboTipo.crearContextMenu("Añadir Nuevo", ComboTipo_Event);
            }
        }

        private void ComboTipo_Event(object sender, EventArgs args)
        {
            // The combo is rebuilt only when the list dialog reports a change through Recargar.
            using (frmListadoTipoPrevias frm = new frmListadoTipoPrevias(instancia))
            {
                frm.ShowDialog();

                if (frm.Recargar)
                    CargarComboTipo(false);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        /// <summary>
        /// The checks run in order: description, then client, then the breakdown total.
        /// DialogResult.None keeps the modal form open, and OK closes it only after the service
        /// call succeeds.
        /// </summary>
        private void Aceptar()
        {
            if (string.IsNullOrEmpty(txtDescripcion.CampoTexto.Text))
            {
                MessageBoxHelper.ShowInfo("El campo descripción es obligatorio");
                DialogResult = DialogResult.None;
            }
            else if (Cliente == null)
            {
                MessageBoxHelper.ShowInfo("Debes seleccionar un cliente");
                DialogResult = DialogResult.None;
            }
            else
            {
                if (!CoincideTotalDesglose())
                    return;

                // Copies the controls into previcli before saving, so a failed save leaves the
                // entity already modified.
                rellenarPreviCli();

                try
                {
                    if (Modificar)
                        ServicioFacturacion.actualizarPrevicli(instancia, numEmpresa, previcli);
                    else
                        ServicioFacturacion.crearPrevicli(instancia, numEmpresa, configuracion, previcli);

                    DialogResult = DialogResult.OK;
                }
                catch
                {
                    MessageBoxHelper.ShowError("Se ha producido un error al guardar la previa");
                    DialogResult = DialogResult.None;
                }
            }
        }

        private void seleccionarTipoPrevia(int idTipoPrevia)
        {
            // Linear search by id; when no type matches, the current selection is left unchanged.
            foreach (tipoPrevias tp in comboTipo.CampoCombo.Items)
            {
                if (tp.id == idTipoPrevia)
                {
                    comboTipo.CampoCombo.SelectedItem = tp;
                    break;
                }
            }
        }

        private void rellenarPreviCli()
        {
            // Campos PREVICLI
            DateTime fecha = (DateTime)dtFechaAlta.Valor;
            previcli.dfecha = fecha.Date;

            // A record linked to an expediente stores its number and year plus the client resolved
            // from it; otherwise codigo itself is the client code.
            if (iyear > 0)
            {
                previcli.inumexprelacionado = codigo;
                previcli.iyearrelacionado = iyear;
                previcli.icodcli = Cliente.icodcli;
            }
            else
                previcli.icodcli = codigo;

            previcli.Observaciones = txtNotas.Texto;
            previcli.sdescripcion = txtDescripcion.CampoTexto.Text;
            previcli.idTipoPrevia = tipoPreviasSeleccionada.id;

            // Only the column that matches the type's direction receives the amount, and the other
            // is zeroed; a type that is neither ENTRADA nor SALIDA leaves both as they were.
            switch (tipoPreviasSeleccionada.Tipo)
            {
                case tipoPrevias.TipoTipoPrevias.ENTRADA:
                    previcli.fentradaseuro = cantidad;
                    previcli.fsalidaseuro = 0;
                    break;
                case tipoPrevias.TipoTipoPrevias.SALIDA:
                    previcli.fsalidaseuro = cantidad;
                    previcli.fentradaseuro = 0;
                    break;
            }

            previcli.subusu = AppContext.AppContext.Codusu;

            // Campos del desglose
            previcli.desglosePrincipal = Convert.ToDecimal(mnDesglosePrincipal.Valor);
            previcli.desgloseIntereses = Convert.ToDecimal(mnDesgloseIntereses.Valor);
            previcli.desgloseCostasAbogado = Convert.ToDecimal(mnDesgloseCostasAbogado.Valor);
            previcli.desgloseCostasProcurador = Convert.ToDecimal(mnDesgloseCostasProcurador.Valor);

            //Campos Contables
            previcli.ctaCajaBanco = ctaCajaBanco.Cuenta;

            // When the Realizada panel is hidden, every saved record is marked as realized today.
            if (MostrarPanelRealizada)
            {
                previcli.previrealizada = (short)(chkRealizada.CampoCheck.Checked ? 1 : 0);
                previcli.fecharealizada = dtFechaRealizada.CampoFecha.NullableDateTime;
            }
            else
            {
                previcli.previrealizada = 1;
                previcli.fecharealizada = DateTime.Now.Date;
            }
        }

        private void cargarCampos(TipoPrevia tipoprevi)
        {
            // Campos PREVICLI
            dtFechaAlta.Valor = previcli.dfecha;
            // The type must be selected before the amount, because it decides which column,
            // entrada or salida, fills the amount field.
            seleccionarTipoPrevia(previcli.idTipoPrevia);

            switch (tipoPreviasSeleccionada.Tipo)
            {
                case tipoPrevias.TipoTipoPrevias.ENTRADA:
                    cantidad = previcli.fentradaseuro ?? 0;
                    break;
                case tipoPrevias.TipoTipoPrevias.SALIDA:
                    cantidad = previcli.fsalidaseuro ?? 0;
                    break;
            }

            txtDescripcion.CampoTexto.Text = previcli.sdescripcion;
            txtNotas.TextoRtf = previcli.Observaciones;

            // Campos del desglose
            mnDesglosePrincipal.Valor = previcli.desglosePrincipal ?? 0;
            mnDesgloseIntereses.Valor = previcli.desgloseIntereses ?? 0;
            mnDesgloseCostasAbogado.Valor = previcli.desgloseCostasAbogado ?? 0;
            mnDesgloseCostasProcurador.Valor = previcli.desgloseCostasProcurador ?? 0;

            //Campos Contables
            ctaCajaBanco.Cuenta = previcli.ctaCajaBanco;

            // Realized means previrealizada equals 1; a null counts as not realized.
            if (MostrarPanelRealizada)
            {
                chkRealizada.CampoCheck.Checked = (previcli.previrealizada ?? 0) == 1;
                dtFechaRealizada.Valor = previcli.fecharealizada;
            }
        }

        private void btnGrabarySeguir_Click(object sender, EventArgs e)
        {
            grabarYSeguir = true;
            Aceptar();
        }

        private void frmPrevias_Load(object sender, EventArgs e)
        {
            // When the setting asks for it, the three buttons are moved into a top bar built over
            // pnlSuperior.
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlSuperior, new System.Windows.Forms.Control[] { btnAceptar, btnCancelar, btnGrabarySeguir }, null, true, this, new System.Windows.Forms.Panel[] { pnlBotones });
        }

        private void btnDescripcion_Click(object sender, EventArgs e)
        {
            List<DataRow> listaSeleccion = null;
            DataRow fila = null;

            // Only the first selected row is used; its description and amount, null giving 0,
            // overwrite the current fields.
            using (frmSeleccionItemPredefinido frm = new frmSeleccionItemPredefinido(contexto, TipoPredefinido.Honorarios, true))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    listaSeleccion = frm.RowItemsSeleccionados;
                    fila = listaSeleccion[0];

                    txtDescripcion.CampoTexto.Text = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
                    cantidad = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]) ?? 0;

                    // Only a new record gets a date here, and only when the date field is empty.
                    if (!esEdicion)
                    {
                        if (dtFechaAlta.Valor == null)
                        {
                            dtFechaAlta.Valor = DateTime.Today;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Checking Realizada stamps today's date, and unchecking it clears the date.
        /// </summary>
        private void chkRealizada_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRealizada.CampoCheck.Checked)
                dtFechaRealizada.Valor = null;
            else
                dtFechaRealizada.Valor = DateTime.Today;
        }
    }
}
