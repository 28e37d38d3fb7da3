/*
 * Event handlers and helpers for the opportunity panel's fields. They open modal pickers (support
 * user, counter series, predefined products, free item descriptions, combo-value editors) and
 * write the chosen values back into the panel's fields. They also keep the discount and the
 * closing amount consistent, either directly or through the opportunity's concept lines. The Enter
 * handlers save the current discount or amount into dctoanterior and importeAnterior, and the
 * matching Leave handlers compare against those values, so Enter must fire before Leave. The
 * ComboValores table is a cache shared by ObtenerValores, ObtenerValoresPorTipo and
 * EditarCombo_Event. _esconceptosEnMemoria decides whether concept counts and units come from
 * _listaConceptos or from the opportunity service.
 */
using Comun.AppContext;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ServicioOportunidades = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Comun.Oportunidades.Paneles
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Panel con los datos generales de la oportunidad
    /// </summary>
    public partial class pnlDatosGeneralesOportunidad : UserControl
    {
        #region Eventos CampoBD

        /// <summary>
        /// Handles both key presses and other events (such as clicks) on the support-user text box
        /// and opens the active-users picker. A printable key seeds the picker's search with that
        /// character, while control keys (Backspace, Tab, Enter) leave without opening anything.
        /// </summary>
        private void codsubusuapoyo_event(object sender, EventArgs e)
        {
            frmUsuarios f = null;
            if (sender is Controles.IxraLix.MNTextEdit)
            {
                Controles.IxraLix.MNTextEdit txt = (Controles.IxraLix.MNTextEdit)sender;
                // The previously assigned user id is read from the control's Tag, with a missing
                // Tag counted as 0, so the first pick of any real user counts as a change.
                var _prev = (int?)txt.Tag ?? 0;
                if (e.GetType() == typeof(KeyPressEventArgs))
                {
                    var ex = (KeyPressEventArgs)e;
                    if (!char.IsControl(ex.KeyChar))
                        f = new frmUsuarios(this._instancia, this._numEmpresa, busquedaInicial: ex.KeyChar.ToString(), soloActivos: true, mostrarCodigo: true);
                    else return;
                }
                else
                {
                    f = new frmUsuarios(this._instancia, this._numEmpresa, soloActivos: true, mostrarCodigo: true);
                }

                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    var id = f.CodigoUsuario;
                    var usu = f.NombreUsuario;
                    int? icodclitrabajador = null;

                    // The picker returns code 0 when no user is chosen, so the visible name is
                    // blanked instead of showing a name for id 0.
                    if (id == 0)
                        usu = "";
                    else
                        icodclitrabajador = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(_instancia, _numEmpresa, id);

                    txt.Text = usu;


                    // ValorInterno holds the user id while Text holds only the display name;
                    // CrearActuacionApoyoResponsable later reads the subordinate id through
                    // ValorInterno of the codigo field.
                    txt.ValorInterno = id;

                    // A history activity is recorded only when the user actually changed and the
                    // concepts are backed by the database, because that activity needs the saved
                    // opportunity's icodopor and icodcli.
                    if (id != _prev && !_esconceptosEnMemoria)
                    {
                        CrearActuacionApoyoResponsable();
                    }
                }
            }
        }

        /// <summary>
        /// Envento para el botón seleccionar serie de una oportunidad
        /// </summary>
        /// <param name="sender"> Objeto que envía el evento</param>
        /// <param name="e">Evento</param>
        private void btnSeleccionarSerie_Click(object sender, EventArgs e)
        {
            Controles.MNCampo campoSerie = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.campo2);
            Controles.MNCampo campoNumopor = ObtenerCampoNumopor(tipoOportunidad);

            // A null ContadoresAuto setting is treated as 1, so the series picker searches for the
            // next counter unless the setting is explicitly another value.
            bool buscarSiguiente = (Comun.AppContext.AppContext.configuracion.ContadoresAuto??1) == 1;
            // The third argument is true only for incidents, so the counter dialog can tell
            // incidents apart from the other opportunity types.
            using (var f = new frmContadorOpor(tipoOportunidad, true, tipoOportunidad == ServicioOportunidades.TipoOportunidad.Incidencia,
                                               buscarSiguiente))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    String sel = f.RowItemSeleccionado;
                    if (!string.IsNullOrEmpty(sel))
                    {
                        campoSerie.Valor = sel;

                        // The number field may not be shown for this opportunity type; when it is
                        // present, its value is replaced by the counter the service returns for
                        // the selected series.
                        if (campoNumopor != null)
                        {
                            int? numOpor = svcOpe.obtenerContadorOporTarea(_instancia, _numEmpresa, tipoOportunidad, sel, Comun.AppContext.AppContext.configuracion);
                            campoNumopor.Valor = numOpor;
                            campoNumopor.Refresh();
                        }
                    }
                    // The series field is refreshed after any OK result, even when the dialog
                    // returned an empty selection and nothing was assigned.
                    campoSerie.Refresh();
                }
            }
        }

        /// <summary>
        /// Evento para el botón seleccionar predefinido
        /// </summary>
        /// <param name="sender"> Objeto que recibe el evento</param>
        /// <param name="e">Evento</param>
        private void btnSeleccionarPredefinido_Click(object sender, EventArgs e)
        {
            frmSeleccionItemPredefinido fSpi = new frmSeleccionItemPredefinido(this.contexto, false, tipoOportunidad);
            if (fSpi.ShowDialog() == DialogResult.OK)
            {
                // A task opportunity with several selected products becomes a batch operation: one
                // new task per product instead of filling in this opportunity.
                if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tarea && fSpi.RowItemsSeleccionados.Count > 1)
                {
                    var cont = 0;
                    foreach (DataRow row in fSpi.RowItemsSeleccionados)
                    {
                        // Rows whose table lacks an icodproducto column use -1, and rows whose
                        // product lookup returns null are skipped and not counted. For example, 3
                        // selected rows with one missing product report "2 tareas".
                        var icodproducto = row.Table.Columns.Contains("icodproducto") ? Convert.ToInt32(row["icodproducto"]) : -1;
                        var producto = ServicioProductos.buscarProducto(_instancia, _numEmpresa, icodproducto, true);
                        if (producto != null)
                        {
                            CrearTareaDesdeProducto(producto);
                            cont++;
                        }
                    }
                    MessageBox.Show("Se han creado " + cont + " tareas", "Tareas");

                    // The hosting form is closed with Cancel after the batch, so the opportunity
                    // being edited is not saved with any of the selected products.
                    this.ParentForm.DialogResult = DialogResult.Cancel;
                    this.ParentForm.Close();
                }
                else
                {
                    // Solo un elemento seleccionado
                    if (fSpi.RowItemsSeleccionados.Count > 0)
                    {
                        DataRow drow = fSpi.RowItemsSeleccionados[0];
                        if (drow != null)
                        {
                            // The product object is taken from ItemSeleccionado rather than from
                            // the row; if it isn't a productos instance, nothing is loaded.
                            var producto = fSpi.ItemSeleccionado as Modelo.Entidades.productos;
                            if (producto == null)
                                return;

                            this.CargarProductoPredefinido(producto);

                            // Both cached autocomplete collections are cleared after a new
                            // predefined product is loaded, just before the selection change is
                            // propagated.
                            _TextosBusquedaDescripcion = null;
                            _DescripcionesAutocompletado = null;
                            CambiarProductoSeleccionado(sender, producto);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Inicializar los elementos de autocompletado en el control textbox de descripción el campo fundamental
        /// </summary>
        /// <param name="sender">El objeto que llama al evento</param>
        /// <param name="e">El argumento del evento</param>
        private void txtOportunidad_Enter(object sender, EventArgs e)
        {
            var ctrAutocompleteTextBox = (Controles.IxraLix.MNAutoCompleteTextbox)sender;

            // The source is only reassigned when it differs, which avoids rebinding the list on
            // every focus. The handler is removed before it is added, so repeated focus never
            // attaches txtOportunidad_ElementoSeleccionado twice.
            if (ctrAutocompleteTextBox.AutoCompleteCustomSource != TextosBusquedaDescripcion)
            {
                ctrAutocompleteTextBox.AutoCompleteCustomSource = this.TextosBusquedaDescripcion;
                ctrAutocompleteTextBox.ElementoSeleccionado -= txtOportunidad_ElementoSeleccionado;
                ctrAutocompleteTextBox.ElementoSeleccionado += txtOportunidad_ElementoSeleccionado;
            }
        }

        /// <summary>
        /// Seleccionar el elemento de autocompletado del campo fundamental
        /// </summary>
        /// <param name="sender">El objeto que llama al evento</param>
        /// <param name="texto">El texto seleccionado</param>
        private void txtOportunidad_ElementoSeleccionado(object sender, string texto)
        {
            var strSeleccion = texto;

            // Empty selections and texts that aren't keys of DescripcionesAutocompletado are
            // ignored, so free text typed by the user never loads a product.
            if (Cadenas.strVacio(strSeleccion))
                return;

            var textbox = (Controles.IxraLix.MNAutoCompleteTextbox)sender;

            if (DescripcionesAutocompletado.ContainsKey(strSeleccion))
            {
                int icodproducto = DescripcionesAutocompletado[strSeleccion];
                var producto = ServicioProductos.buscarProducto(_instancia, _numEmpresa, icodproducto, true);

                CargarProductoPredefinido(producto);

                // En el caso de que existan dos opciones de seleccion con un texto parecido, poner el selector al final
                if (!Cadenas.strVacio(textbox.Text))
                    textbox.SelectionStart = textbox.Text.Length;

                // Focus is kept on the description box before the product change is propagated.
                this.ActiveControl = textbox;
                CambiarProductoSeleccionado(sender, producto);
            }
        }

        /// <summary>
        /// Método genérico para gestionar la edición de los combos del control
        /// </summary>
        /// <param name="sender"> Objeto que recibe el evento</param>
        /// <param name="args">Evento</param>
        /// <param name="campoFicha">código de VisualizacionFichaOportunidad.CamposFichaOportunidad del campo</param>
        /// <param name="nombreCampo">nombre del campo en combovalores</param>
        private void EditarCombo_Event(object sender, EventArgs args, VisualizacionFichaOportunidad.CamposFichaOportunidad campoFicha, string nombreCampo)
        {
            // Fields not present in this panel's layout are silently ignored. The label is used
            // both pluralised as the dialog title and as "Nuevo {label}" for new entries.
            var cCampo = ObtenerMNCampo(campoFicha);

            if (cCampo == null)
                return;
            string etiquetaPlu = Cadenas.ponerPlural(cCampo.Etiqueta);
            string etiqueta = String.Format("Nuevo {0}", cCampo.Etiqueta);

            var combo = cCampo.CampoCombo;

            List<string> nuevo;
            Form f = new Form();

            // etapa | fuente
            if (campoFicha == VisualizacionFichaOportunidad.CamposFichaOportunidad.etapa
                || campoFicha == VisualizacionFichaOportunidad.CamposFichaOportunidad.fuente)
            {
                etiqueta = String.Format("Nueva {0}", cCampo.Etiqueta);
                string situac = "";
                Controles.MNCampo campoTipo = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.tipo);
                if (campoTipo != null)
                    situac = campoTipo.CampoCombo.Text;
                if (String.IsNullOrEmpty(situac)) situac = "Todos";

                // The shared value cache is reloaded before the editor opens, so the type list
                // passed in reflects the latest stored values.
                ComboValores = ServicioComun.obtenerDatosComboValores(_instancia, _tablaCombovalores);
                // The stage filter is switched off only for projects, which share one list of
                // stages and sources across types.
                bool filtroEtapa = tipoOportunidad != ServicioOportunidades.TipoOportunidad.Proyecto;

                // etapa
                if (campoFicha == VisualizacionFichaOportunidad.CamposFichaOportunidad.etapa)

                    f = new frmSeleccionarComboValores(_instancia, 0, _tablaCombovalores, nombreCampo, null, null, false, false,
                                                       cCampo.Etiqueta, "", TipoCampo.Combo, TipoCampo.Combo, false,
                                                       etiquetaPlu, etiqueta, null, false, filtroEtapa,
                                                       ObtenerValores(TIPO_COMBOVALORES, forzarRecarga: false, añadirTodos: true),
                                                       situac, "Tipo " + tipoOportunidad.ToDescription(), true,
                                                       ObtenerValores(ESTADO_COMBOVALORES, forzarRecarga: false, añadirTodos: false),
                                                       "Estado", false, true, false, false);
                            
                // fuente
                else
                    f = new frmSeleccionarComboValores(_instancia, 0, _tablaCombovalores, nombreCampo, null, null, false, false,
                                                       cCampo.Etiqueta, "", TipoCampo.Combo, TipoCampo.Combo, false,
                                                       etiquetaPlu, etiqueta, null, false, filtroEtapa,
                                                       ObtenerValores(TIPO_COMBOVALORES, forzarRecarga: false, añadirTodos: true),
                                                       situac, "Tipo " + tipoOportunidad.ToDescription(), false,
                                                       null, "", false, true, false, false);
                f.ShowDialog();

                nuevo = ObtenerValoresPorTipo(nombreCampo, forzarRecarga: true);
            }
            else
            {
                // clase | sprint
                if (campoFicha == VisualizacionFichaOportunidad.CamposFichaOportunidad.clase
                    || campoFicha == VisualizacionFichaOportunidad.CamposFichaOportunidad.sprint)
                {
                    f = new frmSeleccionarComboValores(_instancia, 0, _tablaCombovalores, nombreCampo, null, null, false, false,
                                                       cCampo.Etiqueta, "", TipoCampo.Combo, TipoCampo.Combo, false,
                                                       etiquetaPlu, etiqueta, null, false, false, null, "", "Tipo", false,
                                                       null, "", false, false, false, true);
                }
                // forma de pago
                else if (campoFicha == VisualizacionFichaOportunidad.CamposFichaOportunidad.CampoBD17)
                {
                    f = new frmSeleccionarComboValores(_instancia, 0, nombreCampo, nombreCampo, null, null, false, false,
                                                       cCampo.Etiqueta, "", TipoCampo.Combo, TipoCampo.Combo, false,
                                                       etiquetaPlu, etiqueta, null, false, false, null, "", "Tipo", false,
                                                       null, "", false, false, false, true);
                }
                else
                {
                    // Only the type combo lets the editor show and edit a colour per value, and
                    // this generic branch is the only one that passes true as the seventh
                    // argument.
                    bool mostrarColor = false;
                    if (campoFicha == VisualizacionFichaOportunidad.CamposFichaOportunidad.tipo)
                        mostrarColor = true;

                    f = new frmSeleccionarComboValores(_instancia, 0, _tablaCombovalores, nombreCampo, null, null, true, false,
                                                       cCampo.Etiqueta, "", TipoCampo.Combo, TipoCampo.Combo, false,
                                                       etiquetaPlu, etiqueta, null, false, false, null, "", "Tipo", false,
                                                       null, "", false, false, mostrarColor, true);
                }
                f.ShowDialog();
                // forzarRecarga bypasses the cached ComboValores, so values added, renamed or
                // removed in the dialog appear in the combo straight away.
                nuevo = ObtenerValores(nombreCampo, forzarRecarga: true);
            }
            combo.AsignarDataSource(nuevo);
        }


        /// <summary>
        /// Evento para gestionar el editar el combo ComboEstado
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="args">Evento</param>
        private void ComboEstado_Event(object sender, EventArgs args)
        {
            // Each of the following handlers only maps its combo to a layout field and a
            // combovalores column. The status combo, for example, is bound to the campo12 field.
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.campo12, ESTADO_COMBOVALORES);
        }

        /// <summary>
        /// Evento para gestionar el combo ComboTipo
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="args">Evento</param>
        private void ComboTipo_Event(object sender, EventArgs args)
        {
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.tipo, TIPO_COMBOVALORES);
        }

        /// <summary>
        /// Evento para gestionar el combo ComboEtapa
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="args">Evento</param>
        private void ComboEtapa_Event(object sender, EventArgs args)
        {
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.etapa, ETAPA_COMBOVALORES);

        }

        /// <summary>
        /// Evento para gestionar el combo ComboFuente
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="args">Evento</param>
        private void ComboFuente_Event(object sender, EventArgs args)
        {
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.fuente, FUENTE_COMBOVALORES);

        }

        /// <summary>
        /// Evento para gestionar el combo ComboCampo7
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="args">Evento</param>
        private void ComboCampo7_Event(object sender, EventArgs args)
        {
            // The Campo7 combo is bound to the financiado layout field but edits the
            // SITUACION_COMBOVALORES list.
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.financiado, SITUACION_COMBOVALORES);

        }

        /// <summary>
        /// Evento para gestionar el combo ComboCodigo
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="args">Evento</param>
        private void ComboCodigo_Event(object sender, EventArgs args)
        {
            // The Codigo combo is bound to the condiciones layout field.
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.condiciones, CODIGO_COMBOVALORES);

        }
        private void ComboClase_Event(object sender, EventArgs args)
        {
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.clase, CLASE_COMBOVALORES);
        }
        private void ComboSprint_Event(object sender, EventArgs args)
        {
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.sprint, SPRINT_COMBOVALORES);
        }

        private void ComboFormaPago_Event(object sender, EventArgs args)
        {
            // The payment-method combo is bound to CampoBD17, which EditarCombo_Event sends to the
            // payment-method table branch.
            EditarCombo_Event(sender, args, VisualizacionFichaOportunidad.CamposFichaOportunidad.CampoBD17, FORMAPAGO_COMBOVALORES);
        }
        /// <summary>
        /// Evento para gestionar el campo dcto
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="e">Evento</param>
        private void Dcto_Leave(object sender, EventArgs e)
        {
            // Compares the discount on leaving with the one saved by Dcto_Enter; no recalculation
            // happens when it is unchanged.
            decimal dcto = ((Controles.NumericTextBox)sender).DecimalValue;
            decimal dtop = dctoanterior;

            if (dctoanterior != dcto)
            {
                int numconceptos = 0;
                // With no loaded opportunity the concept count stays 0, and a null Oportunidad
                // passes zero units to the summary.
                if (Oportunidad != null)
                    numconceptos = ObtenerNumeroConceptos();

                // Without concept lines the closing amount is left as typed and only the summary
                // is recalculated with the new discount. prevision is passed as 0 because there is
                // no forecast to derive from.
                if (numconceptos == 0)
                {
                    double importePrevision = Convert.ToDouble(ObtenerValor((VisualizacionFichaOportunidad.CamposFichaOportunidad.precioventa)));
                    EstablecerValor((VisualizacionFichaOportunidad.CamposFichaOportunidad.precioventa), importePrevision);
                    var rce = new RecalcularResumenEventArg()
                    {
                        dcto = dcto,
                        importeCierre = importePrevision,
                        prevision = 0,
                        unidades = Convert.ToDecimal(Oportunidad?.unidades)
                    };
                    RecalcularResumen(sender, rce);
                }
                else if (numconceptos > 0 && MessageBox.Show(this, "El cambio del descuento provocará que este se modifique en todas las lineas de conceptos. ¿Desea continuar?",
                                             "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // With concept lines, and after the user agrees, the closing amount is derived
                    // from the forecast, which falls back to _importePrevisto when the field has
                    // no value. For example, a forecast of 200 with a 10 discount gives 200 -
                    // 200*10/100 = 180.
                    double importePrevision = Convert.ToDouble(ObtenerValor((VisualizacionFichaOportunidad.CamposFichaOportunidad.importeprevision)) ?? _importePrevisto);
                    double importeCierre = importePrevision - ((importePrevision * Convert.ToDouble(dcto)) / 100);
                    EstablecerValor((VisualizacionFichaOportunidad.CamposFichaOportunidad.precioventa), importeCierre);

                    var rce = new RecalcularResumenEventArg()
                    {
                        dcto = dcto,
                        importeCierre = importeCierre,
                        prevision = importePrevision,
                        unidades = Convert.ToDecimal(Oportunidad?.unidades)
                    };
                    RecalcularResumen(sender, rce);
                }
                else
                {
                    // If the user declines, the discount saved on entry is written back into the
                    // field, so the concept lines and the summary stay untouched.
                    dctoanterior = dtop;
                    EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.campo5, dtop);
                }
            }
        }

        /// <summary>
        /// Evento para gestionar el campo dcto (cuando coge foco),
        /// para guarda el valor actual del control
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="e">Evento</param>
        private void Dcto_Enter(object sender, EventArgs e)
        {
            // Saves the discount before editing; Dcto_Leave uses this value to detect a change and
            // to restore it on a refusal.
            dctoanterior = Convert.ToDecimal(ObtenerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.campo5));
        }

        /// <summary>
        /// Evento para gestionar el campo importe
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="e">Evento</param>
        private void Importe_Leave(object sender, EventArgs e)
        {
            // Compares the closing amount on leaving with the one saved by Importe_Enter; no
            // recalculation happens when it is unchanged.
            double importeCierre = ((Controles.NumericTextBox)sender).DoubleValue;
            double importeAnteriortmp = importeAnterior;

            if (importeAnterior != importeCierre)
            {
                // Unlike Dcto_Leave, this path does not check Oportunidad for null, and the
                // concept count comes from the database when lines aren't held in memory.
                int numconceptos = ObtenerNumeroConceptos();

                // Without concept lines the existing discount is kept and the summary is
                // recalculated from the typed amount and the current units.
                if (numconceptos == 0)
                {
                    // es lo que da en origen
                    double dcto = Convert.ToDouble(ObtenerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.campo5));

                    var rce = new RecalcularResumenEventArg()
                    {
                        dcto = Convert.ToDecimal(dcto),
                        importeCierre = importeCierre,
                        prevision = 0,
                        unidades = ObtenerNumeroUnidadesOportunidad()
                    };
                    RecalcularResumen(sender, rce);
                }
                else if (numconceptos > 0 && MessageBox.Show(this, "El cambio del importe total provocará que se modifique el descuento en todas las lineas de conceptos. ¿Desea continuar?",
                                             "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // With concept lines the discount is derived back from the forecast. For
                    // example, a forecast of 200 and a closing amount of 150 give 100 -
                    // 150*100/200 = 25. A forecast of 0 or less leaves the discount at 0, which
                    // avoids dividing by zero.
                    double importePrevision = Convert.ToDouble(ObtenerValor((VisualizacionFichaOportunidad.CamposFichaOportunidad.importeprevision)) ?? _importePrevisto);
                    double dcto = 0;
                    if (importePrevision > 0)
                        dcto = 100 - ((Convert.ToDouble(importeCierre) * 100) / importePrevision);

                    EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.campo5, dcto);

                    var rce = new RecalcularResumenEventArg()
                    {
                        dcto = Convert.ToDecimal(dcto),
                        importeCierre = importeCierre,
                        prevision = Convert.ToDouble(importePrevision),
                        unidades = ObtenerNumeroUnidadesOportunidad()
                    };
                    RecalcularResumen(sender, rce);
                }
                else
                {
                    // When the user declines, the amount saved on entry is put back into
                    // precioventa.
                    importeAnterior = importeAnteriortmp;
                    EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.precioventa, importeAnteriortmp);
                }
            }
        }

        /// <summary>
        /// Método para obtener el número de conceptos de la oportunidad
        /// </summary>
        /// <returns>Numero de conceptos de la oportunidad</returns>
        private int ObtenerNumeroConceptos()
        {
            // The in-memory concept list is counted while concepts are not persisted; otherwise
            // the service counts the lines stored for Oportunidad.icodopor, which requires a
            // loaded opportunity.
            if (_esconceptosEnMemoria)
                return _listaConceptos.Count();
            else
                return Modelo.Factorias.Servicios.ServicioOportunidades.NumeroConceptosOportunidad(_instancia, _numEmpresa, Oportunidad.icodopor);
        }

        /// <summary>
        /// Returns the total units: the sum of the in-memory lines' units (null values are skipped
        /// by Sum) or, for database-backed concepts, the opportunity's own units field.
        /// </summary>
        private decimal ObtenerNumeroUnidadesOportunidad()
        {
            if (_esconceptosEnMemoria)
            {
                var totalUnidades = _listaConceptos.Sum(x => x.unidades);
                return Convert.ToDecimal(totalUnidades.HasValue ? totalUnidades.Value : 0);
            }
            else
                return Convert.ToDecimal(Oportunidad.unidades);
        }


        /// <summary>
        /// Evento para gestionar el campo importe (cuando coge foco), para guarda el valor actual del control
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="e">Evento</param>
        private void Importe_Enter(object sender, EventArgs e)
        {
            // Saves the closing amount before editing; Importe_Leave compares against it and
            // restores it on a refusal.
            importeAnterior = Convert.ToDouble(ObtenerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.precioventa));
        }


        private void CampoBD1_Click(object sender, EventArgs e)
        {
            AbrirFormSeleccionItem(sender, e);
        }


        #endregion

        #region Otros eventos

        /// <summary>
        /// Evento que notifica el cambio de la cuenta de IVA seleccionada en la ficha de la oportunidad
        /// </summary>
        /// <param name="sender"> Objeto que llama al evento</param>
        /// <param name="e">Argumnetos del evento</param>
        public void ctrl_ValorIvaCambiado(object sender, EventArgs e)
        {
            // Looks up the selected VAT account among the tiposiva rows by numcta. When several
            // rows match, the last one wins; when none match, cuentaIVA keeps its default.
            Controles.MNCampo campo = ObtenerCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.campo8);
            if (campo != null)
            {
                IVAEventArg eA = new IVAEventArg();
                foreach (DataRow row in tiposiva.Rows)
                    if (row["numcta"].ToString() == Convert.ToString(campo.CampoCombo.SelectedValue))
                        eA.cuentaIVA = Convert.ToString(row["numcta"]);

                // The event is raised only when there are subscribers, but it is raised even if no
                // matching account was found.
                if (IVACambiado != null)
                    IVACambiado(sender, eA);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick adds one unit to the opportunity's tiempo and mirrors it into the time
            // field when that field is shown. The opportunity is updated even when the field is
            // absent.
            var campotiempo = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.tiempo);
            Oportunidad.tiempo = Oportunidad.tiempo + 1;
            if (campotiempo!=null)
            campotiempo.Valor = Oportunidad.tiempo;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Records a completed client activity naming the newly assigned support user. It reads the
        /// subordinate id from the codigo field's ValorInterno, which codsubusuapoyo_event has just
        /// set.
        /// </summary>
        private void CrearActuacionApoyoResponsable()
        {
            Controles.MNCampo campo_IcodSubordinado = ObtenerCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.codigo);
            // Nothing is recorded when the layout has no codigo field.
            if (campo_IcodSubordinado == null)
                return;

            int idSubordinado;
            idSubordinado = Convert.ToInt32(campo_IcodSubordinado.CampoTexto.ValorInterno);

            string sActuacion;
            sActuacion = string.Format("{0} {1}", DESCRIPCION_ACTU_APOYO_RESPONSABLE,
                ServicioUsuarios.obtenerNombreUsuario(_instancia, _numEmpresa, idSubordinado));

            segcli nuevaActu;
            // The activity is dated today, starts and ends at the current time, and is linked to
            // both the client and the opportunity; its notification date is also set so it appears
            // in the calendar.
            nuevaActu = new segcli()
            {
                icodcli = Oportunidad.icodcli,
                sactuacion = sActuacion,
                dfechaact = DateTime.Today,
                acturealizada = 1,
                fecharealizacion = DateTime.Today,
                tipo = "Actuación",
                tipoactu = "Actuación",
                horainiact = Fechas.obtenerHoraEnDateTime(DateTime.Now),
                horafinact = Fechas.obtenerHoraEnDateTime(DateTime.Now),
                dfechanotificacion = DateTime.Today,  // Si no no se pinta en el calendario
                icodopor = Oportunidad.icodopor,
                subusu = idSubordinado,
            };
            ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, nuevaActu, null);
        }

        /// <summary>
        /// Método generico para abrir el formulario del selector automatico del campo
        /// </summary>
        /// <param name="sender"> El objeto que recibe el evento</param>
        /// <param name="e">El argumento del evento</param>
        private void AbrirFormSeleccionItem(object sender, EventArgs e)
        {
            // The search text is the current text plus the pressed key, because this handler runs
            // before the key press reaches the box. For example, "Rev" plus "i" searches "Revi".
            // Control keys are ignored.
            Controles.IxraLix.MNTextEdit ctrlControl = (Controles.IxraLix.MNTextEdit)sender;
            string strBusqueda = ctrlControl.Text;
            KeyPressEventArgs ex = null;
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                ex = (KeyPressEventArgs)e;
                if (!char.IsControl(ex.KeyChar))
                    strBusqueda = ctrlControl.Text + ex.KeyChar.ToString();
                else return;
            }
            // MNCampo de la descripcion
            Controles.MNCampo campoDes = ObtenerMNCampo(VisualizacionFichaOportunidad.CamposFichaOportunidad.descripcion);
            // The dialog is titled with the description field's label, or with an empty label when
            // that field isn't in the layout.
            string etiquetaCampo = "";
            if (campoDes != null)
                etiquetaCampo = campoDes.Etiqueta;

            frmSeleccionItemPredefinido fSpi = new frmSeleccionItemPredefinido(contexto, 1, false, etiquetaCampo);
            fSpi.FiltroInicial = strBusqueda;

            // Cancelling, or accepting an empty description, clears the text box instead of
            // keeping the partial search text.
            if (fSpi.ShowDialog() == DialogResult.OK && fSpi.DescripItemSeleccionado != "")
                ctrlControl.Text = fSpi.DescripItemSeleccionado;
            else
                ctrlControl.Text = "";
            // The key press is marked handled so the typed character is not inserted again after
            // the dialog has already set the text.
            if (ex != null)
                ex.Handled = true;

        }

        /// <summary>
        /// Método para obtener los valores del campo en la tabla combovalores
        /// </summary>
        /// <param name="campo">La columna campo de la tabla combovalores</param>
        /// <returns>lista con los valores del campo</returns>
        private List<string> ObtenerValores(string campo, bool forzarRecarga = false, bool añadirTodos = false)
        {
            List<string> valores = new List<string>();

            if (campo == FORMAPAGO_COMBOVALORES)
            {
                var comboValores = ServicioComun.obtenerDatosComboValores(_instancia, FORMAPAGO_COMBOVALORES, FORMAPAGO_COMBOVALORES);
                foreach (DataRow rw in comboValores.Rows)
                    valores.Add(Convert.ToString(rw["valor"]));

                return valores;
            }

            // ComboValores is loaded lazily and reused across calls; forzarRecarga refreshes it
            // after an edit dialog may have changed the stored values.
            if (ComboValores == null || forzarRecarga)
            {
                ComboValores = ServicioComun.obtenerDatosComboValores(_instancia, _tablaCombovalores);
            }

            if (añadirTodos)
                valores.Add("Todos");


            foreach (DataRow rw in ComboValores.Rows)
            {
                // Matching on the campo column ignores case under the current culture; values keep
                // the table's row order.
                if (campo.Equals(rw["campo"] as string, StringComparison.CurrentCultureIgnoreCase))              
                        valores.Add(rw["valor"].ToString());
            }


            //  se quita la opción si no es profesional
            if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma != Modelo.Configuracion.ObtenerConfiguracion.version.PROF)
            {
                if (campo == TIPO_COMBOVALORES && valores.Contains("Pedidos a Laboratorio"))
                {                
                    valores.Remove("Pedidos a Laboratorio");
                    ServicioComun.borrarComboValores(_instancia, _tablaCombovalores, campo, "Pedidos a Laboratorio");
                }

            }


            return valores;
        }

        /// <summary>
        /// Método para obtener los valores del campo en la tabla combovalores filtrados por tipoOportunidad
        /// </summary>
        /// <param name="campo">La columna campo de la tabla combovalores</param>
        /// <returns>lista con los valores del campo filtrados por tipoOportunidad</returns>
        private List<string> ObtenerValoresPorTipo(string campo, bool forzarRecarga = false)
        {
            // Uses the same lazily loaded cache as ObtenerValores and reloads it when
            // forzarRecarga is set.
            if (ComboValores == null || forzarRecarga)
                ComboValores = ServicioComun.obtenerDatosComboValores(_instancia, _tablaCombovalores);
            
            List<string> valores = new List<string>();
            foreach (DataRow rw in ComboValores.Rows)
            {
                if (campo.Equals(rw["campo"] as string, StringComparison.CurrentCultureIgnoreCase))
                    if (!(!_tipo.Equals(rw[TIPO_COMBOVALORES] as string, StringComparison.CurrentCultureIgnoreCase) && !string.IsNullOrEmpty(_tipo))
                        || rw[TIPO_COMBOVALORES] != null && rw[TIPO_COMBOVALORES].ToString() == "Todos")
                        valores.Add(rw["valor"].ToString());
            }

            return valores;
        }

        #endregion
    }
}
