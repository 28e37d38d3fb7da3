/*
 * Shows an article's principal image in a picture box and lets the user replace or remove it
 * through a context menu opened from a small camera button drawn over the picture. Inicializar
 * must run before anything else, because loading, importing and unmarking all read the stored
 * context and article id. CargarFotoArticulo is the one refresh path: both the import callback and
 * the remove action call it again after changing the attachment data.
 */
using Modelo.Conversores;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Comun.Articulos.Paneles
{
    public partial class pnlImagen : UserControl
    {
        Modelo.Contexto.ContextoUsu contextoUsu;

        int idarticulo;

        public pnlImagen()
        {
            InitializeComponent();

            // Making the picture box the button's parent puts its (0,95) location inside the
            // picture, and lets its transparent background show the image instead of the control's
            // window colour.
            btnImagen.Parent = imgFicha;
        }

        public void Inicializar(Modelo.Contexto.ContextoUsu contextoUsu, int idarticulo)
        {
            this.contextoUsu = contextoUsu;
            this.idarticulo = idarticulo;
        }

        public void CargarFotoArticulo(bool vaciar = false)
        {
            try
            {
                // With vaciar set, the picture is cleared without querying any attachments.
                if (vaciar)
                {
                    imgFicha.Image = null;
                    return;
                }

                var dtImagenes = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntosArticulos(contextoUsu.instancia, contextoUsu.numEmpresa, idarticulo, true, true, null);

                if (dtImagenes.Rows.Count > 0)
                {
                    // Of the article's attachments, only rows with principal = 1 count; if several
                    // match, the first one returned is shown.
                    var imagenes = dtImagenes.Select("principal = 1");
                    if (imagenes.Length > 0)
                    {
                        var fila = imagenes[0];
                        var tipoRuta = Modelo.Entidades.propiedadesAdjun.tipoRutaFromDataRow(fila);

                        //nos aseguramos que no sea una imagen en el portal
                        var ruta = Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.directorio(contextoUsu.instancia, contextoUsu.numEmpresa, fila["origen"].ToString(), tipoRuta), fila["nombrecarta"].ToString());

                        // The file is loaded only when its name looks like an image and the
                        // document manager finds it; otherwise the picture box keeps whatever it
                        // was already showing.
                        if (Ficheros.puedeSerImagen(ruta) && AppContext.AppContext.GestorDocumentacion.Existe(ruta, false, false))
                        {
                            imgFicha.Image = Image.FromFile(ruta);

                        }
                    }
                    else
                    {
                        imgFicha.Image = null;
                    }
                }
                else
                {
                    imgFicha.Image = null;
                }
            }
            catch (System.Exception e)
            {
                // Any failure is logged with the article id and leaves the picture empty,
                // including a null context when Inicializar was not called.
                Modelo.Logs.LogManager.RecordError(string.Format("Error al cargar foto de articulo {0}", idarticulo), e);
                imgFicha.Image = null;
            }
        }

        private void MostrarMenu()
        {
            menuQuitarSeleccionImagen.Visible = imgFicha.Image != null;

            // Worked for the 24×24 button: x = 24 − 25 = −1 and y = 24, so the menu opens just
            // below the button's lower left corner.
            mnuImagen.Show(btnImagen, new System.Drawing.Point(btnImagen.Width - 25, btnImagen.Height));
        }

        private void SeleccionarNuevaImagen()
        {
            openFileDialog.Filter = "Archivos de imagen (*.png, *.jpg, *.jpeg) | *.png; *.jpg; *.jpeg";
            openFileDialog.FilterIndex = 1;
            openFileDialog.FileName = "";
            // Several files can be picked, but FileName returns only the first, and only that path
            // is imported.
            openFileDialog.Multiselect = true;

            var resultado = openFileDialog.ShowDialog();
            if (resultado == DialogResult.OK)
            {
                var file = openFileDialog.FileName;

                // The current principal mark is cleared before importing, and OnImported reloads
                // the picture once the helper reports the attachment created.
                Modelo.Factorias.Servicios.ServicioAdjuntos.DesmarcarImagenPrincipalArticulo(contextoUsu, idarticulo);

                Auxiliar.AdjuntoHelper.RealizarImportacionArticulo(contextoUsu, idarticulo, new string[] { file }, OnImported, false, false, true, false);
            }
        }

        private void QuitarImagenPrincipal()
        {
            if (!Auxiliar.MessageBoxHelper.Confirm("¿Estás seguro de querer quitar la imagen?")) return;

            Modelo.Factorias.Servicios.ServicioAdjuntos.DesmarcarImagenPrincipalArticulo(contextoUsu, idarticulo);
            // With the mark removed, the reload finds no principal row and so clears the picture.
            CargarFotoArticulo();
        }

        private void btnImagen_Click(object sender, System.EventArgs e)
        {
            MostrarMenu();
        }

        private void mnuAñadirNueva_Click(object sender, System.EventArgs e)
        {
            SeleccionarNuevaImagen();
        }

        private void menuQuitarSeleccionImagen_Click(object sender, System.EventArgs e)
        {
            QuitarImagenPrincipal();
        }

        private void OnImported(object sender, Auxiliar.AdjuntoHelper.AdjuntoCreadoParams e)
        {
            CargarFotoArticulo();
        }
    }
}
