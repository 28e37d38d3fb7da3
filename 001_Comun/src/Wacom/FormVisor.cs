/*
 * Shows a PDF in a PdfiumViewer renderer, lets the user place a signature area by click or drag,
 * captures a handwritten signature through WacomFuncs and writes it into the file. The Estado
 * field drives everything on screen: SetEstado enables the buttons for the new state and then
 * calls ColocarElementosPdf, which redraws the markers and the placeholder PictureBox at the
 * shared puntoClick/puntoPdf pair. Saving either inserts the image directly or builds a signature
 * cover through PlantillasPDF. Either way the original file is overwritten, reopened, and
 * optionally reported to the DocSign service.
 */
using PdfiumViewer;
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo;
using Modelo.Logs;

namespace Comun.Wacom
{
    public partial class FormVisor : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Size of the signature area in PDF page units. It is also the size requested from
        /// ObtenerImagenFirma and the initial PictureBox size in pixels.
        /// </summary>
        private const int ANCHO = 180;
        private const int ALTO = 135;

        private string rutaFichero;
        private PdfDocument documento;
        private Image imagenFirma;
        private Image imagenAdaptada;
        /// <summary>
        /// Last click or drag position in renderer control coordinates; puntoPdf below is the same
        /// point converted by the renderer and is what saving uses.
        /// </summary>
        private Point puntoClick;
        private PdfPoint puntoPdf;
        private Estado estado;
        private string strDatosFirma;
        private int? idAdjunto;
        private string instancia;
        private int? numEmpresa;
        enum Estado 
        {
            Inicial,
            MarcadorVisible,
            PictureBoxVisible,
            FirmaCapturada
        }

        /// <summary>
        /// InitializeComponent must run first because IniciarValores resizes pictureBox and
        /// SetEstado toggles the designer buttons.
        /// </summary>
        public FormVisor(string rutaFichero, int? idAdjunto = null, string instancia = "", int? numEmpresa = null)
        {
            InitializeComponent();
            IniciarValores(rutaFichero, idAdjunto, instancia, numEmpresa);
            IniciarPdfRenderer();
        }

        private void IniciarValores(string rutaFichero,int? idAdjunto = null, string instancia = "", int? numEmpresa = null)
        {
            this.Icon = Properties.Resources.ico_adjuntos;
            this.rutaFichero = rutaFichero;
            this.idAdjunto = idAdjunto;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            pictureBox.Width = ANCHO;
            pictureBox.Height = ALTO;
            pictureBox.Visible = false;
            // Its ColocarElementosPdf call runs before any document is loaded, clearing the
            // renderer's markers and hiding the PictureBox.
            SetEstado(Estado.Inicial);
        }

        private void IniciarPdfRenderer()
        {
            renderer.BackColor = Color.LightBlue;
            // The document is kept in a field because btnGuardar_Click reads page sizes from it
            // and disposes it before rewriting the file.
            documento = PdfDocument.Load(rutaFichero);
            renderer.Load(documento);
            renderer.Zoom = 1;
            renderer.ZoomMode = PdfViewerZoomMode.FitWidth;
        }

        private void ColocarElementosPdf()
        {
            ColocarMarcadores(puntoPdf);
            ColocarPictureBox();
        }

        private void ColocarMarcadores(PdfPoint puntoPdf)
        {
            // Markers are rebuilt from scratch on every call, so dragging replaces the previous
            // rectangle instead of adding another.
            var markers = ObtenerMarcadoresEstado(puntoPdf);
            renderer.Markers.Clear();
            foreach (var marker in markers)
                renderer.Markers.Add(marker);
        }

        private System.Collections.Generic.List<IPdfMarker> ObtenerMarcadoresEstado(PdfPoint puntoPdf)
        {
            var markers = new System.Collections.Generic.List<IPdfMarker>();
            // Inicial and PictureBoxVisible produce an empty list, so nothing is drawn over the
            // page in those states.
            if (estado == Estado.MarcadorVisible)
            {
                // The rectangle starts at the chosen point and extends ALTO units below it in page
                // Y, the same offset ObtenerProporcionesReferencia measures.
                PdfMarker pdfMarkerRectangulo = new PdfMarker(puntoPdf.Page,
                new RectangleF(puntoPdf.Location.X, puntoPdf.Location.Y - ALTO, ANCHO, ALTO),
                Color.Transparent, Color.Black, 2);
                markers.Add(pdfMarkerRectangulo);
            }
            else if (estado == Estado.FirmaCapturada)
            {
                var punto = new RectangleF(puntoPdf.Location.X, puntoPdf.Location.Y - ALTO, ANCHO, ALTO);
                // Once captured, the signature image and a text marker share the same rectangle,
                // so they move together when the point changes.
                var pdfMarkerRectangulo = new PdfMarkerImg(puntoPdf.Page, punto)
                {
                    Imagen = imagenFirma
                };
                var pdfMarkerNombre = new PdfMarkerText(puntoPdf.Page, punto);
                markers.AddRange(new IPdfMarker[] { pdfMarkerRectangulo, pdfMarkerNombre });
            }
            return markers;
        }

        private void AjustarPuntosClick(Point punto)
        {
            puntoClick = punto;
            puntoPdf = renderer.PointToPdf(puntoClick);
        }

        private void ColocarPictureBox()
        {
            // The PictureBox is only resized when it first becomes visible; while already showing
            // it just follows the point.
            if (estado != Estado.PictureBoxVisible)
                pictureBox.Visible = false;
            else if (!pictureBox.Visible)
            {
                double propAncho, propAlto;
                ObtenerProporcionesReferencia(out propAncho, out propAlto);

                //Ajustar marcador pictureBox
                pictureBox.BackColor = Color.White;
                pictureBox.Location = puntoClick;
                // With a scale of 1.5 pixels per unit, the box becomes 270 by 203 pixels (135 ×
                // 1.5 = 202.5, rounded to even).
                pictureBox.Width = Convert.ToInt32(ANCHO * propAncho);
                pictureBox.Height = Convert.ToInt32(ALTO * propAlto);
                pictureBox.Visible = true;
            }
            else
                pictureBox.Location = puntoClick;
        }

        /// <summary>
        /// Maps puntoPdf and a point ANCHO units right and ALTO units lower through the renderer,
        /// then divides the pixel distances by 180 and 135. This gives pixels per PDF unit at the
        /// current zoom. For example, screen points (100,50) and (370,252) give 270/180 = 1.5 and
        /// 202/135 ≈ 1.496.
        /// </summary>
        private void ObtenerProporcionesReferencia(out double propAncho, out double propAlto)
        {
            Point punto1, punto2;
            punto1 = renderer.PointFromPdf(puntoPdf);
            var puntoPdfAux = new PdfPoint(puntoPdf.Page, new PointF(puntoPdf.Location.X + ANCHO, puntoPdf.Location.Y - ALTO));
            punto2 = renderer.PointFromPdf(puntoPdfAux);
            propAncho = (double)(punto2.X - punto1.X) / ANCHO;
            propAlto = (double)(punto2.Y - punto1.Y) / ALTO;
        }

        private void AdaptarImagenFirma()
        {
            double propAncho, propAlto;
            ObtenerProporcionesReferencia(out propAncho, out propAlto);
            
            //Componer imagen proporcionada
            int ancho = Convert.ToInt32(imagenFirma.Width * propAncho);
            int alto = Convert.ToInt32(imagenFirma.Height * propAlto);

            //Utilizar estas dos variables para ajustar el borde de la imagen
            int widthComp = imagenFirma.Width;
            int heightComp = imagenFirma.Height;

            float percentWidth = 0;
            float percentHeight = 0;
            float percent = 0;

            //Fit a 1:1 regardless of DPI
            percentHeight = ((float)ancho / (float)widthComp);
            percentWidth = ((float)alto / (float)heightComp);
            percent = percentHeight < percentWidth ? percentHeight : percentWidth;

            int newWidth = (int)(widthComp * percent);
            int newHeight = (int)(heightComp * percent);


            //Cargar imagen en el bitmap
            var bitmap = new Bitmap(ancho, alto, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            bitmap.SetResolution(imagenFirma.HorizontalResolution, imagenFirma.VerticalResolution);

            var graphic = Graphics.FromImage(bitmap);
            graphic.Clear(Color.White);
            graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphic.DrawImage(imagenFirma, new Rectangle(0, 0, ancho, alto),
                 new Rectangle(0, 0, widthComp, heightComp), GraphicsUnit.Pixel);
            graphic.Dispose();
            imagenAdaptada = bitmap;
        }

        private void SetEstado(Estado estado)
        {
            this.estado = estado;
            // Inicial and MarcadorVisible share one branch; PictureBoxVisible disables both
            // buttons while capture is in progress.
            switch (estado)
            {
                case Estado.Inicial:
                case Estado.MarcadorVisible:
                    btnFirmar.Enabled = true;
                    btnGuardar.Enabled = false;
                    break;
                case Estado.PictureBoxVisible:
                    btnFirmar.Enabled = btnGuardar.Enabled = false;
                    break;
                case Estado.FirmaCapturada:
                    btnFirmar.Enabled = btnGuardar.Enabled = true;
                    break;
            }
            // Redrawing here keeps the markers and PictureBox in step with every state change.
            ColocarElementosPdf();
        }

        private void ClickPrimerMarcador()
        {
            if (documento == null || documento.PageCount == 0)
                return;
            
            // Starts on the last page, using PdfiumViewer's zero-based page index.
            int nPagina = documento.PageCount - 1;
            renderer.Page = nPagina; //Scroll automático a la última página

            //Calcular centro
            SizeF tamanioPdf = documento.PageSizes[nPagina];
            // For a 595×842 page: x = (595−180)/2 = 207.5, rounded to 208; y = min(90, 354) = 90.
            // The result is passed on as a control point and converted by PointToPdf.
            int x = Convert.ToInt32((tamanioPdf.Width - ANCHO) / 2 );
            int y = Math.Min(90, Convert.ToInt32((tamanioPdf.Height - ALTO) / 2));

            RendererClick(new Point(x, y));
        }

        private void RendererClick(Point punto)
        {
            AjustarPuntosClick(punto);
            // In Inicial only the point is stored; markers appear after the next state change.
            if (estado != Estado.Inicial)
                ColocarElementosPdf();
        }
        private bool arrastrando = false;

        private void Firmar()
        {
            // Entering PictureBoxVisible before the blocking capture call disables both buttons
            // and shows the white placeholder at the chosen point.
            SetEstado(Estado.PictureBoxVisible);
            // strDatosFirma receives the device data that later fills the "wacom" field of the
            // cover.
            imagenFirma = WacomFuncs.ObtenerImagenFirma(ANCHO, ALTO, out strDatosFirma);
            if (imagenFirma != null)
            {
                AdaptarImagenFirma();
                SetEstado(Estado.FirmaCapturada);
            }
            else
            {
                // Both flags are checked independently, so both warnings may appear; in every
                // failure case the state returns to Inicial.
                if (WacomFuncs.SdkNoInstalado)
                    Auxiliar.MessageBoxHelper.ShowWarning("No están instalados en el equipo los drivers necesarios para la captura de la firma.");
                if (WacomFuncs.DispositivoNoDisponible)
                    Auxiliar.MessageBoxHelper.ShowWarning("El módulo de firma Wacom no está disponible.");
                SetEstado(Estado.Inicial);
            }
        }

        private void GuardarImagenConCaratulaSign(string rutaFichero)
        {
            PlantillasPDF.PlantillaPDF plantillaPdf = new PlantillasPDF.PlantillaPDF(rutaFichero);
            PlantillasPDF.CaratulaSign caratula = CrearCaratula(plantillaPdf, rutaFichero);
            CrearCamposPDF(caratula);
            // AgregarCaratulaSign returns a new file path; GuardarDocumentoFirmado then copies it
            // over the original and deletes it.
            string rutaFicheroFirmado = plantillaPdf.AgregarCaratulaSign(rutaFichero, "Firmado", caratula);
            GuardarDocumentoFirmado(rutaFichero, rutaFicheroFirmado);
        }

        private PlantillasPDF.CaratulaSign CrearCaratula(PlantillasPDF.PlantillaPDF plantilla, string rutaFichero)
        {
            try
            {
                //Origenes de datos

                var diccionario = new System.Collections.Generic.Dictionary<string, object>();
                // Registers two dictionary data sources: "firma" with the device data and file
                // hash, and "imagen" with the signature as Base64.
                diccionario.Add("wacom", strDatosFirma);
                diccionario.Add("hashpdf", ObtenerHashFichero(rutaFichero));
                plantilla.OrigenesDatos.Add("firma", new PlantillasPDF.OrigenesDatos.OrigenDatosDictionary(diccionario));

                string imagenBase64 = null;
                using (var imageStream = new System.IO.MemoryStream())
                {
                    // The image is encoded in its own RawFormat, so the Base64 keeps whatever
                    // format WacomFuncs produced.
                    imagenFirma.Save(imageStream, imagenFirma.RawFormat);
                    var imageBytes = imageStream.ToArray();
                    imagenBase64 = Convert.ToBase64String(imageBytes);
                }

                var diccionario2 = new System.Collections.Generic.Dictionary<string, object>()
                {
                    { "imagen", imagenBase64}
                };
                plantilla.OrigenesDatos.Add("imagen", new PlantillasPDF.OrigenesDatos.OrigenDatosDictionary(diccionario2));

                //Caratula
                var caratula = plantilla.CrearCaratula();
                return caratula;
            }
            catch (Exception ex)
            {
                // Full details go to the log; the caller only receives a generic message without
                // the inner exception.
                LogManager.RecordError("Error al firmar Wacom: " + ex.ToString());
                throw new Exception("Error al obtener la carátula de firma.");
            }
        }

        private string ObtenerHashFichero(string rutaFichero)
        {
            // The result is this prefix followed by 32 lowercase hex digits of the MD5 of the file
            // as it is before the cover is added.
            string hash = "[HASHMD5]";
            try
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                {
                    using (var stream = System.IO.File.OpenRead(rutaFichero))
                    {
                        var array = md5.ComputeHash(stream);
                        hash += BitConverter.ToString(array).Replace("-", "").ToLowerInvariant();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al firmar Wacom: " + ex.ToString());
                throw new Exception("Error al calcular el hash del fichero.");
            }
            return hash;
        }

        private void CrearCamposPDF(PlantillasPDF.CaratulaSign caratula)
        {
            try
            {
                // Both data fields are hidden and placed automatically; only the image field gets
                // an explicit position.
                var campoFirma = caratula.CrearCampo("wacom", "firma");
                campoFirma.Visible = false;
                campoFirma.CalcularPosicion = true;

                var campoHashPdf = caratula.CrearCampo("hashpdf", "firma");
                campoHashPdf.Visible = false;
                campoHashPdf.CalcularPosicion = true;

                var campoImagen = caratula.CrearCampo("imagen", "imagen");
                campoImagen.imagen = true;
                campoImagen.X = puntoPdf.Location.X;
                campoImagen.Y = puntoPdf.Location.Y;
                // The field uses the original image's pixel size, not imagenAdaptada's on-screen
                // size.
                campoImagen.Ancho = imagenFirma.Width;
                campoImagen.Alto = imagenFirma.Height;
                campoImagen.CalcularPosicion = true;
                // Adds one to PdfiumViewer's zero-based page index.
                campoImagen.Pagina = puntoPdf.Page + 1;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al firmar Wacom: " + ex.ToString());
                throw new Exception("Error al crear los campos de firma.");
            }
        }

        private void GuardarDocumentoFirmado(string rutaFichero, string rutaFicheroFirmado)
        {
            try
            {
                // Overwrites the original with the signed copy, then removes the temporary file;
                // any failure is logged and rethrown with a user-facing message.
                System.IO.File.Copy(rutaFicheroFirmado, rutaFichero, true);
                System.IO.File.Delete(rutaFicheroFirmado);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al copiar fichero: " + ex.ToString());
                throw new Exception("Se ha producido un error al guardar el documento firmado.");
            }
        }

        #region Eventos
        private void renderer_Click(object sender, EventArgs e)
        {
            // Click is cast to MouseEventArgs to read the position within the renderer.
            var mouse = (MouseEventArgs)e;
            RendererClick(mouse.Location);
        }

        private void renderer_MouseDown(object sender, MouseEventArgs e)
        {
            // Together with MouseUp this brackets a drag; MouseMove repositions only while the
            // flag is set.
            arrastrando = true;
        }

        private void renderer_MouseMove(object sender, MouseEventArgs e)
        {
            if (arrastrando)
            {
                AjustarPuntosClick(e.Location);
                // Unlike RendererClick, this redraws in every state, including Inicial.
                ColocarElementosPdf();
            }
        }

        private void renderer_MouseUp(object sender, MouseEventArgs e)
        {
            arrastrando = false;
        }

        private void FormVisor_SizeChanged(object sender, EventArgs e)
        {
            // A resize can change the FitWidth zoom, so the screen-scaled image is rebuilt before
            // redrawing.
            if (estado == Estado.FirmaCapturada)
                AdaptarImagenFirma();
            ColocarElementosPdf();
        }

        private void FormVisor_Shown(object sender, EventArgs e)
        {
            ClickPrimerMarcador();
        }

        private void btnFirmar_Click(object sender, EventArgs e)
        {
            Firmar();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Saving does nothing unless a signature has been captured.
            if (estado == Estado.FirmaCapturada)
            {
                var rutaImagenTemporal = System.IO.Path.GetTempFileName();
                imagenFirma.Save(rutaImagenTemporal);

                // The page height is read before disposing the document; the legacy path needs it
                // to turn the top-based Y into a bottom-based one.
                float alto = documento.PageSizes[puntoPdf.Page].Height;
                documento.Dispose();

                // The AppSettings value "ModoFirmaWacomAntiguo" = "1" selects direct image
                // insertion; any other value, or none, builds the signature cover.
                if (System.Configuration.ConfigurationManager.AppSettings["ModoFirmaWacomAntiguo"] == "1")
                    PlantillasPDF.FuncionesPDF.InsertarImagenEnPDF(rutaFichero, rutaImagenTemporal, puntoPdf.Page, puntoPdf.Location.X, alto - puntoPdf.Location.Y, strDatosFirma);
                else
                    GuardarImagenConCaratulaSign(rutaFichero);
                Comun.AppContext.AppContext.GestorDocumentacion.Abrir(rutaFichero);
                Comun.Auxiliar.EnviarDatos.RefrescarVisorDocumental();

                // The DocSign status is updated only when both the attachment id and the company
                // number were supplied to the constructor.
                if (idAdjunto != null && numEmpresa != null)
                    Modelo.DocSign.Servicios.Servicios.ServicioDocSign.actualizarEstadoFirma(instancia, numEmpresa, idAdjunto.Value, "Firmado con Wacom");

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion
    }
}
