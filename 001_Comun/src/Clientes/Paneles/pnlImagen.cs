/*
 * User control that shows the client's main image attachment, zoomed to fit. Inicializar stores
 * the context and the client code and must run before CargarFotoFicha. That method finds the
 * attachment, builds its path under the attachments directory, and loads the file only when it can
 * be an image and exists.
 */
using Modelo.Conversores;
using Modelo.Servicios.ServicioClientes;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Comun.Clientes.Paneles
{
    /// <summary>
    /// Foto de la ficha: la imagen principal de los adjuntos del cliente
    /// </summary>
    public class pnlImagen : UserControl
    {
        private Modelo.Contexto.ContextoUsu contextoUsu;
        private int icodcli;
        private ServicioClientes.tipoCliente? tipoCliente;

        private PictureBox imgFicha;

        public pnlImagen()
        {
            InitializeComponent();
        }

        public void Inicializar(Modelo.Contexto.ContextoUsu contextoUsu, int icodcli, ServicioClientes.tipoCliente? tipoCliente = null)
        {
            this.contextoUsu = contextoUsu;
            this.icodcli = icodcli;
            this.tipoCliente = tipoCliente;
        }

        public void CargarFotoFicha()
        {
            try
            {
                // Cleared first, so a client with no usable photo never keeps the previous image.
                imgFicha.Image = null;

                var adjuntoImagen = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntoImagenPrincipalCliente(contextoUsu.instancia, contextoUsu.numEmpresa, icodcli);
                if (adjuntoImagen == null)
                    return;

                // Item2 of the attachment is passed to the directory lookup, and Item1 is joined
                // to the result as the file name.
                string directorio = Modelo.Configuracion.ObtenerConfiguracion.directorio(contextoUsu.instancia, contextoUsu.numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, adjuntoImagen.Item2);
                var ruta = Path.Combine(directorio, adjuntoImagen.Item1);

                if (Ficheros.puedeSerImagen(ruta) && AppContext.AppContext.GestorDocumentacion.Existe(ruta, false, false))
                    imgFicha.Image = Image.FromFile(ruta);
            }
            catch (System.Exception e)
            {
                // Any failure, including a call made before Inicializar, is logged with the client
                // code and leaves the picture empty.
                Modelo.Logs.LogManager.RecordError(string.Format("Error al cargar foto de la ficha {0}", icodcli), e);
                imgFicha.Image = null;
            }
        }

        private void InitializeComponent()
        {
            this.imgFicha = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.imgFicha)).BeginInit();
            this.SuspendLayout();
            // 
            // imgFicha
            // 
            this.imgFicha.BackColor = SystemColors.Window;
            this.imgFicha.BorderStyle = BorderStyle.FixedSingle;
            this.imgFicha.Dock = DockStyle.Fill;
            this.imgFicha.Name = "imgFicha";
            this.imgFicha.SizeMode = PictureBoxSizeMode.Zoom;
            this.imgFicha.TabStop = false;
            // 
            // pnlImagen
            // 
            this.Controls.Add(this.imgFicha);
            this.Name = "pnlImagen";
            this.Size = new Size(110, 120);
            ((System.ComponentModel.ISupportInitialize)(this.imgFicha)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
