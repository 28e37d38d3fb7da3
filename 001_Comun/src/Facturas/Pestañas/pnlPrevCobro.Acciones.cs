/*
 * Handles the actions on the payment-forecast grid of the billing module. Each action reads the
 * selected grid rows, either as a prevcobros through obtenerPrevSeleccionada or as a key
 * dictionary built by ObtenerLlaves, and hands the work to _gestionCobros, AuxCobros, the service
 * factories or a helper form. Most actions then reload the grid with CargarPrevisiones so it shows
 * the result. The key dictionary drives messaging, printing and navigation, and a related
 * expediente number and year take priority over a client code. Modificar and Cobrar share the
 * formaCobroCambiada and CobroCambiado flags, and Modificar may replace the panel's factura with a
 * freshly loaded invoice or proforma.
 */
using Comun.Auxiliar;
using Comun.Correo.Mensajes_Internos;
using Comun.DocManager;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.OpcionesRaton;
using Comun.PlantillasCorreo.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using Comun.WhatsApp;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Correo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Entidades.Plantillas;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Plantillas;
using Modelo.PlantillasWord.Auxiliar;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Pestañas
{
    /// <summary>
    /// Página de previsión de cobros del módulo de facturación
    /// </summary>
    public partial class pnlPrevCobro : MNUserControl
    {
        /// <summary>
        /// Modifica la previsión de cobro seleccionada
        /// </summary>
        private void Modificar()
        {
            // A null result means there is no forecast to edit, and the method leaves before any
            // dialog opens.
            prevcobros previsionSelec = obtenerPrevSeleccionada();

            if (previsionSelec == null) return;

            // The edit form raises this callback. It only ever sets formaCobroCambiada to true,
            // and this method never resets it.
            frmEditarPrevCobro.FormaCobroCambiadaHandler fc = (object sender, prevcobros cobro) =>
            {
                if (previsionSelec.formapago != cobro.formapago && !formaCobroCambiada)
                {
                    formaCobroCambiada = true;
                }
            };

            // Unlike the payment-method flag, CobroCambiado is overwritten on every callback, so
            // it holds the result of the last comparison of cobrado or total against
            // previsionSelec.
            frmEditarPrevCobro.CobroCambiadoHandler cc = (object sender, prevcobros cobro) =>
            {
                CobroCambiado = (previsionSelec.cobrado != cobro.cobrado || previsionSelec.total != cobro.total);
            };

            // The edit is blocked when the forecast is linked to a proforma (bproformarel is 1 and
            // the year, number, type and sub-user parts are all present) and the panel's own
            // document is also a proforma. Traspasar, Impagado and EnviarADiario repeat the same
            // five-part test.
            if (previsionSelec.bproformarel == 1 && previsionSelec.yearproformarel != null && previsionSelec.inumproformarel != null && previsionSelec.tipoproformarel != null && previsionSelec.codsubusuproformarel != null
                && factura is proforma)
            {
                MessageBox.Show(COBRO_TRASPASADO);
                return;
            }
            else if (this._gestionCobros.Modificar(previsionSelec, anhoEjercici, fc, cc, factura))
            {
                // After a successful edit, follow-up work happens only if one of the two callbacks
                // raised a flag during the dialog.
                if (formaCobroCambiada || CobroCambiado)
                {
                    // When the collected mark or the total changed and the forecast belongs to an
                    // invoice (factura not 0), the whole document is reloaded. When only the
                    // payment method changed, or the forecast has no invoice, the payment method
                    // of the current factura is refreshed instead.
                    if (CobroCambiado && previsionSelec.factura != 0)
                    {
                        Modelo.Servicios.ServicioFacturacion.ServicioFacturacion servicioFacturacion = Modelo.Factorias.Servicios.ServicioFacturacion;
                        // All three key parts must be present. If any is null, factura keeps its
                        // previous value and nothing is reloaded.
                        if (previsionSelec.inumfactura != null && previsionSelec.yearfact != null && previsionSelec.codsubusu != null)
                        {
                            // A non-null tipoprof marks a proforma, which is looked up by year,
                            // number, sub-user and type. Otherwise a regular invoice is looked up
                            // by year, number, sub-user and serie.
                            if (previsionSelec.tipoprof != null)
                                factura = servicioFacturacion.obtenerProforma(instancia, numEmpresa, previsionSelec.yearfact.Value,
                                    previsionSelec.inumfactura.Value, previsionSelec.codsubusu.Value, previsionSelec.tipoprof.Value);
                            else
                                factura = servicioFacturacion.obtenerFactura(instancia, numEmpresa,
                                    previsionSelec.yearfact.Value, previsionSelec.inumfactura.Value,
                                    previsionSelec.codsubusu.Value, previsionSelec.serie, true);
                        }
                    }
                    else if (factura != null)
                        Modelo.Factorias.Servicios.ServicioCobros.actualizarFormaCobro(instancia, numEmpresa, factura, true);
                }
            }

            // This runs whether or not _gestionCobros.Modificar succeeded. Only the
            // linked-proforma guard skips it.
            CargarPrevisiones(previsionSelec.id);
        }

        #region Cobrar

        /// <summary>
        /// With several rows selected, all of them are collected in one block call. With exactly
        /// one row, that forecast's collected mark is handled through _gestionCobros.Cobrar. With
        /// no selection, nothing happens.
        /// </summary>
        public void Cobrar()
        {
            if (gridDatos.SelectedRows.Count > 1)
            {
                List<DataRow> listaFilasCobrar = new List<DataRow>();

                foreach (DataGridViewRow fila in gridDatos.SelectedRows)
                {
                    // Each grid row is turned back into the DataRow it is bound to, because the
                    // block call works on table rows rather than on prevcobros entities.
                    DataRow drSelec = ((DataRowView)fila.DataBoundItem).Row;

                    listaFilasCobrar.Add(drSelec);
                }

                if (_gestionCobros.CobrarPrevisionesBloque(this.instancia, this.numEmpresa, this.operador, this.configuracion, listaFilasCobrar))
                {
                    // A successful block collection always marks the collection as changed and
                    // reloads the grid without a forecast id.
                    CobroCambiado = true;
                    CargarPrevisiones();
                }
            }
            else if (gridDatos.SelectedRows.Count == 1)
            {
                bool BAbierta;

                prevcobros previsionSelec = obtenerPrevSeleccionada();

                if (previsionSelec == null) return;

                int? impag = previsionSelec.impagado;
                int? cob = previsionSelec.cobrado;

                // A forecast that is both unpaid and collected cannot have its collected mark
                // removed. For example, impagado = 1 and cobrado = 1 shows the message and
                // returns. A null in either field fails the comparison and lets the call through.
                if ((impag == 1) && (cob == 1))
                {
                    MessageBoxHelper.ShowInfo("No se puede quitar la marca de cobrado porque tiene la marca de impagado");
                    return;
                }

                // The last argument is true only when the forecast's factura field equals 1. The
                // out value BAbierta, rather than the success result, decides whether
                // CobroCambiado is set.
                if (this._gestionCobros.Cobrar(previsionSelec, out BAbierta, tipoFactura, previsionSelec.factura == 1))
                {
                    CobroCambiado = BAbierta;
                    CargarPrevisiones(previsionSelec.id);
                }
            }
        }
        #endregion Cobrar

        #region Adjuntar

        private void Adjuntos()
        {
            prevcobros previsionSelec = obtenerPrevSeleccionada();

            if (previsionSelec == null) return;

            using (frmMostrarAdjuntos adjuntos = new frmMostrarAdjuntos(true))
            {
                // Attachments are loaded by expediente number and forecast id, together with the
                // related expediente number and year.
                adjuntos.CargarDatosCobros(this.contexto, previsionSelec.inumexp.Value, previsionSelec.id, previsionSelec.inumexprelacionado, previsionSelec.iyearrelacionado);
                adjuntos.ShowDialog();
            }
        }

        #endregion Adjuntar

        #region Traspasar

        private void Traspasar()
        {
            prevcobros previsionSelec = obtenerPrevSeleccionada();

            if (previsionSelec == null) return;

            if (previsionSelec.bproformarel == 1 && previsionSelec.yearproformarel != null && previsionSelec.inumproformarel != null && previsionSelec.tipoproformarel != null && previsionSelec.codsubusuproformarel != null
                && factura is proforma)
            {
                MessageBox.Show(COBRO_TRASPASADO);
                return;
            }
            else
                this._gestionCobros.Traspasar(previsionSelec, factura as facturas);
        }

        #endregion Traspasar

        #region Impago

        private void Impagado()
        {
            prevcobros previsionSelec = obtenerPrevSeleccionada();

            if (previsionSelec == null) return;

            if (previsionSelec.bproformarel == 1 && previsionSelec.yearproformarel != null && previsionSelec.inumproformarel != null && previsionSelec.tipoproformarel != null && previsionSelec.codsubusuproformarel != null
                && factura is proforma)
            {
                MessageBox.Show(COBRO_TRASPASADO);
                return;
            }
            else if (this._gestionCobros.Impagado(previsionSelec, factura, configuracion, Comun.AppContext.AppContext.Codusu))
                this.CargarPrevisiones(previsionSelec.id);
        }

        #endregion Impago

        #region EnviarADiario

        private void EnviarADiario()
        {
            prevcobros previsionSelec = obtenerPrevSeleccionada();

            if (previsionSelec == null) return;

            if (previsionSelec.bproformarel == 1 && previsionSelec.yearproformarel != null && previsionSelec.inumproformarel != null && previsionSelec.tipoproformarel != null && previsionSelec.codsubusuproformarel != null
                && factura is proforma)
            {
                MessageBox.Show(COBRO_TRASPASADO);
                return;
            }
            else
            {
                int idiariocobros;
                // No reload follows this call, unlike Impagado and DividirPrevcobro.
                _gestionCobros.EnviarADiario(previsionSelec, out idiariocobros, true, true);
            }
        }

        #endregion EnviarADiario

        #region Dividir

        /// <summary>
        /// Dividir el cobro
        /// </summary>
        public void DividirPrevcobro()
        {
            prevcobros previsionSelec = obtenerPrevSeleccionada();

            if (previsionSelec != null)
            {
                // The split always runs with the last flag false. The grid is then reloaded using
                // the original forecast id.
                AuxCobros.DividirPrevcobro(instancia, numEmpresa, configuracion, operador, previsionSelec, false);

                this.CargarPrevisiones(previsionSelec.id);
            }
        }

        #endregion Dividir

        #region Envío de mensajes

        /// <summary>
        /// Envía un correo para el cobro seleccionado
        /// </summary>
        private void Correo(bool interno = false)
        {
            // Both plain email and internal message need exactly one selected row.
            if (this.gridDatos.SelectedRows.Count != 1) return;

            Dictionary<string, object> keys = null;
            DataRow row = null;
            keys = ObtenerLlaves(this.gridDatos.SelectedRows[0].Index);
            row = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;

            int nIcodCli = 0;
            int nInumExp = -1;
            int nIyear = -1;
            DateTime? dFecha = null;
            int iConsulta = -1;
            try
            {
                // A related expediente (number and year) takes priority. The client code is read
                // only when that pair is missing.
                if (keys.ContainsKey("inumexp") && keys.ContainsKey("iyear"))
                {
                    nInumExp = (int)keys["inumexp"];
                    nIyear = (int)keys["iyear"];
                }
                else if (nIcodCli == 0 && keys.ContainsKey("icodcli"))
                {
                    nIcodCli = (int)keys["icodcli"];
                    nIyear = -1;
                }
            }
            catch { }

            // An internal message takes the expediente number when a year was found, and the
            // client code otherwise. For example, inumexp 12 with iyear 7 sends 12, while a row
            // with only icodcli 40 sends 40 with year -1.
            if (interno)
                AuxMensajesInternos.EnviarNuevoMensaje(nIyear > 0 ? nInumExp : nIcodCli, nIyear, -1, iConsulta, dFecha);
            else
                AuxCorreos.EnviarCorreo(this.numEmpresa, iConsulta, dFecha, nInumExp, nIyear, nIcodCli, -1);
        }

        public void CorreoConPlantilla(AuxiliarCorreo.TipoSeleccionPlantilla tipoSel = AuxiliarCorreo.TipoSeleccionPlantilla.Todas)
        {
            DataRow row = null;
            if (this.gridDatos.SelectedRows.Count != 1) return;
            row = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;

            int plantilla = -1;
            // The template list is filtered by tipoSel and limited to the Cobros context.
            plantilla = AuxCorreos.SeleccionarPlantillaCorreo(tipoSel, "Cobros");

            //Si se ha salido del formulario de selección
            if (plantilla == -1) return;

            Dictionary<string, object> keys = ObtenerLlaves(this.gridDatos.SelectedRows[0].Index);
            // The panel's own icodcli is used when it is positive. Otherwise the row's key is
            // used, so with icodcli 0 and a key of 40 the email goes to client 40.
            int icodCli = (icodcli <= 0 && keys.ContainsKey("icodcli")) ? Convert.ToInt32(keys["icodcli"]) : icodcli;

            Dictionary<AuxiliarCorreo.EntidadPlantilla, Key> hDatos = new Dictionary<AuxiliarCorreo.EntidadPlantilla, Key>();
            // hDatos is filled from the row keys for the billing module before the template is
            // sent.
            AuxPlantillasCorreo.AnhadirEntidadesPlantilla(hDatos, ModulosControl.Facturas, keys);
            AuxCorreos.EnviarCorreoConPlantilla(this.numEmpresa, hDatos, icodCli, plantilla, "Cobros");
        }

        /// <summary>
        /// Envía un mensaje interno para el cobro seleccionado
        /// </summary>
        private void MensajeInterno()
        {
            DataRow row = null;
            if (this.gridDatos.SelectedRows.Count != 1) return;
            row = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;
            // This reads the grid's inumexp column directly, the same column that ObtenerLlaves
            // stores as icodcli when the panel comes from a client or an expediente.
            AuxMensajesInternos.EnviarNuevoMensaje((int)row["inumexp"]);
        }

        /// <summary>
        /// Envía por whatsapp el cobro seleccionado
        /// </summary>
        public void Whatsapp()
        {
            if (this.gridDatos.SelectedRows.Count != 1) return;

            DataRow row = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;

            Dictionary<string, object> keys = ObtenerLlaves(this.gridDatos.SelectedRows[0].Index);
            // The client is resolved the same way as in CorreoConPlantilla.
            int icodCli = (icodcli <= 0 && keys.ContainsKey("icodcli")) ? Convert.ToInt32(keys["icodcli"]) : icodcli;

            // The related expediente number and year are optional and are passed as null when
            // ObtenerLlaves did not add them.
            int? iLinea = keys.ContainsKey("inumexp") ? Convert.ToInt32(keys["inumexp"]) : (int?)null;
            int? iYear = keys.ContainsKey("iyear") ? Convert.ToInt32(keys["iyear"]) : (int?)null;

            // Nothing is sent unless a positive client code was resolved.
            if (icodCli > 0)
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(this.instancia, this.numEmpresa, icodCli, inumExp: iLinea, iyear: iYear);
        }

        /// <summary>
        /// Obtiene las llaves para un registro de la grid a través de su índice
        /// </summary>
        /// <param name="RowIndex">Indice del registro de la grid</param>
        /// <returns>Diccionario cuyas claves son los campos y sus valores son los respectivos valores de los campos</returns>
        private Dictionary<string, object> ObtenerLlaves(int RowIndex)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();
            DataRow row = ((DataRowView)gridDatos.Rows[RowIndex].DataBoundItem).Row;
            try
            {
                // id is added first. If its conversion throws, the dictionary is returned empty
                // after the error message.
                ret.Add("id", Convert.ToInt32(row["id"]));
                // Under these two origins the grid's inumexp column holds the client code, so it
                // is stored under icodcli. Under any other origin no icodcli key exists.
                if (this.origen == OrigenDatos.Cliente || this.origen == OrigenDatos.Expediente)
                    ret.Add("icodcli", Convert.ToInt32(row["inumexp"]));

                int temp;
                // The related expediente is added only when the column exists, its text parses as
                // an int, and the value is positive. For example, DBNull becomes "" and is
                // skipped, while "15" becomes 15. Values are stored as boxed ints, which is why
                // callers can cast them with (int).
                if (row.Table.Columns.Contains("inumexprelacionado") && int.TryParse(row["inumexprelacionado"] + "", out temp) && temp > 0)
                    ret.Add("inumexp", temp);
                if (row.Table.Columns.Contains("iyearrelacionado") && int.TryParse(row["iyearrelacionado"] + "", out temp) && temp > 0)
                    ret.Add("iyear", temp);
            }
            catch (Exception excepcion)
            {
                // Every caller sees this email-worded message, including the printing and
                // navigation actions.
                MessageBoxHelper.ShowInfo("Ha ocurrido un error al intentar enviar el correo");
                LogManager.RecordMessage(string.Format("Excepción no contemplada: {0}", excepcion.ToString()));
            }
            // On failure, callers get whatever keys were added before the exception.
            return ret;
        }

        #endregion Envío de mensajes

        #region Actuación

        /// <summary>
        /// Crear actuación
        /// </summary>
        /// <param name="completa">Indica si la actuación es completa</param>
        private void Actuacion(bool completa = false)
        {
            // The full actuation works on any number of selected rows. The quick actuation needs
            // exactly one.
            if (completa)
            {
                if (gridDatos.SelectedRows.Count == 0) return;

                DataRow drSelec = null;

                //Si sólo hay uno, llamamos a la actuación completa sin que haya parámetros
                if (this.gridDatos.SelectedRows.Count == 1)
                {
                    drSelec = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;

                    // For a single row, the full actuation is built straight from the DataRow.
                    AuxActuaciones.CrearActuacion(this, drSelec);
                }
                else
                {
                    List<int> clientes = new List<int>();
                    List<int[]> expedientes = new List<int[]>();

                    for (int i = 0; i < gridDatos.SelectedRows.Count; i++)
                    {
                        drSelec = ((DataRowView)this.gridDatos.SelectedRows[i].DataBoundItem).Row;
                        int index = this.gridDatos.SelectedRows[i].Index;
                        Dictionary<string, object> keys = ObtenerLlaves(index);

                        // With several rows, each row goes into the expediente list as [inumexp,
                        // iyear] when it has a related expediente. Otherwise it goes into the
                        // client list when it has a client code, and rows with neither are
                        // skipped.
                        if (keys.ContainsKey("inumexp"))
                        {
                            int[] codigos = new int[2];
                            codigos[0] = (int)keys["inumexp"];
                            codigos[1] = (int)keys["iyear"];
                            expedientes.Add(codigos);
                        }
                        else if (keys.ContainsKey("icodcli"))
                            clientes.Add((int)keys["icodcli"]);
                    }

                    // Up to two non-modal forms may open, one for the clients and one for the
                    // expedientes.
                    if (clientes.Count > 0)
                        frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto, clientes, frmEditarActuacion.módulo.GestorConsultas, null, false, false, false, false).Show();
                    if (expedientes.Count > 0)
                        frmEditarActuacion.CrearFrmEditarActuacionExpediente(contexto, expedientes, frmEditarActuacion.módulo.GestorConsultas, false, false, null, null).Show();
                }
            }
            else
            {
                if (this.gridDatos.SelectedRows.Count != 1) return;
                DataRow drSelec = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;
                AuxActuaciones.CrearActuacionRapida(this, drSelec, this.numEmpresa);
            }
        }

        #endregion Actuación

        /// <summary>
        /// Imprime los cobros siguiendo las plantillas definidas para éstos
        /// </summary>
        private void ImprimirPlantilla(bool pdf = false, WordHelper.accionImprimir accionImprimir = WordHelper.accionImprimir.imprimir)
        {
            if (gridDatos.SelectedRows.Count == 0) return;

            Dictionary<string, object> keys = ObtenerLlaves(this.gridDatos.SelectedRows[0].Index);

            int icliente = -1;
            int nAsunto = -1;
            bool bCancel = false;
            // One template is chosen for the whole selection. The client flag follows the panel
            // origin, and the client type falls back to 0 when cliente is null.
            linedcto e = WordHelper.SeleccionarPlantillaWord(instancia, numEmpresa,
                out bCancel, false,
                this.origen == OrigenDatos.Cliente,
                (ServicioClientes.tipoCliente)(this.cliente?.tipobd ?? 0),
                tipoPlantilla.Cobros);

            // An id of -1 means no template was chosen, and nothing is printed.
            if (e.id == -1) return; // Si no hay plantilla seleccionada
            String strPlantilla = e.plantilla;
            int nPlantilla = e.id;

            // Each selected row is printed separately with the same template, and enBloque is true
            // whenever more than one row is selected.
            foreach (DataGridViewRow fila in this.gridDatos.SelectedRows)
            {
                keys = ObtenerLlaves(fila.Index);

                // iCobro is the forecast id and icliente is the client key, both taken from that
                // row's keys.
                int iCobro = (int)keys["id"];
                icliente = (int)keys["icodcli"];

                Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipoAdj = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cobros;
                Modelo.Plantillas.tipoPlantilla tipoPlantilla = Modelo.Plantillas.tipoPlantilla.Cobros;

                WordHelper.imprimirPlantilla(contexto, strPlantilla, nPlantilla, tipoPlantilla, icliente, iCobro, tipoAdj, bPdf: pdf, enBloque: this.gridDatos.SelectedRows.Count > 1, accion: accionImprimir);
            }
        }

        private void IrAFicha()
        {
            if (this.gridDatos.SelectedRows.Count != 1) return;

            Dictionary<string, object> keys = ObtenerLlaves(this.gridDatos.SelectedRows[0].Index);
            int nClienOExpe = -1;
            int nYear = -1;
            bool bExp = false;
            // An expediente pair takes priority over a client code when deciding which card to
            // open.
            if (keys.ContainsKey("iyear") && keys.ContainsKey("inumexp"))
            {
                bExp = true;
                nClienOExpe = (int)keys["inumexp"];
                nYear = (int)keys["iyear"];
            }
            else if (keys.ContainsKey("icodcli"))
                nClienOExpe = (int)keys["icodcli"];

            // This setting chooses between the .NET card forms and handing the request to the
            // external program through the shared structure below.
            if (Modelo.Configuracion.ObtenerConfiguracion.EditarFichaNET(this.instancia))
            {
                if (bExp)
                    AbrirFichasNet.abrirFichaExpediente(this.contexto, nClienOExpe, nYear, null, null, null, false);
                else
                    AbrirFichasNet.abrirFichaCliente(this.contexto, nClienOExpe, null, null, null);
            }
            else
            {
                EnviarDatos.Compartido datos = new EnviarDatos.Compartido();

                datos.usuario = this.numEmpresa;
                // The operator name is copied into a fixed 40-character buffer, with its length
                // stored as a byte. A longer name makes Array.Copy throw.
                datos.tamOperador = (byte)this.operador.Operador1.Length;
                datos.operador = new char[40];
                Array.Copy(this.operador.Operador1.ToCharArray(), datos.operador, this.operador.Operador1.Length);

                // No extra info is sent: the info length is 0 over a 3-character buffer.
                datos.tamInfo = 0;
                datos.info = new char[3];

                // iLinea and iYear default to -1. iYear is overwritten only on the expediente path
                // with a positive year.
                datos.iLinea = -1;
                datos.iYear = -1;

                if (keys.ContainsKey("inumexp") && keys.ContainsKey("iyear"))
                {
                    nYear = (int)keys["iyear"];
                    int nInumExp = (int)keys["inumexp"];

                    datos.iNumDcto = nInumExp;
                    // origen 1 and the year are set only when the year is positive. Otherwise
                    // iNumDcto holds the expediente number and origen is left unset.
                    if (nYear > 0)
                    {
                        datos.origen = 1;
                        datos.iYear = nYear;
                    }
                }
                else
                {
                    // Without an expediente pair, the client code is sent with origen 5.
                    datos.iNumDcto = (int)keys["icodcli"];
                    datos.origen = 5;
                }

                EnviarDatos.irAFichaPrograma(datos);
            }
        }

        private void IrAHistorial()
        {
            if (this.gridDatos.SelectedRows.Count == 1)
            {
                Dictionary<string, object> keys = ObtenerLlaves(this.gridDatos.SelectedRows[0].Index);
                int tipoExp = 0;
                // tipoExp is 1 when the row has an expediente number and year, and 0 when only
                // client keys exist.
                if (keys.ContainsKey("inumexp") && keys.ContainsKey("iyear")) tipoExp = 1;

                AuxActuaciones.IrAHistorial(keys, tipoExp: tipoExp);
            }
        }

        private void IrADocManager()
        {
            EnviarDatos.ParametrosDocManager parametros = new EnviarDatos.ParametrosDocManager();
            parametros.NumEmpresa = this.numEmpresa;

            // Keys come from the first selected row only.
            Dictionary<string, object> keys = ObtenerLlaves(this.gridDatos.SelectedRows[0].Index);

            // The expediente pair is preferred. Otherwise the client code is placed in Inumexp
            // with no year.
            if (keys.ContainsKey("iyear") && keys.ContainsKey("inumexp"))
            {
                parametros.Inumexp = (int)keys["inumexp"];
                parametros.Iyear = (int)keys["iyear"];
            }
            else if (keys.ContainsKey("icodcli"))
                parametros.Inumexp = (int)keys["icodcli"];

            EnviarDatos.AbrirDocManager(this.operador, parametros);
        }

        #region Herramientas
        /// <summary>
        /// Método que actualiza datos en bloque
        /// </summary>
        /// <param name="tipoCambio">Parámetro necesario para el cambio</param>
        private void ActualizarDatosEnBloque(Depuracion.FactoriaCambioBloque.TipoCambio tipoCambio)
        {
            // The block update runs inside the login callback, so nothing changes unless the login
            // succeeds.
            frmLoginWelleTo.MostrarLogin(this.instancia, this.numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                Depuracion.FactoriaCambioBloque.TablaDepuracion tablaDepuracion = Depuracion.FactoriaCambioBloque.TablaDepuracion.PrevCobros;
                DataView filasSelec;
                if (gridDatos.SelectedRows.Count > 1)
                    filasSelec = AuxGrids.FiltrarDatosPorSeleccion(gridDatos, false).DefaultView;
                else
                    filasSelec = AuxGrids.FiltrarDatosPorSeleccion(gridDatos, false).DefaultView;

                // The dialog receives a view filtered to the selected rows of the forecasts table.
                Depuracion.frmCambiarValorBloque frmCambiarValorBloque = new Depuracion.frmCambiarValorBloque(this.instancia, this.numEmpresa, tablaDepuracion, tipoCambio, filasSelec, ModulosControl.Facturas, this.configuracion, true);
                if (frmCambiarValorBloque.ShowDialog() == DialogResult.OK)
                {
                    // Pending UI messages are processed after the dialog closes and before the
                    // grid reloads.
                    Application.DoEvents();
                    this.CargarPrevisiones();
                }
            }, true, this.operador);
        }
        #endregion Herramientas

        #region Botones superiores
        private void Facturar(bool enBloque)
        {
            if (!enBloque)
            {
                // Single billing uses only the first selected row and does nothing when no row is
                // selected.
                if (gridDatos.SelectedRows.Count == 0) return;

                DataRow drSelec = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;

                // The forecast is read again from the service by id, so the facturable check runs
                // on stored data rather than on the grid values.
                prevcobros prev = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, (int)drSelec["id"]);
                string strMensaje;
                if (!Modelo.Factorias.Servicios.ServicioCobros.EsPrevisionCobroFacturable(prev, out strMensaje))
                    MessageBoxHelper.ShowInfo(strMensaje);
                else
                {
                    using (frmFacturar frm = new frmFacturar(instancia, numEmpresa, operador, configuracion, prev))
                    {
                        // The grid reloads only when the billing form closes with OK.
                        if (frm.ShowDialog() == DialogResult.OK) this.CargarPrevisiones();
                    }
                }
            }
            else
            {
                //En el caso de una factura en bloque de un cliente con previsión de cobro
                if (gridDatos.SelectedRows.Count > 1)
                {
                    String strMensaje;

                    //Carga las diferentes previsiones de cobro facturables
                    List<DataRow> cobrosFacturables = new List<DataRow>();
                    // Forecasts that are not facturable are dropped silently, and their reasons in
                    // strMensaje are discarded.
                    foreach (DataGridViewRow fila in this.gridDatos.SelectedRows)
                    {
                        DataRow drSelec = ((DataRowView)fila.DataBoundItem).Row;
                        int idcobro = drSelec.Field<int>("id");
                        if (Modelo.Factorias.Servicios.ServicioCobros.EsPrevisionCobroFacturable(instancia, numEmpresa, idcobro, out strMensaje))
                            cobrosFacturables.Add(drSelec);
                    }

                    // Block billing by client runs only when the panel has a cliente. Otherwise
                    // nothing is billed, but the grid still reloads.
                    if (cliente != null)
                        AuxCobros.FacturarPrevisionesBloque(instancia, numEmpresa, this.operador, this.configuracion, cobrosFacturables, AuxCobros.TipoFacturacion.EnBloqueCliente, Comun.AppContext.AppContext.Codusu, cliente.icodcli);
                }
                else
                {
                    MessageBox.Show("No se puede facturar en bloque un sólo cobro");
                }
                // This reload runs after both the multi-row branch and the single-row warning.
                CargarPrevisiones();
            }
        }
        #endregion Botones superiores

        #region Configuración ráton
        private void AbrirOpcionesRaton()
        {
            // The dialog edits the panel's OpcionesRaton object directly, and no reload follows.
            using (frmConfigOpcionesRaton frm = new frmConfigOpcionesRaton(this.OpcionesRaton))
            {
                frm.ShowDialog();
            }
        }
        #endregion
    }
}
