/*
 * Implements the editing actions of the activity history panel: deleting the selected rows,
 * opening the right edit form for one row, recalculating the summary indicators, and opening that
 * row's documents, attachments, links, SMS text, maximized notes, email or ZalvaZa communication.
 * Most row actions read the current grid selection through getLineaSeleccionada and
 * getDfechaactSeleccionada, and treat a result of -1 or DateTime.MinValue as no loaded row. The
 * panel flags (EsCliente, EsOportunidad, esFactura, the tasks tab and others) decide whether an
 * activity is looked up as a client row, as a row of the opportunity's client, or as an expediente
 * row. Most successful edits reload the grid through CargarActuaciones. CargarNotas stores
 * icodcliRelExp for task rows, and Modificar later uses it as the client key.
 */
using DevExpress.XtraEditors;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using PlantillasPDF;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraForms2003Compatibility;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.Skins;
using DevExpress.XtraScheduler;
using DevExpress.Utils;

namespace Comun.Historial
{
	using System;
	using System.Windows.Forms;
	using Comun.Auxiliar;
	using Modelo.Logs;
	using static Modelo.Factorias.Servicios;
	using Comun.AppContext;
    using Modelo.Configuracion;
    using System.Linq;
    using Modelo.Entidades;
    using Modelo.Servicios.ServicioUsuarios;
    using Comun.Auxiliar.Notas;
    using Modelo.Contexto;

    /// <summary>
    /// Control para mostrar lista de Actuaciones de un expediente.
    /// </summary>
    public partial class pnlListaActuaciones : Controles.IxraLix.MNUserControl
    {

        #region Eliminar
        /// <summary>
        /// Background worker body for deleting several rows at once. It reports progress through
        /// the ProgressForm and hands the summary text back in sender.message instead of returning
        /// a value.
        /// </summary>
        private void AsyncEliminarMultiple(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The caller packs the argument as an object array: index 0 holds the selected row
            // collection and index 1 holds the entity name used in the messages.
            var args = (object[])e.Argument;
            string sEntidad = (string)args[1];
            DataGridViewSelectedRowCollection filasSeleccionadas = (DataGridViewSelectedRowCollection)args[0];
            int totalFilasSeleccionadas = ((DataGridView)getCurrentGrid()).SelectedRows.Count;
            int numRegistrosEliminados = 0;
            string sMensajeFinal = string.Empty;
            string sDepurarCatch = string.Empty;
            int iPos = 0;

            // Holds distinct dependency messages only. Several rows blocked for the same reason
            // produce a single line in the summary.
            List<String> msgErrores = new List<string>();
            foreach (DataGridViewRow item in filasSeleccionadas)
            {
                // Percentage of rows reached so far, using decimal arithmetic so it is not
                // truncated. With 3 rows the steps are 33.33 → 33, 66.67 → 67 and 100. Math.Round
                // on a decimal rounds midpoints to even, so with 8 rows the first step, 12.5,
                // becomes 12.
                var progress = (int)Math.Round(((decimal)((iPos + 1) * 100) / totalFilasSeleccionadas));

                sender.SetProgress(
                        progress,
                        String.Format(String.Format("Eliminando {0} de {1}...", (iPos + 1).ToString(), totalFilasSeleccionadas.ToString())),
                        false);

                // The row index is passed to the getters so each iteration reads its own row
                // instead of the grid's current row.
                int iFilaSeleccionada = item.Index;

                int linea = getLineaSeleccionada(iFilaSeleccionada);
                DateTime dfechaact = getDfechaactSeleccionada(iFilaSeleccionada);

                string mensajeDependenciasActuacion;

                try
                {
                    // Client and opportunity histories are keyed without a year, while expediente
                    // histories also need iyear. Each branch therefore calls its own check and
                    // delete pair.
                    if (EsCliente || EsOportunidad)
                    {
                        // The key description is built before the service calls so that, if one of
                        // them throws, the log line names the row that failed.
                        sDepurarCatch = String.Format("icodcli: {0}, iyear: {1}, dfecha: {2}, linea: {3}, empresa: {4}",
                            inumexp.ToString(), iyear.ToString(), dfechaact.ToString(), linea.ToString(), numEmpresa.ToString());

                        // The row is deleted only when the check allows it. The check's out
                        // message is what decides, further down, whether the row counts as
                        // deleted.
                        if (ServicioHistorial.sePuedeBorrarSegcli(instancia, numEmpresa, inumexp, dfechaact, linea, out mensajeDependenciasActuacion, true))
                            ServicioHistorial.borrarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea, true, true);
                    }
                    else
                    {
                        sDepurarCatch = String.Format("inumexp: {0}, iyear: {1}, dfecha: {2}, linea: {3}, empresa: {4}",
                            inumexp.ToString(), iyear.ToString(), dfechaact.ToString(), linea.ToString(), numEmpresa.ToString());

                        if (ServicioHistorial.sePuedeBorrarSegexp(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, out mensajeDependenciasActuacion, true))
                            ServicioHistorial.borrarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, true, true);
                    }

                    // A row counts as deleted only when the check returned no dependency message.
                    // Otherwise the message is kept, once, for the summary.
                    if (string.IsNullOrEmpty(mensajeDependenciasActuacion))
                        numRegistrosEliminados += 1;
                    else if (!msgErrores.Contains(mensajeDependenciasActuacion))
                        msgErrores.Add(mensajeDependenciasActuacion);
                }
                catch (Exception ex)
                {
                    // A row that throws is only logged. It is neither counted as deleted nor added
                    // to msgErrores, so it appears only in the "not deleted" count.
                    LogManager.RecordMessage(String.Format("Elimina {0}. Depuración: {1}. Error : ", sEntidad, sDepurarCatch) + ex.Message);
                }
                iPos++;
            }

            // Builds the success line, singular or plural. For example, with one row deleted and
            // the entity "Actuación" it reads "1 actuación eliminada. ".
            sMensajeFinal = String.Format("{0} {1}", numRegistrosEliminados, (numRegistrosEliminados == 1 ? sEntidad.ToLower() + " eliminada. " : sEntidad.ToLower() + " eliminadas. "));
            // The failure section is added only when some rows were not deleted. Its count is the
            // total minus the deleted rows; with 5 selected and 3 deleted it reports 2.
            if (numRegistrosEliminados < totalFilasSeleccionadas)
            {
                string separador = System.Environment.NewLine + " - ";
                sMensajeFinal = sMensajeFinal + System.Environment.NewLine + System.Environment.NewLine + String.Format("{0} {1} {2} podido eliminar. ", totalFilasSeleccionadas - numRegistrosEliminados, sEntidad.ToLower(), (totalFilasSeleccionadas - numRegistrosEliminados == 1 ? " no se ha" : " no se han"));
                // The separator is also placed before the first message, so every dependency
                // message appears on its own line prefixed by " - ".
                sMensajeFinal = sMensajeFinal + System.Environment.NewLine + System.Environment.NewLine + separador + String.Join(separador, msgErrores.ToArray());
            }

            sender.message = sMensajeFinal;
        }

        /// <summary>
        /// Eliminar actuación seleccionada
        /// </summary>
        public void Eliminar()
        {
            // With no selection there is nothing to delete and no warning is shown.
            if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0) return;

            // Deleting requires siBorHist to be exactly 1. Both null and any other value lead to
            // the warning.
            if (operador.siBorHist == null || operador.siBorHist != 1)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning(ServicioHistorial.OPE_NO_BORRAR);
                return;
            }

            // Dispatches on the selection size, so a single row and a batch take different paths.
            if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 1)
                EliminarSimple();
            else
                EliminarMultiple();

            // In a formative session the class ids are refreshed after the delete, and only if a
            // handler is attached to EstablecerIdsClases.
            if (esSesionFormativa)
                EstablecerIdsClases?.Invoke();
        }
        #endregion
        #region Modificar

        /// <summary>
        /// Modificar actuación seleccionada
        /// </summary>
        public void Modificar()
        {
            // Editing works on exactly one row. More than one row gives the "not available for
            // multiple selection" notice, and an empty selection does nothing.
            if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 1)
            {
                // Modifying requires siModHist to be exactly 1. Both null and any other value lead
                // to the warning.
                if (operador.siModHist == null || operador.siModHist != 1)
                {
                    Comun.Auxiliar.MessageBoxHelper.ShowWarning(ServicioHistorial.OPE_NO_MODIF);
                    return;
                }

                //Código comprobar huecos disponibles
                //Detecta filas con huecos de disponibilidad
                if (_vistaDisponibilidad && getDisponibilidad(((DataGridView)getCurrentGrid()).SelectedRows[0].Index) == "Disponible")
                {
                    // An availability slot has no activity to edit yet, so it is routed to the
                    // slot association flow and none of the edit code below runs.
                    asociarHuecoDisponible();
                    return;
                }

                int? idbono = null;
                bool realizada = false;

                // The -1 index means the current row. idAct is stored in a field, so other members
                // read this row's id after the call.
                int linea = getLineaSeleccionada(-1);
                DateTime dfechaact = getDfechaactSeleccionada(-1);
                idAct = getIdActSeleccionado(-1);

                // These are the keys CrearFormEditarActu receives. Every branch below adds only
                // the owner keys: icodcli for client rows, or inumexp plus iyear for expediente
                // rows.
                Dictionary<String, Object> datosRegistroSeleccionado = new Dictionary<string, Object>() { { COLUMNA_DFECHAACT, dfechaact }, { "linea", linea } };
                if (EsCliente)
                    datosRegistroSeleccionado.Add("icodcli", inumexp);
                else if (EsOportunidad)
                {
                    // Activities of an opportunity are stored under the opportunity's client, so
                    // that client's code is used as the key.
                    datosRegistroSeleccionado.Add("icodcli", ((IOpor)oportunidad).icodcli);
                }
                else if (esFactura)
                {
                    // An invoice panel with a positive year is attached to an expediente.
                    // Otherwise inumexp holds a client code.
                    if (iyear > 0)
                    {
                        datosRegistroSeleccionado.Add("inumexp", inumexp);
                        datosRegistroSeleccionado.Add("iyear", iyear);
                    }
                    else
                    {
                        datosRegistroSeleccionado.Add("icodcli", inumexp);
                    }
                }
                else
                {
                    //En el caso de historial de tareas el icodcli es el de las relacionada con segexp
                    if (((XtraTabControl)tabPestaña).SelectedTabPage?.Text == HISTORIAL_TAREAS)
                        datosRegistroSeleccionado.Add("icodcli", icodcliRelExp);
                    else if (HistorialExpedienteEnCliente) {
                        // When the client view lists expediente activities, each row carries its
                        // own expediente number and year, so they are read from the grid instead
                        // of the panel fields.
                        datosRegistroSeleccionado.Add("inumexp", getValorColumnaFilaSeleccionado("codigo", -1));
                        datosRegistroSeleccionado.Add("iyear", getValorColumnaFilaSeleccionado("iyear", -1));
                    }
                    else
                    {
                        datosRegistroSeleccionado.Add("inumexp", inumexp);
                        datosRegistroSeleccionado.Add("iyear", iyear);
                    }
                }

                Form frmedit = null;
                // Opportunities never use the odontogram editor, even if the row reports a
                // treatment.
                bool esTratamiento = !EsOportunidad && getEsTratamiento();

                if (esTratamiento)
                {
                    //Editar historial odontograma
                    var segOdon = ServicioOdontogramas.buscarHistorialOdontograma(instancia, numEmpresa, inumexp, dfechaact, linea);
                    // Assumes the odontogram history row exists for these keys, since segOdon is
                    // dereferenced without a null check.
                    frmedit = new Odontograma.frmEditarHistorial(contexto, segOdon.idOdontograma, false, segOdon, false, false,false);
                    //Actualizar histórico Tratamientos
                    if (frmedit.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        CargarActuaciones(true, true);
                }
                else
                {
                    if (esTimeReport)
                    {
                        var actu = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                        // If the activity is not found, no form opens.
                        if (actu != null)
                            frmedit = new Historial.TimeReport.frmActuacionTimeReport(contexto, Modelo.Gestor.ModulosControl.TimeReport, actu);
                        else
                            MessageBox.Show("No se ha podido recuperar la actuacion de TimeReport.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    //Historial clinico
                    else if (esHistoriaClinica)
                    {
                        frmedit = new Historial.HistoriaClinica.frmEditarHistoriaClinica(contexto, inumexp, dfechaact, linea);
                    }
                    else 
                    {
                        // soloRecobros and whether the panel is in agenda mode are passed on, so
                        // the generic editor can adapt to the context.
                        var optEdicion = new OpcionesEditarActuacion() { soloRecobros = soloRecobros, desdeAgenda = esTipoAgenda()};
                        frmedit = Comun.Auxiliar.AuxActuaciones.CrearFormEditarActu(contexto, datosRegistroSeleccionado, optEdicion);

                        // In a formative session the activity type cannot be changed from the
                        // editor.
                        if (esSesionFormativa && frmedit != null)
                            ((frmEditarActuacion) frmedit).habilitarComboTipo(false);

                        if (EsCliente)
                        {
                            var actuCli = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea);
                            // The bono is only tracked when the bono system is visible for this
                            // client type and the activity has a bono and is not yet done
                            // (acturealizada other than 1). In that case realizada becomes true
                            // here.
                            if (configuracion.VerSistemaBonos && ServicioBonos.obtenerVisibilidadTabBono(tipoCliente, configuracion) && actuCli.idbono != null && actuCli.acturealizada != 1)
                            {
                                idbono = actuCli.idbono;
                                realizada = actuCli.acturealizada != 1;
                            }
                        }
                        else if (EsOportunidad && frmedit != null)
                        {
                            ((frmEditarActuacion)frmedit).Icodopor = inumexp;
                            //Actuacion correspondiente al CLIENTE de la OPORTUNIDAD
                            var actuCli = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, ((IOpor)oportunidad).icodcli, dfechaact, linea);
                        }
                        else if (esFactura)
                        {
                            if(iyear >0)
                            {
                                var actuExp = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                            }
                            else
                            {
                                var actuCli = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea);
                            }
                        }
                        else if (HistorialExpedienteEnCliente)
                        {
                            int inumexpe = getValorColumnaFilaSeleccionado("codigo", -1);
                            int iyeare = getValorColumnaFilaSeleccionado("iyear", -1);
                            var actu = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexpe, iyeare, dfechaact, linea);

                        }
                    }

                    // The generic editor opens non-modally through AbrirVentanaUnica, and its
                    // follow-up work runs in the ActuacionGuardada handler. The other editors are
                    // shown modally and refresh on OK.
                    var formEdit = frmedit as frmEditarActuacion;
                    if (formEdit != null)
                    {
                        formEdit.MostrarAlerta = false;
                        formEdit.ActuacionGuardada += actuacion =>
                        {
                            // Trace: realizada is true for a tracked, not-done activity. If the
                            // save sets acturealizada to 1, actuacionRealizada becomes false, the
                            // two values differ, and the bono is checked.
                            var actuacionRealizada = !(actuacion.acturealizada == 1);
                            if (idbono != null && realizada != actuacionRealizada)
                                ComprobarMensajesBonos(idbono.Value);

                            //Actualizar histórico cliente / expediente
                            if(!esTipoAgenda())
                            {
                                // Agenda mode skips the reload. The current PIA tab is passed so
                                // the same tab is reloaded.
                                CargarActuaciones(true, true, pestañaPIA);                                
                            }
                        };
                        Clientes.Auxiliar.GestionVentanas.AbrirVentanaUnica(formEdit);
                    }
                    else if (frmedit != null && frmedit.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        if (!esTipoAgenda())
                            CargarActuaciones(true, true, pestañaPIA);
                    }
                }
                // Raised after the editor is opened. On the non-modal path this happens before the
                // user saves.
                OnActuacionModificada();
            }
            else if (((DataGridView)getCurrentGrid()).SelectedRows.Count > 1)
                datosAsociados.noDisponibleSeleccionMultiple();
        }

        /// <summary>
        /// After an activity is completed, checks whether its bono is now fully consumed. Depending
        /// on configuration it then shows a notice and/or closes the bono automatically. Both
        /// options are independent.
        /// </summary>
        private void ComprobarMensajesBonos(int idBono)
        {
            if (ServicioBonos.bonoConsumido(instancia, numEmpresa, idBono))
            {
                if (configuracion.bavisobonocompleto)
                    MessageBox.Show("Con esta actuación se consume todo el bono.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                if (configuracion.bCerrarBonoAutomatico)
                    ServicioBonos.ActualizarEstadoBono(instancia, numEmpresa, idBono, Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Cerrado);
            }
        }

        #endregion

        #region Documentos

        #endregion
        #region Historial
        /// <summary>
        /// Recalcula los indicadores de actuaciones/tiempo
        /// </summary>
        public void recalcularActualizarindicadores()
        {
            // The later checks overwrite earlier ones: treatments alone show only "Prioritarias",
            // while agenda or invoice mode replace that with "Prioritarias" and "Pendientes". In
            // any other mode the array stays null.
            bool pestTratamientos = esTratamientoTab();
            string[] valoresAMostrar = null;

            if (pestTratamientos)
            {

                valoresAMostrar = new string[] { "Prioritarias" };
            }

            if (esTipoAgenda())
            {
                valoresAMostrar = new string[] { "Prioritarias", "Pendientes" };
            }

            if (esTipoFactura())
                valoresAMostrar = new string[] { "Prioritarias", "Pendientes" };

            resumenPanelHisto1.TimeReport = VerTimeReport;
            resumenPanelHisto1.ToolTip = ToolTip;

            // The panel is only reloaded once activities have been loaded. The TimeReport flag and
            // tooltip above are set on every call.
            if (actuaciones != null)
                resumenPanelHisto1.RecargarPanel(actuaciones, operador, valoresAMostrar);

            if (pestTratamientos)
            {
                // The labels are applied after the reload. If both the treatments and agenda cases
                // hold, the agenda label "Número" is written last and wins.
                resumenPanelHisto1.SetEtiqueta(nameof(Actuaciones), "Tratamientos");
            }

            if (esTipoAgenda())
            {
                resumenPanelHisto1.SetEtiqueta(nameof(Actuaciones), "Número");
            }
        }
        #endregion

        #region Documentos ficha

        /// <summary>
        /// Abrir documentos de la actuación seleccionada
        /// </summary>
        /// <param name="fAbrirAdjuntoSiSoloUno"></param>
        public void AbrirDocumentos(Boolean fAbrirAdjuntoSiSoloUno)
        {
            // Reads the current row's key pair, linea and activity date.
            int fLinea = getLineaSeleccionada(-1);
            DateTime fDFechaAct = getDfechaactSeleccionada(-1);
            if (fLinea == -1 || fDFechaAct == DateTime.MinValue)
                //Puede haber seleccionado una linea que aunque sea valida, no esté cargada en ese momento
                return;

            datosAsociados.AbrirDocumentos(fLinea, fDFechaAct, fAbrirAdjuntoSiSoloUno);
        }

        #endregion

        /// <summary>
        /// Opens the selected activity's six note fields in a maximized editor and, on OK, saves
        /// them back and reloads the grid.
        /// </summary>
        public void AbrirNotaMaximizada()
        {
            if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0) return;

            IActuacion actuacion = null;
            int linea = getLineaSeleccionada(-1);
            DateTime dfechaact = getDfechaactSeleccionada(-1);
            object obj;
            NotaMaximizada nota;

            if (EsCliente)
                actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea);
            else if (EsOportunidad)
                // An opportunity's activities are those of its client.
                actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, ((IOpor)oportunidad).icodcli, dfechaact, linea);
            else
            {
                // false is passed to the getters for the expediente number and year, as in ZalvaZa
                // and ValidacionPreviaCorreo, unlike the true used in EnviarCorreo.
                var inum = getValorInumExp(false);
                var iye = getValorIyear(false);
                actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inum, iye, dfechaact, linea);
            }

            // The condition groups as (not opportunity and treatment) or TimeReport. Those rows
            // skip the permission check. Every other row returns here when GestionarPermisos
            // refuses.
            if (!EsOportunidad && getEsTratamiento() || esTimeReport)
            { }
            else if (!Auxiliar.PermisosHistorial.GestionarPermisos(instancia, numEmpresa, operador, actuacion, false, configuracion))
                return;

            if (EsCliente || EsOportunidad)
            {
                clientes cliente = EsOportunidad ? ServicioClientes.buscarCliente(instancia, numEmpresa, ((IOpor)oportunidad).icodcli) : this.cliente;
                string[] notas = new string[] { actuacion.notas, actuacion.notas2, actuacion.notas3, actuacion.notas4, actuacion.notas5, actuacion.notas6 };
                // The flag is set only when the client's state is "Baja" and the operator lacks
                // bmodifHistCliBaja. It is passed into NotaMaximizada together with the six notes.
                bool clienteBaja = !Comun.AppContext.AppContext.operador.bmodifHistCliBaja && cliente.estadoCli == "Baja";
                nota = new NotaMaximizada(notas, clienteBaja, NotaMaximizada.getTituloVentana(false, ServicioClientes.obtenerTipoCliente(cliente), cliente.snombrecli), true);
                obj = cliente;
            }
            else
            {
                string[] notas = new string[] { actuacion.notas, actuacion.notas2, actuacion.notas3, actuacion.notas4, actuacion.notas5, actuacion.notas6 };
                // Same rule for expedientes: state "Cerrado" and no bmodifHistExpBaja permission.
                bool expBaja = !Comun.AppContext.AppContext.operador.bmodifHistExpBaja && expediente.estado == "Cerrado";
                nota = new NotaMaximizada(notas, expBaja, NotaMaximizada.getTituloVentana(true, 0), true);
                obj = expediente;
            }

            if (nota.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The edited notes are copied into the activity before it is saved through the
                // client service for a client or opportunity panel, else the expediente one.
                Modelo.Notas.GestorNotas.guardarNotasMN(actuacion, nota.getTxtNotas());
                if (EsCliente || EsOportunidad)
                    ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, (segcli)actuacion);
                else
                    ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (segexp)actuacion);
                CargarActuaciones(true, true);
            }
        }

        /// <summary>
        /// Abrir documentos adjuntos de la actuación seleccionada
        /// </summary>
        /// <param name="fAbrirAdjuntoSiSoloUno"></param>
        public void AbrirAdjuntos(Boolean fAbrirAdjuntoSiSoloUno)
        {
            // Same guard as AbrirDocumentos, then delegates to datosAsociados with the row's key
            // pair.
            int fLinea = getLineaSeleccionada(-1);
            DateTime fDFechaAct = getDfechaactSeleccionada(-1);
            if (fLinea == -1 || fDFechaAct == DateTime.MinValue)
                //Puede haber seleccionado una linea que aunque sea valida, no está cargada en ese momento
                return;

            datosAsociados.AbrirAdjuntos(fLinea, fDFechaAct, fAbrirAdjuntoSiSoloUno);
        }

        /// <summary>
        /// Shows the selected activity's notes in the SMS-sent alert form. Rows that are not client
        /// rows are looked up as expediente activities, and if no activity is found nothing opens.
        /// </summary>
        public void AbrirSMS()
        {
            if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0) return;
            IActuacion actuacion = null;
            int linea = getLineaSeleccionada(-1);
            DateTime dfechaact = getDfechaactSeleccionada(-1);
            if (EsCliente)
            {
                actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea);
            }
            else
            {
                actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            }

            if (actuacion != null)
            {
                Comun.Auxiliar.frmAlertaCliente form = new Comun.Auxiliar.frmAlertaCliente(actuacion.notas, Comun.Auxiliar.frmAlertaCliente.Tipo.SMSEnviado);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Abrir links de la actuación seleccionada
        /// </summary>
        public void AbrirLinks()
        {
            // Links are managed for one activity at a time.
            if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0) return;

            if (((DataGridView)getCurrentGrid()).SelectedRows.Count > 1)
                datosAsociados.noDisponibleSeleccionMultiple();
            else
            {
                int fLinea = getLineaSeleccionada(-1);
                DateTime fFechaAct = getDfechaactSeleccionada(-1);

                // Client panels open client links, and every other panel opens expediente links
                // with inumexp and iyear.
                Comun.Links.frmLinksHistorial.TipoLink fTipoLink = (EsCliente ? Comun.Links.frmLinksHistorial.TipoLink.LinksCliente : Comun.Links.frmLinksHistorial.TipoLink.LinksExpediente);
                Comun.Links.frmLinksHistorial frmLinks = new Comun.Links.frmLinksHistorial(instancia, numEmpresa, fTipoLink, operador, inumexp, iyear, fFechaAct, fLinea);
                frmLinks.ShowDialog(this);
                // The grid is reloaded only when the links form closes with OK.
                if (frmLinks.DialogResult == DialogResult.OK)
                    CargarActuaciones(true, true);
            }
        }

        #region Notas

        /// <summary>
		/// Carga las notas de la actuación seleccionada.
		/// </summary>
		private void CargarNotas()
        {
            // Nothing is loaded while the notes panel is hidden. The tasks branch below then also
            // leaves icodcliRelExp unchanged.
            if (!PanelNotasVisible)
                return;
            int linea = getLineaSeleccionada(-1);
            DateTime dfechaact = getDfechaactSeleccionada(-1);
            // With no loaded row, the notes view in use is cleared: the tabbed notes panel, or the
            // clinical-history text box.
            if (linea < 0 || dfechaact == DateTime.MinValue)
            {
                if (!esHistoriaClinica)
                    this.pnlNotas.CargarDatos((string[])null);
                else txtHisClinicaNotas.Text = string.Empty;
                return;
            }
            IActuacion actuacion = null;
            if (EsCliente)
                actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea);
            else if (EsOportunidad)
            {
                // For an opportunity, the lookup is skipped without an opportunity and does not
                // throw when the client row is missing, so actuacion may stay null.
                if (oportunidad != null)
                    actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, ((IOpor)oportunidad).icodcli, dfechaact, linea, throwIfNotExists: false);
            }
            else
            {
                //Tareas
                if (((XtraTabControl)tabPestaña).SelectedTabPage?.Text == HISTORIAL_TAREAS)
                {
                    // Task rows belong to a client linked to the expediente. Their client code is
                    // remembered in icodcliRelExp, which Modificar uses as the icodcli key.
                    actuacion = ServicioHistorial.buscarActuacionClienteRelacionadaExp(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                    if (actuacion != null)
                        icodcliRelExp = ((segcli)actuacion).icodcli;
                }
                else if(HistorialExpedienteEnCliente)
                {
                    int ida = 0;
                    // Rows of the client's expediente history are found by activity id. An id that
                    // does not parse as an integer leaves actuacion null.
                    if (int.TryParse(getIdActSeleccionado(-1),out ida))
                    {
                        actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, ida);
                    }                 
                }
                else
                {
                    actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                }
            }

            if(!esHistoriaClinica)
            {
                // The second-level note tabs are only applied for a found activity, before the
                // panel is filled from GestorPestañasNotas.Notas.
                if (actuacion != null)
                    GestorPestañasNotas.AplicarSegundoNivel(Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Actuaciones, actuacion, false, configuracion);
                this.pnlNotas.CargarDatos(GestorPestañasNotas.Notas);
            }
            else
            {
                // Clinical history notes are loaded by activity id, or cleared when no activity
                // was found.
                if (actuacion != null)
                    CargarNotasHistoriaClinica(actuacion.id);
                else txtHisClinicaNotas.Text = string.Empty;
            }
            
        }

        #endregion

        #region Expandir Notas

        /// <summary>
        /// Only in notes view mode, and only once: the null check on panelMaximizar keeps repeated
        /// calls from adding another panel.
        /// </summary>
        private void CrearBotonMaximizarNotas()
        {
            if (ModoVista == EModoVista.Notas)
            {
                if (panelMaximizar == null)
                {
                    // The second assignment replaces the first, so the button ends up docked to
                    // the top of its 40-pixel flow panel.
                    btnMaximizar.Dock = DockStyle.Right;
                    btnMaximizar.Dock = DockStyle.Top;
                    panelMaximizar = new System.Windows.Forms.FlowLayoutPanel();
                    panelMaximizar.Dock = DockStyle.Right;
                    panelMaximizar.Visible = true;
                    panelMaximizar.Width = 40;
                    panelMaximizar.Controls.Add(btnMaximizar);
                    btnMaximizar.Visible = true;

                    // The notes panel fills its space, and the button panel is docked to its right
                    // edge inside it.
                    pnlHisNotas.Dock = DockStyle.Fill;
                    pnlHisNotas.Controls.Add(panelMaximizar);
                }
            }
        }

        #endregion

        #region ZalvaZa

        /// <summary>
        /// Comunica la actuación (nuevo, trasladar.. etc)
        /// </summary>
        /// <param name="operador"></param>
        /// <param name="tipo"></param>
        public void ZalvaZa(string operador, Comun.Auxiliar.EnviarDatos.tipoComunicacionMN tipo)
        {
            // Requires loaded activities and exactly one selected row.
            if (actuaciones == null || ((DataGridView)getCurrentGrid()).SelectedRows.Count < 1)
            {
                MessageBox.Show("Seleccione una actuación", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (((DataGridView)getCurrentGrid()).SelectedRows.Count > 1)
            {
                datosAsociados.noDisponibleSeleccionMultiple();
                return;
            }

            DateTime dfechaact = getDfechaactSeleccionada(-1);
            int linea = getLineaSeleccionada(-1);

            var inum = getValorInumExp(false);
            var iye = getValorIyear(false);

            Comun.ZalvaZa.frmZalvaZa fZalvaZa;

            // The type chooses the form. The Notificar variants open the same adjunto forms as
            // Trasladar but with an extra false argument. Any type not listed opens the same form
            // as NotificarNuevo.
            switch (tipo)
            {
                case Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.NotificarNuevo:
                    fZalvaZa = new Comun.ZalvaZa.frmZalvaZa(contexto, inum, iye, dfechaact, linea);
                    break;
                case Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosFicha:
                    fZalvaZa = new Comun.ZalvaZa.frmComunicarAdjuntosFicha(contexto, inum, iye, dfechaact, linea);
                    break;
                case Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.NotificarAdjuntosFicha:
                    fZalvaZa = new Comun.ZalvaZa.frmComunicarAdjuntosFicha(contexto, inum, iye, dfechaact, linea, false);
                    break;
                case Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosActuacion:
                    fZalvaZa = new Comun.ZalvaZa.frmComunicarAdjuntosActuacion(contexto, inum, iye, dfechaact, linea);
                    break;
                case Comun.Auxiliar.EnviarDatos.tipoComunicacionMN.NotificarAdjuntosActuacion:
                    fZalvaZa = new Comun.ZalvaZa.frmComunicarAdjuntosActuacion(contexto, inum, iye, dfechaact, linea, false);
                    break;
                default:
                    fZalvaZa = new Comun.ZalvaZa.frmZalvaZa(contexto, inum, iye, dfechaact, linea);
                    break;
            }

            var resultado = fZalvaZa.ShowDialog();

            IActuacion actu = null;

            // The activity is looked up whatever the dialog returned, but it is changed only on
            // OK. The cast to segexp means this path handles expediente activities only.
            actu = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inum, iye, dfechaact, linea, true, true);

            if (resultado == DialogResult.OK)
            {
                segexp segexp = (segexp)actu;
                // Marks the activity as communicated and saves it.
                segexp.comunicadoMn = 1;
                ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, segexp);
            }
        }
        #endregion

        #region Email
        /// <summary>
        /// Returns false, after showing a message, when nothing is selected, or when several rows
        /// are selected while the multiple-row check is on. startToWatch is called with the current
        /// row's keys in every case, including failure.
        /// </summary>
        private bool ValidacionPreviaCorreo(bool bConEstaComprobacion = true)
        {
            bool correcto = true;

            if (actuaciones == null || ((DataGridView)getCurrentGrid()).SelectedRows.Count < 1)
            {
                MessageBox.Show("Seleccione una actuación", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                correcto = false;
            }
            else if (((DataGridView)getCurrentGrid()).SelectedRows.Count > 1 & bConEstaComprobacion)
            {
                datosAsociados.noDisponibleSeleccionMultiple();
                correcto = false;
            }
            datosAsociados.startToWatch(numEmpresa, getValorInumExp(false), getValorIyear(false), getLineaSeleccionada(-1), getDfechaactSeleccionada(-1));

            return correcto;
        }

        public void EnviarCorreo(bool interno = false, string nombreAdjunto = null, int tipoenvioadjuntos = 0)
        {
            if (!ValidacionPreviaCorreo())
                return;

            // These locals shadow the panel fields and take the selected row's expediente number
            // and year through the getters.
            int inumexp = getValorInumExp(true);
            int iyear = getValorIyear(true);

            // Internal messages carry the row's key pair and -1 in the third position instead of
            // opening the email composer.
            if (interno)
            {
                int linea = getLineaSeleccionada(-1);
                DateTime dfechaact = getDfechaactSeleccionada(-1);
                Correo.Mensajes_Internos.AuxMensajesInternos.EnviarNuevoMensaje(inumexp, iyear, -1, linea, dfechaact);
            }
            else
            {
                // With the default validation exactly one row is selected and activities are
                // loaded, so this branch is taken only when busarplantillaswordnet is set.
                // Otherwise the else branch uses the row's own addresses.
                if (!(actuaciones != null && ((DataGridView)getCurrentGrid()).SelectedRows.Count == 1) || (((DataGridView)getCurrentGrid()).SelectedRows.Count == 1 && configuracion.busarplantillaswordnet))
                {
                    int codcliente = 0;
                    string correo = "";

                    //Si hay exp, pillo al cliente del expediente
                    if (EsOportunidad)
                    {
                        codcliente = ((IOpor)oportunidad).icodcli;
                    }
                    else if (inumexp > 0 && EsCliente)
                    {
                        codcliente = inumexp;
                    }
                    else
                    {
                        if (inumexp > 0 && iyear > 0)
                        {
                            expedien exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear);
                            codcliente = exp.codcliente ?? 0;
                        }
                    }

                    //Pillo el correo del cliente
                    if (codcliente > 0)
                    {
                        clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, codcliente);
                        if (cliente != null)
                            correo = cliente.email;
                    }

                    // Each entry joins inumexp, iyear, the activity date and linea with commas.
                    // linea and dfechaact end up holding the last row read, and keep -1 and null
                    // when no row is collected.
                    List<string> listadatos = new List<string>();
                    DateTime? dfechaact = null;
                    int linea = -1;

                    if (((DataGridView)getCurrentGrid()).SelectedRows.Count > 1 || (((DataGridView)getCurrentGrid()).SelectedRows.Count == 1 && configuracion.busarplantillaswordnet))
                    {
                        foreach (DataGridViewRow fila in ((DataGridView)getCurrentGrid()).SelectedRows)
                        {
                            int index = fila.Index;
                            linea = getLineaSeleccionada(index);
                            dfechaact = getDfechaactSeleccionada(index);
                            listadatos.Add(string.Format("{0},{1},{2},{3}", inumexp, iyear, dfechaact, linea));
                        }
                    }

                    EnviarDatos.EnviarCorreo(numEmpresa, operador, inumexp, iyear, tipoenvioadjuntos, correo, null, nombreAdjunto: nombreAdjunto, masdosdocumentos: listadatos, dfechaact: dfechaact, linea: linea);
                }
                else
                {
                    int linea = getLineaSeleccionada(-1);
                    DateTime dfechaact = getDfechaactSeleccionada(-1);
                    // The else branch uses the addresses stored on the selected row instead of
                    // looking up the client's email.
                    string correo = getCorreosFilaSeleccionada(-1);
                    EnviarDatos.EnviarCorreo(numEmpresa, operador, inumexp, iyear, tipoenvioadjuntos, correo, "", nombreAdjunto: nombreAdjunto, dfechaact: dfechaact, linea: linea);
                }
            }
        }

        #endregion


    }
}
