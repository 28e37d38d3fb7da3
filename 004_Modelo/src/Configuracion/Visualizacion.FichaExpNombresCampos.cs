/*
 * Builds the id-to-label dictionaries that feed the expedient record's summary, personalised,
 * custom ("perso"), indicator and extra-field lists. Most methods first prune shared static field
 * dictionaries according to the configuration flags, the program version and the expedient type,
 * and then copy the label of every remaining key. The removals stay in those dictionaries after
 * the call returns, so the output depends on which pruning steps ran before. The custom-field
 * dictionary is cached per instancia and numEmpresa pair, and any custom field without a saved
 * visualisation record gets one created while its labels are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using static Modelo.Entidades.visualizacion;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        public partial class VisualizacionFichaExp
        {
            // --- Métodos de apoyo ---

            internal static void gestionarVisualizacionParametrizacionResumen(string instancia, int numEmpresa,
                config configuracion, tipoexp tipoexpediente)
            {
                // Application-specific visibility toggles
                if (configuracion.bverficjuzga != 1)
                {
                    // A flag value other than 1 hides the field, so both 0 and any unexpected
                    // value remove the court, NIG and case-number entries from resumenPestañas.
                    resumenPestañas.Remove(CamposResumen.codjuzga);
                    resumenPestañas.Remove(CamposResumen.nig);
                    resumenPestañas.Remove(CamposResumen.snumasunto);
                }
                if (configuracion.bverficproc != 1)
                    resumenPestañas.Remove(CamposResumen.codabopro);
                if (configuracion.bverficabog != 1)
                    resumenPestañas.Remove(CamposResumen.codpropro);
                if (configuracion.bverEmplaza != 1)
                {
                    resumenPestañas.Remove(CamposResumen.sdirarq);
                    resumenPestañas.Remove(CamposResumen.spobarq);
                }
                // With a global configuration, or with no expedient type, NIG visibility follows
                // the configuration flag. Otherwise it follows the expedient type, and the
                // third-party field is evaluated per type.
                if (configuracion.baplicatodosexp == 1 || tipoexpediente == null)
                {
                    if (configuracion.bvernigexp != 1)
                        resumenPestañas.Remove(CamposResumen.nig);
                }
                else
                {
                    // Looks up the saved visibility record for the third-party field for this
                    // expedient type; a null result means no record exists.
                    var v = VisualizacionPestañasExpedientesAux.BuscarVisualizacionPestaña(instancia, numEmpresa, configuracion,
                        IdCampos.codcliotro, tipoexpediente.tipoexp1);
                    // With no saved record, the field is hidden only when the type's tbexpedien
                    // text contains "CLIOTROS"; a saved record hides it only when it is marked not
                    // visible. In every other case the entry is re-added if an earlier removal on
                    // the shared dictionary left it absent, but never for the abogados or
                    // procuradores versions.
                    if ((v == null && tipoexpediente.tbexpedien.Contains("CLIOTROS")) || (v != null && !v.visible))
                        resumenPestañas.Remove(CamposResumen.codcliotro);
                    else if (!resumenPestañas.ContainsKey(CamposResumen.codcliotro)
                        && !new List<ObtenerConfiguracion.version> { ObtenerConfiguracion.version.abogados, ObtenerConfiguracion.version.procuradores }
                            .Contains(ObtenerConfiguracion.versionPrograma))
                        resumenPestañas.Add(CamposResumen.codcliotro, new CampoFicha("Tercero", TipoCampo.texto, 2, 2, true));

                    // NIG is re-added only when the court fields are enabled and the version is
                    // abogados or procuradores, so other versions can lose NIG here but never
                    // regain it.
                    if (tipoexpediente.bvernigexp != 1)
                        resumenPestañas.Remove(CamposResumen.nig);
                    else if (configuracion.bverficjuzga == 1 && !resumenPestañas.ContainsKey(CamposResumen.nig)
                        && new List<ObtenerConfiguracion.version> { ObtenerConfiguracion.version.abogados, ObtenerConfiguracion.version.procuradores }
                            .Contains(ObtenerConfiguracion.versionPrograma))
                        resumenPestañas.Add(CamposResumen.nig, new CampoFicha("N.I.G.", TipoCampo.texto, 1, 6, true));

                    resumenPestañas.OrderBy(x => x.Value.orden);
                }
            }

            /// <summary>
            /// Prunes DatosGeneralesExtraExpediente in place; the result is read later by
            /// ObtenerListaNombreCamposExtraExpediente, so this must run before that call.
            /// </summary>
            internal static void gestionarVisualizacionCamposExtra(config configuracion)
            {
                if (configuracion.bverEmplaza != 1)
                {
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.scpArq);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.smuniArq);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.spaisArq);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.sprovArq);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expfencargo);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expfvisado);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expflicencia);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expfcomienzo);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expffinal);
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expfcierre);
                }
                if (!configuracion.bVerCosteEmplExp)
                    DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expcostefinArq);
                // The abogados and procuradores cases behave identically: they drop the procedural
                // phase only when court fields are disabled.
                switch (ObtenerConfiguracion.versionPrograma)
                {
                    case ObtenerConfiguracion.version.abogados:
                        if (configuracion.bverficjuzga != 1)
                            DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expfaseproc);
                        break;
                    case ObtenerConfiguracion.version.procuradores:
                        if (configuracion.bverficjuzga != 1)
                            DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expfaseproc);
                        break;
                    // Every other version drops the four litigation fields regardless of
                    // configuration.
                    default:
                        DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.codabocon);
                        DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.codprocon);
                        DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.expfaseproc);
                        DatosGeneralesExtraExpediente.Remove(CamposExtraExpediente.codcolitiga);
                        break;
                }
            }

            /// <summary>
            /// Obtiene el listado de indicador(IdCampos) y el nombre(De tipo string) para los campos del resumen de los expedientes.
            /// </summary>
            public static Dictionary<IdCampos, string> ObtenerListaNombresCamposResumen(string instancia, int numEmpresa, config configuracion,
                tipoexp tipoexpediente, IdPaneles idPanel)
            {
                // Pruning runs by collective first and by parametrisation second, then each label
                // still present in resumenPestañas is copied under its id cast to IdCampos.
                var res = new Dictionary<IdCampos, string>();

                gestionarVisualizacionPorColectivoResumen();
                gestionarVisualizacionParametrizacionResumen(instancia, numEmpresa, configuracion, tipoexpediente);

                foreach (CamposResumen idCampo in resumenPestañas.Keys)
                    res.Add((IdCampos)idCampo, resumenPestañas[idCampo].etiqueta);

                return res;
            }

            /// <summary>
            /// Produces the summary fields plus every other source that can appear in a
            /// personalised expedient summary, merged into one dictionary.
            /// </summary>
            public static Dictionary<IdCampos, string> ObtenerListaNombresCamposResumenPersonalizadoExp(string instancia, int numEmpresa, config configuracion,
                Operador operador, tipoexp tipoexpediente)
            {
                var res = new Dictionary<IdCampos, string>();
                gestionarVisualizacionPorColectivoResumen();
                gestionarVisualizacionParametrizacionResumen(instancia, numEmpresa, configuracion, tipoexpediente);
                // The extra-field pruning must precede ObtenerListaNombreCamposExtraExpediente
                // below, because that method only copies whatever keys remain.
                gestionarVisualizacionCamposExtra(configuracion);

                foreach (CamposResumen idCampo in resumenPestañas.Keys)
                    res.Add((IdCampos)idCampo, resumenPestañas[idCampo].etiqueta);

                var campos = obtenerListaNombreCamposPerso(configuracion, tipoexpediente, IdPaneles.camposFichaPersonalizadosExp);
                var indicadores = ObtenerListaNombreCamposPerfil(instancia, numEmpresa, IdPaneles.camposFichaExp);
                var persoCampos = ObtenerListaNombrePersoCampos(instancia, numEmpresa);
                var indicadoresResumen = ObtenerListaNombreIndicadorResumenExpediente();
                var extraExpediente = ObtenerListaNombreCamposExtraExpediente();

                // Union compares whole key-value pairs, so an id repeated with the same label
                // collapses to one entry. The same id with two different labels survives the Union
                // and makes ToDictionary throw, so ids must not collide across sources.
                var resUnion = res.Union(campos).Union(indicadores).Union(persoCampos).Union(indicadoresResumen).Union(extraExpediente)
                .ToDictionary(d => d.Key, d => d.Value);

                return resUnion;
            }

            /// <summary>
            /// Fills the general-data labels after the collective and configuration visibility
            /// steps have pruned datosGenerales.
            /// </summary>
            public static Dictionary<IdCampos, string> obtenerListaNombreCampos(config configuracion, tipoexp tipoexpediente)
            {
                var res = new Dictionary<IdCampos, string>();

                gestionarVisualizacionPorColectivo();
                opcionesVisualizacion(configuracion, tipoexpediente);
                var diccionario = datosGenerales;
                foreach (CamposFichaExp idCampo in diccionario.Keys)
                {
                    res.Add((IdCampos)idCampo, datosGenerales[idCampo].etiqueta);
                }
                return res;
            }

            /// <summary>
            /// For the agenda panel every personalised field object is marked not visible; nothing
            /// in this method sets the flag back to true.
            /// </summary>
            private static void OpcionesVisualizacionCamposPerso(IdPaneles idPanel)
            {
                if (idPanel == IdPaneles.camposAgenda)
                    foreach (var item in camposPersonalizadosExp) item.Value.visible = false;
            }

            /// <summary>
            /// Every key left in camposPersonalizadosExp is returned whatever its visible flag is;
            /// only the labels vary.
            /// </summary>
            public static Dictionary<IdCampos, string> obtenerListaNombreCamposPerso(config configuracion, tipoexp tipoexpediente, IdPaneles idPanel = IdPaneles.camposFichaPersonalizadosExp)
            {
                var res = new Dictionary<IdCampos, string>();
                gestionarVisualizacionCamposPersonalizadosPorColectivo();
                OpcionesVisualizacionCamposPerso(idPanel);
                foreach (CamposFichaPersoExp idCampo in camposPersonalizadosExp.Keys)
                {
                    // A global configuration, or a missing expedient type, keeps the default label
                    // for every field.
                    if (configuracion.baplicatodosexp == 1 || tipoexpediente == null)
                        res.Add((IdCampos)idCampo, camposPersonalizadosExp[idCampo].etiqueta);
                    else
                    {
                        // For a specific type, the seven text fields and three date fields take
                        // the label defined on that expedient type; any other field keeps its
                        // default label.
                        switch (idCampo)
                        {
                            case CamposFichaPersoExp.campoTipo1: res.Add((IdCampos)idCampo, tipoexpediente.etipanelcampotipo1); break;
                            case CamposFichaPersoExp.campoTipo2: res.Add((IdCampos)idCampo, tipoexpediente.etipanelcampotipo2); break;
                            case CamposFichaPersoExp.campoTipo3: res.Add((IdCampos)idCampo, tipoexpediente.etipanelcampotipo3); break;
                            case CamposFichaPersoExp.campoTipo4: res.Add((IdCampos)idCampo, tipoexpediente.etipanelcampotipo4); break;
                            case CamposFichaPersoExp.campoTipo5: res.Add((IdCampos)idCampo, tipoexpediente.etipanelcampotipo5); break;
                            case CamposFichaPersoExp.campoTipo6: res.Add((IdCampos)idCampo, tipoexpediente.etipanelcampotipo6); break;
                            case CamposFichaPersoExp.campoTipo7: res.Add((IdCampos)idCampo, tipoexpediente.etipanelcampotipo7); break;
                            case CamposFichaPersoExp.campofechatipo1: res.Add((IdCampos)idCampo, tipoexpediente.etipanelfechatipo1); break;
                            case CamposFichaPersoExp.campofechatipo2: res.Add((IdCampos)idCampo, tipoexpediente.etipanelfechatipo2); break;
                            case CamposFichaPersoExp.campofechatipo3: res.Add((IdCampos)idCampo, tipoexpediente.etipanelfechatipo3); break;
                            default: res.Add((IdCampos)idCampo, camposPersonalizadosExp[idCampo].etiqueta); break;
                        }
                    }
                }
                return res;
            }

            /// <summary>
            /// Ensures every custom field has a visualisation record on the personalised summary
            /// panel, then returns all custom-field labels.
            /// </summary>
            public static Dictionary<IdCampos, string> ObtenerListaNombrePersoCampos(string instancia, int numEmpresa)
            {
                var res = new Dictionary<IdCampos, string>();
                CargarDiccionarioPersoCampos(instancia, numEmpresa, true);
                // Saved records are fetched once before the loop. Records inserted during the loop
                // are not added to this list, but each key is visited only once, so no duplicate
                // is inserted within a call.
                var listVisuExp = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposResumenPersonalizadosExp);

                foreach (var idCampo in _persoCampos.Keys)
                {
                    // A missing record is created hidden, with order -1 and the field's label, so
                    // new custom fields stay out of the summary until they are enabled.
                    if (!listVisuExp.Any(v => v.idCampo == idCampo))
                        ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, idCampo, IdPaneles.camposResumenPersonalizadosExp, false, -1, _persoCampos[idCampo].etiqueta);
                    res.Add(idCampo, _persoCampos[idCampo].etiqueta);
                }
                return res;
            }

            /// <summary>
            /// These two fields identify the instancia and numEmpresa pair that _persoCampos was
            /// last loaded for.
            /// </summary>
            private static string _persoCamposInstancia;
            private static int _persoCamposEmpresa;

            public static void CargarDiccionarioPersoCampos(string instancia, int numEmpresa, bool ordenFijo = false)
            {
                // The dictionary is loaded once per instancia and numEmpresa. Later calls for the
                // same pair reuse it.
                if (_persoCampos == null || _persoCamposInstancia != instancia || _persoCamposEmpresa != numEmpresa)
                {
                    _persoCampos = new Dictionary<IdCampos, CampoFicha>();
                    _persoCamposInstancia = instancia;
                    _persoCamposEmpresa = numEmpresa;
                    int orden = 0;
                    // Loads from the first entity of the expedient module's group, starting the
                    // order at 0. On a cache hit this branch is skipped, so ordenFijo then has no
                    // effect.
                    CargarDiccionarioPersoCampos(instancia, numEmpresa, Gestor.ModulosControl.ControlExpedientes, new int[] { Servicios.ServicioPerso.ServicioPerso.DicModuloEntidadGrupo[Gestor.ModulosControl.ControlExpedientes].Item1[0] }, ref orden, ordenFijo);
                }
            }

            /// <summary>
            /// orden is passed by ref so a caller loading several entities could continue one
            /// numbering sequence; with ordenFijo true every field keeps the starting order.
            /// </summary>
            private static void CargarDiccionarioPersoCampos(string instancia, int numEmpresa, Gestor.ModulosControl modulo, int[] entidad, ref int orden, bool ordenFijo = false)
            {
                _persoCampos = _persoCampos ?? new Dictionary<IdCampos, CampoFicha>();
                var campos = ServicioPerso.ObtenerCamposFromEntidad(instancia, numEmpresa, entidad);
                foreach (var item in campos)
                {
                    var nuevoCampo = new CampoFicha(item.id.ToString(), item.etiqueta, DiccionarioParseTipoCampoTipoPersoCampo[item.Tipo], 1, orden);
                    // Ids are offset so custom fields do not clash with built-in ones: a module
                    // value of 3 and item id 42 give 1000000000 + 300000 + 42 = 1000300042. Item
                    // ids must stay below 100000 to keep modules apart, and the sum must stay
                    // within int range.
                    var idNuevoCampo = (IdCampos)(1000000000 + (int)modulo * 100000 + item.id);
                    // A duplicate id replaces the earlier entry, so the last field read for an id
                    // wins.
                    if (!_persoCampos.ContainsKey(idNuevoCampo)) _persoCampos.Add(idNuevoCampo, nuevoCampo);
                    else _persoCampos[idNuevoCampo] = nuevoCampo;
                    if (!ordenFijo)
                        orden += 1;
                }
            }

            /// <summary>
            /// An indicator is listed only if it matches the program version or has none, and none
            /// of the hiding rules applies to it.
            /// </summary>
            public static Dictionary<IdCampos, string> obtenerListaNombreIndicadores(Operador operador, config configuracion)
            {
                var res = new Dictionary<IdCampos, string>();

                foreach (IndicadoresFichaExp idCampo in indicadoresExp.Keys)
                {
                    // Economic indicators are hidden when ver_factu is anything but "1" or the
                    // operator hides them. The tiempoAct indicator is dropped whenever
                    // TimeReportVisible returns true.
                    if ((indicadoresExp[idCampo].version == null || indicadoresExp[idCampo].version == ObtenerConfiguracion.versionPrograma)
                        && !((EtiquetasIni.ver_factu != "1" || operador.bOcultarIndicadoresEconom) && indicadoresEconomicos.Contains(idCampo))
                        && !(operador.bOcultarIndicadoresHisto && indicadoresHistorial.Contains(idCampo))
                        && !(ServicioHistorial.TimeReportVisible(operador, configuracion) && idCampo == IndicadoresFichaExp.tiempoAct)
                        && !OcultarPorConfiguracion(configuracion, idCampo)
                        )
                        res.Add((IdCampos)idCampo, indicadoresExp[idCampo].etiqueta);
                }
                return res;
            }

            /// <summary>
            /// Copies the labels of whatever extra fields remain after
            /// gestionarVisualizacionCamposExtra pruned the shared dictionary.
            /// </summary>
            private static Dictionary<IdCampos, string> ObtenerListaNombreCamposExtraExpediente()
            {
                var res = new Dictionary<IdCampos, string>();
                foreach (CamposExtraExpediente idCampo in DatosGeneralesExtraExpediente.Keys)
                {
                    res.Add((IdCampos)idCampo, DatosGeneralesExtraExpediente[idCampo].etiqueta);
                }
                return res;
            }

            /// <summary>
            /// Builds the extra fields to show from the saved visualisation records, ordered as
            /// those records come back from synchronisation.
            /// </summary>
            private static Dictionary<CamposExtraExpediente, CampoFicha> CargarConfiguracionExtraExpediente(string instancia, int numEmpresa, List<visualizacion> campos)
            {
                var res = new Dictionary<CamposExtraExpediente, CampoFicha>();
                // A null or empty list skips synchronisation entirely and falls through to
                // returning every extra field.
                if (campos != null && campos.Count != 0)
                {
                    // The same panel also holds indicator and custom-field records, so the
                    // ContainsKey check below filters out ids that are not extra fields.
                    campos = SincronizarVisualizacion(instancia, numEmpresa, IdPaneles.camposResumenPersonalizadosExp, campos);
                    foreach (var campo in campos)
                    {
                        if (campo.visible)//se comprueba si el campo es visible
                        {
                            // Only visible records are used, and the first record for an id wins;
                            // later duplicates are ignored.
                            var idCampo = (CamposExtraExpediente)campo.idCampo;
                            if (DatosGeneralesExtraExpediente.ContainsKey(idCampo))
                            {
                                var objCampo = DatosGeneralesExtraExpediente[idCampo];
                                objCampo.visible = campo.visible;
                                objCampo.orden = campo.orden;
                                objCampo.nombreCampo = Convert.ToString(idCampo);

                                if (!res.ContainsKey(idCampo)) res.Add(idCampo, objCampo);
                            }
                        }
                    }
                }
                else
                {
                    // This returns the shared dictionary instance itself, so any change a caller
                    // makes to the result also changes DatosGeneralesExtraExpediente.
                    res = DatosGeneralesExtraExpediente;
                }
                return res;
            }

            /// <summary>
            /// Copies the label of every summary indicator with no filtering.
            /// </summary>
            private static Dictionary<IdCampos, string> ObtenerListaNombreIndicadorResumenExpediente()
            {
                var res = new Dictionary<IdCampos, string>();
                foreach (CamposIndicadorResumenExpediente idCampo in DatosIndicadorResumenExpediente.Keys)
                    res.Add((IdCampos)idCampo, DatosIndicadorResumenExpediente[idCampo].etiqueta);
                return res;
            }

            /// <summary>
            /// Mirrors CargarConfiguracionExtraExpediente for summary indicators: it synchronises
            /// the same panel, keeps visible records whose id is a known indicator and applies each
            /// record's order.
            /// </summary>
            private static Dictionary<CamposIndicadorResumenExpediente, CampoFicha> CargarConfiguracionIndicadoresResumenPersonalizado(string instancia, int numEmpresa, List<visualizacion> campos)
            {
                var res = new Dictionary<CamposIndicadorResumenExpediente, CampoFicha>();
                if (campos != null && campos.Count != 0)
                {
                    campos = SincronizarVisualizacion(instancia, numEmpresa, IdPaneles.camposResumenPersonalizadosExp, campos);
                    foreach (var campo in campos)
                    {
                        if (campo.visible)//se comprueba si el campo es visible
                        {
                            var idCampo = (CamposIndicadorResumenExpediente)campo.idCampo;
                            if (DatosIndicadorResumenExpediente.ContainsKey(idCampo))
                            {
                                var objCampo = DatosIndicadorResumenExpediente[idCampo];
                                objCampo.nombreCampo = Convert.ToString(idCampo);
                                objCampo.visible = campo.visible;
                                objCampo.orden = campo.orden;

                                if (!res.ContainsKey(idCampo)) res.Add(idCampo, objCampo);
                            }
                        }
                    }
                }
                else
                {
                    // As with extra fields, the shared indicator dictionary is returned directly
                    // when there are no saved records.
                    res = DatosIndicadorResumenExpediente;
                }
                return res;
            }
        }
    }
}
