/*
 * Defines two enums: TipoActuacion, with four action kinds valued 0 to 3, and EstadoActuacion,
 * with six states valued 0 to 5 that carry Description display labels, starting with DESCONOCIDO
 * at 0.
 */
using System.ComponentModel;

namespace Modelo.Servicios.ServicioHistorial
{
    public enum TipoActuacion
    {
        Actuacion =0, Senhalamiento=1, Vencimiento=2, Plan_Trabajo =3
    }

    public enum EstadoActuacion
    {
        [Description("Desconocido")] DESCONOCIDO =0, [Description("Pendiente")] PENDIENTE=1, [Description("En curso")] EN_CURSO=2, 
        [Description("Cancelada")] CANCELADA=3, [Description("Confirmada")] CONFIRMADA=4, [Description("Realizada")] REALIZADA=5
    }
}
