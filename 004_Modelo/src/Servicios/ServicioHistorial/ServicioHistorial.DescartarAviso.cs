using System;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Descarta el aviso de vencimiento de una actuación de cliente: quita la alarma y guarda la actuación.
        /// </summary>
        public void DescartarAvisoCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            segcli actuacion = buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, false);
            if (actuacion == null) return;
            actuacion.alarmaven = 0;
            actuacion.indexalven = 0;
            actualizarActuacionCliente(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Descarta el aviso de vencimiento de una actuación de expediente: quita la alarma y guarda la actuación.
        /// </summary>
        public void DescartarAvisoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            segexp actuacion = buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, false);
            if (actuacion == null) return;
            actuacion.alarmaven = 0;
            actuacion.indexalven = 0;
            actualizarActuacionExpediente(instancia, numEmpresa, actuacion);
        }
    }
}
