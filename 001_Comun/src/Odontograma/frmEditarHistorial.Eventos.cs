/*
 * Event handlers for a form that edits one dental chart history entry. They cover marking the
 * treatment done with its date and colour, choosing teeth, zone and graphic action, recalculating
 * price, discount, units and costs, managing the concept and partial payment lists, the start, end
 * and duration fields, and renaming cost labels. The handlers share form state:
 * piezasSeleccionadas, unidades, unidadesDientes, colorSeleccionado, ZonaSeleccionada and
 * AccionSeleccionada. They also call helpers such as calcularImporte and cargarPagos to refresh
 * what depends on that state. Some handlers detach events or set guard flags so that writing to a
 * control does not run its own handler again.
 */
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Native;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Conversores;
using System.Drawing;
using Comun.Odontograma.Auxiliar;
using Modelo.Entidades;
using Modelo.Odontogramas;
using Modelo.Odontogramas.Auxiliar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using AppContext = Comun.AppContext.AppContext;
using DevExpress.XtraTab;
using DevExpress.XtraBars;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarHistorial : global::Controles.IxraLix.LorreVik
    {
        #region FormEvents
        private void chkRealizada_CheckedChanged(object sender, EventArgs e)
        {
            // flagRealizada stops a nested CheckedChanged from running this logic while the
            // updates below are in progress. Any re-entrant call returns at once.
            if (flagRealizada) return;
            flagRealizada = true;

            //si no tiene color aplicado se aplica uno automáticamente según sea pendiente o realizada
            mnFechaRealizacion.Valor = chkRealizada.Checked ? DateTime.Today : (DateTime?)null;
            // An automatic color is only applied to treatments with no user color; once btnColor sets
            // colorSeleccionado, toggling done never overwrites it.
            if (colorSeleccionado == "" && tipoHistorial == Modelo.Servicios.ServicioOdontogramas.TipoHistorialOdont.Tratamiento)
            {
                // The colours are read from the odontogram config for this instance, company and
                // user on every toggle. They are stored as ARGB integers, so Color.FromArgb turns
                // them straight into colours.
                Config configOdont = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);

                if (chkRealizada.Checked)
                    pictColor.BackColor = Color.FromArgb(configOdont.ColorTratamientoRealizado);
                else
                    pictColor.BackColor = Color.FromArgb(configOdont.ColorTratamientoPendiente);
            }

            // The guard is cleared only after the date and colour have been set, so the next user
            // toggle is handled normally.
            flagRealizada = false;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            // The colour picker is opened on the odontogram colour table, and the using block
            // disposes it when it closes.
            using (Comun.Auxiliar.Colores.frmEditarColor frm = new Comun.Auxiliar.Colores.frmEditarColor(instancia,
                Modelo.Conversores.Colores.IdTipos.TABLA_COLORESODONTOGRAMA, false))
            {
                if (frm.ShowDialog() == DialogResult.OK && frm.SelectedColor != null)
                {
                    // SelectedColor is converted from its Delphi-style integer form.
                    // colorSeleccionado then keeps the ARGB value as a decimal string, e.g. opaque
                    // red gives "-65536". Because that string is not empty, chkRealizada stops
                    // replacing the colour.
                    pictColor.BackColor = Modelo.Conversores.Colores.DelphiIntColorToColor(frm.SelectedColor, false, true);
                    colorSeleccionado = pictColor.BackColor.ToArgb().ToString();
                }
            }
        }

        private void btnCodigoGrafico_Click(object sender, EventArgs e)
        {
            // The current zone is passed in as the face. The dialog is disposed by hand at the
            // end, not in a using block.
            frmSeleccionarAccion frm = new frmSeleccionarAccion(contexto, sesion);
            frm.Cara = ZonaSeleccionada;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                AccionSeleccionada = frm.AccionSeleccionada;

                // A non-null AccionParam returned by the action dialog replaces the selected zone,
                // so an action can bring its own zone with it.
                if (frm.AccionParam != null)
                    ZonaSeleccionada = (int?)frm.AccionParam;
            }

            frm.Dispose();
        }

        private void chkAgenda_CheckedChanged(object sender, EventArgs e)
        {
            activarDesactivarRecordatorios();
        }

        #endregion

        #region DesicionesDeNegocio
        /// <summary>
        /// Compruebo si se ha seleccionado un concepto que actua sobre varias piezas
        /// y actúo según corresponda.
        /// </summary>
        private void cbxDiente_Leave(object sender, EventArgs e)
        {
            // When comprobarPiezaDental fails, nothing below runs and the tooth text is left as
            // typed.
            if (!comprobarPiezaDental())
                return;

            int pieza = 0;
            bool esCuadranteOdontograma = EsCuadranteOdontograma;

            // For a quadrant entry the individual teeth, the action and the zone type are all
            // reset, and zone selection is turned off.
            if (esCuadranteOdontograma)
            {
                piezasSeleccionadas.Clear();

                AccionSeleccionada = Accion.Ninguna;
                TipoZona = TipoZonaTratamiento.SinZona;
            }

            cbxZona.Enabled = !esCuadranteOdontograma;

            // Text that is not an integer, or is not a valid tooth for adult or child dentition,
            // is cleared, e.g. "abc" becomes "". Blank text is left alone, and for a quadrant the
            // text is kept.
            if (!string.IsNullOrWhiteSpace(cbxDiente.Text) && (!int.TryParse(cbxDiente.Text, out pieza) || !Globales.ValidarPieza(pieza, adulto)))
            {
                if(!esCuadranteOdontograma)
                    cbxDiente.Text = "";
            }
        }

        private void cbxConcepto_SelectedIndexChanged(object sender, EventArgs e)
        {
            seleccionarArticulo();
        }

        #endregion

        #region Referencia

        private void mnReferencia_Changed(object sender, EventArgs e)
        {
            // An empty reference is ignored. Only text that exactly matches a key in
            // diccionarioReferencias loads a predefined entry, and any other text does nothing.
            if (String.IsNullOrEmpty(mnReferencia.Text)) return;

            int idpredefinida;
            if (diccionarioReferencias.TryGetValue(mnReferencia.Text, out idpredefinida))
            {
                CargarPredefinida(idpredefinida);
            }
        }

        #endregion Referencia

        #region Costes

        private void cbxAplicarCoste_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cost field can be edited and tabbed into only when the apply-cost choice equals
            // ACTO_PREDEFINIDO. Every change of choice resets the value to preciocoste, which
            // drops any manual entry.
            txtCosteActo.ReadOnly = cbxAplicarCoste.Text != ACTO_PREDEFINIDO;
            txtCosteActo.TabStop = cbxAplicarCoste.Text == ACTO_PREDEFINIDO;

            txtCosteActo.DecimalValue = preciocoste;
        }

        private void txtCoste_TextChanged(object sender, EventArgs e)
        => calcularCostesTotales();

        private void txtCostePrecio_TextChanged(object sender, EventArgs e)
            => calcularCostesTotales();

        #endregion Costes

        #region mnGegus        

        private void mnPrecio_Changed(object sender, EventArgs e)
        => calcularImporte();

        private void mnDescuento_Changed(object sender, EventArgs e)
        => calcularImporte();

        private void mnImporte_Changed(object sender, EventArgs e)
        {
            // The amount is rounded to two decimals with the default decimal rounding, e.g. 12.345
            // becomes 12.34. It is then copied into txtCostePrecio, whose TextChanged recalculates
            // the cost totals.
            mnImporte.Valor = Math.Round(Convert.ToDecimal(mnImporte.Valor), 2);
            txtCostePrecio.DecimalValue = (decimal)mnImporte.Valor;
        }

        private void btnSeleccionarDientes_Click(object sender, EventArgs e)
        {
            // Quadrant entries cannot have individual teeth chosen.
            if (EsCuadranteOdontograma) return;

            // The tooth typed in the combo is added first, so the picker opens with it already
            // marked. Duplicates are skipped.
            if (cbxDiente.Visible && !string.IsNullOrWhiteSpace(cbxDiente.Text) && !piezasSeleccionadas.Contains(cbxDiente.Text))
                piezasSeleccionadas.Add(cbxDiente.Text); //meto en la lista el primero que se haya seleccionado

            using (frmSeleccionarDientes frm = new frmSeleccionarDientes(instancia, numEmpresa, sesion, adulto,
                piezasSeleccionadas,
                crear || altabloque, //si se está creando o abriendo por altabloque será siempre múltiple
                unidadesDientes > 1 && unidades == unidadesDientes, //si se habia seleccionado una cuadrante u arcada se marca la opcion de check
                crear && altabloque, //si es creacion y altabloque se ponen los dientes
                ConfigOdont.MostrarCampoDiente))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    piezasSeleccionadas = frm.seleccionados;
                    altabloque = frm.altabloque;
                    multiplicarImporte = frm.multiplicarImporte;
                    // With multiplicarImporte on and at least one tooth chosen, units equal the
                    // tooth count, e.g. three teeth give unidades 3. Otherwise units keep their
                    // previous value.
                    unidades = multiplicarImporte && frm.seleccionados.Count > 0 ? frm.seleccionados.Count : unidades;

                    // mnUnidades_Changed is detached while units are written so it does not run a
                    // second recalculation, and it is attached again right after.
                    mnUnidades.CampoNumero.TextChanged -= mnUnidades_Changed;
                    mnUnidades.Valor = unidades;
                    mnUnidades.CampoNumero.TextChanged += mnUnidades_Changed;

                    // unidadesDientes is remembered so that the next opening can tell whether the
                    // units still match a multi-tooth selection.
                    unidadesDientes = unidades;
                    calcularImporte();
                    colocarTextoPiezas();
                }

                // Units can be typed by hand only when the amount is not multiplied per tooth.
                // This runs even when the dialog is cancelled.
                mnUnidades.Enabled = !multiplicarImporte;
            }

        }

        #endregion

        #region Gestion Conceptos

        private void btnAddConcepto_Click(object sender, EventArgs e)
        {
            using (frmAltaConcepto frm = new frmAltaConcepto(instancia, numEmpresa, sesion))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The new concept is only added to the in-memory list here. The grid and the
                    // amount are then rebuilt from that list.
                    conceptos.Add(frm.Concepto);

                    cargarConceptos();
                    actualizarImporte();
                }
            }
        }

        private void btnDelConcepto_Click(object sender, EventArgs e)
        {
            if (dgvConceptos.SelectedRows.Count == 0)
                return;

            // Only the first selected row is removed, taken through its bound segodontconcepto.
            segodontconcepto concepto = (segodontconcepto)dgvConceptos.SelectedRows[0].DataBoundItem;
            conceptos.Remove(concepto);

            cargarConceptos();
            actualizarImporte();
        }

        private void btnEditConcepto_Click(object sender, EventArgs e)
        {
            editarConcepto();
            actualizarImporte();
        }

        private void dgvConceptos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            editarConcepto();
            actualizarImporte();
        }

        #endregion Gestion Conceptos

        #region Gestion Pagos Parciales/Entradas

        private void btnAddPago_Click(object sender, EventArgs e)
        {
            using (frmAltaPago frm = new frmAltaPago(instancia, numEmpresa, sesion))
            {
                // The dialog suggests the amount still owed, e.g. an amount of 100 with 30 already
                // paid suggests 70.
                frm.Importe = Convert.ToDecimal(mnImporte.Valor) - obtenerImportePagado();
                frm.Descripcion = mnDescripcion.Text;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The payment is stored only if comprobarImportes accepts the amount. The id
                    // -1 passed to salvarPago marks it as a new entry.
                    if (comprobarImportes(frm.Importe))
                    {
                        salvarPago(-1, frm.Descripcion, frm.Importe, frm.Fecha, frm.Codusu, frm.FormaCobro, frm.ctacaja);
                        cargarPagos();
                    }
                }
            }
        }

        private void btnDelPago_Click(object sender, EventArgs e)
        {
            if (dgvPagosParciales.SelectedRows.Count == 0)
                return;

            if (System.Windows.Forms.MessageBox.Show("Está seguro que desea eliminar el cobro?", "Eliminar cobro",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;

            segodontentrada entrada = (segodontentrada)dgvPagosParciales.SelectedRows[0].DataBoundItem;
            // Entries already saved (id > 0) are deleted in the database at once. Unsaved ones are
            // only dropped from the list.
            if (entrada.id > 0)
                ServicioOdontogramas.borrarActuEntrada(instancia, numEmpresa, entrada.id);

            pagos.Remove(entrada);

            cargarPagos();
        }

        private void dgvPagosParciales_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            editarPagoParcial();
        }

        private void btnModPago_Click(object sender, EventArgs e)
        {
            editarPagoParcial();
        }

        #endregion Gestion Pagos Parciales/Entradas

        private void btnDisponibilidad_Click(object sender, EventArgs e)
        {
            // The availability search gets the company, the operator, the patient and the code of
            // the user chosen in the carousel.
            Comun.Auxiliar.EnviarDatos.BuscarDisponibilidad
            (
                 numEmpresa: numEmpresa
                , operador: operador
                , idPaciente: this.IdPaciente
                , codigoOperador: this.mnCarruselUsuarios.Codigo
            );
        }

        private void btnImprimirCobro_Click(object sender, EventArgs e)
        {

        }

        private void btnCara_Click(object sender, EventArgs e)
        {
            // The zone picker opens only while the zone combo is enabled, so quadrant entries
            // never reach it.
            if (!cbxZona.Enabled)
                return;

            using (frmSeleccionarZona frm = new frmSeleccionarZona(AccionSeleccionada, ZonaSeleccionada))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    ZonaSeleccionada = frm.Seleccion;
            }
        }

        private void frmEditarHistorial_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the agenda box is checked, the agenda is refreshed however the form is closed.
            if (chkAgenda.Checked)
                Comun.Auxiliar.EnviarDatos.RefrescarAgenda();
        }

        private void mnUnidades_Changed(object sender, EventArgs e)
        {
            // A value of zero is replaced by 1 and is not stored. Any other value becomes the
            // units and triggers a new amount.
            int valor = Convert.ToInt32(mnUnidades.Valor);

            if (valor == 0)
            {
                mnUnidades.Valor = 1;
            }
            else
            {
                unidades = valor;
                calcularImporte();
            }
        }

        private void cbxDiente_TextChanged(object sender, EventArgs e)
        {
            cbxZonaSetEnabled();
        }

        private void mnPrecio_Leave(object sender, EventArgs e)
        {
            // Price and discount are rounded to two decimals only when focus leaves the field, not
            // while typing.
            mnPrecio.Valor = Math.Round(Convert.ToDecimal(mnPrecio.Valor), 2);
        }

        private void mnDescuento_Leave(object sender, EventArgs e)
        {
            mnDescuento.Valor = Math.Round(Convert.ToDecimal(mnDescuento.Valor), 2);
        }

        private void cbxZona_DropDownClosed(object sender, EventArgs e)
        {
            // With no entry selected the zone is cleared to null.
            if (cbxZona.SelectedIndex < 0)
                ZonaSeleccionada = null;
            else
            {
                int index = cbxZona.SelectedIndex;
                // For face treatments the first entry is the visual definition, so combo indexes
                // below 1000 are shifted down by one, e.g. index 3 becomes face 2.
                if (TipoZona == TipoZonaTratamiento.Cara && index < 1000)
                    index--;
                ZonaSeleccionada = index;
            }
        }

        #region Tiempo
        private void mnHoraInicio_Leave(object sender, EventArgs e)
        {
            alreadyFocused = false;

            // Values above 86400 are clamped to 86400. A new start recomputes the end time and the
            // cost, while a new end recomputes the duration instead.
            if ((int)mnHoraInicio.Valor > 86400)
                mnHoraInicio.Valor = 86400;

            CalculaFechaFinal();
            recalcularPrecioCoste();
        }

        private void mnHoraFinal_Leave(object sender, EventArgs e)
        {
            alreadyFocused = false;
            if ((int)mnHoraFinal.Valor > 86400)
                mnHoraFinal.Valor = 86400;

            CalculaTiempo();
        }

        private void txtTiempo_Enter(object sender, EventArgs e)
        {
            // The duration text is saved on entry so it can be compared when focus leaves.
            tiempo = mnTiempo.Text;
        }

        private void txtTiempo_Leave(object sender, EventArgs e)
        {
            CalculaFechaFinal();
            recalcularPrecioCoste();
        }

        #endregion Tiempo

        #region Variables Texto

        private void inicializarTabCostes()
        {
            // These nine cost labels each get the rename menu. Each label's Tag holds the key its
            // text is saved under.
            Label[] labels = new Label[]
            {
                lblCosteMateriales,
                lblCosteAmortizacion,
                lblCosteTerceros,
                lblCosteOtros,
                lblCosteLibre6,
                lblCosteLibre7,
                lblCosteLibre8,
                lblCosteLibre9,
                lblCosteLibre10
            };

            foreach (var lbl in labels)
                addLabelContextMenu(lbl);
        }

        /// <summary>
        /// Añade una opción en un menu contextual para permitir cambiar el texto de un label
        /// </summary>
        /// <param name="lbl">Label sobre el que se aplica el evento</param>
        private void addLabelContextMenu(Label lbl)
        {
            ContextMenu cm = new ContextMenu();
            MenuItem mnu = new MenuItem("Modificar Etiqueta", new EventHandler(editarEtiquetas));
            cm.MenuItems.Add(mnu);

            lbl.ContextMenu = cm;
        }

        private void editarEtiquetas(object sender, EventArgs args)
        {
            MenuItem mnu = (MenuItem)sender;
            // A single handler serves every label menu. The clicked label is found through the
            // SourceControl of the menu's parent ContextMenu.
            Label labelSeleccionado = (Label)((ContextMenu)mnu.Parent).SourceControl;

            var texto = labelSeleccionado.Text;
            if (verFormularioEditarEtiqueta(ref texto) == true)
            {
                // The new text is saved before the label changes, and a cancelled dialog changes
                // nothing.
                grabarEtiquetas(labelSeleccionado.Tag.ToString(), texto);
                labelSeleccionado.Text = texto;
            }
        }

        private void grabarEtiquetas(string llave, string valor)
        {
            // Keys are prefixed with "Seg", e.g. Tag "X" is saved as "SegX" in the FormSegExp
            // section.
            var llaveCompleta = string.Format("Seg{0}", llave);

            //Datos Generales
            AppContext.AppContext.EtiquetasIni.cambiarValor("FormSegExp", llaveCompleta, valor);

            Type type = typeof(Modelo.Configuracion.EtiquetasIni);

            System.Reflection.PropertyInfo prop;
            if ((prop = type.GetProperty(llaveCompleta)) != null) prop.SetValue(this, valor, null);

            // The same free-field label is stored under both "segcli" and "segexp", with company
            // 0.
            Modelo.Gestor.Etiquetas.GuardarEtiquetas(instancia, 0, "segcli", llave, (int)Modelo.Gestor.TipoEtiqueta.campoLibre, valor);
            Modelo.Gestor.Etiquetas.GuardarEtiquetas(instancia, 0, "segexp", llave, (int)Modelo.Gestor.TipoEtiqueta.campoLibre, valor);
        }

        private bool verFormularioEditarEtiqueta(ref string texto)
        {
            frmNombre frmEtitulo = new frmNombre("Introduzca el nuevo valor", "Valor",
                texto);

            // Only OK copies the typed name back through the ref argument. Any other result leaves
            // texto unchanged.
            if (frmEtitulo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                texto = frmEtitulo.Nombre;
                return true;
            }
            return false;
        }

        private void CrearComboValor(List<string> tiposOdontStr,string tabla,string campo,string valor)
        {
            // A combo value is created only when the list is null or does not already hold it, so
            // duplicates are never inserted.
            if ((tiposOdontStr==null) || (!tiposOdontStr.Contains(valor)))
            {
                combovalores comboValor = new combovalores();
                comboValor.tabla = tabla;
                comboValor.campo = campo;
                comboValor.valor = valor;
                ServicioComun.crearComboValores(instancia, comboValor);
            }
        }

        #endregion Variables Texto

        #region Configuración

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            OpcionesVisualizacion();

            // Opens the tab visibility settings of the tab manager.
            gestorPestañas.AbrirConfiguracionVisibilidad();
        }

        private void OpcionesVisualizacion()
        {
        }
        #endregion Configuración

        #region personalizacionPestañas
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {            
            // The configuration menu opens just below the button and unfolds to the left.
            mnuConfiguracion.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.Left);
        }

        private void tabGrupos_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The selected page's Tag is converted to an int to identify the tab. Nothing happens
            // before the tab manager exists.
            if (gestorPestañas != null) gestorPestañas.persoPesManager.SeleccionarPestaña(System.Convert.ToInt32(tabGrupos.SelectedTabPage.Tag));
        }

        #endregion

        protected override void WndProc(ref Message m)
        {
            // A window message with id 99997 makes the form run aceptar. The message is then still
            // passed on to the base WndProc.
            if (m.Msg == 99997)
            {
                this.aceptar();
            }

            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
