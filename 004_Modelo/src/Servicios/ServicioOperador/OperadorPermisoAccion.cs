namespace Modelo.Servicios.ServicioOperador
{
    public class OperadorPermisoAccion
    {
        public enum PermisoAccion
        {
            DocManagerAbrir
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
