/*
 * Sets up each field control on the opportunity general-data panel from its field identifier. It
 * attaches event handlers, fills combos from stored value lists, sets limits, masks and read-only
 * state, and places labels. PropiedadesControl is meant to run once per control, because most
 * cases attach handlers with += and only the tipo case removes its handler first. Two pieces of
 * state link it to the event handlers below: campoUsuario, stored by the usuario case, gets its
 * label updated after a rename, and Oportunidad.idCentro is written by the centre selector and by
 * the centre text's change handler.
 */
using Comun;
using Comun.AppContext;
using Controles;
using Controles.IxraLix;
using Controles.PopUp;
using Modelo;
using static Modelo.Conversores.Colores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Oportunidades.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGeneralesOportunidad : UserControl
    {
        #region Helpers
        /// <summary>
        /// Chooses one case from the field identifier and changes the given MNCampo in place, so
        /// the caller needs an already created field whose inner control (combo, date, time, text
        /// or number) matches the identifier. Identifiers with no setup here fall through to an
        /// empty case or to default and leave the control untouched.
        /// </summary>
        private void PropiedadesControl(VisualizacionFichaOportunidad.CamposFichaOportunidad nombre, MNCampo campo)
        {
            switch (nombre)
            {
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.oportunidad:
                    // Clicking the description opens the predefined-opportunity picker, and
                    // picking an autocomplete suggestion is handled by
                    // txtOportunidad_ElementoSeleccionado; the suggestions come from
                    // TextosBusquedaDescripcion.
                    campo.CampoAutoCompletado.Click += new System.EventHandler(this.btnSeleccionarPredefinido_Click);
                    campo.CampoAutoCompletado.Enter += new EventHandler(this.txtOportunidad_Enter);
                    campo.CampoAutoCompletado.ElementoSeleccionado += new MNAutoCompleteTextbox.ElementoSeleccionadoHandler(this.txtOportunidad_ElementoSeleccionado);
                    campo.CampoAutoCompletado.AutoCompleteCustomSource = TextosBusquedaDescripcion;
                    campo.MaxLength = 255;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.estado:
                    // The state combo gets exactly two fixed choices, the default state and the
                    // closed state, and is never loaded from the value tables.
                    var cbx = new List<string> { ESTADO_DEFECTO, ESTADO_CERRADA };
                    campo.CampoCombo.AsignarDataSource(cbx);
                    campo.CampoCombo.SelectedIndexChanged += new System.EventHandler(this.ComboEstado_SelectedIndexChanged);
                    // The drop-down widens to fit its items only when the combo has items; an
                    // empty list keeps the default width.
                    campo.CampoCombo.AutoDropDownWidth = campo.CampoCombo.Items.Count > 0;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.etapa:
                    // In budget mode the stage list must offer "Presupuesto". If the stored values
                    // lack it, the value is created in the combovalores table and the list is cut
                    // down to that single entry. For example, stored stages ["Nueva","Ganada"]
                    // become ["Presupuesto"], while ["Nueva","Presupuesto"] is left as it is.
                    var cb = ObtenerValoresPorTipo(ETAPA_COMBOVALORES);
                    if (EsPresupuesto && !cb.Contains("Presupuesto"))
                    {
                        ServicioComun.crearComboValores(_instancia, new combovalores
                        {
                            tabla = _tablaCombovalores,
                            campo = ETAPA_COMBOVALORES,
                            valor = "Presupuesto"
                        });
                        cb = new List<string> { "Presupuesto" };
                    }
                    campo.CampoCombo.AsignarDataSource(cb);
                    if (EsPresupuesto)
                    {
                        // In budget mode the list holds "Presupuesto" on either path above, so
                        // IndexOf finds it; the combo is then disabled and the stage can't be
                        // changed.
                        campo.CampoCombo.SelectedIndex = cb.IndexOf("Presupuesto");
                        campo.CampoCombo.Enabled = false;
                    }
                    // The change handler is attached after the forced selection above, so that
                    // selection does not trigger this handler.
                    campo.CampoCombo.SelectedIndexChanged += new System.EventHandler(this.ComboEtapa_SelectedIndexChanged);
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboEtapa_Event);
                    // The context-menu item and the combo's add-element event both run
                    // ComboEtapa_Event, so the list can be edited either way; the same pattern
                    // repeats for the other value-list combos below.
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboEtapa_Event));
                    campo.CampoCombo.AutoDropDownWidth = campo.CampoCombo.Items.Count > 0;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.tipo:
                    // The handler is detached before the data source is assigned, so loading the
                    // list does not fire ComboTipo_TextChanged. It is attached again right after,
                    // which also keeps repeated calls from stacking copies.
                    campo.CampoCombo.SelectedIndexChanged -= new System.EventHandler(this.ComboTipo_TextChanged);
                    campo.CampoCombo.AsignarDataSource(ObtenerValores(TIPO_COMBOVALORES));
                    campo.CampoCombo.SelectedIndexChanged += new System.EventHandler(this.ComboTipo_TextChanged);
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboTipo_Event);
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboTipo_Event));
                    campo.CampoCombo.AutoDropDownWidth = campo.CampoCombo.Items.Count > 0;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Iva:
                    // Tax types are loaded only into an empty combo, so configuring the field
                    // again does not add them twice; after that the list only allows choosing an
                    // existing entry.
                    if (campo.CampoCombo.Items.Count == 0) CargarTiposIva(campo.CampoCombo);
                    campo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    campo.CampoCombo.SetAsDropDownListWithWhiteBackGround(8);
                    campo.CampoCombo.SelectedValueChanged += new EventHandler(ctrl_ValorIvaCambiado);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Fecha:
                    // The date is locked when the operator's CodOpe is not 1 and the flag for the
                    // opportunity's kind is set: beditarFechaOportunidad when tipooportunidad is
                    // 0, beditarFechaOportunidadAtencionCliente otherwise. With no Oportunidad
                    // neither branch matches and the date stays editable.
                    if (Oportunidad?.tipooportunidad == 0 && _configuracion.beditarFechaOportunidad && AppContext.AppContext.operador.CodOpe != 1)
                    {
                        campo.CampoFecha.Enabled = false;
                        campo.CampoFecha.BackColor = Color.WhiteSmoke;
                    }
                    else if (Oportunidad != null && Oportunidad.tipooportunidad != 0 && _configuracion.beditarFechaOportunidadAtencionCliente && AppContext.AppContext.operador.CodOpe != 1)
                    {
                        campo.CampoFecha.Enabled = false;
                        campo.CampoFecha.BackColor = Color.WhiteSmoke;
                    }
                    // The date can't be left empty, whether or not it was locked above.
                    campo.CampoFecha.AllowNull = false;
                    // The enum member's name, here "Fecha", is the key ColocarEtiqueta receives
                    // for this field's label.
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.hora:
                    ColocarEtiqueta(campo, nombre.ToString());
                    // The time entry caps hours at 24; unlike the optional times below, it is not
                    // allowed to be empty.
                    campo.CampoTiempo.MaximoHoras = 24;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Vencimiento:
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.HoraVencimiento:
                    ColocarEtiqueta(campo, nombre.ToString());
                    // The due time is optional and may stay empty, with hours capped at 24.
                    campo.CampoTiempo.AceptaNulos = true;
                    campo.CampoTiempo.MaximoHoras = 24;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.FechaEstado:
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.HoraEstado:
                    ColocarEtiqueta(campo, nombre.ToString());
                    campo.CampoTiempo.AceptaNulos = true;
                    campo.CampoTiempo.MaximoHoras = 24;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.FechaRealizacion:
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.HoraRealizacion:
                    ColocarEtiqueta(campo, nombre.ToString());
                    campo.CampoTiempo.AceptaNulos = true;
                    campo.CampoTiempo.MaximoHoras = 24;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.TiempoManejo:
                    // The handling time is shown but can't be edited, and keeps a white
                    // background.
                    campo.SoloLectura = true;
                    campo.CampoNumero.BackColor = Color.White;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.TiempoManejo_NoEntero:
                    campo.SoloLectura = true;
                    campo.CampoNumeroNoEntero.BackColor = Color.White;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.TiempoManejo_NoEntero2:
                    // This number field reuses the amount Enter/Leave handlers.
                    campo.CampoNumeroNoEntero.Enter += new EventHandler(Importe_Enter);
                    campo.CampoNumeroNoEntero.Leave += new EventHandler(Importe_Leave);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fuente:
                    // Unlike most combos here, the source list is read with ObtenerValoresPorTipo
                    // rather than ObtenerValores.
                    campo.CampoCombo.AsignarDataSource(ObtenerValoresPorTipo(FUENTE_COMBOVALORES));
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboFuente_Event);
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboFuente_Event));
                    campo.CampoCombo.AutoDropDownWidth = campo.CampoCombo.Items.Count > 0;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Campo7:
                    // Campo7 is filled from SITUACION_COMBOVALORES and labelled from its enum
                    // name, and its drop-down width is not adjusted.
                    campo.CampoCombo.AsignarDataSource(ObtenerValores(SITUACION_COMBOVALORES));
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboCampo7_Event);
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboCampo7_Event));
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.CodCaptura:
                    // The capture-code list is loaded only while the field's Valor is the empty
                    // string; a field that already holds a value keeps its current contents.
                    campo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
                    if (campo.Valor.Equals(""))
                        campo.CampoCombo.AsignarDataSource(ObtenerValores(CODIGO_COMBOVALORES));
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboCodigo_Event);
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboCodigo_Event));
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.usuario:
                    // Same locking rule as the date, using the usuario flags, plus one more
                    // condition: an icodusu value must be present and non-zero. An opportunity
                    // with no assigned user keeps the field enabled.
                    if (Oportunidad?.tipooportunidad == 0 && _configuracion.beditarCampoUsuarioOportunidad && AppContext.AppContext.operador.CodOpe != 1 && ((IOpor)Oportunidad).icodusu != 0 && ((IOpor)Oportunidad).icodusu.HasValue)
                    {
                        campo.CampoTexto.Enabled = false;
                        campo.CampoTexto.BackColor = Color.WhiteSmoke;
                    }
                    else if (Oportunidad != null && Oportunidad.tipooportunidad != 0 && _configuracion.beditarCampoUsuarioOportunidadAtencionCliente && AppContext.AppContext.operador.CodOpe != 1 && ((IOpor)Oportunidad).icodusu != 0 && ((IOpor)Oportunidad).icodusu.HasValue)
                    {
                        campo.CampoTexto.Enabled = false;
                        campo.CampoTexto.BackColor = Color.WhiteSmoke;
                    }
                    // The user text is always read-only; its value is set only through the
                    // handlers for double-click and key press attached below.
                    campo.CampoTexto.ReadOnly = true;
                    campo.Name = nombre.ToString();
                    campo.MaxLength = 50;
                    // The label text comes from the etiquetasini entry "CodPerso"/"cliUsuario" and
                    // falls back to "Usuario" when that entry or its value is missing.
                    campo.Etiqueta = ServicioEtiquetasIni.buscarEtiquetasini(_instancia, "CodPerso", "cliUsuario")?.valor ?? "Usuario";
                    // A right click on the label opens the rename menu handled by
                    // labelUsuario_Click.
                    campo.lblCampo.Click += labelUsuario_Click;
                    campo.CampoTexto.DoubleClick += new EventHandler(codsubusu_event);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codsubusu_event);
                    // The field is stored so that modificarEtiquetaUsuarioClick can refresh its
                    // label after a rename.
                    campoUsuario = campo;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Apoyo:
                    // The support-user field works like usuario: read-only text filled through its
                    // own double-click and key-press handler, but with no locking rule and no
                    // custom label.
                    campo.CampoTexto.ReadOnly = true;
                    campo.Name = nombre.ToString();
                    campo.MaxLength = 50;
                    campo.CampoTexto.DoubleClick += new EventHandler(codsubusuapoyo_event);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(codsubusuapoyo_event);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.CampoBD1:
                    // KeyDown and DoubleClick both go to CampoBD1_Click.
                    campo.CampoTexto.KeyDown += new KeyEventHandler(CampoBD1_Click);
                    campo.CampoTexto.DoubleClick += new EventHandler(CampoBD1_Click);
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.CodigoExp:
                    campo.CampoTexto.ReadOnly = true;
                    campo.CampoTexto.BackColor = Color.White;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Dto:
                    campo.CampoNumeroNoEntero.Enter += new EventHandler(Dcto_Enter);
                    campo.CampoNumeroNoEntero.Leave += new EventHandler(Dcto_Leave);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Color:
                    // The colour table defaults to the opportunity table. Of the three checked
                    // types, only Tarea switches to the task table; Incidencia and Produccion
                    // assign the same default again.
                    this.tipoColores = IdTipos.TABLA_COLORESOPORTUNIDAD;
                    if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Incidencia) this.tipoColores = IdTipos.TABLA_COLORESOPORTUNIDAD;
                    else if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tarea) this.tipoColores = IdTipos.TABLA_COLORESTAREA;
                    else if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Produccion) this.tipoColores = IdTipos.TABLA_COLORESOPORTUNIDAD;
                    // relacionTiposTabla maps the chosen colour type to the table name used to
                    // fill the colour combo; crearFormColores is passed in to create the form for
                    // the colours.
                    campo.CampoColor.CargarComboColor(_instancia, Modelo.Conversores.Colores.relacionTiposTabla[tipoColores].ToString(), new FormCreateHandler(this.crearFormColores), false, 0);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.duracion:
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.comienzo:
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fin:
                    // These three time fields are read-only and use the mask "000:00:00" with up
                    // to 999 hours, so a value such as 125:30:00 (more than five days) can be
                    // shown.
                    campo.SoloLectura = true;
                    campo.CampoTiempo.Mask = "000:00:00";
                    campo.CampoTiempo.MaximoHoras = 999;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.duracionTrabajoFinalizada:
                    // The finished-work duration raises only the hour limit to 999 and stays
                    // editable.
                    campo.CampoTiempo.MaximoHoras = 999;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.claseCif:
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.codigoCAECliente:
                    ColocarEtiqueta(campo, nombre.ToString());
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.clase:
                    campo.CampoCombo.AsignarDataSource(ObtenerValores(CLASE_COMBOVALORES));
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboClase_Event);
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboClase_Event));
                    campo.CampoCombo.AutoDropDownWidth = campo.CampoCombo.Items.Count > 0;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.sprint:
                    campo.CampoCombo.AsignarDataSource(ObtenerValores(SPRINT_COMBOVALORES));
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboSprint_Event);
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboSprint_Event));
                    campo.CampoCombo.AutoDropDownWidth = campo.CampoCombo.Items.Count > 0;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.IcodClienteRelacionado:
                    campo.CampoTexto.ReadOnly = true;
                    campo.MaxLength = 50;
                    campo.CampoTexto.DoubleClick += new EventHandler(icodcliRelacionado_event);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(icodcliRelacionado_event);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.expRecobro:
                    campo.CampoTexto.ReadOnly = true;
                    campo.CampoTexto.DoubleClick += new EventHandler(expRecobro_event);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(expRecobro_event);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.formapago:
                    campo.CampoCombo.AsignarDataSource(ObtenerValores(FORMAPAGO_COMBOVALORES));
                    campo.CampoCombo.OnAnhadirElementoCombo += new EventHandler(ComboFormaPago_Event);
                    campo.crearContextMenu("Modificar Selección", new EventHandler(ComboFormaPago_Event));
                    campo.CampoCombo.AutoDropDownWidth = campo.CampoCombo.Items.Count > 0;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Comision:
                    // The commission combo is set up entirely by ConfigurarCampoComboComision.
                    ConfigurarCampoComboComision(campo, true);
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaComision:
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaFactura:
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaLiquidacion:
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaPago:
                    // Commission, invoice, settlement and payment dates are shown read-only.
                    campo.CampoTexto.ReadOnly = true;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.IdCentro:
                    // The centre is chosen through centro_event on double-click or key press.
                    // TextChanged keeps Oportunidad.idCentro in step with the field, and the field
                    // itself is read-only.
                    campo.CampoTexto.DoubleClick += new EventHandler(centro_event);
                    campo.CampoTexto.KeyPress += new KeyPressEventHandler(centro_event);
                    campo.CampoTexto.TextChanged += new EventHandler(centro_changed);
                    campo.SoloLectura = true;
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.PuntosTarea:

                    // The points field is read-only only when all three hold: the opportunity is
                    // an Incidencia, bNoModifPuntosTarea is set, and the operator is not a
                    // supervisor. In every other case it is explicitly made editable.
                    campo.SoloLectura = tipoOportunidad == ServicioOportunidades.TipoOportunidad.Incidencia && _configuracion.bNoModifPuntosTarea && !_operador.EsSupervisor;
                    break;
                // From here on the listed fields need no extra setup at this point and behave
                // exactly like the default case.
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.tipoRectificativa:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.razonSocialPago:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.lugarPago:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.motivoAnulacion:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.estadoFirma:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaEnvioFirma:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechafirma:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.difFechas:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.LineaSuscripcion:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Cerrar_Paquetizar:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.FechaRenueva:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.RenuevaAutomatico:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.RenuevaNumero:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.RenuevaPeriodo:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.BaseImponible:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.BaseImponible2:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaseguimiento:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.VendedorOrigen:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.referenciaContrato:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.cuentaCorriente:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.mesesRenovacion:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaAsiento:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.nasiento:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.ComisionOVAV:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.ImporteComisionOV:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.FechaDeAlta:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.DifFechaAltaObra:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.FechaObra:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.Representante:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.CamposExtra19:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.CampoExtra20:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.fechaRecepcion:
                    break;
                case VisualizacionFichaOportunidad.CamposFichaOportunidad.horaRecepcion:
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Only a right mouse button opens the menu, shown at the click position on the label; the
        /// menu's single item runs modificarEtiquetaUsuarioClick.
        /// </summary>
        private void labelUsuario_Click(object sender, EventArgs e)
        {
            if ((e as MouseEventArgs).Button == MouseButtons.Right)
            {
                ContextMenu contextMenu = new ContextMenu();
                contextMenu.MenuItems.Add(new MenuItem("Modificar Etiqueta", new EventHandler(modificarEtiquetaUsuarioClick)));
                contextMenu.Show(sender as Control, (e as MouseEventArgs).Location);
            }
        }

        /// <summary>
        /// Renames the user label. The dialog opens with the current text, and on OK the new text
        /// is saved to etiquetasini, then to the Excel labels, and then the loaded display labels
        /// are reloaded. The old label text is the key for both updates; for example, "Usuario"
        /// renamed to "Técnico" passes "Usuario" as campo and "Técnico" as the new text.
        /// </summary>
        private void modificarEtiquetaUsuarioClick(object sender, EventArgs e)
        {
            etiquetasini eti = ServicioEtiquetasIni.buscarEtiquetasini(_instancia, "CodPerso", "cliUsuario");
            frmCambiarLabel frm = new frmCambiarLabel(eti?.valor ?? "Usuario");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string campo = eti?.valor ?? "Usuario";
                ServicioEtiquetasIni.actualizarEtiquetasUsuarios(_instancia, campo, frm.Texto);
                ServicioComun.actualizarEtiexcelCompletoUsuarios(_instancia, campo, frm.Texto);
                Modelo.Configuracion.Visualizacion.actualizarEtiquetasUsuario(_instancia);
                // campoUsuario stays null when no usuario field was set up, and then only the
                // stored labels change.
                if (campoUsuario != null)
                    campoUsuario.Etiqueta = frm.Texto;
            }
        }



        /// <summary>
        /// Opens the centre selector from the centre text field; any sender other than an
        /// MNTextEdit is ignored.
        /// </summary>
        private void centro_event(object sender, EventArgs e)
        {
            Comun.Seleccion.frmSeleccionarCentro frm = null;
            if (!(sender is MNTextEdit)) return;
            MNTextEdit txt = (MNTextEdit)sender;
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs kpea = (KeyPressEventArgs)e;
                // Backspace (char 8) clears the field. It empties ValorInterno and the text, so if
                // the text was not already empty, centro_changed also sets Oportunidad.idCentro to
                // null.
                if (kpea.KeyChar == (char)8)
                {
                    txt.ValorInterno = null;
                    txt.Text = "";
                    return;
                }
                else if (!(char.IsControl(kpea.KeyChar)))
                {
                    // A printable key opens the selector with that character as its starting
                    // search text; for example, pressing "B" searches from "B". Other control keys
                    // are ignored.
                    frm = new Seleccion.frmSeleccionarCentro(_instancia, _numEmpresa, kpea.KeyChar.ToString(), true);
                }
                else return;
            }
            else
            {
                // A double-click opens the selector with no starting search text.
                frm = new Comun.Seleccion.frmSeleccionarCentro(_instancia, _numEmpresa, "", true);
            }
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // A missing centre or an id of 0 counts as no selection, and the field and
                // opportunity are left as they were.
                int codcli = frm.Centro?.id ?? 0;
                if (codcli != 0)
                {
                    // ValorInterno is set before Text, so the centro_changed call raised by the
                    // text change already reads the new id.
                    txt.ValorInterno = frm.Centro.id;
                    txt.Text = frm.Centro.sdescripcion;
                    Oportunidad.idCentro = frm.Centro.id;
                }
            }
        }

        /// <summary>
        /// Copies the field's ValorInterno to Oportunidad.idCentro on every text change; the cast
        /// requires ValorInterno to be null or an int.
        /// </summary>
        private void centro_changed(object sender, EventArgs e)
        {
            Oportunidad.idCentro = (int?)((MNTextEdit)sender).ValorInterno;
        }


        #endregion
    }
}
