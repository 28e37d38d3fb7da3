/*
 * Enum listing the kinds of action on a plate, with Ninguna meaning no action.
 */
namespace Modelo
{
    public enum AccionPlaca { Implante, Extraccion, Estudio, Exploracion, Ninguna }
}
