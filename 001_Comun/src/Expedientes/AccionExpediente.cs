/*
 * Closes a case file identified by number and year: the case service sets its state to "Cerrado"
 * with today's date, and when the configuration enables it, an automatic history action is created
 * and its operations are run.
 */
using Modelo.Contexto;

namespace Comun.Expedientes
{
    using static Modelo.Factorias.Servicios;
    public class AccionExpediente
    {
        private ContextoUsu contexto;

        /// <summary>
        /// The context must really be a ContextoCom, because both service calls cast it to read
        /// instancia.
        /// </summary>
        public AccionExpediente(ContextoUsu contextoUsu)
        {
            contexto = contextoUsu; 
        }

        /// <summary>
        /// Being async void, it returns at the first await and the caller cannot await its
        /// completion.
        /// </summary>
        public async void CerrarExpediente(int inumexp, int iyear)
        {
            var estado = "Cerrado";
            var fechaBaja = System.DateTime.Today;
            
            //Actualiza expediente
            var expediente = ServicioExpedientes.actualizarEstadoExpediente(((ContextoCom)contexto).instancia, contexto.numEmpresa, estado, System.DateTime.Today, inumexp, iyear, contexto.configuracion);

            if (contexto.configuracion.bcreaActuCierreExp)
            {
                var informes = await ServicioHistorial.crearActuacionAutomaticaExp(((ContextoCom)contexto).instancia, contexto.numEmpresa,
                    contexto.configuracion,
                    inumexp, iyear, System.DateTime.Today, false, contexto);
                Historial.Auxiliar.ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes);
            }
        }
    }
}
