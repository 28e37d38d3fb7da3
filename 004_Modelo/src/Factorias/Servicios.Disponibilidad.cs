/*
 * Gives the Servicios factory one ServicioDisponibilidadUsuarios, created by the null-coalescing
 * assignment on the first property read and reused by every read after it.
 */
namespace Modelo.Factorias
{
    public static partial class Servicios
    {
        private static Modelo.Servicios.ServicioDisponibilidadUsuarios.ServicioDisponibilidadUsuarios _servicioDisponibilidadUsuarios;

        public static Modelo.Servicios.ServicioDisponibilidadUsuarios.ServicioDisponibilidadUsuarios ServicioDisponibilidadUsuarios
        {
            get { return _servicioDisponibilidadUsuarios ?? (_servicioDisponibilidadUsuarios = new Modelo.Servicios.ServicioDisponibilidadUsuarios.ServicioDisponibilidadUsuarios()); }
        }
    }
}
