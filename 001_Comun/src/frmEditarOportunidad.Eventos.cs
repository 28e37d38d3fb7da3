/*
 * Event handlers for the opportunity edit form, covering loading, saving, cancelling, copying from
 * another record, printing, mail and the concepts totals. The `_guardada` flag links saving to
 * closing: `btnAceptar_Click` sets it only after a successful save, and `FormClosing` reads it to
 * decide whether to discard the new record. Totals from the concepts grid flow through
 * `ActualizarImporteConConceptos` into the summary and the general panel. Bulk
 * (`_esOportunidadEnBloque`) and periodic creation take their own save path through
 * `GuardarOportunidadEnBloque` and skip the per-record concepts and contacts loading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Oportunidades;
using Comun.Oportunidades.Formularios;
using Comun.Seleccion;
using Modelo.Configuracion;
using Modelo.Correo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Gestor;
using Modelo.Servicios.ServicioOportunidades;
using static Modelo.Configuracion.Visualizacion;

namespace Comun
{
    public partial class frmEditarOportunidad : MNMultipleForm
    {
        /// <summary>
        /// Starts false and is set true only by `btnAceptar_Click` after the save succeeds. Any
        /// other way of closing the form therefore runs the cancel path in `FormClosing`.
        /// </summary>
        private bool _guardada = false;

        #region Eventos del formulario

        /// <summary>
        /// `Inicializar` runs before `CargarDatos`, so the controls exist and are configured before
        /// any data is loaded into them.
        /// </summary>
        private void frmEditarOportunidad_Load(object sender, EventArgs e)
        {
            Inicializar();
            CargarDatos();
        }

        private void frmEditarOportunidad_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing without saving drops the record that the constructor created in advance.
            if (_guardada)
                return;

            // The cleanup runs before `Cancelada` is raised, so subscribers see the new record
            // already discarded.
            CancelarOportunidadNueva();
            Cancelada?.Invoke(this, EventArgs.Empty);
        }

        private void tabDatos_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Tabs are loaded on demand, so switching tabs loads only the page that was chosen.
            CargarPestañaSeleccionada();
        }

        private void mnuConfiguracion_Click(object sender, EventArgs e)
        {
            gestorPestañas?.AbrirConfiguracionVisibilidad();
        }

        private void notas_Enter(object sender, EventArgs e)
        {
            // While the notes editor has focus, Enter must add a line break rather than press
            // Aceptar. Clearing `AcceptButton` here and restoring it in `notas_Leave` does that.
            this.AcceptButton = null;
        }

        private void notas_Leave(object sender, EventArgs e)
        {
            this.AcceptButton = btnAceptar;
        }

        private void pnlPestañaPerfil_PorcentajeCambiado(object sender, int NuevoPorcentaje)
        {
            // Keeps the probability field in the general panel in step with the percentage edited
            // on the profile tab.
            pnlDatos.EstablecerValor(VisualizacionFichaOportunidad.CamposFichaOportunidad.probabilidad, NuevoPorcentaje);
        }

        private void RecargarPestañas(object sender, EventArgs args)
        {
            // Visibility is applied again for the current record, and the selected page is
            // reloaded because it may have been hidden or changed. `icodopor` is null when there
            // is no `Oportunidad`.
            gestorPestañas.AplicarVisualizacion(false, false, Oportunidad?.icodopor);
            CargarPestañaSeleccionada();
        }

        private void ContactoCambiado(object sender, contacto contacto)
        {
            CargarContactos();
        }

        #endregion

        #region Botones

        /// <summary>
        /// The handler is async void because it awaits `GuardarOportunidad`. A failed validation or
        /// save returns early, which leaves the form open and `_guardada` false.
        /// </summary>
        private async void btnAceptar_Click(object sender, EventArgs e)
        {
            if (_esOportunidadEnBloque)
            {
                // In bulk mode one record is created per client in `ListaIcodcli`, and the
                // single-record validation does not run.
                if (!GuardarOportunidadEnBloque(ListaIcodcli.Cast<object>().ToList(), tipoOporMultiple.enBloque))
                    return;
            }
            else
            {
                if (!validarOportunidad(RecogerDatos(Oportunidad)))
                    return;

                if (!await GuardarOportunidad())
                    return;
            }

            // This must be set before `Close` so that `FormClosing` does not treat the saved
            // record as abandoned and cancel it.
            _guardada = true;
            OportunidadGuardada?.Invoke(this, EventArgs.Empty);
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // No save happens here. `Close` fires `FormClosing`, and with `_guardada` still false
            // the new record is discarded there.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnTrabajos_Click(object sender, EventArgs e)
        {
            // The jump only happens when the actuations tab is currently shown; otherwise the
            // click does nothing.
            if (tabDatos.TabPages.Contains(tabActuacion))
                tabDatos.SelectedTabPage = tabActuacion;
        }

        private void btnAltaPeriodica_Click(object sender, EventArgs e)
        {
            // The record's own date is handed to the period selector as its starting date.
            formSeleccionarPeriodicidad frmSel = new formSeleccionarPeriodicidad(_instancia, _numEmpresa, _operador, false, false, Oportunidad.dfecha, false);

            if (frmSel.ShowDialog() != DialogResult.OK)
                return;

            // The record being edited keeps its own date; the series adds one record per other date.
            List<object> fechas = frmSel.Fechas.Where(f => f.Date != Oportunidad.dfecha.Date).Cast<object>().ToList();

            // The current record is validated before the series is created, so an invalid form
            // never creates the extra dated records.
            if (!validarOportunidad(RecogerDatos(Oportunidad)))
                return;

            // Once the series is stored, the normal Aceptar path saves the current record and
            // closes the form.
            if (GuardarOportunidadEnBloque(fechas, tipoOporMultiple.Periodica))
                btnAceptar_Click(sender, e);
        }

        private void btnCopiarDe_Click(object sender, EventArgs e)
        {
            DataTable oportunidades = Servicio.obtenerOportunidadesCliente(_instancia, _numEmpresa, Oportunidad.icodcli, tipoOportunidad, false);
            // The record being edited is excluded, so it cannot be picked as its own source.
            DataRow[] otras = oportunidades.AsEnumerable().Where(r => Convert.ToInt32(r["icodopor"]) != icodopor).ToArray();

            if (otras.Length == 0)
            {
                MessageBoxHelper.ShowInfo("No hay otros registros de este cliente de los que copiar");
                return;
            }

            frmSelOporServicio frmSel = new frmSelOporServicio(_instancia, _numEmpresa, _configuracion, _operador, otras.CopyToDataTable(), false, false, false);
            if (frmSel.ShowDialog(this) != DialogResult.OK || frmSel.OporSeleccionada == null)
                return;

            oporcli origen = Servicio.buscarOportunidad(_instancia, _numEmpresa, frmSel.OporSeleccionada.Value, true);

            // The six note fields are copied position by position, `notas1` into `notas` up to
            // `notas6` into `notas5`.
            ManualBindings.asignarNota(notas, origen.notas1);
            ManualBindings.asignarNota(notas1, origen.notas2);
            ManualBindings.asignarNota(notas2, origen.notas3);
            ManualBindings.asignarNota(notas3, origen.notas4);
            ManualBindings.asignarNota(notas4, origen.notas5);
            ManualBindings.asignarNota(notas5, origen.notas6);

            // An empty account on the source leaves the current IVA or IRPF account unchanged
            // instead of clearing it.
            if (!string.IsNullOrEmpty(origen.ctaiva))
                ctaIVA.Cuenta = origen.ctaiva;
            if (!string.IsNullOrEmpty(origen.ctairpf))
                ctaIRPF.Cuenta = origen.ctairpf;

            // Each source concept is re-keyed to this record and client and created straight away
            // through the service, before the form itself is saved.
            foreach (oporcuentas concepto in Servicio.buscarConceptosOportunidad(_instancia, _numEmpresa, origen.icodopor))
            {
                concepto.icodopor = icodopor;
                concepto.icodcli = Oportunidad.icodcli;
                Servicio.crearConceptoOportunidad(_instancia, _numEmpresa, concepto);
            }

            // The grid is reloaded with forced reinitialisation so it shows the concepts just
            // created, and the stored totals are then recalculated from them.
            CargarConceptosOportunidad(true);
            ActualizarImporteConConceptos(recalcularEconomico: true);
        }

        private void btnGuardarComo_Click(object sender, EventArgs e)
        {
            oporcli oportunidad = RecogerDatos(Oportunidad);

            // A predefined-opportunity template is built from the values currently on screen, not
            // from stored data. `nombre` takes the opportunity title and `fechaalta` is today.
            productos predefinida = new productos()
            {
                nombre = oportunidad.oportunidad,
                tipo = oportunidad.tipo,
                etapa = oportunidad.etapa,
                estado = oportunidad.estado,
                fuente = oportunidad.fuente,
                categoria = oportunidad.categoria,
                subcategoria = oportunidad.subcategoria,
                dcto = oportunidad.dcto,
                notas = oportunidad.notas1,
                notas2 = oportunidad.notas2,
                notas3 = oportunidad.notas3,
                notas4 = oportunidad.notas4,
                notas5 = oportunidad.notas5,
                notas6 = oportunidad.notas6,
                tipooportunidad = (int)tipoOportunidad,
                fechaalta = DateTime.Today
            };

            using (frmAltaOportunidadPredefinida frm = new frmAltaOportunidadPredefinida(contexto, predefinida, tipoOportunidad))
                frm.ShowDialog(this);
        }

        private void btnFijarCita_Click(object sender, EventArgs e)
        {
            // With no online appointment attached, the button does nothing.
            if (CitaOnline == null)
                return;

            using (Comun.Historial.CitaOnline.frmListaCitaOnline frm = new Comun.Historial.CitaOnline.frmListaCitaOnline(CitaOnline))
                frm.ShowDialog(this);
        }

        #endregion

        #region Opciones

        private bool VisibilidadHistorial()
        {
            // Both conditions must hold; once `cliente` is null, for example after
            // `TraspasarPotencial`, the history option is hidden.
            return _operador.bMostrarHistorialCli && cliente != null;
        }

        private bool VisibilidadEconomico()
        {
            return _operador.VerIndicadoresEconomicos && cliente != null;
        }

        private void IrAFicha_Click(object sender, EventArgs e)
        {
            AbrirFichasNet.abrirFichaCliente(contexto, Oportunidad.icodcli, null, null);
        }

        private void IrAHistorial_Click(object sender, EventArgs e)
        {
            // The client-wide actuations tab is preferred, and the record's own actuations tab is
            // the fallback when the client tab is not present.
            tabDatos.SelectedTabPage = tabDatos.TabPages.Contains(tabActuacionCliente) ? tabActuacionCliente : tabActuacion;
        }

        private void IrADocManager_Click(object sender, EventArgs e)
        {
            AbrirFichasNet.AbrirControlDocumentos(contexto, Oportunidad.icodcli, -1, -1);
        }

        private void IrAEconomico_Click(object sender, EventArgs e)
        {
            Comun.Facturas.frmEconomico fe = Comun.Facturas.frmEconomico.CrearFormEconomico(contexto, Oportunidad.icodcli, false);
            GestionVentanas.AbrirVentanaUnica(fe);
        }

        private void ImprimirConPlantillaWord_Click(object sender, EventArgs e)
        {
            ImprimirConPlantilla(false);
        }

        private void ImprimirConPlantillaPDF_Click(object sender, EventArgs e)
        {
            ImprimirConPlantilla(true);
        }

        /// <summary>
        /// Imprime la oportunidad con su plantilla predefinida o, si no hay, con la que se elija.
        /// </summary>
        private void ImprimirConPlantilla(bool pdf)
        {
            Modelo.Plantillas.tipoPlantillaPredef tipoPlantillaPredef = Modelo.Plantillas.tipoPlantillaPredef.Oportunidades;
            // A predefined template for opportunities, when configured, is used directly and no
            // selector is shown.
            var plantillaPredef = Comun.PlantillasWord.Auxiliar.AuxPlantillaPredef.imprimirConPlantillaPredefinida(_instancia, _numEmpresa, tipoPlantillaPredef);

            int idPlantilla;
            string fichero;
            if (plantillaPredef != null)
            {
                idPlantilla = plantillaPredef.id;
                fichero = plantillaPredef.plantilla;
            }
            else
            {
                // The selector is limited to templates of the client type, with the opportunities
                // predefinition passed along. Cancelling the dialog aborts printing.
                var frmPlantillas = new PantillasWord.frmSelecPlantilla(_instancia, _numEmpresa, new[] { Modelo.Plantillas.tipoPlantilla.Cliente.ToString() }, predef: tipoPlantillaPredef);
                if (frmPlantillas.ShowDialog() != DialogResult.OK)
                    return;
                idPlantilla = frmPlantillas.SelectedId();
                fichero = frmPlantillas.SelectedFile();
            }

            // An id of -1 means no template was obtained, so nothing is printed.
            if (idPlantilla == -1)
                return;

            // `pdf` chooses between Word and PDF output. The record is identified by client,
            // `icodopor`, date and line.
            Comun.PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(contexto, fichero, idPlantilla, Modelo.Plantillas.tipoPlantilla.Oportunidades, Oportunidad.icodcli,
                icodopor, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades, null, Oportunidad.dfecha, Oportunidad.linea, "", pdf, null, false,
                Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir);
        }

        private void MetodoNoImplementado_Click(object sender, EventArgs e)
        {
            MessageBoxHelper.ShowInfo("Funcionalidad no implementada.");
        }

        private void EnviarCorreo()
        {
            AuxCorreos.EnviarCorreo(_numEmpresa, icodcli: Oportunidad.icodcli, icodopor: icodopor);
        }

        private void EnviarCorreoConPlantilla(string subnodoPlantillas)
        {
            // Only the exact subnode "Valoraciones" selects the valuations template set; any other
            // value is treated as module-specific.
            AuxiliarCorreo.TipoSeleccionPlantilla tipoSeleccion = subnodoPlantillas == "Valoraciones"
                ? AuxiliarCorreo.TipoSeleccionPlantilla.Valoraciones
                : AuxiliarCorreo.TipoSeleccionPlantilla.ModuloEspecifico;

            int idPlantilla = AuxCorreos.SeleccionarPlantillaCorreo(tipoSeleccion, subnodoPlantillas, ModulosControl.Oportunidades);
            // A zero or negative id means no template was chosen, so no mail is prepared.
            if (idPlantilla <= 0)
                return;

            Dictionary<AuxiliarCorreo.EntidadPlantilla, Key> claves = new Dictionary<AuxiliarCorreo.EntidadPlantilla, Key>();
            // Keys for both the opportunity and its client are passed, so the template can resolve
            // fields from either entity.
            claves.Add(AuxiliarCorreo.EntidadPlantilla.Oportunidades, new Key<oporcli>(icodopor).ConvertToKey());
            claves.Add(AuxiliarCorreo.EntidadPlantilla.FichaCliente, new Key<clientes>(Oportunidad.icodcli).ConvertToKey());

            AuxCorreos.EnviarCorreoConPlantilla(_numEmpresa, claves, Oportunidad.icodcli, idPlantilla, subnodoPlantillas);
        }

        private void EnviarWhatsApp()
        {
            Comun.WhatsApp.WhatsApp.EnviarWhatsApp(_instancia, _numEmpresa, Oportunidad.icodcli, icodOpor: icodopor);
        }

        private void TraspasarPotencial()
        {
            if (MessageBoxHelper.ShowQuestion("¿Quieres traspasar el potencial a cliente?") != DialogResult.Yes)
                return;

            // The client is converted to the `Cliente` type in the current `ejercicio`.
            Modelo.Factorias.Servicios.ServicioClientes.traspasarCliTipoAaTipoB(_instancia, _numEmpresa, cliente, ejercicio, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
            // Clearing `cliente` makes `VisibilidadHistorial` and `VisibilidadEconomico` return
            // false, and the options button is rebuilt straight after.
            cliente = null;
            CargarBotonOpciones();
        }

        private void AltaActuacionRapida()
        {
            // The actuations panel is first bound to this record without an update callback, so
            // the quick actuation is created against it.
            pnlListaActuaciones.CargarDatosOportunidad(contexto, icodopor, null, null, true, Oportunidad);
            pnlListaActuaciones.AltaActuacionRapida();
        }

        #endregion

        #region Carga de datos

        private void CargarActuaciones()
        {
            // The callback replaces `Oportunidad` and the general panel's copy together whenever
            // the actuations panel returns an updated record. This keeps the form and `pnlDatos`
            // on the same instance.
            pnlListaActuaciones.CargarDatosOportunidad(contexto, icodopor, o => { Oportunidad = o; pnlDatos.Oportunidad = o; }, null, true, Oportunidad);
        }

        private void CargarConceptosOportunidad(bool forzarReinicializacion)
        {
            // Nothing is loaded in bulk mode, with no record, or when the concepts tab is hidden.
            if (_esOportunidadEnBloque || Oportunidad == null || ocultarTabConceptos)
                return;

            // A predefined opportunity id is passed only when it is positive; otherwise the panel
            // receives null.
            panelConceptos1.icodoporpredef = icodoporpredef > 0 ? icodoporpredef : (int?)null;
            panelConceptos1.Inicializar(contexto, Oportunidad, esModuloVentas, true, false, forzarReinicializacion, Name);
        }

        private void CargarContactos()
        {
            // A record with client 0 has no contacts to show.
            if (_esOportunidadEnBloque || Oportunidad == null || Oportunidad.icodcli == 0)
                return;

            // Contacts are loaded only when their tab is present and currently selected; otherwise
            // the call does nothing.
            if (tabDatos.TabPages.Contains(tabContactos) && PestañaSeleccionada == pestañas.Contactos)
                pnlPestañaContactos.CargarDatos(contexto, false, Oportunidad.icodcli);
        }

        /// <summary>
        /// Totals of the concepts grid carried to the general panel: units, expected amount, discount
        /// and closing amount.
        /// </summary>
        private void ActualizarImporteConConceptos(bool recalcularEconomico)
        {
            DataTable conceptos = panelConceptos1.DatosGrid;
            // An empty or missing grid leaves the summary and the stored totals untouched.
            if (conceptos == null || conceptos.Rows.Count == 0)
                return;

            decimal unidades = 0m, prevision = 0m, importe = 0m;
            foreach (DataRow fila in conceptos.Rows)
            {
                // Deleted rows are skipped, because reading field values from a deleted `DataRow`
                // throws.
                if (fila.RowState == DataRowState.Deleted)
                    continue;

                decimal uds = conceptos.Columns.Contains("unidades") && fila["unidades"] != DBNull.Value ? Convert.ToDecimal(fila["unidades"]) : 0m;
                decimal precio = conceptos.Columns.Contains("precio") && fila["precio"] != DBNull.Value ? Convert.ToDecimal(fila["precio"]) : 0m;
                // When there is no `importe` column or value, the line total falls back to units
                // times price.
                decimal total = conceptos.Columns.Contains("importe") && fila["importe"] != DBNull.Value ? Convert.ToDecimal(fila["importe"]) : uds * precio;

                unidades += uds;
                prevision += uds * precio;
                importe += total;
            }

            // The discount is the percentage by which the closing amount is below the expected
            // amount. For example, 2 units at 50 with an importe of 90 give a prevision of 100 and
            // a dcto of (100 − 90) × 100 / 100 = 10.00. A zero prevision gives 0, which avoids
            // dividing by zero.
            decimal dcto = prevision != 0 ? Math.Round((prevision - importe) * 100 / prevision, 2) : 0m;

            RecalcularResumen(dcto, Convert.ToDouble(importe), unidades, Convert.ToDouble(prevision));
            GuardarValoresEconomico(prevision, dcto, unidades, importe);

            // The stored totals are refreshed only when asked, outside bulk mode, and for a record
            // that already has an id.
            if (recalcularEconomico && !_esOportunidadEnBloque && icodopor > 0)
                Servicio.actualizarTotalesDesdeConceptos(_instancia, _numEmpresa, icodopor);
        }

        private void colocarValorTotal()
        {
            double importeCierre = Convert.ToDouble(pnlDatos.importecierre);
            // The displayed total includes IVA. For example, an importecierre of 100 with 21% IVA
            // shows 121. With no IVA account the percentage is 0, so the total equals the closing
            // amount.
            txtResumenTotal.Text = ManualBindings.FormatearPrecio(importeCierre + (importeCierre * Convert.ToDouble(obtenerPorcentajeIVA() / 100))) ?? "";
        }

        /// <summary>
        /// Under WelleToCRM an opportunity with concepts is marked billable.
        /// </summary>
        private void comprobarFacturable(oporcli oportunidad)
        {
            // `facturado` becomes 0 when the record has concepts and 1 when it has none.
            oportunidad.facturado = (short)(TieneConceptos ? 0 : 1);
        }

        private static string formatearUnidades(decimal unidades)
        {
            // Whole numbers show without decimals and other values with up to two. For example, 3
            // shows "3" and 2.5 shows "2.5".
            return unidades == Math.Truncate(unidades) ? unidades.ToString("0") : unidades.ToString("0.##");
        }

        private decimal obtenerPorcentajeIVA()
        {
            if (string.IsNullOrEmpty(ctaIVA.Cuenta))
                return 0m;

            // The lookup returns an array, and its first element is taken as the IVA percentage.
            return Modelo.Facturacion.Auxiliar.obtenerPorcientoIva(_instancia, _numEmpresa, ctaIVA.Cuenta)[0];
        }

        private decimal obtenerPorcentajeIRPF()
        {
            if (string.IsNullOrEmpty(ctaIRPF.Cuenta))
                return 0m;

            return Modelo.Facturacion.Auxiliar.obtenerPorcientoIrpf(_instancia, _numEmpresa, ctaIRPF.Cuenta);
        }

        /// <summary>
        /// The header keeps the height the general and client panels need; the tabs take the rest.
        /// </summary>
        private void recolocarSplitter()
        {
            // The client panel's height counts only while that panel is visible.
            int alturaCabecera = pnlContenealsaTrasGenerales.Height + (pnlDatosCliente.Visible ? pnlDatosCliente.Height : 0);
            int maximo = mnSplitContainer.Height - mnSplitContainer.Panel2MinSize - mnSplitContainer.SplitterWidth;

            // The header height is clamped between `Panel1MinSize` and the largest distance that
            // still leaves `Panel2MinSize`. For example, a height of 600, a `Panel2MinSize` of 200
            // and a splitter width of 5 give a maximum of 395, so a header of 450 becomes 395.
            // When the container is too small to honour both minimums, the splitter is left alone.
            if (maximo > mnSplitContainer.Panel1MinSize)
                mnSplitContainer.SplitterDistance = Math.Max(mnSplitContainer.Panel1MinSize, Math.Min(alturaCabecera, maximo));
        }

        private void ponerPestañaOtrosDatosWelleTo()
        {
            customMNpanel = new pnlWelleTo(_instancia, _numEmpresa, _configuracion, false);
            customMNpanel.Dock = DockStyle.Fill;
            // Whatever the first extra-data tab held is replaced by the new panel, which fills it,
            // and the second extra-data tab is hidden.
            tabOtrosDatos.Controls.Clear();
            tabOtrosDatos.Controls.Add(customMNpanel);
            ocultarPestaña(tabOtrosDatos2);
        }

        /// <summary>
        /// The bulk and periodic creation paths do not carry purchases.
        /// </summary>
        private void noImplementadoCompras()
        {
            // Calling this with a purchases type throws, so callers stop before any bulk or
            // periodic record is created.
            if (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Compras)
                throw new NotImplementedException("Funcionalidad no implementada para compras.");
        }

        #endregion
    }
}
