/*
 * Merges duplicate records into one kept record, either clients identified by icodcli or
 * expedientes identified by an "inumexp-iyear" key, and deletes the others. Each public entry
 * point builds a VentanaProgreso and attaches the merge to its Tarea handler, which reports
 * progress through SetStatus as counter / total * 100. The steps run in a fixed order: lock the
 * records when busarbloqueoficha is set, then move related entities, profile and custom tab
 * values, history, opportunities and attachments. After that, empty columns of the kept record are
 * filled from the others, the merged records are deleted, and the copied attachment files are
 * removed. Locks are released in a finally block, so they are freed whether the merge succeeds or
 * throws. The grouped client entry point picks each group's kept client through ObtenerDatosFusion
 * and reuses the private per-table FusionarClientes.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Historial.Auxiliar;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Comun.AppContext.AppContext;

namespace Comun.Fichas
{
    /// <summary>
    /// Holds only static methods and no fields, so every call works solely on the context, tables
    /// and dictionaries passed in.
    /// </summary>
    public class AuxFusionFichas
    {
        /// <summary>
        /// Merges the clients listed in datosFusion, which must have an int column "icodcli". When
        /// icodcliFusion is null, the client in the first row is kept. The merge itself runs inside
        /// the Tarea handler attached to the progress window, so when it runs depends on
        /// VentanaProgreso and not on this method. Any exception from the private merge leaves the
        /// handler before the success message and the callback.
        /// </summary>
        public static async Task FusionarClientes(ContextoUsu contexto, DataTable datosFusion, ServicioClientes.tipoCliente tipoCliente, bool logsActivados, int? icodcliFusion, Action callback = null)
        {
            // The plural label for this client type appears in every status text, and it is handed
            // down so the private merge does not have to look it up again.
            var etiqueta = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, true);

            var frm = new VentanaProgreso("Fusionando Fichas...", $"Fusionando datos de los {etiqueta}...", ProgressBarStyle.Continuous, true);
            frm.Tarea += (v) =>
            {
                FusionarClientes(contexto, frm, datosFusion, tipoCliente, logsActivados, icodcliFusion, etiqueta);
                var mensaje = "La fusion de fichas ha terminado con éxito.";
                // The refresh hint is added only when no callback was given, because a caller that
                // supplies a callback is expected to refresh the list itself.
                if (callback == null) mensaje += "\r\nActualiza el listado de fichas para ver la información actualizada.";
                MessageBoxHelper.ShowInfo(mensaje);
                callback?.Invoke();
            };

            frm.Show();
        }
        /// <summary>
        /// Merges several groups of duplicate clients in one progress run. Each dictionary key is a
        /// group id and its value is the list of icodcli values in that group. orden is the sort
        /// direction applied to fechaAlta inside ObtenerDatosFusion. Groups are processed one after
        /// another, and a group that throws does not stop the remaining groups.
        /// </summary>
        public static async Task FusionarClientes(ContextoUsu contexto, Dictionary<int, List<int>> gruposDuplicados, ServicioClientes.tipoCliente tipoCliente, bool logsActivados, string orden, Action<bool> callback = null)
        {
            var gruposFusionados = 0;

            var etiqueta = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, true);

            var frm = new VentanaProgreso("Fusionando Fichas...", $"Fusionando datos de los {etiqueta}...", ProgressBarStyle.Continuous, true);
            frm.Tarea += (v) =>
            {
                var error = false;
                foreach (var grupo in gruposDuplicados)
                {
                    // Returns null when more than one client of the group has economic data, and
                    // such a group is skipped without being counted as merged.
                    var datosFusion = ObtenerDatosFusion(contexto, tipoCliente, grupo.Key, gruposDuplicados, orden);
                    if (datosFusion != null && datosFusion.Rows.Count > 0)
                    {
                        try
                        {
                            // The client in the first row is kept. ObtenerDatosFusion places it
                            // there, either by fechaAlta order or because it is the only client
                            // with economic data.
                            FusionarClientes(contexto, frm, datosFusion, tipoCliente, logsActivados, (int)datosFusion.Rows[0].Field<int>("icodcli"), etiqueta);
                            gruposFusionados++;
                        }
                        catch (Exception)
                        {
                            // The exception is not reported here, and the group simply stays out
                            // of gruposFusionados.
                            error = true;
                        }
                    }
                }
                // Skipped and failed groups both count toward the total. For example, five groups
                // with one skipped and one failing give "3 grupos de 5".
                MessageBoxHelper.ShowInfo($"Se han fusionado {gruposFusionados} grupos de {gruposDuplicados.Count}");
                if (!error && gruposFusionados == gruposDuplicados.Count) error = true;

                callback?.Invoke(error);
            };

            frm.Show();
        }
        /// <summary>
        /// Merges the expedientes listed in datosFusion, which must have int columns "inumexp" and
        /// "iyear". Records are compared as "inumexp-iyear" strings, for example "120-2023". When
        /// claveFusion is null, the first row's key is kept. All steps run inline in the Tarea
        /// handler, and any failure is rethrown after the locks are released.
        /// </summary>
        public static async Task FusionarExpedientes(ContextoUsu contexto, DataTable datosFusion, bool logsActivados, string claveFusion, Action callback = null)
        {
            var etiqueta = AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true);

            var frm = new VentanaProgreso("Fusionando Fichas...", $"Fusionando datos de los {etiqueta}...", ProgressBarStyle.Continuous, true);
            frm.Tarea += (v) =>
            {
                // The keys follow the row order of datosFusion. That order also decides which
                // record supplies a missing column value further down.
                string[] clavesExpediente = datosFusion.AsEnumerable().Select(r => r.Field<int>("inumexp").ToString() + "-" + r.Field<int>("iyear").ToString()).ToArray();

                claveFusion = claveFusion ?? clavesExpediente[0];

                // The kept key must be two integers joined by '-', because Convert.ToInt32 throws
                // on any other shape.
                var claveFusionSplitted = claveFusion.Split('-');
                var numExpFusion = Convert.ToInt32(claveFusionSplitted[0]);
                var numYearFusion = Convert.ToInt32(claveFusionSplitted[1]);

                var contador = 0m;
                // Each merged expediente reserves nine progress units, and locking adds one per
                // row. For example, three rows give 9 * 2 = 18, or 21 with locking. Because
                // contador is decimal, 7 / 21 * 100 yields about 33.3 and not zero.
                var totalCounter = 9 * (datosFusion.Rows.Count - 1);

                var fichaAImagen = new List<string>();
                try
                {
                    // Locks every expediente of the merge, the kept one included, and each lock
                    // advances progress by one unit.
                    if (contexto.configuracion.busarbloqueoficha)
                    {
                        v.SetStatus("Bloqueando Fichas...", 0);
                        totalCounter += datosFusion.Rows.Count;
                        foreach (DataRow expediente in datosFusion.Rows)
                        {
                            Modelo.Factorias.Servicios.ServicioBloqueoFicha.crearBloqueoFichaExpediente(contexto.instancia, contexto.numEmpresa, (int)expediente.Field<int>("inumexp"), (int)expediente.Field<int>("iyear"), contexto.operador.Operador1);
                            contador++;
                            v.SetStatus("Bloqueando Fichas...", contador / totalCounter * 100);
                        }
                    }

                    v.SetStatus("Fusionando datos de pestañas personalizadas...", contador / totalCounter * 100);
                    // Custom tab values are keyed by a single long, built as inumexp * 10000 +
                    // iyear, so 120 and 2023 become 1202023. The kept key uses the same formula so
                    // that FusionarPersovalores can match codigo values. Keys stay distinct only
                    // while iyear is below 10000.
                    var clavesLong = datosFusion.AsEnumerable().Select(r => (long)r.Field<int>("inumexp") * 10000 + (long)r.Field<int>("iyear")).ToList();
                    var claveFusionLong = (long)numExpFusion * 10000 + (long)numYearFusion;
                    contador = FusionarPersovalores(contexto, clavesLong, claveFusionLong, v, totalCounter, contador);

                    v.SetStatus("Fusionando entidades relacionadas......", contador / totalCounter * 100);

                    // Every following loop skips the kept key, so each step only moves data from
                    // the merged expedientes onto the kept one.
                    foreach (var clave in clavesExpediente.Where(c => c != claveFusion))
                    {
                        var claveSplitted = clave.Split('-');
                        var numExp = Convert.ToInt32(claveSplitted[0]);
                        var numYear = Convert.ToInt32(claveSplitted[1]);

                        // The kept expediente is passed first as the target and the merged one
                        // second as the source.
                        Modelo.Factorias.Servicios.ServicioExpedientes.TraspasarIntervinientes(contexto.instancia, contexto.numEmpresa, numExpFusion, numYearFusion, numExp, numYear);

                        contador++;
                        v.SetStatus("Fusionando entidades relacionadas......", contador / totalCounter * 100);
                    }

                    try
                    {
                        v.SetStatus("Fusionando historial...", contador / totalCounter * 100);
                        foreach (var clave in clavesExpediente.Where(c => c != claveFusion))
                        {
                            var claveSplitted = clave.Split('-');
                            var numExp = Convert.ToInt32(claveSplitted[0]);
                            var numYear = Convert.ToInt32(claveSplitted[1]);

                            // The history entries of the merged expediente are read, and each one
                            // is copied onto the kept expediente, identified by its line number
                            // and action date.
                            var historial = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpediente(contexto.instancia, contexto.numEmpresa, numExp, numYear, false);
                            // Traspasar is true and MoverAMismaFicha is false, and the same
                            // options are used for every entry.
                            var opcionCopia = new opcionesMoverActuacion() { MoverAMismaFicha = false, Traspasar = true };
                            foreach (DataRow rowActuacion in historial.Rows)
                            {
                                int lineaActuacion = Convert.ToInt32(rowActuacion["linea"]);
                                DateTime fechaActuacion = Convert.ToDateTime(rowActuacion["dfechaact"]);

                                MoverHistorial.CopiarActuacion(contexto, AppContext.AppContext.GraphContext, opcionCopia, numExpFusion, numYearFusion, numExp, numYear, TipoCopiaActuacion.HistorialEntreExpedientes, contexto.numEmpresa, lineaActuacion, fechaActuacion, logsActivados);
                            }
                            contador++;
                            v.SetStatus("Fusionando historial...", contador / totalCounter * 100);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.RecordError($"Se ha producido un error al fusionar el historial de los {etiqueta}.", e);
                        // The error is logged with the step's context before being rethrown, so it
                        // still reaches the outer finally that releases the locks.
                        throw e;
                    }
                    try
                    {
                        v.SetStatus("Fusionando tareas y oportunidades...", contador / totalCounter * 100);
                        foreach (var clave in clavesExpediente.Where(c => c != claveFusion))
                        {
                            var claveSplitted = clave.Split('-');
                            var numExp = Convert.ToInt32(claveSplitted[0]);
                            var numYear = Convert.ToInt32(claveSplitted[1]);

                            // Each opportunity is reloaded by icodopor, its expediente key is
                            // replaced with the kept one, and it is saved again, so it moves
                            // without being recreated.
                            var oportunidades = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerOportunidadesExpediente(contexto.instancia, contexto.numEmpresa, numExp, numYear, System.Data.SqlClient.SortOrder.Ascending, ServicioOportunidades.TipoOportunidad.TODAS);
                            foreach (DataRow oportunidad in oportunidades.Rows)
                            {
                                var oportunidadCambio = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(contexto.instancia, contexto.numEmpresa, (int)oportunidad.Field<int>("icodopor"));
                                oportunidadCambio.inumexp = numExpFusion;
                                oportunidadCambio.iyear = numYearFusion;
                                Modelo.Factorias.Servicios.ServicioOportunidades.ActualizarOportunidad(contexto.instancia, contexto.numEmpresa, contexto.configuracion, oportunidadCambio);
                            }
                            contador++;
                            v.SetStatus("Fusionando tareas y oportunidades...", contador / totalCounter * 100);
                        }
                    }
                    catch (Exception e)
                    {
                        LogManager.RecordError("Se ha producido un error al fusionar las tareas.", e);
                        throw e;
                    }

                    v.SetStatus("Fusionando adjuntos de la ficha...", contador / totalCounter * 100);
                    foreach (var clave in clavesExpediente.Where(c => c != claveFusion))
                    {
                        // Declared outside the try so that the catch can name the file. It is null
                        // in the log message if the first attachment fails before its path is
                        // built.
                        string rutaOriginal = null;
                        var claveSplitted = clave.Split('-');
                        var numExp = Convert.ToInt32(claveSplitted[0]);
                        var numYear = Convert.ToInt32(claveSplitted[1]);

                        var adjuntos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosExpedientes(contexto, numExp, numYear);
                        foreach (DataRow adjunto in adjuntos.Rows)
                        {
                            DateTime fecha;
                            int linea;
                            try
                            {
                                // Loads the full attachment entity, because the DataRow from the
                                // listing is used only for its id, its path type and its key
                                // columns.
                                var adjuntoExp = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoExpediente(contexto.instancia, contexto.numEmpresa, Convert.ToInt32(adjunto["idadjunto"]));
                                // The source path is resolved with the attachment's own path type.
                                // The destination then switches to the default path type from the
                                // general configuration when one exists, so a file can move from
                                // one storage root to another.
                                var tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(adjunto);
                                var serverDir = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
                                tipoRuta = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionesGenerales(contexto.instancia)?.tipoRutaDefecto ?? tipoRuta;
                                var serverDirRowAdjuntos = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
                                // The destination folder is the target storage root plus the
                                // subdirectory of the kept expediente.
                                var dir = System.IO.Path.Combine(serverDirRowAdjuntos, Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(contexto.instancia, contexto.numEmpresa, numExpFusion, numYearFusion));

                                adjuntoExp.INumExp = (int)numExpFusion;
                                adjuntoExp.IYear = numYearFusion;

                                // Only the file name is kept, and calcularNombreFichero picks a
                                // name in the destination folder, presumably avoiding a clash with
                                // files already there.
                                var fileName = System.IO.Path.GetFileName(adjuntoExp.Imagen);
                                rutaOriginal = serverDir + "\\" + adjuntoExp.Imagen;
                                // The original path is queued for deletion at the very end, so no
                                // file is removed until every database step of the merge has
                                // succeeded.
                                fichaAImagen.Add(rutaOriginal);

                                var newFileName = Ficheros.calcularNombreFichero(fileName, dir, true, false, AppContext.AppContext.GraphContext);
                                // The copy is awaited synchronously because the Tarea handler is
                                // not async.
                                Ficheros.copiarAdjuntoACarpeta(contexto.instancia, rutaOriginal, null, dir, null, true, AppContext.AppContext.GraphContext)
                                    .ConfigureAwait(false).GetAwaiter().GetResult();
                                // Stripping the storage root leaves the path relative to that
                                // root, which is how the new attachment row stores its imagen.
                                var rowImagen = newFileName.Replace(serverDirRowAdjuntos, "");

                                // linea and fecha are captured before the new row is created.
                                // Since the catch always rethrows, both are assigned whenever the
                                // deletion below runs.
                                linea = adjuntoExp.Linea;
                                fecha = ((IAdjunto)adjuntoExp).fecha;

                                adjuntoExp.Imagen = rowImagen;
                                ((propiedadesAdjun)adjuntoExp).tipoRuta = tipoRuta;

                                // The new attachment row for the kept expediente is created before
                                // the old row is deleted.
                                Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoExpedientes(contexto.instancia, contexto.numEmpresa, adjuntoExp);
                            }
                            catch (Exception e)
                            {

                                LogManager.RecordError($"Se ha producido un error al fusionar el adjunto {rutaOriginal}", e);
                                throw e;
                            }
                            // The old row is deleted using the listing's own inumexp and iyear,
                            // which belong to the merged expediente, not the kept one.
                            Modelo.Factorias.Servicios.ServicioAdjuntos.borrarAdjuntoExpedientes(contexto.instancia, contexto.numEmpresa, adjunto.Field<int>("inumexp")
                                , adjunto.Field<int>("iyear"), linea, fecha);
                        }

                        contador++;
                        v.SetStatus("Fusionando adjuntos de la ficha...", contador / totalCounter * 100);
                    }

                    try
                    {
                        v.SetStatus($"Fusionando datos de los {etiqueta}...", contador / totalCounter * 100);

                        // Loads the full rows of every expediente in the merge, so columns can be
                        // compared across them.
                        var datosUnificadosRow = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpedientesDataTable(contexto.instancia, contexto.numEmpresa, clavesExpediente);
                        // Empty columns of the kept case are filled from the other rows of
                        // datosFusion. The key fields are overwritten with the kept key further
                        // down.
                        var datosUnificadosRowPrincipal = datosUnificadosRow.AsEnumerable().FirstOrDefault(r => r.Field<int>("inumexp").ToString() + "-" + r.Field<int>("iyear").ToString() == claveFusion);
                        // For each column empty in the kept row, the first non-empty value is
                        // taken in clavesExpediente order. For example, if the kept row and the
                        // second row lack a value and the third has one, the third row's value is
                        // used. DBNull.ToString() is "", so database nulls count as empty.
                        for (int i = 0; i < datosUnificadosRowPrincipal.ItemArray.Length; i++)
                        {
                            if (string.IsNullOrEmpty(datosUnificadosRowPrincipal[i]?.ToString()))
                            {
                                foreach (var clave in clavesExpediente.Where(c => c != claveFusion))
                                {
                                    var row = datosUnificadosRow.AsEnumerable().FirstOrDefault(r => r.Field<int>("inumexp").ToString() + "-" + r.Field<int>("iyear").ToString() == clave);

                                    if (!string.IsNullOrEmpty(row[i]?.ToString()))
                                    {
                                        datosUnificadosRowPrincipal[i] = row[i];
                                        break;
                                    }
                                }
                            }
                        }

                        // The merged DataRow is turned into an entity, and its key is then forced
                        // back to the kept expediente before saving.
                        var datosUnificados = new expedien();
                        datosUnificados = datosUnificados.FromDataRow(datosUnificadosRowPrincipal);
                        datosUnificados.inumexp = numExpFusion;
                        datosUnificados.iyear = numYearFusion;

                        Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpediente(contexto.instancia, contexto.numEmpresa, datosUnificados);

                        // The whole unification step advances progress by rows − 1 units at once.
                        // For three rows that is two units.
                        contador += datosFusion.Rows.Count - 1;
                        v.SetStatus($"Fusionando datos de los {etiqueta}...", contador / totalCounter * 100);
                    }
                    catch (Exception e)
                    {
                        LogManager.RecordError($"Se ha producido un error al fusionar los datos de los {etiqueta}.", e);
                        throw e;
                    }



                    // Merged expedientes are deleted only after the kept one has been updated with
                    // their data.
                    foreach (var clave in clavesExpediente.Where(c => c != claveFusion))
                    {
                        v.SetStatus("Eliminando fichas fusionadas...", contador / totalCounter * 100);
                        var claveSplitted = clave.Split('-');
                        var numExp = Convert.ToInt32(claveSplitted[0]);
                        var numYear = Convert.ToInt32(claveSplitted[1]);

                        Modelo.Factorias.Servicios.ServicioExpedientes.borrarExpediente(contexto.instancia, contexto.numEmpresa, numExp, numYear);

                        contador++;
                        v.SetStatus("Eliminando fichas fusionadas...", contador / totalCounter * 100);
                    }

                    v.SetStatus("Eliminando adjuntos duplicados...", contador / totalCounter * 100);
                    // Deletes the original attachment files queued during the attachment step, one
                    // progress unit per file.
                    foreach (var rutaImagen in fichaAImagen)
                    {
                        Ficheros.eliminarFichero(contexto.instancia, contexto.numEmpresa, contexto.operador, rutaImagen, logsActivados, AppContext.AppContext.GraphContext);
                        contador++;
                        v.SetStatus("Eliminando adjuntos duplicados...", contador / totalCounter * 100);
                    }

                    var mensaje = "La fusion de fichas ha terminado con éxito.";
                    if (callback == null) mensaje += "\r\nActualiza el listado de fichas para ver la información actualizada.";
                    MessageBoxHelper.ShowInfo(mensaje);
                    callback?.Invoke();
                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                    // Releases the lock of every row in datosFusion whenever locking is enabled,
                    // after success or failure alike.
                    if (contexto.configuracion.busarbloqueoficha)
                    {
                        foreach (DataRow expediente in datosFusion.Rows)
                            Modelo.Factorias.Servicios.ServicioBloqueoFicha.liberarFichaExpediente(contexto.instancia, contexto.numEmpresa, (int)expediente.Field<int>("inumexp"), (int)expediente.Field<int>("iyear"), contexto.operador.Operador1);
                    }
                }
            };

            frm.Show();
        }

        #region FusionarClientes
        /// <summary>
        /// Performs the actual client merge on the current thread and reports progress on v. The
        /// first row's icodcli is kept when icodcliFusion is null. Steps run in this order:
        /// locking, related entities, profile values, custom tab values, history, opportunities,
        /// attachments, column unification with phones and emails, deletion of merged clients, and
        /// removal of original files. Step failures are logged where caught and rethrown, and locks
        /// are released in finally.
        /// </summary>
        private static void FusionarClientes(ContextoUsu contexto, VentanaProgreso v, DataTable datosFusion, ServicioClientes.tipoCliente tipoCliente, bool logsActivados, int? icodcliFusion, string etiqueta = null)
        {
            etiqueta = etiqueta ?? AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente, true);

            List<string> fichaAImagen = new List<string>();

            List<int> icodclis = datosFusion.AsEnumerable().Select(r => r.Field<int>("icodcli")).ToList();
            icodcliFusion = icodcliFusion ?? icodclis[0];

            decimal contador = 0;
            // Each merged client reserves ten progress units. For example, three rows give 20, or
            // 23 when locking adds one unit per row.
            decimal totalCounter = 10 * (datosFusion.Rows.Count - 1);
            try
            {
                if (contexto.configuracion.busarbloqueoficha)
                {
                    v.SetStatus("Bloqueando Fichas...", 0);
                    totalCounter += datosFusion.Rows.Count;
                    foreach (DataRow cliente in datosFusion.Rows)
                    {
                        Modelo.Factorias.Servicios.ServicioBloqueoFicha.crearBloqueoFichaCliente(contexto.instancia, contexto.numEmpresa, (int)cliente.Field<int>("icodcli"), contexto.operador.Operador1);
                        contador++;
                        v.SetStatus("Bloqueando Fichas...", contador / totalCounter * 100);
                    }
                }

                // Moves related expedientes and powers from each merged client to the kept one,
                // passing the same client type as both origin and target. The label "<etiqueta>
                // Fusionado" is passed along with them. This step does not advance contador.
                foreach (var icodcli in icodclis.Where(i => i != icodcliFusion.Value))
                {
                    v.SetStatus("Fusionando entidades relacionadas......", contador / totalCounter * 100);
                    Modelo.Factorias.Servicios.ServicioClientes.FusionarExpedientesRelacionadosYPoderes(contexto.instancia, contexto.numEmpresa, icodcli, icodcliFusion.Value, tipoCliente, tipoCliente, $"{etiqueta} Fusionado");
                    v.SetStatus("Fusionando entidades relacionadas......", contador / totalCounter * 100);
                }

                try
                {
                    v.SetStatus($"Fusionando perfil de los {etiqueta}...", contador / totalCounter * 100);

                    // The profile values of all clients in the merge are read into one table and
                    // then filtered per client in memory.
                    var valoresPerfilCliente = Modelo.Factorias.Servicios.ServicioPerfil.ObtenerCliValorClientes(contexto.instancia, contexto.numEmpresa, icodclis);

                    // valoresPrincipal holds the profile field ids the kept client already has,
                    // and it grows as values are copied.
                    var valoresPrincipal = valoresPerfilCliente.AsEnumerable().Where(r => r.Field<int>("icodcli") == icodcliFusion.Value).Select(r => r.Field<int>("idCampo")).ToList();

                    foreach (var icodcli in icodclis.Where(i => i != icodcliFusion.Value))
                    {
                        // Only fields the kept client still lacks are copied, so the first merged
                        // client that has a field wins. For example, if the kept client has field
                        // 5, A has 5 and 7, and B has 7 and 9, then A's 7 and B's 9 are copied.
                        var perfilClienteEliminar = valoresPerfilCliente.AsEnumerable().Where(r => r.Field<int>("icodcli") == icodcli && !valoresPrincipal.Contains(r.Field<int>("idCampo")));

                        // ToArray fixes the selection before new values are created and
                        // valoresPrincipal changes.
                        foreach (var perfilCliente in perfilClienteEliminar.ToArray())
                        {
                            var nuevoValorCliente = new cliValoresPerfil();
                            nuevoValorCliente.icodcli = icodcliFusion.Value;
                            nuevoValorCliente.idcampo = perfilCliente.Field<int>("idCampo");
                            nuevoValorCliente.valor = perfilCliente.Field<string>("valor");

                            Modelo.Factorias.Servicios.ServicioPerfil.crearCliValor(contexto.instancia, contexto.numEmpresa, nuevoValorCliente);
                            valoresPrincipal.Add(nuevoValorCliente.idcampo);
                        }
                        contador++;
                        v.SetStatus($"Fusionando perfil de los {etiqueta}...", contador / totalCounter * 100);
                    }
                }
                catch (Exception e)
                {
                    LogManager.RecordError("Se ha producido un error al fusionar los valores de perfil.", e);
                    throw e;
                }

                // Runs after the copy, so the profile values of merged clients are deleted only
                // once the kept client has its own copies.
                Modelo.Factorias.Servicios.ServicioPerfil.EliminarCliValoresPerfil(contexto.instancia, contexto.numEmpresa, icodclis.Where(i => i != icodcliFusion.Value).ToList());

                v.SetStatus("Fusionando datos de pestañas personalizadas...", contador / totalCounter * 100);
                // Client ids are widened to long to share the custom tab code path with
                // expedientes. The kept id converts implicitly.
                contador = FusionarPersovalores(contexto, icodclis.ConvertAll(i => (long)i), icodcliFusion.Value, v, totalCounter, contador);

                try
                {
                    v.SetStatus("Fusionando historial...", contador / totalCounter * 100);
                    foreach (var icodcli in icodclis.Where(i => i != icodcliFusion.Value))
                    {
                        var historial = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesCliente(contexto.instancia, contexto.numEmpresa, icodcli, false);
                        var opcionCopia = new opcionesMoverActuacion() { MoverAMismaFicha = false, Traspasar = true };
                        foreach (DataRow rowActuacion in historial.Rows)
                        {
                            int lineaActuacion = Convert.ToInt32(rowActuacion["linea"]);
                            DateTime fechaActuacion = Convert.ToDateTime(rowActuacion["dfechaact"]);

                            // -1 fills the year parameters because clients have no year component,
                            // and the copy uses the client-merge copy type.
                            MoverHistorial.CopiarActuacion(contexto, AppContext.AppContext.GraphContext, opcionCopia, icodcliFusion.Value, -1, icodcli, -1, TipoCopiaActuacion.UnirHistorialPersonaFisicaJuridica, contexto.numEmpresa, lineaActuacion, fechaActuacion, logsActivados);
                        }
                        contador++;
                        v.SetStatus("Fusionando historial...", contador / totalCounter * 100);
                    }
                }
                catch (Exception e)
                {
                    LogManager.RecordError("Se ha producido un error al fusionar el historial.", e);
                    throw e;
                }


                try
                {
                    v.SetStatus("Fusionando tareas y oportunidades...", contador / totalCounter * 100);
                    foreach (var icodcli in icodclis.Where(i => i != icodcliFusion.Value))
                    {
                        var oportunidades = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerOportunidadesCliente(contexto.instancia, contexto.numEmpresa, icodcli, System.Data.SqlClient.SortOrder.Ascending, ServicioOportunidades.TipoOportunidad.TODAS);
                        foreach (DataRow oportunidad in oportunidades.Rows)
                        {
                            var oportunidadCambio = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(contexto.instancia, contexto.numEmpresa, (int)oportunidad.Field<int>("icodopor"));
                            // Each opportunity is reloaded by icodopor and handed to
                            // TraspasarOportunidad, which moves it to the kept client.
                            Modelo.Factorias.Servicios.ServicioOportunidades.TraspasarOportunidad(contexto.instancia, contexto.numEmpresa, oportunidadCambio, icodcliFusion.Value);
                        }

                        contador++;
                        v.SetStatus("Fusionando tareas y oportunidades...", contador / totalCounter * 100);
                    }
                }
                catch (Exception e)
                {
                    LogManager.RecordError("Se ha producido un error al fusionar las tareas.", e);
                    throw e;
                }

                v.SetStatus("Fusionando adjuntos de la ficha...", contador / totalCounter * 100);
                foreach (var icodcli in icodclis.Where(i => i != icodcliFusion.Value))
                {
                    // Follows the same copy-then-recreate-then-delete pattern as the expediente
                    // branch, but uses the kept client's subdirectory.
                    var datosAdjuntos = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosClientes(contexto, icodcli);
                    foreach (DataRow adjunto in datosAdjuntos.Rows)
                    {
                        string rutaOriginal = null;
                        DateTime fecha;
                        int linea;
                        try
                        {
                            var adjuntoCli = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoCliente(contexto.instancia, contexto.numEmpresa, Convert.ToInt32(adjunto["idadjunto"]));
                            var tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(adjunto);
                            var serverDir = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
                            tipoRuta = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionesGenerales(contexto.instancia)?.tipoRutaDefecto ?? tipoRuta;
                            var serverDirRowAdjuntos = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
                            var dir = System.IO.Path.Combine(serverDirRowAdjuntos, Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(contexto.instancia, contexto.numEmpresa, icodcliFusion.Value));

                            adjuntoCli.icodcli = icodcliFusion.Value;

                            var fileName = System.IO.Path.GetFileName(adjuntoCli.imagen);
                            rutaOriginal = serverDir + "\\" + adjuntoCli.imagen;
                            fichaAImagen.Add(rutaOriginal);
                            var newFileName = Ficheros.calcularNombreFichero(fileName, dir, true, false, AppContext.AppContext.GraphContext);
                            Ficheros.copiarAdjuntoACarpeta(contexto.instancia, rutaOriginal, null, dir, null, true, AppContext.AppContext.GraphContext)
                                .ConfigureAwait(false).GetAwaiter().GetResult();
                            var rowImagen = newFileName.Replace(serverDirRowAdjuntos, "");

                            linea = adjuntoCli.linea;
                            fecha = ((IAdjunto)adjuntoCli).fecha;

                            adjuntoCli.imagen = rowImagen;
                            ((propiedadesAdjun)adjuntoCli).tipoRuta = tipoRuta;

                            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoClientes(contexto.instancia, contexto.numEmpresa, adjuntoCli, contexto);
                        }
                        catch (Exception e)
                        {

                            LogManager.RecordError($"Se ha producido un error al fusionar el adjunto {rutaOriginal}", e);
                            throw e;
                        }
                        // Deletes the old attachment row of the merged client, identified by the
                        // linea and fecha captured inside the try.
                        Modelo.Factorias.Servicios.ServicioAdjuntos.borrarAdjuntoClientes(contexto.instancia, contexto.numEmpresa, icodcli
                            , linea, fecha);
                    }

                    contador++;
                    v.SetStatus("Fusionando adjuntos de la ficha...", contador / totalCounter * 100);
                }

                try
                {
                    v.SetStatus($"Fusionando datos de los {etiqueta}...", contador / totalCounter * 100);

                    // Both caches are keyed by merged icodcli and filled lazily inside the column
                    // loop. A client is collected only when some empty column makes the loop reach
                    // it before a break.
                    var telefonosRellenados = new Dictionary<int, List<string>>();
                    var direcciones = new Dictionary<int, DataTable>();
                    // Requests every column of clientes and clientesext for all clients, so the
                    // column-by-column fill covers the extended data too.
                    var datosUnificadosRow = Modelo.Factorias.Servicios.ServicioClientes.ObtenerListaClientesCamposEspecíficos(contexto.instancia, contexto.numEmpresa, tipoCliente, icodclis, "clientes.*, clientesext.*");
                    // The base row is the kept client's row. icodcli is set to icodcliFusion
                    // before saving.
                    var datosUnificadosRowPrincipal = datosUnificadosRow.AsEnumerable().FirstOrDefault(r => r.Field<int>("icodcli") == icodcliFusion.Value);
                    for (int i = 0; i < datosUnificadosRowPrincipal.ItemArray.Length; i++)
                    {
                        if (string.IsNullOrEmpty(datosUnificadosRowPrincipal[i]?.ToString()))
                        {
                            foreach (var icodcli in icodclis.Where(i2 => i2 != icodcliFusion.Value))
                            {
                                var row = datosUnificadosRow.AsEnumerable().FirstOrDefault(r => r.Field<int>("icodcli") == icodcli);
                                // Stores the merged client's three phone fields, using "" for
                                // DBNull, for use by ObtenerTelefono once the columns are unified.
                                if (!telefonosRellenados.ContainsKey(icodcli)) telefonosRellenados.Add(row.Field<int>("icodcli"), new List<string>() { row["stelefonocli"]?.ToString(), row["telefono2"]?.ToString(), row["telefono3"]?.ToString() });
                                if (!direcciones.ContainsKey(icodcli))
                                {
                                    // Each merged client's email addresses are fetched at most
                                    // once, however many empty columns revisit it.
                                    var datosDireccion = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreo(contexto.instancia, contexto.numEmpresa, icodcli);
                                    direcciones.Add(icodcli, datosDireccion);
                                }

                                // The first merged client in icodclis order with a non-empty value
                                // fills the column. break stops the search for that column only.
                                if (!string.IsNullOrEmpty(row[i]?.ToString()))
                                {
                                    datosUnificadosRowPrincipal[i] = row[i];
                                    break;
                                }
                            }

                        }
                    }

                    // Builds a clientes entity from the merged row. Empty phone fields then get
                    // phone numbers collected from the merged clients.
                    var datosUnificados = ServicioClientes.FromDataRow(datosUnificadosRowPrincipal);
                    // Each call re-reads the three current phone fields, so the next call skips a
                    // number just assigned. For example, if the kept phone is "111", telefono2 is
                    // empty in every row, and a merged client's stelefonocli was "222", then
                    // telefono2 becomes "222".
                    if (string.IsNullOrEmpty(datosUnificados.stelefonocli)) datosUnificados.stelefonocli = ObtenerTelefono(telefonosRellenados, datosUnificados);
                    if (string.IsNullOrEmpty(datosUnificados.telefono2)) datosUnificados.telefono2 = ObtenerTelefono(telefonosRellenados, datosUnificados);
                    if (string.IsNullOrEmpty(datosUnificados.telefono3)) datosUnificados.telefono3 = ObtenerTelefono(telefonosRellenados, datosUnificados);
                    datosUnificados.icodcli = icodcliFusion.Value;

                    // The kept client is saved first, and then the email addresses are copied,
                    // which reads the kept client's current addresses.
                    Modelo.Factorias.Servicios.ServicioClientes.actualizarCliente(contexto.instancia, contexto.numEmpresa, datosUnificados);
                    CopiarDireccionesCorreo(contexto, direcciones, datosUnificados);

                    contador += datosFusion.Rows.Count - 1;
                    v.SetStatus($"Fusionando datos de los {etiqueta}...", contador / totalCounter * 100);
                }
                catch (Exception e)
                {
                    LogManager.RecordError($"Se ha producido un error al fusionar los {etiqueta}.", e);
                    throw e;
                }

                // Merged clients are deleted only after the kept client has been saved with their
                // data.
                foreach (var icodcli in icodclis.Where(i => i != icodcliFusion.Value))
                {
                    v.SetStatus("Eliminando fichas fusionadas...", contador / totalCounter * 100);
                    Modelo.Factorias.Servicios.ServicioClientes.borrarCliente(contexto.instancia, contexto.numEmpresa, icodcli);

                    contador++;
                    v.SetStatus("Eliminando fichas fusionadas...", contador / totalCounter * 100);
                }

                v.SetStatus("Eliminando adjuntos duplicados...", contador / totalCounter * 100);
                // Deletes the original attachment files only after all database steps of the merge
                // have succeeded.
                foreach (var rutaImagen in fichaAImagen)
                {
                    Ficheros.eliminarFichero(contexto.instancia, contexto.numEmpresa, contexto.operador, rutaImagen, logsActivados, AppContext.AppContext.GraphContext);
                    contador++;
                    v.SetStatus("Eliminando adjuntos duplicados...", contador / totalCounter * 100);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Releases the lock of every row in datosFusion whenever locking is enabled, after
                // success or failure alike.
                if (contexto.configuracion.busarbloqueoficha)
                {
                    foreach (DataRow cliente in datosFusion.Rows)
                        Modelo.Factorias.Servicios.ServicioBloqueoFicha.liberarFichaCliente(contexto.instancia, contexto.numEmpresa, (int)cliente.Field<int>("icodcli"), contexto.operador.Operador1);
                }
            }
        }
        /// <summary>
        /// Builds the table that decides which client of a group is kept, since the caller keeps
        /// the first row. Rows are sorted by fechaAlta in the order given by orden. If exactly one
        /// client has economic data (contador &gt; 0), its row is moved to the top. If more than
        /// one has such data, null is returned and the group is not merged. If none has any, the
        /// fechaAlta order stands.
        /// </summary>
        private static DataTable ObtenerDatosFusion(ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, int idGrupo, Dictionary<int, List<int>> grupos, string orden)
        {
            var icodclis = grupos[idGrupo];
            var datosFusionRow = Modelo.Factorias.Servicios.ServicioClientes.ObtenerListaClientesCamposEspecíficos(contexto.instancia, contexto.numEmpresa, tipoCliente, icodclis, "clientes.icodcli, fechaAlta, snombrecli, snifcli, stelefonocli, telefono2, telefono3, email, tipoFichero");
            // orden is inserted verbatim into the DataView sort expression, so "DESC" gives
            // "fechaAlta DESC" and keeps the newest client first.
            datosFusionRow.DefaultView.Sort = string.Format("fechaAlta {0}", orden.ToString());
            // ToTable materializes the sorted view, so that Rows[0] follows the sort order.
            datosFusionRow = datosFusionRow.DefaultView.ToTable();

            var datosEconomicosCliente = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerContaalsaTrasEconomicosCliente(contexto.instancia, contexto.numEmpresa, grupos[idGrupo]);
            var icodclienteMasDatosEconomicos = datosEconomicosCliente.AsEnumerable().Count(r => r.Field<int>("contador") > 0);
            int? icodclienteCargarArriba = null;
            if (icodclienteMasDatosEconomicos == 1)
            {
                icodclienteCargarArriba = Convert.ToInt32(datosEconomicosCliente.AsEnumerable().FirstOrDefault(r => r.Field<int>("contador") > 0)["icodcli"]);
            }

            if (icodclienteCargarArriba != null)
            {
                // The values are copied into a fresh row because a DataRow cannot be re-added
                // after removal while still attached. The old row is then removed and the copy
                // inserted at index 0.
                var newRow = datosFusionRow.NewRow();
                var rows = datosFusionRow.Select(string.Format("icodcli = {0}", icodclienteCargarArriba.Value));
                newRow.ItemArray = rows[0].ItemArray;

                datosFusionRow.Rows.Remove(rows[0]);
                datosFusionRow.Rows.InsertAt(newRow, 0);
            }

            // Recounts the clients with economic data. More than one such client makes the choice
            // ambiguous, so the group is refused with null.
            if (datosEconomicosCliente.AsEnumerable().Count(r => r.Field<int>("contador") > 0) > 1)
                return null;
            else
                return datosFusionRow;
        }
        /// <summary>
        /// Merges custom tab values onto codigoPrincipal. For each other code in clavesLong, values
        /// whose field the kept code lacks are re-created under the kept code, and then all values
        /// of the other codes are deleted. contador is a value parameter, so the advanced value
        /// (plus one per other code) is returned for the caller to store.
        /// </summary>
        private static decimal FusionarPersovalores(ContextoUsu contexto, List<long> clavesLong, long codigoPrincipal, VentanaProgreso v, decimal total, decimal contador)
        {
            List<long> clavesEliminar = null;
            try
            {
                var persoValores = Modelo.Factorias.Servicios.ServicioPerso.ObtenerPersoValores(contexto.instancia, contexto.numEmpresa, clavesLong.ToArray());
                // The field ids the kept code already has; this list grows as values are
                // re-created, so the first code in clavesLong order wins for each field.
                var persoValoresPrincipal = persoValores.Where(p => p.codigo == codigoPrincipal).Select(p => p.idCampo).ToList();

                clavesEliminar = clavesLong.Where(c => c != codigoPrincipal).ToList();
                foreach (var codigo in clavesEliminar)
                {
                    var persoValoresUnificar = persoValores.Where(p => p.codigo == codigo && !persoValoresPrincipal.Contains(p.idCampo)).ToList();
                    foreach (var perso in persoValoresUnificar)
                    {
                        // The loaded value object is retargeted to the kept code and saved as a
                        // new value, keeping its esMultiple setting.
                        perso.codigo = codigoPrincipal;
                        Modelo.Factorias.Servicios.ServicioPerso.CrearValor(contexto.instancia, contexto.numEmpresa, perso, perso.esMultiple);
                    }
                    persoValoresPrincipal.AddRange(persoValoresUnificar.Select(p => p.idCampo));
                    contador++;
                    v.SetStatus("Fusionando datos de pestañas personalizadas...", contador / total * 100);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError("Se ha producido un error al fusionar los valores de pestañas personalizadas.", e);
                throw e;
            }

            // Deletion happens outside the try, after every value has been re-created, so the data
            // of the other codes is not lost before it is copied.
            Modelo.Factorias.Servicios.ServicioPerso.EliminarValores(contexto.instancia, contexto.numEmpresa, clavesEliminar.Cast<long>().ToList()); ;

            return contador;
        }
        /// <summary>
        /// Adds the client's three phone fields under its icodcli, using "" for DBNull.
        /// Dictionary.Add throws ArgumentException if that icodcli is already present.
        /// </summary>
        private static void RellenarTelefonosFusion(Dictionary<int, List<string>> telefonos, DataRow cliente)
        {
            telefonos.Add(cliente.Field<int>("icodcli"), new List<string>() { cliente["stelefonocli"]?.ToString(), cliente["telefono2"]?.ToString(), cliente["telefono3"]?.ToString() });
        }
        /// <summary>
        /// Walks the collected phones in dictionary enumeration order and returns the first
        /// non-empty number that matches none of the client's three current phone fields. Returns
        /// null when every number is empty or already used.
        /// </summary>
        private static string ObtenerTelefono(Dictionary<int, List<string>> telefonos, clientes cliente)
        {
            foreach (var telefono in telefonos)
            {
                foreach (var numero in telefono.Value)
                {
                    if (!string.IsNullOrEmpty(numero) && numero != cliente.stelefonocli && numero != cliente.telefono2 && numero != cliente.telefono3) return numero;
                }
            }

            return null;
        }
        /// <summary>
        /// Copies the email addresses collected from merged clients to the kept client, leaving out
        /// those the kept client already had when the copy began. Each inserted address keeps its
        /// source estado.
        /// </summary>
        private static void CopiarDireccionesCorreo(ContextoUsu contexto, Dictionary<int, DataTable> correos, clientes cliente)
        {
            var respaldoEmailCliente = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreo(contexto.instancia, contexto.numEmpresa, cliente.icodcli);
            var emailsCliente = new List<string>();
            // When the kept client has no addresses, the list stays empty and the check below lets
            // every collected address through.
            if (respaldoEmailCliente.Rows.Count > 0) emailsCliente = respaldoEmailCliente.AsEnumerable().Select(d => d.Field<string>("email")).ToList();

            foreach (var correo in correos)
            {
                foreach (DataRow direccionCorreo in correo.Value.Rows)
                {
                    if (emailsCliente.Count == 0 || !emailsCliente.Contains(direccionCorreo.Field<string>("email")))
                    {
                        var direccionCorreoAInsertar = new diremailcli();
                        direccionCorreoAInsertar.icodcli = cliente.icodcli;
                        direccionCorreoAInsertar.estado = direccionCorreo.Field<string>("estado");
                        direccionCorreoAInsertar.email = direccionCorreo.Field<string>("email");
                        // principal is always 0, so the copied addresses never replace the kept
                        // client's principal address.
                        direccionCorreoAInsertar.principal = 0;

                        Modelo.Factorias.Servicios.ServicioClientes.crearDireccionCorreo(contexto.instancia, contexto.numEmpresa, direccionCorreoAInsertar);
                    }
                }
            }
        }
        #endregion
    }
}
