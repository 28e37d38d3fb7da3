/*
 * Loads the panel's list of actions (the DataTable kept in the shared `actuaciones` field) and
 * builds its filter panel. `CargarActuaciones` picks a data source from the panel's mode: agenda
 * data supplied from outside, clinical history, client, invoice, time report, opportunity or file.
 * It then hands the table to `asignaDS`, which binds it to the current grid, reapplies sorting and
 * restores the selected row. When `FiltrarEnSql` is set, the filter panel's state is turned into
 * an SQL string by `crearFiltro`, and the query is issued again only when that string changes or a
 * reload is forced. Otherwise, filtering runs in memory through `FiltrarTabla`.
 * `InicializarFiltros` describes every filter, and the public `CargarDatos` overloads are entry
 * points that forward to `auxCargarDatos`.
 */
using DevExpress.XtraEditors.Repository;
using System.Data;
using Modelo;
using Modelo.Entidades;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Controles.IxraLix;
using DevExpress.Utils;
using Modelo.Servicios.ServicioHistorial;
using Comun.Auxiliar;

using DevExpress.XtraEditors;
using Modelo.Conversores;
using Modelo.Odontogramas.Auxiliar;
using Orden = Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden;
using filtroActuaciones = Modelo.Servicios.ServicioHistorial.ServicioHistorial.filtroActuaciones;

namespace Comun.Historial
{
    public partial class pnlListaActuaciones : MNUserControl
    {
        /// <summary>
        /// Fills `actuaciones` from the source that fits the panel's mode, then rebinds the grid.
        /// `forzarRecarga` bypasses the cached table and also clears the per-row caches below.
        /// `mantenerFilaSeleccionada` keeps the user on the same row across the reload.
        /// `planIndividual` is only forwarded to the client query.
        /// </summary>
        private void CargarActuaciones(bool forzarRecarga, bool mantenerFilaSeleccionada = false, bool planIndividual = false)
        {
            #region Filtra en el grid

            // With in-memory filtering and a table already loaded, the cached table is bound again
            // and nothing else runs. That includes the row-restore logic of `asignaDS`, the email
            // column and the notes reload.
            if (!FiltrarEnSql && actuaciones != null && !forzarRecarga)
            {
                gridActuaciones.DataSource = actuaciones;
                return;
            }

            #endregion

            #region Mantiene Fila Seleccionada
            // Stores the selected row's keys in fields so `asignaDS` can find the row again after
            // the new table is bound. This only happens when exactly one row is selected; with
            // several rows or none, no row is restored.
            if (mantenerFilaSeleccionada)
            {
                if (getCurrentGrid().SelectedRows.Count == 1)
                {
                    if (esTipoAgenda()) idAct = getIdActSeleccionado();
                    linea = getLineaSeleccionada();
                    fechaActu = getDfechaactSeleccionada();
                }
            }
            #endregion

            #region Declaracion de Variables

            // `filtroCentros` is never assigned in this method, so every query below receives null
            // for the centre filter.
            List<int> filtroCentros = null;
            // Falls back to the application-wide operator when this panel has no operator of its
            // own.
            int codOpe = operador == null ? AppContext.AppContext.operador.CodOpe : operador.CodOpe;
            List<int> filtroUsuarios = Modelo.Factorias.Servicios.ServicioOperador.obtenerUsuariosHistorialOperador(instancia, codOpe, numEmpresa);

            // When the grid is sorted by the action date, that direction is copied to
            // `OrdenDfechaactDatosCargados`, which the queries receive. If another column is
            // sorted, the previously stored direction is kept.
            var ordenadoActual = CampoOrdenacion;
            
            if (ordenadoActual.Item1 == COLUMNA_DFECHAACT)
                OrdenDfechaactDatosCargados = ordenadoActual.Item2;
            #endregion

            #region Consulta SQL

            // In agenda mode no query is made; the table already held in `_datos` becomes the
            // list.
            if (esTipoAgenda())                actuaciones = _datos;
            else if (esHistoriaClinica)
            {
                filtroActuaciones filtros = new filtroActuaciones();
                filtros.filtroUsuarios = filtroUsuarios;
                filtros.filtroCentros = filtroCentros;

                // The clinical history query always uses ascending order, whatever the grid's
                // sort.
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesCliente(instancia, numEmpresa, inumexp, filtros, Orden.Ascendente);
            }
            else if (EsCliente || HistorialExpedienteEnCliente)
            {
                // Limits the load to actions in the agenda only when the Notes view is shown and
                // `MarcaActuacionesAgenda` is on.
                bool soloAgenda = ModoVista == EModoVista.Notas && MarcaActuacionesAgenda;
                // Assigns `actuaciones` itself, through a progress dialog, and may return without
                // querying when the SQL filter has not changed.
                obtenerActuacionesCliente(filtroUsuarios, planIndividual, filtroCentros, forzarRecarga, soloAgenda);
            }
            else if (esFactura)
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesconMarcaCobro(instancia, numEmpresa, inumexp, iyear);
            else if (esTimeReport)
            {
                actbusc actuac = new actbusc();
                // Exactly one of the two time report flags is set, depending on whether the panel
                // shows expenses or time entries.
                actuac.gastosTR = actuacion == Actuaciones.actuTRGasto;
                actuac.tiemposTR = actuacion == Actuaciones.actuTRTiempo;
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpedienteFiltrado(instancia, numEmpresa, inumexp, iyear, actuac, OrdenDfechaactDatosCargados);

            }
            
            else if (EsOportunidad)
            {
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesPorOportunidad(instancia, numEmpresa, inumexp, soloRecobros, OrdenDfechaactDatosCargados);
            }
            else
            {
                bool soloAgenda = ModoVista == EModoVista.Notas && MarcaActuacionesAgenda;
                obtenerActuacionesExpediente(filtroUsuarios, filtroCentros, forzarRecarga, soloAgenda);

            }

            // Runs for every branch, so the email-flag column is added whatever source produced
            // the table.
            datosAsociados.AñadirColumnaTieneCorrreo(actuaciones);

                #endregion

            #region actualizar grid

            // A forced reload discards the cached personalised values, appointment states and
            // per-row history tables, so they are rebuilt against the new rows rather than the old
            // ones.
            if (forzarRecarga)
            {
                datosAsociados.Reiniciar();

                persoValoresSegexp = null;
                persoValoresSegcli = null;
                _EstadosCita = null;
                tablasHistorial = new Dictionary<int, DataRow[]>();
            }
            // Binds to whichever grid is current, not always `gridActuaciones`.
            asignaDS(getCurrentGrid());

            DeshabilitarEdicion();

            #endregion
            // The notes panel is hidden in report view. In Notes view, the notes are reloaded
            // after every load that reaches this point.
            if (TipoVista == TipoVistaHistorial.Informe) pnlNotas.Visible = false;
            if (ModoVista == EModoVista.Notas) CargarNotasHistorial();
        }

        /// <summary>
        /// Runs the client query on a `ProgressForm` worker while a modal progress dialog is shown.
        /// The arguments travel as an object array whose order `dw_actuacionesCliente` relies on.
        /// </summary>
        private void obtenerActuacionesCliente(List<int> filtroUsuarios, bool planIndividual, List<int> filtroCentros, bool forzarRecarga, bool soloAgenda = false)
        {
            var worker = new ProgressForm("Cargando Historial...");
            // set up the event handlers
            worker.DoWork += dw_actuacionesCliente;

            // The filter string is built before the cache check, because that check compares it
            // with the string used for the last load.
            string filtroSQL = FiltrarEnSql ? crearFiltro() : string.Empty;

            // Skips the query when SQL filtering is on, a table exists and the filter text equals
            // the one last loaded. A forced reload always queries.
            if (!forzarRecarga && FiltrarEnSql && actuaciones != null && this.FiltroBusquedaAnterior == filtroSQL)
                return;


            // setup the arguments
            worker.Argument = new object[] { filtroUsuarios, planIndividual, filtroCentros, filtroSQL, soloAgenda };

            // show your form.. in this case inproccess
            DialogResult result = worker.ShowDialog();

        }
        /// <summary>
        /// Worker handler. The array indexes 0 to 4 must match the order packed in
        /// `obtenerActuacionesCliente`; a different order fails at the casts.
        /// </summary>
        private void dw_actuacionesCliente(ProgressForm sender, DoWorkEventArgs e)
        {
            // get the argument values in local variables
            object[] objects = (object[])e.Argument;
            List<int> filtroUsuarios = (List<int>)objects[0];
            bool planIndividual = (bool)objects[1];
            List<int> filtroCentros = (List<int>)objects[2];
            string filtroSQLAActuaciones = (string)objects[3];
            bool soloAgenda = (bool)objects[4];

            // The row limit asks for one more row than `LimiteActuacionesMostrar`: with a limit of
            // 500 the query gets 501. A limit of 0 or less is sent as 0.
            if (HistorialExpedienteEnCliente)
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpedienteDeCliente(instancia, numEmpresa, inumexp, filtroUsuarios, false, planIndividual, filtroCentros, ActuacionPredef, "1", OrdenDfechaactDatosCargados, filtroSQLAActuaciones, LimiteActuacionesMostrar > 0 ? LimiteActuacionesMostrar + 1 : 0, configuracion, soloAgenda);
            else
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesCliente(instancia, numEmpresa, inumexp, new filtroActuaciones { soloRecobros = soloRecobros, filtroUsuarios = filtroUsuarios, planTrabajo = planIndividual, filtroCentros = filtroCentros, filtroSQL = filtroSQLAActuaciones, rowLimit = LimiteActuacionesMostrar > 0 ? LimiteActuacionesMostrar + 1 : 0, soloAgenda = soloAgenda }, OrdenDfechaactDatosCargados);

            // Records the filter used so that the next call with the same filter can skip the
            // query.
            FiltroBusquedaAnterior = filtroSQLAActuaciones;
        }
        /// <summary>
        /// Loads a file's actions synchronously. It uses the same skip rule as the client path: no
        /// forced reload, SQL filtering on, the same filter string and a table already loaded.
        /// </summary>
        private void obtenerActuacionesExpediente(List<int> filtroUsuarios, List<int> filtroCentros, bool forzarRecarga, bool soloAgenda = false)
        {
            string filtroSQLAActuaciones = FiltrarEnSql ? crearFiltro() : string.Empty;

            int maxRows = LimiteActuacionesMostrar > 0 ? LimiteActuacionesMostrar + 1 : 0;

            if (!forzarRecarga &&
                FiltrarEnSql &&
                    FiltroBusquedaAnterior == filtroSQLAActuaciones &&
                    actuaciones != null)
                return;

            // Pestaña tipo "Timeline" de Historial de tareas del expediente
            if (EsPestanaHistorialTareas)
            {
                /// que solo recopile tareas
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesOportunidadPorExpRelacionado(instancia, numEmpresa, inumexp, iyear, Orden.Ascendente);
            }
            else
            {
                // Both calls load the complete file history. Only this branch passes
                // `ActuacionPredef` and "1"; the other passes null for both.
                if (MostrarColsOcupacion)
                {
                    // este es para la vista principal de Historial
                    actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpedienteCompletas(instancia, numEmpresa, inumexp,
                        iyear, filtroUsuarios, false, false, filtroCentros, ActuacionPredef, "1",
                        OrdenDfechaactDatosCargados, filtroSQLAActuaciones, soloAgenda);
                }
                else
                {
                    actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpedienteCompletas(instancia, numEmpresa, inumexp, iyear, filtroUsuarios, false, false, filtroCentros, null, null,
                           OrdenDfechaactDatosCargados, filtroSQLAActuaciones, soloAgenda);
                }
            }
            // Stored after either branch, including the task timeline, so the cache check above
            // stays accurate.
            FiltroBusquedaAnterior = filtroSQLAActuaciones;
        }


        /// <summary>
        /// Both button panels follow `_habilitarEdicion`, so editing controls are enabled or
        /// disabled together after each load.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            pnlBotonesGrid.Enabled = _habilitarEdicion;
            pnlBotonesGridImagen.Enabled = _habilitarEdicion;
        }

        /// <summary>
        /// Binds `actuaciones` to the given grid and restores a selection. `SelectionChanged` stays
        /// detached for the whole process, so binding, sorting and reselecting raise no
        /// intermediate selection events. Does nothing if no table is loaded.
        /// </summary>
        private void asignaDS(GarraNix grid)
        {
           
            if (actuaciones == null) return;
            grid.SelectionChanged -= gridActuaciones_SelectionChanged;

            // Filtramos aqui para poder coger la columna de DetalleFacturable que no está disponible para el grid
            if (!esTipoAgenda() && !FiltrarEnSql && !HistorialExpedienteEnCliente)
                FiltrarTabla(false);

            // In-memory filtering has just been applied above when it applies. The grid receives
            // the table's current `DefaultView.RowFilter`, plus multi-select only in the
            // `SeleccionMultiple` view type.
            grid.FiltrarYAsignarDataSource(actuaciones, actuaciones.DefaultView.RowFilter, _tipoVista == TipoVistaHistorial.SeleccionMultiple, null);

            // `grid_Sorted` is detached while the saved row order is applied, so that reordering
            // is not handled as a user sort.
            grid.Sorted -= grid_Sorted;
            grid.OrdenarFilasRegistro();
            
            grid.Sorted += grid_Sorted;

            // Selection priority: first the agenda id, then line plus date, otherwise the last row
            // when sorted by date descending. Each saved key is reset after use, so a restore
            // happens only once per capture.
            if (esTipoAgenda() && !string.IsNullOrEmpty(idAct))
            {
                var colNombreValores = new Dictionary<string, object>();
                colNombreValores.Add(COLUMNA_IDACT, idAct);

                grid.SeleccionarFila(colNombreValores);
                idAct = null;
            }
            else if (fechaActu != DateTime.MinValue && linea >= 0)
            {
                var colNombreValores = new Dictionary<string, object>();
                colNombreValores.Add("linea", linea);
                colNombreValores.Add(COLUMNA_DFECHAACT, fechaActu);

                grid.SeleccionarFila(colNombreValores);
                fechaActu = DateTime.MinValue;
                linea = -1;
            }
            else
            {
                // With the date column sorted descending, the last row is selected. With any other
                // column or direction, the grid's default selection is left as it is.
                var ordenadoActual = CampoOrdenacion;
                if (ordenadoActual.Item1 == COLUMNA_DFECHAACT  &&
                    ordenadoActual.Item2 == Orden.Descendente)
                    getCurrentGrid().SeleccionarUltimaFila();
            }

            grid.SelectionChanged += gridActuaciones_SelectionChanged;
            // The handler is called once by hand so that dependent views update for the final
            // selection, which happened while the event was detached.
            gridActuaciones_SelectionChanged(this, EventArgs.Empty); // este evento hay que lanzarlo explícitamente debido a que estaba anulado al principio

        }

        /// <summary>
        /// Reapplies the current filters. In SQL mode it reloads through
        /// `CargarActuaciones(false)`, which queries only if the filter text changed. This does not
        /// recurse, because `asignaDS` calls back here only when `FiltrarEnSql` is off.
        /// </summary>
        private void FiltrarTabla(bool deshabilitarEventoSelectionChanged = true)
        {
            if (FiltrarEnSql)
                CargarActuaciones(false);

            if (actuaciones == null) return;

            // In SQL mode the filter is already in the query, so the grid gets an empty filter. In
            // memory mode, `crearFiltro` supplies the row filter.
            string filtroSQLA = FiltrarEnSql ? string.Empty : crearFiltro();
            GarraNix gridAux = getCurrentGrid();
            // `gridActuaciones_SelectionChanged` is handed to the grid only when
            // `deshabilitarEventoSelectionChanged` is true. `asignaDS` passes false because it has
            // already detached the handler.
            gridAux.FiltrarYAsignarDataSource(actuaciones, filtroSQLA, SeleccionMultiple, deshabilitarEventoSelectionChanged ? gridActuaciones_SelectionChanged : (EventHandler)null);

            // Indicators are recalculated after each filter except in opportunity mode.
            if (!EsOportunidad)
                recalcularActualizarindicadores();
        }

        /// <summary>
        /// Always removes the handler first, so repeated activation never subscribes it twice.
        /// </summary>
        private void ActivarEventoFiltroCambiado(bool activar)
        {
            pnlFiltro.FiltroCambiado -= pnlFiltro1_FiltroCambiado;
            if (activar)
                pnlFiltro.FiltroCambiado += pnlFiltro1_FiltroCambiado;
        }

        /// <summary>
        /// In SQL mode, column names start with a "{0}" placeholder, for example "{0}tipo" instead
        /// of "tipo".
        /// </summary>
        private string PrefijoTablaQuery => FiltrarEnSql ? "{0}" : string.Empty;

        /// <summary>
        /// Builds the filter panel's text, combo and date filters for the current mode. The change
        /// event is off while the lists are assigned, so setup does not trigger reloads; it is
        /// turned back on at the end.
        /// </summary>
        private void InicializarFiltros()
        {
            ActivarEventoFiltroCambiado(false);
            
            var opcionesGuardarRegistro = new OpcionesGuardarRegistro()
            {
                GuardarTextoBusqueda = false,
                GuardarFiltroPrincipalPorComboBox = false,
                GuardarPeriodoFechas = true
            };

            var claveRegistro = calcularClaveRegistro(CLAVE_FILTROS);
          
            // The user filter points at "subusu.nombre" in SQL mode and at the "usuario" column in
            // memory.
            List<FiltroDataTable> listFiltrosBasicos = new List<FiltroDataTable>()
            {
                new FiltroDataTable(Modelo.Configuracion.EtiquetasIni.GetInstance(instancia, false).cliUsuario, FiltrarEnSql ? "subusu.nombre" : "usuario")
            };

            if (configuracion.vertipoactuseg == 1 && !esSesionFormativa)
                listFiltrosBasicos.Add(new FiltroDataTable(esHistoriaClinica ? "Tipo" : "Tipo Actuación", $"{PrefijoTablaQuery}tipo"));

            if (!esFactura && !esHistoriaClinica)
            {
                // Plan Individual filters are offered only while that tab is selected when the
                // filters are built.
                if (tabPestaña.SelectedTabPage != null && tabPestaña.SelectedTabPage.Text == "Plan Individual")
                {
                    listFiltrosBasicos.Add(new FiltroDataTable("Tipo PIA", $"{PrefijoTablaQuery}tipoplantrabajo"));
                    listFiltrosBasicos.Add(new FiltroDataTable("Objetivo", $"{PrefijoTablaQuery}sobjetivo"));
                }

                if (configuracion.vertipoplazoseg == 1)
                    listFiltrosBasicos.Add(new FiltroDataTable("Tipo Plazo", $"{PrefijoTablaQuery}tipoactu"));

                if (configuracion.verrefseg == 1)
                    listFiltrosBasicos.Add(new FiltroDataTable("Referencia", $"{(FiltrarEnSql ? "actuaci." : "")}referencia"));

                if (configuracion.bverfaseseg == 1)
                    listFiltrosBasicos.Add(new FiltroDataTable("Fase", $"{PrefijoTablaQuery}fase"));

                if (HistorialExpedienteEnCliente)
                {
                    listFiltrosBasicos.Add(new FiltroDataTable("Num. Exp.", $"{PrefijoTablaQuery}expediente", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto));
                    listFiltrosBasicos.Add(new FiltroDataTable("Año Exp.", $"{PrefijoTablaQuery}iyear", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Texto));
                    listFiltrosBasicos.Add(new FiltroDataTable("Tipo Exp.", $"{PrefijoTablaQuery}tipoexp"));
                    listFiltrosBasicos.Add(new FiltroDataTable("Descripción Exp.", $"{PrefijoTablaQuery}descripcionexp"));
                    listFiltrosBasicos.Add(new FiltroDataTable("Ref. Propia Exp.", $"{PrefijoTablaQuery}srefabogado"));
                }

                // Adds at most one quick filter: the first one defined for the appointment state
                // column in the "ControlHistorial" quick filters.
                if (!FiltrarEnSql && configuracion.bversalaespera != 0)
                {
                    var listaFiltrosRapidos = Modelo.Factorias.Servicios.ServicioGestorConsultas.ObtenerListaFiltrosRapidos(instancia, numEmpresa, "ControlHistorial", operador)
                        .Where(x => x.campo == COLUMNA_ID_ESTADO_CITA)
                        .ToList();
                    var filtrosRapidoEtiqueta = Comun.Auxiliar.FiltroDataTable.ListFiltroRapidoToListFiltroDataTable(instancia, numEmpresa, listaFiltrosRapidos);
                    if (filtrosRapidoEtiqueta.Any())
                    {
                        listFiltrosBasicos.Add(filtrosRapidoEtiqueta.First()); // solo aqui pq puede haber varios en el futuro
                    }
                }
            }

            // These filters are built only in memory mode.
            if (!FiltrarEnSql)
            {
                if (!esHistoriaClinica)
                {
                    listFiltrosBasicos.Add(new FiltroDataTable("Notas", $"{PrefijoTablaQuery}notas"));
                }

                if (esSesionFormativa)
                {
                    listFiltrosBasicos.Add(new FiltroDataTable("Día de la semana", "diaSemana"));
                    listFiltrosBasicos.Add(new FiltroDataTable("Alumno", "nomalumnos"));
                }
                else if (!esHistoriaClinica)
                {
                    Dictionary<object, string> filtroSemana = new Dictionary<object, string>();
                    filtroSemana.Add("", "Todos");
                    filtroSemana.Add("Lunes", "Lunes");
                    filtroSemana.Add("Martes", "Martes");
                    filtroSemana.Add("Miercoles", "Miercoles");
                    filtroSemana.Add("Jueves", "Jueves");
                    filtroSemana.Add("Viernes", "Viernes");
                    filtroSemana.Add("Sabado", "Sabado");
                    filtroSemana.Add("Domingo", "Domingo");
                    listFiltrosBasicos.Add(new FiltroDataTable("Día de la semana", "diaSemana", filtroSemana, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox));
                }
            }

            string filtroNombreActua = esHistoriaClinica ? "Descripción" : "Actuación";
            // On the odontogram tab of a patient, tooth and face filters are added and the main
            // text filter is relabelled "Descripción".
            if (EsPaciente(true) && tabPestaña.TabPages.Count > 0 && tabPestaña.SelectedTabPage.Text == HISTORIAL_ODONTOGRAMA)
            {
                listFiltrosBasicos.Add(new FiltroDataTable("Pieza", COLUMNA_PIEZA_ODONTOGRAMA));

                Dictionary<object, string> filtroCaras = new Dictionary<object, string>();
                foreach (Modelo.Odontogramas.Auxiliar.Globales.TipoCara tipoCara in Enum.GetValues(typeof(Modelo.Odontogramas.Auxiliar.Globales.TipoCara)))
                {
                    // Face options are keyed by the enum's integer value and labelled with its
                    // description.
                    filtroCaras.Add((int)tipoCara, tipoCara.ToDescription());
                }
                listFiltrosBasicos.Add(new FiltroDataTable("Cara", COLUMNA_CARA_ODONTOGRAMA, filtroCaras));
                filtroNombreActua = "Descripción";
            }
            // The main text filter is always inserted first, after the odontogram branch, so it
            // carries the label that branch chose.
            listFiltrosBasicos.Insert(0, new FiltroDataTable(filtroNombreActua, $"{PrefijoTablaQuery}sactuacion"));

            if (!FiltrarEnSql & configuracion.bVerJuzgadoSeg && JuzgadosExpediente != null && !esFactura && !esHistoriaClinica)
            {
                // A court combo is built here, so the combo choice is also saved to the registry.
                opcionesGuardarRegistro.GuardarFiltroPrincipalPorComboBox = true;

                Dictionary<Object, String> JuzgadosES = new Dictionary<Object, String>();
                JuzgadosES.Add("", "Todos");
                foreach (DataRow drAux in JuzgadosExpediente.Rows)
                {
                    string sJudgAux = Convert.ToString(drAux["juzgado"]);
                    string sNumasunto = Convert.ToString(drAux["numasunto"]);
                    string sProcedimiento = Convert.ToString(drAux["procedimiento"]);
                    string sFase = Convert.ToString(drAux["faseproc"]);
                    var juzgado = new List<string>() { sJudgAux, sNumasunto, sProcedimiento, sFase };
                    // Joins only the non-empty parts: court "A", empty case number and procedure
                    // "P" give "A - P". Rows that produce the same text appear once, thanks to the
                    // `ContainsKey` check.
                    string juzgadoFullName = String.Join(" - ", juzgado.Where(s => !String.IsNullOrEmpty(s)));
                    if (!JuzgadosES.ContainsKey(juzgadoFullName))
                        JuzgadosES.Add(juzgadoFullName, juzgadoFullName);
                }

                FiltroDataTable filtroDataTable = new FiltroDataTable("Juzgado", $"c_juzgadodesc", JuzgadosES, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox);
                // The registry subkey includes the file's year and number, so the saved court
                // choice is kept per file.
                filtroDataTable.SubclaveRegistro = "-EXP_" + iyear + "_" + inumexp;
                listFiltrosBasicos.Add(filtroDataTable);
            }

            if (!esHistoriaClinica)
            {
                if (mostrarFiltroDiagnostico && configuracion.bVerDiagnosticos)
                    listFiltrosBasicos.Add(new FiltroDataTable("Diagnóstico", $"{PrefijoTablaQuery}diagnostico"));


                var citasFiltroSiNo = new Dictionary<Object, String>();
                citasFiltroSiNo.Add("", "Todos");
                citasFiltroSiNo.Add(1, "Sí");
                citasFiltroSiNo.Add(0, "No");
                listFiltrosBasicos.Add(new FiltroDataTable("En Agenda", $"{PrefijoTablaQuery}agenda", citasFiltroSiNo, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox));

                // In the history module, state is a combo filter; elsewhere it becomes the panel's
                // consultation filter labelled "Estado".
                if (esModuloHistorial)
                {
                    var estadoFiltro = new Dictionary<Object, String>();
                    estadoFiltro.Add("", "Todas");
                    estadoFiltro.Add(1, "Realizadas");
                    estadoFiltro.Add(0, "Pendientes");
                    listFiltrosBasicos.Add(new FiltroDataTable("Estado", $"{COLUMNA_ACTUREALIZADA}", estadoFiltro, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox));
                }
                else
                {
                    pnlFiltro.FiltrosConsultaEtiqueta = "Estado";

                    // De esta se realizan contra dataTable. Para que funcione como sql directa hay que añadir IFNULL en los campos numericos.
                    pnlFiltro.FiltrosConsulta = new List<FiltroConsulta>
                    {
                        new FiltroConsulta("Todas", ""),
                        new FiltroConsulta("Realizadas", $"{PrefijoTablaQuery}acturealizada = 1", COLUMNA_ACTUREALIZADA),
                        new FiltroConsulta("Pendientes", $"{PrefijoTablaQuery}acturealizada = 0", COLUMNA_ACTUREALIZADA)
                    };
                }
            }


            // The date filters cover action, creation and completion dates, with the same prefix
            // rule as the text filters.
            List<FiltroDataTable> listFiltrosFecha = new List<FiltroDataTable>()
            {
                new FiltroDataTable("F. Actuación" , $"{PrefijoTablaQuery}{COLUMNA_DFECHAACT}"),
                new FiltroDataTable("F. Alta" , $"{PrefijoTablaQuery}dfechanotificacion"),
                new FiltroDataTable("F. Realización" , $"{PrefijoTablaQuery}fecharealizacion"),
            };

            if (!FiltrarEnSql && configuracion.bVerComunicaciones && !esFactura && !esHistoriaClinica)
            {
                var filtroComunicado = new Dictionary<Object, String>();
                filtroComunicado.Add("", "Todas");
                filtroComunicado.Add(1, "Notificado");
                filtroComunicado.Add(0, "No Notificado");
                listFiltrosBasicos.Add(new FiltroDataTable("Comunicado MN", $"comunicadoMn", filtroComunicado, Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaClaveValorComboBox));
            }

            // In agenda mode, a `PersoCamposManager` is built with 1 when `EsCliente` and with 2
            // when `VerExpedientes`; each adds its filters. When both apply, the field keeps the
            // second manager.
            if (esTipoAgenda())
            {
                if (EsCliente)
                {
                    persoCamposManager = new PersoCamposManager(1);
                    persoCamposManager.AgregarFiltrosRapidos(listFiltrosBasicos, listFiltrosFecha);
                }
                if (configuracion.VerExpedientes)
                {
                    persoCamposManager = new PersoCamposManager(2);
                    persoCamposManager.AgregarFiltrosRapidos(listFiltrosBasicos, listFiltrosFecha);
                }
            }
            else if (!FiltrarEnSql && !esFactura && !esHistoriaClinica)
                persoCamposManager.AgregarFiltrosRapidos(listFiltrosBasicos, listFiltrosFecha);

            // In SQL mode every basic filter becomes a LIKE condition; date filters are left
            // unchanged.
            if (FiltrarEnSql)
            {
                foreach (FiltroDataTable filtro in listFiltrosBasicos)
                    filtro.TipoConsulta = FiltroDataTable.eFiltro.SqlLike;

                pnlFiltro.CampoFiltroColor = $"{PrefijoTablaQuery}backcolor";
            }

            pnlFiltro.FiltrosBuscar = listFiltrosBasicos;

            // Date filters are assigned only when `OrdenPanelFiltrosInverso` is off.
            if (!OrdenPanelFiltrosInverso) pnlFiltro.FiltrosFecha = listFiltrosFecha;

            // Only the first initialisation loads the saved filter state and applies it once;
            // later calls keep the panel's current values. `CargarDatos` with
            // `fForzarRecalculoFiltro` clears `FiltroInicializado`, so this step runs again.
            if (!FiltroInicializado)
            {
                pnlFiltro.ClaveRegistro = claveRegistro;
                pnlFiltro.CargarFiltroRegistro(opcionesGuardarRegistro);
                FiltroInicializado = true;
                FiltrarTabla();
            }

            // Training sessions get an extra "Ocupación" filter on the `cursoCompleto` flag.
            if (esSesionFormativa)
            {
                List<FiltroConsulta> listFiltrosConsul = new List<FiltroConsulta>
                {
                    new FiltroConsulta("Libre", "(cursoCompleto = 0)" ),
                    new FiltroConsulta("Completo", "(cursoCompleto = 1)" ),
                    new FiltroConsulta("Todas", "" )
                };

                pnlFiltro.EtiquetaFiltroConsultaAdicional = "Ocupación";
                pnlFiltro.ListaFiltroConsultaAdicional = listFiltrosConsul;
            }

            pnlFiltro.Instancia = instancia;
            pnlFiltro.NombreFiltroColor = "icbLabel";
            // Re-enabled last, so only user changes made after setup trigger filtering.
            ActivarEventoFiltroCambiado(true);
        }
        /// <summary>
        /// Client entry point: passes -1 as the year to the file-style overload.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodcli)
        {
            CargarDatos(contexto, icodcli, -1);
        }

        /// <summary>
        /// Opportunity entry point: stores the parent callbacks and the opportunity, then loads
        /// with -2 as the year.
        /// </summary>
        public void CargarDatosOportunidad(ContextoUsu contexto, int icodopor, Action<oporcli> actualizarCallback = null, Action guardarCallback = null, bool recargarEnAlta = true, oporcli oportunidad = null)
        {
            ActualizarPadre = actualizarCallback;
            GuardarOportunidad = guardarCallback;
            _recargarEnAlta = recargarEnAlta;
            _oportunidad = oportunidad;
            CargarDatos(contexto, icodopor, -2);
        }

        /// <summary>
        /// File entry point: keeps the current filter state and loads as a file history, not as an
        /// invoice or clinical history.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear)
        {
            CargarDatos(contexto, inumexp, iyear, false, false, false);
        }


        // nuevo metodo para el historial de expediente para que el filtro lo cargue desde cero
        public void CargarDatos(ContextoUsu contexto, int inumexp, int iyear, bool fForzarRecalculoFiltro, bool esFactura = false, bool esHistoriaClinica = false)
        {
            // Clearing `FiltroInicializado` makes `InicializarFiltros` load the saved filters and
            // apply them again.
            if (fForzarRecalculoFiltro) FiltroInicializado = false;

            // The reload flag comes from `RecargarSiempre`, so this call reuses cached data unless
            // that property is set.
            auxCargarDatos(contexto, inumexp, iyear, RecargarSiempre, false, true, null, esFactura, false, esHistoriaClinica);
        }

        /// <summary>
        /// Agenda entry point: the table is supplied by the caller and a reload is always forced.
        /// `idAct` is stored so that `asignaDS` selects that action after binding.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, DataTable datos, string idActSeleccionada = null, bool vistaDisponibilidad = false)
        {
            Controles.AuxGrids.DoubleBuffered(getCurrentGrid(), true);
            idAct = idActSeleccionada;
            auxCargarDatos(contexto, -1, -1, true, false, true, datos, false, vistaDisponibilidad);
        }
    }
}
