/*
 * Declares the action permissions and the kinds of action that operator permission checks use.
 */
namespace Modelo.Servicios.ServicioOperador
{
    public class OperadorPermisoAccion
    {
        public enum PermisoAccion
        {
            DocManagerAbrir,
            BonosCobrosCrearIrBonos,
            BonosCobrosBorrar,
            BonosCobrosModificarIrBonos,
            /// <summary>
            /// EditRPA is pinned to 78; the first four members take 0 to 3.
            /// </summary>
            EditRPA = 78
        }

        public enum PermisoTipoAccion
        {
            Nueva,
            Editar,
            Modificar,
            Eliminar,
            Duplicar
        }
    }
}
