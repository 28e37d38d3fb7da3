/*
 * Two callback signatures: one takes instancia, numEmpresa and an object, the other takes
 * instancia and any number of objects.
 */
namespace Modelo.Entidades.KeyManager
{
    public delegate void EntidadCreacion(string instancia, int numEmpresa, object entidad);
    public delegate void EntidadCreacionComun(string instancia, params object[] param);
}
