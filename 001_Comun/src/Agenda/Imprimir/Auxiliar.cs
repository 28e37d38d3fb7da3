/*
 * Holds string constants for the location of the stored print-format settings and the names of
 * their values, plus an integer clamp helper.
 */
namespace Comun.Agenda.Imprimir
{
    public static class Auxiliar
    {
        #region Constantes
        public const string ClaveRaiz = @"Agenda\frmConfigurarFormatoImpresion";
        public const string Root = @"Software\PlanJuridicoSQL\";
        #endregion

        #region Claves del Registro.
        public const string ClaveEstilo = "EstiloImpresion";
        public const string ClaveDesde = "Desde";
        public const string ClaveHasta = "Hasta";
        #endregion

        //http://stackoverflow.com/questions/3176602/how-to-force-a-number-to-be-in-a-range-in-c
        public static int Clamp(int value, int min, int max)
        {
            // Checks max first, so Clamp(12, 0, 10) gives 10 and Clamp(-3, 0, 10) gives 0.
            return (value > max) ? max :
                   (value < min) ? min : value;
        }
    }
}
