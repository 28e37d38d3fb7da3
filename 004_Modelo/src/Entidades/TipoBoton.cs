/*
 * Twelve values numbered 0 to 11 in order, from Estatico at 0 to HorasTranscurridas at 11.
 */
namespace Modelo.Entidades
{
    public enum TipoBoton
    {
        Estatico,
        Texto,
        Multiple,
        Rango,
        Otro,
        BaseDatos,
        Fecha,
        Tiempo,
        Empresa,
        Hora,
        RangoPorcentaje,
        HorasTranscurridas
    }
}
