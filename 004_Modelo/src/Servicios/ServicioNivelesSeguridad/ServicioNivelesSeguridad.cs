using System.Collections.Generic;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioNivelesSeguridad
{
    /// <summary>
    /// Niveles de privacidad de la empresa (tabla nivelpermisos). Los lee ServicioComun.
    /// </summary>
    public class ServicioNivelesSeguridad
    {
        public List<nivelpermisos> obtenerNivelesPermisos(string instancia, int numEmpresa, bool obtenerNivelMaestro = false, bool encriptarMD5 = true)
        {
            return Factorias.Servicios.ServicioComun.obtenerNivelesPermisos(instancia, numEmpresa, obtenerNivelMaestro, encriptarMD5);
        }

        public nivelpermisos ObtenerNivelPermisos(string instancia, int numEmpresa, int nivel)
        {
            return Factorias.Servicios.ServicioComun.obtenerNivelPermisos(instancia, numEmpresa, nivel);
        }

        public nivelpermisos BuscarNivelMaestro(ContextoUsu contexto)
        {
            return ObtenerNivelPermisos(contexto.instancia, contexto.numEmpresa, ServicioComun.ServicioComun.NIVEL_MAESTRO);
        }

        /// <summary>
        /// Los niveles no tienen nombre predefinido: devuelve null y se usa la descripción guardada.
        /// </summary>
        public string ObtenerDescripcionNivelPredefinido(int nivel, bool mostrarNumero)
        {
            return null;
        }
    }
}
