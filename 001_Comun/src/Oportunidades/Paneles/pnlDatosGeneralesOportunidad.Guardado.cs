/*
 * Copies what the user entered in the opportunity card's general-data controls back onto an
 * oporcli entity. It also reacts as the user changes the type, stage, state, commission type,
 * related record and assigned user. GuardarDatos walks every block in datosGenerales and finds
 * each block's control through ObtenerCampo. It then dispatches on the control's TipoCampo and on
 * the block's enum name, and most branches write by reflection to the property that has that same
 * name. The event handlers set the panel state that GuardarDatos reads later: _estado, _tipo,
 * TipoComisionCambiado and the panel's own Oportunidad. So the choices made on the card before
 * saving decide what gets written and which history actions are created.
 */
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;
using Comun.AppContext;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Oportunidades.Paneles
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Control de usuario donde se muestran los datos generales de una oportunidad.
    /// </summary>
    public partial class pnlDatosGeneralesOportunidad : UserControl
    {
        //Convierte los componentes en la info. introducida por el usuario
        public void GuardarDatos(oporcli oportunidad)
        {
            // Read before anything is written back. The flag set at the end compares this
            // entry-time state with the panel's _estado, which the state and stage handlers keep
            // up to date.
            var estadoOriginal = oportunidad.estado;
            var mod = ModulosControl.Oportunidades;
            // tipooportunidad 1 selects the task module (AtencionCliente) and 2 the purchases module;
            // any other value keeps the opportunity module, which decides the history settings used below.
            if (oportunidad.tipooportunidad == 1)
                mod = ModulosControl.AtencionCliente;
            else if (oportunidad.tipooportunidad == 2)
                mod = ModulosControl.Compras;
            

            // Created once per save with the module chosen above. Only the stage block uses it, to
            // record a stage change as history actions.
            CamposHistorialAux camposHistAux = new CamposHistorialAux(_instancia, _numEmpresa, AppContext.AppContext.configuracion, AppContext.AppContext.Codusu, mod);

            // Each key is one block of the card and maps to a list of CampoFicha column
            // definitions. A block may cover several entity columns; the memo panel is the case
            // that does.
            foreach (VisualizacionFichaOportunidad.CamposFichaOportunidad campoBloque in datosGenerales.Keys)
            {
                var control = ObtenerCampo(campoBloque);

                //Si el user ha eliminado el control.
                if (control == null && campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.panelCampoMemo)
                {
                    continue;
                }

                #region Nueva Óptica
                // This check runs before this block's inner loop writes the control's value. So
                // oportunidad.etapa still holds the stored stage, and both history actions get the
                // old and the new stage. An unchanged stage creates no action.
                if (campoBloque == VisualizacionFichaOportunidad.CamposFichaOportunidad.etapa)
                {
                    string nuevaEtapa = (string)control.Valor;

                    //Siempre y cuando la etapa sea diferente a la actual.
                    if (nuevaEtapa != oportunidad.etapa)
                    {
                        //Creando T.R de 'Cambio de etapa'
                        camposHistAux.CrearActuacionDesdePredefinida((IdCampos)(int)campoBloque, oportunidad.etapa, nuevaEtapa.ToString(),
                            oportunidad.icodcli, null, oportunidad.icodopor);

                        //Y T.R de 'Notas Histórico'.
                        camposHistAux.CrearActuacionHistorialCampo((IdCampos)(int)campoBloque, oportunidad.etapa, nuevaEtapa.ToString(),
                            oportunidad.icodcli, null, oportunidad.icodopor);
                    }
                }
                #endregion
                #region Nueva Óptica

                // The entity columns this block feeds. For ordinary blocks the control found above
                // serves every column in the list.
                var datos = datosGenerales[campoBloque];

                foreach (CampoFicha campoTabla in datos)
                {
                    // Stays valDefecto for every block except the memo panel. There, the switch
                    // below sets it from the column name, and the NumeroNoEntero branch later
                    // switches on it.
                    var campo = VisualizacionFichaOportunidad.CamposFichaOportunidad.valDefecto;

                    if (campoBloque == VisualizacionFichaOportunidad.CamposFichaOportunidad.panelCampoMemo)
                    {

                        // Inside the memo panel each column has its own control. For example, a
                        // column named "importecierre" selects txtImporte and "iva" selects
                        // txtIVA. Any unlisted name falls back to valDefecto.
                        switch (campoTabla.nombreCampo)
                        {
                            case "unidades":
                                campo = VisualizacionFichaOportunidad.CamposFichaOportunidad.txtUnidades;
                                break;

                            case "dcto":
                                campo = VisualizacionFichaOportunidad.CamposFichaOportunidad.txtDcto;
                                break;

                            case "previsto":
                                campo = VisualizacionFichaOportunidad.CamposFichaOportunidad.txtPrevisto;
                                break;

                            case "importecierre":
                                campo = VisualizacionFichaOportunidad.CamposFichaOportunidad.txtImporte;
                                break;
                            case "iva":
                                campo = VisualizacionFichaOportunidad.CamposFichaOportunidad.txtIVA;
                                break;
                            default:
                                campo = VisualizacionFichaOportunidad.CamposFichaOportunidad.valDefecto;
                                break;
                        }

                        // Replaces the control variable for the rest of this iteration, so every
                        // later branch reads the column's own control. When no control exists for
                        // that column, the column is skipped.
                        control = ObtenerCampo(campo);

                        if (control == null)
                        {
                            continue;
                        }
                    }
                    // Columns flagged as not visible are not read from any control here. After the
                    // loop, GuardarDatosDeCamposNoVisibles receives the entity.
                    if (!campoTabla.visible)
                    {
                        continue;
                    }

                    // Dispatches first on the kind of control, then mostly on the block's enum
                    // name. Default branches look the property up with
                    // GetProperty(campoBloque.ToString()). The enum name must therefore match an
                    // oporcli property exactly: GetProperty returns null for an unknown name, and
                    // SetValue on that null throws.
                    switch (control.Tipo)
                    {
                        case TipoCampo.TextBox:
                            switch (campoBloque.ToString())
                            {
                                case "usuario":
                                    // The three user blocks store a numeric user code taken from
                                    // the control's internal value. An empty value becomes 0 (see
                                    // ValorUsuarioControl).
                                    oportunidad.icodusu = ValorUsuarioControl(control);
                                    break;
                                case "usuarioApoyo":
                                    oportunidad.codusuapoyo = ValorUsuarioControl(control);
                                    break;
                                case "creadopor":
                                    oportunidad.creadopor = ValorUsuarioControl(control);
                                    break;
                                case "dcto":
                                    // The discount text goes through Convert.ToDecimal with the
                                    // current culture. Text that does not parse makes Convert
                                    // throw and ends the save at this point.
                                    decimal? text = Convert.ToDecimal(control.CampoTexto.Text);
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, text, null);
                                    break;
                                case "icodcliRelacionado":
                                    // string.Concat turns a null internal value into an empty
                                    // string. The value is either a plain client code or an
                                    // "expediente&year" pair. For example, "42&9" sets inumexp 42
                                    // and iyear 9 and clears icodcliRelacionado.
                                    var icodcliRela = string.Concat(control.CampoTexto.ValorInterno);
                                    if (icodcliRela.Contains("&"))
                                    {
                                        var datos2 = icodcliRela.Split('&');
                                        oportunidad.inumexp = Convert.ToInt32(datos2[0]);
                                        oportunidad.iyear = Convert.ToInt32(datos2[1]);
                                        oportunidad.icodcliRelacionado = null;
                                    }
                                    else
                                    {
                                        // A plain client code clears the expediente pair, except
                                        // for expediente tasks. For those, inumexp and iyear keep
                                        // whatever they held.
                                        if (tipoOportunidad != TipoOportunidad.TareasExpedientes)
                                        {
                                            oportunidad.inumexp = null;
                                            oportunidad.iyear = null;
                                        }
                                        // An empty internal value stores null. Anything else must
                                        // convert to an int.
                                        oportunidad.icodcliRelacionado =
                                            string.IsNullOrEmpty(icodcliRela) ? (Nullable<int>) (null) : Convert.ToInt32(icodcliRela);
                                    }
                                    break;
                                case "expRecobro":
                                    // Uses the same "number&year" format as the related-record
                                    // field, but never touches the client code. Without an '&' the
                                    // pair is cleared. When both blocks are present, the one
                                    // processed later in datosGenerales decides inumexp and iyear.
                                    var expRecobro = string.Concat(control.CampoTexto.ValorInterno);
                                    if (expRecobro.Contains("&"))
                                    {
                                        var datos3 = expRecobro.Split('&');
                                        oportunidad.inumexp = Convert.ToInt32(datos3[0]);
                                        oportunidad.iyear = Convert.ToInt32(datos3[1]);
                                    }
                                    else
                                    {
                                        oportunidad.inumexp = null;
                                        oportunidad.iyear = null;
                                    }
                                    break;
                                case "notasHistorial":
                                    // Non-empty notes are saved at once as a new client action
                                    // through ServicioHistorial, not stored on the entity. The
                                    // note is created during GuardarDatos whatever the caller
                                    // later does with oportunidad. Its dates are today and its
                                    // start time comes from DateTime.Now.
                                    if (!String.IsNullOrEmpty(control.CampoTexto.Text))
                                    {
                                        segcli actuacion = new segcli();
                                        actuacion.sactuacion = control.CampoTexto.Text;
                                        actuacion.icodopor = oportunidad.icodopor;
                                        actuacion.icodcli = oportunidad.icodcli;
                                        actuacion.dfechaact = System.DateTime.Today;
                                        actuacion.dfechanotificacion = System.DateTime.Today;
                                        actuacion.fechatareaini = System.DateTime.Today;
                                        actuacion.subusu = AppContext.AppContext.Codusu;
                                        actuacion.subusucre = AppContext.AppContext.Codusu;
                                        actuacion.horainiact = Modelo.Conversores.Fechas.obtenerHoraEnDateTime(System.DateTime.Now);

                                        ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, actuacion);
                                    }
                                    break;
                                // These blocks are shown on the card only and are never written
                                // back to the entity.
                                case "diasAbierto":
                                case "nifCliRecobro":
                                case "tlfCliRecobro":
                                case "mvlCliRecobro":
                                case "idCentro":
                                    break;
                                default:
                                    // Any other text block stores the raw Text string, so the
                                    // matching property must be a string.
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, control.CampoTexto.Text, null);
                                    break;
                            }
                            break;
                        case TipoCampo.autocompletado:
                            // Autocomplete blocks also store their visible text rather than an
                            // internal code.
                            oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, control.CampoAutoCompletado.Text, null);
                            break;
                        case TipoCampo.fecha:
                            // The in-progress date is not taken from its control.
                            // CambiarEstadoSegunEtapa stamps fechaEnCurso instead. The next action's date only
                            // shows the opportunity's next action (CubrirFechaHoraProximaActuacion).
                            if (campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.txtFechaEnCurso &&
                                campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaproximaactu)
                            {
                                // Stores the nullable date, so a cleared date control writes null
                                // to the property.
                                oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, control.CampoFecha.NullableDateTime, null);
                            }
                            break;
                        case TipoCampo.tiempo:
                            // FechaHora is stored as an integer made from the time text, and the planned time
                            // in seconds, as the card loads it. The other excluded time fields (the next
                            // action's time and the TR times the card works out) are not written back at all.
                            if (campoBloque == VisualizacionFichaOportunidad.CamposFichaOportunidad.FechaHora)
                                oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, Fechas.timeToInt(control.CampoTiempo.Text), null);
                            else if (campoBloque == VisualizacionFichaOportunidad.CamposFichaOportunidad.tiempoprev)
                                oportunidad.tiempoprev = control.CampoTiempo.TotalSeconds;
                            else if (campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.horaproximaactu &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.sumtiempotr &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.desviaciontiempo &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.tiempopendiente &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.txtHoraInicio &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.txtFechaHoraFin &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.txtHoraPrioridad &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.txtTiempoPrioridad &&
                                    campoBloque != VisualizacionFichaOportunidad.CamposFichaOportunidad.txtHoraFinPrioridad)
                                oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, control.CampoTiempo.Value, null);
                            break;
                        case TipoCampo.Combo:
                            switch (campoBloque.ToString())
                            {
                                case "economico":
                                    if (!string.IsNullOrEmpty(control.CampoCombo.Text))
                                    {
                                        // The economic block's combo sets the VAT percentage
                                        // rather than a property of its own name. The selected
                                        // value goes through obtenerporcentajeiva and is stored as
                                        // a double. An empty combo text stores 0.
                                        var iva2 = obtenerporcentajeiva(Convert.ToString(control.CampoCombo.SelectedValue));
                                        oportunidad.GetType().GetProperty("poriva").SetValue(oportunidad, Convert.ToDouble(iva2), null);
                                    }
                                    else
                                    {
                                        oportunidad.GetType().GetProperty("poriva").SetValue(oportunidad, Convert.ToDouble(0), null);
                                    }
                                    break;
                                case "tipoComision":
                                    // Written only after ComboTipoComision_SelectedIndexChanged
                                    // has set TipoComisionCambiado and put modoComision 4 on the
                                    // panel's Oportunidad. The selected id maps as follows: null
                                    // or any value of 0 or less stores null; 3 stores 3.
                                    if (TipoComisionCambiado && Oportunidad.modoComision == 4)
                                    {
                                        oportunidad.modoComision = 4;
                                        var idTipoComision = (int?)control.CampoCombo.SelectedValue ?? -1;
                                        oportunidad.idTipoComision = idTipoComision <= 0 ? (int?)null : idTipoComision;
                                    }
                                    break;
                                case "poriva":
                                    if (!string.IsNullOrEmpty(control.CampoCombo.Text))
                                    {
                                        var iva3 = obtenerporcentajeiva(Convert.ToString(control.CampoCombo.SelectedValue));
                                        // Handled the same way as the economic block: the
                                        // percentage is looked up from the selected value, and an
                                        // empty combo text gives 0.
                                        oportunidad.GetType().GetProperty("poriva").SetValue(oportunidad, Convert.ToDouble(iva3), null);
                                    }
                                    else
                                    {
                                        oportunidad.GetType().GetProperty("poriva").SetValue(oportunidad, Convert.ToDouble(0), null);
                                    }
                                    break;
                                default:
                                    // Other combos store their displayed text, not their
                                    // SelectedValue.
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, control.CampoCombo.Text, null);
                                    break;
                            }
                            break;
                        case TipoCampo.TextoNumerico:
                            switch (campoBloque.ToString())
                            {
                                case "totaltarifa":
                                    // The tariff total is stored as a double converted from the
                                    // box's internal value. Every other numeric-text block is
                                    // stored as a decimal.
                                    var totaltarifa = Convert.ToDouble(control.CampoTexto.ValorInterno);
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, totaltarifa, null);
                                    break;
                                // The card's whole-number fields hold their value in the number box, as the
                                // card loads them.
                                case "numopor":
                                case "numtarea":
                                case "ordenprioridad":
                                case "porprogreso":
                                    // IntValueNullable lets an empty box store null instead of 0.
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, control.CampoNumero.IntValueNullable, null);
                                    break;
                                default:
                                    var valor = Convert.ToDecimal(control.CampoTexto.ValorInterno);
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, valor, null);
                                    break;
                            }
                            break;
                        case TipoCampo.NumeroNoEntero:
                            // For an ordinary economic block campo is still valDefecto, so this
                            // switch compares against that value. The target properties here are
                            // named after the columns (unidades, dcto, prevision, importecierre,
                            // iva), not after the block.
                            if (campoBloque.ToString() == "economico")
                            {
                                switch (campo)
                                {
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.txtUnidades:
                                        decimal text = Convert.ToDecimal(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty("unidades").SetValue(oportunidad, text, null);
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.txtDcto:
                                        decimal dcto = Convert.ToDecimal(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty("dcto").SetValue(oportunidad, dcto, null);
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.txtPrevisto:
                                        double prevision = Convert.ToDouble(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty("prevision").SetValue(oportunidad, prevision, null);
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.txtImporte:
                                        decimal importecierre = Convert.ToDecimal(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty("importecierre").SetValue(oportunidad, importecierre, null);
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.txtIVA:
                                        decimal iva = Convert.ToDecimal(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty("iva").SetValue(oportunidad, iva, null);
                                        break;
                                }
                            }
                            else
                            {
                                switch (campoBloque)
                                {
                                    // These minimum-amount blocks are display-only and are not
                                    // copied to the entity.
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.importeGastosMinimo:
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.importeMinimoAcom:
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.importeminUsuRestableTotalPresu:
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.txComisionManual:
                                        // The manual commission and the forecast go in as double.
                                        // Every other decimal block goes in as decimal. This
                                        // follows the differing property types on oporcli.
                                        double valorcomision = Convert.ToDouble(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, valorcomision, null);
                                        break;
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.txtPrevisto:
                                        double prevision2 = Convert.ToDouble(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, prevision2, null);
                                        break;

                                    default:
                                        decimal valor = Convert.ToDecimal(control.CampoNumeroNoEntero.DecimalValue);
                                        oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, valor, null);
                                        break;
                                }
                            }
                            break;
                        case TipoCampo.color:
                            // The selected colour is stored as an integer in the format produced
                            // by Colores.ColorToDelphiIntColor.
                            oportunidad.backcolor = Colores.ColorToDelphiIntColor(control.CampoColor.SelectedValue);
                            break;
                        case TipoCampo.EnteroPositivo:
                            // IntValue is taken as is, with no null case, so an empty box writes
                            // whatever IntValue reports. The order and recovery number blocks
                            // write to the property named by the column (campoTabla.nombreCampo),
                            // not by the block.
                            int valor1 = Convert.ToInt32(control.CampoNumero.IntValue);
                            switch (campoBloque.ToString())
                            {
                                case "numtarea":
                                case "numopor":
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, valor1, null);
                                    break;
                                case "numpedido":
                                case "numrecobro":
                                    oportunidad.GetType().GetProperty(campoTabla.nombreCampo).SetValue(oportunidad, valor1, null);
                                    break;
                                default:
                                    oportunidad.GetType().GetProperty(campoBloque.ToString()).SetValue(oportunidad, valor1, null);
                                    break;
                            }
                            break;
                        case TipoCampo.ComboseleccionMultiple:
                            var valorMultiCombo = control.CampoTexto.ToString();
                            break;
                        default:
                            // An unhandled control type only shows a message. The loop then goes
                            // on with the next column, so the rest of the card is still saved.
                            MessageBox.Show("Tipo: " + control.Tipo.ToString() + " no implementado." + campoBloque.ToString());
                            break;
                    }
                }
                #endregion
            }

            // Runs after every visible block has been written.
            GuardarDatosDeCamposNoVisibles(oportunidad);                       
            // True only when all of these hold: the record is a client task, automatic task
            // distribution is on in the configuration, _estado differs from the state the entity
            // had on entry, and _estado equals ESTADO_CERRADA ignoring case. Example: a task
            // entered as "Abierta" whose _estado is now "cerrada" sets the flag if ESTADO_CERRADA
            // upper-cases to "CERRADA".
            RepartirTareaAutoMatica = tipoOportunidad == TipoOportunidad.TareasClientes && AppContext.AppContext.configuracion.bactivarRepartoAutomaticoTareas && estadoOriginal != _estado && _estado.ToUpper() == ESTADO_CERRADA.ToUpper();
        }

        private static int ValorUsuarioControl(Controles.MNCampo control)
        {
            // A null or empty internal value yields 0. Otherwise the value is converted to an int,
            // so "17" gives 17. A value that is not numeric makes Convert.ToInt32 throw.
            return Convert.ToInt32(string.IsNullOrEmpty(Convert.ToString(control.CampoTexto.ValorInterno)) ? 0 : control.CampoTexto.ValorInterno);
        }

        /// <summary>
        /// Obtiene el control asociado al campo indicado.
        /// </summary>
        /// <param name="campo">El campo cuyo control se desea obtener.</param>
        /// <returns>El control asociado al campo indicado, o null si no existe.</returns>
        public Controles.MNCampo ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad campo)
        {
            // Returns null for fields that have no control on this card, so callers must check for
            // null before using the result.
            if (!controles.ContainsKey(campo))
                return null;

            return controles[campo];
        }

        /// <summary>
        /// <para>
        /// Evento que se lanza cuando cambia el tipo de la oportunidad.
        /// </para>
        /// </summary>
        /// <param name="sender">Objeto que lanzó el evento</param>
        /// <param name="e">Argumentos</param>
        private void ComboTipo_TextChanged(object sender, EventArgs e)
        {
            // The args start with the current type. A subscriber may replace args.tipo, and that
            // value then becomes _tipo.
            TipoEventArg args = new TipoEventArg();
            args.tipo = this.tipo;
            // Runs before the subscriber is notified and before the combos are refilled, so
            // recovery field visibility follows the new type even when no subscriber is attached.
            VisibilidadCamposRecobros();

            // The source and stage combos are reloaded with the type-specific values only when a
            // TipoCambiado subscriber exists.
            if (this.TipoCambiado != null)
            {
                this.TipoCambiado(sender, args);
                _tipo = args.tipo;
                Controles.MNCampo fuente = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.cmbFuente);
                Controles.MNCampo etapa = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.cmbEtapa);

                if (fuente != null)
                {
                    // The displayed text is kept before AsignarDataSource replaces the items.
                    // Afterwards it is selected again by value, so the user's choice stays when
                    // the new list still contains it.
                    string text = fuente.Text;

                    fuente.CampoCombo.AsignarDataSource(ObtenerValoresPorTipo(FUENTE_COMBOVALORES));

                    fuente.CampoCombo.SelectedItem = text;
                }

                if (etapa != null)
                {
                    string text = etapa.Text;

                    etapa.CampoCombo.AsignarDataSource(ObtenerValoresPorTipo(ETAPA_COMBOVALORES));

                    etapa.CampoCombo.SelectedItem = text;
                }
            }
            // Runs with or without a subscriber. It keeps the panel's Oportunidad type and the
            // commission combo in step with the new type.
            Oportunidad.tipo = this.tipo;
            CambiarValorComboTipoComision();
        }

        /// <summary>
        /// Cambia el valor del estado indicado en función de la etapa.
        /// </summary>
        /// <param name="instancia">Instancia de la BD.</param>
        /// <param name="tablaCombovalores">Tabla combovalores.</param>
        /// <param name="nuevaEtapa">Nueva etapa.</param>
        /// <param name="tipoOpor">Tipo de oportunidad.</param>
        public static string CambiarEstadoSegunEtapa(string instancia, int numEmpresa, string tablaCombovalores, oporcli oportunidad, string nuevaEtapa,
            Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOpor)
        {
            // Looks up the stage's row in the given combovalores table. That row's estado column
            // becomes the new state; when no row is found, ESTADO_DEFECTO is used. Example: a
            // stage row whose estado is "Cerrada" returns "Cerrada".
            combovalores comboValores = ServicioComun.buscarCombovalores(instancia,tablaCombovalores, ETAPA_COMBOVALORES, nuevaEtapa);
            string nuevoValorEstado = comboValores != null ? comboValores.estado : ESTADO_DEFECTO;

            // The stage history is recorded whenever an entity is passed, even when the lookup
            // found no row.
            if (oportunidad != null)
                ServicioHistorialEtapa.RegistrarHistorialEtapa(instancia, numEmpresa, oportunidad, comboValores);

            // The in-progress date is stamped only for client tasks, and only when the new stage
            // differs from the entity's current stage and contains "en curso" in any case. For
            // example, "Tarea EN CURSO" matches. The entity's stage must not have been updated
            // yet, or the comparison fails.
            if (tipoOpor == TipoOportunidad.TareasClientes && oportunidad != null && oportunidad.etapa != nuevaEtapa && nuevaEtapa.ToLower().Contains("En Curso".ToLower()))
            {
                oportunidad.fechaEnCurso = DateTime.Now;
            }


            return nuevoValorEstado;
        }

        /// <summary>
        /// <para>
        /// Evento que se lanza cando cambia el valor del combo de etapa. Comprueba si el nuevo valor
        /// de la etapa es un valor estándar cambio el estado al nuevo valor estándar correspondiente
        /// a la etapa.
        /// </para>
        /// </summary>
        /// <param name="sender">Objeto que lanzó el evento</param>
        /// <param name="e">Argumentos</param>
        private void ComboEtapa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stage combo's current value goes through CambiarEstadoSegunEtapa. When the card
            // shows a state control, the result is written into it. When it does not, the result
            // is kept in _estado, which the closing-task flag in GuardarDatos reads.
            string nuevoValorEstado = CambiarEstadoSegunEtapa(_instancia, _numEmpresa, _tablaCombovalores, Oportunidad, ObtenerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.cmbEtapa).ToString(), tipoOportunidad);
            Controles.MNCampo estado = ObtenerCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.txtEstado);

            if (estado != null)
                estado.Text = nuevoValorEstado;
            else
                _estado = nuevoValorEstado;
        }

        private void ComboEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            MNComboBox cmb = (MNComboBox)sender;
            // The panel's _estado follows the state combo's text. CubrirFechaCierre then runs with
            // that state.
            _estado = cmb.Text;

            CubrirFechaCierre(_estado);
        }

        private void ComboTipoComision_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the flag GuardarDatos checks before writing the commission type, and moves the
            // panel's opportunity to commission mode 4. A missing selection or a value of 0 or
            // less is kept as null.
            TipoComisionCambiado = true;
            var nuevoValor = (int?)((MNComboBox)sender).SelectedValue;
            Oportunidad.modoComision = 4;
            TipoComisionSeleccionado = (nuevoValor ?? -1) <= 0 ? (int?)null : nuevoValor.Value;
        }

        private void icodcliRelacionado_event(object sender, EventArgs e)
        {
            switch (tipoOportunidad)
            {
                case TipoOportunidad.Oportunidades:
                case TipoOportunidad.TareasClientes:
                case TipoOportunidad.Pedidos:
                case TipoOportunidad.TareasExpedientes:
                    // Expediente tasks may pick any record, limited to those active in an
                    // expediente. Every other supported type may pick only clients.
                    var tipoOpor = tipoOportunidad == TipoOportunidad.TareasExpedientes ? frmSeleccionarFicha.tipoSeleccion.Todos : frmSeleccionarFicha.tipoSeleccion.SoloClientes;
                    bool soloActivosEnExp = tipoOportunidad == TipoOportunidad.TareasExpedientes;

                    using (frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, tipoOpor, false, false, -1, false,soloActivosEnExp))
                    {

                        if (frm.ShowDialog(this) == DialogResult.OK)
                        {
                            // A picked client takes precedence. An expediente is used only when
                            // both its number and its year are positive. For orders, when
                            // bCrearTRGastoCompra is on, either choice also creates an expense
                            // action for the picked record.
                            if (frm.icodcliSeleccionado > 0)
                            {
                                CubrirRelacionado(frm.icodcliSeleccionado);
                                if (tipoOportunidad == TipoOportunidad.Pedidos && _configuracion.bCrearTRGastoCompra)
                                    CrearActuacionGasto(frm.icodcliSeleccionado, null);
                            }
                            else if (frm.inumexpSeleccionado > 0 && frm.iyearSeleccionado > 0)
                            {
                                CubrirRelacionado(frm.inumexpSeleccionado, frm.iyearSeleccionado);
                                if (tipoOportunidad == TipoOportunidad.Pedidos && _configuracion.bCrearTRGastoCompra)
                                    CrearActuacionGasto(frm.inumexpSeleccionado, frm.iyearSeleccionado);
                            }
                        }
                    }
                    break;
                default:
                    // Record types not listed above have no related-record picker and raise an
                    // exception.
                    throw new Exception("Funcionalidad no implementada.");
            }
        }

        private void expRecobro_event(object sender, EventArgs e)
        {
            // The recovery expediente picker only works for expediente tasks; for any other type
            // the event does nothing.
            if (tipoOportunidad != TipoOportunidad.TareasExpedientes)
                return;

            using (frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes,false,false,-1,false,false))
            {

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The field is filled only when the dialog returns OK and the chosen
                    // expediente has both a positive number and a positive year.
                    if (frm.inumexpSeleccionado > 0 && frm.iyearSeleccionado > 0)
                        CubrirExpRecobro(frm.inumexpSeleccionado, frm.iyearSeleccionado);
                }
            }
        }

        private void codsubusu_event(object sender, EventArgs e)
        {
            frmUsuarios frm = null;
            if (!(sender is Controles.IxraLix.MNTextEdit))
                return;

            Controles.IxraLix.MNTextEdit txt = (Controles.IxraLix.MNTextEdit)sender;
            int codUsuRestriccionSeleccionados = (int)(txt.Tag ?? 0);

            // A printable key opens the user picker pre-filtered by the typed character. Control
            // keys such as backspace leave the field unchanged. Any other event opens the picker
            // with an empty filter.
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs kpe = (KeyPressEventArgs)e;
                if (!char.IsControl(kpe.KeyChar))
                    frm = new frmUsuarios(_instancia,_numEmpresa, null, false, false , null, false, kpe.KeyChar.ToString(),true,false,false,true,false,false,false,true,false);
                else
                    return;
            }
            else
                frm = new frmUsuarios(_instancia,_numEmpresa, null, false, false,  null, false, "", true,false,false,true,false, false, false,true,false);

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                int codigoUsuario = frm.CodigoUsuario;
                string nombre = frm.NombreUsuario;
                int? codTrabajador = null;

                // Code 0 from the picker means no user: the name is blanked and no linked worker
                // is looked up.
                if (codigoUsuario == 0)
                    nombre = "";
                else
                    codTrabajador = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(_instancia, _numEmpresa, codigoUsuario);

                if (txt != null)
                {
                    // The user is registered on the opportunity in the database only when the card
                    // is not working on in-memory concepts.
                    if (!_esconceptosEnMemoria)
                        ServicioOportunidades.crearUsuarioOportunidad(_instancia,_numEmpresa, Oportunidad.icodopor, frm.CodigoUsuario, true);

                    if ((tipoOportunidad == TipoOportunidad.Oportunidades && _configuracion.bCrearActuCambioUsuOportunidad) || (tipoOportunidad == TipoOportunidad.TareasClientes && _configuracion.bCrearActuCambioUsuTarea))
                    {
                        // Compared before the assignment further down sets icodusu. So a
                        // user-change action is created only when the configuration asks for one
                        // for this record type and the picked user differs from the current one.
                        if (Oportunidad.icodusu == null || Oportunidad.icodusu != codigoUsuario)
                        {
                            Oportunidad.icodusu = codigoUsuario;
                            if (!_esconceptosEnMemoria)
                                CrearActuacionUsuarioOportunidad(Oportunidad, -1);
                        }
                    }
                }

                // The picked user is stored on the panel's opportunity in every case. The field
                // then shows the name and keeps the code as its internal value, which
                // ValorUsuarioControl reads at save time.
                Oportunidad.icodusu = codigoUsuario;
                txt.Text = nombre;

                txt.ValorInterno = codigoUsuario;

                // Runs last so that the commission type combo reflects the newly assigned user.
                CambiarValorComboTipoComision();
            }
        }
    }
}
