using System;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Días laborables que hay desde fechaDesde hasta fechaHasta (los que habría que sumar a fechaDesde
        /// con CalcularProximaFechaLaborable para llegar a fechaHasta); 0 si fechaHasta no es posterior.
        /// </summary>
        public int diasLaborables(DateTime fechaDesde, DateTime fechaHasta, string instancia, int numEmpresa, int inumexp, int iyear, bool festivosJuzgado)
        {
            int dias = 0;
            DateTime fecha = fechaDesde.Date;
            while (fecha < fechaHasta.Date)
            {
                DateTime siguiente = CalcularProximaFechaLaborable(instancia, numEmpresa, inumexp, iyear, fecha, 1, true, festivosJuzgado).Date;
                if (siguiente <= fecha) break;
                fecha = siguiente;
                dias++;
            }
            return dias;
        }
    }
}
