/*
 * Holds shared constants, scaling helpers and lookups used to draw tooth charts. Base pixel sizes
 * are private and exposed through properties that pass them through Dimensionar, so changing the
 * public Porciento field rescales every layout size on its next read. Action values become image
 * resource names and display labels through parallel switch statements. obtenerImagenAccion chains
 * a name lookup into obtenerRecurso, which loads embedded PNG resources once and keeps them in a
 * static dictionary, and GetIconoAccion adds a second per-action Bitmap cache on top of that. The
 * other helpers convert tooth numbers, encode filling positions as a bit mask offset by 1000, and
 * validate or serialise tooth lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Reflection;
using Modelo.Conversores;
using System.ComponentModel;
using System.IO;

namespace Modelo.Odontogramas.Auxiliar
{
    public static class Globales
    {
        // Si en el lado derecho el numero máximo de razices de la pieza es 3 la
        // pieza se considerará molar, sino se considerará como un diente
        public const int INDICE_RAIZ_MAXIMO = 3;

        // Este valor será utilizado para determinar que el valor de obturación
        // es uno que tiene marcadas las posiciones en las que se tiene que dibujar
        // la obturación
        public const int INICIO_VALORES_DEFINICION_VISUAL = 1000;

        public const string PREFIJO_CORONA = "COR";
        public const string PREFIJO_ENDODONCIA = "END";
        public const string PREFIJO_SELLADORES = "SEL";

        public const string PIEZA_INCLUIDA = "incluida3";
        public const string PIEZA_MOVILIDAD = "movilidad2";
        public const string PIEZA_SENSIBILIDAD = "sensibilidad2";
        public const string PIEZA_TORNILLO_ARRIBA = "tornillog2";
        public const string PIEZA_TORNILLO_ABAJO = "tornillog";
        public const string PIEZA_RADIOGRAFIA = "radiografia1";
        public const string PIEZA_PERNO = "perno1";

        public const string MOVILIDAD1 = "movil1";
        public const string MOVILIDAD2 = "movil2";
        public const string MOVILIDAD3 = "movil3";
        public const string ALIMENTO = "alimento";
        public const string EXTRUSION = "extrusion";
        public const string FURCAS1 = "furcas1";
        public const string FURCAS2 = "furcas2";
        public const string FURCAS3 = "furcas3";
        public const string IMPACTO = "impacto";
        public const string INCLINACION = "inclinacion";
        public const string RECONSTRUCCION = "reconstruccion";
        public const string SANGRADO = "sangrado";
        public const string SUPURADO = "supurado";

        public const string TIPO_DIAGNOSTICO = "diagnostico";
        public const string TIPO_ANAMNESIS = "anamnesis";

        /// <summary>
        /// The readonly modifier fixes only the array reference, so its elements can still be
        /// overwritten at run time by any caller.
        /// </summary>
        public static readonly Accion[] ACCIONES_CON_CARA_O_RAIZ = { Accion.Obturaciones, Accion.Perno, Accion.TratamientoLibre };

        public static readonly Color ColorBorde = Color.FromArgb(144, 144, 144);
        public static readonly Color ColorFondo = Color.White;
        public static readonly Color ColorFondoPresupuesto = Color.FromArgb(244, 250, 235);
        /// <summary>
        /// Unlike the three colours above this one is not readonly, so it can be reassigned at run
        /// time.
        /// </summary>
        public static Color ColorVerdeMN = Color.FromArgb(145, 210, 60);

        public static int PorcientoColoreado = 40;

        /// <summary>
        /// Espacio interior horizontal de una pieza
        /// </summary>
        private static int espacioInteriorHorizontal = 10;

        /// <summary>
        /// Espacio vertical exterior de una pieza
        /// </summary>
        private static int espacioVertical = 10;

        /// <summary>
        /// Espacio superior de cada pieza
        /// </summary>
        private static int espacioSuperior = 10;

        /// <summary>
        /// Espacio inferior de cada pieza
        /// </summary>
        private static int espacioInferior = 10;

        /// <summary>
        /// Desplazamiento extra para el testeo en pieza
        /// </summary>
        private static int desplazamientoHorizontal = 20;

        /// <summary>
        /// Desplazamiento extra para el testeo en pieza
        /// </summary>
        private static int desplazamientoVertical = 20;

        /// <summary>
        /// Alto de la imagen que representa una pieza
        /// </summary>
        private static int altoImagenVacia = 35;

        /// <summary>
        /// Margen existente entre piezas adyacentes
        /// </summary>
        public static int MargenEntrePiezas = 5;

        /// <summary>
        /// Scale percentage shared by Dimensionar and DimensionOriginal; 100 leaves sizes
        /// unchanged, and DimensionOriginal divides by it, so zero makes that method throw
        /// DivideByZeroException.
        /// </summary>
        public static int Porciento = 100;

        /// <summary>
        /// Scales a size by Porciento and rounds any fractional result up, so a scaled size is
        /// never smaller than the exact product. Example with Porciento 75: 10 * 75 = 750, 750 /
        /// 100 = 7 with remainder 50, so the result is 8.
        /// </summary>
        public static int Dimensionar(int valor)
        {
            int valorFinal = (valor * Porciento) / 100;
            // The remainder test reuses the same product as the integer division and adds one only
            // when that division dropped a fraction.
            if ((valor * Porciento) % 100 == 0)
                return valorFinal;
            else
                return valorFinal + 1;
        }

        /// <summary>
        /// Maps a scaled size back toward the base size by dividing by Porciento, subtracting one
        /// when the division is not exact. Example with Porciento 75: 8 * 100 = 800, 800 / 75 = 10
        /// with remainder 50, so the result is 9. With Porciento 100 the value comes back
        /// unchanged.
        /// </summary>
        public static int DimensionOriginal(int valor)
        {
            int valorFinal = (valor * 100) / Porciento;
            if ((valor * 100) % Porciento == 0)
                return valorFinal;
            else
                return valorFinal - 1;
        }

        /// <summary>
        /// This getter and the six that follow all read their private base value through
        /// Dimensionar on every access, so no scaled size is stored. Example with Porciento 150: a
        /// base of 10 gives 15, and altoImagenVacia 35 gives 5250 / 100 = 52 with remainder 50, so
        /// 53.
        /// </summary>
        public static int EspacioInteriorHorizontal
        {
            get
            {
                return Globales.Dimensionar(espacioInteriorHorizontal);
            }
        }

        public static int EspacioVertical
        {
            get
            {
                return Globales.Dimensionar(espacioVertical);
            }
        }

        public static int EspacioSuperior
        {
            get
            {
                return Globales.Dimensionar(espacioSuperior);
            }
        }

        public static int EspacioInferior
        {
            get
            {
                return Globales.Dimensionar(espacioInferior);
            }
        }

        public static int DesplazamientoHorizontal
        {
            get
            {
                return Globales.Dimensionar(desplazamientoHorizontal);
            }
        }

        public static int DesplazamientoVertical
        {
            get
            {
                return Globales.Dimensionar(desplazamientoVertical);
            }
        }

        public static int AltoImagenVacia
        {
            get
            {
                return Globales.Dimensionar(altoImagenVacia);
            }
        }

        /// <summary>
        /// Per-action Bitmap copies built on top of cacheRecursos; an entry may hold null when the
        /// action has no image.
        /// </summary>
        private static Dictionary<Accion, Bitmap> cacheIconosAccionOdontograma = new Dictionary<Accion, Bitmap>();

        /// <summary>
        /// Builds a Bitmap from the cached resource image on every call, but stores only the first
        /// one per action. Later calls return that stored instance, so callers share one Bitmap per
        /// action and the newly built copy is not returned.
        /// </summary>
        public static Bitmap GetIconoAccion(Accion accion)
        {
            Image imagen = obtenerImagenAccion(accion);
            // An action whose image name is empty, or whose resource is absent, yields null, and
            // that null is then cached for the action.
            var bmp = imagen != null ? new Bitmap(imagen) : null;

            if (!cacheIconosAccionOdontograma.ContainsKey(accion))
                cacheIconosAccionOdontograma.Add(accion, bmp);

            return cacheIconosAccionOdontograma[accion];
        }

        /// <summary>
        /// Keyed by the full manifest resource path rather than the short name, and only successful
        /// loads are stored.
        /// </summary>
        private static Dictionary<string, Image> cacheRecursos = new Dictionary<string, Image>();

        /// <summary>
        /// Turns a short image name into an embedded resource path, returns the cached Image when
        /// present, and otherwise loads it from the executing assembly's manifest. The switch
        /// methods below return an empty string for unmapped actions, and this method returns null
        /// for that case.
        /// </summary>
        public static Image obtenerRecurso(string nombre)
        {
            if (string.IsNullOrWhiteSpace(nombre))
                return null;

            string path = "Modelo.Odontograma.Imagenes." + nombre + ".png";

            // Every caller asking for the same name gets the same Image instance, so callers
            // sharing the result must not change it.
            if (cacheRecursos.ContainsKey(path))
                return cacheRecursos[path];

            // GetExecutingAssembly returns the assembly containing this class, so the images must
            // be embedded resources of this assembly.
            Assembly _assembly = Assembly.GetExecutingAssembly();
            Stream _imageStreamo = _assembly.GetManifestResourceStream(path);

            // A missing resource returns null without caching, so each later request for that name
            // repeats the manifest lookup.
            if (_imageStreamo == null)
                return null;

            // The stream is left open because Image.FromStream requires its source stream to stay
            // open for the lifetime of the image.
            Image ret = Image.FromStream(_imageStreamo);
            cacheRecursos.Add(path, ret);
            return ret;
        }

        /// <summary>
        /// Maps each editing action to the short image name that obtenerRecurso expands into a
        /// resource path. Any action without a case, for example Ninguna, keeps the empty string
        /// and so produces no image.
        /// </summary>
        public static string obtenerNombreImagenAccion(Accion accion)
        {
            string nombre = "";
            switch (accion)
            {

                case Accion.Apicectomia:
                    nombre = "apiceptomias";
                    break;

                case Accion.Corona:
                    nombre = "coronas";
                    break;

                case Accion.Curetaje:
                    nombre = "curetajes";
                    break;

                case Accion.Endodoncia:
                    nombre = "endodoncias";
                    break;

                case Accion.Esqueletico:
                    nombre = "esqueletico";
                    break;

                case Accion.Obturaciones:
                    nombre = "obturacion";
                    break;

                case Accion.Perno:
                    nombre = "perno";
                    break;

                case Accion.Sensibilidad:
                    nombre = "sensibilidad";
                    break;

                case Accion.Puente:
                    nombre = "puente";
                    break;

                case Accion.Implante:
                    nombre = "tornillo";
                    break;

                case Accion.Radiografia:
                    nombre = "radiografia";
                    break;

                case Accion.Sellador:
                    nombre = "sellador";
                    break;

                case Accion.PiezaIncluida:
                    nombre = "incluida";
                    break;

                case Accion.Limpieza:
                    nombre = "limpieza";
                    break;

                case Accion.Movilidad:
                    nombre = "movilidad";
                    break;

                case Accion.Extraccion:
                    nombre = "quitar";
                    break;

                case Accion.Fluor:
                    nombre = "tratamiento";
                    break;

                case Accion.ProtesisSuperior:
                    nombre = "superior";
                    break;

                case Accion.ProtesisInferior:
                    nombre = "inferior";
                    break;

                case Accion.Ortodoncia:
                    nombre = "ortodoncia";
                    break;

                case Accion.Estetico:
                    nombre = "estetica";
                    break;
                case Accion.Cirugia:
                    nombre = "cirugia";
                    break;
                case Accion.MoverPieza:
                    nombre = "mover";
                    break;
                case Accion.Restaurar:
                    nombre = "restaurar";
                    break;
                case Accion.RotarPieza:
                    nombre = "girar";
                    break;
                case Accion.Deshacer:
                    nombre = "deshacer";
                    break;
                case Accion.Rehacer:
                    nombre = "rehacer"; 
                    break;
                case Accion.TratamientoLibre:
                    nombre = "tratamientolibre";
                    break;
            }
            return nombre;
        }

        /// <summary>
        /// Image names for periodontal chart actions; dato matters only for Movilidad, where "0" to
        /// "3" pick one of four icons. Any other dato, including null, leaves the name empty for
        /// Movilidad.
        /// </summary>
        public static string obtenerNombreImagenAccion(AccionPeriodontograma accion, string dato)
        {
            string nombre = "";
            switch (accion)
            {

                case AccionPeriodontograma.Implante:
                    nombre = "tornillo";
                    break;

                case AccionPeriodontograma.Extraccion:
                    nombre = "quitar";
                    break;

                case AccionPeriodontograma.ContactoAlimento:
                    nombre = "icono-contacto-alimento";
                    break;

                case AccionPeriodontograma.Extrusion:
                    nombre = "icono-extrusion";
                    break;

                case AccionPeriodontograma.Furcas:
                    nombre = "icono-furcas";
                    break;

                case AccionPeriodontograma.ImpactoAlimento:
                    nombre = "icono-impacto-alimento";
                    break;

                case AccionPeriodontograma.Inclinacion:
                    nombre = "icono-girar";
                    break;

                case AccionPeriodontograma.Movilidad:
                    switch(dato)
                    {
                        case "0":
                            nombre = "icono-movilidad-0";
                            break;

                        case "1":
                            nombre = "icono-movilidad-1";
                            break;

                        case "2":
                            nombre = "icono-movilidad-2";
                            break;

                        case "3":
                            nombre = "icono-movilidad-3";
                            break;
                    }
                    break;

                case AccionPeriodontograma.Sangrado:
                    nombre = "icono-sangrado";
                    break;

                case AccionPeriodontograma.Supurado:
                    nombre = "icono-supurado";
                    break;

                case AccionPeriodontograma.Reconstruccion:
                    // This name contains an accented letter, so the embedded resource name must
                    // match it exactly, including the accent, for obtenerRecurso to find it.
                    nombre = "icono-reconstrucción";
                    break;
            }
            return nombre;
        }

        /// <summary>
        /// Display labels for the same actions handled by obtenerNombreImagenAccion; an action
        /// without a case returns an empty string.
        /// </summary>
        public static string obtenerNombreAccion(Accion accion)
        {
            string nombre = "";
            switch(accion)
            {

                case Accion.Apicectomia:
                    nombre = "Apiceptomía";
                    break;

                case Accion.Corona:
                    nombre = "Corona";
                    break;

                case Accion.Curetaje:
                    nombre = "Curetaje";
                    break;

                case Accion.Endodoncia:
                    nombre = "Endodoncia";
                    break;

                case Accion.Esqueletico:
                    nombre = "Esquelético";
                    break;

                case Accion.Obturaciones:
                    nombre = "Obturación";
                    break;

                case Accion.Perno:
                    nombre = "Perno";
                    break;

                case Accion.Sensibilidad:
                    nombre = "Sensibilidad";
                    break;

                case Accion.Puente:
                    nombre = "Puente";
                    break;

                case Accion.Implante:
                    nombre = "Implante";
                    break;

                case Accion.Radiografia:
                    nombre = "Radiografía";
                    break;

                case Accion.Sellador:
                    nombre = "Sellador";
                    break;

                case Accion.PiezaIncluida:
                    nombre = "Pieza Incluida";
                    break;

                case Accion.Limpieza:
                    nombre = "Limpieza";
                    break;

                case Accion.Movilidad:
                    nombre = "Movilidad";
                    break;

                case Accion.Extraccion:
                    nombre = "Extracción";
                    break;

                case Accion.Fluor:
                    nombre = "Fluor";
                    break;

                case Accion.ProtesisSuperior:
                    nombre = "Prótesis Superior";
                    break;

                case Accion.ProtesisInferior:
                    nombre = "Prótesis Inferior";
                    break;

                case Accion.Ortodoncia:
                    nombre = "Ortodoncia";
                    break;

                case Accion.Estetico:
                    nombre = "Estética";
                    break;

                case Accion.Cirugia:
                    nombre = "Cirugía";
                    break;

                case Accion.MoverPieza:
                    nombre = "Mover Pieza";
                    break;

                case Accion.Restaurar:
                    nombre = "Restaurar";
                    break;
                case Accion.RotarPieza:
                    nombre = "Girar";
                    break;
                case Accion.Deshacer:
                    nombre = "Deshacer";
                    break;
                case Accion.Rehacer:
                    nombre = "Rehacer";
                    break;
                case Accion.TratamientoLibre:
                    nombre = "Tratamiento Libre";
                    break;
            }
            return nombre;
        }

        /// <summary>
        /// Display labels for periodontal chart actions. Unlike the image lookup it ignores dato,
        /// so every mobility level shares the label Movilidad.
        /// </summary>
        public static string obtenerNombreAccion(AccionPeriodontograma accion)
        {
            string nombre = "";
            switch (accion)
            {

                case AccionPeriodontograma.Implante:
                    nombre = "Tornillo";
                    break;

                case AccionPeriodontograma.Extraccion:
                    nombre = "Extracción";
                    break;

                case AccionPeriodontograma.ContactoAlimento:
                    nombre = "Contacto Alimento";
                    break;

                case AccionPeriodontograma.Extrusion:
                    nombre = "Extrusión";
                    break;

                case AccionPeriodontograma.Furcas:
                    nombre = "Furcas";
                    break;

                case AccionPeriodontograma.ImpactoAlimento:
                    nombre = "Impacto Alimento";
                    break;

                case AccionPeriodontograma.Inclinacion:
                    nombre = "Inclinación";
                    break;

                case AccionPeriodontograma.Movilidad:
                    nombre = "Movilidad";
                    break;

                case AccionPeriodontograma.Sangrado:
                    nombre = "Sangrado";
                    break;

                case AccionPeriodontograma.Supurado:
                    nombre = "Supurado";
                    break;

                case AccionPeriodontograma.Reconstruccion:
                    nombre = "Reconstrucción";
                    break;
            }
            return nombre;
        }

        /// <summary>
        /// Composes the name lookup with the cached resource loader; a null result means either an
        /// unmapped action or a missing resource.
        /// </summary>
        public static Image obtenerImagenAccion(Accion accion)
        {
            string nombre = obtenerNombreImagenAccion(accion);
            return obtenerRecurso(nombre);
        }

        public static Image obtenerImagenAccion(AccionPeriodontograma accion, string dato)
        {
            string nombre = obtenerNombreImagenAccion(accion, dato);
            return obtenerRecurso(nombre);
        }

        /// <summary>
        /// Builds a fresh dictionary covering every member of Accion. Each key is the action's
        /// underlying number as a string from ToString("D"), for example "3" rather than the member
        /// name, boxed as object. Values are null for actions without an image.
        /// </summary>
        public static Dictionary<object, Image> DiccionarioImagenesAccion()
        {
            Dictionary<object, Image> dic = new Dictionary<object,Image>();
            foreach(Accion ac in Enum.GetValues(typeof(Accion)))
                dic.Add(ac.ToString("D"), obtenerImagenAccion(ac));
            return dic;
        }

        /// <summary>
        /// Returns one jaw in chart order using two-digit tooth numbers whose first digit is the
        /// quadrant. The upper jaw runs 18 down to 11 and then 21 up to 28, and the lower jaw runs
        /// 48 to 41 and then 31 to 38. A new array is built on each call.
        /// </summary>
        public static int[] obtenerPiezas(bool superior)
        {
            if (superior)
                return new int[] { 18, 17, 16, 15, 14, 13, 12, 11, 21, 22, 23, 24, 25, 26, 27, 28 };
            else
                return new int[] { 48, 47, 46, 45, 44, 43, 42, 41, 31, 32, 33, 34, 35, 36, 37, 38 };
        }

        /// <summary>
        /// Returns the teeth at positions 6, 7 and 8 of all four quadrants, grouped by position:
        /// the 8s first, then the 7s, then the 6s.
        /// </summary>
        public static int[] obtenerPiezasAdulto()
        {
            return new int[] { 18, 28, 38, 48, 17, 27, 37, 47, 16, 26, 36, 46 };

        }

        /// <summary>
        /// True for Ninguna, Activar, CambiarTipo, Periodoncia and Restaurar and false for every
        /// other action.
        /// </summary>
        public static bool accionesNoVisiblesWeb(Accion accion)
        {
            return (accion == Accion.Ninguna || accion == Accion.Activar || accion == Accion.CambiarTipo || accion == Accion.Periodoncia || accion == Accion.Restaurar);
        }

        /// <summary>
        /// Each member carries a Description text that obtenerCaras returns in declaration order.
        /// PALATINA_MESIAL_2 and PALATINA_DISTAL_2 repeat the texts of PALATINA_MESIAL and
        /// PALATINA_DISTAL, so those two labels appear twice in the resulting list.
        /// </summary>
        public enum TipoCara
        {
            [Description("Mesial")]
            MESIAL,
            [Description("Distal")]
            DISTAL,
            [Description("Palatina")]
            PALATINA,
            [Description("Lingual")]
            LINGUAL,
            [Description("Oclusal")]
            OCLUSAL,
            [Description("Ocluso - Mesial")]
            OCLUSO_MESIAL,
            [Description("Ocluso - Distal")]
            OCLUSO_DISTAL,
            [Description("Ocluso - Vestibular")]
            OCLUSO_VESTIBULAR,
            [Description("Ocluso - Palatina")]
            OCLUSO_PALATINA,
            [Description("Ocluso - Lingual")]
            OCLUSO_LINGUAL,
            [Description("Ocluso - Mesio - Distal")]
            OCLUSO_MESIO_DISTAL,
            [Description("Vestibular")]
            VESTIBULAR,
            [Description("Vestibular - Mesial")]
            VESTIBULAR_MESIAL,
            [Description("Vestibular - Distal")]
            VESTIBULAR_DISTAL,
            [Description("Palatina - Mesial")]
            PALATINA_MESIAL,
            [Description("Palatina - Distal")]
            PALATINA_DISTAL,
            [Description("Distal - Mesial")]
            DISTAL_MESIAL,
            [Description("Disto - Palatino - Mesial")]
            DISTO_PALATINO_MESIAL,
            [Description("Disto - Vestibu - Mesial")]
            DISTO_VESTIBU_MESIAL,
            [Description("Disto - Ocluso - Mesial")]
            DISTO_OCLUSO_MESIAL,
            [Description("Lingual - Mesial")]
            LINGUAL_MESIAL,
            [Description("Lingual - Distal")]
            LINGUAL_DISTAL,
            [Description("Lingual - Ocluso - Mesial")]
            LINGUAL_OCLUSO_MESIAL,
            [Description("Lingual - Ocluso - Distal")]
            LINGUAL_OCLUSO_DISTAL,
            [Description("Lingual - Vestibular")]
            LINGUAL_VESTIBULAR,
            [Description("Lingual - Ocluso - Vestibular")]
            LINGUAL_OCLUSO_VESTIBULAR,
            [Description("Palatina - Mesial")]
            PALATINA_MESIAL_2,
            [Description("Palatina - Distal")]
            PALATINA_DISTAL_2,
            [Description("Palatina - Ocluso - Mesial")]
            PALATINA_OCLUSO_MESIAL,
            [Description("Palatina - Ocluso - Distal")]
            PALATINA_OCLUSO_DISTAL,
            [Description("Palatina - Vestibular")]
            PALATINA_VESTIBULAR,
            [Description("Palatina - Ocluso - Vestibular")]
            PALATINA_OCLUSO_VESTIBULAR
        };

        /// <summary>
        /// Enum.GetValues returns members sorted by value, and these members have implicit
        /// sequential values, so index n of the result holds the description of the member whose
        /// value is n.
        /// </summary>
        public static string[] obtenerCaras()
        {
            List<string> tipos = new List<string>();
            foreach (TipoCara tc in Enum.GetValues(typeof(TipoCara)))
                tipos.Add(((Enum)tc).ToDescription());
            return tipos.ToArray();
        }

        /// <summary>
        /// Converts an adult tooth number at positions 1 to 5 into the deciduous number by moving
        /// quadrant 1 to 5, 2 to 6, 3 to 7 and 4 to 8, which adds 40 to the number. Example: 13
        /// becomes 53 and 31 becomes 71. Positions 6 to 8 and any other number are returned
        /// unchanged, so 16 stays 16.
        /// </summary>
        public static int obtenerNumeroInfantil(int pieza)
        {
            switch (pieza)
            {
                case 15:
                    return 55;

                case 14:
                    return 54;

                case 13:
                    return 53;

                case 12:
                    return 52;

                case 11:
                    return 51;

                case 21:
                    return 61;

                case 22:
                    return 62;

                case 23:
                    return 63;

                case 24:
                    return 64;

                case 25:
                    return 65;

                case 45:
                    return 85;

                case 44:
                    return 84;

                case 43:
                    return 83;
  
                case 42: 
                    return 82;

                case 41:
                    return 81;

                case 31:
                    return 71;

                case 32:
                    return 72;

                case 33:
                    return 73;

                case 34:
                    return 74;

                case 35:
                    return 75;

                default:
                    return pieza;
            }
        }

        /// <summary>
        /// Encodes marked positions as a bit mask added to INICIO_VALORES_DEFINICION_VISUAL, with
        /// index i contributing 2 to the power i. Example: [true, false, true] gives 1000 + 1 + 4 =
        /// 1005, and an array with nothing marked gives exactly 1000. Null input throws at the
        /// Length access.
        /// </summary>
        public static int obtenerValorObturacion(bool[] posiciones)
        {
            int valor = INICIO_VALORES_DEFINICION_VISUAL;
            for (int i = 0; i < posiciones.Length; i++)
            {
                if (posiciones[i])
                    valor += Convert.ToInt32(Math.Pow(2, i));
            }

            return valor;
        }

        /// <summary>
        /// Reverses obtenerValorObturacion into a fixed array of nine flags by reading the bits of
        /// the value minus 1000. Example: 1005 becomes 5, binary 101, so indexes 0 and 2 are set.
        /// Values up to 1511 fit in nine bits; a larger value reaches index 9 and throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static bool[] obtenerPosicionesObturacion(int valor)
        {
            bool[] posiciones = new bool[9];
            // The strict comparison leaves 1000 and every lower value returning all false. For
            // exactly 1000 that matches its encoding of no marked positions; lower values are not
            // position codes at all.
            if (valor > INICIO_VALORES_DEFINICION_VISUAL)
            {
                valor -= INICIO_VALORES_DEFINICION_VISUAL;
                int i = 0;
                // Each pass tests the lowest bit and then halves the value, so the loop runs once
                // per binary digit of the value.
                while (valor > 0)
                {
                    if (valor % 2 == 1)
                        posiciones[i] = true;
                    i++;
                    valor = valor / 2;
                }
            }
            return posiciones;
        }

        /// <summary>
        /// Chooses the zone that a treatment applies to: faces for fillings and free treatments,
        /// roots for apicectomies and posts, and no zone for every other action.
        /// </summary>
        public static TipoZonaTratamiento GetTipoZona(Accion accion)
        {
            switch (accion)
            {
                case Accion.Obturaciones:
                case Accion.TratamientoLibre:
                    return TipoZonaTratamiento.Cara;

                case Accion.Apicectomia:
                case Accion.Perno:
                    return TipoZonaTratamiento.Raiz;

                default:
                    return TipoZonaTratamiento.SinZona;
            }
        }

        /// <summary>
        /// Parses each string with int.Parse during enumeration, so a non-numeric entry throws
        /// FormatException before any text is returned.
        /// </summary>
        public static string SerializarPiezas(IEnumerable<string> piezas)
        {
            return SerializarPiezas(piezas.Select(i => int.Parse(i)));
        }

        /// <summary>
        /// Joins the numbers with a vertical bar, for example 11, 12, 21 becomes "11|12|21". The
        /// trailing bar is removed by TrimEnd, and an empty sequence returns an empty string.
        /// </summary>
        public static string SerializarPiezas(IEnumerable<int> piezas)
        {
            StringBuilder retorno = new StringBuilder();

            foreach (int pieza in piezas)
            {
                retorno.Append(pieza); retorno.Append('|');
            }

            return retorno.ToString().TrimEnd('|');
        }

        /// <summary>
        /// Accepts an adult tooth when the quadrant digit is 1 to 4 and the position digit is 1 to
        /// 8, and a child tooth when the quadrant digit is 5 to 8 with the same position range.
        /// Example: 55 is valid only when esAdulto is false, while 19 and 50 are rejected for both.
        /// </summary>
        public static bool ValidarPieza(int pieza, bool esAdulto)
        {
            return 
                (  esAdulto && ((pieza >= 11 && pieza <= 18) ||
                    (pieza >= 21 && pieza <= 28) ||
                    (pieza >= 31 && pieza <= 38) ||
                    (pieza >= 41 && pieza <= 48))) ||
                    (!esAdulto && ((pieza >= 51 && pieza <= 58) ||
                    (pieza >= 61 && pieza <= 68) ||
                    (pieza >= 71 && pieza <= 78) ||
                    (pieza >= 81 && pieza <= 88)));
        }
    }
}
