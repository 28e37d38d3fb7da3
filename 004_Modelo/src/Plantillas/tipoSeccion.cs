/*
 * Lists section kinds Html, Etiqueta and Tabla, with values 0, 1 and 2.
 */
namespace Modelo.Plantillas
{
    public enum tipoSeccion
    {
        Html =0,
        Etiqueta = 1,
        Tabla = 2
    }
}
