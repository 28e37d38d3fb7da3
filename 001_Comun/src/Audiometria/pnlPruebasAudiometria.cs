using System.Windows.Forms;

namespace Comun.Audiometria
{
    /// <summary>
    /// Pruebas de la audiometría (Rinne y enmascaramiento por oído, Weber) por frecuencia. Cada campo se llama
    /// como la columna de audioMetria que guarda (MNC + prueba + Hz + frecuencia).
    /// </summary>
    public partial class pnlPruebasAudiometria : UserControl
    {
        public pnlPruebasAudiometria()
        {
            InitializeComponent();
        }
    }
}
