using Comun.Auxiliar;

namespace Comun.Cuentas.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Comprobaciones de contabilidad comunes a las pantallas de cuentas.
    /// </summary>
    public static class AuxContabilidad
    {
        /// <summary>
        /// Indica si el ejercicio está cerrado; si lo está, avisa al usuario.
        /// </summary>
        public static bool EjercicioCerrado(string instancia, int numEmpresa, int ejercicio)
        {
            if (!ServicioComun.esEjercicioCerrado(instancia, numEmpresa, ejercicio)) return false;

            MessageBoxHelper.ShowWarning("El ejercicio {0} está cerrado.", ejercicio);
            return true;
        }
    }
}
