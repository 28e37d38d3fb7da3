/*
 * Builds the column layout of a history grid according to the mode the panel is in: agenda,
 * recovery-only, invoice, clinical history, or the general actuation history with its time-report,
 * training-session and opportunity variants. Most of the visible columns in the general branch
 * depend on configuration flags, operator settings, the selected tab and whether the grid is the
 * treatments grid. After the list is built, it is handed to the grid in one call. Formatting and
 * sorting handlers, row colouring and multi-selection are then wired up. The grid's Tag marks a
 * finished build, so any later call only readjusts the existing layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Historial.Auxiliar;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraScheduler;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Factorias;
using Modelo.Interfaces;
using Modelo.Configuracion;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns.AppearanceProvider;
using Comun.Properties;
using DevExpress.XtraCharts;
using DevExpress.XtraScheduler.Reporting;
using DevExpress.XtraReports.UI;
using Modelo.Entidades;
using Comun.AppContext;
using DevExpress.XtraBars;
using static Comun.AppContext.AppContext;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraRichEdit;
using System.Linq.Expressions;
using System.Data.SqlClient;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaActuaciones
    {
        #region Métodos Grid Historial

        /// <summary>
        /// Builds the columns of the given grid the first time it is called for it. The same method
        /// serves both the main history grid and gridTratamientos, and comparisons against
        /// gridTratamientos drop or rename several columns for the treatments grid.
        /// </summary>
        private void CrearRejilla(GarraNix grid)
        {
            // Configurable label used as the header of the user or responsible column in several
            // branches, so those columns follow the configured wording rather than a fixed text.
            string etiquetaCliente = Modelo.Configuracion.EtiquetasIni.GetInstance(instancia, false).cliUsuario;
            // A null Tag is read as false, so a grid that was never built enters the build branch.
            // Only the assignment at the end of the build branch sets it to true.
            if (Convert.ToBoolean(grid.Tag ?? false))
            {
                // Grid already built: nothing is cleared or re-added here, and the event handlers
                // attached further down are not subscribed a second time.
                ReajustarRejilla();
            }
            else
            {
                // The registry key is derived from a suffix for the current mode and is assigned
                // before any column is added to the grid.
                grid.ClaveRegistro = calcularClaveRegistro(getSufijoRegistroRejilla());

                // Both the custom column list and the underlying grid columns are emptied, so a
                // rebuild does not keep columns from an earlier layout.
                if (grid.Columnas != null)
                {
                    grid.Columnas.Clear();
                    grid.Columns.Clear();
                }
                // Each branch below fills this list. The agenda branch replaces it with the list
                // returned by ObtenerColumnasAgenda instead of adding to it.
                List<IColumnaGrid> columnas = new List<IColumnaGrid>();

                // The modes are tested in this order, so agenda wins over recovery-only and
                // invoice, and invoice wins over the general history branch.
                if (esTipoAgenda())
                {
                    // The agenda column set comes from a helper, and the custom agenda columns are
                    // appended to that same list afterwards.
                    columnas = ObtenerColumnasAgenda();

                    CargarColumnasPersonalizadasAgenda(columnas);
                }
                else if (soloRecobros)
                {
                    // The recovery-only layout is a short ledger of date, description, incoming
                    // and outgoing amounts, and user.
                    columnas.Add(new ColumnaGridTexto("Fecha", COLUMNA_DFECHAACT, 125));
                    columnas.Add(new ColumnaGridTexto("Descripcion", COLUMNA_DESCRIPCION, 100));

                    // Incoming is bound to precio and outgoing to preciocoste, the same fields
                    // that carry price and cost in the general branch.
                    columnas.Add(new ColumnaGridTexto("Entrada", "precio", 100));
                    columnas.Add(new ColumnaGridTexto("Salida", "preciocoste", 100));

                    columnas.Add(new ColumnaGridTexto(etiquetaCliente, "usuario", 100));

                    // The hidden line and treatment-flag columns keep these fields in the grid's
                    // column set without showing them.
                    columnas.Add(new ColumnaGridTexto("Linea", "linea", 100, visible: false));
                    columnas.Add(new ColumnaGridTexto("", "estratamiento", 100, visible: false));
                }
                else if (esFactura)
                {
                    // The invoice layout shows the amount in precio together with time,
                    // realisation date and actuation type.
                    columnas.Add(new ColumnaGridTexto("Fecha", COLUMNA_DFECHAACT, 125));
                    columnas.Add(new ColumnaGridTexto("Descripcion", COLUMNA_DESCRIPCION, 100));

                    columnas.Add(new ColumnaGridTexto("Importe", "precio", 100));
                    columnas.Add(new ColumnaGridTexto("Tiempo", "tiempo", 100));

                    // In this layout the client label heads subusu, while its code codsubusu is
                    // kept in a hidden column.
                    columnas.Add(new ColumnaGridTexto(etiquetaCliente, "subusu", 100));
                    columnas.Add(new ColumnaGridTexto("F.Realización", "dfecharec", 100));
                    columnas.Add(new ColumnaGridTexto("Tipo Actuación", "tipo", 100));

                    columnas.Add(new ColumnaGridTexto("Linea", "linea", 50, visible: false));
                    columnas.Add(new ColumnaGridTexto("codsubusu", "codsubusu", 50, visible: false));
                }
                else
                {

                    // The clinical history layout is a fixed, short set. It skips the
                    // configuration-dependent columns of the general branch.
                    if (esHistoriaClinica)
                    {
                        // Hidden identifier and line columns keep these fields in the column set
                        // without displaying them.
                        columnas.Add(new ColumnaGridTexto("", COLUMNA_IDACT, 50, visible: false));
                        columnas.Add(new ColumnaGridTexto("", "linea", 50, visible: false));

                        columnas.Add(new ColumnaGridFecha("Fecha", COLUMNA_DFECHAACT, true));
                        columnas.Add(new ColumnaGridTexto("Descripción", COLUMNA_DESCRIPCION, 250));
                        columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 100));
                        columnas.Add(new ColumnaGridTexto(etiquetaCliente, "usuario", 100));
                        // The attachments column is built by datosAsociados, the same helper the
                        // general actuation branch uses.
                        columnas.Add(datosAsociados.CrearColumnaAdjuntos());
                        columnas.Add(new ColumnaGridHora("Hora", COLUMNA_HORA_INICIO_TRATAMIENTO, false));
                        // With verrefseg set to 1, the reference column is added here but kept
                        // hidden. In the general actuation branch it is shown.
                        if (configuracion.verrefseg == 1) columnas.Add(new ColumnaGridTexto("Ref", "referencia", 20, visible: false));
                    }
                    else
                    {
                        // When the expediente history is shown inside a client, the year, number,
                        // type, description and references of the expediente are added. The
                        // remaining branches only carry hidden key columns.
                        if (HistorialExpedienteEnCliente)
                        {
                            columnas.Add(new ColumnaGridTexto("", COLUMNA_IDACT, 50, visible: false));
                            columnas.Add(new ColumnaGridTexto("", "codigo", 50, visible: false));
                            columnas.Add(new ColumnaGridTexto("Año Exp.", "iyear", 50, true));
                            columnas.Add(new ColumnaGridTexto("Num. Exp.", "expediente", 50, true));
                            columnas.Add(new ColumnaGridTexto("Tipo Exp.", "tipoexp", 50, true));
                            columnas.Add(new ColumnaGridTexto("Descripción Exp.", "descripcionexp", 100, false));
                            columnas.Add(new ColumnaGridTexto("Ref. Propia Exp.", "srefabogado", 50, false));
                            columnas.Add(new ColumnaGridTexto("Num. Asunto", "snumasunto", 50, false));
                            columnas.Add(new ColumnaGridTexto("", "linea", 50, visible: false));
                        }
                        else
                        {
                            // Outside that case, only hidden key columns plus a creation-date
                            // column are added before the actuation-specific columns.
                            columnas.Add(new ColumnaGridTexto("", COLUMNA_IDACT, 50, visible: false));
                            columnas.Add(new ColumnaGridTexto("", "codigo", 50, visible: false));
                            columnas.Add(new ColumnaGridTexto("", "iyear", 50, visible: false));
                            columnas.Add(new ColumnaGridTexto("", "linea", 50, visible: false));
                            columnas.Add(new ColumnaGridFecha("Fecha Creación", "fcreacionact", 100, false));
                        }

                        // The largest layout is the plain actuation history of anything that is
                        // not an opportunity. The later else-if branches cover time reports,
                        // training sessions and opportunities.
                        if ((int)actuacion == (int)Actuaciones.actu && !EsOportunidad)
                        {
                            // Introducimos una columna más del Tipo de Tarea. Y la marcamos para saber si la tenemos 
                            // que quitar cuando cambiemos de pestaña.
                            if ((EsExpediente && tabPestaña.SelectedTabPage == null && POS_TAB_HISTORIAL_TAREAS == 0)
                                    || (EsExpediente && tabPestaña.SelectedTabPage != null && tabPestaña.SelectedTabPage.Text == HISTORIAL_TAREAS))
                            {
                                columnas.Add(new ColumnaGridTexto("Tipo Tarea", "tipoTarea", 150));
                                tabAnterior = HISTORIAL_TAREAS;
                            }

                            // The priority image column is left out of the treatments grid. It
                            // maps the Int16 value 1 to the priority icon.
                            if (grid != gridTratamientos)
                                columnas.Add(new ColumnaGridImagen("Prd.", "alertas", 35, new Dictionary<object, Image> { { (Int16)1, Resources.prioridad } }, null, visible: true));
                            // The same date field gets a different header depending on whether the
                            // treatments grid is being built.
                            columnas.Add(new ColumnaGridFecha(grid == gridTratamientos ? "Fecha Tratamiento" : "Fecha Actuación", COLUMNA_DFECHAACT));
                            columnas.Add(new ColumnaGridTexto("Descripción", COLUMNA_DESCRIPCION, 250));
                            if (configuracion.verdescrip2 == 1) columnas.Add(new ColumnaGridTexto("Descripción2", "sdescripcion2", 250));
                            columnas.Add(new ColumnaGridTexto(etiquetaCliente, "usuario", 125));
                            if (configuracion.vertipoactuseg == 1 && grid != gridTratamientos) columnas.Add(new ColumnaGridTexto("Tipo Actuación", "tipo", 80));
                            // The done column shows the Realizada image for the Int16 value 1 and
                            // falls back to NoRealizada for any other value, null included.
                            columnas.Add(new ColumnaGridImagen("Rzd.", COLUMNA_ACTUREALIZADA, 35, new Dictionary<object, Image> { { (Int16)1, Resources.Realizada } }, imagenDefecto: Resources.NoRealizada, visible: true));
                            // The time-report column keys its images by byte, while other image
                            // columns use Int16. Boxed keys of different numeric types do not
                            // compare equal, so each key type must match the type of the bound
                            // data.
                            if (VerTimeReport && grid != gridTratamientos)
                            {
                                columnas.Add(new ColumnaGridImagen("TR", "tipohistotr", 35, new Dictionary<object, Image> { { (byte)2, Resources.TRcheck }, { (byte)1, Resources.TRcheck } }, null, visible: true));
                            }
                            if (VerCampoTarifa) columnas.Add(new ColumnaGridTexto("Tarifa", "nombreTarifa", 100));
                            ManejarColumnasNotas(grid, false);
                            columnas.Add(datosAsociados.CrearColumnaAdjuntos());
                            columnas.Add(datosAsociados.ObtenerColumnaImgMail());
                            // The SMS column is added only when reminders are enabled in the
                            // general configuration.
                            if (((ContextoCom)contexto).confGeneral.bverrecordatorios == 1)
                            {
                                // For the grid cell, the callback returns the sms2 image or null.
                                // Otherwise it returns "Si" or "No". For example, a row whose tipo
                                // is "Sms Automático" yields the image, or "Si"; any other row, or
                                // a null row, yields null, or "No".
                                columnas.Add(new ColumnaGridImagen("SMS", "ImgSMS", 35, true, (fila, valorCelda, devolverValorGrid, filaSeleccionada) =>
                                {
                                    if (fila != null && Convert.ToString(fila["tipo"]) == "Sms Automático")
                                        return devolverValorGrid ? (object)Resources.sms2 : "Si";
                                    return devolverValorGrid ? null : "No";
                                }));
                            }
                            columnas.Add(new ColumnaGridImagen("Agenda", "agenda", 50, crearDic2Img((Int16)1, Resources.agenda, Resources.agenda_verde), imagenDefecto: null, visible: true));

                            columnas.Add(new ColumnaGridTexto("Tiempo", "tiempo", 80));
                            // Start and end times are bound to separate fields: the start-time
                            // constant and horafinact.
                            columnas.Add(new ColumnaGridHora("Hora Inicio", COLUMNA_HORA_INICIO_TRATAMIENTO, true));
                            columnas.Add(new ColumnaGridHora("Hora Fin", "horafinact", true));
                            if (configuracion.verrefseg == 1) columnas.Add(new ColumnaGridTexto("Ref", "referencia", 20));
                            if (esFaseVisible()) columnas.Add(new ColumnaGridTexto("Fase", "fase", 120));
                            if (configuracion.verfechaaltaact == 1)
                            {
                                columnas.Add(new ColumnaGridFecha(Modelo.Configuracion.EtiquetasIni.EtiqFechaAltaActuacion, "dfechanotificacion"));
                            }

                            // The total, occupied and available place columns appear only when
                            // occupancy columns are requested. The training-session branch adds
                            // the same three columns under its own flag.
                            if (MostrarColsOcupacion)
                            {
                                columnas.Add(new ColumnaGridTexto("Plazas Totales", "numPlazas", 100));
                                columnas.Add(new ColumnaGridTexto("Ocupadas", "ocupacion", 100));
                                columnas.Add(new ColumnaGridTexto("Disponibles", COLUMNA_DISPONIBLE, 100));
                            }

                            columnas.Add(new ColumnaGridFecha("Fecha Realización", "fecharealizacion", false));

                            // The documents column is shown separately only when the configuration
                            // asks for it in the history.
                            if (configuracion.bVerDocSeparadaHistorial)
                            {
                                columnas.Add(datosAsociados.CrearColumnaDocumentos());
                            }

                            // The client-access column needs both the web plan setting to equal
                            // "1" and the operator's web publishing flag to equal 1.
                            if (Comun.AppContext.AppContext.EtiquetasIni.plan_web == "1"
                                && operador.publicacionWeb == 1)
                                columnas.Add(new ColumnaGridImagen("Acc. Cli", "publicar", 50, crearDic2Img((Int16)1, Resources.web, Resources.web_verde), imagenDefecto: null, visible: true));

                            if (linksActivados())
                            {
                                columnas.Add(datosAsociados.CrearColumnaLinks());
                            }

                            // The plazo type is bound to tipoactu, a different field from the tipo
                            // column used for the actuation type.
                            if (configuracion.vertipoplazoseg == 1) columnas.Add(new ColumnaGridTexto("Tipo Plazo", "tipoactu", 80));
                            // The court column is skipped when the panel belongs to a client, even
                            // if it is enabled in the configuration.
                            if (configuracion.bVerJuzgadoSeg && !esTipoCliente()) columnas.Add(new ColumnaGridTexto("Juzgado", "c_juzgadodesc", 130));
                            // The notice date and time are left out of the treatments grid.
                            if (grid != gridTratamientos)
                            {
                                columnas.Add(new ColumnaGridFecha("Fecha Aviso", "dfechaavi", false));
                                columnas.Add(new ColumnaGridHora("Hora Aviso", "thoraavi", false));
                            }


                            // All economic columns (costs, price, balance, billing and invoice
                            // number) are gated by the operator's right to see economic
                            // indicators.
                            if (operador.VerIndicadoresEconomicos)
                            {
                                if (configuracion.bverpestanacostes != 0 && !esTipoAgenda())
                                {
                                    columnas.Add(new ColumnaGridMoneda("Coste Bruto", "preciocoste", 80, false));
                                    // The net cost and withholding percentage appear only when
                                    // costs are broken down, and only inside the cost block above.
                                    if (configuracion.bDesglosarCostes)
                                    {
                                        columnas.Add(new ColumnaGridMoneda("Coste Neto", "preciocosteneto", 80, false));
                                        columnas.Add(new ColumnaGridPorcentaje("Retención", "porretencion", 80, false));
                                    }
                                }
                                if (!esTipoAgenda() && configuracion.bmostrartarifacoste) columnas.Add(new ColumnaGridTexto("Tipo Coste/Hora", "descriptarifa", 100));
                                columnas.Add(new ColumnaGridMoneda("Precio", "precio", 80, false));
                                columnas.Add(new ColumnaGridMoneda("Saldo", "saldo", 80, false));

                                columnas.Add(new ColumnaGridTexto("Cobrar", "facturable", 35, false));
                                columnas.Add(new ColumnaGridTexto("Factura", "numfactura", 80, false));
                                columnas.Add(new ColumnaGridTexto("Año Factura", "yearfact", 80, false));
                            }
                            // The cancellation columns are tied to the same configuration flag and
                            // are omitted from the treatments grid.
                            if (configuracion.bVerHistorialCancelacion && grid != gridTratamientos)
                            {
                                columnas.Add(new ColumnaGridCheckBox("Cancelada", "cancelada", 60, false));
                                columnas.Add(new ColumnaGridTexto("Tipo Cancelación", "motivocancelacion", 100));
                            }
                            if (configuracion.bverusucreadoractu)
                                columnas.Add(new ColumnaGridTexto("Creado Por", "nomsubusucre", 70));
                            if (EsPaciente(true))
                            {
                                columnas.Add(new ColumnaGridTexto("Pieza", COLUMNA_PIEZA_ODONTOGRAMA, 60));
                                columnas.Add(new ColumnaGridTexto("Cara", COLUMNA_CARA_ODONTOGRAMA, 100));
                            }
                            if (EsPaciente(false))
                            {
                                columnas.Add(new ColumnaGridTexto("Estado cobro", "estadocobro", 80));
                            }
                            if (configuracion.bverfecharesolucion)
                            {
                                columnas.Add(new ColumnaGridFecha("Fecha Resolución", "dfecharesolucion", 100, true));
                            }

                            // The hidden treatment flag keeps estratamiento in the column set, as
                            // in the other layouts.
                            columnas.Add(new ColumnaGridTexto("", "estratamiento", 50, visible: false));
                            // The bono columns need a client panel, the bono system enabled, and
                            // the bono tab visible for this client type.
                            if (esTipoCliente() && configuracion.VerSistemaBonos && ServicioBonos.obtenerVisibilidadTabBono(tipoCliente, configuracion))
                            {
                                columnas.Add(new ColumnaGridNumero("Número de Bono", "NumBono", 100, true));
                                columnas.Add(new ColumnaGridNumero("", "idbono", 50, false));
                            }

                            // Columns added so far are reordered by client type and grid kind.
                            // Anything added after this call, such as diagnosis, ratings, plan
                            // columns and contact, is appended after the reordered set.
                            columnas = Historial.Auxiliar.ConfigDefectoRejilla.ObtenerColumnasrejillaHistorialOrdenadasPorColectivo(
                                    columnas, tipoCliente, grid == gridTratamientos);

                            if (mostrarFiltroDiagnostico) columnas.Add(new ColumnaGridTexto("Diagnóstico", "diagnostico", 100, false));

                            if (configuracion.bVerModuloValoracionesServicio)
                            {
                                columnas.Add(new ColumnaGridNumero("Valoración", "puntuacion", 70, true));
                                columnas.Add(new ColumnaGridTexto("Opinión", "comentario", 200, true));
                            }

                            // The plan columns are added only while the selected tab's text is
                            // "Plan Individual". Inside that block visiblePlan is always true, so
                            // each of these columns is visible.
                            bool visiblePlan = tabPestaña.SelectedTabPage != null && tabPestaña.SelectedTabPage.Text == "Plan Individual";
                            if (visiblePlan)
                            {
                                columnas.Add(new ColumnaGridTexto("Tipo de PIA", "tipoplantrabajo", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Objetivo", "sobjetivo", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridPorcentaje("Ponderación", "ponderacion", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("% Evolucion", "porevolucionPIA", 100, visible: visiblePlan));
                                // One status column per month, bound to estado for January and
                                // estado2 to estado12 for the following months.
                                columnas.Add(new ColumnaGridTexto("Estado Enero", "estado", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Febrero", "estado2", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Marzo", "estado3", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Abril", "estado4", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Mayo", "estado5", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Junio", "estado6", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Julio", "estado7", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Agosto", "estado8", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Septiembre", "estado9", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Octubre", "estado10", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Noviembre", "estado11", 100, visible: visiblePlan));
                                columnas.Add(new ColumnaGridTexto("Estado Diciembre", "estado12", 100, visible: visiblePlan));
                            }

                            // The contact column is added in every general-history case, after the
                            // reordering.
                            columnas.Add(new ColumnaGridTexto("Contacto", "nomContacto", 100));

                            // The MN communication column requires expedientes to be enabled, a
                            // panel that is neither a client nor an opportunity, and
                            // communications to be enabled.
                            if (configuracion.VerExpedientes && !esTipoCliente() && !esTipoOportunidad())
                            {
                                if (configuracion.bVerComunicaciones)
                                    columnas.Add(new ColumnaGridImagen("Comunicado MN", "comunicadoMn", 100, new Dictionary<object, Image> { { (Int16)1, Resources.Realizada } }, imagenDefecto: null, visible: true));
                            }

                            // The appointment status column is added when the waiting room setting
                            // is nonzero.
                            if (configuracion.bversalaespera != 0)
                            {
                                columnas.Add(new ColumnaGridImagen("Estado Cita", "estadoDescripcion", 150, true));
                            }


                        }
                        else if (esTimeReport)
                        {
                            // Time-report layout. Its actuation date column passes false where the
                            // other date columns use defaults.
                            columnas.Add(new ColumnaGridFecha("Fecha Actuación", COLUMNA_DFECHAACT, false));
                            columnas.Add(new ColumnaGridFecha("Fecha Realización", "fecharealizacion"));

                            columnas.Add(new ColumnaGridTexto("Descripción", COLUMNA_DESCRIPCION, 250));
                            // A time-based time report shows the time column. Any other time
                            // report shows a price column in its place, never both.
                            if (actuacion == Actuaciones.actuTRTiempo) columnas.Add(new ColumnaGridTexto("Tiempo", "tiempo", 80));
                            else columnas.Add(new ColumnaGridMoneda("Precio", "precio", 80));
                            columnas.Add(new ColumnaGridTexto(etiquetaCliente, "usuario", 125));
                            // This layout builds its attachments image column directly instead of
                            // using the datosAsociados helper.
                            columnas.Add(new ColumnaGridImagen("Adj.", "ImgAdj", 35, true));
                            columnas.Add(datosAsociados.ObtenerColumnaImgMail());
                        }
                        else if (esSesionFormativa)
                        {
                            // The training-session layout shows weekday, classroom and start and
                            // end times in addition to date and description.
                            columnas.Add(new ColumnaGridFecha("Fecha Actuación", COLUMNA_DFECHAACT));
                            columnas.Add(new ColumnaGridTexto("Día de la semana", "diaSemana", 250));
                            columnas.Add(new ColumnaGridTexto("Descripción", COLUMNA_DESCRIPCION, 250));
                            columnas.Add(new ColumnaGridHora("Hora Inicio", COLUMNA_HORA_INICIO_TRATAMIENTO, true));
                            columnas.Add(new ColumnaGridHora("Hora Fin", "horafinact", true));
                            columnas.Add(new ColumnaGridTexto("Aula", "aula", 250));

                            columnas.Add(new ColumnaGridTexto(etiquetaCliente, "usuario", 125));

                            // Same done-image mapping as the actuation layout: Int16 1 shows
                            // Realizada, and anything else shows NoRealizada.
                            columnas.Add(new ColumnaGridImagen("Rzd.", COLUMNA_ACTUREALIZADA, 35, new Dictionary<object, Image>
                               {
                                    { (Int16)1, Resources.Realizada }
                               }, imagenDefecto: Resources.NoRealizada, visible: true));

                            columnas.Add(new ColumnaGridFecha("Fecha Realización", "fecharealizacion"));
                            // Occupancy columns are added here when class management is enabled.
                            if (configuracion.bvergestionclases)
                            {
                                columnas.Add(new ColumnaGridTexto("Plazas Totales", "numPlazas", 100));
                                columnas.Add(new ColumnaGridTexto("Ocupadas", "ocupacion", 100));
                                columnas.Add(new ColumnaGridTexto("Disponibles", COLUMNA_DISPONIBLE, 100));
                            }
                            // Hidden course-complete and student-name columns keep these fields in
                            // the column set without showing them.
                            columnas.Add(new ColumnaGridTexto("", "cursoCompleto", 125, visible: false));
                            columnas.Add(new ColumnaGridTexto("", "nomalumnos", 125, visible: false));
                            columnas.Add(new ColumnaGridMoneda("Precio", "precio", 80));
                            columnas.Add(new ColumnaGridHora("Tiempo", "tiempofhora"));
                        }
                        else if (esTipoOportunidad())
                        {
                            // For opportunities, column auto-generation is switched off and
                            // customisation is set to SoloColumnas before the columns are added.
                            grid.AutoGenerateColumns = false;
                            grid.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.SoloColumnas;
                            columnas.Add(new ColumnaGridFecha(Modelo.Configuracion.EtiquetasIni.EtiqFechaAltaActuacion, "dfechanotificacion"));
                            columnas.Add(new ColumnaGridFecha("Fecha Actuación", COLUMNA_DFECHAACT));
                            columnas.Add(new ColumnaGridTexto("Tipo Actuación", "tipo", 100));
                            columnas.Add(new ColumnaGridTexto("Descripción", COLUMNA_DESCRIPCION, 200));
                            columnas.Add(new ColumnaGridTexto(etiquetaCliente, "usuario", 120));
                            // Here the done state is a checkbox column, not the image column used
                            // in the actuation layout.
                            columnas.Add(new ColumnaGridCheckBox("Rzd.", COLUMNA_ACTUREALIZADA, 70, false));
                            columnas.Add(new ColumnaGridFecha("Fecha Realización", "fecharealizacion"));
                            columnas.Add(new ColumnaGridHora("Hora Inicio", COLUMNA_HORA_INICIO_TRATAMIENTO, true));
                            columnas.Add(new ColumnaGridHora("Hora Final", "horafinact", true));
                            columnas.Add(new ColumnaGridTexto("Tiempo", "tiempo", 80));
                            // The billable checkbox appears only when billing follow-up is enabled
                            // in the configuration.
                            if (configuracion.verfacturacionseg == 1) columnas.Add(new ColumnaGridCheckBox("Cobrar", "facturable", 70, false));
                            columnas.Add(datosAsociados.ObtenerColumnaImgMail());
                        }


                        // The signature state column is added for every non-clinical history
                        // layout when its flag is on.
                        if (configuracion.bVerDalsaZa)
                        {
                            columnas.Add(new ColumnaGridTexto("Firmado/Aceptado", "estadoFirma", 70));
                        }

                        // The personalised fields are appended last, after all built-in columns of
                        // the non-clinical history layouts.
                        persoCamposManager.AgregarColumnas(columnas, 50);
                    }
                }
                // The read column is added to every layout except agenda and clinical history, so
                // the recovery-only and invoice layouts get it too.
                if (!esTipoAgenda() && configuracion.bVerLeidoSeg && !esHistoriaClinica)
                {
                    // This dictionary is keyed by the boolean true, so only a bound value of true
                    // shows Realizada. Any other value shows NoRealizada.
                    columnas.Add(new ColumnaGridImagen("Leído", "leido", 50, new Dictionary<object, Image>
                    {
                        { true, Resources.Realizada },

                    }, Resources.NoRealizada, true, null));
                }


                // The whole list is passed to the grid in one call, after every branch has
                // finished adding and reordering.
                grid.añadirColumnas(columnas);

                // In clinical history the description is the main column, and column widths are
                // fitted to the grid width.
                if (esHistoriaClinica)
                {
                    grid.NombreColumnaPrincipal = COLUMNA_DESCRIPCION;
                    grid.AutoAdjustColumnsWidthToGridWidth = true;
                }

                // The formatting and sorting handlers are attached here. Because Tag is set to
                // true at the end, later calls do not reach this line and do not attach them
                // again.
                grid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.gridActuaciones_CellFormatting);
                grid.ShowCellToolTips = true;
                grid.Sorted += grid_Sorted;

                // Row colouring is skipped entirely for the invoice layout.
                if (!esFactura)
                {
                    // Colouring is enabled by the history colour setting, or forced on for the
                    // agenda when realised actuations are to be greyed.
                    bool colorear = configuracion.bvercolorgridhistorial;
                    if (esTipoAgenda() && configuracion.bagengrisacturealizadas)
                        colorear = true;

                    // Hatched rows are a separate option, passed on alongside the colours.
                    bool tramadas = configuracion.bverActuacionesTramadas;

                    // The colour for realised rows comes from configuration. In the greying agenda
                    // case it is replaced by RGB 192,192,192 converted to the Delphi colour
                    // format.
                    string backRea = configuracion.colorActuRea;
                    if (esTipoAgenda() && configuracion.bagengrisacturealizadas)
                    {
                        backRea = Modelo.Conversores.Colores.ColorToDelphiColor(Color.FromArgb(192, 192, 192));
                    }

                    // The colour for pending rows is read from configuration unchanged.
                    string backNoRea = configuracion.colorActuPen;

                    // Colouring is activated if any option is present. Empty or null colour
                    // strings count as absent, so with no flags and no colours the call is
                    // skipped.
                    if (colorear || tramadas || !string.IsNullOrEmpty(backRea) || !string.IsNullOrEmpty(backNoRea))
                        grid.ActivarColoreadoFilas("backcolor", false, COLUMNA_ACTUREALIZADA, colorear, tramadas, backRea, backNoRea);
                }

                // Multi-selection is configured after the columns exist and before the grid is
                // marked as built.
                GestionarSeleccionMultiple(grid);

                // Marks the grid as built. From now on the Tag check at the top sends calls to
                // ReajustarRejilla.
                grid.Tag = true;
            }
        }

        #endregion
    }
}
