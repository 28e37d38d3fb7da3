using System.ComponentModel;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Etiqueta que puede llevar la referencia de su texto en la tabla de etiquetas (TablaEtiexcel,
    /// LlaveEtiexcel), en el fichero de configuración (SeccionIni, LlaveIni) o en el tipo de
    /// fichero del cliente (campoTipoFicherocli).
    /// </summary>
    public class LabelMN : Label
    {
        public enum EEstiloLabel
        {
            Normal,
            nuevo,
            Grande = Normal,
            Personalizado = Normal,
            Subtitulo = Normal,
            Secundario = Normal,
            SmallBlackBold = Normal,
            Correcto = Normal,
            Etiqueta = Normal,
            esLabelGrupoForm = Normal
        }

        [DefaultValue(EEstiloLabel.Normal)]
        public EEstiloLabel Estilo { get; set; } = EEstiloLabel.Normal;

        /// <summary> La etiqueta no se deja cambiar por el usuario </summary>
        public bool EtiquetaNoPersonalizable { get; set; }

        [DefaultValue(null)]
        public string TablaEtiexcel { get; set; }

        [DefaultValue(null)]
        public string LlaveEtiexcel { get; set; }

        [DefaultValue(null)]
        public string SeccionIni { get; set; }

        [DefaultValue(null)]
        public string LlaveIni { get; set; }

        [DefaultValue(null)]
        public string campoTipoFicherocli { get; set; }
    }
}
