/*
 * Lists permission modes USUARIO_MANUAL, USUARIO_AUTO and PLANTILLA, with values 0 to 2.
 */
namespace Modelo.Servicios.ServicioPermisoUsuario
{
    public enum TmodoPermiso
    {
        USUARIO_MANUAL = 0, USUARIO_AUTO =1, PLANTILLA  = 2
    }
}
