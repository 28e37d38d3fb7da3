/*
 * Links clients to an expediente, identified by instancia, numEmpresa, inumexp and year, in six
 * roles: terceros, pacientes, alumnos, mutuas, voluntarios and tercera edad. It also keeps one
 * main code per role on the expedien record (codcliotro, codpaciente, codalumno, codmutua,
 * codvoluntario, codterceraedad) in step with those links. Adding a link fills the main code only
 * when it is null or -1. Removing the client that holds it promotes the first remaining client of
 * that role, or clears it. Shared return codes: -1 main code untouched, a positive value is the
 * new main code, -2 duplicate refused or none left. Paciente and alumno methods given a config
 * also refresh course occupancy and write a realized "Histórico" segcli entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Data;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        // ******************   3n0 (tipo 0)

        /// <summary>
        /// Añade un tercero a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="exclipro"></param>
        /// <returns></returns>
        public int anhadirTerceroAExpediente(string instancia, int numEmpresa, exclipro exclipro)
        {
            // Stays -1 when the expediente already had a tercero in codcliotro; the new code is
            // returned only when it fills an empty slot.
            int devolver = -1;
            try
            {
                // Read before crearExclipro, so the check below sees codcliotro as it was before
                // this tercero was linked.
                expedien exped = ExpedientesDao.Find(instancia, numEmpresa, exclipro.inumexp, exclipro.iyear, true);

                // The link row is inserted whether or not this tercero becomes the main one, so an
                // expediente can hold several terceros while codcliotro names only one of them.
                ExpedientesDao.crearExclipro(instancia, numEmpresa, exclipro);

                // Si no quedan asignados como tercero, lo ponemos en el campo 'codcliotro'
                if (exped.codcliotro == null || exped.codcliotro == -1)
                {
                    // Both null and -1 count as empty. Example: codcliotro -1 and icodcli 42 gives
                    // codcliotro 42 and a return of 42; codcliotro 17 stays 17 and the method
                    // returns -1.
                    exped.codcliotro = exclipro.icodcli;

                    devolver = exclipro.icodcli;

                    // The expedien record is written only in this branch; linking a secondary
                    // tercero leaves it untouched.
                    ExpedientesDao.Update(instancia, numEmpresa, exped);
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                // Unlike the paciente, alumno and mutua methods, the tercero methods log and
                // rethrow the original exception instead of replacing it with a fixed message.
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // A bare throw keeps the original type and stack trace; the sibling catch below
                // does not see it, because C# never passes an exception thrown inside one catch
                // clause to another clause of the same try.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is logged in full with the "Excepción no contemplada" prefix
                // and rethrown as is, so callers still receive the original exception type.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

            return devolver;
        }

        /// <summary>
        /// Obtiene todos los expedientes que tienen al tercero como participante
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcliTercero"></param>
        /// <returns></returns>
        public List<expedien> ObtenerExpedientesDeTercero(string instancia, int numEmpresa, int icodcliTercero)
        {
            try
            {
                // Returns the exclipro link rows that carry this tercero's code, across all
                // expedientes of the empresa.
                List<exclipro> excliprosExpediente = ExpedientesDao.buscarExcliprosPorCodCliente(instancia, numEmpresa, icodcliTercero);
                // One buscarExpediente call per link row, in row order. No rows gives an empty
                // list, and two rows for the same inumexp and iyear give that expediente twice.
                List<expedien> expedientes = excliprosExpediente.Select(ex =>
                             buscarExpediente(instancia, numEmpresa, ex.inumexp, ex.iyear, true)).ToList();
                return expedientes;
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                // A failure while resolving any single row aborts the whole call; no partial list
                // is returned.
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Borra un tercero de un expediente y proporciona el siguiente tercero que se encuentre en el mismo 
        /// (o un caso especial si no encuentra un tercero disponible)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="linea"></param>
        /// <param name="icodcliotro"></param>
        /// <returns></returns>
        public int borrarTerceroDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear,
                                           int linea, int icodcliotro)
        {
            // -1 means the removed tercero was not codcliotro, so the expediente is left as it
            // was.
            int devolver = -1;
            try
            {
                // Removed first, so the query for remaining terceros below runs after the link is
                // gone.
                ExpedientesDao.borrarClienteDeExpediente(instancia, numEmpresa, inumexp, iyear, icodcliotro);

                // Se actualiza el codcliotro del expediente
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);
                // Only when the removed code is the main one does codcliotro need a replacement;
                // otherwise the expedien record is never written.
                if (expediente.codcliotro == icodcliotro)
                {
                    DataTable tercerosExpediente = ExpedientesDao.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, 
                                                                                            ServicioClientes.ServicioClientes.tipoCliente.Tercero);

                    // The first row returned for tipoCliente.Tercero wins, so the choice depends
                    // on the query's row order. Example: remaining terceros 12 then 15 gives 12;
                    // no rows gives null.
                    int? codigoSiguienteTercero = tercerosExpediente.Rows.Count == 0 ? (int?)null : (int)tercerosExpediente.Rows[0]["icodcli"];
                    expediente.codcliotro = codigoSiguienteTercero;
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                    // -2 tells the caller that no tercero is left and codcliotro is now null,
                    // which differs from -1, meaning the removed one was not the main tercero.
                    devolver = codigoSiguienteTercero == null ? -2 : (int)codigoSiguienteTercero;
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

            return devolver;
        }

        // PACIENTES

        /// <summary>
        /// Añade un paciente a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="icodpaciente"></param>
        /// <returns></returns>
        public int anhadirPacienteAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodpaciente)
        {
            // Convenience overload with all six estados null. It ends in the enlace overload with
            // a null config, so there is no occupancy update, no history entry and no duplicate
            // check.
            return anhadirPacienteAExpediente(instancia, numEmpresa, inumexp, anho, icodpaciente, null, null, null, null, null, null);
        }

        public int anhadirPacienteAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodpaciente,
                                            string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
        {
            // Only the keys and estados are set here; estadocurso and the dates stay empty for the
            // main overload to fill with defaults.
            exppacientes enlace = new exppacientes
            {
                inumexp = inumexp,
                iyear = anho,
                icodcli = icodpaciente,
                estado1 = estado1,
                estado2 = estado2,
                estado3 = estado3,
                estado4 = estado4,
                estado5 = estado5,
                estado6 = estado6
            };

            // evitarDuplicados and esTraspaso keep their default false.
            return anhadirPacienteAExpediente(instancia, numEmpresa, enlace, null);
        }

        /// <summary>
        /// Añade un paciente a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="enlace"></param>
        /// <param name="configuracion"></param>
        /// <param name="evitarDuplicados"></param>
        /// <param name="esTraspaso"></param>
        /// <returns></returns>
        public int anhadirPacienteAExpediente(string instancia, int numEmpresa, exppacientes enlace, config configuracion,
                                              bool evitarDuplicados = false, bool esTraspaso = false)
        {
            // Results: -2 when a duplicate is refused, the paciente code when it became
            // codpaciente, otherwise -1, even if the expediente was saved for occupancy.
            int devolver = -1;

            bool yaExisteExpediente = false;
            // The duplicate lookup only runs on request; when evitarDuplicados is false, a
            // repeated paciente goes straight to the insert.
            if (evitarDuplicados)
            {
                exppacientes existePacente = ExpedientesDao.buscarExppacientesPorCodPaciente(instancia, numEmpresa,
                                                                enlace.inumexp, enlace.iyear, enlace.icodcli);
                yaExisteExpediente = existePacente != null;
            }

            // This exit sits before the try and before any defaults, so nothing is logged and the
            // caller's enlace is returned unmodified.
            if (yaExisteExpediente)
                return -2;

            try
            {
                // Defaults are written into the caller's enlace object, so after the call the
                // caller sees the filled estadocurso and dates.
                if (string.IsNullOrEmpty(enlace.estadocurso))
                    enlace.estadocurso = ESTADOMATRICULADO;
                // DateTime.Today carries no time part.
                if (enlace.dfechaalta == null)
                    enlace.dfechaalta = DateTime.Today;
                // Checked after estadocurso gets its default, so a link passed with no estado gets
                // both ESTADOMATRICULADO and today's dfmatricula; a link passed with another
                // estado keeps dfmatricula null.
                if (enlace.estadocurso == ESTADOMATRICULADO && enlace.dfmatricula == null)
                    enlace.dfmatricula = DateTime.Today;

                // Collects the reasons to save the expediente so that Update runs at most once, at
                // the end.
                bool cambios = false;
                // Read before the link insert, so codpaciente reflects the state before this
                // paciente was added.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, enlace.inumexp, enlace.iyear, true);

                ExpedientesDao.anhadirPacienteAExpediente(instancia, numEmpresa, enlace);

                // Se añade a la estructura inicial de 'expediente' 
                if (expediente.codpaciente == null || expediente.codpaciente == -1)
                {
                    // Filled only when empty (null or -1). Example: codpaciente null and icodcli
                    // 42 gives codpaciente 42 and a return of 42; an existing codpaciente 17 is
                    // kept.
                    expediente.codpaciente = enlace.icodcli;

                    devolver = enlace.icodcli;

                    cambios = true;
                }

                // Se updatea el campo de ocupación del curso
                if (configuracion != null)
                {
                    // Runs only when a config is given, with the expediente loaded above. cambios
                    // is then forced true, so that object is saved below even when codpaciente was
                    // already set.
                    actualizarOcupacionCurso(instancia, numEmpresa, expediente, configuracion, ServicioClientes.ServicioClientes.tipoCliente.Paciente);

                    cambios = true;

                    //  Creamos esto en 'segcli' para que quede registro ya que en 'clientes' no nos permite poner una descripcicon más larga
                    if (configuracion.baltaactumodif_Paciente && !esTraspaso)
                    {
                        // Written only when baltaactumodif_Paciente is on and the call is not a
                        // traspaso. The text joins the estadocurso applied above with the
                        // expediente's descripcion.
                        string descripcion = string.Format("Alta como {0} en {1}", enlace.estadocurso, expediente.descripcion);
                        // The entry is stored against the paciente's code and marked as already
                        // carried out.
                        crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, enlace.icodcli, descripcion);
                    }
                }

                // One write covers both the new main code and the occupancy refresh; the history
                // entry has already been created by this point.
                if (cambios) ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The full exception is logged, then replaced by a plain Exception with a fixed
                // message. The generic handler below does not catch this new one, so this message
                // reaches the caller.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Callers get only this fixed message and no inner exception; the original details
                // survive only in the log.
                throw new Exception("Error al asociar un Paciente al expediente");
            }

            return devolver;
        }

        /// <summary>
        /// Borra un paciente de un expediente y proporciona el siguiente paciente que se encuentre en el mismo 
        /// (o un caso especial si no encuentra un paciente disponible)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="linea"></param>
        /// <param name="icodpaciente"></param>
        /// <returns></returns>
        public int borrarPacienteDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodpaciente)
        {
            // Passes a null config, so occupancy and history are skipped and esTraspaso stays
            // false.
            return borrarPacienteDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodpaciente, null);
        }

        public int borrarPacienteDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea,
                                               int icodpaciente, config configuracion, bool esTraspaso = false)
        {
            // -1 means the removed paciente was not codpaciente; -2 means it was and no paciente
            // remains.
            int devolver = -1;
            // The same tipo drives the delete and the later lookup of remaining pacientes.
            ServicioClientes.ServicioClientes.tipoCliente tipo = ServicioClientes.ServicioClientes.tipoCliente.Paciente;
            try
            {
                // The link goes first, so the later lookup of remaining pacientes no longer sees
                // it.
                ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodpaciente, tipo);

                bool cambios = false;
                // Loaded after the delete; codpaciente still holds whatever it held before the
                // removal.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                // Se quita el paciente de las actuaciones del expediente que no estén realizadas
                DataTable actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpediente(instancia, numEmpresa, inumexp, iyear, false);
                foreach (DataRow fila in actuaciones.Rows)
                {
                    // dfechaact and linea identify each actuación for eliminarPacienteDeActuacion.
                    // Field<DateTime> and Field<int> throw on a null cell, which ends in the
                    // generic handler.
                    DateTime dfechaact = fila.Field<DateTime>("dfechaact");
                    int lineaAct = fila.Field<int>("linea");
                    // The column must come back as a 16-bit integer, because Field<short> cannot
                    // cast any other boxed type.
                    short acturealizada = fila.Field<short>("acturealizada");

                    // Only the value 1 counts as carried out and is left alone; any other value
                    // removes the paciente from that actuación.
                    if (acturealizada == 1)
                    { }
                    else
                    {
                        // One call per pending actuación; the same inumexp and iyear are used for
                        // every row.
                        Modelo.Factorias.Servicios.ServicioHistorial.eliminarPacienteDeActuacion(instancia, numEmpresa, icodpaciente, inumexp, iyear, dfechaact, lineaAct);
                    }
                }

                //Se actualiza el codpaciente del expediente
                if (expediente.codpaciente == icodpaciente)
                {
                    // Runs only when the removed paciente held codpaciente, and reads the links
                    // left after the delete above.
                    DataTable pacientesExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipo);

                    int? codigoSiguientePaciente = null;
                    // Example: remaining rows 30 then 8 gives codpaciente 30 and a return of 30;
                    // no rows leaves it null and returns -2.
                    if (pacientesExpediente.Rows.Count != 0) codigoSiguientePaciente = (int)pacientesExpediente.Rows[0]["icodcli"];
                    expediente.codpaciente = codigoSiguientePaciente;
                    // Set even when the new value is null, so clearing codpaciente is also saved.
                    cambios = true;
                    devolver = codigoSiguientePaciente == null ? -2 : (int)codigoSiguientePaciente;
                }

                // Se updatea el campo de ocupación del curso
                if (configuracion != null)
                {
                    // Occupancy is recomputed after the link and the pending actuación entries are
                    // already gone.
                    actualizarOcupacionCurso(instancia, numEmpresa, expediente, configuracion, ServicioClientes.ServicioClientes.tipoCliente.Paciente);

                    cambios = true;

                    //  Creamos esto en 'segcli' para que quede registro ya que en 'clientes' no nos permite poner una descripcicon más larga
                    if (configuracion.baltaactumodif_Paciente && !esTraspaso)
                    {
                        // The removal note is added only when baltaactumodif_Paciente is on and
                        // the call is not a traspaso; it is stored against the removed paciente's
                        // code.
                        string descripcion = string.Format("Baja en {0}", expediente.descripcion);
                        crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, icodpaciente, descripcion);
                    }
                }

                // Saves at most once, covering both the promoted codpaciente and the occupancy
                // refresh.
                if (cambios) ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Same replacement as in the add path: the logged exception becomes a plain
                // Exception with a fixed message.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Only this fixed message reaches the caller.
                throw new Exception("Error al eliminar un paciente del expediente");
            }

            return devolver;
        }

        // ALUMNOS

        public int ObtenerLineaExpAlumnos(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            // Delegates straight to the DAO, with no logging or exception wrapping.
            return ExpedientesDao.ObtenerLineaExpAlumnos(instancia, numEmpresa, inumexp, iyear, linea);
        }

        /// <summary>
        /// Añade un alumno a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="icodalumno"></param>
        /// <returns></returns>
        public int anhadirAlumnoAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodalumno)
        {
            // Same shape as the paciente convenience overload: null estados, null config, no
            // duplicate check.
            return anhadirAlumnoAExpediente(instancia, numEmpresa, inumexp, anho, icodalumno, null, null, null, null, null, null);
        }

        public int anhadirAlumnoAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodalumno,
                                            string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
        {
            // Only keys and estados are set; the main overload fills in estadocurso and the dates.
            expalumnos enlace = new expalumnos
            {
                inumexp = inumexp,
                iyear = anho,
                icodcli = icodalumno,
                estado1 = estado1,
                estado2 = estado2,
                estado3 = estado3,
                estado4 = estado4,
                estado5 = estado5,
                estado6 = estado6
            };

            // Null config, so there is no occupancy update or history entry.
            return anhadirAlumnoAExpediente(instancia, numEmpresa, enlace, null);
        }

        /// <summary>
        /// Añade un alumno a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="enlace"></param>
        /// <param name="configuracion"></param>
        /// <param name="evitarDuplicados"></param>
        /// <returns></returns>
        public int anhadirAlumnoAExpediente(string instancia, int numEmpresa, expalumnos enlace, config configuracion,
                                            bool evitarDuplicados = false, bool esTraspaso = false)
        {
            // -2 duplicate refused, the alumno code when it became codalumno, otherwise -1.
            int devolver = -1;

            bool yaExisteExpediente = false;
            if (evitarDuplicados)
            {
                expalumnos existeAlumno = ExpedientesDao.buscarExpalumnosPorAlumno(instancia, numEmpresa,
                                                                enlace.inumexp, enlace.iyear, enlace.icodcli);
                // Any existing expalumnos row for this alumno on the same inumexp and iyear counts
                // as a duplicate.
                yaExisteExpediente = existeAlumno != null;
            }

            if (yaExisteExpediente)
                return -2;

            try
            {
                // These defaults mutate the caller's enlace, exactly as in the paciente path.
                if (string.IsNullOrEmpty(enlace.estadocurso)) enlace.estadocurso = ESTADOMATRICULADO;
                if (enlace.dfechaalta == null) enlace.dfechaalta = DateTime.Today;
                if (enlace.estadocurso == ESTADOMATRICULADO && enlace.dfmatricula == null) enlace.dfmatricula = DateTime.Today;
                // Alumno only: an enlace passed with ESTADOBAJA and no dfechabaja gets today's
                // date. The paciente path sets no baja date.
                if (enlace.estadocurso == ESTADOBAJA && enlace.dfechabaja == null) enlace.dfechabaja = DateTime.Today;

                bool cambios = false;
                // Loaded before the insert, so codalumno shows the pre-existing main alumno.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, enlace.inumexp, enlace.iyear, true);

                // Inserted even when codalumno is already set, so several alumnos can be linked
                // while only one is the main one.
                ExpedientesDao.anhadirAlumnoAExpediente(instancia, numEmpresa, enlace);

                // Se añade a la estructura inicial de 'expediente' 
                if (expediente.codalumno == null || expediente.codalumno == -1)
                {
                    // Null or -1 counts as empty. Example: codalumno -1 and icodcli 5 gives 5 and
                    // a return of 5.
                    expediente.codalumno = enlace.icodcli;

                    devolver = enlace.icodcli;

                    cambios = true;
                }

                // Se updatea el campo de ocupación del curso
                if (configuracion != null)
                {
                    // Same occupancy refresh as for pacientes, with tipoCliente.Alumno; cambios is
                    // forced true so the expediente is saved.
                    actualizarOcupacionCurso(instancia, numEmpresa, expediente, configuracion, ServicioClientes.ServicioClientes.tipoCliente.Alumno);

                    cambios = true;

                    //  Creamos esto en 'segcli' para que quede registro ya que en 'clientes' no nos permite poner una descripcicon más larga
                    if (configuracion.baltaactumodif_Alumno && !esTraspaso)
                    {
                        // Controlled by baltaactumodif_Alumno, not the paciente flag, and skipped
                        // on traspaso.
                        string descripcion = string.Format("Alta como {0} en {1}", enlace.estadocurso, expediente.descripcion);
                        crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, enlace.icodcli, descripcion);
                    }
                }

                // The single save for the new main code and the occupancy refresh.
                if (cambios) ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // A not-found error is logged and reaches the caller as this fixed message only.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Any other failure is logged and surfaces with this fixed message and no inner
                // exception.
                throw new Exception("Error al asociar un Alumno al expediente");
            }

            return devolver;
        }

        /// <summary>
        /// Borra un alumno de un expediente y proporciona el siguiente alumno que se encuentre en el mismo 
        /// (o un caso especial si no encuentra un alumno disponible)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="linea"></param>
        /// <param name="icodalumno"></param>
        /// <returns></returns>
        public int borrarAlumnoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodalumno)
        {
            // Null config and the defaults eliminarCobros false and esTraspaso false, so pending
            // cobros are kept.
            return borrarAlumnoDeExpediente(instancia, numEmpresa, inumexp, iyear, linea, icodalumno, null);
        }

        public int borrarAlumnoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea,
                                            int icodalumno, config configuracion, bool eliminarCobros = false, bool esTraspaso = false)
        {
            // -1 means the removed alumno was not codalumno; -2 means no alumno is left.
            int devolver = -1;
            ServicioClientes.ServicioClientes.tipoCliente tipo = ServicioClientes.ServicioClientes.tipoCliente.Alumno;
            try
            {
                // Runs before the link is removed and is keyed by linea, not by icodalumno, so the
                // caller must pass the line that matches this alumno.
                if (eliminarCobros) Modelo.Factorias.Servicios.ServicioCobros.EliminarCobrosPendientesAAlumnos(instancia, numEmpresa, inumexp, iyear, linea);

                // Deleted before the remaining-alumno query below.
                ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodalumno, tipo);

                // Se quita el alumno de las actuaciones del expediente que no estén realizadas
                DataTable actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpediente(instancia, numEmpresa, inumexp, iyear, false);
                // Here the actuación cleanup comes before loading the expediente; the paciente
                // path loads it first. Neither order affects the other's data.
                foreach (DataRow fila in actuaciones.Rows)
                {
                    DateTime dfechaact = fila.Field<DateTime>("dfechaact");
                    int lineaAct = fila.Field<int>("linea");
                    // Must come back as a 16-bit integer for Field<short>; a null cell throws into
                    // the generic handler.
                    short acturealizada = fila.Field<short>("acturealizada");

                    // Only actuaciones marked 1 are kept as they are; every other value removes
                    // the alumno from them.
                    if (acturealizada == 1)
                    { }
                    else
                    {
                        // Called with the date and line read from each pending row.
                        Modelo.Factorias.Servicios.ServicioHistorial.eliminarAlumnoDeActuacion(instancia, numEmpresa, icodalumno, inumexp, iyear, dfechaact, lineaAct);
                    }
                }

                bool cambios = false;
                // Loaded after the delete and the actuación cleanup; codalumno still holds its
                // previous value.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                //Se actualiza el codalumno del expediente
                if (expediente.codalumno == icodalumno)
                {
                    // Only reached when the removed alumno was codalumno; lists the alumnos still
                    // linked.
                    DataTable alumnosExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipo);

                    int? codigoSiguienteAlumno = null;
                    // Example: remaining alumnos 11 then 4 gives codalumno 11; no rows leaves null
                    // and returns -2.
                    if (alumnosExpediente.Rows.Count != 0) codigoSiguienteAlumno = (int)alumnosExpediente.Rows[0]["icodcli"];
                    expediente.codalumno = codigoSiguienteAlumno;
                    cambios = true;
                    devolver = codigoSiguienteAlumno == null ? -2 : (int)codigoSiguienteAlumno;
                }

                // Se updatea el campo de ocupación del curso
                if (configuracion != null)
                {
                    // Occupancy reflects the expediente after the removal.
                    actualizarOcupacionCurso(instancia, numEmpresa, expediente, configuracion, ServicioClientes.ServicioClientes.tipoCliente.Alumno);

                    cambios = true;

                    //  Creamos esto en 'segcli' para que quede registro ya que en 'clientes' no nos permite poner una descripcicon más larga
                    if (configuracion.baltaactumodif_Alumno && !esTraspaso)
                    {
                        // The "Baja en" note is added under the alumno flag and skipped on
                        // traspaso, stored against the removed alumno.
                        string descripcion = string.Format("Baja en {0}", expediente.descripcion);
                        crearActuacionCambioEstadoAlumnoEnCurso(instancia, numEmpresa, icodalumno, descripcion);
                    }
                }

                // Saves once, covering the promoted or cleared codalumno and the occupancy
                // refresh.
                if (cambios) ExpedientesDao.Update(instancia, numEmpresa, expediente);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Logged, then surfaced as this fixed message.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Callers get only this text; the cause stays in the log.
                throw new Exception("Error al eliminar un Alumno del expediente");
            }

            return devolver;
        }

        /// <summary>
        /// Builds one segcli history row for a client, marked done and kept off the agenda, and
        /// stores it through ServicioHistorial. The add and remove methods call it for alta and
        /// baja notes.
        /// </summary>
        public void crearActuacionCambioEstadoAlumnoEnCurso(string instancia, int numEmpresa, int icodalumno, string descripcion, DateTime? fechaRealizacion = null)
        {
            segcli actuacion = new segcli();
            // Read once, so the notification date and both hour fields come from the same instant.
            DateTime fechaAhora = DateTime.Now;

            actuacion.dfechanotificacion = fechaAhora.Date;
            // When fechaRealizacion is given, dfechaact and fecharealizacion take it unchanged,
            // time included; otherwise both get today's date at midnight. The hours below always
            // use the current time.
            actuacion.dfechaact = fechaRealizacion != null ? (DateTime)fechaRealizacion : fechaAhora.Date;
            actuacion.fecharealizacion = fechaRealizacion != null ? (DateTime)fechaRealizacion : fechaAhora.Date;
            // The chained assignment gives start and end the same value, so the entry has zero
            // duration.
            actuacion.horainiact = actuacion.horafinact = Fechas.obtenerHoraEnDateTime(fechaAhora);
            actuacion.icodcli = icodalumno;
            actuacion.sactuacion = descripcion;
            actuacion.tipo = "Histórico";
            // 1 is the value the removal loops in this class treat as carried out and leave
            // untouched.
            actuacion.acturealizada = 1;
            actuacion.agenda = (short)0;

            // The row is persisted here; nothing is returned to the caller.
            Modelo.Factorias.Servicios.ServicioHistorial.crearActuacion(instancia, numEmpresa, actuacion);
        }

        // ********************************  Mutuas  (tipo 1)

        /// <summary>
        /// Añade una mutua a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="icodmutua"></param>
        /// <returns></returns>
        public int anhadirMutuaAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodmutua)
        {
            // Passes six null estados to the full overload.
            return anhadirMutuaAExpediente(instancia, numEmpresa, inumexp, anho, icodmutua, null, null, null, null, null, null);
        }

        /// <summary>
        /// Añade una mutua a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodmutua"></param>
        /// <returns></returns>
        public int anhadirMutuaAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodmutua,
                                            string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
        {
            // -1 unless codmutua was empty and is now set to icodmutua.
            int devolver = -1;
            ServicioClientes.ServicioClientes.tipoCliente tipo = ServicioClientes.ServicioClientes.tipoCliente.Mutua;
            try
            {
                // Loaded before the link is added, so codmutua shows the prior main mutua.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

                // Generic insert with tipo Mutua and the six estados; there is no duplicate check,
                // no occupancy refresh and no history entry in this path.
                ExpedientesDao.anhadirClienteGenericoAExpediente(instancia, numEmpresa, inumexp, anho,
                                                icodmutua, estado1, estado2, estado3, estado4, estado5, estado6, tipo);

                // Se añade a la estructura inicial de expediente
                if (expediente.codmutua == null || expediente.codmutua == -1)
                {
                    // Null or -1 counts as empty. Example: codmutua null and icodmutua 3 gives 3
                    // and a return of 3.
                    expediente.codmutua = icodmutua;

                    devolver = icodmutua;

                    // Saved only when the main code changes.
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // A not-found error becomes a plain Exception with this fixed message after
                // logging.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The original exception is only logged; the caller sees this text.
                throw new Exception("Error al asociar un Mutua al expediente");
            }

            return devolver;
        }

        /// <summary>
        /// Borra un mutua de un expediente y proporciona el siguiente mutua que se encuentre en el mismo 
        /// (o un caso especial si no encuentra un mutua disponible)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="linea"></param>
        /// <param name="icodmutua"></param>
        /// <returns></returns>
        public int borrarMutuaDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodmutua)
        {
            // -1 means the removed mutua was not codmutua; -2 means it was and none remain.
            int devolver = -1;
            ServicioClientes.ServicioClientes.tipoCliente tipo = ServicioClientes.ServicioClientes.tipoCliente.Mutua;
            try
            {
                // The link is deleted first, so the lookup below only sees the remaining mutuas.
                ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodmutua, tipo);

                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                //Se actualiza el codmutua del expediente
                if (expediente.codmutua == icodmutua)
                {
                    // Only when the removed mutua was the main one.
                    DataTable mutuasExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipo);

                    // The first remaining row wins. Example: mutuas 9 then 2 left gives 9; an
                    // empty table gives null.
                    int? codigoSiguienteMutua = mutuasExpediente.Rows.Count == 0 ? (int?)null : (int)mutuasExpediente.Rows[0]["icodcli"];
                    expediente.codmutua = codigoSiguienteMutua;
                    // Saved even when the value becomes null, so a cleared codmutua is stored.
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                    devolver = codigoSiguienteMutua == null ? -2 : (int)codigoSiguienteMutua;
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Not-found becomes this fixed message after logging.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Other failures surface as this fixed message only.
                throw new Exception("Error al eliminar un Mutua del expediente");
            }

            return devolver;
        }

        // 4n0 (tipo 4)

        /// <summary>
        /// Añade un voluntario a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="icodvoluntario"></param>
        /// <returns></returns>
        public int anhadirVoluntarioAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodvoluntario)
        {
            // Passes six null estados to the full overload.
            return anhadirVoluntarioAExpediente(instancia, numEmpresa, inumexp, anho, icodvoluntario, null, null, null, null, null, null);
        }

        /// <summary>
        /// Añade un voluntario a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodvoluntario"></param>
        /// <returns></returns>
        public int anhadirVoluntarioAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodvoluntario,
                                            string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
        {
            // -1 unless codvoluntario was empty and is now set.
            int devolver = -1;
            ServicioClientes.ServicioClientes.tipoCliente tipo = ServicioClientes.ServicioClientes.tipoCliente.Voluntario;
            try
            {
                // Loaded before the insert, so the empty check sees the prior main voluntario.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

                // Same generic insert as for mutuas, with tipo Voluntario; there is no duplicate
                // check.
                ExpedientesDao.anhadirClienteGenericoAExpediente(instancia, numEmpresa, inumexp, anho,
                                                icodvoluntario, estado1, estado2, estado3, estado4, estado5, estado6, tipo);

                // Se añade a la estructura inicial de expediente
                if (expediente.codvoluntario == null || expediente.codvoluntario == -1)
                {
                    // Null or -1 counts as empty; an existing voluntario code is kept and the
                    // method returns -1.
                    expediente.codvoluntario = icodvoluntario;

                    devolver = icodvoluntario;

                    // Written only when codvoluntario changes.
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Logged, then replaced by this fixed message.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Only this text reaches the caller.
                throw new Exception("Error al asociar un Voluntario al expediente");
            }

            return devolver;
        }

        /// <summary>
        /// Borra un voluntario de un expediente y proporciona el siguiente voluntario que se encuentre en el mismo 
        /// (o un caso especial si no encuentra un voluntario disponible)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="linea"></param>
        /// <param name="icodvoluntario"></param>
        /// <returns></returns>
        public int borrarVoluntarioDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodvoluntario)
        {
            // -1 means the removed voluntario was not codvoluntario; -2 means none remain.
            int devolver = -1;
            ServicioClientes.ServicioClientes.tipoCliente tipo = ServicioClientes.ServicioClientes.tipoCliente.Voluntario;
            try
            {
                // Deleted before the remaining-voluntario lookup.
                ExpedientesDao.borrarClienteGenericoDeExpediente(instancia, numEmpresa, inumexp, iyear, icodvoluntario, tipo);

                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                //Se actualiza el codvol del expediente
                if (expediente.codvoluntario == icodvoluntario)
                {
                    // Runs only when the removed code was the main one.
                    DataTable voluntariosExpediente = ExpedientesDao.obtenerClientesGenericosExpediente(instancia, numEmpresa, inumexp, iyear, tipo);

                    // The first returned row becomes codvoluntario. Example: rows 6 then 14 gives
                    // 6; no rows gives null.
                    int? codigoSiguienteVoluntario = voluntariosExpediente.Rows.Count == 0 ? (int?)null : (int)voluntariosExpediente.Rows[0]["icodcli"];
                    expediente.codvoluntario = codigoSiguienteVoluntario;
                    // Saved even when the value is cleared to null.
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                    devolver = codigoSiguienteVoluntario == null ? -2 : (int)codigoSiguienteVoluntario;
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Not-found is logged and surfaces as this message.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Other failures reach the caller as this message only.
                throw new Exception("Error al eliminar un Voluntario del expediente");
            }

            return devolver;
        }

        // 5n0 (tipo 5)

        /// <summary>
        /// Añade un tercera edad a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="icodterceraedad"></param>
        /// <returns></returns>
        public int anhadirTerceraEdadAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodterceraedad)
        {
            // Passes six null estados to the full overload.
            return anhadirTerceraEdadAExpediente(instancia, numEmpresa, inumexp, anho, icodterceraedad, null, null, null, null, null, null);
        }

        /// <summary>
        /// Añade un tercera edad a un expediente en particular
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodterceraedad"></param>
        /// <returns></returns>
        public int anhadirTerceraEdadAExpediente(string instancia, int numEmpresa, int inumexp, int anho, int icodterceraedad,
                                            string estado1, string estado2, string estado3, string estado4, string estado5, string estado6)
        {
            // -1 unless codterceraedad was empty and is now set.
            int devolver = -1;
            ServicioClientes.ServicioClientes.tipoCliente tipo = ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad;
            try
            {
                // Loaded before the link insert, so the empty check sees the prior value.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);

                // Generic insert with tipo TerceraEdad; no duplicate check, occupancy refresh or
                // history entry.
                ExpedientesDao.anhadirClienteGenericoAExpediente(instancia, numEmpresa, inumexp, anho,
                                                icodterceraedad, estado1, estado2, estado3, estado4, estado5, estado6, tipo);

                // Se añade a la estructura inicial de expediente
                if (expediente.codterceraedad == null || expediente.codterceraedad == -1)
                {
                    // Null or -1 counts as empty. Example: codterceraedad -1 and icodterceraedad
                    // 21 gives 21 and a return of 21.
                    expediente.codterceraedad = icodterceraedad;

                    devolver = icodterceraedad;

                    // Written only when the main code changes.
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException iEx)
            {
                LogManager.RecordMessage(iEx.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Logged, then replaced by this fixed message.
                throw new Exception("Expediente no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Callers see only this message; the cause is in the log.
                throw new Exception("Error al asociar una Tercera Edad al expediente");
            }

            return devolver;
        }
    }
}
