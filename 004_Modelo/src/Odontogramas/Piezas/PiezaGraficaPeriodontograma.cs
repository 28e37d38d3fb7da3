/*
 * Renders one tooth for the periodontal chart as two bitmap layers. Every colocar*, pieza* and
 * extraerPieza call paints onto an editable layer, and rotar rebuilds the displayed layer (Imagen)
 * from it, either as a straight copy or with one crown strip turned by angulo. cargarImagenInicial
 * builds the base picture from the Pieza's section images and must run before any painting or
 * preview, because both layers start null otherwise. Turning PrevisualizacionActivada on swaps
 * both layers for private copies, so preview marks never reach the committed bitmaps.
 * previsualizar then calls rotar and, while not flagged as moving, frames the result with a dashed
 * border whose dash pattern cycles over three variants, two of which are cached.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Xml.Serialization;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Odontogramas.Piezas;

namespace Modelo.Odontogramas.Piezas
{
    /// <summary>
    /// Holds no image of its own until cargarImagenInicial runs. The Pieza supplies section sizes,
    /// section bitmaps, orientation and root coordinates, and this class positions and paints them.
    /// </summary>
    public class PiezaGraficaPeriodontograma : PiezaGraficaGeneral 
    {
        /// <summary>
        /// Base lateral margin before Globales.Dimensionar. MargenLateral returns the adjusted
        /// value, which is used by rotation, AnchoTotal and the preview frame.
        /// </summary>
        private int margenLateral = 5;
        /// <summary>
        /// Static, so one value is shared by every instance. MargenLateralImagen turns it into the
        /// x at which markings start inside the bitmap.
        /// </summary>
        private static int margenLateralImagen = 5;
        /// <summary>
        /// Only a magnitude above 5 makes rotar turn a strip; 5 or less copies the editable image
        /// unchanged. Its sign decides which way the preview frame is shifted.
        /// </summary>
        private int angulo = 0;  // Angulo estimado para la rotación
        private int despX = 0;  // Desplazamiento del origen después de rotar el eje para la imagen
        private int despY = 0;
        /// <summary>
        /// Starts at 3, so the first previsualizar call, which increments modulo 3, lands on 1.
        /// Values 0 and 1 have cache slots; 2 is always redrawn.
        /// </summary>
        private int currentPattern = 3;  // Variacion del patrón de borde con puntos según la ultima variacion usada

        // Imágenes para elegir
        private Bitmap imagenCache1 = null;
        /// <summary>
        /// Cached framed previews for pattern 0 (the field above) and pattern 1 (this one). They
        /// are dropped whenever the action, the moving flag or the preview state changes, and by
        /// cargarImagenInicial.
        /// </summary>
        private Bitmap imagenCache2 = null;
        /// <summary>
        /// Displayed layer outside preview. After cargarImagenInicial it is the same object as
        /// imagenOriginal until rotar replaces it with a separate bitmap.
        /// </summary>
        private Bitmap imagenRotada = null;  // Modelo con tratamiento aplicado
        /// <summary>
        /// Editable layer outside preview. Every painting method draws here through ImagenEditable,
        /// and marks accumulate until extraerPieza or piezaIncluida clears the layer or
        /// cargarImagenInicial rebuilds it.
        /// </summary>
        private Bitmap imagenOriginal = null;  // Modelo con tratamiento original sin procesar

        /// <summary>
        /// Compared on each previsualizar call; a different action throws away both caches.
        /// </summary>
        private AccionPeriodontograma accionActual = AccionPeriodontograma.Ninguna;  // Acción actual que se esta previsualizando
        private bool previsualizacionActivada = false;  // Informa de si se esta ejecutando una previsualización
        /// <summary>
        /// -1 means unset, so AnchoImagen falls back to Ancho; rotation stores a widened value
        /// here.
        /// </summary>
        private int anchoImagen = -1;
        /// <summary>
        /// Point.Empty means unset and UbicacionImagen then returns the default corner, so an
        /// explicit (0,0) cannot be stored.
        /// </summary>
        private Point ubicacionImagen = Point.Empty;
        /// <summary>
        /// Preview counterpart of imagenRotada; it and imagenPrevOriginal receive copies of the
        /// committed layers when preview is switched on.
        /// </summary>
        private Bitmap imagenPrevisualizada = null;
        private Bitmap imagenPrevOriginal = null;
        /// <summary>
        /// A change of this flag drops both caches before the next preview is built.
        /// </summary>
        private bool enMovimiento = false;  // Informa de si se esta previsualizando o no en movimiento

        // Propiedades pintables
        public override int Ancho
        {
            // -1 signals a missing Pieza; obtenerSeccion and the base bitmap size read this value,
            // and the empty setter ignores writes.
            get { return (Pieza == null) ? -1 : Pieza.Ancho; }
            set { }
        }

        public override int Alto
        {
            // Twice the upper section height plus one vertical margin on each side: a section
            // height of 100 with a margin of 25 gives 250. Returns -1 without a Pieza, and writes
            // are ignored.
            get { return (Pieza == null) ? -1 : Pieza.SeccionArriba.Alto * 2 + MargenVertical * 2; } 
            set { }
        }

        public int AnchoImagen
        {
            // A negative backing value falls back to the tooth width, so reading it before any
            // rotation gives Ancho.
            get { return (anchoImagen < 0) ? Ancho : anchoImagen; }
            set { anchoImagen = value; }
        }

        public Point UbicacionImagen
        {
            // Defaults to the point where markings start, (MargenLateralImagen, MargenVertical),
            // until a rotation stores a shifted corner; pintarRecuadro uses its X to place the
            // frame.
            get { return (ubicacionImagen == Point.Empty) ?  new Point(MargenLateralImagen, MargenVertical) : ubicacionImagen; }
            set { ubicacionImagen = value; }
        }

        public override bool PrevisualizacionActivada
        {
            get { return previsualizacionActivada; }
            set
            {
                // Returning on an unchanged value stops repeated assignments from recopying the
                // layers and flushing the caches.
                if (previsualizacionActivada == value)
                    return;

                previsualizacionActivada = value;
                if (previsualizacionActivada) // Codigo necesario para previsualizar
                {
                    // Preview draws onto fresh 32-bit ARGB copies of both layers, so anything
                    // painted while previewing is discarded once the flag goes off. Both source
                    // bitmaps must already exist, which cargarImagenInicial ensures.
                    imagenPrevisualizada = new Bitmap(imagenRotada.Width, imagenRotada.Height, PixelFormat.Format32bppArgb);
                    Graphics lienzo = Graphics.FromImage(imagenPrevisualizada);
                    lienzo.DrawImage(imagenRotada, 0, 0);
                    lienzo.Dispose();

                    imagenPrevOriginal = new Bitmap(imagenOriginal.Width, imagenOriginal.Height, PixelFormat.Format32bppArgb);
                    lienzo = Graphics.FromImage(imagenPrevOriginal);
                    lienzo.DrawImage(imagenOriginal, 0, 0);
                    lienzo.Dispose();
                }
                
                // Cached framed images belong to the previous mode, so they are dropped on every
                // real change in either direction. The preview copies themselves stay in their
                // fields but are ignored while the flag is off.
                imagenCache1 = null;
                imagenCache2 = null;
            }
        }

        public override Bitmap Imagen
        {
            // Routes to the preview copy or to the committed displayed bitmap. rotar writes
            // through the setter, so its output lands in whichever layer is active.
            get { return PrevisualizacionActivada ? imagenPrevisualizada : imagenRotada; }
            set { if (PrevisualizacionActivada) imagenPrevisualizada = value; else imagenRotada = value; }
        }

        public Bitmap ImagenEditable
        {
            get 
            { 
                // Rebuilds the preview copy from imagenOriginal if it was set to null during
                // preview, so painting methods always get a bitmap to draw on.
                if (PrevisualizacionActivada)
                {
                    if (imagenPrevOriginal == null)
                    {
                        imagenPrevOriginal = new Bitmap(imagenOriginal.Width, imagenOriginal.Height, PixelFormat.Format32bppArgb);
                        Graphics lienzo = Graphics.FromImage(imagenPrevOriginal);
                        lienzo.DrawImage(imagenOriginal, 0, 0);
                        lienzo.Dispose();
                    }
                    return imagenPrevOriginal;
                }
                else
                    return imagenOriginal;
            }
            // Assignments follow the same routing as the getter and replace only the layer of the
            // current mode.
            set { if (PrevisualizacionActivada) imagenPrevOriginal = value; else imagenOriginal = value; }
        }

        public DateTime Orden { get; set; }

        /// <summary>
        /// Unlike Ancho, this reads Pieza directly and adds the adjusted lateral margin on each
        /// side.
        /// </summary>
        public int AnchoTotal { get { return Pieza.Ancho + 2 * MargenLateral; } }
        /// <summary>
        /// Uses Pieza.Alto, not the doubled section height that Alto returns.
        /// </summary>
        public int AltoTotal { get { return Pieza.Alto + 2 * MargenVertical; } }
        public override int MargenLateralImagen { get { return Globales.Dimensionar(margenLateralImagen); } }  // Etiqueta de la pieza
        /// <summary>
        /// Fixed base of 25 before Globales.Dimensionar. It serves as the gap above, between and
        /// below the two tooth views.
        /// </summary>
        public override int MargenVertical { get { return Globales.Dimensionar(25); } }  // Etiqueta de la pieza
        public int MargenLateral { get { return Globales.Dimensionar(margenLateral); } }  // Para clicar // Para incluir margen de la implantación con pilares y tornillos

        // Métodos de la clase PiezaGraficaPeriodontograma
        public PiezaGraficaPeriodontograma(int numero, bool adulto) 
        {
            // Only the Pieza is created here: no location is set and no images are built.
            // cargarImagenInicial must therefore be called before painting, previewing or reading
            // Imagen.
            this.Pieza = new Pieza(numero, adulto);
        }

        public PiezaGraficaPeriodontograma(int numero, bool adulto, int x, int y)
            : this(new Pieza(numero, adulto), x, y)
        { }

        public PiezaGraficaPeriodontograma(Pieza pieza, int x, int y)
        {
            this.Pieza = pieza;
            // This path builds the images immediately, so the instance can be painted and
            // previewed right after construction.
            this.Ubicacion = new Point(x, y);
            cargarImagenInicial();
        }

        /// <summary>
        /// Builds a fresh bitmap, Ancho wide and Alto + 2·MargenVertical tall, holding the normal
        /// view and the flipped view of the tooth one above the other; LadoArriba decides which
        /// view is on top. No current markings are included, so extraerPieza and
        /// cargarImagenInicial use it to restart from a plain tooth.
        /// </summary>
        public Bitmap obtenerImagenBase()
        {
            // Imagenes de la pieza
            Bitmap imagen = new Bitmap(Ancho, Alto + 2 * MargenVertical, PixelFormat.Format32bppArgb);
            Graphics lienzo = Graphics.FromImage(imagen);
            if (Pieza.LadoArriba)
            {
                // Worked example with section Y 0, section height 100 and margin 25: the upper
                // view spans 25–125, and the lower view starts at 0 + 75 + 100 − 7 = 168, inside a
                // bitmap 300 tall.
                lienzo.DrawImage(Pieza.ImagenArriba, Pieza.SeccionArriba.X, Pieza.SeccionArriba.Y + MargenVertical, Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
                lienzo.DrawImage(Pieza.ImagenVolteada, Pieza.SeccionArriba.X, Pieza.SeccionArriba.Y + 3 * MargenVertical + Pieza.SeccionArriba.Alto - 7, Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
            }
            else
            {
                // Here the flipped view comes first and the rows are measured from SeccionAbajo.Y,
                // but x and the heights still come from SeccionArriba.
                lienzo.DrawImage(Pieza.ImagenVolteada, Pieza.SeccionArriba.X, Pieza.SeccionAbajo.Y + MargenVertical, Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
                lienzo.DrawImage(Pieza.ImagenArriba, Pieza.SeccionArriba.X, Pieza.SeccionAbajo.Y + 3 * MargenVertical + Pieza.SeccionArriba.Alto - 7, Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
            }
            
            lienzo.Dispose();

            // A disabled tooth is recoloured through Imagen.colorearImagen, and the returned
            // bitmap replaces the one just drawn.
            if (Deshabilitada)
            {
                Imagen img = new Imagen(imagen, Globales.ColorBorde);
                imagen = img.colorearImagen(Color.White, 80, Globales.ColorFondo, 50);
            }

            return imagen;
        }

        public override void cargarImagenInicial()
        {
            // Both fields point to the same new bitmap, so until rotar runs, marks painted on the
            // editable layer also appear in Imagen.
            imagenOriginal = obtenerImagenBase();
            imagenRotada = imagenOriginal;

            // Caches are cleared here because the setter below returns early when preview is
            // already off, which would leave stale framed images.
            imagenCache1 = null;
            imagenCache2 = null;

            // If a preview was active, this switches it off, which also clears the caches.
            PrevisualizacionActivada = false;
        }

        public SeccionPeriodont obtenerSeccion(int x, int y)
        {
            SeccionPeriodont seccion = null;

            // Inclusive bounds in chart coordinates. With Ubicacion (100, 50), Ancho 40 and Alto
            // 250, a point at x 140 still hits and x 141 misses. A missing Pieza makes Ancho −1,
            // so no point matches.
            if (Ubicacion.X <= x && Ubicacion.X + Ancho >= x && Ubicacion.Y <= y && Ubicacion.Y + Alto >= y)
            {
                seccion = new SeccionPeriodont();
                // Each hit returns a new section object that points back to this graphic; null
                // means the point lies outside.
                seccion.Pieza = this;
            }

            return seccion;
        }

        public void colocarCorona(Color color)
        {
            // The resource name joins a fixed prefix with NumeroAdulto. If no such resource
            // exists, the method returns before touching any bitmap.
            string idImagen = "COR" + NumeroAdulto;
            Image imagenCorona = Globales.obtenerRecurso(idImagen);

            if (imagenCorona == null) return;

            Imagen img = new Imagen(imagenCorona, Globales.ColorBorde);
            Image imagenLinea = img.colorearImagen(color, 60);

            int desplazV = MargenVertical;
            int desplazH = MargenLateralImagen;

            // Drawing goes to ImagenEditable, so the mark appears in Imagen only after rotar
            // copies it, except right after cargarImagenInicial, when both fields share one
            // bitmap.
            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
            {
                // For an inverted tooth the crown mark moves down by the section height minus the
                // adjusted image height, then 5 Dimensionar units further down and left.
                desplazV += Pieza.SeccionArriba.Alto - Globales.Dimensionar(imagenLinea.Height);
                desplazV += Globales.Dimensionar(5);
                desplazH -= Globales.Dimensionar(5);
            }
            else
            {
                // For a normal tooth the crown mark is placed past the lower and middle sections
                // plus two vertical gaps, then moved up and left by 5 Dimensionar units.
                desplazV += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical;
                desplazV -= Globales.Dimensionar(5);
                desplazH -= Globales.Dimensionar(5);
            }
            Pintor.dibujarImagen(lienzo, desplazH, desplazV, imagenLinea, true);
            lienzo.Dispose();
        }

        public void colocarEndodoncia(Color color)
        {
            string idImagen = "END" + NumeroAdulto;
            Image imagenEnd = Globales.obtenerRecurso(idImagen);

            if (imagenEnd == null) return;

            Imagen img = new Imagen(imagenEnd, Globales.ColorBorde);
            Image imagen = img.colorearImagen(color, 60);

            int desplazV = MargenVertical;
            int desplazH = MargenLateralImagen;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            // Only a normal tooth is shifted down past the lower and middle sections; an inverted
            // one is drawn from the top margin.
            if (Pieza.Orientacion == PiezaOrientacion.Normal)
            {
                desplazV += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical;
            }
            Pintor.dibujarImagen(lienzo, desplazH, desplazV, imagen, true);
            lienzo.Dispose();
        }

        public void colocarSellador(Color color)
        {
            string id = "SEL" + NumeroAdulto + "B";
            Image imagenSellador = Globales.obtenerRecurso(id);

            if (imagenSellador == null) return;

            Imagen img = new Imagen(imagenSellador, Globales.ColorBorde);
            Image imagenBlanco = img.colorearImagen(color, 40);

            int desplazV = MargenVertical;
            int desplazH = MargenLateralImagen;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            // The sealant mark sits just past the first section plus one vertical gap; which
            // section comes first depends on orientation.
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                desplazV += Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical;
            else
                desplazV += Pieza.SeccionAbajo.Alto + Globales.DesplazamientoVertical;

            Pintor.dibujarImagen(lienzo, desplazH, desplazV, imagenBlanco, true);
            lienzo.Dispose();
        }

        public void extraerPieza(Color color, bool definitiva)
        {  
            // Clearing to transparent wipes every mark painted so far. The layer is then refilled
            // at the origin with a freshly built base image, recoloured.
            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.White);

            // Borrar contenido
            lienzo.Clear(Color.Transparent);

            Imagen img = new Imagen(obtenerImagenBase(), Globales.ColorBorde);
            Image imagenExtraer = img.colorearImagen(color, 50, Globales.ColorFondo, 80);

            Pintor.dibujarImagen(lienzo, 0, 0, imagenExtraer, false);
            lienzo.Dispose();
        }

        public void piezaIncluida(Color color, bool definitiva)
        {
            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            string id = "incluida3"; 

            Image imagenOriginalX = Globales.obtenerRecurso(id);

            if (imagenOriginalX == null) return;

            // Clearing happens only after the resource is found, so a missing resource leaves the
            // current drawing intact.
            lienzo.Clear(Color.Transparent);

            Imagen img = new Imagen(imagenOriginalX, Globales.ColorBorde);
            Image imagenColoreada = img.colorearImagen(color, 60);

            // Centres the coloured image in the displayed bitmap: a displayed width of 80 and an
            // image width of 50 give offX (80 − 50)/2 = 15. After rotar, the displayed bitmap has
            // the same size as the editable one.
            int offX = (Imagen.Width - imagenColoreada.Width) / 2;
            int offY = (Imagen.Height - imagenColoreada.Height) / 2;

            Pintor.dibujarImagen(lienzo, offX, offY, imagenColoreada, false);
            lienzo.Dispose();
        }

        public void piezaConMovilidad(Color color)
        {
            string id = "movilidad2";
            Image imagenMovilidad = Globales.obtenerRecurso(id);

            if (imagenMovilidad == null) return;

            Imagen img = new Imagen(imagenMovilidad, Globales.ColorBorde);
            Image imagenColoreada = img.colorearImagen(color, 40);

            int desplazV = MargenVertical;
            // Starts near the right edge: the image margin plus the tooth width, less 20 pixels
            // and less the lateral margin.
            int desplazH = MargenLateralImagen + Pieza.Ancho - 20 - MargenLateral;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
            {
                desplazV += Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical - 6;
            }
            else
            {
                desplazV += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + Globales.DesplazamientoVertical - 2;
            }

            // Drawn into a fixed 18 × 7 box whatever the resource size.
            lienzo.DrawImage(imagenColoreada, desplazH, desplazV, 18, 7);
            lienzo.Dispose();
        }

        public void piezaConSensibilidad(Color color)
        {
            string id = "sensibilidad2";
            Image imagenSensibilidad = Globales.obtenerRecurso(id);

            if (imagenSensibilidad == null) return;

            Imagen img = new Imagen(imagenSensibilidad, Globales.ColorBorde);
            Image imagenColoreada = img.colorearImagen(color, 60);

            int desplazV = 0;
            // Horizontal centre of the tooth. y stays 0 for a normal tooth and moves below the
            // whole tooth for an inverted one.
            int desplazH = MargenLateralImagen + Pieza.Ancho / 2;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                desplazV += MargenVertical + Pieza.Alto;

            // Drawn into a fixed 8 × 12 box.
            lienzo.DrawImage(imagenColoreada, desplazH, desplazV, 8, 12);
            lienzo.Dispose();
        }

        public void colocarApisectomia(Color color, int posBase, int raiz)
        {
            Brush brush = new SolidBrush(color);
            int desplazH = MargenLateralImagen;
            int desplazV = MargenVertical;

            // The dot's y is the top margin for an inverted tooth. For a normal tooth it is 10
            // pixels above Pieza.Alto + MargenVertical.
            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            // Ponemos el punto en la última raíz
            if (Pieza.Orientacion == PiezaOrientacion.Normal)
                desplazV = Pieza.Alto + MargenVertical - 10;

            // raiz is cast without a range check; an integer matching none of the cases below
            // leaves desplazH unchanged.
            PiezaRaiz r = (PiezaRaiz)raiz;
            // Three-rooted teeth and two-rooted lower teeth use mesial and distal roots, and
            // mesial and distal swap ends with LadoDerecho. The palatine root of a three-rooted
            // tooth takes the middle coordinate.
            if (Pieza.NumRaices == 3 || (Pieza.NumRaices == 2 && !Pieza.LadoArriba))
            {
                // CoordRaiz values act as percentages of the tooth width: CoordRaiz1 of 30 on a
                // 60-pixel tooth adds 30·60/100 = 18.
                if (r == PiezaRaiz.Mesial && Pieza.LadoDerecho || r == PiezaRaiz.Distal && !Pieza.LadoDerecho)
                    desplazH += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
                if (r == PiezaRaiz.Mesial && !Pieza.LadoDerecho || r == PiezaRaiz.Distal && Pieza.LadoDerecho)
                {
                    if (Pieza.NumRaices == 3)
                        desplazH += Pieza.CoordRaiz3 * Pieza.Ancho / 100;
                    else
                        desplazH += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
                }
                if (Pieza.NumRaices == 3 && r == PiezaRaiz.Palatina)
                    desplazH += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            // Two-rooted upper teeth are addressed by vestibular and palatine roots instead.
            if (Pieza.NumRaices == 2 && Pieza.LadoArriba)
            {
                if (r == PiezaRaiz.Vestibular) desplazH += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
                if (r == PiezaRaiz.Palatina) desplazH += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            // A single root matches only the vestibular value. If no case matched, or the chosen
            // coordinate is 0, desplazH stays at the margin and the dot is skipped.
            if (Pieza.NumRaices == 1 && r == PiezaRaiz.Vestibular) desplazH += Pieza.CoordRaiz1 * Pieza.Ancho / 100;

            // Se coloca el punto si no ha quedado en la posición original
            if (desplazH != MargenLateralImagen)
                lienzo.FillEllipse(brush, desplazH, desplazV, 6, 6);

            lienzo.Dispose();
        }

        /// <summary>
        /// Chooses the root x exactly as colocarApisectomia does. The coloured image is drawn in a
        /// 9 × 12 box with its top at 0 for an inverted tooth, or at Pieza.Alto + MargenVertical
        /// for a normal one.
        /// </summary>
        public void colocarPerno(Color color, int posBase, int raiz)
        {
            string id = "perno1";
            Image imagenPerno = Globales.obtenerRecurso(id);

            if (imagenPerno == null) return;

            Imagen img = new Imagen(imagenPerno, Globales.ColorBorde);
            Image imagenColoreada = img.colorearImagen(color, 60);
            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            Brush brush = new SolidBrush(color);

            int desplazH = MargenLateralImagen;
            int desplazV = 0;

            // Ponemos el punto en la última raíz
            if (Pieza.Orientacion == PiezaOrientacion.Normal)
                desplazV = Pieza.Alto + MargenVertical;

            PiezaRaiz r = (PiezaRaiz)raiz;
            if (Pieza.NumRaices == 3 || (Pieza.NumRaices == 2 && !Pieza.LadoArriba))
            {
                if (r == PiezaRaiz.Mesial && Pieza.LadoDerecho || r == PiezaRaiz.Distal && !Pieza.LadoDerecho)
                    desplazH += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
                if (r == PiezaRaiz.Mesial && !Pieza.LadoDerecho || r == PiezaRaiz.Distal && Pieza.LadoDerecho)
                {
                    if (Pieza.NumRaices == 3)
                        desplazH += Pieza.CoordRaiz3 * Pieza.Ancho / 100;
                    else
                        desplazH += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
                }
                if (Pieza.NumRaices == 3 && r == PiezaRaiz.Palatina)
                    desplazH += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            if (Pieza.NumRaices == 2 && Pieza.LadoArriba)
            {
                if (r == PiezaRaiz.Vestibular) desplazH += Pieza.CoordRaiz1 * Pieza.Ancho / 100;
                if (r == PiezaRaiz.Palatina) desplazH += Pieza.CoordRaiz2 * Pieza.Ancho / 100;
            }
            if (Pieza.NumRaices == 1 && r == PiezaRaiz.Vestibular) desplazH += Pieza.CoordRaiz1 * Pieza.Ancho / 100;

            // Se coloca el perno si no ha quedado en la posición original
            if (desplazH != MargenLateralImagen)
                lienzo.DrawImage(imagenColoreada, desplazH, desplazV, 9, 12);

            lienzo.Dispose();
        }

        public void colocarObturacion(Color color, int[] secciones)
        {   // Mesial, Oclusal, Distal, Lingual, Bucal
            // Read by index, so secciones needs at least five entries. Entries 0 and 1 select the
            // two side columns; entry 2 holds 1 for occlusal, 2 for incisal or 3 for both; entry 3
            // is lingual and entry 4 buccal. Only these exact values count.
            bool mesialArribaAbajo = secciones[0] == 1;
            bool mesialMedio = secciones[1] == 1;
            bool oclusal = (secciones[2] == 1 || secciones[2] == 3);
            bool incisal = (secciones[2] == 2 || secciones[2] == 3);
            bool lingual = secciones[3] == 1;
            bool bucal = secciones[4] == 1;

            Graphics lienzo;

            lienzo = Graphics.FromImage(ImagenEditable);
            // Entry 0 paints the right-hand column on a left-side tooth, and entry 1 does so on a
            // right-side tooth. The column each entry drives is therefore mirrored by LadoDerecho.
            if ((mesialArribaAbajo && !Pieza.LadoDerecho) || (mesialMedio && Pieza.LadoDerecho))
            {
                // Mesial Superior
                colocarObturacion(lienzo, color, PiezaArea.ArribaDer);
                // Mesial Medio 
                colocarObturacion(lienzo, color, PiezaArea.CentroDer);
                // Mesial Inferior
                colocarObturacion(lienzo, color, PiezaArea.AbajoDer);
            }
            // Same mirroring for the left-hand column. Example: {1,0,3,0,1} on a left-side upper
            // tooth paints the three right areas, the lower-centre area for the value 3, and the
            // upper centre for buccal.
            if ((mesialArribaAbajo && Pieza.LadoDerecho) || (mesialMedio && !Pieza.LadoDerecho))
            {
                // Distal Superior
                colocarObturacion(lienzo, color, PiezaArea.ArribaIzq);
                // Distal Medio
                colocarObturacion(lienzo, color, PiezaArea.CentroIzq);
                // Distal Inferior
                colocarObturacion(lienzo, color, PiezaArea.AbajoIzq);
            }
            // The lower-centre area serves both faces: upper teeth take it from the occlusal
            // values and lower teeth from the incisal ones.
            if (Pieza.LadoArriba && oclusal)
                colocarObturacion(lienzo, color, PiezaArea.AbajoCen);   // Presión en cara oclusal
            if (!Pieza.LadoArriba && incisal) 
                colocarObturacion(lienzo, color, PiezaArea.AbajoCen);   // Presión en cara incisal
            if (bucal)
                colocarObturacion(lienzo, color, PiezaArea.ArribaCen);   // Superior bucal
            if (lingual)
                colocarObturacion(lienzo, color, PiezaArea.CentroCen);     // Medio lingual

            lienzo.Dispose();
        }

        /// <summary>
        /// Recolours one of nine cells of the tooth. Rows are the upper, middle and lower section
        /// bitmaps, and columns are thirds of each bitmap's width. For the outer rows only a band
        /// Config.AltoCaries tall is selected, at the top or bottom depending on orientation. The
        /// recoloured section is drawn back stretched to its Ancho × Alto at its X, Y plus both
        /// margins.
        /// </summary>
        private void colocarObturacion(Graphics lienzo, Color color, PiezaArea area)
        {
            Brush brushWhite = new SolidBrush(Color.White);
            Brush brushRoot = new SolidBrush(color);
            Imagen img = null;
            Bitmap newImg = null;
            Rectangle r;

            int offsetLateral = MargenLateral;
            int offsetVertical = 0;

            switch (area)
            {
                // With a 60-pixel-wide section the columns start at 0, 20 and 40, and the first
                // two are 21 and 22 wide, so neighbouring thirds overlap by one or two pixels.
                case PiezaArea.ArribaIzq:
                    img = new Imagen(Pieza.ImagenArriba, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        r = new Rectangle(0, Pieza.SeccionArriba.Imagen.Height - Pieza.Config.AltoCaries, Pieza.SeccionArriba.Imagen.Width / 3 + 1, Pieza.SeccionArriba.Imagen.Height);
                    else
                        r = new Rectangle(0, 0, Pieza.SeccionArriba.Imagen.Width / 3 + 1, Pieza.Config.AltoCaries);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionArriba.X + MargenLateralImagen, Pieza.SeccionArriba.Y + MargenVertical, Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
                    break;
                case PiezaArea.ArribaCen:
                    img = new Imagen(Pieza.ImagenArriba, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        r = new Rectangle(Pieza.SeccionArriba.Imagen.Width / 3, Pieza.SeccionArriba.Imagen.Height - Pieza.Config.AltoCaries, Pieza.SeccionArriba.Imagen.Width / 3 + 2, Pieza.SeccionArriba.Imagen.Height);
                    else
                        r = new Rectangle(Pieza.SeccionArriba.Imagen.Width / 3, 0, Pieza.SeccionArriba.Imagen.Width / 3 + 2, Pieza.Config.AltoCaries);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionArriba.X + MargenLateralImagen, Pieza.SeccionArriba.Y + MargenVertical, Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
                    break;
                case PiezaArea.ArribaDer:
                    img = new Imagen(Pieza.ImagenArriba, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        r = new Rectangle(2 * Pieza.SeccionArriba.Imagen.Width / 3, Pieza.SeccionArriba.Imagen.Height - Pieza.Config.AltoCaries, Pieza.SeccionArriba.Imagen.Width, Pieza.SeccionArriba.Imagen.Height);
                    else
                        r = new Rectangle(2 * Pieza.SeccionArriba.Imagen.Width / 3, 0, Pieza.SeccionArriba.Imagen.Width, Pieza.Config.AltoCaries);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionArriba.X + MargenLateralImagen, Pieza.SeccionArriba.Y + MargenVertical, Pieza.SeccionArriba.Ancho, Pieza.SeccionArriba.Alto);
                    break;
                case PiezaArea.CentroIzq:
                    img = new Imagen(Pieza.ImagenMedio, Globales.ColorBorde);
                    // Middle-row cells take the full section height, so orientation does not
                    // change them.
                    r = new Rectangle(0, 0, Pieza.SeccionMedio.Imagen.Width / 3 + 1, Pieza.SeccionMedio.Imagen.Height);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionMedio.X + MargenLateralImagen, Pieza.SeccionMedio.Y + MargenVertical, Pieza.SeccionMedio.Ancho, Pieza.SeccionMedio.Alto);
                    break;
                case PiezaArea.CentroCen:
                    img = new Imagen(Pieza.ImagenMedio, Globales.ColorBorde);
                    r = new Rectangle(Pieza.SeccionMedio.Imagen.Width / 3, 0, Pieza.SeccionMedio.Imagen.Width / 3 + 2, Pieza.SeccionMedio.Imagen.Height);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionMedio.X + MargenLateralImagen, Pieza.SeccionMedio.Y + MargenVertical, Pieza.SeccionMedio.Ancho, Pieza.SeccionMedio.Alto);
                    break;
                case PiezaArea.CentroDer:
                    img = new Imagen(Pieza.ImagenMedio, Globales.ColorBorde);
                    r = new Rectangle(2 * Pieza.SeccionMedio.Imagen.Width / 3, 0, Pieza.SeccionMedio.Imagen.Width, Pieza.SeccionMedio.Imagen.Height);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionMedio.X + MargenLateralImagen, Pieza.SeccionMedio.Y + MargenVertical, Pieza.SeccionMedio.Ancho, Pieza.SeccionMedio.Alto);
                    break;
                case PiezaArea.AbajoIzq:
                    img = new Imagen(Pieza.ImagenAbajo, Globales.ColorBorde);
                    // Lower-row bands are mirrored relative to the upper row: the top edge is used
                    // when inverted, the bottom edge otherwise.
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        r = new Rectangle(0, 0, Pieza.SeccionAbajo.Imagen.Width / 3 + 1, Pieza.Config.AltoCaries);
                    else
                        r = new Rectangle(0, Pieza.SeccionAbajo.Imagen.Height - Pieza.Config.AltoCaries, Pieza.SeccionAbajo.Imagen.Width / 3 + 1, Pieza.SeccionAbajo.Imagen.Height);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionAbajo.X + MargenLateralImagen, Pieza.SeccionAbajo.Y + MargenVertical, Pieza.SeccionAbajo.Ancho, Pieza.SeccionAbajo.Alto);
                    break;
                case PiezaArea.AbajoCen:
                    img = new Imagen(Pieza.ImagenAbajo, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        r = new Rectangle(Pieza.SeccionAbajo.Imagen.Width / 3, 0, Pieza.SeccionAbajo.Imagen.Width / 3 + 2, Pieza.Config.AltoCaries);
                    else
                        r = new Rectangle(Pieza.SeccionAbajo.Imagen.Width / 3, Pieza.SeccionAbajo.Imagen.Height - Pieza.Config.AltoCaries, Pieza.SeccionAbajo.Imagen.Width / 3 + 2, Pieza.SeccionAbajo.Imagen.Height);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionAbajo.X + MargenLateralImagen, Pieza.SeccionAbajo.Y + MargenVertical, Pieza.SeccionAbajo.Ancho, Pieza.SeccionAbajo.Alto);
                    break;
                case PiezaArea.AbajoDer:
                    img = new Imagen(Pieza.ImagenAbajo, Globales.ColorBorde);
                    if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                        r = new Rectangle(2 * Pieza.SeccionAbajo.Imagen.Width / 3, 0, Pieza.SeccionAbajo.Imagen.Width, Pieza.Config.AltoCaries);
                    else
                        r = new Rectangle(2 * Pieza.SeccionAbajo.Imagen.Width / 3, Pieza.SeccionAbajo.Imagen.Height - Pieza.Config.AltoCaries, Pieza.SeccionAbajo.Imagen.Width, Pieza.SeccionAbajo.Imagen.Height);
                    newImg = img.colorearImagen(color, 50, r);
                    lienzo.DrawImage(newImg, Pieza.SeccionAbajo.X + MargenLateralImagen, Pieza.SeccionAbajo.Y + MargenVertical, Pieza.SeccionAbajo.Ancho, Pieza.SeccionAbajo.Alto);
                    break;
            }
        }

        /// <summary>
        /// Fills a seven-point polygon that traces a band of thickness grueso at distance cercania
        /// from the crown, with x offsets taken from Pieza.Config. Three points lie on the left,
        /// three mirrored on the right measured back from the section width, and a centre point
        /// comes last, after which FillPolygon closes back to the first point.
        /// </summary>
        public void colocarCuretaje(Color color)
        {
            SolidBrush brushPeri = new SolidBrush(color);
            List<Point> cap = new List<Point>();
            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            int grueso = Globales.Dimensionar(14);
            int cercania = Globales.Dimensionar(20);
            int offsetLateral = MargenLateralImagen;
            int offsetVertical = MargenVertical;
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
            {
                // Inverted tooth: the band lies above the bottom of the upper section, with its
                // ends grueso higher than its inner points.
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL1, offsetVertical + Pieza.SeccionArriba.Alto - cercania - grueso));
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL2, offsetVertical + Pieza.SeccionArriba.Alto - cercania - grueso / 2));
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL3, offsetVertical + Pieza.SeccionArriba.Alto - cercania));
                cap.Add(new Point(offsetLateral + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR3, offsetVertical + Pieza.SeccionArriba.Alto - cercania));
                cap.Add(new Point(offsetLateral + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR2, offsetVertical + Pieza.SeccionArriba.Alto - cercania - grueso / 2));
                // The centre point lies halfway between the two second points: width 60 with XL2
                // and XR2 both 10 gives 10 + (60 − 10 − 10)/2 = 30, at half thickness.
                cap.Add(new Point(offsetLateral + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR1, offsetVertical + Pieza.SeccionArriba.Alto - cercania - grueso));
                // Centro
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL2 + (Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXL2 - Pieza.Config.CuretajeXR2) / 2, offsetVertical + Pieza.SeccionArriba.Alto - cercania - grueso / 2));
            }
            else
            {
                // Normal tooth: the band starts below the lower and middle sections plus two gaps
                // and cercania, with the y offsets mirrored so the ends sit grueso lower.
                offsetVertical += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical + cercania;
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL3, offsetVertical + grueso));
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL2, offsetVertical + grueso / 2));
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL1, offsetVertical));
                cap.Add(new Point(offsetLateral + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR1, offsetVertical));
                cap.Add(new Point(offsetLateral + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR2, offsetVertical + grueso / 2));
                cap.Add(new Point(offsetLateral + Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXR3, offsetVertical + grueso));
                // Centro
                cap.Add(new Point(offsetLateral + Pieza.Config.CuretajeXL2 + (Pieza.SeccionArriba.Ancho - Pieza.Config.CuretajeXL2 - Pieza.Config.CuretajeXR2) / 2, offsetVertical + grueso / 2));
            }

            lienzo.FillPolygon(brushPeri, cap.ToArray());
            lienzo.Dispose();
        }

        public void colocarEsqueletico(Color color)
        {
            SolidBrush brushPeri = new SolidBrush(color);
            Graphics lienzo = Graphics.FromImage(ImagenEditable);
            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
            {
                // Inverted tooth: a 2-pixel bar just below the tooth with a 6-pixel dot at each
                // end. The normal branch draws the same shape just above the top margin.
                lienzo.FillRectangle(brushPeri, MargenLateralImagen + 5, MargenVertical + Pieza.Alto + 2, Ancho - 5, 2);
                lienzo.FillEllipse(brushPeri, MargenLateralImagen - 1, MargenVertical + Pieza.Alto - 1, 6, 6);
                lienzo.FillEllipse(brushPeri, MargenLateralImagen + Pieza.Ancho - 3, MargenVertical + Pieza.Alto - 1, 6, 6);
            }
            else
            {
                lienzo.FillRectangle(brushPeri, MargenLateralImagen + 5, MargenVertical - 3, Ancho - 5, 2);
                lienzo.FillEllipse(brushPeri, MargenLateralImagen - 1, MargenVertical - 6, 6, 6);
                lienzo.FillEllipse(brushPeri, MargenLateralImagen + Ancho - 3, MargenVertical - 6, 6, 6);
            }
            lienzo.Dispose();
        }

        public void colocarImplante(Color color, bool definitiva)
        {
            // The resource name depends on orientation. The x centres the image on the upper
            // section, then shifts it 5 pixels left.
            string nombre = Pieza.Orientacion == PiezaOrientacion.Invertida ? "tornillog2" : "tornillog";
            Image imagenImplante = Globales.obtenerRecurso(nombre);

            if (imagenImplante == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            Imagen img = new Imagen(imagenImplante, Globales.ColorBorde);
            Image imagenColoreada = img.colorearImagen(color, 60);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);
            

            int imgAlto = Pieza.SeccionArriba.Y + MargenVertical + Pieza.SeccionArriba.Alto - imagenColoreada.Height - 10;
            int imgAncho = MargenLateralImagen + Pieza.SeccionArriba.Ancho / 2 + 1 - imagenColoreada.Width / 2 - 5;

            // For a lower-side tooth the implant goes below the second view instead of above the
            // first.
            if (!Pieza.LadoArriba) imgAlto = Pieza.SeccionAbajo.Y + 3 * MargenVertical + Pieza.SeccionArriba.Alto + 7;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenColoreada, false);
            lienzo.Dispose();
        }

        public void colocarMovilidad(Color color, bool definitiva, object indice)
        {
            string nombre = "";
            // indice is compared as text, so an int 1 and the string "1" behave the same. Any
            // value other than 1, 2 or 3 returns without drawing, and a null indice throws.
            switch (indice.ToString())
            {
                case "1":
                    nombre = "movil1"; break;
                case "2":
                    nombre = "movil2"; break;
                case "3":
                    nombre = "movil3"; break;
                default:
                    return;
            }

            Image imagenMovilidad = Globales.obtenerRecurso(nombre);

            if (imagenMovilidad == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            // Centred horizontally on the upper section, with its bottom 2 pixels above the end of
            // that section plus the margin.
            int imgAncho = Pieza.SeccionArriba.Ancho / 2 - imagenMovilidad.Width / 2;
            int imgAlto = MargenVertical + Pieza.SeccionArriba.Alto - imagenMovilidad.Height - 2;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenMovilidad, false);
            lienzo.Dispose();
        }

        public void colocarImpactoAlimento(Color color, bool definitiva)
        {
            string nombre = "impacto";
            Image imagenImpacto = Globales.obtenerRecurso(nombre);

            if (imagenImpacto == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            // Right-aligned with a 2-pixel gap. y is 6 on a normal tooth; on an inverted one it is
            // past both views and margins, at 3·MargenVertical + 2·SeccionArriba.Alto.
            int imgAncho = Pieza.SeccionArriba.Ancho - imagenImpacto.Width - 2;
            int imgAlto = 6;

            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                imgAlto = 2 * (MargenVertical + Pieza.SeccionArriba.Alto) + MargenVertical;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenImpacto, true);
            lienzo.Dispose();
        }

        public void colocarContactoAlimento(Color color, bool definitiva)
        {
            string nombre = "alimento";
            Image imagenAlimento = Globales.obtenerRecurso(nombre);
            int desplazV = Globales.Dimensionar(25);
            int desplazH = Globales.Dimensionar(22);

            if (imagenAlimento == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            // Centred horizontally and placed in the gap between the two views.
            int imgAncho = Pieza.SeccionArriba.Ancho / 2 - imagenAlimento.Width / 2;
            int imgAlto = 2 * MargenVertical + Pieza.SeccionArriba.Alto - 7;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenAlimento, false);
            lienzo.Dispose();
        }

        public void colocarFurcas(Color color, bool definitiva, AccionPeriodontograma accion, object dato)
        {
            // dato must be an int array with at least three entries, one per furcation slot. A
            // value of 0 skips the slot, 1 and 2 select their own images, and any other value
            // selects the third.
            int[] datos = (int[])dato;
            string nombre = "";

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            // A y of 5 keeps the marks at the top for an inverted tooth; otherwise they go below
            // both views and three margins.
            int imgAlto = 5;
            if (Pieza.Orientacion != PiezaOrientacion.Invertida)
                imgAlto += 2 * Pieza.SeccionArriba.Alto + 3 * MargenVertical;

            for (int i = 0; i < 3; i++)
            {
                if (datos[i] == 0)
                    continue;

                if (datos[i] == 1)
                    nombre = "furcas1";
                else if (datos[i] == 2)
                    nombre = "furcas2";
                else
                    nombre = "furcas3";

                Image imagenFurcas = Globales.obtenerRecurso(nombre);

                // A missing resource ends the whole loop, so later slots are not drawn either.
                if (imagenFurcas == null) return;

                int furca = i;
                // For three-rooted and two-rooted lower teeth, slot 1 is skipped when there are
                // only two roots, and on a left-side tooth slots 0 and 2 swap places.
                if (Pieza.NumRaices == 3 || (Pieza.NumRaices == 2 && !Pieza.LadoArriba))
                {
                    if (i == 1 && Pieza.NumRaices == 2) // No debe pintarse
                        continue;
                    
                    int dosTerc = Pieza.Ancho - 10;

                    if (i == 0)
                        if (!Pieza.LadoDerecho) furca = 2;
                    if (i == 2)
                        if (!Pieza.LadoDerecho) furca = 0;
                }
                
                // Slots land at x 9, 18 and 27. Example: {2,0,1} on a left-side three-rooted tooth
                // draws the second image at x 27 and the first at x 9.
                Pintor.dibujarImagen(lienzo, (9 * (furca + 1)), imgAlto, imagenFurcas, false);
            }
            lienzo.Dispose();
        }

        public void colocarExtrusion(Color color, bool definitiva)
        {
            string nombre = "extrusion";
            Image imagenExtrusion = Globales.obtenerRecurso(nombre);

            if (imagenExtrusion == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            // Placed just below the end of the upper section, right-aligned to its width.
            int imgAlto = MargenVertical + Pieza.SeccionArriba.Alto + 1;
            int imgAncho = Pieza.SeccionArriba.Ancho - imagenExtrusion.Width;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenExtrusion, false);
            lienzo.Dispose();
        }

        public void colocarInclinacion(Color color, bool definitiva)
        {
            string nombre = "inclinacion";
            Image imagenInclinacion = Globales.obtenerRecurso(nombre);

            if (imagenInclinacion == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            // Left edge at x 1, 4 pixels below the upper section.
            int imgAlto = MargenVertical + Pieza.SeccionArriba.Alto + 4;
            int imgAncho = 1;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenInclinacion, false);
            lienzo.Dispose();
        }

        public void colocarReconstruccion(Color color, bool definitiva)
        {
            string nombre = "reconstruccion";
            Image imagenReconstruccion = Globales.obtenerRecurso(nombre);
            int desplazV = Globales.Dimensionar(9);
            int desplazH = Globales.Dimensionar(22);

            if (imagenReconstruccion == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            int imgAncho = 3;
            int imgAlto = 2;

            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                imgAncho = 2 * (MargenVertical + Pieza.SeccionArriba.Alto) + MargenVertical;

            Pintor.dibujarImagen(lienzo, imgAlto, imgAncho, imagenReconstruccion, false);
            lienzo.Dispose();
        }

        public void colocarSangrado(Color color, bool definitiva)
        {
            string nombre= "sangrado";
            Image imagenSangrado = Globales.obtenerRecurso(nombre);

            if (imagenSangrado== null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            // Bleeding and suppuration share one row below the second view; the −8 and +8 shifts
            // place them on either side of the section centre.
            int imgAncho = Pieza.SeccionArriba.Ancho / 2 + 1 - imagenSangrado.Width / 2 - 8;
            int imgAlto = 3 * MargenVertical + Pieza.SeccionArriba.Alto + 5;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenSangrado, false);
            lienzo.Dispose();
        }

        public void colocarSupurado(Color color, bool definitiva)
        {
            string nombre = "supurado";
            Image imagenSupurado = Globales.obtenerRecurso(nombre);

            if (imagenSupurado == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            SolidBrush brush = new SolidBrush(Color.Transparent);
            lienzo.FillRectangle(brush, Ubicacion.X + MargenLateral, 0, Imagen.Width - MargenLateral, Imagen.Height);

            int imgAncho = Pieza.SeccionArriba.Ancho / 2 + 1 - imagenSupurado.Width / 2 + 8;
            int imgAlto = 3 * MargenVertical + Pieza.SeccionArriba.Alto + 5;

            Pintor.dibujarImagen(lienzo, imgAncho, imgAlto, imagenSupurado, false);
            lienzo.Dispose();
        }

        public void colocarRadiografia(Color color)
        {
            string id = "radiografia1";
            Image imagenRadio = Globales.obtenerRecurso(id);

            if (imagenRadio == null) return;

            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            Imagen img = new Imagen(imagenRadio, Globales.ColorBorde);
            Image imagenColoreada = img.colorearImagen(color, 40);

            int desplazV = 0;
            // Starts at the tooth centre minus the adjusted image width and is drawn into a fixed
            // 12 × 12 box. y stays 0 unless the tooth is inverted.
            int desplazH = MargenLateralImagen + Pieza.Ancho / 2 - Globales.Dimensionar(imagenColoreada.Width);

            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                desplazV += MargenVertical + Pieza.Alto;

            lienzo.DrawImage(imagenColoreada, desplazH, desplazV, 12, 12);
            lienzo.Dispose();
        }

        public void colocarDetalleEstetico(Color color)
        {
            string idImagen = "COR" + Numero;
            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            int desplazV = MargenVertical;
            // The −3 centres the 6-pixel dot on the middle of the tooth. y sits 15 Dimensionar
            // units above the end of the upper section when inverted, or 8 below the middle
            // section otherwise.
            int desplazH = Pieza.Ancho / 2 + MargenLateralImagen - 3;

            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
                desplazV += Pieza.SeccionArriba.Alto - Globales.Dimensionar(15);
            else
                desplazV += Pieza.SeccionAbajo.Alto + Pieza.SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical + Globales.Dimensionar(8);

            Brush brush = new SolidBrush(color);
            lienzo.FillEllipse(brush, desplazH, desplazV, 6, 6);
            lienzo.Dispose();
        }

        public void colocarCirugia(Color color)
        {
            int desplazV = MargenVertical;
            // Near the right edge of the tooth. The two 2-pixel lines below form a 6 × 6 cross.
            int desplazH = MargenLateralImagen + Pieza.Ancho - MargenLateral;
     
            Graphics lienzo = Graphics.FromImage(ImagenEditable);

            if (Pieza.Orientacion == PiezaOrientacion.Invertida)
            {
                desplazV += Pieza.SeccionArriba.Alto + Pieza.SeccionMedio.Alto + Globales.DesplazamientoVertical;
            }
            else
            {
                desplazV += Pieza.SeccionAbajo.Alto;
            }

            int tam = 6;
            Pen p = new Pen(color, 2);
            lienzo.DrawLine(p, desplazH, desplazV, desplazH + tam, desplazV + tam); // Diagonal de \ 
            lienzo.DrawLine(p, desplazH + tam, desplazV, desplazH, desplazV + tam); // Diagonal de /

            lienzo.Dispose();
        }

        // Rota la pieza
        public void rotar()
        {
            // Small angles skip rotation and take a straight copy, so either branch leaves a new
            // displayed bitmap after this call.
            if (Math.Abs(angulo) > 5)
            {
                if (this.Pieza.LadoArriba)
                    rotarLadoArriba();
                else
                    rotarLadoAbajo();
            }
            else
            {
                // A fresh bitmap the size of the editable layer is assigned through Imagen, so it
                // replaces imagenPrevisualizada during preview and imagenRotada otherwise. Later
                // painting on the editable layer stays invisible until the next call.
                this.Imagen = new Bitmap(ImagenEditable.Width, ImagenEditable.Height, PixelFormat.Format32bppArgb);
                Graphics lienzo = Graphics.FromImage(this.Imagen);
                lienzo.DrawImage(ImagenEditable, 0, 0);
                lienzo.Dispose();
            }
        }

        /// <summary>
        /// Rotates only the top strip of the editable layer (the upper view, half a gap and the top
        /// margin) and copies everything below it unchanged. The strip is cut MargenLateral wider
        /// on each side than the tooth, giving the rotated corners room.
        /// </summary>
        public void rotarLadoArriba()
        {
            // Rotación de la imagen
            this.Imagen = new Bitmap(ImagenEditable.Width, ImagenEditable.Height, PixelFormat.Format32bppArgb);
            Graphics lienzo = Graphics.FromImage(this.Imagen);

            // Borrar contenido
            lienzo.Clear(Color.Transparent);

            int subImgYAncho = (this.Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical / 2) + MargenVertical;
            int subImgXAncho = this.Ancho + 2 * MargenLateral;

            // Creamos una imagen temporal
            Bitmap tempBitmap = new Bitmap(subImgXAncho, subImgYAncho, PixelFormat.Format32bppArgb);
            Graphics gtempBitmap = Graphics.FromImage(tempBitmap);

            Rectangle recorte = new Rectangle(MargenLateralImagen - MargenLateral, 0, subImgXAncho, subImgYAncho);
            Rectangle rec2 = new Rectangle(0, 0, subImgXAncho, subImgYAncho);

            gtempBitmap.DrawImage(ImagenEditable, rec2, recorte, GraphicsUnit.Pixel);
            gtempBitmap.Dispose();
            int antAncho = tempBitmap.Width;
            int antAlto = tempBitmap.Height;

            // Pintor.RotateImage turns the strip by angulo, and the change in size sets the paste
            // offsets. Example: a 70 × 150 strip that comes back 82 × 160 gives despH = 2·(−12)/3
            // = −8 and despV = (150 − 160)/2 = −5.
            tempBitmap = Pintor.RotateImage(new Bitmap(tempBitmap), angulo);
            int despH = 2 * (Math.Abs(antAncho - tempBitmap.Width) * -1) / 3;
            int despV = (antAlto - tempBitmap.Height) / 2;

            // AnchoImagen and UbicacionImagen record the rotated footprint for the preview frame;
            // in the example AnchoImagen becomes 70 + 4 = 74. A negative angle puts the left edge
            // at MargenLateralImagen − |despH/2| (−4 here) instead of MargenLateralImagen + (70 −
            // 82)/2 (−6).
            AnchoImagen = antAncho + Math.Abs(despH / 2);
            UbicacionImagen = new Point(MargenLateralImagen + (antAncho - tempBitmap.Width) / 2, MargenVertical + despV);

            if (angulo < 0)
            {
                UbicacionImagen = new Point(MargenLateralImagen - Math.Abs(despH / 2), MargenVertical + despV);
                AnchoImagen = antAncho + Math.Abs(despH / 2);
            }

            recorte = new Rectangle(0, 0, tempBitmap.Width, tempBitmap.Height);
            rec2 = new Rectangle(MargenLateralImagen + despH, despV, tempBitmap.Width, tempBitmap.Height);
            lienzo.DrawImage(tempBitmap, rec2, recorte, GraphicsUnit.Pixel);

            // The part of the editable layer below the strip is copied back in the same place, so
            // the lower view stays as it was.
            recorte = new Rectangle(MargenLateralImagen - MargenLateral, subImgYAncho, subImgXAncho, 2 * MargenVertical + this.Alto - subImgYAncho);
            rec2 = new Rectangle(MargenLateralImagen - MargenLateral, subImgYAncho, subImgXAncho, 2 * MargenVertical + this.Alto - subImgYAncho);
            lienzo.DrawImage(ImagenEditable, rec2, recorte, GraphicsUnit.Pixel);
            lienzo.Dispose();
        }

        /// <summary>
        /// Mirror of rotarLadoArriba for a lower-side tooth. The strip is cut starting at recort,
        /// below the lower and middle sections plus one and a half gaps and the margin, and the
        /// region above it is copied unchanged.
        /// </summary>
        public void rotarLadoAbajo()
        {
            // Rotación de la imagen
            this.Imagen = new Bitmap(ImagenEditable.Width, ImagenEditable.Height, PixelFormat.Format32bppArgb);
            Graphics lienzo = Graphics.FromImage(this.Imagen);

            // Borrar contenido
            lienzo.Clear(Color.Transparent);

            int subImgYAncho = (this.Pieza.SeccionArriba.Alto + Globales.DesplazamientoVertical / 2) + MargenVertical;

            int subImgXAncho = this.Ancho + 2 * MargenLateral;

            Bitmap tempBitmap = new Bitmap(subImgXAncho, subImgYAncho, PixelFormat.Format32bppArgb);
            Graphics gtempBitmap = Graphics.FromImage(tempBitmap);
            int recort = this.Pieza.SeccionAbajo.Alto + this.Pieza.SeccionMedio.Alto + 3 * Globales.DesplazamientoVertical / 2 + MargenVertical;
            Rectangle recorte = new Rectangle(MargenLateralImagen - MargenLateral, recort, subImgXAncho, subImgYAncho);
            Rectangle rec2 = new Rectangle(0, 0, subImgXAncho, subImgYAncho);

            gtempBitmap.DrawImage(ImagenEditable, rec2, recorte, GraphicsUnit.Pixel);
            gtempBitmap.Dispose();
            int antAncho = tempBitmap.Width;
            int antAlto = tempBitmap.Height;

            tempBitmap = Pintor.RotateImage(new Bitmap(tempBitmap), angulo);
            int despH = 2 * (Math.Abs(antAncho - tempBitmap.Width) * -1) / 3;
            int despV = (antAlto - tempBitmap.Height) / 2;

            AnchoImagen = antAncho + Math.Abs(despH / 2);
            UbicacionImagen =  new Point(MargenLateralImagen + (antAncho - tempBitmap.Width) / 2, MargenVertical + despV);
            // Here a positive angle, not a negative one, moves the frame's left edge to
            // MargenLateralImagen − |despH/2|.
            if (angulo > 0)
            {
                UbicacionImagen = new Point(MargenLateralImagen - Math.Abs(despH / 2), MargenVertical + despV);
                AnchoImagen = antAncho + Math.Abs(despH / 2);
            }
            // The upper region is copied first and the rotated strip pasted afterwards at recort +
            // despV, so where the two overlap, the rotated strip wins.
            recorte = new Rectangle(MargenLateralImagen, 0, subImgXAncho, this.Alto - subImgYAncho + 2 * MargenVertical);
            rec2 = new Rectangle(MargenLateralImagen, 0, subImgXAncho, this.Alto - subImgYAncho + 2 * MargenVertical);
            lienzo.DrawImage(ImagenEditable, rec2, recorte, GraphicsUnit.Pixel);
            recorte = new Rectangle(0, 0, tempBitmap.Width, tempBitmap.Height);
            rec2 = new Rectangle(MargenLateralImagen + despH, recort + despV, tempBitmap.Width, tempBitmap.Height);
            lienzo.DrawImage(tempBitmap, rec2, recorte, GraphicsUnit.Pixel);

            lienzo.Dispose();
        }

        /// <summary>
        /// Output goes to the preview layer only while PrevisualizacionActivada is on; otherwise
        /// rotar writes into imagenRotada.
        /// </summary>
        public void previsualizar(AccionPeriodontograma accion, bool estaEnMovimiento)
        {
            // A change in the moving flag clears both caches before anything else, since they were
            // built under the other state.
            if (enMovimiento != estaEnMovimiento)
            {
                imagenCache1 = null;
                imagenCache2 = null;
                enMovimiento = estaEnMovimiento;
            }

            // Advances the pattern on every call, giving 1, 2, 0, 1, … from the initial 3.
            // Patterns 0 and 1 can be served from cache when the action is unchanged; pattern 2 is
            // always rebuilt.
            currentPattern = (currentPattern + 1) % 3;
            if (accion == accionActual)
            {
                if (currentPattern == 0 && imagenCache1 != null)
                {
                    imagenPrevisualizada = imagenCache1;
                    return;
                }
                if (currentPattern == 1 && imagenCache2 != null)
                {
                    imagenPrevisualizada = imagenCache2;
                    return;
                }
            }
            else
            {
                // A new action makes the cached frames stale, so they are dropped and the preview
                // is rebuilt.
                accionActual = accion;
                imagenCache1 = null;
                imagenCache2 = null;
            }

            // Rebuilds the displayed preview from the editable layer. While moving, the result
            // gets no frame and nothing is cached.
            rotar();
            if (!enMovimiento) pintarRecuadro();
        }

        /// <summary>
        /// Copies the displayed image and draws a dashed frame around the rotated footprint in the
        /// pattern chosen by currentPattern. The copy is stored in the matching cache slot (0 and 1
        /// only) and becomes the preview image.
        /// </summary>
        private void pintarRecuadro()
        {
            try
            {
                Bitmap lienzoBitmap = new Bitmap(this.Imagen.Width, this.Imagen.Height, PixelFormat.Format32bppArgb);
                Graphics lienzo = Graphics.FromImage(lienzoBitmap);

                lienzo.DrawImage(this.Imagen, 0, 0);
                int[] pattern1 = { 9, 6, 3 };
                int[] pattern2 = { 6, 9, 3 };
                int[] pattern3 = { 3, 6, 9 };
                // currentPattern 0 draws {3,6,9}, 1 draws {6,9,3} and 2 draws {9,6,3}.
                int[] pattern = pattern3;

                if (currentPattern == 1)
                    pattern = pattern2;
                else if (currentPattern == 2)
                    pattern = pattern1;   

                // The frame starts MargenLateral left of UbicacionImagen.X and spans AnchoImagen
                // plus both margins. Vertically it runs from y 2 over the tooth height plus two
                // margins, less 4 pixels.
                drawDashRect(lienzo, pattern, UbicacionImagen.X - MargenLateral, 2, AnchoImagen + 2 * MargenLateral, Pieza.Alto + 2 * MargenVertical - 4);
                lienzo.Dispose();
                if (currentPattern == 0)
                    imagenCache1 = lienzoBitmap;
                else if (currentPattern == 1)
                    imagenCache2 = lienzoBitmap;

                // If anything above throws, the empty handler leaves the previous preview image
                // and both caches as they were.
                this.imagenPrevisualizada = lienzoBitmap;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks the rectangle perimeter clockwise (top edge left to right, right side down, bottom
        /// right to left, left side up), alternating dashes and gaps whose lengths cycle through
        /// the three pattern entries. pos and drawn carry over from side to side, so the sequence
        /// continues around the corners instead of restarting.
        /// </summary>
        private void drawDashRect(Graphics lienzo, int[] pattern, int x, int y, int ancho, int alto)
        {
            int pos = 0;
            Pen p = new Pen(Color.Black, 1);

            //Draw Horizontal
            int horP = x;
            int verP = y;
            bool drawn = true;
            while (horP < x + ancho)
            {
                if (drawn)
                {
                    // A dash that would pass the corner is clipped at it. Example: pattern {3,6,9}
                    // with x 0 and width 10 draws 0–3, skips 3–9, then clips the 9-pixel dash to
                    // 9–10. The right side then begins with a 3-pixel gap.
                    if (horP + pattern[pos] > x + ancho)
                        lienzo.DrawLine(p, horP, verP, x + ancho, verP);
                    else
                        lienzo.DrawLine(p, horP, verP, horP + pattern[pos], verP);
                }
                horP += pattern[pos];
                pos = (pos + 1) % 3;
                drawn = !drawn;
            }

            //Draw Vertical
            horP = x + ancho;
            verP = y;
            while (verP < y + alto)
            {
                if (drawn)
                {
                    if (verP + pattern[pos] > y + alto)
                        lienzo.DrawLine(p, horP, verP, horP, y + alto);
                    else
                        lienzo.DrawLine(p, horP, verP, horP, verP + pattern[pos]);
                }
                verP += pattern[pos];
                pos = (pos + 1) % 3;
                drawn = !drawn;
            }

            //Draw Horizontal
            horP = x + ancho;
            verP = y + alto;
            // On the return sides the walk runs backwards, so the clip test compares against the
            // starting edge x or y instead.
            while (horP > x)
            {
                if (drawn)
                {
                    if (horP - pattern[pos] > x)
                        lienzo.DrawLine(p, horP - pattern[pos], verP, horP, verP);
                    else
                        lienzo.DrawLine(p, x, verP, horP, verP);
                }
                horP -= pattern[pos];
                pos = (pos + 1) % 3;
                drawn = !drawn;
            }

            //Draw Vertical
            horP = x;
            verP = y + alto;
            while (verP > y)
            {
                if (drawn)
                {
                    if (verP - pattern[pos] > y)
                        lienzo.DrawLine(p, horP, verP - pattern[pos], horP, verP);
                    else
                        lienzo.DrawLine(p, horP, y, horP, verP);
                }
                verP -= pattern[pos];
                pos = (pos + 1) % 3;
                drawn = !drawn;
            }
            p.Dispose();
        }
    }
}
