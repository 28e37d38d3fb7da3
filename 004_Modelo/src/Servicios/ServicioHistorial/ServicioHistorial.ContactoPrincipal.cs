using System;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Pone el contacto como principal (icodContacto) de la actuación del expediente.
        /// </summary>
        public void AsignarContactoPrincipalActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int codContacto)
        {
            segexp actuacion = buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            actuacion.icodContacto = codContacto;
            actualizarActuacionExpediente(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Pone el contacto como principal (icodContacto) de la actuación del cliente.
        /// </summary>
        public void AsignarContactoPrincipalActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int codContacto)
        {
            segcli actuacion = buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea);
            actuacion.icodContacto = codContacto;
            actualizarActuacionCliente(instancia, numEmpresa, actuacion);
        }
    }
}
