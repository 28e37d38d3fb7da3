/*
 * Returns the presentation-form list that Parametr reads from its parameter file for an instancia,
 * and clears Parametr's cache for that same file.
 */
using System.Collections.Generic;
using Modelo.Configuracion;

namespace Modelo.Servicios.ServicioObligaciones
{
    /// <summary>
    /// Servicio de obligaciones.
    /// </summary>
    public class ServicioObligaciones
    {
        public List<string> obtenerListaFormasPresentacion(string instancia)
        {
            return Parametr.obtenerContenidoFichero(instancia, Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.FormasDePresentacion));
        }

        public void BorrarCacheListaFormasPresentacion(string instancia)
        {
            // This must name the same file as the read for the clear to affect it.
            Parametr.limpiarCache(instancia, Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.FormasDePresentacion));
        }
    }
}
