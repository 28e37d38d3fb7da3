/*
 * Supplies the tooth tag codes shown in the chart, along with fixed section names for the
 * periodontal diagnosis and the anamnesis. The tag list comes from one of two history sources
 * depending on the module. For the odontogram module it can be extended with quadrant and arch
 * codes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Odontogramas.Enums;

namespace Comun.Odontograma.Auxiliar
{
    public class Etiquetas
    {
        /// <summary>
        /// Devuelve una lista con el código de las etiquetas de los dientes y de todas las
        /// disponibles en el odontograma
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="IdOdontograma"></param>
        /// <param name="incluirCuadrantes">para que incluya los cuadrantes o no (false por defecto)</param>
        /// <returns></returns>
        public static List<string> obtenerEtiquetasDientes(string instancia, int numEmpresa, int IdOdontograma, ModuloOdontologico modulo, bool adulto, bool incluirCuadrantes = false)
        {
            Dictionary<int, string> etiquetas = new Dictionary<int, string>();
            // The module decides the source: Odontograma reads the regular history tags, and any
            // other module reads the periodontogram ones.
            if (modulo == ModuloOdontologico.Odontograma)// comprobamos si debe cargar las Etiquetas del periodontograma o del odontograma normal
                etiquetas = Modelo.Odontogramas.Auxiliar.Historial.obtenerEtiquetasDientes(instancia, numEmpresa, IdOdontograma);
            else etiquetas = Modelo.Odontogramas.Auxiliar.HistorialPeriodontograma.obtenerEtiquetasDientes(instancia, numEmpresa, IdOdontograma);

            // Only the dictionary values are kept, in the dictionary's enumeration order, and the
            // integer keys are dropped. An empty result from the source gives an empty list, which
            // is still extended below when quadrants are requested.
            List<string> lstEtiquetas = etiquetas.Values.ToList();
            // Both conditions must hold, so in the periodontogram module the flag is ignored.
            if (modulo == ModuloOdontologico.Odontograma & incluirCuadrantes)
            { // sólo en la odontograma se incluyen los cuadrantes
                // The six extra codes are appended after the tooth tags, so callers see them last;
                // for example, a source with 32 tags yields 38 entries.
                lstEtiquetas.Add("1C");
                lstEtiquetas.Add("2C");
                lstEtiquetas.Add("3C");
                lstEtiquetas.Add("4C");
                lstEtiquetas.Add("IN");
                lstEtiquetas.Add("SU");
            }

            return lstEtiquetas;
        }

        #region campos del diagnóstico con los colores de las variables

        /// <summary>
        /// Text labels for each field of the periodontal diagnosis.
        /// </summary>
        public static string DIANGNOSTICO_COLOR = "Color";
        public static string DIANGNOSTICO_TEXTURA = "Textura";
        public static string DIANGNOSTICO_MARGENES = "Márgenes";
        public static string DIANGNOSTICO_INSERCION = "Inserción";
        public static string DIANGNOSTICO_PAPILAS = "Papila";
        public static string DIANGNOSTICO_SURCO = "Surco";
        public static string DIANGNOSTICO_CONTORNO = "Contorno";
        public static string DIANGNOSTICO_SANGRADO = "Sangrado";
        public static string DIANGNOSTICO_SUPURADO = "Supurado";
        public static string DIANGNOSTICO_PLACA = "Placa";
        public static string DIANGNOSTICO_CALCULO = "Cálculo";
        public static string DIANGNOSTICO_MANCHAS = "Manchas";
        public static string DIANGNOSTICO_PERDIDA_OSEA = "Pérdida Ósea";
        public static string DIANGNOSTICO_DEFECTOS_OSEOS = "Defectos Óseos";
        public static string DIANGNOSTICO_GINGIVITIS = "Gingivitis";
        public static string DIANGNOSTICO_PERIODONTITIS = "Periodontitis";

        #endregion campos del diagnóstico con los colores de las variables

        #region Anamnesis
        /// <summary>
        /// Names of the four anamnesis sections.
        /// </summary>
        public static string ANAMNESIS_GENERAL = "General";
        public static string ANAMNESIS_MEDICAMENTOS = "Medicamentos";
        public static string ANAMNESIS_HIGIENE_ORAL = "Higiene Oral";
        public static string ANAMNESIS_MUJER = "Mujer";
        #endregion
    }
}
