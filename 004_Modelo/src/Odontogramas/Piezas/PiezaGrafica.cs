/*
 * Builds and edits the bitmap of one tooth piece on the odontogram. obtenerImagenBase stacks the
 * piece's three section images (arriba, medio, abajo) inside margins. The marking methods then
 * paint treatment symbols onto ImagenEditable, which is imagenOriginal normally or a separate copy
 * while PrevisualizacionActivada is true. rotar turns that editable image into the displayed
 * Imagen, rotating only the upper or lower strip when Angulo exceeds 5 in magnitude. previsualizar
 * adds a dashed frame whose dash pattern advances on each call. The bitmaps must first be loaded
 * by cargarImagenInicial; after that, apart from the shared bitmap it leaves behind, marks reach
 * the display only when rotar runs again.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;
using Modelo.Odontogramas.Auxiliar;

namespace Modelo.Odontogramas.Piezas
{
    /// <summary>
    /// Keeps two pairs of bitmaps, original/rotated and preview original/preview rotated, plus
    /// layout values derived from Pieza and the margins.
    /// </summary>
    public class PiezaGrafica : PiezaGraficaGeneral
    {
        #region Variables de posicion
        /// <summary>
        /// Raw margin on each side of the piece inside its own bitmap; it is read only through
        /// MargenLateralImagen, which passes it through Globales.Dimensionar.
        /// </summary>
        private int margenLateralImagen = 100;  //margen izquierdo (para que queden centrados los recuadros rojos)
        /// <summary>
        /// Raw side margin used for the panel layout, the dashed frame and hit testing; it is read
        /// through MargenLateral.
        /// </summary>
        private int margenLateral = 5;          //margen dedrecho
        #endregion

        #region Variables auxiliares
        /// <summary>
        /// Set through Angulo; rotar only rotates when its magnitude is above 5.
        /// </summary>
        private int angulo = 0;                 //angulo de rotacion de la imagen
        private int despX = 0, despY = 0;       //desplazamientos para la rotacion de la imagen

        #region Cache
        /// <summary>
        /// Index of the dash pattern for the frame. It starts at 3, so the first previsualizar
        /// call, which increments and then takes modulo 3, yields 1; the sequence then runs 1, 2,
        /// 0, 1, and so on.
        /// </summary>
        private int currentPattern = 3;
        /// <summary>
        /// Framed images stored by pintarRecuadro under the pattern index that produced them;
        /// nulled whenever the angle, the preview mode or the movement state changes, or when
        /// limpiarCache is called.
        /// </summary>
        private Bitmap imagenCache1 = null, imagenCache2 = null, imagenCache3 = null;
        #endregion
        #endregion

        #region Imagenes
        /// <summary>
        /// Displayed image while preview is off. Right after cargarImagenInicial it is the same
        /// bitmap object as imagenOriginal; rotar later replaces it with a fresh bitmap.
        /// </summary>
        private Bitmap imagenRotada = null;     //imagen tal como se dibuja en el panel
        /// <summary>
        /// Unrotated image that marks are painted on while preview is off; cargarImagenInicial
        /// rebuilds it from obtenerImagenBase.
        /// </summary>
        private Bitmap imagenOriginal = null;
        #endregion

        #region Otros atributos
        private Accion accionActual = Accion.Ninguna;           //que tipo de operacion se le va a hacer a la pieza
        private bool previsualizacionActivada = false;          //activar previsualizacion para cambiar imagen rotada al preview
        #endregion

        #region Atributos auxiliares para rotaciones dinamicas
        /// <summary>
        /// A negative value means unset, and AnchoImagen then falls back to Ancho; the rotation
        /// methods set it to the widened size.
        /// </summary>
        private int anchoImagen = -1;        //ancho real de la imagen (incluyendo su inclinacion)
        /// <summary>
        /// Point.Empty means unset, and UbicacionImagen then falls back to the unrotated margins;
        /// the rotation methods set it.
        /// </summary>
        private Point ubicacionImagen = Point.Empty;  //margenes reales de la imagen (incluyendo su inclinacion)
        #endregion

        #region Atributos auxiliares para hacer preview antes de ponerle algo a la pieza
        /// <summary>
        /// Displayed image while preview is on; pintarRecuadro also stores its framed result here.
        /// </summary>
        private Bitmap imagenPrevisualizada = null;  //imagen rotada con el recuadro rojo
        /// <summary>
        /// Editable copy used while preview is on, so marks painted during a preview leave
        /// imagenOriginal untouched.
        /// </summary>
        private Bitmap imagenPrevOriginal = null;    //imagen original donde se le colocara algo previamente
        #endregion

        /// <summary>
        /// Last movement state passed to previsualizar; while it is true no frame is painted.
        /// </summary>
        private bool enMovimiento = false;

        /// <summary>
        /// Width and height come straight from Pieza, or -1 when there is none; the setters discard
        /// the assigned value.
        /// </summary>
        public override Int32 Ancho {
            get { return Pieza == null ? -1 : Pieza.Ancho; }
            set { }
        }

        public override Int32 Alto {
            get { return Pieza == null ? -1 : Pieza.Alto; }
            set { }
        }

        #region Propiedades
        public Int32 AnchoImagen {
            get { return anchoImagen < 0 ? Ancho : anchoImagen; }
            set { anchoImagen = value; }
        }
        /// <summary>
        /// A stored (0,0) cannot be told apart from Point.Empty, so it also yields the default
        /// margins.
        /// </summary>
        public Point UbicacionImagen {
            get { 
                return ubicacionImagen == Point.Empty ? 
                       new Point(MargenLateralImagen, MargenVertical) : ubicacionImagen; }
            set { ubicacionImagen = value; }
        }
        public DateTime Orden { get; set; }                     //momento en qe se dibujara la imagen

        /// <summary>
        /// Turning preview on copies the current rotated and original images into new 32bpp ARGB
        /// bitmaps, so later edits and frames go to the copies. Turning it off only switches Imagen
        /// and ImagenEditable back to the non-preview fields. Assigning the current value does
        /// nothing, and any real change drops the cached framed images. Enabling needs imagenRotada
        /// and imagenOriginal to be loaded already.
        /// </summary>
        public override Boolean PrevisualizacionActivada {
            get {
                return previsualizacionActivada;
            }
            set {
                if (previsualizacionActivada == value)
                    return;

                previsualizacionActivada = value;
                if (previsualizacionActivada) {
                    imagenPrevisualizada = new Bitmap(
                            imagenRotada.Width, imagenRotada.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(imagenPrevisualizada)) {
                        g.DrawImage(imagenRotada, 0, 0);
                    }

                    imagenPrevOriginal = new Bitmap(
                            imagenOriginal.Width, imagenOriginal.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    using (Graphics g = Graphics.FromImage(imagenPrevOriginal)) {
                        g.DrawImage(imagenOriginal, 0, 0);
                    }
                }
                imagenCache1 = null;
                imagenCache2 = null;
                imagenCache3 = null;
            }
        }

        /// <summary>
        /// Reads and writes whichever displayed bitmap matches the preview mode; rotar and the
        /// rotation methods assign their result through here.
        /// </summary>
        public override Bitmap Imagen {
            get {
                return PrevisualizacionActivada ? imagenPrevisualizada : imagenRotada;
            }
            set {
                if (PrevisualizacionActivada) imagenPrevisualizada = value;
                else imagenRotada = value;
            }
        }

        /// <summary>
        /// Devuelve la imagen editable teniendo en cuenta la previsualización activada o no.
        /// </summary>
        public Bitmap ImagenEditable {
            // In preview mode a missing preview copy is created on first use from imagenOriginal,
            // so painting while previewing never reaches the original.
            get {
                if (PrevisualizacionActivada) {
                    if (imagenPrevOriginal == null) {
                        imagenPrevOriginal = new Bitmap(
                            imagenOriginal.Width, imagenOriginal.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        Graphics g = Graphics.FromImage(imagenPrevOriginal);
                        g.DrawImage(imagenOriginal, 0, 0);
                        g.Dispose();
                    }
                    return imagenPrevOriginal;
                }
                else return imagenOriginal;
            }
            set {
                if (PrevisualizacionActivada) imagenPrevOriginal = value;
                else imagenOriginal = value;
            }
        }     //imagen de pieza ya coloreada
        
        #region Propiedades para arrastrar una pieza
        /// <summary>
        /// Neighbour links and positions used while dragging; this class only stores them.
        /// </summary>
        public PiezaGrafica PiezaIzquierda { get; set; }        //referencia a la pieza a la izquierda de esta
        public PiezaGrafica PiezaDerecha { get; set; }          //referencia a la pieza a la derecha de esta
        public Point UbicacionAbsoluta { get; set; }            //posicion raton/punto
        public Point UbicacionOriginal { get; set; }            //posicion original de la pieza antes de empezar a arrastrar (para animacion)
        public Point UbicacionEstatica { get; set; }           //Ubicacion que se tendrá al no estar arrastrandose.
        #endregion
        #region Propiedades de posiciones
        /// <summary>
        /// Changing the angle drops the cached framed images; the new angle takes effect on the
        /// next rotar.
        /// </summary>
        public Int32 Angulo {               //angulo de inclinacion de la pieza
            get { return angulo; }
            set {
                if (angulo != value) {
                    angulo = value;
                    imagenCache1 = null;
                    imagenCache2 = null;
                    imagenCache3 = null;
                }
            }
        }

        /// <summary>
        /// Piece size plus the panel margins on both sides. For example, if MargenLateral is 5, a
        /// 60-wide piece gives 70. Both need Pieza to be set.
        /// </summary>
        public Int32 AnchoTotal { get { return Pieza.Ancho + 2 * MargenLateral; } }     //margenes laterales extremos
        public Int32 AltoTotal { get { return Pieza.Alto + 2 * MargenVertical; } }      //margenes verticales extremos

        /// <summary>
        /// Passed through Globales.Dimensionar on every read, so the value follows whatever that
        /// method returns at the moment of use.
        /// </summary>
        public override Int32 MargenLateralImagen {           //margenes laterales de la imagen real
            get {
                return Globales.Dimensionar(margenLateralImagen);
            }
        }                    

        public override Int32 MargenVertical {                  //margenes superior e inferior de la imagen real
            get {
                return Globales.Dimensionar(25);
            }
        }

        public Int32 MargenLateral {
            get {
                return Globales.Dimensionar(margenLateral);
            }
        }

        #endregion
        #endregion

        #region Constructores y metodos iniciales
        /// <summary>
        /// Instancia la pieza general referenciando a una pieza individual del tipo específico (niño/adulto).
        /// </summary>
        /// <param name="numero">Número de la pieza.</param>
        /// <param name="adulto">Si el número hace referencia a una pieza de adulto/niño</param>
        public PiezaGrafica(Int32 numero, Boolean adulto) {
            // This constructor leaves the bitmaps null and Ubicacion unset; cargarImagenInicial
            // must run before preview, painting or rotation.
            Pieza = new Pieza(numero, adulto);
        }

        public PiezaGrafica(Int32 numero, Boolean adulto, Int32 x, Int32 y)
            : this(new Pieza(numero, adulto), x, y) {}

        /// <summary>
        /// Builds the piece, places it at (x, y) and loads its initial images at once.
        /// </summary>
        public PiezaGrafica(Pieza pieza, Int32 x, Int32 y) {
            Pieza = pieza;
            Ubicacion = new Point(x, y);
            cargarImagenInicial();
        }

        /// <summary>
        /// Returns a new bitmap on each call, sized to the piece plus MargenLateralImagen on each
        /// side and MargenVertical above and below. Each section image is drawn at its own offset
        /// shifted by those margins and scaled to its section size. For example, a 60x120 piece
        /// with margins of 100 and 25 gives a 260x170 bitmap. Disabled pieces are then recoloured
        /// through Imagen.colorearImagen with white and the background colour.
        /// </summary>
        public Bitmap obtenerImagenBase() {
            Bitmap base1 = new Bitmap(
              Pieza.Ancho + 2 * MargenLateralImagen, Pieza.Alto + 2 * MargenVertical, System.Drawing.Imaging.PixelFormat.Format32bppArgb);


            //creamos el lienzo para unir las tres imagenes
            Graphics g = Graphics.FromImage(base1);
            g.DrawImage(Pieza.ImagenArriba, Pieza.SeccionArriba.X + MargenLateralImagen, Pieza.SeccionArriba.Y + MargenVertical,
                                                Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
            g.DrawImage(Pieza.ImagenMedio, Pieza.SeccionMedio.X + MargenLateralImagen, Pieza.SeccionMedio.Y + MargenVertical,
                                                Pieza.SeccionMedio.Ancho, Pieza.SeccionMedio.Alto);
            g.DrawImage(Pieza.ImagenAbajo, Pieza.SeccionAbajo.X + MargenLateralImagen, Pieza.SeccionAbajo.Y + MargenVertical,
                                                Pieza.SeccionAbajo.Ancho, Pieza.SeccionAbajo.Alto);
            g.Dispose();

            if (Deshabilitada) {
                Imagen img = new Imagen(base1, Globales.ColorBorde);
                base1 = img.colorearImagen(Color.White, 80, Globales.ColorFondo, 50);
            }

            return base1;
        }

        /// <summary>
        /// Discards every painted mark by rebuilding the base image. imagenRotada starts as the
        /// same bitmap object, so marks painted before the next rotar show in the display directly.
        /// </summary>
        public override void cargarImagenInicial() {
            imagenOriginal = obtenerImagenBase();
            imagenRotada = imagenOriginal;
            imagenCache1 = null;
            imagenCache2 = null;
            imagenCache3 = null;

            // If preview was on, this switches back to the non-preview fields; if it was already
            // off, the setter returns without doing anything.
            PrevisualizacionActivada = false;
        }
        #endregion

        #region Obtener seccion a partir de coordenada absoluta
        /// <summary>
        /// Converts absolute coordinates to piece-local ones by subtracting the piece location and
        /// the panel margins, then asks Pieza for the section there. A miss that still falls inside
        /// the Ubicacion plus Ancho and Alto box, edges included, returns an empty SeccionOdont
        /// bound to this piece, so a click on the piece outside every section is still recognised;
        /// anything else returns null.
        /// </summary>
        public SeccionOdont obtenerSeccion(Int32 x, Int32 y) {
            SeccionOdont seccion = Pieza.obtenerSeccion(
                    x - Ubicacion.X - MargenLateral, y - Ubicacion.Y - MargenVertical);
            if (seccion != null)
                seccion.Pieza = this;
            else if (Ubicacion.X <= x && Ubicacion.X + Ancho >= x && Ubicacion.Y <= y && Ubicacion.Y + Alto >= y) {
                seccion = new SeccionOdont();
                seccion.Pieza = this;
            }
            return seccion;
        }
        #endregion

        #region Colocar imagenes
        /// <summary>
        /// Uses the resource named COR plus NumeroAdulto and returns silently if it is absent. For
        /// Invertida pieces the crown, Dimensionar(height) tall, ends at the bottom of the upper
        /// section and is then moved down 5. Otherwise it starts past the lower and middle sections
        /// and both vertical gaps, moved up 5. Both cases shift it 5 to the left; every offset goes
        /// through Globales.Dimensionar.
        /// </summary>
        public void colocarCorona(Color color) {
            String imagen = "COR" + NumeroAdulto.ToString();
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;

            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(color, 60);
            int posY = MargenVertical;
            int posX = MargenLateralImagen;
            Graphics g = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida) {
                posY += Pieza.SeccionArriba.Alto - Globales.Dimensionar(imgColoreada.Height);
                posY += Globales.Dimensionar(5);
                posX -= Globales.Dimensionar(5);
            }
            else {
                posY += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical;
                posY -= Globales.Dimensionar(5);
                posX -= Globales.Dimensionar(5);
            }
            Pintor.dibujarImagen(g, posX, posY, imgColoreada, true);
            g.Dispose();
        }

        /// <summary>
        /// Same lookup with END. Normal pieces push it past the lower and middle sections and both
        /// gaps, while Invertida pieces keep it at the top margin.
        /// </summary>
        public void colocarEndodoncia(Color color) {
            String imagen = "END" + NumeroAdulto.ToString();
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;

            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(color, 60);
            int posY = MargenVertical;
            int posX = MargenLateralImagen;
            Graphics g = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Normal)
                posY += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical;

            Pintor.dibujarImagen(g, posX, posY, imgColoreada, true);
            g.Dispose();
        }

        /// <summary>
        /// The resource name adds a B suffix. It is drawn at 40 intensity where the middle band
        /// starts, after the first section plus one vertical gap; that first section is
        /// SeccionArriba for Invertida pieces and SeccionAbajo for Normal ones.
        /// </summary>
        public void colocarSellador(Color color) {
            String imagen = "SEL" + NumeroAdulto.ToString() + "B";
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;

            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(color, 40);
            int posY = MargenVertical;
            int posX = MargenLateralImagen;
            Graphics g = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                posY += Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical;
            else
                posY += Pieza.SeccionAbajo.Alto + Globales.DesplazamientoVertical;

            Pintor.dibujarImagen(g, posX, posY, imgColoreada, true);
            g.Dispose();
        }

        /// <summary>
        /// Clears every mark on the editable image, then repaints a freshly built base image at the
        /// origin, recoloured with the given colour and the background colour, so it covers the
        /// area the base occupies.
        /// </summary>
        public void extraerPieza(Color color, Boolean definitiva) {
            Graphics g = Graphics.FromImage(ImagenEditable);
            SolidBrush brush = new SolidBrush(Color.White);

            g.Clear(Color.Transparent);

            Imagen imagenTemp = new Imagen(obtenerImagenBase(), Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(
                    color, 50, Globales.ColorFondo, 80);

            Pintor.dibujarImagen(g, 0, 0, imgColoreada, false);

            g.Dispose();
        }

        /// <summary>
        /// Replaces all marks: the editable image is cleared and the resource is centred within the
        /// size of Imagen. For example, a 260x170 image and a 40x20 overlay give position (110,
        /// 75). If the resource is missing, nothing is cleared.
        /// </summary>
        public void piezaIncluida(Color color, Boolean definitiva) {
            Graphics g = Graphics.FromImage(ImagenEditable);

            String imagen = "incluida3";
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;

            g.Clear(Color.Transparent);

            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(color, 60);
            Int32 posX = (Imagen.Width - imgColoreada.Width) / 2;
            Int32 posY = (Imagen.Height - imgColoreada.Height) / 2;

            Pintor.dibujarImagen(g, posX, posY, imgColoreada, false);

            g.Dispose();
        }

        /// <summary>
        /// Drawn at a fixed 18x7 size near the right side of the piece, 20 plus MargenLateral in
        /// from the right edge of the piece area. Vertically it sits 6 above the end of the upper
        /// section plus one gap for Invertida pieces, or 2 above the end of the lower and middle
        /// sections plus one gap for Normal ones.
        /// </summary>
        public void piezaConMovilidad(Color color) {
            String imagen = "movilidad2";
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;
            
            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(color, 40);
            Int32 posY = MargenVertical;
            Int32 posX = MargenLateralImagen + Pieza.Ancho - 20 - MargenLateral;
            Graphics g = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida) {
                posY += Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical - 6;
            }
            else {
                posY += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + Globales.DesplazamientoVertical - 2;
            }
            g.DrawImage(imgColoreada, posX, posY, 18, 7);
            g.Dispose();
        }

        /// <summary>
        /// Fixed 8x12 mark starting at the horizontal centre of the piece, placed in the top margin
        /// for Normal pieces or just below the piece for Invertida ones.
        /// </summary>
        public void piezaConSensibilidad(Color color) {
            String imagen = "sensibilidad2";
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;
            
            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(color, 60);
            Int32 posY = 0;
            Int32 posX = MargenLateralImagen + Pieza.Ancho / 2;
            Graphics g = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                posY += MargenVertical + Pieza.Alto;
            g.DrawImage(imgColoreada, posX, posY, 8, 12);
            g.Dispose();
        }

        /// <summary>
        /// Places a 6x6 dot over the root chosen by raiz, which is cast to PiezaRaiz. Root x
        /// positions are CoordRaiz values used as percentages of Pieza.Ancho, computed in integers
        /// by multiplying first and then dividing; CoordRaiz1 of 30 on a 60-wide piece gives 18.
        /// The dot sits at the top margin for Invertida pieces and 10 above the bottom of the piece
        /// for Normal ones.
        /// </summary>
        public void colocarApisectomia(Color color, Int32 posBase, Int32 raiz) {
            Brush b = new SolidBrush(color);
            Int32 posX = MargenLateralImagen, posY = MargenVertical;
            Graphics g = Graphics.FromImage(ImagenEditable);

            if (Pieza.Orientacion == PiezaOrientacion.Normal)
                posY = Pieza.Alto + MargenVertical - 10;

            PiezaRaiz r = (PiezaRaiz)raiz;

            // For three-root pieces and two-root lower pieces, mesial and distal map to the outer
            // roots according to LadoDerecho. Mesial on a right-side piece, or distal on a
            // left-side one, uses root 1. The opposite pairs use root 3 when there are three roots
            // and root 2 when there are two. Palatina uses root 2, but only when there are three
            // roots.
            if (Pieza.NumRaices == 3 || (Pieza.NumRaices == 2 && !Pieza.LadoArriba)) {
                if (r == PiezaRaiz.Mesial && Pieza.LadoDerecho || r == PiezaRaiz.Distal && !Pieza.LadoDerecho) {
                    posX += Pieza.CoordRaiz1 * Pieza.Ancho / 100; //la raiz 1 es generica vestibular o palatina, no una espcifica
                }
                if (r == PiezaRaiz.Mesial && !Pieza.LadoDerecho || r == PiezaRaiz.Distal && Pieza.LadoDerecho) {
                    posX += Pieza.NumRaices == 3 ? 
                            Pieza.CoordRaiz3 * Pieza.Ancho / 100 : Pieza.CoordRaiz2 * Pieza.Ancho / 100;
                }
                if (Pieza.NumRaices == 3 && r == PiezaRaiz.Palatina)
                    posX += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            // Two-root upper pieces use root 1 for vestibular and root 2 for palatina.
            if (Pieza.NumRaices == 2 && Pieza.LadoArriba) {
                if (r == PiezaRaiz.Vestibular)
                    posX += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
                if (r == PiezaRaiz.Palatina)
                    posX += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            // Single-root pieces respond only to vestibular.
            if (Pieza.NumRaices == 1 && r == PiezaRaiz.Vestibular) {
                posX += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
            }

            // An unchanged posX means either no rule matched or the chosen coordinate was 0, and
            // in both cases nothing is drawn.
            if (posX != MargenLateralImagen)
                g.FillEllipse(b, posX, posY, 6, 6);

            g.Dispose();
        }        

        /// <summary>
        /// Uses the same root selection as colocarApisectomia but draws the perno1 resource at a
        /// fixed 9x12. It starts at y 0 for Invertida pieces and just below the piece for Normal
        /// ones.
        /// </summary>
        public void colocarPerno(Color color, Int32 posBase, Int32 raiz) {
            String imagen = "perno1";
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;
            
            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);

            Image imgColoreada = imagenTemp.colorearImagen(color, 60);
            Graphics g = Graphics.FromImage(ImagenEditable);
            Brush b = new SolidBrush(color);
            Int32 posX = MargenLateralImagen, posY = 0;

            if (Pieza.Orientacion == PiezaOrientacion.Normal)
                posY = Pieza.Alto + MargenVertical;

            PiezaRaiz r = (PiezaRaiz)raiz;

            if (Pieza.NumRaices == 3 || (Pieza.NumRaices == 2 && !Pieza.LadoArriba)) {
                if (r == PiezaRaiz.Mesial && Pieza.LadoDerecho || r == PiezaRaiz.Distal && !Pieza.LadoDerecho) {
                    posX += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
                }
                if (r == PiezaRaiz.Mesial && !Pieza.LadoDerecho || r == PiezaRaiz.Distal && Pieza.LadoDerecho) {
                    posX += Pieza.NumRaices == 3 ? 
                            Pieza.CoordRaiz3 * Pieza.Ancho / 100 : Pieza.CoordRaiz2 * Pieza.Ancho / 100;
                }
                if (Pieza.NumRaices == 3 && r == PiezaRaiz.Palatina)
                    posX += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            if (Pieza.NumRaices == 2 && Pieza.LadoArriba) {
                if (r == PiezaRaiz.Vestibular)
                    posX += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
                if (r == PiezaRaiz.Palatina)
                    posX += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            if (Pieza.NumRaices == 1 && r == PiezaRaiz.Vestibular)
                posX += Pieza.CoordRaiz1 * Pieza.Ancho / 100;

            if (posX != MargenLateralImagen)
                g.DrawImage(imgColoreada, posX, posY, 9, 12);

            g.Dispose();
        }

        #region Obturaciones
        /// <summary>
        /// Fills each area whose flag is set. Index i is cast to the PiezaArea with that value, so
        /// the array needs at least 9 entries.
        /// </summary>
        public void colocarObturacion(Color color, Boolean[] secciones) {
            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            for (int i = 0; i < 9; i++) {
                if (secciones[i]) colocarObturacion(lienzo, color, (PiezaArea)i);
            }
        }

        /// <summary>
        /// Decodes a five-entry code array. Entries 0 and 1 are the two lateral faces. Entry 2 is
        /// 1, 2 or 3, and 3 sets both te and tb. Entry 3 is v and entry 4 is p. The lateral faces
        /// map to the right or the left column of areas depending on LadoDerecho. For example,
        /// {1,0,3,0,1} on a lower right-side piece fills the left column, AbajoCen (through tb) and
        /// ArribaCen.
        /// </summary>
        public void colocarObturacion(Color color, Int32[] secciones) {
            Boolean t1 = secciones[0] == 1, t2 = secciones[1] == 1;
            Boolean te = secciones[2] == 1 || secciones[2] == 3;
            Boolean tb = secciones[2] == 2 || secciones[2] == 3;
            Boolean v = secciones[3] == 1, p = secciones[4] == 1;
            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            if (t1 && !Pieza.LadoDerecho ||
                t2 && Pieza.LadoDerecho) {
                colocarObturacion(lienzo, color, PiezaArea.ArribaDer);
                colocarObturacion(lienzo, color, PiezaArea.CentroDer);
                colocarObturacion(lienzo, color, PiezaArea.AbajoDer);
            }
            if (t1 && Pieza.LadoDerecho ||
                t2 && !Pieza.LadoDerecho) {
                colocarObturacion(lienzo, color, PiezaArea.ArribaIzq);
                colocarObturacion(lienzo, color, PiezaArea.CentroIzq);
                colocarObturacion(lienzo, color, PiezaArea.AbajoIzq);
            }
            // te counts only for upper pieces and tb only for lower ones; both colour AbajoCen.
            if (Pieza.LadoArriba && te) 
                colocarObturacion(lienzo, color, PiezaArea.AbajoCen);
            if (!Pieza.LadoArriba && tb) 
                colocarObturacion(lienzo, color, PiezaArea.AbajoCen);
            if (p) 
                colocarObturacion(lienzo, color, PiezaArea.ArribaCen);
            if (v) 
                colocarObturacion(lienzo, color, PiezaArea.CentroCen);

            lienzo.Dispose();
        }

        /// <summary>
        /// Colours one of the nine areas. The section image (arriba, medio or abajo) is split into
        /// thirds by width, a rectangle over one third is coloured at 50 intensity, and the result
        /// is drawn scaled over the section where obtenerImagenBase placed it. The left and centre
        /// rectangles are 1 and 2 pixels wider than a third; on a 30-wide image they cover x 0–10
        /// and 10–21, and the right third starts at 20, so no column is left uncoloured between
        /// them.
        /// </summary>
        private void colocarObturacion(Graphics lienzo, Color color, PiezaArea area) {
            Brush blanco = new SolidBrush(Color.White);
            Brush pincel = new SolidBrush(color);
            Imagen imagenTemp = null;
            Bitmap imageLayer = null;
            Rectangle porcion = new Rectangle();
            Int32 posX = MargenLateral, posY = 0;
            
            switch (area) {
                case PiezaArea.ArribaIzq:
                    imagenTemp = new Imagen(Pieza.ImagenArriba, Globales.ColorBorde);
                    // Upper-section areas colour only a band AltoCaries tall, at the bottom of the
                    // section image for Invertida pieces and at its top otherwise.
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        porcion = new Rectangle(0, Pieza.SeccionArriba.Imagen.Height - Pieza.Config.AltoCaries,
                                       Pieza.SeccionArriba.Imagen.Width / 3 + 1, Pieza.SeccionArriba.Imagen.Height);
                    else
                        porcion = new Rectangle(0, 0, Pieza.SeccionArriba.Imagen.Width / 3 + 1, Pieza.Config.AltoCaries);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionArriba.X + MargenLateralImagen, Pieza.SeccionArriba.Y + MargenVertical,
                                        Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);

                    break;
                case PiezaArea.ArribaCen:
                    imagenTemp = new Imagen(Pieza.ImagenArriba, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        porcion = new Rectangle(Pieza.SeccionArriba.Imagen.Width / 3, Pieza.SeccionArriba.Imagen.Height - Pieza.Config.AltoCaries,
                                       Pieza.SeccionArriba.Imagen.Width / 3 + 2, Pieza.SeccionArriba.Imagen.Height);
                    else
                        porcion = new Rectangle(Pieza.SeccionArriba.Imagen.Width / 3, 0, Pieza.SeccionArriba.Imagen.Width / 3 + 2, Pieza.Config.AltoCaries);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionArriba.X + MargenLateralImagen, Pieza.SeccionArriba.Y + MargenVertical,
                                        Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
                    break;
                case PiezaArea.ArribaDer:
                    imagenTemp = new Imagen(Pieza.ImagenArriba, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        porcion = new Rectangle(2 * Pieza.SeccionArriba.Imagen.Width / 3, Pieza.SeccionArriba.Imagen.Height - Pieza.Config.AltoCaries,
                                       Pieza.SeccionArriba.Imagen.Width, Pieza.SeccionArriba.Imagen.Height);
                    else
                        porcion = new Rectangle(2 * Pieza.SeccionArriba.Imagen.Width / 3, 0, Pieza.SeccionArriba.Imagen.Width, Pieza.Config.AltoCaries);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionArriba.X + MargenLateralImagen, Pieza.SeccionArriba.Y + MargenVertical,
                                        Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
                    break;
                case PiezaArea.CentroIzq:
                    imagenTemp = new Imagen(Pieza.ImagenMedio, Globales.ColorBorde);
                    // Middle-section areas use the full image height.
                    porcion = new Rectangle(0, 0, Pieza.SeccionMedio.Imagen.Width / 3 + 1, Pieza.SeccionMedio.Imagen.Height);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionMedio.X + MargenLateralImagen, Pieza.SeccionMedio.Y + MargenVertical,
                                        Pieza.SeccionMedio.Ancho, Pieza.SeccionMedio.Alto);

                    break;
                case PiezaArea.CentroCen:
                    imagenTemp = new Imagen(Pieza.ImagenMedio, Globales.ColorBorde);
                    porcion = new Rectangle(Pieza.SeccionMedio.Imagen.Width / 3, 0, Pieza.SeccionMedio.Imagen.Width / 3 + 2, Pieza.SeccionMedio.Imagen.Height);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionMedio.X + MargenLateralImagen, Pieza.SeccionMedio.Y + MargenVertical,
                                        Pieza.SeccionMedio.Ancho, Pieza.SeccionMedio.Alto);
                    break;
                case PiezaArea.CentroDer:
                    imagenTemp = new Imagen(Pieza.ImagenMedio, Globales.ColorBorde);
                    porcion = new Rectangle(2 * Pieza.SeccionMedio.Imagen.Width / 3, 0, Pieza.SeccionMedio.Imagen.Width, Pieza.SeccionMedio.Imagen.Height);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionMedio.X + MargenLateralImagen, Pieza.SeccionMedio.Y + MargenVertical,
                                        Pieza.SeccionMedio.Ancho, Pieza.SeccionMedio.Alto);
                    break;
                case PiezaArea.AbajoIzq:
                    imagenTemp = new Imagen(Pieza.ImagenAbajo, Globales.ColorBorde);
                    // Lower-section bands are flipped relative to the upper ones: at the top for
                    // Invertida pieces and at the bottom otherwise.
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        porcion = new Rectangle(0, 0, Pieza.SeccionAbajo.Imagen.Width / 3 + 1, Pieza.Config.AltoCaries);
                    else
                        porcion = new Rectangle(0, Pieza.SeccionAbajo.Imagen.Height - Pieza.Config.AltoCaries,
                                       Pieza.SeccionAbajo.Imagen.Width / 3 + 1, Pieza.SeccionAbajo.Imagen.Height);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionAbajo.X + MargenLateralImagen, Pieza.SeccionAbajo.Y + MargenVertical,
                                        Pieza.SeccionAbajo.Ancho, Pieza.SeccionAbajo.Alto);
                    break;
                case PiezaArea.AbajoCen:
                    imagenTemp = new Imagen(Pieza.ImagenAbajo, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        porcion = new Rectangle(Pieza.SeccionAbajo.Imagen.Width / 3, 0, Pieza.SeccionAbajo.Imagen.Width / 3 + 2, Pieza.Config.AltoCaries);
                    else
                        porcion = new Rectangle(Pieza.SeccionAbajo.Imagen.Width / 3, Pieza.SeccionAbajo.Imagen.Height - Pieza.Config.AltoCaries,
                                       Pieza.SeccionAbajo.Imagen.Width / 3 + 2, Pieza.SeccionAbajo.Imagen.Height);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionAbajo.X + MargenLateralImagen, Pieza.SeccionAbajo.Y + MargenVertical,
                                        Pieza.SeccionAbajo.Ancho, Pieza.SeccionAbajo.Alto);
                    break;
                case PiezaArea.AbajoDer:
                    imagenTemp = new Imagen(Pieza.ImagenAbajo, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        porcion = new Rectangle(2 * Pieza.SeccionAbajo.Imagen.Width / 3, 0, Pieza.SeccionAbajo.Imagen.Width, Pieza.Config.AltoCaries);
                    else
                        porcion = new Rectangle(2 * Pieza.SeccionAbajo.Imagen.Width / 3, Pieza.SeccionAbajo.Imagen.Height - Pieza.Config.AltoCaries,
                                       Pieza.SeccionAbajo.Imagen.Width, Pieza.SeccionAbajo.Imagen.Height);
                    imageLayer = imagenTemp.colorearImagen(color, 50, porcion);
                    lienzo.DrawImage(imageLayer, Pieza.SeccionAbajo.X + MargenLateralImagen, Pieza.SeccionAbajo.Y + MargenVertical,
                                        Pieza.SeccionAbajo.Ancho, Pieza.SeccionAbajo.Alto);
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Fills a seven-point band grosor tall whose ends are shaped by the CuretajeXL and
        /// CuretajeXR offsets in Pieza.Config. Point 7 sits at half thickness midway between the
        /// second left and the second right points, so the closing edge from point 6 back to point
        /// 1 dips through it. With CuretajeXL2 and CuretajeXR2 both 10 on a 60-wide section, point
        /// 7 is at x 30. The right end is measured from SeccionArriba.Ancho in both orientations.
        /// </summary>
        public void colocarCuretaje(Color color) {
            SolidBrush pincel = new SolidBrush(color);
            List<Point> poly = new List<Point>(); //almacena los puntos del poligono a dibujar

            Graphics g = Graphics.FromImage(ImagenEditable);

            Int32 grosor = Globales.Dimensionar(14);
            Int32 desplazClave = Globales.Dimensionar(20);
            Int32 posX = MargenLateralImagen, posY = MargenVertical;

            // For Invertida pieces the band ends desplazClave above the bottom of the upper
            // section.
            if (Pieza.Orientacion == PiezaOrientacion.Invertida) { //para las imagenes de abajo
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL1, posY + Pieza.SeccionArriba.Alto - desplazClave - grosor)); //1.      
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL2, posY + Pieza.SeccionArriba.Alto - desplazClave - grosor / 2)); //2
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL3, posY + Pieza.SeccionArriba.Alto - desplazClave)); //3

                poly.Add(new Point(posX + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR3, posY + Pieza.SeccionArriba.Alto - desplazClave)); //4
                poly.Add(new Point(posX + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR2, posY + Pieza.SeccionArriba.Alto - desplazClave - grosor / 2)); //5
                poly.Add(new Point(posX + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR1, posY + Pieza.SeccionArriba.Alto - desplazClave - grosor)); //6                          
                //7--> <---8
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL2 + (Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXL2 - Pieza.Config.CuretajeXR2) / 2,
                                      posY + Pieza.SeccionArriba.Alto - desplazClave - grosor / 2));
            }
            else {
                // For Normal pieces the band starts desplazClave past the lower and middle
                // sections and both gaps.
                posY += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical + desplazClave;
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL3, posY + grosor)); //1.      
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL2, posY + grosor / 2)); //2
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL1, posY)); //3

                poly.Add(new Point(posX + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR1, posY)); //4
                poly.Add(new Point(posX + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR2, posY + grosor / 2)); //5
                poly.Add(new Point(posX + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR3, posY + grosor)); //6                          
                //7 --> <-- 8
                poly.Add(new Point(posX + Pieza.Config.CuretajeXL2 + (Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXL2 - Pieza.Config.CuretajeXR2) / 2,
                                      posY + grosor / 2));
            }
            g.FillPolygon(pincel, poly.ToArray());
            g.Dispose();
        }

        /// <summary>
        /// Draws a 2-pixel bar starting 5 in from the left edge of the piece area and Ancho - 5
        /// wide, with a 6x6 dot at each end; it goes below the piece for Invertida pieces and just
        /// above it otherwise.
        /// </summary>
        public void colocarEsqueletico(Color color) {
            SolidBrush pincel = new SolidBrush(color);
            Graphics g = Graphics.FromImage(ImagenEditable);

            if (Pieza.Orientacion == PiezaOrientacion.Invertida) {
                g.FillRectangle(pincel, MargenLateralImagen + 5, //4 unidades not
                                        MargenVertical + Pieza.Alto + 2, Ancho - 5, 2);
                g.FillEllipse(pincel, MargenLateralImagen - 1, MargenVertical + Pieza.Alto - 1, 6, 6);
                g.FillEllipse(pincel, MargenLateralImagen + Pieza.Ancho - 3, MargenVertical + Pieza.Alto - 1, 6, 6);
            }
            else {
                g.FillRectangle(pincel, MargenLateralImagen + 5, //4 unidades not
                                        MargenVertical - 3, Ancho - 5, 2);
                g.FillEllipse(pincel, MargenLateralImagen - 1, MargenVertical - 6, 6, 6);
                g.FillEllipse(pincel, MargenLateralImagen + Ancho - 3, MargenVertical - 6, 6, 6);
            }
            g.Dispose();
        }

        /// <summary>
        /// Chooses the screw resource by orientation and centres it on the upper section, plus 1; a
        /// 60-wide section and a 20-wide image give the margin plus 21. For Invertida pieces it is
        /// bottom-aligned with the upper section; otherwise it drops past the lower and middle
        /// sections and both gaps, plus Dimensionar(10).
        /// </summary>
        public void colocarImplante(Color color) {
            String imagen = Pieza.Orientacion == PiezaOrientacion.Invertida ? "tornillog2" : "tornillog";
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            Int32 despVertical = Globales.Dimensionar(10);
            if (img == null) return;
            
            Graphics g = Graphics.FromImage(ImagenEditable);
            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);
            Image imgColoreada = imagenTemp.colorearImagen(color, 60);
            
            //limpiar preview
            SolidBrush brush = new SolidBrush(Color.Transparent);
            g.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            Int32 posY = MargenVertical;
            Int32 posX = MargenLateralImagen + Pieza.SeccionArriba.Ancho / 2 - imgColoreada.Width / 2 + 1;
            
            if (Pieza.Orientacion == PiezaOrientacion.Invertida) {
                posY += Pieza.SeccionArriba.Alto - imgColoreada.Height;
            }
            else {
                posY += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical + despVertical;
            }

            Pintor.dibujarImagen(g, posX, posY, imgColoreada, true);
            g.Dispose();
        }

        /// <summary>
        /// Fixed 12x12 mark, placed left of centre by Dimensionar of the image width; it goes in
        /// the top margin for Normal pieces and below the piece for Invertida ones.
        /// </summary>
        public void colocarRadiografia(Color color) {
            String imagen = "radiografia1";
            System.Drawing.Image img = Globales.obtenerRecurso(imagen);
            if (img == null) return;
            
            Graphics g = Graphics.FromImage(ImagenEditable);
            Imagen imagenTemp = new Imagen(img, Globales.ColorBorde);
            Image imgColoreada = imagenTemp.colorearImagen(color, 40);

            Int32 posY = 0;
            Int32 posX = MargenLateralImagen + Pieza.Ancho / 2 - Globales.Dimensionar(imgColoreada.Width);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                posY += MargenVertical + Pieza.Alto;
            g.DrawImage(imgColoreada, posX, posY, 12, 12);
            g.Dispose();
        }

        /// <summary>
        /// Draws a 6x6 dot centred horizontally, where the -3 is half its width. It sits 15 above
        /// the end of the upper section for Invertida pieces and 8 into the last band otherwise.
        /// </summary>
        public void colocarDetalleEstetico(Color color) {
            String id = "COR" + Numero.ToString();

            Graphics g = Graphics.FromImage(ImagenEditable);
            Int32 posY = MargenVertical;
            Int32 posX = (Pieza.Ancho / 2) + MargenLateralImagen - 3;
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                posY += Pieza.SeccionArriba.Alto - Globales.Dimensionar(15);
            else posY += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical + Globales.Dimensionar(8);
            Brush pincel = new SolidBrush(color);
            g.FillEllipse(pincel, posX, posY, 6, 6);
            g.Dispose();
        }

        /// <summary>
        /// Draws a 6x6 cross with a 2-pixel pen near the right edge of the piece area. It goes
        /// after the upper and middle sections and one gap for Invertida pieces, and after the
        /// lower section for Normal ones.
        /// </summary>
        public void colocarCirugia(Color color) {
            Int32 posY = MargenVertical;
            Int32 posX = MargenLateralImagen + Pieza.Ancho - MargenLateral;
            Graphics g = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida) {
                posY += Pieza.SeccionArriba.Alto + Pieza.SeccionMedio.Alto + Globales.DesplazamientoVertical;
            }
            else {
                posY += Pieza.SeccionAbajo.Alto;
            }
            Int32 delta = 6;
            Pen pincel = new Pen(color, 2);
            g.DrawLine(pincel, posX, posY, posX + delta, posY + delta);
            g.DrawLine(pincel, posX + delta, posY, posX, posY + delta);
            g.Dispose();
        }

        /// <summary>
        /// Draws a diamond 16 wide and 16 tall with its left tip at (posX, posY), about a third of
        /// the way across the piece. The initial posY is always replaced. Both branches measure
        /// from y 0, without MargenVertical, going a third of the way (Invertida) or halfway
        /// (Normal) into the middle section.
        /// </summary>
        public void ColocarTratamientoLibre(Color color)
        {
            Int32 posY = MargenVertical / 2;
            Int32 posX = MargenLateralImagen + Pieza.Ancho / 3 - MargenLateral;
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                posY = Pieza.SeccionArriba.Alto + Pieza.SeccionMedio.Alto / 3 + Globales.DesplazamientoVertical;
            else
                posY = Pieza.SeccionArriba.Alto + Pieza.SeccionMedio.Alto / 2 + Globales.DesplazamientoVertical;

            Pen pincel = new Pen(color, 2);
            using (Graphics g = Graphics.FromImage(ImagenEditable))
            {
                g.DrawLine(pincel, posX, posY, posX + 8, posY + 8);
                g.DrawLine(pincel, posX, posY, posX + 8, posY - 8);

                g.DrawLine(pincel, posX + 8, posY - 8, posX + 16, posY);
                g.DrawLine(pincel, posX + 8, posY + 8, posX + 16, posY);
            }
        }
        #endregion

        #region Metodos que generan imagenes (rotacion y pintado)
        /// <summary>
        /// Builds the displayed Imagen from ImagenEditable. Angles of magnitude 5 or less give a
        /// plain copy in a new bitmap, so later painting on the editable image does not reach the
        /// display until rotar runs again. In that branch AnchoImagen and UbicacionImagen keep
        /// whatever an earlier rotation set.
        /// </summary>
        public void rotar() {
            if (Math.Abs(angulo) > 5) {
                if (Pieza.LadoArriba)
                    rotarLadoArriba();
                else rotarLadoAbajo();
            }
            else {
                Imagen = new Bitmap(ImagenEditable.Width, ImagenEditable.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(Imagen);
                g.DrawImage(ImagenEditable, 0, 0);
                g.Dispose();
            }
        }

        /// <summary>
        /// Rotates only the upper strip of the piece and copies the rest of the image unchanged.
        /// </summary>
        public void rotarLadoArriba() {
            //rotar solo la parte de arriba

            //Correccion doble rotación.
            Imagen = new Bitmap(ImagenEditable.Width, ImagenEditable.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(Imagen);
            g.Clear(Color.Transparent);

            // The strip runs from the top of the image through the upper section and half of the
            // following gap; its width is the piece plus MargenLateral on each side.
            Int32 alto1 = Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical / 2 + MargenVertical;
            Int32 ancho = Ancho + 2 * MargenLateral;
            Bitmap imgTemp = new Bitmap(ancho, alto1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g1 = Graphics.FromImage(imgTemp);
            Rectangle seccion = new Rectangle(MargenLateralImagen - MargenLateral, 0, ancho, alto1);
            Rectangle destino = new Rectangle(0, 0, ancho, alto1);
            g1.DrawImage(ImagenEditable, destino, seccion, GraphicsUnit.Pixel);
            g1.Dispose();

            Int32 anchoAntes = imgTemp.Width, altoAntes = imgTemp.Height;

            imgTemp = Pintor.RotateImage(new Bitmap(imgTemp), angulo); //rotamos la imagen (ya sea el bitmap de arriba o de abajo)

            // incX is minus two thirds of the width growth and incY is half the height change,
            // both truncated toward zero. If a 70x80 strip rotates to 90x95, incX is -13 and incY
            // is -7, AnchoImagen becomes 70 + 6 = 76, and UbicacionImagen becomes
            // (MargenLateralImagen - 10, MargenVertical - 7), or (MargenLateralImagen - 6,
            // MargenVertical - 7) for negative angles.
            Int32 incX = 2 * (Math.Abs(anchoAntes - imgTemp.Width) * -1) / 3; //desplazamiento horizontal de la rotacion
            Int32 incY = (altoAntes - imgTemp.Height) / 2; //desplazamiento vertical de la rotacion

            AnchoImagen = anchoAntes + Math.Abs(incX / 2); //el ancho se ve incrementado en la mitad de la diferencia

            // These values set where pintarRecuadro draws the dashed frame around the widened
            // piece.
            UbicacionImagen = new Point(MargenLateralImagen + (anchoAntes - imgTemp.Width) / 2,
                                            MargenVertical + incY);
            if (angulo < 0) {
                UbicacionImagen = new Point(MargenLateralImagen - Math.Abs(incX / 2), MargenVertical + incY);
                AnchoImagen = anchoAntes + Math.Abs(incX / 2);
            }

            seccion = new Rectangle(0, 0, imgTemp.Width, imgTemp.Height);
            destino = new Rectangle(MargenLateralImagen + incX, incY, imgTemp.Width, imgTemp.Height);

            
            g.DrawImage(imgTemp, destino, seccion, GraphicsUnit.Pixel);

            //parte inferior intacta
            seccion = new Rectangle(MargenLateralImagen - MargenLateral, alto1, ancho, 2 * MargenVertical + Alto - alto1);
            destino = new Rectangle(MargenLateralImagen - MargenLateral, alto1, ancho, 2 * MargenVertical + Alto - alto1);
            // The untouched lower part is drawn after the rotated strip, so wherever it is opaque
            // it covers anything the rotation pushed below alto1.
            g.DrawImage(ImagenEditable, destino, seccion, GraphicsUnit.Pixel);
            g.Dispose();
        }

        /// <summary>
        /// Counterpart of rotarLadoArriba for lower pieces. The strip to rotate starts at suma,
        /// past the lower and middle sections and one and a half gaps, and keeps the same alto1
        /// height. Here the unrotated band from the top is drawn first and the rotated strip goes
        /// over it, and the alternative frame position applies to positive angles.
        /// </summary>
        public void rotarLadoAbajo() {
            Imagen = new Bitmap(ImagenEditable.Width, ImagenEditable.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(Imagen);
            g.Clear(Color.Transparent);

            Int32 alto1 = Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical / 2 + MargenVertical;
            Int32 ancho = Ancho + 2 * MargenLateral;
            Bitmap imgTemp = new Bitmap(ancho, alto1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g1 = Graphics.FromImage(imgTemp);

            Int32 suma = Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 3 * Globales.DesplazamientoVertical / 2 + MargenVertical;
            Rectangle seccion = new Rectangle(MargenLateralImagen - MargenLateral, suma, ancho, alto1);
            Rectangle destino = new Rectangle(0, 0, ancho, alto1);
            g1.DrawImage(ImagenEditable, destino, seccion, GraphicsUnit.Pixel);
            g1.Dispose();

            Int32 anchoAntes = imgTemp.Width, altoAntes = imgTemp.Height;

            imgTemp = Pintor.RotateImage(new Bitmap(imgTemp), angulo); //rotamos la imagen (ya sea el bitmap de arriba o de abajo)

            Int32 incX = 2 * (Math.Abs(anchoAntes - imgTemp.Width) * -1) / 3; //desplazamiento horizontal de la rotacion
            Int32 incY = (altoAntes - imgTemp.Height) / 2; //desplazamiento vertical de la rotacion
            
            AnchoImagen = anchoAntes + Math.Abs(incX / 2); //el ancho se ve incrementado en la mitad de la diferencia
            UbicacionImagen = new Point(MargenLateralImagen + (anchoAntes - imgTemp.Width) / 2,
                                            MargenVertical + incY);
            if (angulo > 0) {
                UbicacionImagen = new Point(MargenLateralImagen - Math.Abs(incX / 2), MargenVertical + incY);
                AnchoImagen = anchoAntes + Math.Abs(incX / 2);
            }


            //parte inferior intacta
            seccion = new Rectangle(MargenLateralImagen, 0, ancho, Alto - alto1 + 2 * MargenVertical);
            destino = new Rectangle(MargenLateralImagen, 0, ancho, Alto - alto1 + 2 * MargenVertical);
            // Copies from y 0 a band Alto - alto1 + 2*MargenVertical tall, starting at
            // MargenLateralImagen rather than at MargenLateralImagen - MargenLateral.
            g.DrawImage(ImagenEditable, destino, seccion, GraphicsUnit.Pixel);
            seccion = new Rectangle(0, 0, imgTemp.Width, imgTemp.Height);
            destino = new Rectangle(MargenLateralImagen + incX, suma + incY, imgTemp.Width, imgTemp.Height);
            
            g.DrawImage(imgTemp, destino, seccion, GraphicsUnit.Pixel);
            g.Dispose();
        }
        #endregion

        #region Auxiliares generales
        /// <summary>
        /// Runs on each preview step. A change of movement state drops the cached frames, the
        /// pattern index advances, rotar rebuilds the display image, and the dashed frame is added
        /// only while the piece is not moving.
        /// </summary>
        public void previsualizar(Accion accion, Boolean estaEnMovimiento) {
            if (enMovimiento != estaEnMovimiento) {
                imagenCache1 = null;
                imagenCache2 = null;
                imagenCache3 = null;
                enMovimiento = estaEnMovimiento;
            }
            currentPattern = (++currentPattern) % 3;
            rotar();

            if (!enMovimiento) pintarRecuadro();
        }

        /// <summary>
        /// Drops the framed images without touching the displayed ones.
        /// </summary>
        public void limpiarCache() {
            imagenCache1 = null;
            imagenCache2 = null;
            imagenCache3 = null;
        }

        /// <summary>
        /// Copies the current Imagen, draws the frame around the possibly rotated piece area,
        /// stores the copy under the current pattern index and assigns it to imagenPrevisualizada,
        /// which Imagen returns only while preview is on. Any exception is swallowed; because the
        /// assignment comes last, a failure leaves imagenPrevisualizada as it was.
        /// </summary>
        private void pintarRecuadro() {
            try {
                Bitmap img = new Bitmap(Imagen.Width, Imagen.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = Graphics.FromImage(img);
                g.DrawImage(Imagen, 0, 0);


                int dashesI1 = 9,
                    dashesI2 = 6,
                    dashesI3 = 3;
                int[] pattern1 = new Int32[] { dashesI1, dashesI2, dashesI3 };
                int[] pattern2 = new Int32[] { dashesI2, dashesI1, dashesI3 };
                int[] pattern3 = new Int32[] { dashesI3, dashesI2, dashesI1 };

                // Index 0 uses {3,6,9}, index 1 uses {6,9,3} and index 2 uses {9,6,3}, so
                // consecutive calls shift where the dashes fall.
                int[] patternToUse = pattern3;
                if (currentPattern == 1) patternToUse = pattern2;
                else if (currentPattern == 2) patternToUse = pattern1;

                // The frame spans AnchoImagen plus MargenLateral on each side, and runs from y 2
                // down to 2 pixels above the bottom of the piece bitmap.
                drawDashRect(g, patternToUse, UbicacionImagen.X - MargenLateral, 2,
                                AnchoImagen + 2 * MargenLateral, Pieza.Alto + 2 * MargenVertical - 4);
                g.Dispose();

                if (currentPattern == 0) imagenCache1 = img;
                else if (currentPattern == 1) imagenCache2 = img;
                else if (currentPattern == 2) imagenCache3 = img;

                imagenPrevisualizada = img;
            }
            catch { }
        }

        /// <summary>
        /// Walks the rectangle clockwise from the top-left corner (top, right, bottom, then left),
        /// alternating dash and gap with lengths taken in turn from pattern. The index and the dash
        /// or gap state carry over each corner, and a dash that would pass an edge is cut at it. On
        /// a 20-wide top edge with {9,6,3}, a dash of 9, a gap of 6 and a dash of 3 are followed by
        /// a gap of 9 that ends the edge, so the right edge starts with a dash of 6.
        /// </summary>
        private void drawDashRect(Graphics lienzo, int[] pattern, int x, int y, int ancho, int alto) {
            int i = 0;           //manejar patron
            using (Pen linePen = new Pen(Color.Black, 1)) {
                Int32 xaux = x, yaux = y;
                bool flag = true;
                while (xaux < x + ancho) {
                    if (flag) {
                        if (!(xaux + pattern[i] > x + ancho))
                            lienzo.DrawLine(linePen, xaux, yaux, xaux + pattern[i], yaux);
                        else
                            lienzo.DrawLine(linePen, xaux, yaux, x + ancho, yaux);
                    }
                    xaux += pattern[i];
                    i = (i + 1) % 3;
                    flag = !flag;
                }

                xaux = x + ancho;
                yaux = y;

                while (yaux < y + alto) {
                    if (flag) {
                        if (!(yaux + pattern[i] > y + alto))
                            lienzo.DrawLine(linePen, xaux, yaux, xaux, yaux + pattern[i]);
                        else
                            lienzo.DrawLine(linePen, xaux, yaux, xaux, y + alto);
                    }
                    yaux += pattern[i];
                    i = (i + 1) % 3;
                    flag = !flag;
                }

                xaux = x + ancho;
                yaux = y + alto;

                while (xaux > x) {
                    if (flag) {
                        if (xaux - pattern[i] > x)
                            lienzo.DrawLine(linePen, xaux - pattern[i], yaux, xaux, yaux);
                        else
                            lienzo.DrawLine(linePen, x, yaux, xaux, yaux);
                    }
                    xaux -= pattern[i];
                    i = (i + 1) % 3;
                    flag = !flag;
                }

                xaux = x;
                yaux = y + alto;

                while (yaux > y) {
                    if (flag) {
                        if (yaux - pattern[i] > y)
                            lienzo.DrawLine(linePen, xaux, yaux - pattern[i], xaux, yaux);
                        else
                            lienzo.DrawLine(linePen, xaux, y, xaux, yaux);
                    }
                    yaux -= pattern[i];
                    i = (i + 1) % 3;
                    flag = !flag;
                }
            }
       }

        #endregion
    }
}
