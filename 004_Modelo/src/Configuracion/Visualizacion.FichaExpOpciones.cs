/*
 * Supplies what the expedient record (ficha) shows: label and tooltip texts for its computed
 * figures, a mapping from summary-tab keys to web field identifiers, and methods that prune the
 * field collections. opcionesVisualizacion removes fields from datosGenerales according to the
 * general configuration and the expedient type. The colectivo methods use
 * ObtenerConfiguracion.versionPrograma to hide fields (visible = false, key kept) or remove them
 * (key gone), and to drop summary tabs from resumenPestañas. Every pruning step changes
 * datosGenerales or resumenPestañas directly rather than building new collections.
 */
using System;
using System.Collections.Generic;
using Modelo;
using Modelo.Auxiliar;
using System.Collections.Concurrent;
using Modelo.Entidades;
using Modelo.Configuracion;
using MySql.Data.MySqlClient;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        public partial class VisualizacionFichaExp
        { 
            #region Nombres de los campos en la ficha

            /// <summary>
            /// Display labels for the computed figures of the record, kept in the same order as the
            /// matching tooltip texts below.
            /// </summary>
            private const string EDIASABIERTO = "Días abierto";
            private const string EDIASSINACT = "Días sin actuaciones";
            private const string EDORMIDOHISTORIAL = "Dormido historial";
            private const string EDORMIDOECONOMICO = "Dormido económico";
            private const string ETOTALFACTURACION = "Total facturado";
            private const string ETOTALCOBRADO = "Total cobrado";
            private const string ESALDOPENDIENTE = "Saldo pendiente";
            private const string ESALDOVENCIDO = "Saldo vencido";
            private const string EBENEFICIO = "";
            private const string EPERBENEFICIO = "";
            private const string EFECHAPROXIMOCOBRO = "Fecha próximo cobro";
            private const string EDIASMOROSIDAD = "Días morosidad";
            private const string ETOTALPREVSOLPENDIENTES = "Provisiones pendientes";
            private const string ETOTALPREVSOL = "Total Provisiones";
            private const string ENUMACTUACIONES = "Actuaciones realizadas";
            private const string ENUMACTUACIONESATRASADAS = "Actuaciones atrasadas";
            private const string ETIEMPOACT = "Tiempo act. realizadas";
            private const string ETOTALBASEIMPONIBLE = "Total facturado (b.i)";
            private const string OCUPACION = "Ocupación";
            private const string OCUPACIONPORC = "% Ocupación";
            private const string TIEMPOACTHORARIO = "Horas lectivas";
            private const string ESALDOFINAL = "Saldo Total Exp";
            private const string EDIASULTIMOCOBRO = "Días desde el último cobro";
            private const string ETOTALSUPLIDOS = "Total Suplidos";

            #endregion

            #region Texto de los Tooltip de los campos en la ficha

            /// <summary>
            /// Tooltip texts use \r\n to break the tooltip into several lines.
            /// </summary>
            private const string TDIASABIERTO= "Nº de días desde la fecha de alta del expediente hasta hoy";
            private const string TDIASSINACT= "Nº de días sin actuaciones realizadas en el expediente";
            /// <summary>
            /// Tokens in braces such as {MarcaDiasHistorial}, {MarcaDiasEconomico} and
            /// {ConfigFechas} are literal text in these constants; nothing in this class replaces
            /// them.
            /// </summary>
            private const string TDORMIDOHISTORIAL = "Indica que no hay actuaciones en el expediente\r\nen los últimos {MarcaDiasHistorial} días.";
            private const string TDORMIDOECONOMICO = "Indica que no hay entradas económicas \r\nen el expediente en los últimos {MarcaDiasEconomico} días";
            private const string TTOTALFACTURACION = "Importe total de las facturas del expediente\r\n{ConfigFechas}";
            private const string TTOTALCOBRADO = "Importe total cobrado en el expediente\r\n{ConfigFechas}";
            private const string TSALDOPENDIENTE= "Importe total de las previsiones\r\nde cobro pendientes del expediente";
            private const string TSALDOVENCIDO = "Importe total de las previsiones \r\nde cobro pendientes del expediente\r\ncon fecha de vencimiento anterior a hoy";
            private const string TBENEFICIO = "";
            private const string TPERBENEFICIO = "";
            private const string TFECHAPROXIMOCOBRO = "Fecha de vencimiento del cobro más cercano";
            private const string TDIASMOROSIDAD = "Nº de días de retraso de un cobro vencido ";
            private const string TTOTALPREVSOLPENDIENTES = "Importe total de las provisiones solicitadas pendientes del expediente";
            private const string TTOTALPREVSOL = "Importe total de las provisiones solicitadas del expediente";
            private const string TNUMACTUACIONES = "Nº de actuaciones realizadas \r\ndel expediente {ConfigFechas}";
            private const string TNUMACTUACIONESATRASADAS = "Nº de actuaciones del expediente\r\ncon fecha de actuación anterior a hoy";
            private const string TTIEMPOACT = "Tiempo total de las actuaciones realizadas\r\ndel expediente {ConfigFechas}";            
            private const string TOOLTIPOCUPACION = "Número de plazas ocupadas / totales";
            private const string TOOLTIPOCUPACIONPORC = "% del número de plazas ocupadas / totales";
            private const string TOOLTIPTOTALBASEIMPONIBLE = "base imponible de las facturas del expediente {ConfigFechas}";
            private const string TOOLTIPTIEMPOACTHORARIO = "Tiempo total de las horas de clase del curso";
            /// <summary>
            /// The tooltip states the formula for the final balance as text only; no calculation in
            /// this class uses it.
            /// </summary>
            private const string TSALDOFINAL = "Saldo final de las cuentas del expediente calculado como Suplidos + Honorarios – Dcto + Iva – Irpf – Provisiones + Cobros";
            private const string TDIASULTIMOCOBRO = "Nº de días desde el último cobro realizado hasta hoy ";
            private const string TTOTALSUPLIDOS = "Importe total de los suplidos del expediente";

            #endregion

            /// <summary>
            /// Static, so a single dictionary keyed by IdCampos is shared by every caller of the
            /// class.
            /// </summary>
            private static Dictionary<IdCampos, CampoFicha> _persoCampos;

            /// <summary>
            /// Translates a summary-tab key into the field identifier used for the web view. Both
            /// codcliente and codcliotro map to expClientePrincipal.
            /// </summary>
            public static IdCamposExp getCampoResumenWeb(CamposResumen resumen)
            {
                switch (resumen)
                {
                    case CamposResumen.codcliente:
                        return IdCamposExp.expClientePrincipal;
                    case CamposResumen.codcontrario:
                        return IdCamposExp.expContrarioPrincipal;
                    case CamposResumen.codpropro:
                        return IdCamposExp.expProcuradorPropioPrincipal;
                    case CamposResumen.codjuzga:
                        return IdCamposExp.expJuzgadoPrincipal;
                    case CamposResumen.nig:
                        return IdCamposExp.expNIG;
                    case CamposResumen.snumasunto:
                        return IdCamposExp.expNumAsunto;
                    case CamposResumen.codabopro:
                        return IdCamposExp.expAbogadoPropioPrincipal;
                    case CamposResumen.codcliotro:
                        return IdCamposExp.expClientePrincipal;
                    case CamposResumen.codcontacto:
                        return IdCamposExp.expContacto;
                    case CamposResumen.sdirarq:
                        return IdCamposExp.expEmpDireccion;
                    case CamposResumen.spobarq:
                        return IdCamposExp.expEmpPoblacion;
                }
                // Any CamposResumen value without a case, for example sdirarq's neighbours not
                // listed above, falls back to the main client field instead of failing.
                return IdCamposExp.expClientePrincipal;
            }

            /// <summary>
            /// Generic parse helper that never throws: any failure gives default(T), which for an
            /// enum is its zero value.
            /// </summary>
            public static T ParseEnum<T>(string value)
            {
                try
                {
                    // The true argument makes the match case-insensitive, so "CodCliente" and
                    // "codcliente" parse alike. A numeric string such as "3" is also accepted by
                    // Enum.Parse.
                    return (T)Enum.Parse(typeof(T), value, true);
                }
                catch (Exception)
                {
                    // Null, empty or unknown names, and a T that is not an enum, all end here, so
                    // callers cannot tell a failed parse from a real zero member.
                    return default(T);
                }

            }


            /// <summary>
            /// Removes from the general-data fields those that the configuration turns off and
            /// returns the same dictionary.
            /// </summary>
            public static Dictionary<CamposFichaExp, CampoFicha> opcionesVisualizacion(config configuracion, tipoexp tipoexp)
            {
                // aux holds the same dictionary reference as datosGenerales, not a copy, so each
                // aux.Remove also removes the entry as seen through datosGenerales.
                Dictionary<CamposFichaExp, CampoFicha> aux = datosGenerales;

                // A field stays only if baplicatodosexp is 1 and the global flag is 1, or
                // baplicatodosexp is not 1 and the expedient type's flag is 1. Example:
                // baplicatodosexp = 0 and tipoexp.bverrefpropia = 1 keeps srefabogado;
                // baplicatodosexp = 1 and configuracion.bverrefpropia = 0 removes it whatever the
                // type says. If tipoexp is null, tipoexp?.flag == 1 is false, so with
                // baplicatodosexp not 1 the field is removed.
                if (!Convert.ToBoolean((configuracion.baplicatodosexp != 1 && tipoexp?.bverrefpropia == 1) || (configuracion.baplicatodosexp == 1 && configuracion.bverrefpropia == 1)) && datosGenerales.ContainsKey(CamposFichaExp.srefabogado))
                    aux.Remove(CamposFichaExp.srefabogado);

                if (!Convert.ToBoolean((configuracion.baplicatodosexp != 1 && tipoexp?.bvertipoasunto == 1) || (configuracion.baplicatodosexp == 1 && configuracion.bvertipoasunto == 1)) && datosGenerales.ContainsKey(CamposFichaExp.itipoasunto))
                    aux.Remove(CamposFichaExp.itipoasunto);

                if (!Convert.ToBoolean((configuracion.baplicatodosexp != 1 && tipoexp?.bverprocedimiento == 1) || (configuracion.baplicatodosexp == 1 && configuracion.bverprocedimiento == 1)) && datosGenerales.ContainsKey(CamposFichaExp.codproce))
                    aux.Remove(CamposFichaExp.codproce);

                if (!Convert.ToBoolean((configuracion.baplicatodosexp != 1 && tipoexp?.bverrefcliente == 1) || (configuracion.baplicatodosexp == 1 && configuracion.bverrefcliente == 1)) && datosGenerales.ContainsKey(CamposFichaExp.srefcliente))
                    aux.Remove(CamposFichaExp.srefcliente);

                // Same test as the itipoasunto one above; once that one has removed the key, the
                // ContainsKey check makes this one do nothing.
                if (!Convert.ToBoolean((configuracion.baplicatodosexp != 1 && tipoexp?.bvertipoasunto == 1) || (configuracion.baplicatodosexp == 1 && configuracion.bvertipoasunto == 1)) && datosGenerales.ContainsKey(CamposFichaExp.itipoasunto))
                    aux.Remove(CamposFichaExp.itipoasunto);


                // These flags do not depend on the expedient type. The field is removed whenever
                // its flag converts to false.
                if (!Convert.ToBoolean(configuracion.bvercolorbd_Expediente) && datosGenerales.ContainsKey(CamposFichaExp.backcolor))
                    aux.Remove(CamposFichaExp.backcolor);
                if (!Convert.ToBoolean(configuracion.bvercentros) && datosGenerales.ContainsKey(CamposFichaExp.idcentros))
                    aux.Remove(CamposFichaExp.idcentros);
                if (!Convert.ToBoolean(configuracion.bverrefhistoexp) && datosGenerales.ContainsKey(CamposFichaExp.refhisto))
                    aux.Remove(CamposFichaExp.refhisto);
                if (!Convert.ToBoolean(configuracion.bvertiempoexp) && datosGenerales.ContainsKey(CamposFichaExp.tiempo))
                    aux.Remove(CamposFichaExp.tiempo);
                // Unlike the flags above, this one is compared with 1 exactly, so any other value
                // removes the recognised-amount panel.
                if (configuracion.bverficjuzga != 1 && datosGenerales.ContainsKey(CamposFichaExp.pnlCuantiaTotalReconocida))
                    aux.Remove(CamposFichaExp.pnlCuantiaTotalReconocida);

                // The caller receives the pruned dictionary itself, not a separate filtered copy.
                return aux;
            }


            /// <summary>
            /// Returns camposPersonalizadosExp as it stands. Every listed version reaches a bare
            /// break, and versions not listed skip the switch, so no version changes the custom
            /// fields here.
            /// </summary>
            public static Dictionary<CamposFichaPersoExp, CampoFicha> gestionarVisualizacionCamposPersonalizadosPorColectivo()
            {
                Dictionary<CamposFichaPersoExp, CampoFicha> aux = camposPersonalizadosExp;
                switch (ObtenerConfiguracion.versionPrograma)
                {
                    case ObtenerConfiguracion.version.CRMclinicas:
                        break;
                    case ObtenerConfiguracion.version.CRMONG:
                        break;
                    case ObtenerConfiguracion.version.CRMformacion:
                        break;
                    case ObtenerConfiguracion.version.CRModontólogos:
                        break;
                    case ObtenerConfiguracion.version.CRMginecólogos:
                        break;
                    case ObtenerConfiguracion.version.CRMpediatras:
                        break;
                    case ObtenerConfiguracion.version.CRMOftalmólogos:
                        break;
                    case ObtenerConfiguracion.version.CRMResidencias:
                        break;
                }
                return aux;
            }

            /// <summary>
            /// Adapts the general-data fields to the program version by hiding some fields and
            /// removing others, working on datosGenerales directly.
            /// </summary>
            private static Dictionary<CamposFichaExp, CampoFicha> gestionarVisualizacionPorColectivo()
            {
                ObtenerConfiguracion.version version = ObtenerConfiguracion.versionPrograma;

                // The procurator's reference is removed for every version except procuradores,
                // abogados included, before the version switch runs.
                if (version != ObtenerConfiguracion.version.procuradores && datosGenerales.ContainsKey(CamposFichaExp.srefprocurador))
                    datosGenerales.Remove(CamposFichaExp.srefprocurador);
                
                // Hiding sets visible = false and leaves the key, so the field still exists but is
                // not shown. Remove deletes the key, so later lookups of that field find nothing.
                switch (version)
                {
                    case ObtenerConfiguracion.version.abogados:
                    case ObtenerConfiguracion.version.procuradores:
                        // Lawyers and procurators keep the amount panels; they only lose the
                        // visibility of the sub-user, lawyer reference, historical reference,
                        // colour and client reference fields.
                        if (datosGenerales.ContainsKey(CamposFichaExp.codsubusu)) datosGenerales[CamposFichaExp.codsubusu].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.srefabogado)) datosGenerales[CamposFichaExp.srefabogado].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.refhisto)) datosGenerales[CamposFichaExp.refhisto].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.backcolor)) datosGenerales[CamposFichaExp.backcolor].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.srefcliente)) datosGenerales[CamposFichaExp.srefcliente].visible = false;
                        break;
                    // Advisers hide the same number of fields as lawyers, but the set differs:
                    // type of matter and procedure are hidden here instead of lawyer reference and
                    // colour.
                    case ObtenerConfiguracion.version.asesores:
                        if (datosGenerales.ContainsKey(CamposFichaExp.codsubusu)) datosGenerales[CamposFichaExp.codsubusu].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.itipoasunto)) datosGenerales[CamposFichaExp.itipoasunto].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.codproce)) datosGenerales[CamposFichaExp.codproce].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.srefcliente)) datosGenerales[CamposFichaExp.srefcliente].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.refhisto)) datosGenerales[CamposFichaExp.refhisto].visible = false;
                        break;
                    case ObtenerConfiguracion.version.CRMconsulting:
                    case ObtenerConfiguracion.version.CRMingenieros:
                    case ObtenerConfiguracion.version.CRMarquitectos:
                    case ObtenerConfiguracion.version.CRMformacion:
                    case ObtenerConfiguracion.version.CRMguarderías:
                        if (datosGenerales.ContainsKey(CamposFichaExp.codsubusu)) datosGenerales[CamposFichaExp.codsubusu].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.itipoasunto)) datosGenerales[CamposFichaExp.itipoasunto].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.codproce)) datosGenerales[CamposFichaExp.codproce].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.srefcliente)) datosGenerales[CamposFichaExp.srefcliente].visible = false;
                        if (datosGenerales.ContainsKey(CamposFichaExp.refhisto)) datosGenerales[CamposFichaExp.refhisto].visible = false;
                        // These consulting-type versions hide the same five fields as advisers and
                        // also remove the three amount-related entries.
                        if (datosGenerales.ContainsKey(CamposFichaExp.pnlCuantiaTotal)) datosGenerales.Remove(CamposFichaExp.pnlCuantiaTotal); 
                        if (datosGenerales.ContainsKey(CamposFichaExp.fcuantia)) datosGenerales.Remove(CamposFichaExp.fcuantia);
                        if (datosGenerales.ContainsKey(CamposFichaExp.pnlinterescosta)) datosGenerales.Remove(CamposFichaExp.pnlinterescosta);
                        break;
                    // Every version not listed, such as the clinic and other CRM versions, keeps
                    // all fields visible but loses the three amount-related entries.
                    default:
                        if (datosGenerales.ContainsKey(CamposFichaExp.pnlCuantiaTotal)) datosGenerales.Remove(CamposFichaExp.pnlCuantiaTotal);
                        if (datosGenerales.ContainsKey(CamposFichaExp.fcuantia)) datosGenerales.Remove(CamposFichaExp.fcuantia);
                        if (datosGenerales.ContainsKey(CamposFichaExp.pnlinterescosta)) datosGenerales.Remove(CamposFichaExp.pnlinterescosta);
                        
                        break;
                }
                // The return value is the same dictionary that was just changed, not a new one.
                return datosGenerales;
            }

            /// <summary>
            /// Drops summary tabs that do not apply to the program version, changing
            /// resumenPestañas directly with no return value.
            /// </summary>
            internal static void gestionarVisualizacionPorColectivoResumen()
            {
                ObtenerConfiguracion.version version = ObtenerConfiguracion.versionPrograma;

                switch (version)
                {
                    // Lawyers keep their own lawyer tab and lose the procurator tab; procurators
                    // do the reverse.
                    case ObtenerConfiguracion.version.abogados:
                        resumenPestañas.Remove(CamposResumen.codpropro);
                        break;
                    case ObtenerConfiguracion.version.procuradores:
                        resumenPestañas.Remove(CamposResumen.codabopro);
                        break;
                    // Every other version loses both professional tabs plus court, NIG, matter
                    // number and opposing party, which leaves client, other client, contact and
                    // the address and town tabs among the keys handled by getCampoResumenWeb.
                    default:
                        resumenPestañas.Remove(CamposResumen.codabopro);
                        resumenPestañas.Remove(CamposResumen.codpropro);
                        resumenPestañas.Remove(CamposResumen.codjuzga);
                        resumenPestañas.Remove(CamposResumen.nig);
                        resumenPestañas.Remove(CamposResumen.snumasunto);
                        resumenPestañas.Remove(CamposResumen.codcontrario);
                        break;
                }
            }
        }   
    }
}
