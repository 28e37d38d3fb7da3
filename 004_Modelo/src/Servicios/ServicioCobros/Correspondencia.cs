/*
 * Yes/no correspondence flag with explicit values No = 0 and Si = 1.
 */
namespace Modelo.Servicios.ServicioCobros
{
    public enum Correspondencia
    {
        No = 0,
        Si = 1
    }
}
