/*
 * Copies or transfers history actions (actuaciones) from the visible rows of a DataTable to
 * another client or expedient, or within the same file. The main CopiarActuaciones overload first
 * decides the scope, all rows or only the selected one, then the destination file and then asks
 * for confirmation; each of these dialogs can be skipped by the caller's arguments or by
 * autoguardado. For each row it then works out the origin file and copy type from the row's
 * "origen" value and calls CopiarActuacion, which hands the work to
 * ServicioHistorial.copiarActuacion. Rows that fail with IOException are listed to the user as
 * documents in use, and other errors are logged. The method returns the ids of the new actions.
 */
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Gestor;
using Modelo.LOPD;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using Modelo.Servicios.ServicioHistorial;
using Comun.AppContext;
using Comun.Seleccion;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using Modelo.Contexto;

namespace Comun.Historial.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class MoverHistorial
    {
        /// <summary>
        /// Convenience overload that leaves the destination unset, so the scope and file dialogs
        /// are shown. It reports only whether at least one action was copied.
        /// </summary>
        public static bool CopiarActuaciones(Modelo.Contexto.ContextoUsu contexto, ModulosControl moduloControl, DataTable datos, DataRow filaSeleccionada, tipoCliente? tipoCliente, opcionesMoverActuacion opcionesCopia)
        {
            var listaIdsAct =  CopiarActuaciones(contexto, moduloControl, datos, filaSeleccionada, tipoCliente, opcionesCopia, seleccionMultiple: true);
            return listaIdsAct.Count > 0;
        }

        public static List<int> CopiarActuaciones(ContextoUsu contexto, ModulosControl modulo, DataTable datos, DataRow filaSeleccionada, 
            tipoCliente? tipoCliente, opcionesMoverActuacion opcionesCopia, int dctoDestino = -1, int iyearDestino = -1, 
            bool forzarEnBloque = false, bool? origenCliente = null, bool esTarea = false, bool seleccionMultiple = true, 
            bool mensajeTraspActuPropia = false, bool esAgenda = false, bool autoguardado = false, MNGraphContext graphContext = null)
        {
            var listaIds = new List<int>();
            // Whether LOPD logging is active is read once and passed to every copy.
            bool logsActivados = GestorLopd.GestionLogsActivada(contexto.instancia, contexto.numEmpresa);

            // Counts DefaultView rows, so only rows visible under the current filter are
            // processed. This count also drives the confirmation and the final summary.
            int datosCount = datos.DefaultView.Count;
            if (datosCount <= 0) 
                return listaIds;
            else if (opcionesCopia.Traspasar && opcionesCopia.MoverAMismaFicha)
            {
                if (!autoguardado)
                    Comun.Auxiliar.MessageBoxHelper.ShowWarning("No es posible traspasar ACTUACIONES utilizando la misma ficha.");
                return listaIds;
            }
            else
            {
                frmElegirOpcion.Opcion opcionSeleccionada;
                // With no destination given and multiple selection allowed, the scope defaults to
                // all rows and the user is asked only when neither forzarEnBloque nor
                // MoverAMismaFicha is set. In every other case only the selected row is used.
                if (dctoDestino == -1 & seleccionMultiple)
                {
                    opcionSeleccionada = frmElegirOpcion.Opcion.Todas;
                    if (!forzarEnBloque && !opcionesCopia.MoverAMismaFicha)
                    {
                        using (var f = new frmElegirOpcion(frmElegirOpcion.TipoDialogoEnum.Actuacion, opcionesCopia.Traspasar ? frmElegirOpcion.TipoAccionEnum.Traspaso : frmElegirOpcion.TipoAccionEnum.Copia, modulo))
                        {
                            f.ShowDialog();
                            opcionSeleccionada = f.OpcionSeleccionada;
                        }
                    }
                }
                else
                    opcionSeleccionada = frmElegirOpcion.Opcion.SoloSeleccionada;

                // Indeterminada means the scope dialog was closed without a choice, so nothing is
                // copied and an empty list is returned.
                if (opcionSeleccionada == frmElegirOpcion.Opcion.Indeterminada) return listaIds;

                bool seleccionarExpedienteFichaVaciaCliente = false;
                if (dctoDestino == -1 && !opcionesCopia.MoverAMismaFicha)
                {
                    // Without a client type only expedients can be chosen. With one, the dialog
                    // selects by that client type.
                    var frmSelFicha = (!tipoCliente.HasValue ? 
                        new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes) : 
                        new frmSeleccionarFicha(contexto, tipoCliente.Value, esAgenda: esAgenda));

                    if (frmSelFicha.ShowDialog() != System.Windows.Forms.DialogResult.OK) return listaIds;

                    // && binds before ||, so an expedient is the destination when the dialog
                    // returned both a number and a year, or whenever there is no client type.
                    // Otherwise the client code is the destination and iyearDestino keeps its
                    // incoming value.
                    if (frmSelFicha.inumexpSeleccionado != -1 && frmSelFicha.iyearSeleccionado != -1 || !tipoCliente.HasValue)
                    {
                        dctoDestino = frmSelFicha.inumexpSeleccionado;
                        iyearDestino = frmSelFicha.iyearSeleccionado;

                        if (tipoCliente.HasValue)
                            seleccionarExpedienteFichaVaciaCliente = true;
                    }
                    else
                    {
                        dctoDestino = frmSelFicha.icodcliSeleccionado;
                    }
                }

                if (!esTarea)
                {
                    // A single row, or the SoloSeleccionada scope, counts as one. For example, 5
                    // visible rows with SoloSeleccionada give datosCount = 1 and the prompt "Se va
                    // a copiar 1 ACTUACIÓN". For tasks the full count is kept.
                    bool soloUnElemento = datosCount == 1 || opcionSeleccionada == frmElegirOpcion.Opcion.SoloSeleccionada;
                    datosCount = (!esTarea && soloUnElemento) ? 1 : datosCount;

                    if (!autoguardado)
                    {
                        string msg = "ATENCIÓN: Se va" + (soloUnElemento ? "" : "n") + " a " + (opcionesCopia.Traspasar ? "traspasar" : "copiar") + " " + datosCount + " " + (soloUnElemento ? "ACTUACIÓN" : "ACTUACIONES") + "." + Environment.NewLine + "¿Deseas continuar?";
                        if (Comun.Auxiliar.MessageBoxHelper.ShowQuestion(msg) != System.Windows.Forms.DialogResult.Yes) return listaIds;
                    }
                }

                List<DataRow> selectedRows = new List<DataRow>();
                // Tasks always process every visible row, whatever scope was chosen.
                if (opcionSeleccionada == frmElegirOpcion.Opcion.SoloSeleccionada && !esTarea)
                {
                    selectedRows.Add(filaSeleccionada);
                }
                else
                {
                    foreach (var row in datos.DefaultView)
                        selectedRows.Add(((DataRowView)row).Row);
                }

                int lineasCopiadas = 0;
                string idsActuacionesNoCopiadas = null;

                foreach (var dr in selectedRows)
                {
                    int iyearOrigen = -1;
                    int dctoOrigen = -1;
                    TipoCopiaActuacion tipoCopia = TipoCopiaActuacion.ClienteACliente;

                    try
                    {
                        int empresa = contexto.numEmpresa;
                        // An "empresaBD" column overrides the session company for each row.
                        if (dr.Table.Columns.Contains("empresaBD"))
                            empresa = Convert.ToInt32(dr["empresaBD"]);

                        int linea = Convert.ToInt32(dr["linea"]);
                        DateTime dfecha = Convert.ToDateTime(dr["dfechaact"]);

                        string origen = null;

                        // Without an "origen" column, origenCliente decides: true means client
                        // ("2") and false means expedient ("1"). When neither is available, origen
                        // is null and the default case skips the row.
                        if (dr.Table.Columns.Contains("origen"))
                            origen = Convert.ToString(dr["origen"]);
                        else if (origenCliente.HasValue)
                            origen = origenCliente.Value ? "2" : "1";

                        switch (origen)
                        {
                            case "1":
                                dctoOrigen = Convert.ToInt32(dr["inumexp"]);
                                iyearOrigen = Convert.ToInt32(dr["iyear"]);
                                // Without a client type an expedient origin always goes expedient
                                // to expedient. With one, it does so only when moving within the
                                // same file or when an expedient was picked in the file dialog;
                                // otherwise it goes to the client.
                                if (tipoCliente.HasValue ? (opcionesCopia.MoverAMismaFicha || seleccionarExpedienteFichaVaciaCliente) : true)
                                    tipoCopia = TipoCopiaActuacion.ExpedienteAExpediente;
                                else
                                    tipoCopia = TipoCopiaActuacion.ExpedienteACliente;
                                break;
                            case "2":
                                dctoOrigen = Convert.ToInt32(dr["icodcli"]);
                                // A client origin has no year, so iyearOrigen stays -1.
                                if (tipoCliente.HasValue || opcionesCopia.MoverAMismaFicha)
                                {
                                    if (seleccionarExpedienteFichaVaciaCliente)
                                        tipoCopia = TipoCopiaActuacion.ClienteAExpediente;
                                    else
                                        tipoCopia = TipoCopiaActuacion.ClienteACliente;
                                }
                                else
                                    tipoCopia = TipoCopiaActuacion.ClienteAExpediente;
                                break;
                            default:
                                // A skipped row is not counted in lineasCopiadas, so the final
                                // summary reports a shortfall.
                                continue;
                        }

                        // When moving within the same file, the destination is reset to each row's
                        // own origin.
                        if (opcionesCopia.MoverAMismaFicha)
                        {
                            dctoDestino = dctoOrigen;
                            iyearDestino = iyearOrigen;
                        }
                        else if (opcionesCopia.Traspasar)
                        {
                            // A transfer whose destination equals the row's origin is skipped with
                            // a warning and is not counted.
                            if (dctoDestino == dctoOrigen && iyearDestino == iyearOrigen)
                            {
                                string acc = opcionesCopia.Traspasar ? "traspasado" : "copiado";
                                if (!autoguardado)
                                    Comun.Auxiliar.MessageBoxHelper.ShowWarning("No se puede " + acc + " una actuación al mismo cliente/expediente.");
                                continue;
                            }
                        }

                        try
                        {
                            listaIds.Add(CopiarActuacion(contexto, graphContext, opcionesCopia, dctoDestino, iyearDestino, dctoOrigen, iyearOrigen, tipoCopia, empresa, linea, dfecha, logsActivados));
                            lineasCopiadas++;
                        }
                        catch (IOException)
                        {
                            idsActuacionesNoCopiadas += Environment.NewLine + dfecha.ToString("dd/MM/yyyy") + " - " + Convert.ToString(dr["sactuacion"]);
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordError("Error al mover actuación: " + ex.ToString());
                    }
                }

                if (!autoguardado)
                {
                    string str; string accion = opcionesCopia.Traspasar ? "traspasado" : "copiado";

                    // Example: 4 rows with 3 copied shows "Se han copiado correctamente 3 de 4
                    // ACTUACIONES.", followed by the in-use list when there is one.
                    if (lineasCopiadas < datosCount)
                    {
                        if (idsActuacionesNoCopiadas != null) idsActuacionesNoCopiadas = string.Format("{0}Las siguientes actuaciones no se han podido traspasar porque los documentos estaban en uso:{1}", Environment.NewLine, idsActuacionesNoCopiadas);
                        str = string.Format("Se ha producido algún error al procesar las ACTUACIONES.{0}Se han {1} correctamente {2} de {3} ACTUACIONES.{4}", Environment.NewLine, accion, lineasCopiadas, datosCount, idsActuacionesNoCopiadas);
                        Comun.Auxiliar.MessageBoxHelper.ShowWarning(str);
                    }
                    else
                    {
                        if (!esTarea)
                        {
                            if (!mensajeTraspActuPropia)
                            {
                                // The destination label is the configured name for the client type
                                // in lower case, or "expedientes" when there is no client type.
                                str = (string.Format("Se ha{0} {1} {2} {3} a {4}.", datosCount == 1 ? "" : "n", accion, datosCount, datosCount == 1 ? "ACTUACIÓN" : "ACTUACIONES", tipoCliente.HasValue ? Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente((tipoCliente.Value), true).ToLower() : "expedientes"));
                                Comun.Auxiliar.MessageBoxHelper.ShowInfo(str);
                            }
                            else
                            {
                                str = (string.Format("Se ha{0} {1} {2} {3}.", datosCount == 1 ? "" : "n", accion, datosCount, datosCount == 1 ? "ACTUACIÓN" : "ACTUACIONES"));
                                Comun.Auxiliar.MessageBoxHelper.ShowInfo(str);
                            }
                        }
                    }
                }

                return listaIds;
            }
        }

        /// <summary>
        /// Collects the ids of the cached attachment types that may be attached; the list is null
        /// when the cache is null. It returns the id that the service gives to the new action.
        /// </summary>
        public static int CopiarActuacion(Modelo.Contexto.ContextoUsu contexto, Modelo.MicrosoftGraph.Context.MNGraphContext graphContext, opcionesMoverActuacion opcionesCopia, int dctoDestino, int iyearDestino, int dctoOrigen, int iyearOrigen, TipoCopiaActuacion tipoCopia, int empresa, int linea, DateTime dfecha, bool logsActivados)
        {
            var idsTiposPermitidosAdjuntar = AppContext.AppContext.GestorDocumentacion.CacheTiposPermitidos?.Select(x => x.id).ToList();

            return ServicioHistorial.copiarActuacion(contexto.instancia, empresa, dctoOrigen, dfecha, linea, dctoDestino, iyearOrigen, iyearDestino, tipoCopia, opcionesCopia, idsTiposPermitidosAdjuntar, graphContext, contexto.operador, logsActivados);
        }
    }
}
