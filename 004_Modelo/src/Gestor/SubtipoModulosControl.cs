/*
 * Datos is 0 and Informes is 1, by declaration order.
 */
namespace Modelo.Gestor
{
    public enum SubtipoModulosControl
    {
        Datos,
        Informes
    }
}
