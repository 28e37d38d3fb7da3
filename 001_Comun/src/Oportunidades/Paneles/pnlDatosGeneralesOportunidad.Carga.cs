/*
 * Fills the opportunity's general-data panel from the current Oportunidad object and prepares its
 * VAT and commission-type combos. CargarDatos walks datosGenerales, finds the control for each
 * visible field and reads the matching property from the opportunity by reflection, choosing how
 * to fill it by the control's TipoCampo. CargarTiposIva fills the shared dictionaries diciva
 * (account to label) and dicporcentajeiva (class to account), and SeleccionarIva and
 * SeleccionarPorcentajeIva need both filled first. Before the commission-type combo is filled or
 * selected in code, its SelectedIndexChanged handler is removed, and it is added back only when no
 * commission is already set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Conversores;
using Modelo.Clases;
using static Modelo.Configuracion.Visualizacion;
using static Modelo.DAOs.PreviCliXDao.PreviCliXDaoSqlServer;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Servicios.ServicioCentros;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComisiones;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioUsuarios;
using Comun.Auxiliar.Colores;

using Modelo.Contexto;
using Modelo.DAOs.CentrosDao;

namespace Comun.Oportunidades.Paneles {
    public partial class pnlDatosGeneralesOportunidad : UserControl {

        /// <summary>
        /// Reloads the VAT combo and diciva from the VAT classes of the current instance, company
        /// and fiscal year, keeping the table in tiposiva. Column 1 is the class, column 5 the
        /// account used as key, and column 6 is shown in brackets: a row with class "X", account 12
        /// and column 6 "21" adds key 12 labelled "X(21)". dicporcentajeiva is not cleared and
        /// keeps the first account seen for each class. Two rows with the same account make
        /// Dictionary.Add throw.
        /// </summary>
        private void CargarTiposIva(MNComboBox comboIva) {
            comboIva.Items.Clear();
            diciva.Clear();
            tiposiva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerClasesIva(_instancia, _numEmpresa, _ejercicio);
            DataRowCollection filasIva = tiposiva.Rows;
            BindingSource origenIva = new BindingSource();
            // Key -1 with an empty label gives the combo a blank first entry.
            diciva.Add(-1, "");
            foreach(DataRow filaIva in filasIva) {
                string clase = filaIva[1].ToString();
                long cuenta = Convert.ToInt64(filaIva[5]);
                diciva.Add(cuenta, clase + "(" + filaIva[6].ToString() + ")");
                if(!dicporcentajeiva.ContainsKey(clase))
                    dicporcentajeiva.Add(clase, cuenta);
            }
            // Binding through Key and Value makes the combo show the label while its SelectedValue
            // is the account.
            origenIva.DataSource = diciva;
            comboIva.DisplayMember = "Value";
            comboIva.ValueMember = "Key";
            comboIva.DataSource = origenIva;
        }

        /// <summary>
        /// Selects the VAT combo entry for an account given as numeric text. The control's Valor is
        /// set to the label, not the key. An empty or unknown account clears the selection and
        /// returns false.
        /// </summary>
        public bool SeleccionarIva(string cuenta) {
            MNCampo campoIva = ObtenerCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.iva);
            MNComboBox comboIva = campoIva.CampoCombo;
            if(!String.IsNullOrEmpty(cuenta) && diciva.ContainsKey(Convert.ToInt64(cuenta))) {
                campoIva.Valor = diciva[Convert.ToInt64(cuenta)];
                return true;
            }
            comboIva.SelectedIndex = -1;
            return false;
        }

        /// <summary>
        /// The opportunity's own ctaiva wins when diciva knows it. Otherwise the argument is
        /// matched against the class texts read from column 1 in CargarTiposIva. It returns false,
        /// changing nothing, when neither matches.
        /// </summary>
        private bool SeleccionarPorcentajeIva(string porcentajeiva) {
            if(Oportunidad != null && !String.IsNullOrEmpty(Oportunidad.ctaiva) && diciva.ContainsKey(Convert.ToInt64(Oportunidad.ctaiva))) {
                SeleccionarIva(Oportunidad.ctaiva);
                return true;
            }
            if(dicporcentajeiva.ContainsKey(porcentajeiva)) {
                SeleccionarIva(Convert.ToString(dicporcentajeiva[porcentajeiva]));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns only the first element of the array that obtenerPorcientoIva gives for the
        /// chosen account.
        /// </summary>
        private decimal obtenerporcentajeiva(string ctaivaselec) {
            decimal[] porcentajes = Modelo.Facturacion.Auxiliar.obtenerPorcientoIva(_instancia, _numEmpresa, ctaivaselec);
            return porcentajes[0];
        }

        /// <summary>
        /// Builds the colour editor for the panel's tipoColores.
        /// </summary>
        private Form crearFormColores(Modelo.Conversores.Colores.IdTipos? tabla = null) {
            return new frmEditarColor(_instancia, tipoColores, true);
        }

        /// <summary>
        /// InicializarCampos runs before the null check, so the controls are reset even when no
        /// opportunity is loaded. tipoDefecto is only used as the default text of the combo whose
        /// field kind is TIPO_COMBOVALORES.
        /// </summary>
        public void CargarDatos(string tipoDefecto = null) {
            InicializarCampos();
            if(Oportunidad == null) return;

            // An opportunity with no VAT rate takes the panel's default rate iva and the account
            // _ctaIvaPerso, so the VAT combo can be selected further down.
            if(Oportunidad != null && !Oportunidad.poriva.HasValue) {
                Oportunidad.poriva = Convert.ToDouble(iva);
                Oportunidad.ctaiva = _ctaIvaPerso;
            }

            // Caches the economic figures, with null discount, units and closing amount read as 0.
            _importePrevisto = Convert.ToDouble(Oportunidad.prevision);
            _dcto = Oportunidad.dcto ?? 0;
            _unidades = Oportunidad.unidades ?? 0;
            _importecierre = Oportunidad.importecierre ?? 0;

            // Each key of datosGenerales is a field kind, holding a list of field definitions. For
            // most kinds the control is found once from the key, and each property is read by the
            // key's enum name, so that name must match a property of the opportunity's type.
            foreach(VisualizacionFichaOportunidad.CamposFichaOportunidad campo in datosGenerales.Keys) {
                MNCampo dato = ObtenerCampo(campo);
                // The relacion kind has no control of its own; its entries are resolved one by one
                // below, so it is not skipped here.
                if(dato == null && campo != VisualizacionFichaOportunidad.CamposFichaOportunidad.relacion) continue;

                string tipo = campo.ToString();
                List<CampoFicha> campos = datosGenerales[campo];

                //los campos de economicos tienen que buscarse por el nombrecampo
                foreach(CampoFicha camponuevo in campos) {
                    // For relacion entries the control is chosen from nombreCampo. The chosen kind
                    // is also used by the NumeroNoEntero case to pick which economic property to
                    // read.
                    VisualizacionFichaOportunidad.CamposFichaOportunidad nuevocampo = VisualizacionFichaOportunidad.CamposFichaOportunidad.relacion;
                    if(campo == VisualizacionFichaOportunidad.CamposFichaOportunidad.relacion) {
                        // Example: an entry named "dcto" under relacion maps to the dcto control.
                        // Any other name maps back to relacion, and the entry is skipped when that
                        // has no control.
                        switch(camponuevo.nombreCampo) {
                            case "unidades":
                                nuevocampo = VisualizacionFichaOportunidad.CamposFichaOportunidad.unidades;
                                break;

                            case "dcto":
                                nuevocampo = VisualizacionFichaOportunidad.CamposFichaOportunidad.dcto;
                                break;

                            case "previsto":
                                nuevocampo = VisualizacionFichaOportunidad.CamposFichaOportunidad.prevision;
                                break;

                            case "importecierre":
                                nuevocampo = VisualizacionFichaOportunidad.CamposFichaOportunidad.importecierre;
                                break;

                            case "iva":
                                nuevocampo = VisualizacionFichaOportunidad.CamposFichaOportunidad.iva;
                                break;

                            default:
                                nuevocampo = VisualizacionFichaOportunidad.CamposFichaOportunidad.relacion;
                                break;
                        }
                        dato = ObtenerCampo(nuevocampo);
                        //Si no lo encuentra en el userControl seguimos con el bucle
                        if(dato == null) {
                            continue;
                        }
                    }
                    // Hidden field definitions leave their control untouched.
                    if(!camponuevo.visible) {
                        continue;
                    }

                    // The client's TR income is recalculated at most while
                    // ingresosClienteRecalculados is false, before the incluirTR control is
                    // filled.
                    if(campo== VisualizacionFichaOportunidad.CamposFichaOportunidad.incluirTR && !ingresosClienteRecalculados)
                        RecalcularIngresosTRCliente();

                    object oProp = null;
                    // Properties read by reflection that are null become 0 or empty text, because
                    // Convert.ToString, ToDecimal and ToInt32 give those for null.
                    switch(dato.Tipo) {
                        case TipoCampo.Texto:
                            switch(campo.ToString()) {
                                //solo los de usuario tienen que buscar el nombre, codigo y cubrir dropdown
                                case "usuario":
                                    // The user controls get the property name to read. For the
                                    // support user the extra argument is false.
                                    CubrirControlUsuario(dato, "icodusu");
                                    break;

                                case "usuarioApoyo":
                                    CubrirControlUsuario(dato, "codusuapoyo", false);
                                    break;

                                case "creadopor":
                                    CubrirControlUsuario(dato, "creadopor");
                                    break;

                                case "icodcliRelacionado":
                                    // A stored related client is shown first. Without one, and
                                    // only outside Recobros, the related record is found from the
                                    // file number inumexp and year iyear, and only when both are
                                    // set.
                                    object icodcliRelacionado = Oportunidad.GetType().GetProperty("icodcliRelacionado").GetValue(Oportunidad, null);
                                    if(icodcliRelacionado != null)
                                        CubrirRelacionado(Convert.ToInt32(icodcliRelacionado));
                                    else {
                                        if(tipoOportunidad != Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros) {
                                            object inumexp = Oportunidad.GetType().GetProperty("inumexp").GetValue(Oportunidad, null);
                                            object iyear = Oportunidad.GetType().GetProperty("iyear").GetValue(Oportunidad, null);
                                            if(inumexp != null && iyear != null)
                                                CubrirRelacionado(Convert.ToInt32(inumexp), Convert.ToInt32(iyear));
                                        }
                                    }
                                    break;
                                case "expRecobro":
                                    // The recovery file is shown only for Recobros opportunities,
                                    // again only when number and year are both set.
                                    if(tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros) {
                                        object inumexp = Oportunidad.GetType().GetProperty("inumexp").GetValue(Oportunidad, null);
                                        object iyear = Oportunidad.GetType().GetProperty("iyear").GetValue(Oportunidad, null);
                                        if(inumexp != null && iyear != null)
                                            CubrirExpRecobro(Convert.ToInt32(inumexp), Convert.ToInt32(iyear));
                                    }
                                    break;
                                
                                // These fields are deliberately left as InicializarCampos set
                                // them.
                                case "notasHistorial":
                                case "nifCliRecobro":
                                case "tlfCliRecobro":
                                case "mvlCliRecobro":
                                    break;

                                case "diasAbierto":
                                    // Shows whole days since the opportunity's date: one opened 10
                                    // days before today shows 10, and a null date counts as today
                                    // and shows 0. The value is rounded by Convert.ToInt32.
                                    object dfecha = Oportunidad.GetType().GetProperty("dfecha").GetValue(Oportunidad, null);
                                    dato.Valor = Convert.ToInt32((DateTime.Today - Convert.ToDateTime(dfecha ?? DateTime.Today)).TotalDays); break;

                                case "idCentro":
                                    // When a centre id is set, the control keeps the centre's id
                                    // as its internal value and shows its description. A null id
                                    // leaves the control as it was.
                                    var centroId = (int?)Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null);
                                    if(centroId != null) {
                                        var centroPredef = Modelo.Factorias.Servicios.ServicioCentros.buscarCentro(_instancia, _numEmpresa, centroId.Value);
                                        dato.CampoTexto.ValorInterno = centroPredef.id;
                                        dato.Valor = centroPredef.sdescripcion;
                                    }
                                    break;

                                default:
                                    // Text fields show the property as text and keep the same text
                                    // as their internal value.
                                    oProp = Convert.ToString(Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null));
                                    dato.CampoTexto.ValorInterno = oProp; dato.Valor = oProp;
                                    break;
                            }
                            break;

                        case TipoCampo.AutoCompletado:
                            // The autocomplete text is set only for a non-empty value, so an empty
                            // property keeps whatever the control held.
                            var autocompletadoValorInterno = Convert.ToString(Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad));
                            if(!String.IsNullOrEmpty(autocompletadoValorInterno))
                                dato.CampoAutoCompletado.Text = autocompletadoValorInterno;
                            break;

                        case TipoCampo.Fecha:
                            switch(campo.ToString()) {
                                case "fechaproximaactu":
                                    // The next-action date and time come from
                                    // CubrirFechaHoraProximaActuacion; the time control passes
                                    // false.
                                    CubrirFechaHoraProximaActuacion(dato);
                                    break;
                                default:
                                    oProp = Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null);
                                    dato.CampoFecha.NullableDateTime = (DateTime?)oProp;
                                    break;
                            }
                            break;

                        case TipoCampo.Hora:
                            switch(campo.ToString()) {
                                case "horaproximaactu":
                                    CubrirFechaHoraProximaActuacion(dato, false);
                                    break;
                                case "sumtiempotr":
                                    // The total TR time, deviation and pending-time controls are
                                    // not filled here. They are kept in fields, and the total is
                                    // filled by ActualizarValorIndicadoresTiempo after the loop.
                                    campoSumaTiempoTR = dato;
                                    break;
                                case "tiempo":
                                    oProp = Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null);
                                    //18/05/2018 No tmoamos el tiempo de la mascara el dateTime de la Opon ya que por culpa de la zona horaria se ve mal la hora
                                    ((MaskedTextBox)dato.CampoTiempo).Mask = "00:00:00";
                                    // The stored time is an int shown through the mask, with null
                                    // as 0. The field is read-only.
                                    dato.Valor = !(oProp == null) ? (int)oProp : 0;
                                    dato.SoloLectura = true;
                                    break;
                                case "tiempoprev":
                                    oProp = Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null);
                                    ((MaskedTextBox)dato.CampoTiempo).Mask = "000:00:00";
                                    // The planned time has a three-digit hour part, so values of
                                    // 100 hours or more fit. It stays editable.
                                    dato.Valor = !(oProp == null) ? (int)oProp : 0;
                                    break;
                                case "desviaciontiempo":
                                    campoDesviacionTiempo = dato;
                                    break;
                                case "tiempopendiente":
                                    campoTiempoPendiente = dato;
                                    break;
                                default:
                                    oProp = Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null);
                                    // Other time fields are cast straight to a nullable DateTime.
                                    dato.CampoTiempo.Value = (DateTime?)oProp;
                                    break;
                            }
                            break;

                        case TipoCampo.Combo:
                            // The economic kind uses this case for its VAT combo.
                            if(tipo == "economico") {
                                Type test = Oportunidad.GetType();
                                var campoPorc = VisualizacionFichaOportunidad.CamposFichaOportunidad.poriva;
                                // The VAT combo is chosen from the opportunity's account, or else
                                // from the VAT rate in its poriva property, as the save stores it.
                                SeleccionarPorcentajeIva(Convert.ToString(test.GetProperty(campoPorc.ToString()).GetValue(Oportunidad, null)));
                            } else if(tipo == TIPO_COMBOVALORES && !String.IsNullOrEmpty(tipoDefecto)) {
                                // A given default type overrides the combo-values field.
                                dato.CampoCombo.Text = tipoDefecto;
                            }
                            else if (tipo == "tipoComision") {
                                // TIPO COMISION
                                if(Oportunidad.idTipoComision != null) {
                                    // The handler is removed before the text is set so the lookup
                                    // does not fire it. It is added back only when no commission
                                    // is assigned, so a combo whose commission is already set does
                                    // not react to changes.
                                    var tipoComision = Modelo.Factorias.Servicios.ServicioComisiones.BuscarComisionPorTipoOportunidad(new ContextoUsu(_instancia, _numEmpresa), (int)Oportunidad.idTipoComision);
                                    dato.CampoCombo.SelectedIndexChanged -= ComboTipoComision_SelectedIndexChanged;
                                    dato.CampoCombo.Text =  tipoComision?.descripcion;
                                    if (Oportunidad.idcomision == null)
                                        dato.CampoCombo.SelectedIndexChanged += ComboTipoComision_SelectedIndexChanged;
                                }
                            }
                            else {
                                // Other combos get the property's text.
                                oProp = Convert.ToString(Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null));
                                dato.CampoCombo.Text = (string)oProp;
                            }
                            break;

                        case TipoCampo.money:
                            // Money fields keep the exact decimal and show it with two decimals,
                            // for example 1234.5 as "1234.50", using the current culture's
                            // separator.
                            oProp = Convert.ToDecimal(Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null));
                            dato.CampoMoney.ValorInterno = (decimal)oProp;
                            dato.CampoMoney.Text = string.Format("{0:0.00}", dato.CampoMoney.ValorInterno);
                            break;

                        case TipoCampo.NumeroNoEntero:
                            if(campo.ToString() == "economico") {
                                // Economic entries pick their property from the kind chosen from
                                // nombreCampo. An unmatched kind leaves oProp null, which becomes
                                // 0 below.
                                switch(nuevocampo) {
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.unidades:
                                        oProp = Convert.ToDecimal(Oportunidad.GetType().GetProperty("unidades").GetValue(Oportunidad, null));
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.dcto:
                                        oProp = Convert.ToDecimal(Oportunidad.GetType().GetProperty("dcto").GetValue(Oportunidad, null));
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.prevision:
                                        oProp = Convert.ToDecimal(Oportunidad.GetType().GetProperty("prevision").GetValue(Oportunidad, null));
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.importecierre:
                                        oProp = Convert.ToDecimal(Oportunidad.GetType().GetProperty("importecierre").GetValue(Oportunidad, null));
                                        break;

                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.iva:
                                        oProp = Convert.ToDecimal(Oportunidad.GetType().GetProperty("iva").GetValue(Oportunidad, null));
                                        break;

                                    default:
                                        break;
                                }
                            } else {
                                // The recovery balance fields come from SaldosRecobros rather than
                                // from the opportunity.
                                switch(campo) {
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.curEntradas:
                                        oProp = SaldosRecobros.totEntradas;
                                        break;
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.curSalidas:
                                        oProp = SaldosRecobros.totSalidas;
                                        break;
                                    case VisualizacionFichaOportunidad.CamposFichaOportunidad.curSaldo:
                                        oProp = SaldosRecobros.saldo;
                                        break;
                                    default:
                                        oProp = Convert.ToDecimal(Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null));
                                        break;
                                }
                            }
                            ((NumericTextBox)dato.CampoNumeroNoEntero).DecimalValue = Convert.ToDecimal(oProp);
                            ((NumericTextBox)dato.CampoNumeroNoEntero).DecimalValueNullable = ((NumericTextBox)dato.CampoNumeroNoEntero).DecimalValue;
                            ((NumericTextBox)dato.CampoNumeroNoEntero).DValue = (double)((NumericTextBox)dato.CampoNumeroNoEntero).DecimalValue;
                            break;

                        case TipoCampo.Color:
                            // The background colour is stored as an integer in Delphi's colour
                            // format and converted for the picker. A null value becomes 0.
                            oProp = Convert.ToInt32(Oportunidad.GetType().GetProperty("backcolor").GetValue(Oportunidad, null));
                            if(oProp != null) dato.CampoColor.SelectedValue = Colores.DelphiIntColorToColor((int)oProp);
                            break;

                        case TipoCampo.numero:
                            string nombrecampoReal = campo.ToString();
                            // Tracking fields read the property named in the field definition
                            // instead of the enum name.
                            if(campo == VisualizacionFichaOportunidad.CamposFichaOportunidad.idnotaTracking || campo == VisualizacionFichaOportunidad.CamposFichaOportunidad.inumexpTracking) 
                                nombrecampoReal = camponuevo.nombreCampo;
                            oProp = Oportunidad.GetType().GetProperty(nombrecampoReal).GetValue(Oportunidad, null);
                            ((NumericTextBox)dato.CampoNumero).IntValue = Convert.ToInt32(oProp);
                            ((NumericTextBox)dato.CampoNumero).IntValueNullable = ((NumericTextBox)dato.CampoNumero).IntValue;
                            ((NumericTextBox)dato.CampoNumero).DValue = ((NumericTextBox)dato.CampoNumero).IntValue;
                            ((NumericTextBox)dato.CampoNumero).AllowNegativeNumbers = false;
                            break;

                        case TipoCampo.textoGrande:
                            oProp = Oportunidad.GetType().GetProperty(campo.ToString()).GetValue(Oportunidad, null);
                            // The large text keeps the text as its internal value and the raw
                            // property as its Valor.
                            dato.CampoTexto.ValorInterno = Convert.ToString(oProp); dato.Valor = oProp;
                            break;

                        default:
                            // An unhandled control type shows a message once for each visible
                            // field definition of that type.
                            MessageBox.Show("Tipo: " + dato.Tipo.ToString() + " no implementado." + campo.ToString());
                            break;
                    }
                }
            }

            // Runs after the loop, since the total TR time control is only known once the loop has
            // found it.
            if(campoSumaTiempoTR != null)
                ActualizarValorIndicadoresTiempo(campoSumaTiempoTR);

            // Resizing and starting timer1 come last, after all values are in place.
            redimensionarParent();
            timer1.Start();
        }

        /// <summary>
        /// Reloads the commission-type combo, but only when commissions are shown, the user has not
        /// changed the type (TipoComisionCambiado) and the opportunity has no commission yet.
        /// </summary>
        private void CambiarValorComboTipoComision() {
            if(!_configuracion.bVerComisiones || TipoComisionCambiado )
                return;
            if(Oportunidad.idcomision != null)
                return;

            var campoTipoComisionOp = ObtenerCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.tipoComision);
            if (campoTipoComisionOp != null)
                ConfigurarCampoComboComision(campoTipoComisionOp, false);
        }

        /// <summary>
        /// Loads the commission types for opportunities of the worker client linked to the
        /// opportunity's user, with -1 passed when there is no opportunity or no linked worker. The
        /// handler is removed while the data source and selection are set in code.
        /// </summary>
        private void ConfigurarCampoComboComision(MNCampo campoTipo, bool esInicializacion = false) {
            int? icodcliTrabajador = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(_instancia, _numEmpresa, Oportunidad?.icodusu ?? -1);
            List<comisionTipoOpor> comisionesTipo = Modelo.Factorias.Servicios.ServicioComisiones.ObtenerComisionesTipoDeTipoElemento(
                new ContextoUsu(_instancia, _numEmpresa),
                icodcliTrabajador ?? -1,
                Modelo.Servicios.ServicioComisiones.ServicioComisiones.TipoElementoComision.Oportunidad,
                true);

            campoTipo.CampoCombo.SelectedIndexChanged -= ComboTipoComision_SelectedIndexChanged;
            ((CustomizableComboBox)campoTipo.CampoCombo).AsignarDataSource(comisionesTipo.ToDataTable(), "id", "descripcion");

            if(!esInicializacion) {
                // Outside initialisation the opportunity's commission data is refilled first. The
                // combo then selects its idTipoComision, or -1 for none, and the handler is added
                // back.
                Modelo.Factorias.Servicios.ServicioComisiones.CubrirEnOportunidadDatosComision(_instancia, _numEmpresa, Oportunidad, null);
                campoTipo.CampoCombo.SelectedValue = Oportunidad.idTipoComision ?? -1;
                campoTipo.CampoCombo.SelectedIndexChanged += ComboTipoComision_SelectedIndexChanged;
            } else {
                // At initialisation the list can only be picked from, and it widens its drop-down
                // only when it has items. An opportunity that already has a commission gets a
                // read-only combo with no handler. Otherwise the handler is added.
                campoTipo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                campoTipo.CampoCombo.AutoDropDownWidth = campoTipo.CampoCombo.Items.Count > 0;
                if(Oportunidad != null && Oportunidad.idcomision != null)
                    campoTipo.SoloLectura = true;
                else
                    campoTipo.CampoCombo.SelectedIndexChanged += ComboTipoComision_SelectedIndexChanged;
            }
        }
    }
}
