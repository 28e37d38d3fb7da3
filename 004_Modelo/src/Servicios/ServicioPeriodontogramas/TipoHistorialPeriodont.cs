/*
 * Lists periodontal history entry kinds: Tratamiento at 0 and Diagnostico at 1.
 */
namespace Modelo.Servicios.ServicioPeriodontogramas
{
    public enum TipoHistorialPeriodont
    {
        Tratamiento = 0, Diagnostico= 1
    }
}
