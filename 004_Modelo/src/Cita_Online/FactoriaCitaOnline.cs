namespace Modelo.Cita_Online
{
    public static class FactoriaCitaOnline
    {
        /// <summary>
        /// El gestor de Cita Online de la instancia. numEmpresa, cache y codusu no cambian el gestor:
        /// la empresa de Cita Online la fija su configuración.
        /// </summary>
        public static ICitaOnline getInstance(string instancia, int numEmpresa = 0, bool cache = false, int codusu = -1)
        {
            return new Modelo.CitaOnline.GestorCitaOnline(instancia);
        }
    }
}
