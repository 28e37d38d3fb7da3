/*
 * A user control showing a captioned row of nine integer fields labelled 125 to 8000; the second
 * constructor moves that row and sets the control name, caption and row tab index.
 */
using Controles;
using Modelo;
using System.Windows.Forms;

namespace Comun.Audiometria
{
    public partial class pnlMedidasAudiometria : UserControl
    {
        public pnlMedidasAudiometria()
        {
            InitializeComponent();
        }
        public pnlMedidasAudiometria(System.Drawing.Point location, string nombre, string titulo, int indexTab)
        {
            // Runs first, since it creates the panel and label that the following lines set.
            InitializeComponent();
            pnlAudioFrecuencias.Location = location;
            NombreTitulo(nombre, titulo);
            pnlAudioFrecuencias.TabIndex = indexTab;
        }
        public void NombreTitulo(string nombre, string titulo)
        {
            Name = nombre;
            MNCOido.Text = titulo;
        }
    }
}
