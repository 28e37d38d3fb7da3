using System;
using System.Data;

namespace Modelo.Servicios.ServicioAgenda
{
    public partial class ServicioAgenda
    {
        /// <summary>
        /// Marca privada de una cita de cliente: el evento de agenda de la actuación queda privado (o deja de estarlo).
        /// </summary>
        public void MarcarCitaPrivada(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, bool privada)
        {
            AgendaDao.marcarPrivado(instancia, numEmpresa, icodcli, dfechaact, linea, privada);
        }

        /// <summary>
        /// Eventos privados del periodo: inumexp (icodcli en clientes), iyear, dfechaact, lineaact y origen (5 cliente, 1 expediente).
        /// </summary>
        public DataTable ObtenerCitasPrivadas(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin)
        {
            return AgendaDao.obtenerEventosPrivados(instancia, numEmpresa, fechaInicio, fechaFin);
        }
    }
}
