/*
 * Moves one dental chart history entry, held in odont, between the form's controls and the stored
 * record. CargarCampos fills the controls from odont, and inicializarCampos sets defaults for a
 * new entry. GuardarCampos copies the controls back into odont, and aceptar validates, then
 * creates or updates the entry, once per tooth in block mode. After each save, aceptar also stores
 * payments, concepts, the history sync and reminders, and it saves attachments and custom tabs at
 * the end. The shared state includes piezasSeleccionadas, conceptos with conceptosPrevios, pagos
 * and the flags crear and altabloque, so GuardarCampos must run before any save call reads odont.
 */
using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.Linq;
using Controles.IxraLix;
using System.Windows.Forms;
using Modelo;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Entidades;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Servicios;
using Modelo.Servicios.ServicioOdontogramas;
using System.Drawing;
using Comun.Odontograma.Auxiliar;
using Modelo.Odontogramas;

namespace Comun.Odontograma
{
    public partial class frmEditarHistorial : LorreVik
    {
        // Pasa los campos al objeto y devuelve true
        public bool GuardarCampos()
        {
            // For an existing entry, the record is first reloaded from the service, so stored
            // fields this form never sets keep their values; a new entry (id 0 or less) keeps the
            // in-memory object.
            if (odont.id > 0)
                odont = Modelo.Factorias.Servicios.ServicioOdontogramas.buscarHistorialOdontograma(instancia, numEmpresa, odont.id);

            odont.referencia = mnReferencia.Text;
            odont.fechaAlta = (DateTime)mnFechaTratamiento.Valor;
            odont.descripcion = mnDescripcion.Text;
            odont.concepto = (string)mnConcepto.Valor;
            odont.idArticulo = idArticulo;

            // -1 means no predefined act was picked, and in that case the stored link is left as
            // it was.
            if (idpredodont != -1)
                odont.idpredodont = idpredodont;

            // With no article, the unit type falls back to "Ud"; with an article it takes the
            // form's tipounidad.
            if (odont.idArticulo.HasValue)
                odont.tipounidad = tipounidad;
            else
                odont.tipounidad = "Ud";

            odont.cara = ZonaSeleccionada;
            odont.descuento = Convert.ToDecimal(mnDescuento.Valor);
            odont.unidades = unidades;
            
            odont.precioUnidad = default(decimal);
            // An empty price or amount control is stored as null rather than 0, while precioUnidad
            // is always reset to zero.
            odont.importeBase = mnPrecio.Valor == null ? (decimal?)null : Convert.ToDecimal(mnPrecio.Valor);
            odont.importe = mnImporte.Valor == null ? (decimal?)null : Convert.ToDecimal(mnImporte.Valor);
            
            // Units below 1 are stored as 1, so 0 becomes 1 and 3 stays 3; this is the value that
            // remains, replacing the one assigned from the field unidades above.
            odont.unidades = ((int)mnUnidades.Valor) > 0 ? (int)mnUnidades.Valor : 1;
            // The agenda flag is stored as a short, 1 or 0.
            odont.agenda = (short)(chkAgenda.Checked ? 1 : 0);
            odont.realizado = chkRealizada.Checked;
            odont.fechaRealizado = (DateTime?)mnFechaRealizacion.Valor;

            // The hour controls hold seconds since midnight, as inicializarCampos and CargarCampos
            // fill them, and are turned into DateTime values here.
            odont.horaInicio = Modelo.Conversores.Fechas.ObtenerHoraEnDateTime(((int?)mnHoraInicio.Valor));
            odont.horaFinal = Modelo.Conversores.Fechas.ObtenerHoraEnDateTime(((int)mnHoraFinal.Valor));
            odont.tiempo = ((int)mnTiempo.Valor);
            odont.tiempoPrevisto = ((int)mnTiempoPrevisto.Valor);
            odont.codusu = mnCarruselUsuarios.Codigo;
           
            // Ninguna is stored as null and any other action as its integer text. On reload an
            // empty code becomes Accion.Ninguna.
            odont.codGrafico = AccionSeleccionada != Accion.Ninguna ? ((int)AccionSeleccionada).ToString() : null;

            // An empty colorSeleccionado leaves the color already on odont untouched, so a
            // reloaded record keeps its earlier color.
            if (colorSeleccionado != "")
                odont.color = colorSeleccionado;
            odont.notas = txtNotas.TextoRtf;

            // Every cost box below follows the same rule: blank or whitespace-only text stores
            // null, otherwise the box's decimal value is stored.
            if (txtCosteMateriales.Text.Trim() != "")
                odont.fcostemateriales = txtCosteMateriales.DecimalValue;
            else
                odont.fcostemateriales = null;

            if (txtCosteAmortizacion.Text.Trim() != "")
                odont.fcosteamortizacion = txtCosteAmortizacion.DecimalValue;
            else
                odont.fcosteamortizacion = null;

            if (txtCosteTerceros.Text.Trim() != "")
                odont.fcosteterceros = txtCosteTerceros.DecimalValue;
            else
                odont.fcosteterceros = null;

            if (txtCosteOtros.Text.Trim() != "")
                odont.fcosteotros = txtCosteOtros.DecimalValue;
            else
                odont.fcosteotros = null;


            if (txtCosteLibre6.Text.Trim() != "")
                odont.fcampolibre6 = txtCosteLibre6.DecimalValue;
            else
                odont.fcampolibre6 = null;

            if (txtCosteLibre7.Text.Trim() != "")
                odont.fcampolibre7 = txtCosteLibre7.DecimalValue;
            else
                odont.fcampolibre7 = null;

            if (txtCosteLibre8.Text.Trim() != "")
                odont.fcampolibre8 = txtCosteLibre8.DecimalValue;
            else
                odont.fcampolibre8 = null;

            if (txtCosteLibre9.Text.Trim() != "")
                odont.fcampolibre9 = txtCosteLibre9.DecimalValue;
            else
                odont.fcampolibre9 = null;

            if (txtCosteLibre10.Text.Trim() != "")
                odont.fcampolibre10 = txtCosteLibre10.DecimalValue;
            else
                odont.fcampolibre10 = null;

            if (txtCosteTotalCoste.Text.Trim() != "")
                odont.fcostetotalcoste = txtCosteTotalCoste.DecimalValue;
            else
                odont.fcostetotalcoste = null;

            if (txtCosteTotalBeneficio.Text.Trim() != "")
                odont.fcostetotalbeneficio = txtCosteTotalBeneficio.DecimalValue;
            else
                odont.fcostetotalbeneficio = null;

            if (txtCostePorBeneficio.Text.Trim() != "")
                odont.fcosteporbeneficio = txtCostePorBeneficio.DecimalValue;
            else
                odont.fcosteporbeneficio = null;

            // The act cost follows the same blank-to-null rule; CargarCampos only fills this box
            // when aplicarcoste is ACTO_PREDEFINIDO.
            if (txtCosteActo.Text.Trim() != "")
                odont.preciocoste = txtCosteActo.DecimalValue;
            else
                odont.preciocoste = null;

            odont.aplicarcoste = cbxAplicarCoste.Text;

            // When the single-tooth combo is visible and holds text, that one piece replaces the
            // whole selection, so a typed tooth wins over an earlier list.
            if (cbxDiente.Visible && !string.IsNullOrWhiteSpace(cbxDiente.Text))
            {
                piezasSeleccionadas.Clear();
                piezasSeleccionadas.Add(cbxDiente.Text);
            }

            int piezaSeleccionada = 0;
            if (cbxDiente.Visible && int.TryParse(cbxDiente.Text,out piezaSeleccionada) && Modelo.Odontogramas.Auxiliar.Globales.ValidarPieza(piezaSeleccionada, adulto))
                odont.diente = int.Parse(cbxDiente.Text.ToString());
            else
                odont.diente = 0;

            // The final tooth is the first selected piece unless it is a quadrant code, in which
            // case it is 0; this replaces the value set just above. For example, selection
            // ["16","17"] gives diente 16.
            if (piezasSeleccionadas.Count > 0 && !Modelo.Factorias.Servicios.ServicioOdontogramas.EsPiezaCuadrante(piezasSeleccionadas[0]))
                odont.diente = int.Parse(piezasSeleccionadas[0]);
            else
                odont.diente = 0;

            // info keeps the whole selection; CargarCampos later splits it on '|' unless it is a
            // quadrant code.
            odont.info = Modelo.Odontogramas.Auxiliar.Globales.SerializarPiezas(piezasSeleccionadas);
            odont.tipoOdontograma = mnTipoOdontograma.Text;
            // Always returns true, so the check on it in aceptar never stops the save.
            return true;
        }

        /// <summary>
        /// Runs the steps in a fixed order: recalculate the amount, check the charge state, pieces,
        /// fields, amounts and agenda, then save one record per tooth. After that it closes the
        /// dialog with OK or ends the program, and the first failing check returns with nothing
        /// saved.
        /// </summary>
        private void aceptar()
        {
            calcularImporte();

            if (odont != null && odont.icodcli.HasValue)
            {
                // A zero result together with a positive amount and Cobrar unchecked is treated as
                // already charged, so the user must remove the charge before saving.
                decimal importe = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.ComprobarTratamiento(instancia, numEmpresa, odont.icodcli.Value, odont);

                if (importe == 0 && odont.importe.HasValue && odont.importe > 0 && !chkCobrar.Checked)
                {
                    MessageBox.Show("El tratamiento ya ha sido cobrado. Elimine el cobro para poder gestionar la marca de 'Cobrar'", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            if (!comprobarPiezaDental())
                return;

            if (!GuardarCampos())
                return;

            if (!comprobarImportes(0))
                return;

            // The clash check runs only when the configuration asks for availability and only
            // outside block mode; a clash just asks the user, who may still continue.
            if (configuracion.verDisponibilidad != 0 && !altabloque && !comprobarAgenda())
                if (!MessageBoxHelper.Confirm("Existe una actuación en la fecha y hora seleccionadas. ¿Deseas continuar?"))
                   return;

            List<int> listaDientes = new List<int>();

            // In block mode on a non-quadrant chart, each selected piece becomes its own record,
            // and info is cleared so each record carries only its own tooth; for example,
            // ["11","12","13"] gives three passes. Otherwise there is a single pass with
            // odont.diente.
            if (altabloque && !this.EsCuadranteOdontograma)
            {
                foreach (string pieza in piezasSeleccionadas)
                    listaDientes.Add(int.Parse(pieza));
                odont.info = "";
            }
            else
                listaDientes.Add(odont.diente);

            foreach (int diente in listaDientes)
            {
                // Outside quadrant charts, a single piece sets the tooth and clears info, while
                // several pieces in normal mode store tooth 0 and keep the list in info.
                if (this.EsCuadranteOdontograma == false)
                {
                    if (piezasSeleccionadas.Count == 1)
                    {
                        odont.diente = diente;
                        odont.info = "";
                    }
                    else if (!altabloque)
                        odont.diente = 0;
                }

                string sError = "";
                if (crear)
                {
                    if (altabloque) odont.diente = diente;
                    // The same odont object is reused on every pass; each create call gives it a
                    // new id, and the payments and concepts below link to that id.
                    int idresultado = Modelo.Factorias.Servicios.ServicioOdontogramas.crearHistorialOdontograma(instancia, numEmpresa, odont, out sError);
                    odont.id = idresultado;

                    // Guardar los pagos asociados a historial
                    foreach (segodontentrada pago in pagos)
                    {
                        odontentrada en = new odontentrada();
                        pago.idsegodont = odont.id;
                        en.fecha = pago.fecha;
                        en.importe = pago.importe;
                        en.codusu = pago.codusu;
                        en.idOdontograma = IdOdontograma;
                        // A payment's entry row is created only on the first pass, because
                        // identrada stays set afterwards, but the link to the record is written on
                        // every created record.
                        if (pago.identrada == 0)
                            pago.identrada = Modelo.Factorias.Servicios.ServicioOdontogramas.crearEntrada(instancia, numEmpresa, en);
                        Modelo.Factorias.Servicios.ServicioOdontogramas.crearActuEntrada(instancia, numEmpresa, pago, odont);
                    }
                }
                else
                {                    
                    Modelo.Factorias.Servicios.ServicioOdontogramas.actualizarHistorialOdontograma(instancia, numEmpresa, odont, out sError);
                }

                // Runs on every pass; after the first pass the concepts already have ids, so later
                // passes update them instead of creating new ones.
                guardarConceptos();

                if (!EsPresupuesto)
                {
                    var sh = new Modelo.Odontogramas.Auxiliar.Historial(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, Codusu, IdOdontograma, IdPaciente, tipoHistorial);
                    // Budgets skip this sync. The date loaded by CargarCampos is passed along with
                    // the Cobrar flag as 1 or 0.
                    sh.sincronizarHistorial(odont, fechaAnterior, (short?)(chkCobrar.Checked ? 1 : 0));
                }

                salvarRecordatoriosAutomaticos();
            }

            // When the form was opened to create or modify a treatment for another program, the
            // treatment keys are sent and the whole application is ended; otherwise the dialog
            // closes with OK.
            if (baltatratamiento || bmodiftratamiento)
            {
                Auxiliar.EnviarDatosTratamiento.enviarMensajePrograma(odont.icodcli, odont.linea, odont.dfechaact);
                Application.Exit();
            }
            else
                this.DialogResult = DialogResult.OK;

            // Attachments are only saved for newly created entries.
            if (crear)
                guardarAdjuntos();

            // Salvaguarda todas las pestañas pendientes
            if (gestorPestañas != null)
            {
                // The tab manager is given IdSegodont before it saves, so the custom tabs are
                // stored under this entry.
                gestorPestañas.persoPesManager.codigoId = IdSegodont;
                gestorPestañas.persoPesManager.GuardarPestañasPersonalizadas();
            }
        }

        /// <summary>
        /// Works only when client code, line and activity date are all set. It looks up the linked
        /// clinical activity, rewrites it and hands it to the reminder control to store its data.
        /// Any exception is only logged by its message and is never shown to the user.
        /// </summary>
        void salvarRecordatoriosAutomaticos()
        {
            // Guardar recordatorios automáticos
            if (odont.icodcli != null &&
                odont.linea != null &&
                odont.dfechaact != null)
                try
                {
                    segcli actuacionMedica = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, odont.icodcli.Value, odont.dfechaact.Value, odont.linea.Value);
                    if (actuacionMedica != null)
                    {
                        Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actuacionMedica, null);
                        // Guardamos los datos en el objeto actuacionMedica
                        recordatoriosAutomaticos1.guardarDatos(actuacionMedica, true);
                    }
                }
                catch (Exception err)
                {
                    Modelo.Logs.LogManager.RecordError(err.Message);
                }
        }

        /// <summary>
        /// Builds a reminder with origin 2 and the activity keys taken from odont. icodcli, linea
        /// and dfechaact must all have values, or .Value throws InvalidOperationException.
        /// </summary>
        private segtrab crearRecordatorio(int codTrabajador, int tipo)
        {
            segtrab recordatorio = new segtrab();
            recordatorio.iorigen = 2;
            recordatorio.icodigo = odont.icodcli.Value;
            recordatorio.linea = odont.linea.Value;
            recordatorio.dfechaact = odont.dfechaact.Value;
            recordatorio.itipo = tipo;
            recordatorio.icodtrab = codTrabajador;
            return recordatorio;
        }

        /// <summary>
        /// Concepts that have an id are updated and removed from conceptosPrevios, and new ones are
        /// created and linked to odont.id. Whatever is left in conceptosPrevios is then deleted.
        /// For example, previous ids {4,7} with current concepts 4 and a new one give an update of
        /// 4, one new concept and a delete of 7. In budget mode each change is mirrored through the
        /// Cobros helpers, and a non-empty error shows a message and stops the remaining work.
        /// </summary>
        private void guardarConceptos()
        {
            string error = "";
            foreach (segodontconcepto concepto in conceptos)
            {
                if (concepto.idconcepto > 0)
                {
                    Modelo.Factorias.Servicios.ServicioOdontogramas.actualizarConcepto(instancia, numEmpresa, concepto);
                    if (EsPresupuesto)
                        error = Modelo.Odontogramas.Auxiliar.Cobros.actualizarLineprofDelConcepto(instancia, numEmpresa, this.Odontograma, odont, concepto);
                    conceptosPrevios.Remove(concepto.idconcepto);
                }
                else
                {
                    concepto.idsegodont = odont.id;
                    concepto.idconcepto = Modelo.Factorias.Servicios.ServicioOdontogramas.crearConcepto(instancia, numEmpresa, concepto);
                    if (EsPresupuesto)
                        error = Modelo.Odontogramas.Auxiliar.Cobros.crearLineprofDelConcepto(instancia, numEmpresa, this.Odontograma, odont, concepto);
                }

                if (error != "")
                {
                    MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }


            foreach (int idconcepto in conceptosPrevios)
            {
                if (EsPresupuesto)
                {
                    error = Modelo.Odontogramas.Auxiliar.Cobros.eliminarLineprofDelConcepto(instancia, numEmpresa, this.Odontograma, odont, idconcepto);
                    if (error != "")
                    {
                        MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                Modelo.Factorias.Servicios.ServicioOdontogramas.borrarConcepto(instancia, numEmpresa, idconcepto);
            }
        }

        /// <summary>
        /// Sets defaults for a new entry: today's date, and both start and end at the current time
        /// in seconds since midnight, so 09:30 gives 34200. Times, price and amounts start at zero
        /// and units come from the field unidades.
        /// </summary>
        private void inicializarCampos()
        {
            mnFechaTratamiento.Valor = DateTime.Today;
            mnHoraInicio.Valor = mnHoraFinal.Valor = (int)DateTime.Now.TimeOfDay.TotalSeconds;
            mnTiempo.Valor = 0;
            mnTiempoPrevisto.Valor = 0;
            mnPrecio.Valor = 0;
            mnImporte.Valor = 0;
            mnCosteMaterial.Valor = 0;
            mnUnidades.Valor = unidades;
            decimal dctoODonto = 0;

            clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, IdPaciente);
            // The discount comes from the patient, rounded to two decimals, so 7.129 becomes 7.13;
            // with no patient discount it stays 0.
            if (cli.DctoOdonto.HasValue)
                dctoODonto = Math.Round(cli.DctoOdonto.Value, 2);
            mnDescuento.Valor = dctoODonto;

            chkAgenda.Checked = bagenda;
            mnCarruselUsuarios.Codigo = Codusu;

            var cfg = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
            // The color swatch uses the configured diagnosis color, or else the done or pending
            // treatment color depending on Realizada.
            if (tipoHistorial == TipoHistorialOdont.Diagnostico)
                pictColor.BackColor = Color.FromArgb(cfg.ColorDiagnostico);
            else
            {
                if (chkRealizada.Checked)
                    pictColor.BackColor = Color.FromArgb(cfg.ColorTratamientoRealizado);
                else
                    pictColor.BackColor = Color.FromArgb(cfg.ColorTratamientoPendiente);
            }

            // The Cobrar default comes from the configuration.
            chkCobrar.Checked = configuracion.bcobrartrat;
        }

        /// <summary>
        /// Mirrors GuardarCampos in reverse: it fills the controls from odont, rebuilds the piece
        /// selection from info and diente, then loads the commission and the reminder data of the
        /// linked activity.
        /// </summary>
        public void CargarCampos()
        {
            mnFechaTratamiento.Valor = odont.fechaAlta;
            // fechaAnterior keeps the loaded date, and aceptar later passes it to the history
            // sync.
            fechaAnterior = odont.fechaAlta;
            if (odont.idpredodont != null)
                idpredodont = odont.idpredodont.Value;
            AccionSeleccionada = (Accion)(string.IsNullOrEmpty(odont.codGrafico)?(int)Accion.Ninguna:int.Parse(odont.codGrafico));
            ZonaSeleccionada = odont.cara;
            // The selection is cleared and redrawn before anything else, so no pieces from a
            // previous entry show while the fields load.
            piezasSeleccionadas.Clear();
            colocarTextoPiezas();

            // Desactivamos autocarga de predefinido con estos 2 campos
            DesactivarEventosAutocargaPredefinido();
            mnReferencia.Text = odont.referencia;
            mnDescripcion.Text = odont.descripcion;
            // Volvemos a activar autoCarga predefinido
            ActivarEventosAutocargaPredefinido();

            if (odont.diente > 0)
                cbxDiente.Text = odont.diente.ToString();
            if (odont.unidades != null)
                unidades = odont.unidades.Value;
            if (odont.importeBase != null)
            {
                mnPrecio.Valor = odont.importeBase.Value;
                txtCostePrecio.DecimalValue = odont.importeBase.Value;
            }
            mnConcepto.Valor = odont.concepto;
            // A charged entry (cobrado 1) locks every payment and concept button.
            if (odont.cobrado == 1)
            {
                btnAddPago.Enabled = false;
                btnDelPago.Enabled = false;
                btnModPago.Enabled = false;
                btnAddConcepto.Enabled = false;
                btnDelConcepto.Enabled = false;
                btnEditConcepto.Enabled = false;
            }
            chkAgenda.Checked = odont.agenda == 1;
            chkRealizada.Checked = odont.realizado;
            if (chkRealizada.Checked && odont.fechaRealizado.HasValue)
            {
                mnFechaRealizacion.Valor = odont.fechaRealizado.Value;
            }

            if (odont.horaInicio.HasValue)
            {
                // The saved start combines the entry's date with the stored hour and minute, with
                // seconds dropped; the end time is built the same way below.
                inicioSalvado = new DateTime(odont.fechaAlta.Year, odont.fechaAlta.Month, odont.fechaAlta.Day, odont.horaInicio.Value.Hour, odont.horaInicio.Value.Minute, 0);
                mnHoraInicio.Valor = (int)odont.horaInicio.Value.TimeOfDay.TotalSeconds;
            }

            if (odont.horaFinal.HasValue)
            {
                finalSalvado = new DateTime(odont.fechaAlta.Year, odont.fechaAlta.Month, odont.fechaAlta.Day, odont.horaFinal.Value.Hour, odont.horaFinal.Value.Minute, 0);
                mnHoraFinal.Valor = (int)odont.horaFinal.Value.TimeOfDay.TotalSeconds;
            }

            mnTiempo.Valor = odont.tiempo ?? 0;
            // With no planned time stored, the planned time falls back to the actual time.
            if (odont.tiempoPrevisto != null)
                mnTiempoPrevisto.Valor = odont.tiempoPrevisto.Value;
            else
                mnTiempoPrevisto.Valor = mnTiempo.Valor;

            mnCarruselUsuarios.Codigo = odont.codusu;
            // The color is stored as the integer ARGB text written by GuardarCampos; with no
            // stored color, the configured defaults are used as in inicializarCampos.
            if (!String.IsNullOrEmpty(odont.color))
            {
                colorSeleccionado = odont.color;
                pictColor.BackColor = Color.FromArgb(Int32.Parse(colorSeleccionado));
            }
            else
            {
                var cfg = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
                if (tipoHistorial == TipoHistorialOdont.Diagnostico)
                    pictColor.BackColor = Color.FromArgb(cfg.ColorDiagnostico);
                else
                {
                    if (chkRealizada.Checked)
                        pictColor.BackColor = Color.FromArgb(cfg.ColorTratamientoRealizado);
                    else
                        pictColor.BackColor = Color.FromArgb(cfg.ColorTratamientoPendiente);
                }
            }

            // Asignar texto de notas
            ManualBindings.asignarNota(txtNotas, odont.notas);
            cbxAplicarCoste.Text = odont.aplicarcoste;

            // The act cost box can be edited only when aplicarcoste equals ACTO_PREDEFINIDO;
            // otherwise it is read-only, skipped by Tab, and preciocoste is left as it was.
            if (cbxAplicarCoste.Text != ACTO_PREDEFINIDO)
            {
                txtCosteActo.ReadOnly = true;
                txtCosteActo.TabStop = false;
            }
            else
            {
                if (odont.preciocoste.HasValue)
                {
                    preciocoste = odont.preciocoste.Value;
                    txtCosteActo.DecimalValue = preciocoste;
                }
                else
                    preciocoste = 0;
            }
            if (odont.fcostemateriales.HasValue)
                txtCosteMateriales.DecimalValue = odont.fcostemateriales.Value;
            if (odont.fcosteamortizacion.HasValue)
                txtCosteAmortizacion.DecimalValue = odont.fcosteamortizacion.Value;
            if (odont.fcosteterceros.HasValue)
                txtCosteTerceros.DecimalValue = odont.fcosteterceros.Value;
            if (odont.fcosteotros.HasValue)
                txtCosteOtros.DecimalValue = odont.fcosteotros.Value;
            if (odont.fcampolibre6.HasValue)
                txtCosteLibre6.DecimalValue = odont.fcampolibre6.Value;
            if (odont.fcampolibre7.HasValue)
                txtCosteLibre7.DecimalValue = odont.fcampolibre7.Value;
            if (odont.fcampolibre8.HasValue)
                txtCosteLibre8.DecimalValue = odont.fcampolibre8.Value;
            if (odont.fcampolibre9.HasValue)
                txtCosteLibre9.DecimalValue = odont.fcampolibre9.Value;
            if (odont.fcampolibre10.HasValue)
                txtCosteLibre10.DecimalValue = odont.fcampolibre10.Value;
            // The totals are calculated only after every cost box has been filled.
            calcularCostesTotales();

            //Inicializamos la lista siempre voy a necesitarla en este dialogo
            piezasSeleccionadas.Clear();

            //Si viene una cadena serializada, la deserializamos a la lista
            //, sino, pues pasamos lo que haya
            if (!string.IsNullOrEmpty(odont.info))
            {
                // A quadrant code is shown as text in the combo and the zone picker is disabled.
                // Otherwise the pieces are split on '|', and when their count equals the units the
                // amount is multiplied per tooth and the units field is locked. For example,
                // "11|12|13" with 3 units gives three pieces and multiplicarImporte true.
                if (Modelo.Factorias.Servicios.ServicioOdontogramas.EsPiezaCuadrante(odont))
                {
                    cbxDiente.Text = odont.info;
                    cbxZona.Enabled = false;
                }
                else
                {
                    string[] arr = odont.info.Split('|');
                    unidadesDientes = arr.Length;
                    if (unidades == unidadesDientes) multiplicarImporte = true;
                    foreach (string id in arr)
                        piezasSeleccionadas.Add(id); 
                }

            }

            mnUnidades.Enabled = !multiplicarImporte;
            
            // Inicia la lista de piezas, si es necesario
            if (odont.diente > 0 && !piezasSeleccionadas.Contains(odont.diente.ToString()))
                piezasSeleccionadas.Insert(0,odont.diente.ToString());

            //Controlar el seleccionado del diente
            colocarTextoPiezas();

            mnDescuento.Valor = odont.descuento ?? 0;
            mnImporte.Valor = odont.importe ?? 0;
            // Missing discount and amount show as 0, and missing units show as 1.
            mnUnidades.Valor = odont.unidades ?? 1;

            CubrirDatosComisionTratamiento();

            mnTipoOdontograma.Text = odont.tipoOdontograma;
            
            // Comprobamos recordatorios automáticos
            if (odont.linea != null &&
                odont.dfechaact != null && 
                odont.icodcli != null)
                try
                {
                    segcli actuacionMedica = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, odont.icodcli.Value, odont.dfechaact.Value, odont.linea.Value);
                    // Cobrar is taken from the linked activity's facturable flag; reminder data is
                    // loaded only for entries in the agenda. Any failure here is only logged.
                    chkCobrar.Checked = ((IActuacion)actuacionMedica).facturable == 1;

                    if (odont.agenda == 1 && actuacionMedica != null)
                        // Cargamos los datos guardados en el actuacionMedica
                        recordatoriosAutomaticos1.cargarDatos(actuacionMedica);
                }
                catch (Exception err)
                {
                    Modelo.Logs.LogManager.RecordError(err.Message);
                }
        }

        /// <summary>
        /// The commission panel is shown only when the entry has a commission id and that
        /// commission is found. The percentage is filled only when the commissioner's amount type
        /// is Porcentaje, otherwise it is null.
        /// </summary>
        private void CubrirDatosComisionTratamiento()
        {
            if (!odont.idcomision.HasValue) return;
            comision comision = Modelo.Factorias.Servicios.ServicioComisiones.BuscarComision(instancia, numEmpresa, odont.idcomision.Value);
            if (comision != null)
            {
                comisionista comisionista = Modelo.Factorias.Servicios.ServicioComisiones.BuscarComisionista(instancia, numEmpresa, comision.idcomisionista);
                mnPorComision.Valor = comisionista?.TipoImporte == Modelo.Servicios.ServicioComisiones.ServicioComisiones.TipoImporte.Porcentaje ? comisionista.importe : (decimal?)null;
                mnTotalComision.Valor = comision.baseimponible;
                pnlComision.Visible = true;
            }
        }

        /// <summary>
        /// More than one piece shows a comma-joined text, so ["11","12"] becomes "11,12", and hides
        /// the combo. With zero or one piece the combo is shown and set to the piece, if there is
        /// one.
        /// </summary>
        private void colocarTextoPiezas()
        {
            txtPiezas.Text = "";

            if (piezasSeleccionadas.Count > 1)
            {
                txtPiezas.Visible = true;
                cbxDiente.Visible = false;

                foreach (string pieza in piezasSeleccionadas)
                    txtPiezas.Text += (txtPiezas.Text != "" ? "," : "") + pieza;
            }
            else
            {
                txtPiezas.Visible = false;
                cbxDiente.Visible = true;

                if (piezasSeleccionadas.Count > 0)
                    cbxDiente.Text = piezasSeleccionadas[0];
            }
        }

        private void CalculaFechaFinal()
        {
            // The end equals the start plus the time, in the same seconds units, so 34200 plus
            // 1800 gives 36000.
            mnHoraFinal.Valor = (int)mnHoraInicio.Valor + (int)mnTiempo.Valor;
        }

        private void CalculaTiempo()
        {
            // Only a positive difference is written, so an end at or before the start leaves the
            // time unchanged.
            int milis = (int)mnHoraFinal.Valor - (int)mnHoraInicio.Valor;
            if (milis > 0)
                mnTiempo.Valor = milis;
        }
    }
}
