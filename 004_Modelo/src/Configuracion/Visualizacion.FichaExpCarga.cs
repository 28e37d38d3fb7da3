/*
 * Builds the field, indicator and summary layouts of the expedient record (ficha) for a company
 * and panel. Each loader looks up the user's saved visualization through ServicioVisualizacion,
 * unless a list is passed in. When a list is found, it syncs it with SincronizarVisualizacion and
 * keeps only the visible entries that exist in a static field catalogue. When no list is found, it
 * falls back to the colectivo defaults. The summary loaders rebuild the shared static
 * resumenPestañas dictionary on each call. CargarConfiguracionCamposResumenPersonalizado merges
 * every source into one dictionary keyed by IdCampos and sorted by orden.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;
using System.Collections.Generic;
using System.Linq;
using static Modelo.Configuracion.Visualizacion;
using ServicioClientes = Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        public partial class VisualizacionFichaExp
        {
            /// <summary>
            /// Returns the general expedient fields to show on a panel, keyed by field. The two
            /// preparation calls run first so that the datosGenerales catalogue is ready before it
            /// is filtered. A non-null visualizacionesPanel replaces the database lookup, even when
            /// it is empty.
            /// </summary>
            public static Dictionary<CamposFichaExp, CampoFicha> cargarConfiguracion(string instancia, int numEmpresa, IdPaneles idPanel, config configuracion, tipoexp tipoexpediente, List<visualizacion> visualizacionesPanel = null)
            {
                Dictionary<CamposFichaExp, CampoFicha> camposFicha = new Dictionary<CamposFichaExp, CampoFicha>();
                gestionarVisualizacionPorColectivo(); // Gestión de accesibilidad a campos por colectivo.
                opcionesVisualizacion(configuracion, tipoexpediente); // Gestión de la visualización de campos del expediente en base a la parametrización

                // Only the agenda designer panel searches and syncs under the Expedientes agenda
                // entity. Every other panel uses an empty entity.
                string entidadAgenda = idPanel == IdPaneles.camposAgenda ? TipoEntidadAgenda.Expedientes.ToString() : "";

                // Obtener visualización del usuario

                List<visualizacion> visualizacion = visualizacionesPanel ?? ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, ServicioClientes.tipoCliente.Todos, true, entidadAgenda);

                // A null or empty saved list both lead to the default branch. For example, an
                // empty list passed in by the caller is used as is, because ?? replaces only null,
                // so the defaults are loaded.
                if (visualizacion != null && visualizacion.Count > 0)
                {
                    // sincronizar Visualizacion guardada con cambios previos -- por si se han creado campos nuevos
                    visualizacion = SincronizarVisualizacion(instancia, numEmpresa, idPanel, visualizacion, ServicioClientes.tipoCliente.Todos, entidadAgenda);

                    // Gestionar visualización de los campos
                    foreach (var campo in visualizacion)
                    {
                        // The saved idCampo is cast straight to CamposFichaExp, so saved ids and
                        // enum values must share the same numbers.
                        VisualizacionFichaExp.CamposFichaExp idCampo = (VisualizacionFichaExp.CamposFichaExp)campo.idCampo;
                        // Hidden entries and ids with no entry in datosGenerales are dropped. For
                        // example, the saved entries {A, visible, orden 3} and {B, hidden} give a
                        // dictionary holding only A.
                        if (!campo.visible || !datosGenerales.ContainsKey(idCampo))
                            continue;

                        // Add throws if the synced list holds the same visible idCampo twice.
                        camposFicha.Add(idCampo, datosGenerales[idCampo]);
                        // CampoFicha must be a class for these indexer assignments to compile, so
                        // visible and orden are written onto the shared datosGenerales objects
                        // themselves, not onto copies.
                        camposFicha[idCampo].visible = campo.visible;
                        camposFicha[idCampo].orden = campo.orden;
                    }
                }
                else // Cargar configuración por defecto (accesiblidad por colectivo) y con la configuración de Visualizcion de campos del panel de agenda si fuera necesario
                {
                    // The result of the agenda call below is not merged here; camposFicha holds
                    // only the colectivo defaults.
                    camposFicha = ObtenerVisibilidadDefectoCamposColectivo(datosGenerales);
                    if (idPanel == IdPaneles.camposAgenda)
                        VisualizacionAgenda.OpcionesVisualizacionCamposExpediente();
                }

                return camposFicha;
            }

            /// <summary>
            /// Same flow as cargarConfiguracion, applied to the custom expedient fields in
            /// camposPersonalizadosExp. It does not call opcionesVisualizacion and takes no
            /// expedient type.
            /// </summary>
            public static Dictionary<CamposFichaPersoExp, CampoFicha> cargarConfiguracionDatosPersoExp(string instancia, int numEmpresa, IdPaneles idPanel, config configuracion, List<visualizacion> visualizacionesPanel = null)
            {
                Dictionary<CamposFichaPersoExp, CampoFicha> camposFicha = new Dictionary<CamposFichaPersoExp, CampoFicha>();
                gestionarVisualizacionCamposPersonalizadosPorColectivo(); // Gestión de accesibilidad a campos por colectivo.

                string entidadAgenda = idPanel == IdPaneles.camposAgenda ? TipoEntidadAgenda.Expedientes.ToString() : "";

                // Obtener visualización del usuario

                List<visualizacion> visualizacion = visualizacionesPanel ?? ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, ServicioClientes.tipoCliente.Todos, true, entidadAgenda);

                // When the summary loader passes its list and the list is empty, this falls to the
                // default branch below.
                if (visualizacion != null && visualizacion.Count > 0)
                {
                    // sincronizar Visualizacion guardada con cambios previos -- por si se han creado campos nuevos
                    visualizacion = SincronizarVisualizacion(instancia, numEmpresa, idPanel, visualizacion, ServicioClientes.tipoCliente.Todos, string.Empty);

                    // Gestionar visualización de los campos
                    foreach (var campo in visualizacion)
                    {
                        VisualizacionFichaExp.CamposFichaPersoExp idCampo = (VisualizacionFichaExp.CamposFichaPersoExp)campo.idCampo;
                        // Filtering uses camposPersonalizadosExp even on the custom summary panel.
                        // The camposPersonalizadosExpPersonalizado catalogue is used only in the
                        // default branch.
                        if (!campo.visible || !camposPersonalizadosExp.ContainsKey(idCampo))
                            continue;

                        camposFicha.Add(idCampo, camposPersonalizadosExp[idCampo]);
                        camposFicha[idCampo].visible = campo.visible;
                        camposFicha[idCampo].orden = campo.orden;
                    }
                }
                else // Cargar configuración por defecto (accesiblidad por colectivo) y con la configuración de Visualizcion de campos del panel de agenda si fuera necesario
                {
                    // The custom summary panel takes its defaults from a separate catalogue. Every
                    // other panel uses camposPersonalizadosExp.
                    if (idPanel == IdPaneles.camposResumenPersonalizadosExp)
                    {
                        camposFicha = ObtenerVisibilidadDefectoCamposPersonalizadosColectivo(camposPersonalizadosExpPersonalizado);
                    }
                    else
                    {
                        camposFicha = ObtenerVisibilidadDefectoCamposPersonalizadosColectivo(camposPersonalizadosExp);
                    }

                }

                return camposFicha;
            }


            /// <summary>
            /// Returns the expedient indicators for a panel. After the saved or default set is
            /// chosen, operator permissions and then the configuration remove entries, so a saved
            /// visible indicator can still be dropped.
            /// </summary>
            public static Dictionary<IndicadoresFichaExp, IndicadorFicha> cargarConfiguracionInd(string instancia, int numEmpresa, IdPaneles idPanel, Operador operador, config configuracion)
            {
                Dictionary<IndicadoresFichaExp, IndicadorFicha> indicadoresFicha = new Dictionary<IndicadoresFichaExp, IndicadorFicha>();

                // The indicator agenda panel uses the literal "Expediente" as its entity string,
                // not TipoEntidadAgenda.
                string entidadAgenda = idPanel == IdPaneles.indicadoresAgenda ? "Expediente" : "";

                // Obtener visualización del usuario
                List<visualizacion> visualizacion = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, ServicioClientes.tipoCliente.Todos, true, entidadAgenda);

                if (visualizacion != null && visualizacion.Count > 0)
                {
                    // sincronizar Visualizacion guardada con cambios previos -- por si se han creado campos nuevos
                    visualizacion = SincronizarVisualizacion(instancia, numEmpresa, idPanel, visualizacion, ServicioClientes.tipoCliente.Todos, entidadAgenda);

                    // Gestionar visualización de los campos
                    foreach (var campo in visualizacion)
                    {
                        VisualizacionFichaExp.IndicadoresFichaExp idCampo = (VisualizacionFichaExp.IndicadoresFichaExp)campo.idCampo;
                        if (!campo.visible || !indicadoresExp.ContainsKey(idCampo))
                            continue;

                        // Adds the shared IndicadorFicha object, so the visible and orden values
                        // written next also change the indicadoresExp catalogue.
                        indicadoresFicha.Add(idCampo, indicadoresExp[idCampo]);
                        indicadoresFicha[idCampo].visible = campo.visible;
                        indicadoresFicha[idCampo].orden = campo.orden;
                    }
                }
                else // Cargar configuración por defecto (accesiblidad por colectivo) y con la configuración de Visualizcion de campos del panel de agenda si fuera necesario
                {
                    // Default indicators visible to the colectivo are built from indicadoresExp.
                    indicadoresFicha = ObtenerVisibilidadIndiColectivo(indicadoresExp);

                    // Si es el panel de indicadores del diseñador de agenda, cargamos la visibilidad de los indicadores desde Agenda
                    if (idPanel == IdPaneles.indicadoresAgenda)
                        VisualizacionAgenda.OpcionesVisualizacionIndicadoresExpediente();
                }

                // Eliminar en base a los permisos del operador indicadores económicos e indicadores de historia no tendría que aparecer (según permisos)
                indicadoresFicha = eliminarIndicadoresPorOperador(indicadoresFicha, operador);
                // Runs after the operator filter on the same dictionary, which each step may
                // shrink further.
                indicadoresFicha = eliminarIndicadoresPorConfiguracion(configuracion, indicadoresFicha);

                return indicadoresFicha;
            }

            /// <summary>
            /// Returns the standard summary tabs: eleven fields with fixed default order, adjusted
            /// by colectivo and parametrization.
            /// </summary>
            public static Dictionary<CamposResumen, CampoFicha> cargarConfiguracionResumen(string instancia, int numEmpresa, config configuracion, tipoexp tipoexp)
            {
                // Replaces the shared resumenPestañas with fresh defaults before the two
                // adjustment calls run.
                inicializarDiccionarioResumen();
                gestionarVisualizacionPorColectivoResumen();
                gestionarVisualizacionParametrizacionResumen(instancia, numEmpresa, configuracion, tipoexp);
                // Returns the static dictionary itself, not a copy. A later call assigns a new
                // dictionary to the field and leaves the one returned here untouched.
                return resumenPestañas;
            }

            /// <summary>
            /// Builds the summary fields for the custom summary panel. Defaults start hidden with
            /// orden -1, and only fields found in campos get the saved visibility and order.
            /// </summary>
            private static Dictionary<CamposResumen, CampoFicha> cargarConfiguracionResumenResumenPersonalizado(string instancia, int numEmpresa, config configuracion, tipoexp tipoexp, List<visualizacion> campos)
            {
                Dictionary<CamposResumen, CampoFicha> camposFicha = new Dictionary<CamposResumen, CampoFicha>();
                // Uses the hidden, unordered defaults, so a field absent from campos stays at
                // orden -1 and visible false.
                inicializarDiccionarioResumenPersonalizado();
                gestionarVisualizacionPorColectivoResumen();
                gestionarVisualizacionParametrizacionResumen(instancia, numEmpresa, configuracion, tipoexp);

                visualizacion vCampo;
                foreach (CamposResumen campResumen in resumenPestañas.Keys)
                {
                    // Compares after casting each saved idCampo to CamposResumen. With duplicate
                    // ids, FirstOrDefault takes the first one. A null campos list makes
                    // FirstOrDefault throw ArgumentNullException.
                    vCampo = campos.FirstOrDefault(v => (CamposResumen)v.idCampo == campResumen);
                    if (vCampo != null)
                    {
                        // Writes straight onto the shared resumenPestañas entry.
                        resumenPestañas[campResumen].visible = vCampo.visible;
                        resumenPestañas[campResumen].orden = vCampo.orden;
                        camposFicha.Add(campResumen, resumenPestañas[campResumen]);
                    }
                }

                // Returns all eleven resumenPestañas entries, updated and not updated alike, not
                // only the matched ones.
                return resumenPestañas;
            }


            /// <summary>
            /// Builds a new CampoFicha for each custom field loaded into _persoCampos that appears
            /// in campos. Its name, label, type and proportion come from the definition, and its
            /// order and visibility come from the saved entry.
            /// </summary>
            private static Dictionary<T, CampoFicha> CargarConfiguracionPersoCamposResumenPersonalizado<T>(string instancia, int numEmpresa, List<visualizacion> campos)
            {
                Dictionary<T, CampoFicha> camposFicha = new Dictionary<T, CampoFicha>();
                CargarDiccionarioPersoCampos(instancia, numEmpresa);
                visualizacion vCampo;


                // _persoCampos is filled by the call above, so that call must come first.
                foreach (IdCampos idCampo in _persoCampos.Keys)
                {
                    vCampo = campos.FirstOrDefault(v => v.idCampo == idCampo);
                    // The (T)(object) box and unbox works only when T matches the boxed IdCampos
                    // value, as it does for the shown caller. Any other T throws
                    // InvalidCastException.
                    if (vCampo != null)
                        camposFicha.Add((T)(object)idCampo, new CampoFicha(_persoCampos[idCampo].nombreCampo, _persoCampos[idCampo].etiqueta, _persoCampos[idCampo].tipo,
                        _persoCampos[idCampo].proporcion, vCampo.orden, vCampo.visible));
                }

                return camposFicha;
            }

            /// <summary>
            /// Merges every field source of the custom expedient summary into one dictionary keyed
            /// by IdCampos and ordered by orden. All sources read the same saved list from the
            /// camposResumenPersonalizadosExp panel.
            /// </summary>
            public static Dictionary<IdCampos, CampoFicha> CargarConfiguracionCamposResumenPersonalizado(string instancia, int numEmpresa, Operador operador, config configuracion, tipoexp tipoExpediente)
            {
                // Colectivo, parametrization and extra field preparation run before the list is
                // fetched and the sources are built.
                gestionarVisualizacionPorColectivoResumen();
                gestionarVisualizacionParametrizacionResumen(instancia, numEmpresa, configuracion, tipoExpediente);
                gestionarVisualizacionCamposExtra(configuracion);
                // Fetched once and shared by every loader below.
                List<visualizacion> campos = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposResumenPersonalizadosExp,
               ServicioClientes.tipoCliente.Todos, true, string.Empty);
                // Explicit type argument IdCampos, the one type the generic cast accepts here.
                Dictionary<IdCampos, CampoFicha> dicCampos = CargarConfiguracionPersoCamposResumenPersonalizado<IdCampos>(instancia, numEmpresa, campos);

                // Passing campos skips a second lookup. An empty list leads to the colectivo
                // defaults of camposPersonalizadosExpPersonalizado.
                Dictionary<CamposFichaPersoExp, CampoFicha> dicPersoCamposExp = cargarConfiguracionDatosPersoExp(instancia, numEmpresa, IdPaneles.camposResumenPersonalizadosExp, configuracion, campos);
                // Profile fields for the saved list.
                Dictionary<IdCampos, CampoFicha> perfil = CargarConfiguracionPerfil(instancia, numEmpresa, campos);

                // Returns all eleven summary entries, including hidden ones with orden -1, which
                // therefore sort first in the merged result.
                Dictionary<CamposResumen, CampoFicha> resumenExp = VisualizacionFichaExp.cargarConfiguracionResumenResumenPersonalizado(instancia, numEmpresa, configuracion, tipoExpediente, campos);

                Dictionary<CamposIndicadorResumenExpediente, CampoFicha> indicadorExp = CargarConfiguracionIndicadoresResumenPersonalizado(instancia, numEmpresa, campos);
                Dictionary<CamposExtraExpediente, CampoFicha> campoExtra = VisualizacionFichaExp.CargarConfiguracionExtraExpediente(instancia, numEmpresa, campos);

                // Union removes only pairs equal in both key and value. The same IdCampos key with
                // two different CampoFicha objects passes through, and the following ToDictionary
                // then throws, so each source must use distinct keys. Entries are sorted by orden
                // ascending before the final dictionary is built.
                return dicPersoCamposExp.ToDictionary(d => (IdCampos)d.Key, d => d.Value)
                       .Union(resumenExp.ToDictionary(d => (IdCampos)d.Key, d => d.Value))
                       .Union(perfil)
                       .ToDictionary(d => d.Key, d => d.Value)
                       .Union(dicCampos)
                       .ToDictionary(d => d.Key, d => d.Value)
                       .Union(indicadorExp.ToDictionary(d => (IdCampos)d.Key, d => d.Value))
                       .Union(campoExtra.ToDictionary(d => (IdCampos)d.Key, d => d.Value))
                       .OrderBy(d => d.Value.orden)
                       .ToDictionary(d => d.Key, d => d.Value);
            }

            /// <summary>
            /// Returns a CampoFicha for each id in relacionCamposPerfil that appears in the saved
            /// list, labelled with the saved descripcion. It uses the seven-argument constructor,
            /// with null name and type.
            /// </summary>
            public static Dictionary<IdCampos, CampoFicha> CargarConfiguracionPerfil(string instancia, int numEmpresa, List<visualizacion> campos)
            {
                Dictionary<IdCampos, CampoFicha> camposFicha = new Dictionary<IdCampos, CampoFicha>();

                // Ids in relacionCamposPerfil that have no saved entry are left out.
                foreach (IdCampos idCampo in relacionCamposPerfil)
                {
                    visualizacion vCampo = campos.FirstOrDefault(v => v.idCampo == idCampo);
                    if (vCampo != null)
                        camposFicha.Add(idCampo, new CampoFicha(null, (IdCampos)idCampo, vCampo.descripcion, null, vCampo.orden, vCampo.visible, true));
                }

                return camposFicha;
            }

            /// <summary>
            /// Sets resumenPestañas to the standard summary defaults, all visible. Proportion is 2
            /// for people and court fields and 1 for the rest, and orden runs 0 to 9.
            /// </summary>
            private static void inicializarDiccionarioResumen()
            {
                // codcontrario and codcontacto both take orden 1, so their relative position
                // depends on how callers break the tie.
                resumenPestañas = new Dictionary<CamposResumen, CampoFicha>()
                {
                    { CamposResumen.codcliente, new CampoFicha("codcliente", "Cliente", TipoCampo.texto, 2, 0, true) },
                    { CamposResumen.codcontrario, new CampoFicha("codcontrario", "Contrario", TipoCampo.texto, 2, 1, true) },
                    { CamposResumen.codcontacto, new CampoFicha("codcontacto", "Contacto", TipoCampo.texto, 2, 1, true) },
                    { CamposResumen.codcliotro, new CampoFicha("codcliotro", "Tercero", TipoCampo.texto, 2, 2, true) },
                    { CamposResumen.codabopro, new CampoFicha("codabopro", "Procurador Propio", TipoCampo.texto, 2, 3, true) },
                    { CamposResumen.codpropro, new CampoFicha("codpropro", "Abogado Propio", TipoCampo.texto, 2, 4, true) },
                    { CamposResumen.codjuzga, new CampoFicha("codjuzga", "Juzgado Principal", TipoCampo.texto, 2, 5, true) },
                    { CamposResumen.nig, new CampoFicha("nig", "N.I.G.", TipoCampo.texto, 1, 6, true) },
                    { CamposResumen.snumasunto, new CampoFicha("snumasunto", "Num. Autos", TipoCampo.texto, 1, 7, true) },
                    { CamposResumen.sdirarq, new CampoFicha("sdirarq", "Dirección", TipoCampo.texto, 1, 8, true) },
                    { CamposResumen.spobarq, new CampoFicha("spobarq", "Población", TipoCampo.texto, 1, 9, true) }
                };
            }

            /// <summary>
            /// Sets resumenPestañas to the same eleven fields, all hidden with orden -1, for the
            /// custom summary panel. Here the address and town labels say that they refer to the
            /// location (emplazamiento).
            /// </summary>
            private static void inicializarDiccionarioResumenPersonalizado()
            {
                // Assigning the field replaces any dictionary an earlier call left there.
                resumenPestañas = new Dictionary<CamposResumen, CampoFicha>()
                {
                    { CamposResumen.codcliente, new CampoFicha("codcliente", "Cliente", TipoCampo.texto, 2, -1, false) },
                    { CamposResumen.codcontrario, new CampoFicha("codcontrario", "Contrario", TipoCampo.texto, 2, -1, false) },
                    { CamposResumen.codcontacto, new CampoFicha("codcontacto", "Contacto", TipoCampo.texto, 2, -1, false) },
                    { CamposResumen.codcliotro, new CampoFicha("codcliotro", "Tercero", TipoCampo.texto, 2, -1, false) },
                    { CamposResumen.codabopro, new CampoFicha("codabopro", "Procurador Propio", TipoCampo.texto, 2, -1, false) },
                    { CamposResumen.codpropro, new CampoFicha("codpropro", "Abogado Propio", TipoCampo.texto, 2, -1, false) },
                    { CamposResumen.codjuzga, new CampoFicha("codjuzga", "Juzgado Principal", TipoCampo.texto, 2, -1, false) },
                    { CamposResumen.nig, new CampoFicha("nig", "N.I.G.", TipoCampo.texto, 1, -1, false) },
                    { CamposResumen.snumasunto, new CampoFicha("snumasunto", "Num. Autos", TipoCampo.texto, 1, -1, false) },
                    { CamposResumen.sdirarq, new CampoFicha("sdirarq", "Dirección (Emplazamiento)", TipoCampo.texto, 1, -1, false) },
                    { CamposResumen.spobarq, new CampoFicha("spobarq", "Población (Emplazamiento)", TipoCampo.texto, 1, -1, false) }
                };
            }
            /// <summary>
            /// Quita los indicadores que el operador no puede visualizar (por configuración de administración)
            /// </summary>
            public static Dictionary<IndicadoresFichaExp, IndicadorFicha> eliminarIndicadoresPorOperador(Dictionary<VisualizacionFichaExp.IndicadoresFichaExp, IndicadorFicha> indicadores, Operador operador)
            {
                // Indicadores económicos
                if (operador == null || operador.bOcultarIndicadoresEconom)
                {
                    // A null operator is treated like one with both flags set, so both groups are
                    // removed. Remove on an absent key does nothing.
                    foreach (IndicadoresFichaExp ind in indicadoresEconomicos)
                        indicadores.Remove(ind);
                }

                // Indicadores Historial
                if (operador == null || operador.bOcultarIndicadoresHisto)
                {
                    // Historial indicators are removed by the same rule, using the history flag.
                    foreach (IndicadoresFichaExp ind in indicadoresHistorial)
                        indicadores.Remove(ind);
                }

                // Returns the same dictionary it was given, now changed in place.
                return indicadores;
            }

        }
    }
}
