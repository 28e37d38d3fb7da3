/*
 * Creates and updates periodic series of actuaciones, both client (segcli) and expediente (segexp)
 * kinds. Every member of a series points at its first member through the _per key fields, which
 * AsignarClavesSerie copies from that first member. Creation must therefore save the first copy
 * before those keys can be filled in, then save it again. Updates fetch the members of a series
 * within a date range from the matching DAO and overwrite each one with the edited data, while
 * each member keeps its own identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Factorias;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Crea una copia de la actuación en cada fecha (con la hora de inicio y fin dadas). Todas
        /// llevan en sus claves _per la primera de la serie. A cada copia se le añaden los asistentes
        /// (alumnos, pacientes, clientes), la fase (expedientes) y, si se da el usuario, el estado de
        /// la cita. Devuelve los ids de las actuaciones creadas.
        /// </summary>
        public List<int> crearSeriePeriodica(string instancia, int numEmpresa, IActuacion actuacion, List<DateTime> fechas, DateTime? horaIni, DateTime? horaFin,
            int? idFaseActuacion, List<ISegexpClientes> alumnos, List<ISegexpClientes> pacientes, List<ISegexpClientes> clientes, bool gestionIndividual,
            string nombreUsuarioEstado, int? Icodopor = null)
        {
            List<int> ids = new List<int>();
            IActuacion primera = null;
            // Dates are handled in ascending order, so the earliest date becomes the head of the
            // series whatever order the caller used; a repeated date produces a separate copy.
            foreach (DateTime fecha in fechas.OrderBy(f => f))
            {
                IActuacion copia = (IActuacion)actuacion.Clone();
                // Clearing id and linea keeps the template's own keys off every copy; after the
                // create call, the copy's id and linea are read back as its keys.
                copia.id = 0;
                copia.linea = 0;
                copia.dfechaact = fecha.Date;
                if (horaIni.HasValue) copia.horainiact = horaIni;
                if (horaFin.HasValue) copia.horafinact = horaFin;
                // Icodopor applies only to client actuaciones and is ignored for expediente
                // copies.
                if (copia is segcli && Icodopor.HasValue) ((segcli)copia).icodopor = Icodopor;
                // From the second date onwards the head's keys are already known, so they are set
                // before the insert.
                if (primera != null) AsignarClavesSerie(copia, primera);

                if (copia is segexp)
                    crearActuacionExpediente(instancia, numEmpresa, (segexp)copia);
                else
                    crearActuacionCliente(instancia, numEmpresa, (segcli)copia);

                // The head is inserted before its own keys exist, so right after creation it is
                // pointed at itself and saved again. For example, with the 3rd, 1st and 2nd of a
                // month, the 1st is created and then updated, and the 2nd and 3rd are created
                // already pointing at it.
                if (primera == null)
                {
                    primera = copia;
                    AsignarClavesSerie(copia, primera);
                    if (copia is segexp)
                        actualizarActuacionExpediente(instancia, numEmpresa, (segexp)copia);
                    else
                        actualizarActuacionCliente(instancia, numEmpresa, (segcli)copia);
                }

                if (copia is segexp)
                {
                    segexp actuExp = (segexp)copia;
                    if (idFaseActuacion.HasValue)
                        actualizarFaseMasRecienteDeActuacion(instancia, numEmpresa, idFaseActuacion.Value, actuExp.inumexp, actuExp.iyear, actuExp.dfechaact, actuExp.linea);
                    // Attendees from all three lists are re-keyed to this copy and inserted once
                    // per date; a null list counts as empty. The same objects are reused, so after
                    // the loop they hold the keys and id of the last copy.
                    foreach (ISegexpClientes asistente in (alumnos ?? new List<ISegexpClientes>()).Concat(pacientes ?? new List<ISegexpClientes>()).Concat(clientes ?? new List<ISegexpClientes>()))
                    {
                        asistente.inumexp = actuExp.inumexp;
                        asistente.iyear = actuExp.iyear;
                        asistente.dfechaact = actuExp.dfechaact;
                        asistente.linea = actuExp.linea;
                        asistente.id = FactoriaDAOs.SegexpAlumnosDaoSqlServer.crearISegexpclientes(instancia, numEmpresa, asistente);
                    }
                }

                // A null user name skips the appointment state change.
                if (nombreUsuarioEstado != null)
                    Factorias.Servicios.ServicioEstadosCita.CambiarEstadoCita(instancia, numEmpresa, copia, nombreUsuarioEstado);

                ids.Add(copia.id);
            }
            return ids;
        }

        /// <summary>
        /// Lleva los datos de la actuación editada a las actuaciones de su serie entre las fechas
        /// dadas; cada una conserva su fecha, línea e id. Devuelve los ids actualizados.
        /// </summary>
        public List<int> actualizarSeriePeriodicaClientes(string instancia, int numEmpresa, segcli actuacion, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            List<int> ids = new List<int>();
            // Each member keeps its own id, date and linea; everything else, including the _per
            // keys carried by the edited actuación, is taken from the edited one.
            foreach (segcli actuSerie in HistorialClientesDao.obtenerActuacionesDeLaSerie(instancia, numEmpresa, actuacion, fechaDesde, fechaHasta))
            {
                segcli copia = (segcli)actuacion.Clone();
                copia.id = actuSerie.id;
                copia.dfechaact = actuSerie.dfechaact;
                copia.linea = actuSerie.linea;
                actualizarActuacionCliente(instancia, numEmpresa, copia);
                ids.Add(copia.id);
            }
            return ids;
        }

        /// <summary>
        /// Expediente counterpart of the client update. When idFaseActuacion is given, it also
        /// updates the most recent fase of each member, keyed by that member's expediente number,
        /// year, date and linea.
        /// </summary>
        public List<int> actualizarSeriePeriodicaExpedientes(string instancia, int numEmpresa, segexp actuacion, DateTime? fechaDesde, DateTime? fechaHasta, int? idFaseActuacion)
        {
            List<int> ids = new List<int>();
            foreach (segexp actuSerie in HistorialExpedientesDao.obtenerActuacionesDeLaSerie(instancia, numEmpresa, actuacion, fechaDesde, fechaHasta))
            {
                segexp copia = (segexp)actuacion.Clone();
                copia.id = actuSerie.id;
                copia.dfechaact = actuSerie.dfechaact;
                copia.linea = actuSerie.linea;
                actualizarActuacionExpediente(instancia, numEmpresa, copia);
                // The fase update follows the member update and uses the member's own date and
                // linea, not the edited actuación's.
                if (idFaseActuacion.HasValue)
                    actualizarFaseMasRecienteDeActuacion(instancia, numEmpresa, idFaseActuacion.Value, copia.inumexp, copia.iyear, copia.dfechaact, copia.linea);
                ids.Add(copia.id);
            }
            return ids;
        }

        /// <summary>
        /// Copies the head's date and linea into the _per fields, and also its expediente number
        /// and year for segexp or its client code otherwise; when applied to the head itself, the
        /// head points to itself.
        /// </summary>
        private static void AsignarClavesSerie(IActuacion actuacion, IActuacion primera)
        {
            actuacion.dfechaact_per = primera.dfechaact;
            actuacion.linea_per = primera.linea;
            if (actuacion is segexp)
            {
                ((segexp)actuacion).inumexp_per = ((segexp)primera).inumexp;
                ((segexp)actuacion).iyear_per = ((segexp)primera).iyear;
            }
            else
                ((segcli)actuacion).icodcli_per = ((segcli)primera).icodcli;
        }

        /// <summary>
        /// Alta de un asistente (alumno, paciente o cliente) en una actuación de expediente.
        /// </summary>
        public int crearISegexpclientes(string instancia, int numEmpresa, ISegexpClientes asistente)
        {
            // Passes the call straight to the DAO and returns its result unchanged;
            // crearSeriePeriodica calls the DAO directly rather than going through here.
            return FactoriaDAOs.SegexpAlumnosDaoSqlServer.crearISegexpclientes(instancia, numEmpresa, asistente);
        }
    }
}
