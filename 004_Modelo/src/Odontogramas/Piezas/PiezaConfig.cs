/*
 * Builds the drawing settings for one tooth of an odontogram from its number. The static factory
 * creates the instance through a private constructor and loads four images, naming each resource
 * from the number plus a letter. It then picks an orientation from the number's range, sets a
 * default caries height, and fills the root positions, root count, child number and curettage
 * offsets from a hard-coded switch. Child numbers above 50 reuse the images of the number 40
 * below, and with adulto false, 14, 15, 24, 25, 34, 35, 44 and 45 borrow the images of 16, 26, 36
 * or 46. Two read-only properties sort the tooth into a side and an arch by the stored number.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Modelo.Odontogramas.Piezas
{
    public class PiezaConfig
    {
        /// <summary>
        /// The four images come from resource names ending in A, B, C and D, in the order Arriba,
        /// Medio, Abajo, Volteada, one GetBitmap call each in the factory.
        /// </summary>
        public Image ImagenArriba { get; set; }
        public Image ImagenMedio { get; set; }
        public Image ImagenAbajo { get; set; }
        public Image ImagenVolteada { get; set; }

        /// <summary>
        /// Set once in the factory from the number range alone; colocarDatos never changes it.
        /// </summary>
        public PiezaOrientacion Orientacion { get; set; }

        /// <summary>
        /// Root positions filled per tooth by colocarDatos. A tooth sets as many of these as its
        /// NumRaices, starting from CoordRaiz1, and the rest keep their default 0.
        /// </summary>
        public int CoordRaiz1{ get; set; }
        public int CoordRaiz2{ get; set; }
        public int CoordRaiz3 { get; set; }
        public int CoordRaiz4 { get; set; }
        public int CoordSeccionArriba { get; set; }
        public int CoordSeccionAbajo { get; set; }
        /// <summary>
        /// The factory sets 20 before colocarDatos runs, and no switch case writes it, so every
        /// config built here ends with 20.
        /// </summary>
        public int AltoCaries { get; set; }
        /// <summary>
        /// True only for 16–18, 26–28, 36–38 and 46–48, which are also exactly the cases that leave
        /// NumeroInfantil at 0.
        /// </summary>
        public bool NoEstaEnMenores { get; set; }
        /// <summary>
        /// 1, 2 or 3 for numbers that have a switch case; 0 for any other number, including child
        /// numbers passed straight to the factory.
        /// </summary>
        public int NumRaices { get; set; }

        /// <summary>
        /// The number plus 40 for 11–15, 21–25, 31–35 and 41–45 (for example 13 gives 53), and 0
        /// for every other tooth.
        /// </summary>
        public int NumeroInfantil { get; set; }
        /// <summary>
        /// Holds whatever number was passed to the factory, even a child number such as 55.
        /// LadoDerecho and LadoArriba classify by this value.
        /// </summary>
        public int NumeroAdulto { get; set; }

        //xl es por la izquierda
        public int CuretajeXL1 { get; set; }
        public int  CuretajeXL2 { get; set; }
        public int CuretajeXL3 { get; set; }

        //xr es por la derecha
        public int CuretajeXR1 { get; set; }
        public int CuretajeXR2 { get; set; }
        public int CuretajeXR3 { get; set; }

        /// <summary>
        /// Private, so instances come only from obtenerPiezaConfig, and each one passes through the
        /// image, orientation and colocarDatos steps.
        /// </summary>
        private PiezaConfig()
        {        }

        /// <summary>
        /// Adult default: forwards adulto = true, so the relaciones substitution in GetBitmap never
        /// applies and each image uses the tooth's own number after the minus-40 shift.
        /// </summary>
        public static PiezaConfig obtenerPiezaConfig(int numero)
        {
            return obtenerPiezaConfig(numero, true);
        }

        /// <summary>
        /// numero may be an adult number or a child number above 50. adulto only changes the image
        /// lookup; the orientation test and the colocarDatos switch use numero exactly as given.
        /// </summary>
        public static PiezaConfig obtenerPiezaConfig(int numero, bool adulto)
        {
            PiezaConfig re = new PiezaConfig();
            // Stored unchanged. The minus-40 step inside GetBitmap works on its own copy of the
            // int, so for 55 this field keeps 55, not 15.
            re.NumeroAdulto = numero;
            // Part numbers 1 to 4 select the suffix letters A to D. For tooth 26 the four images
            // are 26A, 26B, 26C and 26D.
            re.ImagenArriba = GetBitmap(numero, 1, adulto);
            re.ImagenMedio = GetBitmap(numero, 2, adulto);
            re.ImagenAbajo = GetBitmap(numero, 3, adulto);
            re.ImagenVolteada = GetBitmap(numero, 4, adulto);
            // Teeth 11 to 29 and 51 to 69 are drawn Normal, and every other number Invertida.
            // The bounds are exclusive, so 30 and 70 are also Invertida, and the whole 31–48
            // range is Invertida.
            re.Orientacion =  ((numero > 10 && numero < 30) || (numero > 50 && numero < 70)) ? PiezaOrientacion.Normal : PiezaOrientacion.Invertida;
            // Set before colocarDatos because the switch has no value for it; a per-tooth height
            // would need to be assigned inside a case after this line.
            re.AltoCaries = 20; // por defecto
            // colocarDatos writes only the roots, root count, NumeroInfantil, NoEstaEnMenores and
            // curettage offsets, so the images, orientation and caries height set above are kept.
            colocarDatos(numero, re);
            return re;
        }

        /// <summary>
        /// Two-argument form: forwards adulto = true, so the name is always the tooth's own number,
        /// shifted down by 40 if above 50, plus the part letter.
        /// </summary>
        private static Image GetBitmap(int numero, int parte)
        {
            return GetBitmap(numero, parte, true);
        }
        private static Image GetBitmap(int numero, int parte, bool adulto)
        {
            // Rebuilt on every call. The keys are checked after the minus-40 step, so child number
            // 54 becomes 14 and, with adulto false, maps to 16 as well.
            Dictionary<int,string> relaciones = new Dictionary<int,string>(){
                { 14, "16" },
                { 15, "16" },
                { 24, "26" },
                { 25, "26" },
                { 45, "46" },
                { 44, "46" },
                { 34, "36" },
                { 35, "36" }
            };

            // Shifts child numbers onto adult image names: 55 becomes 15, 85 becomes 45 and 71
            // becomes 31. Numbers of 50 or less pass through unchanged, and so does 50 itself.
            if (numero > 50) numero -= 40;
           
            // Part 1 gives A, 2 gives B and 3 gives C. Any other value, including 4, 0 or a
            // negative number, falls through to D.
            string texto = parte == 1 ? "A" : parte == 2 ? "B" : parte == 3 ? "C" : "D";
            // The plain name is the number followed by the letter, for example tooth 43 part 2
            // gives "43B".
            string nombre = numero + texto;
            // Only for non-adult lookups of a mapped number. Numero 25, parte 1, adulto false
            // gives "26A" instead of "25A". With adulto true, or for an unmapped number such as
            // 13, the name stays "13A".
            if (!adulto && relaciones.ContainsKey(numero))
                nombre = relaciones[numero] + texto;
            // The composed name is the only thing passed to Globales.obtenerRecurso to fetch the
            // image.
            return Modelo.Odontogramas.Auxiliar.Globales.obtenerRecurso(nombre);
        }

        /// <summary>
        /// Per-tooth geometry keyed by number. Only 11–18, 21–28, 31–38 and 41–48 have cases. Any
        /// other number, including child numbers 51–85 passed straight to the factory, matches
        /// nothing, so roots, root count, NumeroInfantil and curettage offsets stay 0, and
        /// NoEstaEnMenores stays false.
        /// </summary>
        private static void colocarDatos(int numero, PiezaConfig config)
        {
            // In every case the number of CoordRaiz fields set equals NumRaices: three-root teeth
            // set 1 to 3, two-root teeth set 1 and 2, and one-root teeth set only 1.
            switch (numero)
            {
                //superior derecho (arriba)
                case 18:
                    config.CoordRaiz1 = 5 ;
                    config.CoordRaiz2 = 30;
                    config.CoordRaiz3 = 50;
                    // 16–18 and 26–28 are the only three-root cases. Like the two-root 36–38 and
                    // 46–48, they are flagged NoEstaEnMenores and get no NumeroInfantil.
                    config.NumRaices = 3;
                    config.NoEstaEnMenores = true;

                    // Each of the six curettage offsets is a raw per-tooth value passed through
                    // Auxiliar.Globales.Dimensionar when the config is built, so the stored
                    // numbers are that method's results, not the literals.
                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(2);
                    break;

                case 17:
                    config.CoordRaiz1 = 8 ;
                    config.CoordRaiz2 = 32;
                    config.CoordRaiz3 = 55;
                    config.NumRaices = 3;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(8);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(8);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(3);
                    break;

                case 16:
                    config.CoordRaiz1 = 8 ;
                    config.CoordRaiz2 = 38;
                    config.CoordRaiz3 = 70;
                    config.NumRaices = 3;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(8);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(4);
                    break;

                case 15:
                    // Cases 11–15, 21–25, 31–35 and 41–45 set NumeroInfantil to the number plus 40
                    // (15 gives 55), the reverse of the minus-40 step in GetBitmap. These cases
                    // leave NoEstaEnMenores false.
                    config.NumeroInfantil = 55;
                    config.CoordRaiz1 = 15 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(1);
                    break;
                // 14 and 24 are the only two-root teeth among the ones that carry a
                // NumeroInfantil. Here the roots sit at 6 and 38; for 24 they sit at 20 and 50.
                case 14:
                    config.NumeroInfantil = 54;
                    config.CoordRaiz1 = 6 ;
                    config.CoordRaiz2 = 38;
                    config.NumRaices = 2;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(1);
                    break;
                case 13:
                    config.NumeroInfantil = 53;
                    config.CoordRaiz1 = 20 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(2);
                    break;
                case 12:
                    config.NumeroInfantil = 52;
                    config.CoordRaiz1 = 35 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(3);
                    break;
                case 11:
                    config.NumeroInfantil = 51;
                    config.CoordRaiz1 = 40 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(2);
                    break;

                //superior izquierdo (arriba)
                case 21:
                    // The 21–28 group repeats the layout of 11–18 with its own offsets, and the
                    // factory's range test gives all of these Normal orientation.
                    config.NumeroInfantil = 61;
                    config.CoordRaiz1 = 40 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(1);
                    break;
                case 22:
                    config.NumeroInfantil = 62;
                    config.CoordRaiz1 = 30 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(9);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(7);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(4);
                    break;
                case 23:
                    config.NumeroInfantil = 63;
                    config.CoordRaiz1 = 40 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(7);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(2);
                    break;
                case 24:
                    config.NumeroInfantil = 64;
                    config.CoordRaiz1 = 20 ;
                    config.CoordRaiz2 = 50;
                    config.NumRaices = 2;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(1);
                    break;
                case 25:
                    config.NumeroInfantil = 65;
                    config.CoordRaiz1 = 45 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(1);
                    break;
                case 26:
                    config.CoordRaiz1 = 10 ;
                    config.CoordRaiz2 = 40;
                    config.CoordRaiz3 = 70;
                    config.NumRaices = 3;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(7);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(3);
                    break;
                case 27:
                    config.CoordRaiz1 = 23 ;
                    config.CoordRaiz2 = 50;
                    config.CoordRaiz3 = 75;
                    config.NumRaices = 3;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(1);
                    break;
                case 28:
                    config.CoordRaiz1 = 20 ;
                    config.CoordRaiz2 = 40;
                    config.CoordRaiz3 = 70;
                    config.NumRaices = 3;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(7);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(2);
                    break;

                //inferior derecho (abajo)
                case 48:
                    // The lower molar-position cases 46–48 and 36–38 set only two roots, so
                    // CoordRaiz3 stays 0 for them, while the upper 16–18 and 26–28 set it.
                    config.CoordRaiz1 = 20 ;
                    config.CoordRaiz2 = 60;
                    config.NumRaices = 2;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(5);
                    break;
                case 47:
                    config.CoordRaiz1 = 15 ;
                    config.CoordRaiz2 = 70;
                    config.NumRaices = 2;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(6);
                    break;
                case 46:
                    config.CoordRaiz1 = 20 ;
                    config.CoordRaiz2 = 65;
                    config.NumRaices = 2;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(7);
                    break;
                case 45:
                    // 85 is the child number for this tooth; passing 85 to the factory makes
                    // GetBitmap load the 45 images but skips this case, since the switch has no
                    // 85.
                    config.NumeroInfantil = 85;
                    config.CoordRaiz1 = 20 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(9);
                    break;
                case 44:
                    config.NumeroInfantil = 84;
                    config.CoordRaiz1 = 30 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(9);
                    break;
                case 43:
                    config.NumeroInfantil = 83;
                    config.CoordRaiz1 = 25 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(4);
                    break;
                case 42:
                    config.NumeroInfantil = 82;
                    config.CoordRaiz1 = 20 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(5);
                    break;
                case 41:
                    config.NumeroInfantil = 81;
                    config.CoordRaiz1 = 25 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(6);
                    break;

                //inferior izquierdo (abajo)
                case 31:
                    // The lower one-root teeth 31–35 and 41–45 all place CoordRaiz1 between 20 and
                    // 50; here it is 50.
                    config.NumeroInfantil = 71;
                    config.CoordRaiz1 = 50 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(4);
                    break;
                case 32:
                    config.NumeroInfantil = 72;
                    config.CoordRaiz1 = 45 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(3);
                    break;
                case 33:
                    config.NumeroInfantil = 73;
                    config.CoordRaiz1 = 50 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(3);
                    break;
                case 34:
                    config.NumeroInfantil = 74;
                    config.CoordRaiz1 = 50 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(8);
                    break;
                case 35:
                    config.NumeroInfantil = 75;
                    config.CoordRaiz1 = 50 ;
                    config.NumRaices = 1;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(6);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(6);
                    break;
                // The lower two-root teeth 36–38 place their second root at 70, while 46 and 47
                // use 65 and 70, and 48 uses 60.
                case 36:
                    config.CoordRaiz1 = 30 ;
                    config.CoordRaiz2 = 70;
                    config.NumRaices = 2;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(7);
                    break;
                case 37:
                    config.CoordRaiz1 = 20 ;
                    config.CoordRaiz2 = 70;
                    config.NumRaices = 2;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(2);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(5);
                    break;
                case 38:
                    config.CoordRaiz1 = 20 ;
                    config.CoordRaiz2 = 70;
                    config.NumRaices = 2;
                    config.NoEstaEnMenores = true;

                    config.CuretajeXL1 = Auxiliar.Globales.Dimensionar(1);
                    config.CuretajeXL2 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXL3 = Auxiliar.Globales.Dimensionar(5);
                    config.CuretajeXR1 = Auxiliar.Globales.Dimensionar(3);
                    config.CuretajeXR2 = Auxiliar.Globales.Dimensionar(4);
                    config.CuretajeXR3 = Auxiliar.Globales.Dimensionar(7);
                    break;
            }
        }
        /// <summary>
        /// True for numbers 21–28, 31–38, 61–68 and 71–78, checked against NumeroAdulto as passed
        /// to the factory. Example: 24 and 65 give true, while 14 and 44 give false.
        /// </summary>
        public bool LadoDerecho
        {
            get { 
                // Each range is inclusive at both ends, so 21 and 28 both count. Numbers such as
                // 29 or 0 are false.
                return 
                    (NumeroAdulto >= 21 && NumeroAdulto <= 28) || 
                    (NumeroAdulto >= 61 && NumeroAdulto <= 68) ||
                    (NumeroAdulto >= 31 && NumeroAdulto <= 38) ||
                    (NumeroAdulto >= 71 && NumeroAdulto <= 78); }
        }

        /// <summary>
        /// True for numbers 11–18, 21–28, 51–58 and 61–68. Example: 26 gives true and 36 gives
        /// false. The 11–28 and 51–68 spans match the numbers the factory draws with Normal
        /// orientation, except 19, 29, 59 and 69, which Orientacion treats as Normal but this
        /// property does not.
        /// </summary>
        public bool LadoArriba
        {
            get
            {
                // Like LadoDerecho, this reads NumeroAdulto, so a config built from child number
                // 62 reports true here without any geometry from colocarDatos.
                return
                    (NumeroAdulto >= 11 && NumeroAdulto <= 18) ||
                    (NumeroAdulto >= 51 && NumeroAdulto <= 58) ||
                    (NumeroAdulto >= 21 && NumeroAdulto <= 28) ||
                    (NumeroAdulto >= 61 && NumeroAdulto <= 68); 
            }
        }
    }
}
