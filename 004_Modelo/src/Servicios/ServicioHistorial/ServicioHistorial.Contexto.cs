/*
 * Provides overloads that take extra context arguments, such as a ContextoUsu, a graph context, an
 * operator or a logging flag, and hand the call on to the shorter overloads of the same name.
 * Those extra arguments are never read here, so calling either form has the same effect. The
 * shared class state lives in the other parts of the partial class.
 */
using System;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        public int crearActuacion(string instancia, int numEmpresa, IActuacion actuacion, ContextoUsu contexto)
        {
            return crearActuacion(instancia, numEmpresa, actuacion);
        }

        public int crearActuacionCliente(string instancia, int numEmpresa, segcli actuacion, ContextoUsu contexto)
        {
            return crearActuacionCliente(instancia, numEmpresa, actuacion);
        }

        public int crearActuacionExpediente(string instancia, int numEmpresa, segexp actuacion, ContextoUsu contexto)
        {
            return crearActuacionExpediente(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Only the first ten arguments are forwarded. idsTiposPermitidosAdjuntar, graphContext,
        /// operador and logsActivados are dropped, so they change nothing about which attachments
        /// are copied or how the copy runs.
        /// </summary>
        public int copiarActuacion(string instancia, int numEmpresa, int dctoOrigen, DateTime fechaOrigen, int lineaOrigen, int dctoDestino, int anoAntiguo, int anoNuevo, TipoCopiaActuacion tipoCopia, opcionesMoverActuacion opcionesCopia,
            System.Collections.Generic.List<int> idsTiposPermitidosAdjuntar, MicrosoftGraph.Context.MNGraphContext graphContext, Operador operador, bool logsActivados)
        {
            return copiarActuacion(instancia, numEmpresa, dctoOrigen, fechaOrigen, lineaOrigen, dctoDestino, anoAntiguo, anoNuevo, tipoCopia, opcionesCopia);
        }

        public int actualizarActuacionCliente(string instancia, int numEmpresa, segcli actuacion, DateTime? nuevaFecha, bool office, bool cambiarEstadoCita, string nombreUsuario, ContextoUsu contexto)
        {
            return actualizarActuacionCliente(instancia, numEmpresa, actuacion, nuevaFecha, office, cambiarEstadoCita, nombreUsuario);
        }

        public int actualizarActuacionExpediente(string instancia, int numEmpresa, segexp actuacion, DateTime? fechaNueva, bool office, bool cambiarEstadoCita, string nombreUsuario, ContextoUsu contexto)
        {
            return actualizarActuacionExpediente(instancia, numEmpresa, actuacion, fechaNueva, office, cambiarEstadoCita, nombreUsuario);
        }
    }
}
