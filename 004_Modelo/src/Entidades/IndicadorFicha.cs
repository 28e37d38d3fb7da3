/*
 * Describes one indicator shown on a record card: its label, colouring, unit, optional version and
 * tooltip, while order, visibility and field id live on the visualizacion base. ParsearToolTip
 * turns a tooltip template into display text. It fills the date, client-type and day-count markers
 * and swaps the word expediente for the configured label. Clone makes a shallow copy, so one
 * configured indicator can be adjusted for a specific use.
 */
using Modelo.Configuracion;

namespace Modelo.Entidades
{
    public class IndicadorFicha : visualizacion
    {

        public const string MARCA_CONFIG_FECHAS = "{ConfigFechas}";
        public const string MARCA_CONFIG_TIPOCLI = "{ConfigTipocliente}";
        public const string MARCA_CONFIG_DIASECO = "{MarcaDiasEconomico}";
        public const string MARCA_CONFIG_DIASHISTO = "{MarcaDiasHistorial}";
        public const string MARCA_EXPEDIENTES = " y sus expedientes";
        public string nombreCampo { get; set; }
        public string etiqueta { get; set; }
        public Visualizacion.Coloreado coloreado { get; set; }
        public Visualizacion.Unidades unidades { get; set; }
        public ObtenerConfiguracion.version? version { get; set; }
        public string ToolTip { get; set; }
        /// <summary>
        /// Delegates to the other constructor, passing etiqueta into its titulo parameter and
        /// leaving that constructor's etiqueta as null. As a result, the label and the default
        /// tooltip both become this etiqueta. idCampo is set only afterwards.
        /// </summary>
        public IndicadorFicha(string etiqueta, Visualizacion.Coloreado coloreado, Visualizacion.Unidades unidades, int orden, bool visible, Visualizacion.IdCampos idCampo, ObtenerConfiguracion.version? version = null, string toolTip = null):
            this(etiqueta,coloreado,unidades,orden,visible,version,toolTip)
        {
            this.idCampo = idCampo;
        }

        /// <summary>
        /// When etiqueta is null the label falls back to titulo, and when toolTip is null the
        /// tooltip also falls back to titulo. titulo itself is not kept anywhere. nombreCampo is
        /// left unset.
        /// </summary>
        public IndicadorFicha(string titulo, Visualizacion.Coloreado coloreado, Visualizacion.Unidades unidades, int orden, bool visible, ObtenerConfiguracion.version? version = null, string toolTip = null, string etiqueta = null)
        {
            this.etiqueta = etiqueta ?? titulo;
            this.coloreado = coloreado;
            this.orden = orden;
            this.visible = visible;
            this.version = version;
            this.unidades = unidades;
            ToolTip = toolTip ?? titulo;
        }

        /// <summary>
        /// MemberwiseClone copies fields one by one, so any reference-type member is shared between
        /// the original and the copy.
        /// </summary>
        public IndicadorFicha Clone()
        {
            return (IndicadorFicha)MemberwiseClone();
        }

        /// <summary>
        /// Example: fechaDesde "A" and fechaHasta "B" give "desde el A hasta el B". Only fechaDesde
        /// gives "desde el A " with a trailing space, and only fechaHasta gives "hasta el B".
        /// </summary>
        public static string ParsearToolTip(string toolTip, string fechaDesde, string fechaHasta, string tipo, string diasEco, string diasHisto, bool verExp = true)
        {
            var fechas = "";
            if (!string.IsNullOrEmpty(fechaDesde)) fechas = $"desde el {fechaDesde} ";
            if (!string.IsNullOrEmpty(fechaHasta))
                fechas += $"hasta el {fechaHasta}";


            var nTooltip = toolTip;
            // A null toolTip throws NullReferenceException here. Only tipo is turned into an empty
            // string explicitly. A null diasEco or diasHisto also removes its marker, because
            // String.Replace treats a null replacement as empty.
            nTooltip = nTooltip.Replace(MARCA_CONFIG_FECHAS, fechas);
            nTooltip = nTooltip.Replace(MARCA_CONFIG_TIPOCLI, tipo??"");
            nTooltip = nTooltip.Replace(MARCA_CONFIG_DIASECO, diasEco);
            // The plural must be replaced before the singular. Otherwise the singular replacement
            // would rewrite the stem of expedientes and leave a stray s after the singular label.
            nTooltip = nTooltip.Replace("expedientes",
                EtiquetasIni.EtiqExpedientes(true).ToLower());
            nTooltip = nTooltip.Replace("expediente",
                EtiquetasIni.EtiqExpedientes(false).ToLower());
            if (!verExp)
                nTooltip = nTooltip.Replace(MARCA_EXPEDIENTES, "");
            return nTooltip.Replace(MARCA_CONFIG_DIASHISTO, diasHisto);
        }
    }
}
