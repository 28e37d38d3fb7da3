/*
 * Lists four medication action states, Preparada through TomaPendiente, valued 0 to 3.
 */
namespace Modelo.Servicios.ServicioHistorial
{
    public enum TipoActuacionMed
    {
        Preparada=0, Pendiente =1, TomaRealizada=2, TomaPendiente=3
    }
}
