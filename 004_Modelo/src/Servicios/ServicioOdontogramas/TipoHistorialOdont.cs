namespace Modelo.Servicios.ServicioOdontogramas
{
    public enum TipoHistorialOdont
    {
        /// <summary>
        /// Values 0 and 1 match TipoHistorialPeriodont; PLanTratamiento exists only here.
        /// </summary>
        Tratamiento = 0, Diagnostico = 1, PLanTratamiento = 2
    }
}
