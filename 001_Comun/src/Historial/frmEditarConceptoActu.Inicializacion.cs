/*
 * Sets up the concept-editing form. It attaches field handlers, loads description suggestions for
 * the chosen concept type, copies a picked suggestion's amounts and accounts into the form, and
 * shows or hides controls for each window type. CargarPredefinidosAutocompletado fills
 * _TextosBusquedaDescripcion and one description-keyed dictionary for the type selected in
 * comboTipo. txtDescripcion_Enter binds TextosBusquedaDescripcion and the selection event to the
 * text box on focus, and txtDescripcion_ElementoSeleccionado reads back the dictionary for the
 * same type. Loading and selection choose between predefined actuaciones and derechos with the
 * same rule, so the lookup reads the dictionary that was filled. The three inicializar helpers
 * either convert an existing record into a Concepto or build a new one from the given keys.
 */
using Controles;
using Modelo;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarConceptoActu : Controles.IxraLix.MNAdjustableForm
    {
        /// <summary>
        /// Attaches handlers and display styles to one field, dispatching on its control name; any
        /// name not listed is left untouched. Once camposinicializados is true the method returns
        /// at once, so later calls add no handler a second time.
        /// </summary>
        private void inicializarCampos(Controles.MNCampo campo)
        {
            if (camposinicializados)
                return;
            switch (campo.Name)
            {
                case "txtDescripcion":
                    // The Enter handler is what later binds the suggestion list and the selection
                    // event; at most 30 suggestions are offered at a time.
                    txtDescripcion.CampoAutoCompletado.Enter += txtDescripcion_Enter;
                    txtDescripcion.CampoAutoCompletado.MaxSugerencias = 30;
                    break;
                case "comboTipo":
                    campo.CampoCombo.SelectedIndexChanged += comboTipo_SelectedIndexChanged;
                    // DropDown lets the user type a value as well as pick one from the list,
                    // unlike the DropDownList style given to cbTipoProv below.
                    campo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    break;
                case "cmbPorIva":
                    campo.CampoCombo.SelectedIndexChanged += cmbPorIva_SelectedIndexChanged;
                    campo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    break;
                case "cbirpf":
                    campo.CampoCombo.SelectedIndexChanged += cbIrpf_SelectedIndexChanged;
                    campo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDown;
                    break;
                case "txtPrecioUnidad":
                    campo.CampoNumeroNoEntero.KeyUp += txtPrecioUnidad_KeyUp;
                    break;
                case "txtUnidad":
                    // Units may be negative, and recalculation runs on each KeyUp through the
                    // handler named txtUnidad_TextChanged.
                    campo.CampoNumero.AllowNegativeNumbers = true;
                    campo.CampoNumero.KeyUp += txtUnidad_TextChanged;
                    break;
                case "txtImporte":
                case "txtImporteVenta":
                    campo.CampoNumeroNoEntero.TextChanged += txtImporte_TextChanged;
                    campo.CampoNumeroNoEntero.KeyPress += txtImporte_KeyPress;
                    break;
                case "txtDcto":
                    campo.CampoNumeroNoEntero.TextChanged += txtDcto_TextChanged;
                    break;
                case "icodusu":
                    // Double-click and key press share one handler, so its second parameter must
                    // be a type that both EventArgs and KeyPressEventArgs convert to.
                    campo.CampoTexto.DoubleClick += codsubusu_DoubleClick;
                    campo.CampoTexto.KeyPress += codsubusu_DoubleClick;
                    break;
                case "cbTipoProv":
                    campo.CampoCombo.SelectedIndexChanged += cbTipoProv_SelectedIndexChanged;
                    campo.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                    break;
                case "txtCliente":
                case "txtProveedor":
                    campo.CampoTexto.DoubleClick += txtCliente_DoubleClick;
                    campo.CampoTexto.KeyPress += txtCliente_DoubleClick;
                    break;
                case "cbCapituloConcepto":
                    // The chapter combos only get a label here; no event handler is attached to
                    // them.
                    this.ColocarEtiquetaMNCampo(campo, "capituloconcepto");
                    break;
                case "cbSubCapituloConcepto":
                    this.ColocarEtiquetaMNCampo(campo, "subcapitulo");
                    break;

            }
        }
        /// <summary>
        /// Rebuilds the description suggestions for the type now selected in comboTipo. Every call
        /// creates a new suggestion collection but replaces only the dictionary for that type. Each
        /// dictionary key is the exact string added to the suggestions, so a picked suggestion can
        /// be looked up directly. If the selected item matches no case, the collection stays empty.
        /// </summary>
        private void CargarPredefinidosAutocompletado()
        {
            _TextosBusquedaDescripcion = new AutoCompleteStringCollection();
            switch ((string)comboTipo.CampoCombo.SelectedItem)
            {
                case GASTO:
                    _DescripcionesAutocompletadoGastos = new Dictionary<string, gastospred>();
                    // Each row becomes a gastospred; a DBNull importe becomes 0, because
                    // Convert.ToDecimal would throw on DBNull.
                    var dtResultgastos = ServicioFacturacionRecibida.obtenerTodosGastospred(instancia, numEmpresa);
                    List<gastospred> resultgastos = dtResultgastos.AsEnumerable().Select(fila => new gastospred{
                                                                     descripcion = fila["descripcion"].ToString(),
                                                                     importe = fila["importe"] != DBNull.Value ? Convert.ToDecimal(fila["importe"]) : 0,
                                                                     ctairpf = fila["ctairpf"].ToString(),
                                                                     ctaiva = fila["ctaiva"].ToString()
                                                                  }).ToList();

                    string keygastos;
                    foreach (var itemgastos in resultgastos)
                    {
                        keygastos = $"{itemgastos.descripcion}";
                        // When several rows share a description, only the first row returned is
                        // kept. A suggestion is added only together with its dictionary entry, so
                        // the two stay one-to-one. Example: two rows named Copias at 10 and 12
                        // give one suggestion that maps to the row at 10.
                        if (!_DescripcionesAutocompletadoGastos.ContainsKey(keygastos))
                        {
                            _TextosBusquedaDescripcion.Add(keygastos);
                            _DescripcionesAutocompletadoGastos.Add(keygastos, itemgastos);
                        }
                    }
                    break;
                case ARTICULO:
                    _DescripcionesAutocompletadoArticulos = new Dictionary<string, articulos>();
                    // Artículo rows keep preciocoste instead of an importe, and a DBNull
                    // preciocoste becomes 0.
                    var dtResultarticulos = ServicioArticulos.obtenerTodosLosArticulos( instancia, numEmpresa);
                    List<articulos> resultarticulos = dtResultarticulos.AsEnumerable().Select(fila => new articulos{
                                                                      descripcion = fila["descripcion"].ToString(),
                                                                      preciocoste = fila["preciocoste"] != DBNull.Value ? Convert.ToDecimal(fila["preciocoste"]) : 0,
                                                                      ctairpf = fila["ctairpf"].ToString(),
                                                                      ctaiva = fila["ctaiva"].ToString()
                                                                  }).ToList();

                    string key;
                    foreach (var item in resultarticulos)
                    {
                        // This key ends with a space, and that same string is both the suggestion
                        // text shown and the key looked up when it is picked.
                        key = $"{item.descripcion} ";
                        if (!_DescripcionesAutocompletadoArticulos.ContainsKey(key))
                        {
                            _TextosBusquedaDescripcion.Add(key);
                            _DescripcionesAutocompletadoArticulos.Add(key, item);
                        }
                    }
                    break;
                case DERECHO:
                case HONORARIO:
                case SERVICIO:
                    // Actuacion windows always offer predefined actuaciones; other windows offer
                    // them only when bveractupredef is set and offer derechos otherwise. The
                    // selection handler repeats this test, so it reads the dictionary that was
                    // filled here.
                    var verActuaciones = (TipoVentana == EVisualizacion.Actuacion) ? true : configuracion.bveractupredef;
                    if (verActuaciones)
                    {
                        _DescripcionesAutocompletadoActu = new Dictionary<string, actuaci>();
                        // Predefined actuaciones carry only a description and an importe, so
                        // picking one cannot set accounts, area or chapter.
                        var dtResultactua = ServicioHistorial.obtenerTodasLasActuacionesPredefinidas(instancia, numEmpresa);
                        List<actuaci> resultactu = dtResultactua.AsEnumerable().Select(fila => new actuaci
                        {
                            descripcion = fila["descripcion"].ToString(),
                            importe = (fila["importe"] == DBNull.Value) ? 0 : Convert.ToDecimal(fila["importe"])
                        }).ToList();
                        foreach (var itemactu in resultactu)
                        {
                            var keyactu = $"{itemactu.descripcion}";
                            if (!_DescripcionesAutocompletadoActu.ContainsKey(keyactu))
                            {
                                _TextosBusquedaDescripcion.Add(keyactu);
                                _DescripcionesAutocompletadoActu.Add(keyactu, itemactu);
                            }
                        }
                    }
                    else
                    {
                        // Derechos carry more fields than the other sources: IVA and IRPF
                        // accounts, area, chapter and subchapter. All of them are copied into the
                        // form when a derecho is picked.
                        _DescripcionesAutocompletadoDerechos = new Dictionary<string, derechos>();
                        var dtResultDerechos = ServicioDerechos.obtenerTodosLosDerechos(instancia, numEmpresa);
                        List<derechos> result = dtResultDerechos.AsEnumerable().Select(fila => new derechos{
                                                                              descripcion = fila["descripcion"].ToString(),
                                                                              importe = fila["importe"] != DBNull.Value ? Convert.ToDecimal(fila["importe"]) : 0,
                                                                              ctairpf = fila["ctairpf"].ToString(),
                                                                              ctaiva = fila["ctaiva"].ToString(),
                                                                              area = fila["area"].ToString(),
                                                                              capituloconcepto = fila["capituloconcepto"].ToString(),
                                                                              subcapitulo = fila["subcapitulo"].ToString()
                                                                          }).ToList();
                        foreach (var item in result)
                        {
                            key = $"{item.descripcion}";
                            if (!_DescripcionesAutocompletadoDerechos.ContainsKey(key))
                            {
                                _TextosBusquedaDescripcion.Add(key);
                                _DescripcionesAutocompletadoDerechos.Add(key, item);
                            }
                        }
                    }
                    break;
                case SUPLIDO:
                    // Suplidos carry only a description and an importe, and a DBNull importe again
                    // becomes 0.
                    _DescripcionesAutocompletadoSuplidos = new Dictionary<string, suplidos>();
                    var dtResultsupli = ServicioSuplidos.obtenerSuplidos(instancia, numEmpresa);
                    List<suplidos> resultsupli = dtResultsupli.AsEnumerable().Select(fila => new suplidos
                    {
                        descripcion = fila["descripcion"].ToString(),
                        importe = fila["importe"] != DBNull.Value ? Convert.ToDecimal(fila["importe"]) : 0
                    }).ToList();
                    foreach (var itemsupli in resultsupli)
                    {
                        string keysupli = $"{itemsupli.descripcion}";
                        if (!_DescripcionesAutocompletadoSuplidos.ContainsKey(keysupli))
                        {
                            _TextosBusquedaDescripcion.Add(keysupli);
                            _DescripcionesAutocompletadoSuplidos.Add(keysupli, itemsupli);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs each time the description box gets focus. The != test compares collection
        /// references, so the source is rebound and the selection handler reattached only when a
        /// different suggestion collection is in place.
        /// </summary>
        private void txtDescripcion_Enter(object sender, EventArgs e)
        {
            if (txtDescripcion.CampoAutoCompletado.AutoCompleteCustomSource != TextosBusquedaDescripcion)
            {
                txtDescripcion.CampoAutoCompletado.AutoCompleteCustomSource = TextosBusquedaDescripcion;

                // Primero, nos aseguramos de quitar cualquier suscripcion
                txtDescripcion.CampoAutoCompletado.ElementoSeleccionado -= txtDescripcion_ElementoSeleccionado;
                // Nos suscribimos al evento de elemento seleccionado del auto complete textbox
                txtDescripcion.CampoAutoCompletado.ElementoSeleccionado += txtDescripcion_ElementoSeleccionado;
            }
        }
        #region Eventos

        /// <summary>
        /// Handles a picked suggestion. It looks the text up in the dictionary for the type now
        /// selected in comboTipo, raises Seleccionado with that entry's description and amount, and
        /// then writes the amount into the form. Empty text returns at once. Text not found in the
        /// dictionary changes no field, but the caret and focus steps at the end still run.
        /// </summary>
        private void txtDescripcion_ElementoSeleccionado(object sender, string texto)
        {
            var textoSeleccionado = texto;
            if (string.IsNullOrEmpty(textoSeleccionado)) return;

            switch ((string)comboTipo.CampoCombo.SelectedItem)
            {
                case GASTO:
                    if (DescripcionesAutocompletadoGastos.ContainsKey(textoSeleccionado))
                    {
                        var gastoSeleccionado = DescripcionesAutocompletadoGastos[textoSeleccionado];

                        // Subscribers are told before the fields change, and ?. skips the call
                        // when no one is subscribed.
                        Seleccionado?.Invoke(this, gastoSeleccionado.descripcion, gastoSeleccionado.importe);

                        // The unit price and the amount both take the same importe, written to
                        // both the control's DecimalValue and the field's Valor.
                        txtImporte.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(gastoSeleccionado.importe);
                        txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(gastoSeleccionado.importe);
                        txtPrecioUnidad.Valor = Convert.ToDecimal(gastoSeleccionado.importe);
                        txtImporte.Valor = Convert.ToDecimal(gastoSeleccionado.importe);
                    }
                    break;
                case ARTICULO:
                    if (DescripcionesAutocompletadoArticulos.ContainsKey(textoSeleccionado))
                    {
                        var item = DescripcionesAutocompletadoArticulos[textoSeleccionado];

                        // Artículos fill both amounts from preciocoste rather than from an
                        // importe.
                        Seleccionado?.Invoke(this, item.descripcion, item.preciocoste);

                        txtImporte.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(item.preciocoste);
                        txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(item.preciocoste);
                        txtPrecioUnidad.Valor = Convert.ToDecimal(item.preciocoste);
                        txtImporte.Valor = Convert.ToDecimal(item.preciocoste);
                    }
                    break;
                case DERECHO:
                case HONORARIO:
                case SERVICIO:
                    // This is the same rule used when loading, so the lookup reads the dictionary
                    // that CargarPredefinidosAutocompletado filled.
                    var verActuaciones = (TipoVentana == EVisualizacion.Actuacion) ? true : configuracion.bveractupredef;
                    
                    if (verActuaciones) {
                        if (DescripcionesAutocompletadoActu.ContainsKey(textoSeleccionado))
                        {
                            var actuacionSeleccionada = DescripcionesAutocompletadoActu[textoSeleccionado];

                            Seleccionado?.Invoke(this, actuacionSeleccionada.descripcion, actuacionSeleccionada.importe);

                            // For actuaciones only the amount control's DecimalValue is set; unit
                            // price, Valor, discount and accounts keep what they already held.
                            txtImporte.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(actuacionSeleccionada.importe);
                        }
                    }
                    else
                    {
                        if (DescripcionesAutocompletadoDerechos.ContainsKey(textoSeleccionado))
                        {
                            var derechosSeleccionado = DescripcionesAutocompletadoDerechos[textoSeleccionado];

                            Seleccionado?.Invoke(this, derechosSeleccionado.descripcion, derechosSeleccionado.importe);

                            txtImporte.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(derechosSeleccionado.importe);
                            txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(derechosSeleccionado.importe);
                            txtPrecioUnidad.Valor = Convert.ToDecimal(derechosSeleccionado.importe);
                            txtImporte.Valor = Convert.ToDecimal(derechosSeleccionado.importe);
                            // Picking a derecho clears any discount and replaces the IVA and IRPF
                            // accounts with the derecho's own.
                            txtDcto.Valor = 0;
                            txtDcto.CampoNumeroNoEntero.DecimalValue = 0;

                            ctaIVA.Cuenta = derechosSeleccionado.ctaiva;
                            ctaIRPF.Cuenta = derechosSeleccionado.ctairpf;

                            // Area and chapter texts are copied only when those fields are enabled
                            // on this form.
                            if (mostrarArea) cbArea.CampoCombo.Text = derechosSeleccionado.area;
                            if (mostrarCapituloConcepto)
                            {
                                cbCapituloConcepto.CampoCombo.Text = derechosSeleccionado.capituloconcepto;
                                cbSubCapituloConcepto.CampoCombo.Text = derechosSeleccionado.subcapitulo;
                            }
                        }
                    }
                    break;
                case SUPLIDO:
                    if (DescripcionesAutocompletadoSuplidos.ContainsKey(textoSeleccionado))
                    {
                        var suplidosSeleccionado = DescripcionesAutocompletadoSuplidos[textoSeleccionado];

                        Seleccionado?.Invoke(this, suplidosSeleccionado.descripcion, suplidosSeleccionado.importe);

                        txtImporte.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(suplidosSeleccionado.importe);
                        txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue = Convert.ToDecimal(suplidosSeleccionado.importe);
                        txtPrecioUnidad.Valor = Convert.ToDecimal(suplidosSeleccionado.importe);
                        txtImporte.Valor = Convert.ToDecimal(suplidosSeleccionado.importe);
                    }
                    break;
            }
            // Places the caret after the last character and gives focus back to the text box, so
            // typing continues at the end of the chosen description.
            if (!string.IsNullOrEmpty(txtDescripcion.CampoAutoCompletado.Text))
                txtDescripcion.CampoAutoCompletado.SelectionStart = txtDescripcion.CampoAutoCompletado.Text.Length;
            ActiveControl = txtDescripcion.CampoAutoCompletado;
        }
        #endregion

        /// <summary>
        /// Returns the selected user code, or 0 when codsubusu is null.
        /// </summary>
        public int obtenerCodigoUsuario()
        {
            int resultado = 0;
            return resultado = codsubusu ?? 0;
        }
        /// <summary>
        /// Shows, hides and relabels controls for the current TipoVentana and configuration, and
        /// calls the combo-filling methods the visible fields need. General rules run first and the
        /// switch at the end then overrides them per window. A control shown above can therefore
        /// still be hidden there, as FacturasRecibidas does.
        /// </summary>
        private void opcVisualizacion()
        {
            comboTipo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);

            // The text setup below applies to every window except opportunities and orders, and
            // only with the WelleToCRM setting on.
            if (TipoVentana != EVisualizacion.Oportunidad & TipoVentana != EVisualizacion.Pedidos)
            {
                if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                {
                    // Under WelleToCRM the description stays editable but is skipped when moving
                    // with Tab.
                    txtDescripcion.CampoAutoCompletado.ReadOnly = false;
                    txtDescripcion.CampoAutoCompletado.TabStop = false;
                }
            }
            // The accounting tab shows only when bverContPGC is 1. In Cuentas and PrevisionCobros
            // windows the IRPF and IVA combos show only when it is 0, so there the tab and the
            // combos never show together.
            tabContable.PageVisible = configuracion.bverContPGC == 1 ? true : false;
            tabContabilidad.PageVisible = false;
            // The date panel is hidden for predefined concepts and in received-invoice windows.
            pnlFecha.Visible = !esPredefinida && !(TipoVentana == EVisualizacion.FacturasRecibidas);
            txtImporteVenta.Visible = !(TipoVentana == EVisualizacion.Cuentas);
            pnlCobrar.Visible = (TipoVentana == EVisualizacion.Actuacion || TipoVentana == EVisualizacion.Cuentas) ? true : false;
            // The unit-of-measure panel needs both bvertipounidadhono equal to 1 and an Actuacion
            // or Cuentas window.
            pnlUdMedida.Visible = (configuracion.bvertipounidadhono == 1 ? true : false) && (TipoVentana == EVisualizacion.Actuacion || TipoVentana == EVisualizacion.Cuentas);
            // This assignment replaces the one three lines above. The sale amount is hidden in
            // Actuacion and Cuentas windows and shown in all others, and the Cuentas and
            // PrevisionCobros case below shows it again.
            txtImporteVenta.Visible = (TipoVentana != EVisualizacion.Actuacion && TipoVentana != EVisualizacion.Cuentas);
            // Notes accept HTML in every window except Actuacion.
            txtNotas.HabilitarHtml = (TipoVentana != EVisualizacion.Actuacion);
            txtNotas.MostrarBarraHerramientas = false;

            // A missing configuration row, or a valor of 0 or less, leaves the user menu unchecked
            // and the user panel hidden; any positive valor shows both.
            var _configv = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, VER_USUARIO);
            mnuVerCampoUsuario.Checked = (_configv?.valor ?? 0) > 0;
            pnlUsuario.Visible = mnuVerCampoUsuario.Checked;

            // The chapter menu entries exist only when chapters are enabled, and their stored
            // checked state is read only then. Each chapter panel needs both conditions before it
            // is shown.
            mnuVerCampoCapituloConcepto.Visible = mnuVerCampoSubcapitulo.Visible = mostrarCapituloConcepto;

            if (mostrarCapituloConcepto)
            {
                var _configvcapitulo = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, VER_CAPITULOCONCEPTO);
                mnuVerCampoCapituloConcepto.Checked = (_configvcapitulo?.valor ?? 0) > 0;
                var _configvsubcapitulo = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, VER_SUBCAPITULOCONCEPTO);
                mnuVerCampoSubcapitulo.Checked = (_configvsubcapitulo?.valor ?? 0) > 0;                                                                                         
            }

            pnlCapituloConcepto.Visible = mostrarCapituloConcepto && mnuVerCampoCapituloConcepto.Checked;
            pnlSubcapitulo.Visible = mostrarCapituloConcepto && mnuVerCampoSubcapitulo.Checked;
            VisualizarPnlUsuarioCapitulo();
            pnlDatosExpediente.Visible = MostrarDatosExpediente();
            // The student panel always shows when clifactu is true. Otherwise it needs expediente
            // data shown and either NoEsAlumno(inumexp) true or a positive icodclialum that
            // differs from inumexp, as with student 5 against expediente 7.
            pnlAlumno.Visible = clifactu || (MostrarDatosExpediente() && ((icodclialum > 0 && inumexp != icodclialum) || NoEsAlumno(inumexp)));
            btnAranceles.Visible = VisibilidadAranceles;
            // Extended account types take precedence; the varios types are loaded only when that
            // option is off and esSaldos is on.
            if (TiposCuentaExtendido) RellenarComboTipoProv();
            else if (esSaldos) RellenarComboTipoVarios();
            if (mostrarCapituloConcepto) CargarComboCapituloConcepto();

            switch (TipoVentana)
            {
                case EVisualizacion.Actuacion:
                    rellenarCombosCampos();
                    cargarEtiquetas();
                    break;
                // Opportunities, orders and sales relabel the amount as a tariff amount and drop
                // the other-data and accounting tabs. Opportunities and orders also hide the
                // save-and-continue button.
                case EVisualizacion.Oportunidad:
                    txtImporte.Etiqueta = "Importe Tarifa";
                    mnTabControl1.TabPages.Remove(tabOtrosDatos);
                    mnTabControl1.TabPages.Remove(tabContable);
                    btnGrabarySeguir.Visible = false;
                    break;
                case EVisualizacion.Pedidos:
                    txtImporte.Etiqueta = "Importe Tarifa";
                    mnTabControl1.TabPages.Remove(tabOtrosDatos);
                    mnTabControl1.TabPages.Remove(tabContable);
                    btnGrabarySeguir.Visible = false;
                    break;
                case EVisualizacion.Ventas:
                    txtImporte.Etiqueta = "Importe Tarifa";
                    txtImporteVenta.Etiqueta = "Importe Total";
                    mnTabControl1.TabPages.Remove(tabOtrosDatos);
                    mnTabControl1.TabPages.Remove(tabContable);
                    break;
                case EVisualizacion.Cuentas:
                case EVisualizacion.PrevisionCobros:
                    rellenarCombosCampos();
                    mnTabControl1.TabPages.Remove(tabOtrosDatos);
                    pnlCobrar.Visible = false;
                    // The reference panel shows when bverrefhonocobro is 1; otherwise
                    // bMostrarRefServSupGast decides.
                    pnlReferencia.Visible = (configuracion.bverrefhonocobro == 1) ? true : configuracion.bMostrarRefServSupGast;
                    // The description button and the invoice checkbox are both shown or hidden by
                    // bveranticipo.
                    btnDescripcion.Visible = configuracion.bveranticipo;
                    chkFacturar.Visible = configuracion.bveranticipo;
                    cbirpf.Visible = cmbPorIva.Visible = (configuracion.bverContPGC == 0) ? true : false;                    
                    txtImporteVenta.Visible = true;
                    if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                        txtDcto.CampoNumeroNoEntero.MaxDigitosDecimales = 4;
                    if (mostrarArea)
                    {
                        comboAreaCargado = true;
                        pnlArea.Visible = true;
                        CargarComboArea();
                    }
                    break;
                case EVisualizacion.FacturasRecibidas:
                    // Received invoices hide the date, reference, user, chapter, unit and sale
                    // fields even where the general rules above showed them. They also relabel the
                    // fields for expense entry and show the prorrata checkbox.
                    pnlFecha.Visible = false;
                    pnlReferencia.Visible = false;
                    pnlUsuario.Visible = pnlCapituloConcepto.Visible = pnlusuarioycapitulo.Visible = mnuVerCampoUsuario.Visible = false;
                    pnlUdMedida.Visible = false;
                    txtImporteVenta.Visible = false;
                    lblCtaIngresoGasto.Text = "Cta. Gasto :";
                    txtDescripcion.Etiqueta = "Concepto";
                    txtImporte.Etiqueta = "Base Imponible";
                    mnTabControl1.TabPages.Remove(tabOtrosDatos);
                    chkProrrata.Visible = true;
                    break;
                case EVisualizacion.OportunidadPredefinida:
                    // Predefined opportunities hide the cobro, almacén, user, unit, date and
                    // reference panels and the tab area, and force the description and type panels
                    // on.
                    pnlCobrar.Visible = false;
                    pnlAlmacen.Visible = false;
                    pnlUsuario.Visible = mnuVerCampoUsuario.Visible = false;
                    pnlUdMedida.Visible = false;
                    pnlFecha.Visible = false;
                    pnlReferencia.Visible = false;
                    pnlDescripcion.Visible = true;
                    pnlTipo.Visible = true;
                    pnlPestañas.Visible = false;
                    // With the tab panel hidden, the form is made 200 pixels shorter so no empty
                    // space is left.
                    Height -= 200;
                    break;
            }
        }

        /// <summary>
        /// Builds the Concepto for a segclider line. With no record it creates a new one from
        /// expediente, year, date and line number. With a record it converts that record, and the
        /// other arguments are not used.
        /// </summary>
        private Comun.Facturas.Clases.Concepto inicializarSegClider(int inumexp, int iyear, DateTime dfechaact, int linea, segclider objeto)
        {
            if (objeto == null)
                return new Comun.Facturas.Clases.Concepto(inumexp, iyear, dfechaact, linea);
            else
                return Comun.Facturas.Clases.Concepto.FromSegclider(objeto);
        }

        /// <summary>
        /// Follows the same pattern for opportunity lines. A null record gives a new Concepto
        /// carrying client, opportunity, user and discount; otherwise the record alone decides the
        /// result.
        /// </summary>
        private Comun.Facturas.Clases.Concepto inicializarOporcuentas(int icodcli, int icodopor, int? codusu, decimal dcto, oporcuentas objeto)
        {
            if (objeto == null)
                return new Comun.Facturas.Clases.Concepto() { icodcli = icodcli, icodopor = icodopor, icodusu = codusu, descuento = dcto };
            else
                return Comun.Facturas.Clases.Concepto.FromOporcuentas(objeto);
        }

        /// <summary>
        /// The predefined-opportunity variant sets no client code on a new Concepto, only
        /// opportunity, user and discount; an existing record is converted as it is.
        /// </summary>
        private Comun.Facturas.Clases.Concepto inicializarOporPredefcuentas(int icodopor, int? codusu, decimal dcto, oporPredefCuentas objeto)
        {
            if (objeto == null)
                return new Comun.Facturas.Clases.Concepto() { icodopor = icodopor , icodusu = codusu, descuento = dcto };
            else
                return Comun.Facturas.Clases.Concepto.FromOporPredefcuentas(objeto);
        }
    }
}
