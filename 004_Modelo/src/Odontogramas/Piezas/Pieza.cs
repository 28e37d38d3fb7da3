/*
 * Models one dental piece as three stacked image sections (top, middle and bottom) plus an
 * optional flipped image, all built from the PiezaConfig looked up for its number. The constructor
 * turns numbers above 50 into an adult number for that lookup and copies root and section
 * coordinates from the config. It then lays out the sections vertically according to the
 * orientation. Ancho, Alto and the two hit-test methods read the sections placed there. The hit
 * tests ask each section whether a point is an interior pixel and translate that section's
 * sub-area into PiezaArea and PiezaRaiz values.
 */
using System;
using System.Drawing;
using System.Linq;
using Modelo.Odontogramas.Auxiliar;

namespace Modelo.Odontogramas.Piezas {
    // Clase que representa una pieza dental
    public class Pieza {
        /// <summary>
        /// True only for numbers 21–28, 31–38, 61–68 and 71–78. It reads Numero, so for a non-adult
        /// piece with a child number it tests the child number.
        /// </summary>
        public bool LadoDerecho {
            get {
                bool superiorIzquierdo = Numero >= 21 && Numero <= 28,
                    superiorIzquierdoInfantil = Numero >= 61 && Numero <= 68,
                    inferiorIzquierdo = Numero >= 31 && Numero <= 38,
                    inferiorIzquierdoInfantil = Numero >= 71 && Numero <= 78,
                    derecho = superiorIzquierdo || superiorIzquierdoInfantil || inferiorIzquierdo || inferiorIzquierdoInfantil;
                return derecho;
            }
        }
        public bool LadoArriba {
            get {
                // && binds tighter than ||, so this is true for 11–18, 21–28, 51–58 and 61–68; for
                // example, 36 gives false.
                bool arriba = Numero >= 11 && Numero <= 18 || Numero >= 51 && Numero <= 58 || Numero >= 21 && Numero <= 28 || Numero >= 61 && Numero <= 68;
                return arriba;
            }
        }
        /// <summary>
        /// The child number is used only when the piece is not adult and the config gave a positive
        /// child number; with Adulto false and NumeroInfantil 0 this returns NumeroAdulto.
        /// </summary>
        public int Numero { get { return !Adulto && NumeroInfantil > 0 ? NumeroInfantil : NumeroAdulto; } }
        public int NumeroInfantil { get; private set; }
        public int NumeroAdulto { get; private set; }


        public string Texto { get; set; }
        public bool Adulto { get; set; }
        public bool Deshabilitada { get; set; }
        public PiezaSeccion SeccionArriba { get; private set; }
        public PiezaSeccion SeccionMedio { get; private set; }
        public PiezaSeccion SeccionAbajo { get; private set; }
        /// <summary>
        /// SeccionVolteada is only created when the config has a flipped image, and otherwise stays
        /// null.
        /// </summary>
        public PiezaSeccion SeccionVolteada { get; private set; }
        public Image ImagenArriba { get { return SeccionArriba.Imagen; } set { } }
        public Image ImagenMedio { get { return SeccionMedio.Imagen; } }
        public Image ImagenAbajo { get { return SeccionAbajo.Imagen; } }
        public Image ImagenVolteada { get { return SeccionVolteada.Imagen; } }

        public int Ancho {
            get {
                // A missing section makes the width 0 rather than a partial value; SeccionMedio is
                // null when the config has neither a middle nor a top image.
                if (SeccionAbajo == null || SeccionMedio == null || SeccionArriba == null)
                    return 0;
                // All sections are placed at X = 0, so the piece is as wide as its widest section.
                int ancho = Math.Max(SeccionArriba.Ancho, Math.Max(SeccionMedio.Ancho, SeccionAbajo.Ancho));
                return ancho;
            }
        }
        public int Alto {
            get {
                if (SeccionAbajo == null || SeccionArriba == null || SeccionMedio == null)
                    return 0;
                // Counts three stacked sections with one Globales.DesplazamientoVertical gap
                // between each pair, matching colocarSecciones; heights 40, 20 and 30 with a gap
                // of 5 give 100.
                int alto = SeccionAbajo.Alto + SeccionMedio.Alto + SeccionArriba.Alto + 2 * Globales.DesplazamientoVertical;
                return alto;
            }
        }
        public int DesplazamientoHorizontal { get; set; }
        public int DesplazamientoVertical { get; set; }
        public int CoordRaiz1 { get; set; }
        public int CoordRaiz2 { get; set; }
        public int CoordRaiz3 { get; set; }
        public int CoordRaiz4 { get; set; }
        public int NumRaices { get; set; }
        public int CoordSeccionArriba { get; set; }
        public int CoordSeccionAbajo { get; set; }
        public bool NoEstaEnMenores { get; set; }
        public PiezaOrientacion Orientacion { get; set; }
        public PiezaConfig Config { get; set; }

        public Pieza(int numero, bool adulto) {
            // Numbers above 50 are converted before the config lookup; for example, 52 becomes 12
            // and 54 becomes 16.
            if (numero > 50)
                numero = obetenrNumeroAdulto(numero);
            Adulto = adulto;
            // The config depends on both the number and the adult flag and supplies every image
            // and coordinate copied below.
            PiezaConfig config = PiezaConfig.obtenerPiezaConfig(numero, adulto);
            Config = config;
            SeccionArriba = new PiezaSeccion(config.ImagenArriba);
            if (config.ImagenVolteada != null) {
                SeccionVolteada = new PiezaSeccion(config.ImagenVolteada);
            }
            if (config.ImagenMedio != null)
                SeccionMedio = new PiezaSeccion(config.ImagenMedio);
            else
            if (config.ImagenArriba != null) {
                // With no middle image, a blank middle section as wide as the top image and
                // Globales.AltoImagenVacia tall keeps the stacking gaps consistent.
                SeccionMedio = new PiezaSeccion(config.ImagenArriba.Width, Globales.AltoImagenVacia);
            }

            SeccionAbajo = new PiezaSeccion(config.ImagenAbajo);
            Orientacion = config.Orientacion;
            CoordRaiz1 = config.CoordRaiz1;
            CoordRaiz2 = config.CoordRaiz2;
            CoordRaiz3 = config.CoordRaiz3;
            CoordRaiz4 = config.CoordRaiz4;
            NumRaices = config.NumRaices;
            CoordSeccionArriba = config.CoordSeccionArriba;
            CoordSeccionAbajo = config.CoordSeccionAbajo;
            NoEstaEnMenores = config.NoEstaEnMenores;

            DesplazamientoHorizontal = Globales.DesplazamientoHorizontal;
            DesplazamientoVertical = Globales.DesplazamientoVertical;
            // The stored numbers come from the config, not from the constructor argument, so
            // Numero shows what PiezaConfig returned.
            NumeroAdulto = config.NumeroAdulto;
            NumeroInfantil = config.NumeroInfantil;
            // Positioning runs last because it needs the sections and Orientacion to be set
            // already.
            colocarSecciones();
        }

        private void colocarSecciones() {
            // Invertida stacks top, middle and bottom downward from Y = 0, and any other
            // orientation reverses the order. A section is placed only when every section before
            // it in the stack exists.
            if (Orientacion == PiezaOrientacion.Invertida) {
                if (SeccionArriba != null) {
                    SeccionArriba.X = 0;
                    SeccionArriba.Y = 0;
                    if (SeccionMedio != null) {
                        SeccionMedio.X = 0;
                        SeccionMedio.Y = SeccionArriba.Alto + Globales.DesplazamientoVertical;
                        if (SeccionAbajo != null) {
                            SeccionAbajo.X = 0;
                            SeccionAbajo.Y = SeccionArriba.Alto + SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical;
                        }
                    }
                }
            } else {
                if (SeccionAbajo != null) {
                    SeccionAbajo.X = 0;
                    SeccionAbajo.Y = 0;
                    if (SeccionMedio != null) {
                        SeccionMedio.X = 0;
                        SeccionMedio.Y = SeccionAbajo.Alto + Globales.DesplazamientoVertical;
                        if (SeccionArriba != null) {
                            SeccionArriba.X = 0;
                            // With a bottom height of 40, a middle height of 20 and a gap of 5,
                            // the middle sits at Y 45 and the top at Y 40 + 20 + 10 = 70.
                            SeccionArriba.Y = SeccionAbajo.Alto + SeccionMedio.Alto + 2 * Globales.DesplazamientoVertical;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Checks the top, then the middle, then the bottom section; the first whose pixel at (x,
        /// y) is interior decides the result, and null is returned when none is.
        /// </summary>
        public SeccionOdont obtenerSeccion(int x, int y) {
            SeccionOdont info = new SeccionOdont();
            if (SeccionArriba.obtenerTipoPixel(x, y) == TipoPixel.Interior) {
                int area = this.SeccionArriba.obtenerAreaEntreTres(x, y);
                // Sub-areas 1, 2 and 3 map to left, centre and right, and any other value leaves
                // Area unset.
                switch (area) {
                    case 1:
                        info.Area = PiezaArea.ArribaIzq;
                        break;
                    case 2:
                        info.Area = PiezaArea.ArribaCen;
                        break;
                    case 3:
                        info.Area = PiezaArea.ArribaDer;
                        break;
                }
                // Only the top section sets a root: Vestibular by default, then refined by the
                // root count.
                info.Raiz = PiezaRaiz.Vestibular;
                if (this.NumRaices == 2) {
                    area = this.SeccionArriba.obtenerAreaEntreDos(x, y);
                    if (area == 1)
                        info.Raiz = PiezaRaiz.Distal;
                    else
                        info.Raiz = PiezaRaiz.Palatina;
                } else if (this.NumRaices == 3) {
                    // With three roots, sub-area 1 gives Distal, 2 gives Palatina and anything
                    // else gives Mesial.
                    area = this.SeccionArriba.obtenerAreaEntreTres(x, y);
                    if (area == 1)
                        info.Raiz = PiezaRaiz.Distal;
                    else if (area == 2)
                        info.Raiz = PiezaRaiz.Palatina;
                    else
                        info.Raiz = PiezaRaiz.Mesial;
                }
            } else if (this.SeccionMedio.obtenerTipoPixel(x, y) == TipoPixel.Interior) {
                int area = this.SeccionMedio.obtenerAreaEntreTres(x, y);
                switch (area) {
                    case 1:
                        info.Area = PiezaArea.CentroIzq;
                        break;
                    case 2:
                        info.Area = PiezaArea.CentroCen;
                        break;
                    case 3:
                        info.Area = PiezaArea.CentroDer;
                        break;
                }
            } else if (this.SeccionAbajo.obtenerTipoPixel(x, y) == TipoPixel.Interior) {
                int area = this.SeccionAbajo.obtenerAreaEntreTres(x, y);
                switch (area) {
                    case 1:
                        info.Area = PiezaArea.AbajoIzq;
                        break;
                    case 2:
                        info.Area = PiezaArea.AbajoCen;
                        break;
                    case 3:
                        info.Area = PiezaArea.AbajoDer;
                        break;
                }
            } else
                return null;
            return info;
        }
        /// <summary>
        /// Works like obtenerSeccion but skips the middle section and splits areas with
        /// obtenerAreaEntreDos. Cuadrante, Pieza and Pieza2 are left for the caller to fill.
        /// </summary>
        public SeccionPeriodont obtenerSeccionPeriodont(int x, int y) {
            SeccionPeriodont info = new SeccionPeriodont();
            if (SeccionArriba.obtenerTipoPixel(x, y) == TipoPixel.Interior) {
                int area = SeccionArriba.obtenerAreaEntreDos(x, y);
                switch (area) {
                    case 1:
                        info.Area = PiezaArea.ArribaIzq;
                        break;
                    case 2:
                        info.Area = PiezaArea.ArribaCen;
                        break;
                    case 3:
                        info.Area = PiezaArea.ArribaDer;
                        break;
                }
                info.Raiz = PiezaRaiz.Vestibular;
                // Only the two-root case refines the root here; any other count keeps Vestibular.
                if (NumRaices == 2) {
                    area = SeccionArriba.obtenerAreaEntreDos(x, y);
                    if (area == 1)
                        info.Raiz = PiezaRaiz.Distal;
                    else
                        info.Raiz = PiezaRaiz.Palatina;
                }
            } else if (SeccionAbajo.obtenerTipoPixel(x, y) == TipoPixel.Interior) {
                int area = SeccionAbajo.obtenerAreaEntreDos(x, y);
                switch (area) {
                    case 1:
                        info.Area = PiezaArea.AbajoIzq;
                        break;
                    case 2:
                        info.Area = PiezaArea.AbajoCen;
                        break;
                    case 3:
                        info.Area = PiezaArea.AbajoDer;
                        break;
                }
            } else
                return null;
            return info;
        }
        private int obetenrNumeroAdulto(int numero) {
            // Reads the second digit of the number: 1, 2 or 3 subtracts 40 and any other digit
            // subtracts 38, so 53 gives 13 and 55 gives 17.
            if (numero.ToString()[1] == '1' || numero.ToString()[1] == '2' || numero.ToString()[1] == '3')
                return numero - 40;
            else if (numero.ToString()[1] == '4')
                return numero - 38;
            else
                return numero - 38;
        }
    }
}
