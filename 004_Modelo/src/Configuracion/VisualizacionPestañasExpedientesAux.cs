using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Configuracion
{
    /// <summary>
    /// Visibilidad de las pestañas del expediente guardada para cada tipo de expediente.
    /// </summary>
    public static class VisualizacionPestañasExpedientesAux
    {
        /// <summary>
        /// La visualización guardada de la pestaña para el tipo de expediente, o null si no la hay.
        /// </summary>
        public static visualizacion BuscarVisualizacionPestaña(string instancia, int numEmpresa, config configuracion, Visualizacion.IdCampos idCampo, string tipoExpediente)
        {
            return ServicioVisualizacion.buscarVisualizacionPestaña(instancia, numEmpresa, idCampo, Visualizacion.IdPaneles.pestañasExpedientes, tipoExpediente,
                Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, true);
        }
    }
}
