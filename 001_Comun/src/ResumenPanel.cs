/*
 * A Windows Forms control that shows a row of named indicators, each a MNIndicador kept in a
 * dictionary keyed by name. RecargarPanel drives each refresh: it stores the operator, lets
 * subclasses compute indicator values through the virtual CalcularIndicadores hook (empty here),
 * assigns labels and records the exclusion list, then places the indicators left to right. The
 * exclusion list set during the labelling step is later read by the drawing step and by
 * ObtenerIndicador, so that step must run first. Controls are cleared and re-added only when
 * reload is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Comun
{
    public class ResumenPanel : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// Filled by subclasses; each key is the indicator's default label and the name used by
        /// ObtenerIndicador and SetEtiqueta.
        /// </summary>
        protected Dictionary<String, Controles.IxraLix.MNIndicador> dictIndicadores;
        /// <summary>
        /// While null, no indicator is excluded from drawing or lookup.
        /// </summary>
        protected String[] _aszIndicadoresAExcluir = null;
        protected int _posX = 0;
        /// <summary>
        /// Every indicator gets this Y, so they all sit on one row.
        /// </summary>
        protected int _posY = 8;
        protected bool _orientacionHorizontal = true;
        protected Font _font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
        protected Operador _operador = null;
        /// <summary>
        /// Added to each drawn indicator's own width, which produces the gap before the next one.
        /// </summary>
        protected int _espacioEntreIndicadores = 20;
        private IContainer components = null;

        public System.Windows.Forms.ToolTip ToolTip { get; set; }

        public ResumenPanel()
        {
            InitializeComponent();
            dictIndicadores = new Dictionary<String, Controles.IxraLix.MNIndicador>();
        }

        /// <summary>
        /// The steps run in a fixed order: values, then labels and exclusions, then layout, because
        /// layout reads the exclusions stored by the previous step.
        /// </summary>
        public void RecargarPanel(DataTable datos, Operador operador, String[] aszIndicadoresAExcluir = null, bool reload = false)
        {
            _operador = operador;
            // Pairs with DibujarIndicadores, which adds controls only on reload; without reload,
            // the controls already on the panel stay and only their contents change.
            if (reload) Controls.Clear();
            // An empty array stands for no exclusions, so the later Contains checks never see null
            // from this path.
            if (aszIndicadoresAExcluir == null) aszIndicadoresAExcluir = new String[] { };
            CalcularIndicadores(datos, reload);
            VisibilidadIndicadores(datos, aszIndicadoresAExcluir, reload);
            DibujarIndicadores(reload);
        }

        /// <summary>
        /// Método que, mediante la configuración, establece qué indicadores se ven y cuáles no.
        /// </summary>
        protected virtual void VisibilidadIndicadores(DataTable datos, String[] aszIndicadoresAExcluir = null, bool reload = false)
        {
            _aszIndicadoresAExcluir = aszIndicadoresAExcluir;
            foreach (String indic in dictIndicadores.Keys)
            {
                // Only this key gets a version-dependent label: "Derechos" for Contabilidad,
                // "Honorarios" for either service version, otherwise "Servicios".
                if (indic == "Honorarios")
                {
                    if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Contabilidad)
                        dictIndicadores[indic].Etiqueta = "Derechos";
                    else if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.ServicioPropio || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.ServicioInternet)
                        dictIndicadores[indic].Etiqueta = "Honorarios";
                    else
                        dictIndicadores[indic].Etiqueta = "Servicios";
                }
                else dictIndicadores[indic].Etiqueta = indic;
            }
        }

        /// <summary>
        /// Método que calcula los indicadores.
        /// </summary>
        protected virtual void CalcularIndicadores(DataTable datos, bool reload = false)
        {
        }

        private void DibujarIndicadores(bool reload)
        {
            // Without reload the indicators are already on the panel.
            if (!reload) return;
            int posX = _posX, posY = _posY, iter = 1;
            foreach (String indic in dictIndicadores.Keys)
            {
                Controles.IxraLix.MNIndicador ind = dictIndicadores[indic];
                // Si el indicador actual no es visible, pasamos al siguiente.
                if (!ind.Visible)
                    continue;
                // Si el indicador actual está en la lista de los que hay que excluir, pasamos al siguiente.
                if (_aszIndicadoresAExcluir != null && _aszIndicadoresAExcluir.Contains(ind.Name))
                    continue;
                // Atributos del indicador a mostrar.
                ind.OrientacionHorizontal = _orientacionHorizontal;
                ind.FuenteValor = _font;
                ind.coloreado = Modelo.Configuracion.Visualizacion.Coloreado.PrimerosColores;
                ind.Location = new Point(posX, posY);
                // Width is widened before posX advances, so with the default gap of 20, an
                // indicator 100 wide at X 0 puts the next one at X 120.
                ind.Width += _espacioEntreIndicadores;
                Controls.Add(ind);
                posX += ind.Width;
                iter++;
            }
        }

        /// <summary>
        /// Getter del indicador correspondiente al nombre.
        /// </summary>
        protected object ObtenerIndicador(String szIndicador)
        {
            // An excluded name is treated as missing, so SetEtiqueta quietly does nothing for it.
            if (_aszIndicadoresAExcluir != null && _aszIndicadoresAExcluir.Contains(szIndicador))
                return null;
            else if (dictIndicadores.ContainsKey(szIndicador))
                return dictIndicadores[szIndicador];
            else
                return null;
        }

        /// <summary>
        /// Método que establece la etiqueta de un indicador determinado.
        /// </summary>
        public void SetEtiqueta(String indicador, String etiqueta)
        {
            if (ObtenerIndicador(indicador) != null)
                dictIndicadores[indicador].Etiqueta = etiqueta;
        }

        /// <summary>
        /// Método que toma como entrada una cadena de texto con los segundos y lo convierte a formato hh:mm:ss
        /// (incluye los 0 en bloques de &lt; 10)
        /// </summary>
        protected string FormatoTiempo(String strvalor)
        {
            int valor = 0;
            // Text that fails to parse leaves valor at 0, giving "00:00:00".
            int.TryParse(strvalor, out valor);
            // For "3725": 3725 / 3600 = 1 hour, 125 / 60 = 2 minutes, 125 % 60 = 5 seconds,
            // formatted as "01:02:05".
            int horas = valor / 3600;
            int minutos = (valor % 3600) / 60;
            int segundos = (valor % 3600) % 60;

            return String.Format("{0}{1}:{2}{3}:{4}{5}", Cero(horas), horas,
                                                       Cero(minutos), minutos,
                                                       Cero(segundos), segundos);
        }

        private string Cero(int numero)
        {
            // Pads single digits to two; hours of 100 or more print in full.
            return (numero < 10 ? "0" : "");
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal, requested with disposing true, releases the designer
            // container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ResumenPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ResumenPanel";
            this.Size = new System.Drawing.Size(361, 40);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
