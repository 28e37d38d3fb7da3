/*
 * Draws one tooth of a plaque chart as a square split into four triangles by its diagonals, and
 * maps a clicked point back to one of those triangles. Each piece has two images built from the
 * same periodontplacas record: the normal one fills the placas flags in red, and the mirror one
 * fills the gengivitis flags in blue. obtenerSeccion hit-tests against the normal position first
 * and then against UbicacionEspejo. Its quadrant numbers match the triangles that dibujarSeccion
 * fills. cargarImagenInicial has to run after Ancho, Alto and the record are set, because Imagen
 * and ImagenEspejo only return the bitmaps cached there.
 */
using System;
using System.Drawing;
using Modelo.Entidades;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Odontogramas.Piezas;
using Modelo.Properties;

namespace Modelo.Odontogramas
{
    #region Seccion de placa

    /// <summary>
    /// Result of a hit test: the piece that was hit, which of its four triangles was hit, and
    /// whether the hit landed on the mirror copy.
    /// </summary>
    public class SeccionPlaca
    {
        public PiezaGraficaPlaca Pieza { get; set; }

        /// <summary>
        /// Quadrant 1 is the top triangle, 2 the right, 3 the bottom and 4 the left, the same
        /// numbering dibujarSeccion uses for filling.
        /// </summary>
        public Int32 Cuadrante { get; set; }

        /// <summary>
        /// Set by the two-argument obtenerSeccion when the point only falls inside the mirror copy
        /// drawn at UbicacionEspejo.
        /// </summary>
        public bool ParteDerecha { get; set; }
    }

    #endregion

    #region PiezaGraficaPlaca (muestra en el gráfico las secciones de placa)

    public class PiezaGraficaPlaca : PiezaGraficaGeneral
    {
        /// <summary>
        /// When true, obtenerImagenBase leaves the bitmap empty, the same as when the piece is
        /// disabled.
        /// </summary>
        public bool Extraccion { get; set; }

        /// <summary>
        /// When true, the piece is drawn as an outline with a black dot instead of with its four
        /// sections.
        /// </summary>
        public bool Implante { get; set; }

        private Int32 margenLateralImagen;

        public Entidades.periodontplacas Placa
        {
            get
            {
                return placa;
            }
            set
            {
                placa = value;
            }
        }

        private Entidades.periodontplacas placa = null;

        /// <summary>
        /// Built by cargarImagenInicial and returned by Imagen; imagenOriginalEspejo plays the same
        /// role for ImagenEspejo.
        /// </summary>
        private Bitmap imagenOriginal = null;

        private Bitmap imagenOriginalEspejo = null;

        public PiezaGraficaPlaca(Modelo.Odontogramas.Piezas.Pieza pieza, Int32 ancho, Int32 alto, Entidades.periodontplacas placa)
        {
            Pieza = pieza;
            Ubicacion = new Point(0, 0);
            Ancho = ancho;
            Alto = alto;
            this.placa = placa;
        }

        public override Int32 MargenLateralImagen
        {
            get
            {
                return Globales.Dimensionar(margenLateralImagen);
            }
        }

        public override int MargenVertical
        {
            get
            {
                return 20;
            }
        }

        public override bool PrevisualizacionActivada { get; set; }

        #region Métodos auxiliares

        /// <summary>
        /// Obtiene la sección en la que se en cuentre el punto (x, y).
        /// </summary>
        /// <param name="x">Coordenada del punto 'x'</param>
        /// <param name="y">Coordenada del punto 'y'</param>
        /// <returns>En qué sección se ha encontrado el punto (x, y)?</returns>
        public SeccionPlaca obtenerSeccion(Int32 x, Int32 y)
        {
            // The normal position is tested first, so if both images overlapped, the hit would be
            // reported on the normal side.
            SeccionPlaca seccion = obtenerSeccion(x, y, false);

            if (seccion == null)
            {
                seccion = obtenerSeccion(x, y, true);
                if (seccion != null)
                    seccion.ParteDerecha = true;
            }

            return seccion;
        }

        /// <summary>
        /// Obtiene la sección en la que se en cuentre el punto (x, y).
        /// </summary>
        /// <param name="x">Coordenada del punto 'x'</param>
        /// <param name="y">Coordenada del punto 'y'</param>
        /// <returns>En qué sección se ha encontrado el punto (x, y)?</returns>
        public SeccionPlaca obtenerSeccion(Int32 x, Int32 y, bool espejo)
        {
            // Converts the point to coordinates local to the chosen copy, so the same triangle
            // test works for both copies.
            Int32 xCoordenada = x - ((espejo) ? UbicacionEspejo.X : Ubicacion.X);
            Int32 yCoordenada = y - ((espejo) ? UbicacionEspejo.Y : Ubicacion.Y);

            // The bounds are inclusive, so a point exactly on the right or bottom edge still
            // counts as inside.
            if (xCoordenada < 0 || xCoordenada > Ancho || yCoordenada < 0 || yCoordenada > Alto)
                return null;

            SeccionPlaca seccion = new SeccionPlaca();

            // gradienteDescendente is the slope from the top-left corner and gradienteAscendente
            // the slope from the bottom-left corner, and comparing each with 1 tells which side of
            // each diagonal the point is on. Example with Ancho = Alto = 40: (20,5) gives 0.25 and
            // 1.75, so quadrant 1; (35,10) gives 0.29 and 0.86, so 2; (20,35) gives 1.75 and 0.25,
            // so 3; (5,20) gives 4 and 4, so 4.
            float gradienteDescendente = (float)yCoordenada / (float)xCoordenada;
            float gradienteAscendente = (float)(Alto - yCoordenada) / (float)xCoordenada;

            seccion.Pieza = this;

            if (gradienteDescendente > 1f)
            {
                // Superior o inferior
                if (gradienteAscendente > 1f)
                    seccion.Cuadrante = 4;
                else
                    seccion.Cuadrante = 3;

            }
            else
            {
                // Derecha o izquierda
                if (gradienteAscendente > 1f)
                    seccion.Cuadrante = 1;
                else
                    seccion.Cuadrante = 2;
            }
            return seccion;
        }

        #endregion

        #region Representación gráfica

        public override void cargarImagenInicial()
        {
            // Both bitmaps are rendered once here; any later change to the flags or to the record
            // needs another call to show up.
            imagenOriginal = obtenerImagenBase(false);
            imagenOriginalEspejo = obtenerImagenBase(true);

            PrevisualizacionActivada = false;
        }

        /// <summary>
        /// Assignments are discarded, so the image changes only through cargarImagenInicial.
        /// </summary>
        public override Bitmap Imagen
        {
            get
            {
                return imagenOriginal;
            }
            set
            {
            }
        }

        public override int Ancho { get; set; }
        public override int Alto { get; set; }

        /// <summary>
        /// Top-left corner where the mirror (gingivitis) image is placed, used by the hit test when
        /// espejo is true.
        /// </summary>
        public Point UbicacionEspejo { get; set; }

        public Bitmap ImagenEspejo
        {
            get
            {
                return imagenOriginalEspejo;
            }
            set
            {
            }
        }

        /// <summary>
        /// Obtiene la imagen de la pieza con sus secciones marcadas.
        /// </summary>
        /// <param name="espejo">Si se dibujan las secciones de gingivitis en lugar de las de placa</param>
        public Bitmap obtenerImagenBase(bool espejo)
        {
            // The 32-bit ARGB bitmap starts fully transparent, so a disabled or extracted piece
            // returns an empty, see-through image.
            Bitmap imagenFinal = new Bitmap(Ancho + 2, Alto + 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics lienzo = Graphics.FromImage(imagenFinal);

            Brush pincel = new SolidBrush(System.Drawing.Color.Black);
            Pen lapiz;

            lapiz = new Pen(System.Drawing.Color.Black, 1.5f);

            Int32 margen = 0;

            if (!Deshabilitada && !Extraccion)
            {
                if (Implante)
                {
                    lienzo.DrawRectangle(lapiz, margen, margen, Ancho - margen, Alto - margen);
                    lienzo.FillEllipse(pincel, 6, 6, 15, 15);
                }
                else
                {
                    // The coloured triangles are filled before the outline and diagonals are
                    // drawn, so the black lines stay visible over the fills.
                    dibujarSecciones(lienzo, espejo);
                    lienzo.DrawRectangle(lapiz, margen, margen, Ancho - margen, Alto - margen);
                    lienzo.DrawLine(lapiz, margen, margen, Ancho - margen, Alto - margen);
                    lienzo.DrawLine(lapiz, margen, Alto - margen, Ancho - margen, margen);
                }
            }

            lienzo.Dispose();

            return imagenFinal;
        }

    
        /// <summary>
        /// Maps the four flags of the selected set to triangles 1 to 4, with placas for the normal
        /// image and gengivitis for the mirror one.
        /// </summary>
        private void dibujarSecciones(Graphics lienzo, bool espejo)
        {
            if (!espejo)
            {
                dibujarSeccion(1, false, placa.placas1, lienzo);
                dibujarSeccion(2, false, placa.placas2, lienzo);
                dibujarSeccion(3, false, placa.placas3, lienzo);
                dibujarSeccion(4, false, placa.placas4, lienzo);
            }

            else
            {
                dibujarSeccion(1, true, placa.gengivitis1, lienzo);
                dibujarSeccion(2, true, placa.gengivitis2, lienzo);
                dibujarSeccion(3, true, placa.gengivitis3, lienzo);
                dibujarSeccion(4, true, placa.gengivitis4, lienzo);
            }
        }

        private void dibujarSeccion(Int32 seccion, bool espejo, bool seleccionada, Graphics lienzo)
        {
            if (!seleccionada)
                return;

            // Red marks plaque and blue marks gingivitis, matching which image is being drawn.
            Brush pincel = new SolidBrush(espejo ? System.Drawing.Color.Blue : System.Drawing.Color.Red);
            Point[] puntos = new Point[3];

            // Each triangle runs from the centre to two corners. For example, with Ancho = Alto =
            // 40, section 2 is (20,20), (40,40), (40,0): the right-hand quarter.
            puntos[0] = new Point(Ancho / 2, Alto / 2);
            switch (seccion)
            {
                case 1:
                    puntos[1] = new Point(0, 0);
                    puntos[2] = new Point(Ancho, 0);
                    break;

                case 2:
                    puntos[1] = new Point(Ancho, Alto);
                    puntos[2] = new Point(Ancho, 0);
                    break;

                case 3:
                    puntos[1] = new Point(Ancho, Alto);
                    puntos[2] = new Point(0, Alto);
                    break;

                case 4:
                    puntos[1] = new Point(0, 0);
                    puntos[2] = new Point(0, Alto);
                    break;
            }
            lienzo.FillPolygon(pincel, puntos);
        }

        #endregion
    }

    #endregion
}
