using Comun.Configuracion;
using Comun.DocManager.Forms;
using Comun.PlantillasWord;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.DocManager.Controls
{
    public partial class pnlImagenes : UserControl
    {
        #region Variables & Atributos

        /// <summary>
        /// Also the row count source: ConfigurarGaleria divides it by numeroColumnas, so nine
        /// images fill whole rows only for 1, 3 or 9 columns.
        /// </summary>
        private readonly int NumeroMaximoDeImagenes = 9;
        /// <summary>
        /// Default año for client pages, where no year applies.
        /// </summary>
        private const int SinValor = -1;

        private GalleryItemGroup grupoImagenes = new GalleryItemGroup();
        private GalleryControlExtension extendedGalleryControl;
        private int numeroColumnas;

        private ContextoUsu contexto;
        /// <summary>
        /// contexto must be a ContextoCom at runtime or this cast throws when configuration is
        /// read.
        /// </summary>
        private string Instancia => ((ContextoCom)contexto).instancia;
        private int NumeroDeEmpresa => contexto.numEmpresa;
        private Operador Operador => contexto.operador;
        private config Configuracion => contexto.configuracion;

        public int CodigoDeCliente { get; set; }
        public int NumeroDeExpediente { get; set; }
        public int AñoDelExpediente { get; set; }
        public bool EsExpediente { get; set; }

        #endregion Variables & Atributos

        #region Constructor & Constantes

        /// <summary>
        /// Constructor sin parámetros
        /// </summary>
        public pnlImagenes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Construtor que asigna los valores iniciales y la conexion con la bbdd.
        /// </summary>
        /// <param name="contexto">Contexto de conexión con la bbdd.</param>
        /// <param name="esExpediente">Página actual si es expediente (TRUE) o cliente (FALSE).</param>
        /// <param name="codigo">Codigo de expediente o cliente.</param>
        /// <param name="año">Año de expediente, en caso de usar cliente este parámetro es -1.</param>
        public pnlImagenes(ContextoUsu contexto, bool esExpediente, int codigo, int año = SinValor)
        {
            // The same codigo fills both the client code and the case number; btnImprimir picks
            // one according to EsExpediente.
            this.contexto = contexto;
            this.EsExpediente = esExpediente;
            this.CodigoDeCliente = codigo;
            this.NumeroDeExpediente = codigo;
            this.AñoDelExpediente = año;
            InitializeComponent();
        }
        #endregion Constructor & Constantes

        #region Eventos & Listeners

        /// <summary>
        /// Cargar control y parámetros de diseño.
        /// </summary>
        /// <param name="sender">Inicador que realiza la operación</param>
        /// <param name="e">Evento lanzado</param>
        private void pnlImageGrid_Load(object sender, EventArgs e)
        {
            // Columns must be read first: ConfigurarGaleria divides by numeroColumnas, which is
            // zero until configuration is loaded.
            this.EstablecerColumnasporConfiguracion();
            // This group is the one AñadirImagen, BorrarImagen and btnImprimir work on, so it must
            // be the one added to the gallery.
            this.grupoImagenes = new GalleryItemGroup();
            ImageGallery.Gallery.Groups.Add(grupoImagenes);
            this.ConfigurarGaleria();
            // pnlImagenes_ControlRemoved calls DisableDragDrop on this instance.
            this.extendedGalleryControl = new GalleryControlExtension(ImageGallery);
            this.extendedGalleryControl.EnableDragDrop();
        }

        /// <summary>
        /// Establece las propiedades de la galeria en base a los parámetros.
        /// </summary>
        private void ConfigurarGaleria()
        {
            // Integer arithmetic. For the designer size 428x339 and 3 columns: width 428/3-30 =
            // 112, rows 9/3 = 3, height 339/3-20 = 93. For 2 columns, rows are 9/2 = 4.
            int anchoImagenes = (this.ImageGallery.Width / numeroColumnas) - 30;
            // Expects numeroColumnas from 1 to 9 so that both divisors are non-zero.
            int altoImagenes = (this.ImageGallery.Height / (NumeroMaximoDeImagenes / numeroColumnas)) - 20;

            this.ImageGallery.Gallery.ItemImageLayout = ImageLayoutMode.ZoomInside;
            this.ImageGallery.Gallery.AutoSize = GallerySizeMode.Vertical;
            this.ImageGallery.Gallery.ImageSize = new Size(anchoImagenes, altoImagenes);
        }

        /// <summary>
        /// Abre una pantalla modal para cambiar el número de columnas del panel.
        /// </summary>
        /// <param name="sender">Inicador que realiza la operación</param>
        /// <param name="e">Evento lanzado</param>
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            frmConfiguracionPanelImagenes frmConfiguracion = new frmConfiguracionPanelImagenes();
            frmConfiguracion.ShowDialog(this);
            // Columns are reread whatever the dialog returned, then the image size is recomputed
            // for the new column count.
            this.EstablecerColumnasporConfiguracion();
            this.ConfigurarGaleria();
        }

        /// <summary>
        /// Desactiva el D&D custom del panel pnlImagenes.
        /// </summary>
        /// <param name="sender">Inicador que realiza la operación</param>
        /// <param name="e">Evento lanzado</param>
        private void pnlImagenes_ControlRemoved(object sender, ControlEventArgs e)
        {
            // ControlRemoved fires when any child control is removed from this panel, not only
            // when the panel itself goes away.
            this.extendedGalleryControl.DisableDragDrop();
        }

        /// <summary>
        /// Se activa al cambiar la ventana de tamaño.
        /// </summary>
        /// <param name="sender">Inicador que realiza la operación</param>
        /// <param name="e">Evento lanzado</param>
        private void ImageGallery_Resize(object sender, EventArgs e)
        {
            // Recomputes image size so the grid keeps matching the visible area.
            this.ConfigurarGaleria();
        }

        #endregion Eventos & Listeners

        #region Flujo Principal

        /// <summary>
        /// Obtiene de la bbdd el número de columnas por defecto.
        /// </summary>
        private void EstablecerColumnasporConfiguracion()
        {
            GestionConfiguracion gesConf = new GestionConfiguracion(this.Instancia, this.Operador.CodOpe);
            // Stored per instance and operator, so each operator keeps their own column count.
            this.numeroColumnas = gesConf.GetValor<int>("NumeroColumnasImagenes");

            this.ImageGallery.Gallery.ColumnCount = this.numeroColumnas;
        }

        /// <summary>
        /// Administra las nuevas imagenes que se añaden desde el panel lateral.
        /// </summary>
        /// <param name="ruta">Localización de la imagen a añadir.</param>
        internal void CargarImagen(string ruta, bool añadirDocumentoAlPrincipio, Dictionary<string, bool> imagenesConEstado)
        {
            // Cuando la lista cantidad de imagenes sea 0 o nula,
            // las imagenes que llegaron previamente se borrarán.
            if (imagenesConEstado == null || imagenesConEstado.Count == 0)
            {
                // A null or empty dictionary clears the panel; ruta is not read.
                BorraTodasLasImagenes();
                return;
            }

            // true adds the path, false removes it. With añadirDocumentoAlPrincipio each addition
            // goes to index 0, so added images end up in reverse enumeration order.
            foreach (KeyValuePair<string, bool> item in imagenesConEstado)
            {
                if (item.Value)
                {
                    this.AñadirImagen(item.Key, añadirDocumentoAlPrincipio);
                }
                else
                {
                    this.BorrarImagen(item.Key);
                }
            }
        }

        /// <summary>
        /// Añade una nueva imagen al panel.
        /// </summary>
        /// <param name="ruta">Localización de la imagen a añadir.</param>
        private void AñadirImagen(string ruta, bool añadirDocumentoAlPrincipio)
        {
            if (File.Exists(ruta))
            {
                // Image.FromFile keeps the file open for as long as the Image lives.
                Image itemImage = Image.FromFile(ruta);
                GalleryItem item = new GalleryItem(itemImage, ruta, "");

                // The caption is the full path, so duplicates are detected by exact,
                // case-sensitive path comparison.
                bool yaExisteImagen = this.grupoImagenes.Items.Any(x => x.Caption.Equals(item.Caption));
                // With nine images already shown, 9 + 1 > 9 rejects the tenth.
                bool limitImagenes = (grupoImagenes.Items.Count + 1) > NumeroMaximoDeImagenes;

                if (!yaExisteImagen)
                {
                    if (limitImagenes)
                    {
                        MessageBox.Show(
                            String.Format("Se ha superado el limite de imagenes permitidas. Número máximo de imagenes: {0}.", NumeroMaximoDeImagenes),
                            "Advertencia",
                            MessageBoxButtons.OK);
                    }
                    else
                    {
                        if (añadirDocumentoAlPrincipio)
                        {
                            this.grupoImagenes.Items.Insert(0, item);
                        }
                        else
                        {
                            this.grupoImagenes.Items.Add(item);
                        }
                    }
                }
            }
            else
            {
                // A missing file only shows a message; the remaining entries are still processed.
                MessageBox.Show(
                    String.Format("No se ha podido encontrar la imagen solicitada.{0}Ruta de la image: {1}", Environment.NewLine, ruta),
                    "Imagen no encontrada",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Borra la imagen desde la ruta del panel.
        /// </summary>
        /// <param name="ruta">Localización de la imagen a borrar.</param>
        private void BorrarImagen(string ruta)
        {
            // Matched by caption, which is the path; a path not shown is ignored.
            GalleryItem item = this.grupoImagenes.Items.Where(x => x.Caption.Equals(ruta)).FirstOrDefault();
            if (item != null)
            {
                this.grupoImagenes.Items.Remove(item);
            }
        }

        /// <summary>
        /// Reinicia la galería borrando todas las imagenes contenidad en ella.
        /// </summary>
        private void BorraTodasLasImagenes()
        {
            this.ImageGallery.Gallery.DestroyItems();
        }

        #endregion Flujo Principal

        #region Arbol de Nodos

        /// <summary>
        /// Abre la plantilla, escribir imagenes y llama a la impresora.
        /// </summary>
        /// <param name="sender">Inicador que realiza la operación</param>
        /// <param name="e">Evento lanzado</param>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            GestionPlantillasWord gestionWord;
            List<string> listaImagenes = new List<string>();

            if (this.EsExpediente)
            {
                // Case pages identify by number and year, client pages by code only.
                gestionWord = new GestionPlantillasWord(this.contexto, this.EsExpediente, this.NumeroDeExpediente, this.AñoDelExpediente);
            }
            else
            {
                gestionWord = new GestionPlantillasWord(this.contexto, this.EsExpediente, this.CodigoDeCliente);
            }

            // Captions are the file paths, taken in gallery order.
            listaImagenes = this.grupoImagenes.Items.Select(x => x.Caption).ToList();

            if (listaImagenes.Count > 0)
            {
                // The column count is passed along so the template can lay images out like the
                // panel.
                gestionWord.ImprimirPlantilla(listaImagenes, this.numeroColumnas);
            }
            else
            {
                MessageBox.Show(
                    "Seleccione una o más imagenes antes de imprimir el documento.",
                    "¡Atención!",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        #endregion Arbol de Nodos
    }
}
