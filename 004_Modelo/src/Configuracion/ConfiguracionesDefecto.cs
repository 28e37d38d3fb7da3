/*
 * Holds, for each edition, the default case-file fields, custom fields and indicators to show, in
 * display order. The using aliases shorten the VisualizacionFichaExp enums, so every entry is a
 * value of one of three enums. The lists are static readonly, which blocks reassignment but not
 * Add or Remove, so a caller that edits a list changes the shared default for the whole process.
 */
using System.Collections.Generic;
using CamposFichaExp = Modelo.Configuracion.Visualizacion.VisualizacionFichaExp.CamposFichaExp;
using CamposFichaPersoExp = Modelo.Configuracion.Visualizacion.VisualizacionFichaExp.CamposFichaPersoExp;
using IndicadoresFichaExp = Modelo.Configuracion.Visualizacion.VisualizacionFichaExp.IndicadoresFichaExp;

namespace Modelo.Configuracion
{
    /// <summary>
    /// Visualización por defecto de cada edición: los campos que se muestran y su orden. Lo que no está en la lista queda oculto.
    /// </summary>
    public static class ConfiguracionesDefecto
    {
        /// <summary>
        /// Groups the case-file defaults. Each edition has a field list and an indicator list, and
        /// two editions also have a custom-field list.
        /// </summary>
        public static class Expedientes
        {
            /// <summary>
            /// The longest field list. It is the only one with codproce, the interest/costs and
            /// total-amount panels, and bindeterminada.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoAbogadosOne = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.iyear, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion,
                CamposFichaExp.itipoasunto, CamposFichaExp.codproce, CamposFichaExp.srefabogado, CamposFichaExp.srefcliente, CamposFichaExp.fcuantia,
                CamposFichaExp.pnlinterescosta, CamposFichaExp.pnlCuantiaTotal, CamposFichaExp.bindeterminada, CamposFichaExp.estado, CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// The minimal field list: expediente, the dates, codsubusu, the description and the
            /// state. There is no iyear, so the year field stays hidden.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoClinicas = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion, CamposFichaExp.estado,
                CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// Like the first list without codproce and the amount fields, but it keeps both
            /// srefabogado and srefcliente.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoAsesorias = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.iyear, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion,
                CamposFichaExp.itipoasunto, CamposFichaExp.srefabogado, CamposFichaExp.srefcliente, CamposFichaExp.estado, CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// Adds fcuantia to the previous list, without the interest or total-amount panels.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoIngArq = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.iyear, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion,
                CamposFichaExp.itipoasunto, CamposFichaExp.srefabogado, CamposFichaExp.srefcliente, CamposFichaExp.fcuantia, CamposFichaExp.estado,
                CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// Keeps only srefcliente of the two references and shows fcuantia.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoConsulting = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.iyear, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion,
                CamposFichaExp.itipoasunto, CamposFichaExp.srefcliente, CamposFichaExp.fcuantia, CamposFichaExp.estado, CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// Same six fields as the minimal list, but a separate instance, so changing one does
            /// not change the other.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoFormacion = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion, CamposFichaExp.estado,
                CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// Identical content to the previous list, again as its own instance.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoGuarderias = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion, CamposFichaExp.estado,
                CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// The minimal list plus itipoasunto, placed after the description.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoLimpiezas = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion, CamposFichaExp.itipoasunto,
                CamposFichaExp.estado, CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// Same content as the previous list.
            /// </summary>
            public static readonly List<CamposFichaExp> CamposExpDefectoSocialia = new List<CamposFichaExp>
            {
                CamposFichaExp.expediente, CamposFichaExp.dfechaalta, CamposFichaExp.codsubusu, CamposFichaExp.pnlDescripcion, CamposFichaExp.itipoasunto,
                CamposFichaExp.estado, CamposFichaExp.dfechacierre
            };

            /// <summary>
            /// Custom fields shown by default: two type fields and two date-type fields.
            /// </summary>
            public static readonly List<CamposFichaPersoExp> CamposFichaPersoFormacion = new List<CamposFichaPersoExp>
            {
                CamposFichaPersoExp.campoTipo1, CamposFichaPersoExp.campoTipo2, CamposFichaPersoExp.campofechatipo1, CamposFichaPersoExp.campofechatipo2
            };

            /// <summary>
            /// The previous custom list without campofechatipo2.
            /// </summary>
            public static readonly List<CamposFichaPersoExp> CamposFichaPersoGuarderias = new List<CamposFichaPersoExp>
            {
                CamposFichaPersoExp.campoTipo1, CamposFichaPersoExp.campoTipo2, CamposFichaPersoExp.campofechatipo1
            };

            /// <summary>
            /// Indicator lists follow the same rule: listed indicators show, in this order. Only
            /// this list has numActRetrasadas and TotalProvSolicitadasPdtes.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoAbogadosOne = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.diasSinAct, IndicadoresFichaExp.numActRetrasadas, IndicadoresFichaExp.totalFacturacion,
                IndicadoresFichaExp.saldoPendiente, IndicadoresFichaExp.TotalProvSolicitadasPdtes
            };

            /// <summary>
            /// Shows numActuaciones instead of diasSinAct.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoClinicas = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.numActuaciones, IndicadoresFichaExp.totalFacturacion, IndicadoresFichaExp.saldoPendiente
            };

            /// <summary>
            /// Adds tiempoAct next to diasSinAct.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoAsesorias = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.diasSinAct, IndicadoresFichaExp.tiempoAct, IndicadoresFichaExp.totalFacturacion,
                IndicadoresFichaExp.saldoPendiente
            };

            /// <summary>
            /// Includes beneficio but not its percentage.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoIngArq = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.tiempoAct, IndicadoresFichaExp.totalFacturacion, IndicadoresFichaExp.beneficio,
                IndicadoresFichaExp.saldoPendiente
            };

            /// <summary>
            /// The only list with porcentajeBeneficio, placed right after beneficio.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoConsulting = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.tiempoAct, IndicadoresFichaExp.totalFacturacion, IndicadoresFichaExp.beneficio,
                IndicadoresFichaExp.porcentajeBeneficio, IndicadoresFichaExp.saldoPendiente
            };

            /// <summary>
            /// The only indicator list without diasAbierto; it starts with ocupacionCurso and
            /// ocupacionCursoPorc.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoFormacion = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.ocupacionCurso, IndicadoresFichaExp.ocupacionCursoPorc, IndicadoresFichaExp.numActuaciones, IndicadoresFichaExp.totalFacturacion,
                IndicadoresFichaExp.saldoPendiente
            };

            /// <summary>
            /// Same content as the second indicator list.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoGuarderias = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.numActuaciones, IndicadoresFichaExp.totalFacturacion, IndicadoresFichaExp.saldoPendiente
            };

            /// <summary>
            /// Shows numActuaciones and tiempoAct together.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoLimpiezas = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.numActuaciones, IndicadoresFichaExp.tiempoAct, IndicadoresFichaExp.totalFacturacion,
                IndicadoresFichaExp.saldoPendiente
            };

            /// <summary>
            /// The only indicator list without totalFacturacion and saldoPendiente.
            /// </summary>
            public static readonly List<IndicadoresFichaExp> IndicadoresExpDefectoSocialia = new List<IndicadoresFichaExp>
            {
                IndicadoresFichaExp.diasAbierto, IndicadoresFichaExp.diasSinAct, IndicadoresFichaExp.numActuaciones, IndicadoresFichaExp.tiempoAct
            };
        }
    }
}
