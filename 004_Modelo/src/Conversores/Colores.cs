/*
 * Converts colours between Delphi-style integers or "$" hex text, System.Drawing colours and
 * lighter web tones, and writes the desktop palette into combo-value rows. Integer decoding first
 * looks in the private coloresAgendaDelphi table and decodes the bits only when the value is not a
 * key; EsColorNeutro reads the same table. ColorToDelphiIntColor and DelphiIntColorToColor share
 * one layout: 255 minus alpha in the high byte, then blue, green and red, with red in the low
 * byte. GetColor and GenerarColoresPorDefectoEnComboValores both take their values from the
 * ColorPaletaEscritorio enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Conversores
{
    public static class Colores
    {
        /// <summary>
        /// coloresAgendaDelphi maps this to a grey with 192 in each channel, so EsColorNeutro
        /// reports it as not neutral.
        /// </summary>
        public const int COLOR_ACTU_REALIZADA = 12632256;
        /// <summary>
        /// DelphiIntColorToColor returns White for this value and for null, and
        /// ColorToDelphiIntColor returns it for Color.FromArgb(0).
        /// </summary>
        public const int COLOR_NINGUNO = 536870912;
        /// <summary>
        /// With admiteNegro set, DelphiIntColorToColor turns this into Black; without it, the table
        /// lookup turns it into White.
        /// </summary>
        public const int COLOR_NEGRO = 0;

        /// <summary>
        /// Integer colours with a fixed display colour, checked before any bit decoding. Three keys
        /// (536870912, 16777215 and 0) give White, which is what EsColorNeutro tests for.
        /// </summary>
        private static Dictionary<int, Color> coloresAgendaDelphi = new Dictionary<int, Color>()
        {
            {536870912, Color.White},
            {16777215, Color.White},
            {0, Color.White},
            {12632256, Color.FromArgb(192, 192, 192)},
            {8689404, Color.FromArgb(252, 150, 132)},
            {14982788, Color.FromArgb(132, 158, 228)},
            {6610596, Color.FromArgb(164, 222, 100)},
            {13952740, Color.FromArgb(228, 230, 212)},
            {7649020, Color.FromArgb(252, 182, 116)},
            {16051844, Color.FromArgb(132, 238, 244)},
            {8703700, Color.FromArgb(212, 206, 132)},
            {16033476, Color.FromArgb(196, 166, 244)},
            {12897956, Color.FromArgb(164, 206, 196)},
            {7661308, Color.FromArgb(252, 230, 116)}
        };

        /// <summary>
        /// Values are integer colours in the layout DelphiIntColorToColor decodes. Every member
        /// except VerdeMN and AzulW is also a coloresAgendaDelphi key, so only those two are
        /// decoded from their bits. The Description texts become the valor of the rows that
        /// GenerarColoresPorDefectoEnComboValores writes.
        /// </summary>
        public enum ColorPaletaEscritorio
        {
            [Description("Verde MN")]
            VerdeMN = 3986065,
            [Description("Azul W")]
            AzulW = 16774117,
            [Description("Blanco")]
            Blanco = 536870912,
            [Description("Rojo")]
            Rojo = 8689404,
            [Description("Azul")]
            Azul = 14982788,
            [Description("Verde")]
            Verde = 6610596,
            [Description("Crema")]
            Crema = 13952740,
            [Description("Naranja")]
            Naranja = 7649020,
            [Description("Cian")]
            Cian = 16051844,
            [Description("Mostaza")]
            Mostaza = 8703700,
            [Description("Morado")]
            Morado = 16033476,
            [Description("Verde Agua")]
            VerdeAgua = 12897956,
            [Description("Amarillo")]
            Amarillo = 7661308
        }

        /// <summary>
        /// Gives one string for each of the eight distinct IdTipos values; the aliases at the end
        /// of IdTipos find the same entries because they share values.
        /// </summary>
        public static readonly Dictionary<Colores.IdTipos, String> relacionTiposTabla = new Dictionary<Colores.IdTipos, String>()
        {
            { IdTipos.TABLA_COLORES, "icbLabel" },
            { IdTipos.TABLA_COLORESBD, "icbLabelBD" },
            { IdTipos.TABLA_COLORESSELECGRID, "icbSeleccionGrid" },
            { IdTipos.TABLA_COLORESDOCMANAGER, "icbDocManager" },
            { IdTipos.TABLA_COLORESODONTOGRAMA, "icbOdontograma" },
            { IdTipos.TABLA_COLORESOPORTUNIDAD, "icbOportunidad" },
            { IdTipos.TABLA_COLORESTAREA, "icbTarea" },
            { IdTipos.TABLA_COLORESPEDIDO, "icbPedido" },
        };

        public enum IdTipos
        {
            TABLA_COLORES =                     1,
            TABLA_COLORESBD =                   2,
            TABLA_COLORESSELECGRID =            3,
            TABLA_COLORESDOCMANAGER =           4,
            TABLA_COLORESODONTOGRAMA =          5,
            TABLA_COLORESOPORTUNIDAD =          6,
            TABLA_COLORESTAREA =                7,
            TABLA_COLORESPEDIDO =               8,
            /// <summary>
            /// These three aliases equal 3, 3 and 4, so they are the same enum values as the table
            /// members and not separate kinds.
            /// </summary>
            GRID_SELECCION = TABLA_COLORESSELECGRID,
            GridSeleccion = TABLA_COLORESSELECGRID,
            PropiedadesDocumentos = TABLA_COLORESDOCMANAGER,
        }

        /// <summary>
        /// Null is read as 0, which the table maps to White, so null counts as neutral. Values
        /// outside the table return false, and so do table values whose colour is not White:
        /// 12632256 gives the 192 grey and false.
        /// </summary>
        public static bool EsColorNeutro(int? color)
        {
            int numColor = 0;
            Color colorNeutro = Color.White;

            if (color != null)
                numColor = color.Value;

            if (coloresAgendaDelphi.ContainsKey(numColor))
                colorNeutro = coloresAgendaDelphi[numColor];
            else
                return false;

            return colorNeutro == Color.White;
        }

        /// <summary>
        /// Accepts "$" hex text or "cl" followed by a colour name; null, empty or any other form
        /// gives Black. A "$" value that is not valid hex makes Convert.ToUInt32 throw.
        /// </summary>
        public static Color DelphiColorToColor(String delphiColor)
        {
            if (string.IsNullOrEmpty(delphiColor))
                return Color.Black;

            if (delphiColor.StartsWith("$"))
            {
                // Turns "$" into the "0x" prefix that base-16 Convert.ToUInt32 accepts.
                uint color = Convert.ToUInt32(delphiColor.Replace("$", "0x"), 16);
                // The high byte selects the meaning: 0x01 and 0xFF give Black, 0x80 means the low
                // 24 bits are a system colour index, and anything else is a BGR value.
                switch ((color >> 24) & 0xFF)
                {
                    case 0x01:
                        return Color.Black;
                    case 0xFF:
                        return Color.Black;

                    case 0x80:
                        return ColorTranslator.FromOle(unchecked((int)color));
                    // Red is in the low byte. For "$0000FF", colorBlau is 255 and is passed as the
                    // red argument, so the result is pure red; bits 16–23 become blue.
                    default:
                        int colorBlau = (int)(color & (uint)0xFF);
                        int colorGreen = (int)(color >> 8) & 0xFF;
                        int colorRed = (int)(color >> 16) & 0xFF;
                        return Color.FromArgb(colorBlau, colorGreen, colorRed);
                }
            }

            // "clRed" becomes Color.FromName("Red").
            if (delphiColor.StartsWith("cl"))
                return Color.FromName(delphiColor.Substring(2));

            return Color.Black;
        }

        /// <summary>
        /// Builds a fresh dictionary of fifteen Spanish names on every call. Of these colours,
        /// Blanco is the only one that paletaWeb returns unchanged.
        /// </summary>
        public static Dictionary<string, Color> obtenerColoresEstandar()
        {
            Dictionary<string, Color> coloresEstandar = new Dictionary<string, Color>();
            coloresEstandar.Add("Rojo", Color.Red);
            coloresEstandar.Add("Fucsia", Color.Fuchsia);
            coloresEstandar.Add("Violeta", Color.Purple);
            coloresEstandar.Add("Azul Marino", Color.Navy);
            coloresEstandar.Add("Azul", Color.Blue);
            coloresEstandar.Add("Cian", Color.Cyan);
            coloresEstandar.Add("Verde Azulado", Color.Teal);
            coloresEstandar.Add("Verde", Color.Green);
            coloresEstandar.Add("Verde Oliva", Color.Olive);
            coloresEstandar.Add("Lima", Color.Lime);
            coloresEstandar.Add("Amarillo", Color.Yellow);
            coloresEstandar.Add("Granate", Color.Maroon);
            coloresEstandar.Add("Negro", Color.Black);
            coloresEstandar.Add("Blanco", Color.White);
            coloresEstandar.Add("Gris", Color.Gray);

            return coloresEstandar;
        }

        /// <summary>
        /// Obtiene colores en la paleta que se ve en la web
        /// </summary>
        /// <param name="color"></param>
        /// <returns> Devuelve un color </returns>
        public static Color paletaWeb(Color color)
        {
            // Compares packed ARGB values, so a colour built with FromArgb matches a named colour
            // that has the same channels. Every test uses this value, captured once, so
            // reassigning color never affects later tests. Colours with no match are returned as
            // given.
            int argbColor = color.ToArgb();

            if (argbColor == Color.Red.ToArgb())
                color = ColorTranslator.FromHtml("#FFCDD2");
            if (argbColor == Color.Pink.ToArgb())
                color = ColorTranslator.FromHtml("#F8BBD0");
            else if (argbColor == Color.Fuchsia.ToArgb())
                color = ColorTranslator.FromHtml("#E1BEE7");
            else if (argbColor == Color.Purple.ToArgb())
                color = ColorTranslator.FromHtml("#D1C4E9");
            else if (argbColor == Color.Blue.ToArgb())
                color = ColorTranslator.FromHtml("#B3E5FC");
            else if (argbColor == Color.Navy.ToArgb())
                color = ColorTranslator.FromHtml("#BBDEFB");
            else if (argbColor == Color.Cyan.ToArgb())
                color = ColorTranslator.FromHtml("#B2EBF2");
            else if (argbColor == Color.Teal.ToArgb())
                color = ColorTranslator.FromHtml("#B2DFDB");
            else if (argbColor == Color.Green.ToArgb())
                color = ColorTranslator.FromHtml("#C8E6C9");
            else if (argbColor == Color.Olive.ToArgb())
                color = ColorTranslator.FromHtml("#DCEDC8");
            else if (argbColor == Color.Lime.ToArgb())
                color = ColorTranslator.FromHtml("#F0F4C3");
            else if (argbColor == Color.Yellow.ToArgb())
                color = ColorTranslator.FromHtml("#FFF9C4");
            else if (argbColor == Color.Orange.ToArgb())
                color = ColorTranslator.FromHtml("#FFE0B2");
            else if (argbColor == Color.Maroon.ToArgb())
                color = ColorTranslator.FromHtml("#FFCCBC");
            else if (argbColor == Color.Gray.ToArgb())
                color = ColorTranslator.FromHtml("#CFD8DC");
            else if (argbColor == Color.Black.ToArgb())
                color = ColorTranslator.FromHtml("#333333");

            return color;
        }

        /// <summary>
        /// Writes blue, green and red as two hex digits each after "$" and drops alpha. Color.Red
        /// gives "$0000FF", which DelphiColorToColor reads back as red because the high byte is 0.
        /// </summary>
        public static string ColorToDelphiColor(this Color c)
        {
            return "$" + c.B.ToString("X2") + c.G.ToString("X2") + c.R.ToString("X2");
        }

        /// <summary>
        /// Checks run in this order: null or COLOR_NINGUNO gives White, then 0 gives Black only
        /// when admiteNegro is set, then the table is consulted, and only then are the bits
        /// decoded.
        /// </summary>
        public static Color DelphiIntColorToColor(int? delphiColor, Boolean admiteNegro = false, Boolean utilizarTransparente = true)
        {
            if ((delphiColor ?? COLOR_NINGUNO) == COLOR_NINGUNO)
                return Color.White;

            int delphiColorInt = delphiColor.Value;
            if (admiteNegro && delphiColorInt == 0)
                return Color.Black;

            if (coloresAgendaDelphi.ContainsKey(delphiColorInt))
            {
                Color colorEncontrado = coloresAgendaDelphi[delphiColorInt];

                if (utilizarTransparente)
                {
                    return colorEncontrado;
                }
                else
                {
                    // Transparent is swapped for White only when utilizarTransparente is false.
                    return colorEncontrado == Color.Transparent ? Color.White : colorEncontrado;
                }
            }

            // Worked example for 0x00112233: hexValue is "00112233". With utilizarTransparente,
            // alpha is the bitwise NOT of the high byte cut to its last two hex digits, which is
            // 255 minus that byte, so 00 gives "FF"; otherwise alpha is "FF". Reverse turns
            // "112233" into "332211", giving "FF332211". This parses as a negative int, which
            // FromArgb reads as alpha FF, red 33, green 22, blue 11.
            string hexValue = delphiColorInt.ToString("X8");
            string alfa = (utilizarTransparente ? (~int.Parse(hexValue.Substring(0, 2), System.Globalization.NumberStyles.HexNumber)).ToString("X2") : "FF");
            string hexValueSwapped = Reverse(hexValue.Substring(2), 2);
            string txtAlfaRGB = alfa.Substring(alfa.Length - 2) + hexValueSwapped;
            int intColorFromRGBHex = int.Parse(txtAlfaRGB, System.Globalization.NumberStyles.HexNumber);
            var deVerdad  = Color.FromArgb(intColorFromRGBHex);
            return deVerdad;
        }

        /// <summary>
        /// Inverse of the bit path in DelphiIntColorToColor with utilizarTransparente set. Opaque
        /// (255, 0x33, 0x22, 0x11) gives "00" + "112233", so 0x00112233. Alpha below 128 sets the
        /// top bit, so the int is negative. A result that is a coloresAgendaDelphi key decodes
        /// through the table instead; opaque White, for example, gives 16777215.
        /// </summary>
        public static int ColorToDelphiIntColor(Color color)
        {
            // An all-zero colour maps to the value that DelphiIntColorToColor reads as White, not
            // to transparent black.
            if (Color.FromArgb(0) == color)
                return COLOR_NINGUNO;

            // ~A is negative, so "X2" prints eight digits; the Substring keeps the last two, which
            // equal 255 minus A.
            string txtAlfa = (~color.A).ToString("X2");
            string txtRGB = color.B.ToString("X2") + color.G.ToString("X2") + color.R.ToString("X2");
            string txtAlfaRGB = txtAlfa.Substring(txtAlfa.Length - 2) + txtRGB;
            int intColorFromRGBHex = int.Parse(txtAlfaRGB, System.Globalization.NumberStyles.HexNumber);
            return intColorFromRGBHex;
        }

        /// <summary>
        /// Pairs hex digits into bytes, so "0A1B" gives {0x0A, 0x1B}. An odd length makes the last
        /// Substring throw.
        /// </summary>
        private static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Reverses the order of fixed-size pieces but keeps each piece intact, so "112233" with
        /// size 2 becomes "332211", which swaps the red and blue bytes. A length that is not a
        /// multiple of pieceSize throws ArgumentException.
        /// </summary>
        private static string Reverse(string s, int pieceSize)
        {
            if (s.Length % pieceSize != 0) throw new ArgumentException("la longitud del string debe ser multiplo del tamaño del trozo");

            var parts = new string[s.Length / pieceSize];
            for (int x = 0; x < parts.Length; x++)
            {
                parts[parts.Length - 1 - x] = s.Substring(x * pieceSize, pieceSize);

            }
            return string.Join("", parts);
        }

        /// <summary>
        /// Blends each channel linearly, alpha included: percent 0 gives from, and 1 gives to. The
        /// casts truncate, so black to white at 0.5 gives 127 in each channel. A percent outside
        /// 0–1 can push a channel outside 0–255, and Color.FromArgb then throws.
        /// </summary>
        public static Color MezclarColores(Color from, Color to, float percent)
        {
            float blendDirectionReverse = 1f - percent;

            return Color.FromArgb(
                (int)((float)from.A * blendDirectionReverse + ((float)to.A) * percent),
                (int)((float)from.R * blendDirectionReverse + ((float)to.R) * percent),
                (int)((float)from.G * blendDirectionReverse + ((float)to.G) * percent),
                (int)((float)from.B * blendDirectionReverse + ((float)to.B) * percent));
        }

        /// <summary>
        /// ToOle puts red in the low byte and leaves the high byte 0, so these ints follow the
        /// layout that DelphiIntColorToColor decodes. Their RGB values match what paletaWeb returns
        /// for Red, Navy, Olive, Orange and Fuchsia.
        /// </summary>
        public static int[] coloresPastel()
        {
            int[] colores = {
                                ColorTranslator.ToOle(Color.FromArgb(255, 205, 210)),             //red
                                ColorTranslator.ToOle(Color.FromArgb(187, 222, 251)),           //blue
                                ColorTranslator.ToOle(Color.FromArgb(220, 237, 200)),           //green
                                ColorTranslator.ToOle(Color.FromArgb(255, 224, 178)),           //orange
                                ColorTranslator.ToOle(Color.FromArgb(225, 190, 231))            //lila
                            };

            return colores;
        }

        /// <summary>
        /// admiteNegro is true, but no member equals 0. Blanco equals COLOR_NINGUNO and so returns
        /// White.
        /// </summary>
        public static Color GetColor(ColorPaletaEscritorio predefinido)
        {
            return DelphiIntColorToColor((int)predefinido, true, true);
        }

        public static void GenerarColoresPorDefectoEnComboValores(String instancia, string tabla)
        {
            // Sorts the members by value and keys the dictionary by t.ToDescription(), so two
            // members with the same description would make ToDictionary throw.
            var coloresOrdenados = Enum.GetValues(typeof(Colores.ColorPaletaEscritorio))
               .Cast<Colores.ColorPaletaEscritorio>()
               .OrderBy(t => (int)t)
               .ToDictionary(t => t.ToDescription(), t => (int)t);

            // Numbers the rows from 1, so campo holds "1" up to "13" for the thirteen members.
            int i_campo = 1;

            foreach (var keyValuePair in coloresOrdenados)
            {
                combovalores combo = new combovalores();
                combo.tabla = tabla;
                combo.campo = i_campo.ToString();
                combo.valor = keyValuePair.Key.ToString();
                // Stores the integer colour as decimal text, not as a Color.
                combo.color = keyValuePair.Value.ToString();

                // Writes one row for each palette member through ServicioComun, for the given
                // instancia.
                ServicioComun.crearComboValores(instancia, combo);
                i_campo++;
            }
        }
    }
}
