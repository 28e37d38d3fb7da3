/*
 * Helpers over the actuación history. One flattens the predefined actuación types returned for
 * level 0 into an id-to-name map. The other records, as an already completed client actuación tied
 * to an opportunity, who that opportunity was assigned or reassigned to, and stores it through
 * crearActuacionCliente.
 */
using System;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Grupos de primer nivel de las actuaciones predefinidas (id, nombre).
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> ObtenerDicGruposActuacionPredefinida(string instancia, int numEmpresa)
        {
            System.Collections.Generic.Dictionary<int, string> grupos = new System.Collections.Generic.Dictionary<int, string>();
            // A repeated id keeps the first name seen, so Add never meets a duplicate key.
            foreach (actuaciPestana pestaña in obtenerListaTiposActuacionPredefinida(instancia, numEmpresa, 0))
                if (!grupos.ContainsKey(pestaña.id))
                    grupos.Add(pestaña.id, pestaña.snombre);
            return grupos;
        }

        /// <summary>
        /// Deja en el historial de la tarea, realizada, el cambio de trabajador asignado. Con
        /// usuarioAnterior -1 no se nombra al anterior.
        /// </summary>
        public int CrearActuacionUsuarioOportunidad(string instancia, int numEmpresa, oporcli oportunidad, int usuarioAnterior = -1)
        {
            // With no current user (null, zero or negative) the new name is empty, giving the text
            // "Asignada a " with nothing after it.
            string nuevo = oportunidad.icodusu != null && oportunidad.icodusu > 0
                ? Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, oportunidad.icodusu.Value) : "";
            // Any usuarioAnterior of zero or less, not only -1, gives null and selects the
            // "Asignada a" wording below; for example, 7 gives "Reasignada de " plus user 7's
            // name, " a " and the new name.
            string anterior = usuarioAnterior > 0 ? Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, usuarioAnterior) : null;

            segcli actuacion = new segcli();
            actuacion.icodcli = oportunidad.icodcli;
            actuacion.icodopor = oportunidad.icodopor;
            actuacion.dfechaact = DateTime.Today;
            // Start and end share the current time of day, so the entry has zero length on today's
            // date.
            actuacion.horainiact = actuacion.horafinact = Modelo.Conversores.Fechas.obtenerHoraEnDateTime(DateTime.Now);
            actuacion.dfechanotificacion = DateTime.Today;
            actuacion.subusu = oportunidad.icodusu ?? 0;
            actuacion.sactuacion = anterior == null ? "Asignada a " + nuevo : "Reasignada de " + anterior + " a " + nuevo;
            // Marked as done today, so it is saved as realised history rather than as a pending
            // task.
            actuacion.acturealizada = 1;
            actuacion.fecharealizacion = DateTime.Today;
            actuacion.tipo = "Actuación";
            actuacion.tipoactu = "Actuación";

            return crearActuacionCliente(instancia, numEmpresa, actuacion);
        }
    }
}
