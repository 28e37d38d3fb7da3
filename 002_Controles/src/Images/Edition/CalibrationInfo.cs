using System.Collections.Generic;
using System.Data;

namespace Controles.Images.Edition
{
    /// <summary>
    /// Calibración de una imagen y sus medidas, como tabla para la barra de herramientas y como
    /// líneas para el visor.
    /// </summary>
    public class CalibrationInfo
    {
        public bool Calibrated { get; set; }
        public DataTable MeassuresTable { get; set; }
        public List<MeassureInfo> MeassuresInfo { get; set; } = new List<MeassureInfo>();
    }
}
