/*
 * Five explicit values, 0 to 4, with CUOTA first.
 */
namespace Modelo.Gestor.Auxiliar
{
    public enum TipoReportePersonalizado
    {
        CUOTA = 0,
        FUERA_CUOTA = 1,
        MATERIAL = 2,
        MATERIAL_ELECTRICO = 3,
        DETALLE_MATERIAL_ELECTRICO = 4
    }
}
