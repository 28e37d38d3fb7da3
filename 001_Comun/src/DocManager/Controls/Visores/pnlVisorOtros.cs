/*
 * Fallback viewer that shows a no-preview message with the file name under the icon Windows
 * associates with the file type.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Comun.DocManager.Controls.Visores
{
    /// <summary> Documentos sin vista previa: se muestra el nombre y el icono del fichero </summary>
    public class pnlVisorOtros : IVisor
    {
        private readonly PictureBox icono;
        private readonly Label etiqueta;

        public pnlVisorOtros()
        {
            icono = new PictureBox();
            icono.Dock = DockStyle.Top;
            icono.Height = 64;
            icono.SizeMode = PictureBoxSizeMode.CenterImage;
            etiqueta = new Label();
            etiqueta.Dock = DockStyle.Fill;
            etiqueta.TextAlign = ContentAlignment.TopCenter;
            Controls.Add(etiqueta);
            // The icon is added after the label, so its Top dock is laid out first and the Fill
            // label takes only the space below it.
            Controls.Add(icono);
        }

        public override void CargarDocumento(string ruta)
        {
            etiqueta.Text = "Vista previa no disponible" + (string.IsNullOrEmpty(ruta) ? string.Empty : "\n" + Path.GetFileName(ruta));
            // The message is set even for an empty or missing path; the base load and the icon are
            // skipped when the file doesn't exist, which includes a null path.
            if (File.Exists(ruta))
            {
                base.CargarDocumento(ruta);
                icono.Image = Icon.ExtractAssociatedIcon(ruta)?.ToBitmap();
            }
        }
    }
}
