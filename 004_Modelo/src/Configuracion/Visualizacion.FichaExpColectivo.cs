/*
 * Decides which indicators and fields of an expediente record stay visible and in what default
 * layout, based on configuration flags and the program version. One method removes indicator
 * entries from a caller-supplied dictionary using a `config` object plus the static
 * `EtiquetasIni.ver_factu` setting. Another method answers the same question for a single
 * indicator. Three private methods choose a per-version default list from
 * `ConfigurationesDefecto.Expedientes` by reading the static
 * `ObtenerConfiguracion.versionPrograma`, then hand it to `ReordenarListas`. A public method picks
 * a web header layout from a `version` argument and passes it to
 * `VisualizacionFicha.ReordenarCamposWeb`.
 */
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.Configuracion;
using Microsoft.Graph;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        public partial class VisualizacionFichaExp
        {
            /// <summary>
            /// Removes entries from `indicadores` in place: each rule is checked on its own, in
            /// sequence, and there is no early exit, so several indicators can be dropped in one
            /// call. Each indicator's rule is `OcultarPorConfiguracion`'s condition for it, except
            /// that here most rules also remove the indicator whenever `ver_factu` is not "1".
            /// </summary>
            public static Dictionary<IndicadoresFichaExp, IndicadorFicha> eliminarIndicadoresPorConfiguracion(config configuracion, Dictionary<IndicadoresFichaExp, IndicadorFicha> indicadores)
            {
#pragma warning disable CS0652 // Comparación con constante integral reservada; el resultado es true o false
                // Both provision totals need all four settings at once: `ver_factu` "1",
                // `vertiposprov` true, `bbtncuenexp` 1 and `bverprovsup` 1. If any single one
                // differs, for example `bbtncuenexp` is 0, both are removed.
                if ((EtiquetasIni.ver_factu != "1" || configuracion.vertiposprov == false
                     || configuracion.bbtncuenexp != 1 || configuracion.bverprovsup != 1)
                    && indicadores.ContainsKey(IndicadoresFichaExp.TotalProvSolicitadasPdtes))
                    indicadores.Remove(IndicadoresFichaExp.TotalProvSolicitadasPdtes);
                if ((EtiquetasIni.ver_factu != "1" || configuracion.vertiposprov == false
                     || configuracion.bbtncuenexp != 1 || configuracion.bverprovsup != 1)
                    && indicadores.ContainsKey(IndicadoresFichaExp.TotalProvSolicitadas))
                    indicadores.Remove(IndicadoresFichaExp.TotalProvSolicitadas);

                // These economic indicators are removed when `ver_factu` is not "1" or
                // `bcontrolcursos` is true. With `ver_factu` "1" and `bcontrolcursos` false they
                // stay.
                if ((EtiquetasIni.ver_factu != "1" || configuracion.bcontrolcursos == true)
                && indicadores.ContainsKey(IndicadoresFichaExp.dormidoEconomico))
                    indicadores.Remove(IndicadoresFichaExp.dormidoEconomico);
                if ((EtiquetasIni.ver_factu != "1" || configuracion.bcontrolcursos == true)
                && indicadores.ContainsKey(IndicadoresFichaExp.fechaProximoCobro))
                    indicadores.Remove(IndicadoresFichaExp.fechaProximoCobro);
                if ((EtiquetasIni.ver_factu != "1" || configuracion.bcontrolcursos == true)
                && indicadores.ContainsKey(IndicadoresFichaExp.diasMorosidad))
                    indicadores.Remove(IndicadoresFichaExp.diasMorosidad);
                // Unlike the indicators just above, `diasultimocobro` does not depend on
                // `ver_factu`; only `bcontrolcursos == true` removes it.
                if (configuracion.bcontrolcursos == true
                && indicadores.ContainsKey(IndicadoresFichaExp.diasultimocobro))
                    indicadores.Remove(IndicadoresFichaExp.diasultimocobro);
                if ((EtiquetasIni.ver_factu != "1" || configuracion.bcontrolcursos == true)
                && indicadores.ContainsKey(IndicadoresFichaExp.totalBaseImponible))
                    indicadores.Remove(IndicadoresFichaExp.totalBaseImponible);
                // This is the opposite condition to the economic group: schedule and occupancy
                // indicators are removed when `bcontrolcursos` is false. The same configuration
                // therefore never keeps both groups' `bcontrolcursos`-dependent entries.
                if (configuracion.bcontrolcursos == false
                && indicadores.ContainsKey(IndicadoresFichaExp.tiempoActHorario))
                    indicadores.Remove(IndicadoresFichaExp.tiempoActHorario);
                if (configuracion.bcontrolcursos == false
                && indicadores.ContainsKey(IndicadoresFichaExp.ocupacionCurso))
                    indicadores.Remove(IndicadoresFichaExp.ocupacionCurso);
                if (configuracion.bcontrolcursos == false
                && indicadores.ContainsKey(IndicadoresFichaExp.ocupacionCursoPorc))
                    indicadores.Remove(IndicadoresFichaExp.ocupacionCursoPorc);
                // `saldofinal` is kept only when `ver_factu` is "1" and `bverprovsup` is 1.
                if ((EtiquetasIni.ver_factu != "1" || configuracion.bverprovsup != 1)
                     && indicadores.ContainsKey(IndicadoresFichaExp.saldofinal))
                    indicadores.Remove(IndicadoresFichaExp.saldofinal);

                // `&&` binds tighter than `||`, so this reads as `ver_factu != "1" ||
                // (bcontrolcursos == false && bbtncuenexp == 0 && ContainsKey)`. When `ver_factu`
                // is not "1", `Remove` runs without the key check; `Dictionary.Remove` simply
                // returns false for an absent key. Example: with `ver_factu` "1", `bcontrolcursos`
                // false and `bbtncuenexp` 0, the entry is removed; with `bbtncuenexp` 2 it is
                // kept.
                if (EtiquetasIni.ver_factu != "1" || (configuracion.bcontrolcursos == false
                         && configuracion.bbtncuenexp == 0)
                         && indicadores.ContainsKey(IndicadoresFichaExp.totalCobrado))
                    indicadores.Remove(IndicadoresFichaExp.totalCobrado);
                if (EtiquetasIni.ver_factu != "1" || (configuracion.bcontrolcursos == false
                         && configuracion.bbtncuenexp == 0)
                         && indicadores.ContainsKey(IndicadoresFichaExp.saldoPendiente))
                    indicadores.Remove(IndicadoresFichaExp.saldoPendiente);

                if (EtiquetasIni.ver_factu != "1" || (configuracion.bcontrolcursos == false
                         && configuracion.bbtncuenexp == 0)
                         && indicadores.ContainsKey(IndicadoresFichaExp.saldoVencidoNoCobrado))
                    indicadores.Remove(IndicadoresFichaExp.saldoVencidoNoCobrado);
                if (EtiquetasIni.ver_factu != "1" || (configuracion.bcontrolcursos == false
                        && configuracion.bbtncuenexp == 0)
                        && indicadores.ContainsKey(IndicadoresFichaExp.totalFacturacion))
                    indicadores.Remove(IndicadoresFichaExp.totalFacturacion);
                // `totalSuplidos` follows the same rule as `saldofinal`.
                if ((EtiquetasIni.ver_factu != "1" || configuracion.bverprovsup != 1)
                    && indicadores.ContainsKey(IndicadoresFichaExp.totalSuplidos))
                    indicadores.Remove(IndicadoresFichaExp.totalSuplidos);

                // The returned dictionary is the same instance that was passed in. Callers holding
                // the argument see the removals too.
                return indicadores;

            }        

            /// <summary>
            /// Returns true when the given indicator should be hidden. It tests the same `config`
            /// conditions as `eliminarIndicadoresPorConfiguracion` but has no `ver_factu` term, so
            /// with `ver_factu` not "1" this can return false for an indicator that method would
            /// remove.
            /// </summary>
            public static bool OcultarPorConfiguracion(config configuracion, IndicadoresFichaExp IndicadorFicha)
            {
                // Example: with `vertiposprov` true, `bbtncuenexp` 1, `bverprovsup` 1 and
                // `bcontrolcursos` true, `TotalProvSolicitadas` gives false, `diasMorosidad` gives
                // true and `ocupacionCurso` gives false. Indicators not named here always give
                // false.
                if ((configuracion.vertiposprov == false
            || configuracion.bbtncuenexp != 1 || configuracion.bverprovsup != 1)
            && IndicadorFicha == IndicadoresFichaExp.TotalProvSolicitadasPdtes
               || (configuracion.vertiposprov == false
             || configuracion.bbtncuenexp != 1 || configuracion.bverprovsup != 1)
             && IndicadorFicha == IndicadoresFichaExp.TotalProvSolicitadas
             || configuracion.bcontrolcursos == true && IndicadorFicha == IndicadoresFichaExp.diasMorosidad
             || configuracion.bcontrolcursos == true && IndicadorFicha == IndicadoresFichaExp.totalBaseImponible
             || configuracion.bcontrolcursos == true && IndicadorFicha == IndicadoresFichaExp.dormidoEconomico
             || configuracion.bcontrolcursos == true && IndicadorFicha == IndicadoresFichaExp.fechaProximoCobro
             || configuracion.bcontrolcursos == true && IndicadorFicha == IndicadoresFichaExp.diasultimocobro
             || configuracion.bcontrolcursos == false && IndicadorFicha == IndicadoresFichaExp.tiempoActHorario
             || configuracion.bcontrolcursos == false && IndicadorFicha == IndicadoresFichaExp.ocupacionCursoPorc
             || configuracion.bcontrolcursos == false && IndicadorFicha == IndicadoresFichaExp.ocupacionCurso
             || configuracion.bcontrolcursos == false && configuracion.bbtncuenexp == 0 && IndicadorFicha == IndicadoresFichaExp.totalCobrado
             || configuracion.bcontrolcursos == false && configuracion.bbtncuenexp == 0 && IndicadorFicha == IndicadoresFichaExp.saldoPendiente
             || configuracion.bcontrolcursos == false && configuracion.bbtncuenexp == 0 && IndicadorFicha == IndicadoresFichaExp.saldoVencidoNoCobrado
             || configuracion.bcontrolcursos == false && configuracion.bbtncuenexp == 0 && IndicadorFicha == IndicadoresFichaExp.totalFacturacion
            || (configuracion.bverprovsup != 1 && IndicadorFicha == IndicadoresFichaExp.saldofinal)
            || (configuracion.bverprovsup != 1 && IndicadorFicha == IndicadoresFichaExp.totalSuplidos)
             )
                    return true;
                else
                    return false;

#pragma warning restore CS0652 // Comparación con constante integral reservada; el resultado es true o false
            }

            /// <summary>
            /// Chooses the default field list for the current program version and returns the
            /// result of `ReordenarListas` applied to `lista` with that default.
            /// </summary>
            private static Dictionary<CamposFichaExp, CampoFicha> ObtenerVisibilidadDefectoCamposColectivo
                (Dictionary<CamposFichaExp, CampoFicha> lista)
            {
                // The version comes from static configuration, not from a parameter, so the result
                // depends on global state set before the call.
                switch (ObtenerConfiguracion.versionPrograma)
                {
                    case ObtenerConfiguracion.version.abogados:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoAbogadosOne);
                        break;
                    case ObtenerConfiguracion.version.CRMclinicas:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoClinicas);
                        break;
                    case ObtenerConfiguracion.version.asesores:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoAsesorias);
                        break;
                    case ObtenerConfiguracion.version.CRMingenieros:
                    // Engineers and architects share one default list.
                    case ObtenerConfiguracion.version.CRMarquitectos:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoIngArq);
                        break;
                    case ObtenerConfiguracion.version.CRMconsulting:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoConsulting);
                        break;
                    case ObtenerConfiguracion.version.CRMformacion:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoFormacion);
                        break;
                    case ObtenerConfiguracion.version.CRMguarderías:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoGuarderias);
                        break;
                    case ObtenerConfiguracion.version.CRMlimpiezas:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoLimpiezas);
                        break;
                    case ObtenerConfiguracion.version.CRMONG:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposExpDefectoSocialia);
                        break;
                    // Versions without a case, such as `procuradores`, get the input dictionary
                    // back untouched, with no call to `ReordenarListas`.
                    default:
                        return lista;
                }
                return lista;
            }


            /// <summary>
            /// Works like the field method above, but for custom fields. Only the training and
            /// nursery versions have a default list; every other version returns the input as it
            /// came.
            /// </summary>
            private static Dictionary<CamposFichaPersoExp, CampoFicha> ObtenerVisibilidadDefectoCamposPersonalizadosColectivo
               (Dictionary<CamposFichaPersoExp, CampoFicha> lista)
            {
                switch (ObtenerConfiguracion.versionPrograma)
                {
                    case ObtenerConfiguracion.version.CRMformacion:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposFichaPersoFormacion);
                        break;
                    case ObtenerConfiguracion.version.CRMguarderías:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.CamposFichaPersoGuarderias);
                        break;
                    default:
                        return lista;
                }
                return lista;
            }

            /// <summary>
            /// Same version-to-default mapping as the field method, one case for one case, applied
            /// to indicators. Its result can then be filtered by
            /// `eliminarIndicadoresPorConfiguracion`.
            /// </summary>
            private static Dictionary<IndicadoresFichaExp, IndicadorFicha> ObtenerVisibilidadIndiColectivo
            (Dictionary<IndicadoresFichaExp, IndicadorFicha> lista)
            {
                switch (ObtenerConfiguracion.versionPrograma)
                {
                    case ObtenerConfiguracion.version.abogados:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoAbogadosOne);
                        break;
                    case ObtenerConfiguracion.version.CRMclinicas:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoClinicas);
                        break;
                    case ObtenerConfiguracion.version.asesores:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoAsesorias);
                        break;
                    case ObtenerConfiguracion.version.CRMingenieros:
                    case ObtenerConfiguracion.version.CRMarquitectos:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoIngArq);
                        break;
                    case ObtenerConfiguracion.version.CRMconsulting:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoConsulting);
                        break;
                    case ObtenerConfiguracion.version.CRMformacion:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoFormacion);
                        break;
                    case ObtenerConfiguracion.version.CRMguarderías:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoGuarderias);
                        break;
                    case ObtenerConfiguracion.version.CRMlimpiezas:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoLimpiezas);
                        break;
                    case ObtenerConfiguracion.version.CRMONG:
                        lista = ReordenarListas(lista, ConfiguracionesDefecto.Expedientes.IndicadoresExpDefectoSocialia);
                        break;
                    default:
                        return lista;
                }
                return lista;
            }

            /// <summary>
            /// Unlike the private methods, the version here is an argument, defaulting to
            /// `abogados`, so callers must pass it explicitly to get any other layout. The result
            /// is whatever `VisualizacionFicha.ReordenarCamposWeb` returns for `lista` and the
            /// chosen header definition.
            /// </summary>
            public static Dictionary<string, visualizacion> ObtenerCabeceraCamposColectivoWebExp(Dictionary<string, visualizacion> lista,
                tipoexp tipoexp, ObtenerConfiguracion.version version = ObtenerConfiguracion.version.abogados)

            {

                // `abogados` and `procuradores` share one header, and `CRMclinicas` has its own.
                switch (version)
                {
                    case ObtenerConfiguracion.version.abogados:
                    case ObtenerConfiguracion.version.procuradores:
                        return VisualizacionFicha.ReordenarCamposWeb(lista, CabeceraDefWebExpAbogados);
                    case ObtenerConfiguracion.version.CRMclinicas:
                        return VisualizacionFicha.ReordenarCamposWeb(lista, CabeceraDefWebExpClinicas);
                    // Every other version, including `asesores` and `CRMformacion`, uses the
                    // generic `CabeceraDefWebExp` header.
                    default:
                        return VisualizacionFicha.ReordenarCamposWeb(lista, CabeceraDefWebExp);
                }

            }
        }
    }
}
