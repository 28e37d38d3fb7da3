/*
 * Client-service operations for the links between a client record and its workers, volunteers,
 * students and patients, plus a few single-field updates such as the main insurer, main contact,
 * background colour and sync flag. Nearly every public method is a thin wrapper around a
 * ClientesDao or ObligacionesDao call. Each wrapper logs any exception through LogManager and then
 * either rethrows it, replaces it with a short Spanish message, or swallows it. The worker methods
 * do more: they keep the client's CodSubUSu in step with its linked workers when a link is added
 * or removed. The student method decides from company configuration whether a new link should be
 * marked for billing.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.ComunDao;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioObligaciones;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Modelo.DAOs.ObligacionesDao;

#endregion

namespace Modelo.Servicios.ServicioClientes {
    public partial class ServicioClientes {
        /// <summary>
        /// The instancia argument is not used; this overload gives the same result as the
        /// configuration-only overload.
        /// </summary>
        public List<tipoCliente> obtenerTiposClienteActivados(string instancia, config configuracion, bool incluirTodos) {
            return obtenerTiposClienteActivados(configuracion, incluirTodos);
        }

        /// <summary>
        /// Builds the list of client types shown for this configuration, in the order
        /// Enum.GetValues returns them, which is ascending underlying value. Any tipoCliente value
        /// not named in the condition below is never added.
        /// </summary>
        public List<tipoCliente> obtenerTiposClienteActivados(config configuracion, bool incluirTodos) {
            var tipos = new List<tipoCliente>();
            foreach (tipoCliente tipo in Enum.GetValues(typeof (tipoCliente))) {
                if ((tipo == tipoCliente.Todos && incluirTodos) || 
				    (tipo == tipoCliente.Cliente && configuracion.bVerBaseDatosClientes) || 
				    (tipo == tipoCliente.Trabajador && configuracion.bvertrabajador == 1) || 
				    (tipo == tipoCliente.Potencial && EtiquetasIni.clipot == "1") || 
				    (tipo == tipoCliente.Tercero && EtiquetasIni.ver_otros == "1") || 
				    (tipo == tipoCliente.Paciente && configuracion.bverpaciente == 1) || 
				    (tipo == tipoCliente.Alumno && configuracion.bveralumno == 1) || 
				    (tipo == tipoCliente.Compañía && configuracion.bvercompania == 1) || 
				    (tipo == tipoCliente.MascotaTutor && configuracion.bvermascota == 1) || 
				    (tipo == tipoCliente.Mutua && configuracion.bvermutua == 1) || 
				    (tipo == tipoCliente.Proveedor && configuracion.bverproveedor == 1) || 
				    (tipo == tipoCliente.Voluntario && configuracion.bvervoluntarios == 1) || 
				    (tipo == tipoCliente.Financiador && configuracion.bVerFinancieras == true) || 
				    (tipo == tipoCliente.TerceraEdad && configuracion.bverterceraedad == 1)) {
                        tipos.Add(tipo);
                }
            }
            return tipos;
        }

        /// <summary>
        /// Loads the client, sets only codmutua (null clears it), and writes just the extension row
        /// through ActualizarClientesExt. The main client row is not updated.
        /// </summary>
        public void AsignarMutuaPrincipal(string instancia, int numEmpresa, int codCliente, int? codMutua) {
            try {
                clientes cliente = buscarCliente(instancia, numEmpresa, codCliente, true);
                cliente.codmutua = codMutua;
                ActualizarClientesExt(instancia, numEmpresa, cliente);
            } catch (InstanceNotFoundException e) {
                // A lookup miss is logged and replaced by a plain "not found" exception. The
                // original is logged but not attached as the inner exception.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cliente no encontrado");
            } catch (Exception e) {
                // The generic exception thrown by ActualizarClientesExt also ends up here, so that
                // failure is logged twice and re-wrapped with the same message.
                LogManager.RecordMessage("Excepción no contemplada: " + e, 
				    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un cliente");
            }
        }

        /// <summary>
        /// Works like AsignarMutuaPrincipal, but sets codcontacto. The contact code is a
        /// non-nullable int here, so this method cannot clear it.
        /// </summary>
        public void AsignarContactoPrincipal(string instancia, int numEmpresa, int codCliente, int codContacto) {
            try {
                clientes cliente = buscarCliente(instancia, numEmpresa, codCliente, true);
                cliente.codcontacto = codContacto;
                ActualizarClientesExt(instancia, numEmpresa, cliente);
            } catch (InstanceNotFoundException e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cliente no encontrado");
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, 
				    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un cliente");
            }
        }

        /// <summary>
        /// Upsert of the client's extension row. It tries an update first and inserts only when the
        /// update reports zero affected rows. Any failure is logged and surfaced as a generic
        /// update error.
        /// </summary>
        private void ActualizarClientesExt(string instancia, int numEmpresa, clientes cliente) {
            try {
                int resultado = ClientesDao.actualizarClientesext(instancia, numEmpresa, cliente);
                // If two calls race and both see 0, both will attempt the insert. This path relies
                // on a zero result meaning that no row exists.
                if (resultado == 0) ClientesDao.crearClientesext(instancia, numEmpresa, cliente);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un cliente");
            }
        }

        /// <summary>
        /// The main client row is written before the extension row. If the extension upsert fails,
        /// the main row has already been updated, because nothing here wraps the two writes in a
        /// transaction.
        /// </summary>
        public void actualizarCliente(string instancia, int numEmpresa, clientes cliente) {
            try {
                ClientesDao.Update(instancia, numEmpresa, cliente);
                ActualizarClientesExt(instancia, numEmpresa, cliente);
            } catch (InstanceNotFoundException e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cliente no encontrado");
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, 
				    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un cliente");
            }
        }

        /// <summary>
        /// Builds a clipacientes object holding only the patient code, the billing client code and
        /// the facturar flag, and hands it to the DAO. No other fields of the object are set.
        /// </summary>
        public void ActualizarFacturadorPaciente(string instancia, int numEmpresa, int codpaciente, int codcliente, short facturar) {
            try {
                clipacientes clipaciente = new clipacientes();
                clipaciente.icodpaciente = codpaciente;
                clipaciente.icodcli = codcliente;
                clipaciente.facturar = facturar;
                ClientesDao.ActualizarFacturadorPaciente(instancia, numEmpresa, clipaciente);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar los datos del paciente");
            }
        }

        /// <summary>
        /// The link is identified by student, client and line number together. Errors are replaced
        /// by a message specific to the client–student link.
        /// </summary>
        public void ActualizarFacturadorAlumno(string instancia, int numEmpresa, int icodalumno, int icodcli, int linea, short facturar) {
            try {
                ClientesDao.ActualizarFacturadorAlumno(instancia, numEmpresa, icodalumno, icodcli, linea, facturar);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar los datos del cliente-alumno");
            }
        }

        /// <summary>
        /// Returns the code of the client that should be billed for this record. That code is only
        /// looked up for patients and students; every other type, including an ordinary client,
        /// gets null.
        /// </summary>
        public int? ObtenerIcodcliClienteAFacturar(string instancia, int numEmpresa, int icodcli) {
            try {
                tipoCliente tipo = obtenerTipoCliente(instancia, numEmpresa, icodcli);
                if (tipo == tipoCliente.Paciente) return ClientesDao.ObtenerClienteAFacturarDePaciente(instancia, numEmpresa, icodcli);
                if (tipo == tipoCliente.Alumno) return ClientesDao.ObtenerClienteAFacturarDeAlumno(instancia, numEmpresa, icodcli);
                return null;
            } catch (Exception e) {
                LogManager.RecordError("Error al buscar cliente a facturar: " + e);
                throw new Exception("Error al buscar el cliente a facturar.");
            }
        }

        /// <summary>
        /// There is no try/catch here, so exceptions from ObtenerIcodcliClienteAFacturar or
        /// buscarCliente reach the caller unchanged. Returns null when there is no billing client.
        /// </summary>
        public clientes BuscarClienteAFacturar(string instancia, int numEmpresa, int icodcli) {
            clientes res = null;
            int? codClienteAFacturar = ObtenerIcodcliClienteAFacturar(instancia, numEmpresa, icodcli);
            // The cast is safe because of the null check. The lookup passes true, the same flag
            // the update methods use.
            if (codClienteAFacturar != null) res = buscarCliente(instancia, numEmpresa, (int) codClienteAFacturar, true);
            return res;
        }

        /// <summary>
        /// Delegates to ClientesDao.NoSincro for this client and uses the same not-found versus
        /// generic error mapping as the update methods.
        /// </summary>
        public void marcarNoSincroCliente(string instancia, int numEmpresa, int icodcli) {
            try {
                ClientesDao.NoSincro(instancia, numEmpresa, icodcli);
            } catch (InstanceNotFoundException e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cliente no encontrado");
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, 
				    LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un cliente");
            }
        }

        /// <summary>
        /// Convenience overload that links the worker without forcing a change of CodSubUSu.
        /// </summary>
        public int anhadirTrabajadorACliente(string instancia, int numEmpresa, int icodcli, int icodtrabajador) {
            return anhadirTrabajadorACliente(instancia, numEmpresa, icodcli, icodtrabajador, false);
        }

        /// <summary>
        /// Links a worker to a client, then may copy the worker's CodSubUSu onto the client. It
        /// returns the copied value, or -1 if nothing was copied or the copied value was null.
        /// </summary>
        public int anhadirTrabajadorACliente(string instancia, int numEmpresa, int icodcli, int icodtrabajador, bool forzarCambioUsuario) {
            try {
                // -1 is the "no change reported" result. It is also what the caller gets when the
                // worker's CodSubUSu is null, even though the client is then updated to null.
                int result = -1;
                ClientesDao.anhadirTrabajadorACliente(instancia, numEmpresa, icodcli, icodtrabajador);

                // si el cliente no tiene un comercial, se le asigna el comercial del trabajador
                clientes cli = ClientesDao.Find(instancia, numEmpresa, icodcli, true);
                // The copy happens when the client has no CodSubUSu (null or 0), or when the
                // caller forces it. Example: client 0, worker 7, not forced gives client 7 and a
                // return of 7. Client 5, worker 7, not forced leaves client 5 and returns -1.
                if (cli.CodSubUSu == null || cli.CodSubUSu == 0 || forzarCambioUsuario) {
                    clientes tra = ClientesDao.Find(instancia, numEmpresa, icodtrabajador, true);
                    cli.CodSubUSu = tra.CodSubUSu;
                    // The client row is updated in the branch even when tra.CodSubUSu is null,
                    // which overwrites any previous value when forzarCambioUsuario is true.
                    if (tra.CodSubUSu != null) result = tra.CodSubUSu.Value;
                    ClientesDao.Update(instancia, numEmpresa, cli);
                }
                return result;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Unfiltered overload; a null centre filter is passed through to the DAO.
        /// </summary>
        public DataTable obtenerTrabajadoresCliente(string instancia, int numEmpresa, int icodcli) {
            return obtenerTrabajadoresCliente(instancia, numEmpresa, icodcli, null);
        }

        /// <summary>
        /// Returns the DAO's DataTable as-is. Errors are logged and rethrown with the original
        /// stack.
        /// </summary>
        public DataTable obtenerTrabajadoresCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros) {
            try {
                return ClientesDao.obtenerTrabajadoresCliente(instancia, numEmpresa, icodcli, filtroCentros);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

		/// <summary>
		/// Lists the records associated with a worker, optionally narrowed by centre list and
		/// client type. Both filters may be null and are passed straight to the DAO.
		/// </summary>
		public DataTable obtenerFichasAsociadasTrabajador(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros, ServicioClientes.tipoCliente? tipoCliente) {
            try {
                return ClientesDao.obtenerFichasAsociadasTrabajador(instancia, numEmpresa, icodcli, filtroCentros, tipoCliente);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
		
        /// <summary>
        /// Removes one worker link by its union id, then repairs the client's CodSubUSu if it
        /// matched the removed worker's. Returns -1 when no repair was needed, the new CodSubUSu
        /// when one was assigned, or -2 when the client was left with none.
        /// </summary>
        public int borrarTrabajadorDeCliente(string instancia, int numEmpresa, int idUnion, int icodcli, int icodtrabajador) {
            try {
                // The link is deleted first, so the search for the first worker below cannot
                // return the worker that was just removed through this link.
                ClientesDao.borrarTrabajadorDeCliente(instancia, numEmpresa, idUnion);

                // si el trabajador eliminado estaba usado como usuario en el cliente pasa al primer trabajador; si no 
                // hay ninguno en el cliente se pone a null
                clientes cli = ClientesDao.Find(instancia, numEmpresa, icodcli, true);
                clientes tra = ClientesDao.Find(instancia, numEmpresa, icodtrabajador, true);
                // Lifted nullable equality treats null == null as true. A client and a worker that
                // both lack a CodSubUSu therefore enter this branch, and the client is reassigned
                // from the first remaining worker.
                if (cli.CodSubUSu == tra.CodSubUSu) {
                    //Se busca un trabajador del cliente para actualizarle el comercial del cliente y las obligaciones
                    clientes trabajador = ClientesDao.buscarPrimerTrabajadorDeCliente(instancia, numEmpresa, icodcli);
                    // Convert.ToInt32 on a null value gives 0. A remaining worker with no
                    // CodSubUSu therefore sets the client to 0, not to null.
                    if (trabajador == null)
                        cli.CodSubUSu = null;
                    else
                        cli.CodSubUSu = Convert.ToInt32(trabajador.CodSubUSu);

                    ClientesDao.Update(instancia, numEmpresa, cli);

                    // Both null and 0 count as "no user". In the trace above, the 0 case falls
                    // through to -2.
                    if (cli.CodSubUSu != null && cli.CodSubUSu != 0) {
                        return (int)cli.CodSubUSu;
                    }

                    // -2 tells the caller that the client's CodSubUSu was cleared or set to 0. It
                    // is distinct from -1, which means it was left untouched.
                    return -2;
                }

                // The removed worker did not hold the client's CodSubUSu, so the client row was
                // not rewritten.
                return -1;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Failures are logged without the instance and then swallowed. Callers get no signal when
        /// the update did not happen.
        /// </summary>
        public void actualizarCodSubusuCliente(string instancia, int numEmpresa, int icodcli, int codsubusu, int? icodtrabajador) {
            try {
                ClientesDao.actualizarCodSubusuCliente(instancia, numEmpresa, icodcli, codsubusu, icodtrabajador);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
            }
        }

        /// <summary>
        /// Updates the user on one client obligation row by its id. Like the method above, it logs
        /// errors and swallows them instead of rethrowing.
        /// </summary>
        public void actualizarCodSubusuClientesObligDetalles(string instancia, int numEmpresa, int id, int codsubusu) {
            try {
                ObligacionesDao.actualizarUsuarioObligacionCliente(instancia, numEmpresa, id, codsubusu);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
            }
        }

        /// <summary>
        /// Returns whatever int the DAO reports for the new client–volunteer link.
        /// </summary>
        public int anhadirVoluntarioACliente(string instancia, int numEmpresa, int icodcli, int icodvoluntario) {
            try {
                return ClientesDao.anhadirVoluntarioACliente(instancia, numEmpresa, icodcli, icodvoluntario);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Unfiltered overload; a null centre filter is passed through to the DAO.
        /// </summary>
        public DataTable obtenerVoluntariosCliente(string instancia, int numEmpresa, int icodcli) {
            return obtenerVoluntariosCliente(instancia, numEmpresa, icodcli, null);
        }

        public DataTable obtenerVoluntariosCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros) {
            try {
                return ClientesDao.obtenerVoluntariosCliente(instancia, numEmpresa, icodcli, filtroCentros);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Reverse direction of obtenerVoluntariosCliente: lists the clients linked to a volunteer.
        /// A null centre filter is passed.
        /// </summary>
        public DataTable obtenerClientesVoluntario(string instancia, int numEmpresa, int icodvoluntarios) {
            return obtenerClientesVoluntario(instancia, numEmpresa, icodvoluntarios, null);
        }

        public DataTable obtenerClientesVoluntario(string instancia, int numEmpresa, int icodvoluntarios, List<int> filtroCentros) {
            try {
                return ClientesDao.obtenerClientesVoluntario(instancia, numEmpresa, icodvoluntarios, filtroCentros);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A volunteer link is addressed by client and line number, unlike a worker link, which is
        /// removed by its union id.
        /// </summary>
        public void borrarVoluntarioDeCliente(string instancia, int numEmpresa, int icodcli, int linea) {
            try {
                ClientesDao.borrarVoluntarioDeCliente(instancia, numEmpresa, icodcli, linea);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the first volunteer of the client as the DAO defines "first". A null result
        /// passes through unchanged.
        /// </summary>
        public clientes buscarPrimerVoluntarioDeCliente(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.buscarPrimerVoluntarioDeCliente(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public clientes buscarPrimerClienteDeVoluntario(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.buscarPrimerClienteDeVoluntario(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A null colour is passed to the DAO as-is. Errors are logged and swallowed, so a failed
        /// colour change never interrupts the caller.
        /// </summary>
        public void setColorFondoCliente(string instancia, int numEmpresa, int icodcli, int? color) {
            try {
                ClientesDao.setBackColorCliente(instancia, numEmpresa, icodcli, color);
            } catch (Exception e) {
                LogManager.RecordMessage("Error al actualizar el color de un cliente: " + e, 
				    LogManager.MessageType.ERROR, instancia, "");
            }
        }

        /// <summary>
        /// Reads the "bcrearactuacion" switch for the given client type from the configuration
        /// object. No database access happens here.
        /// </summary>
        public bool EsCrearActuacionDeAlta(config configuracion, tipoCliente tipo) {
            return configuracion.GetValor("bcrearactuacion", tipo);
        }

        /// <summary>
        /// Answers whether the worker is linked to the client by loading all of the client's
        /// workers, unfiltered, and searching the table in memory.
        /// </summary>
        public bool TieneTrabajador(string instancia, int numEmpresa, int icodcli, int icodclitrabajador) {
            try {
                DataTable trabajadores = ClientesDao.obtenerTrabajadoresCliente(instancia, numEmpresa, icodcli, null);

                // DataTable.Select expression on the icodcli column. For example, 42 becomes the
                // filter "icodcli = 42". The value is an int, so no quoting is needed.
                DataRow[] result = trabajadores.Select(string.Format("icodcli = {0}", icodclitrabajador));

                return result.Length > 0;
            } catch (Exception ex) {
                string error = string.Format("Error al obtener la lista de trabajadores de cliente para comprobar si existe relación: {0} {1}", 
				    Environment.NewLine, ex);
                LogManager.RecordMessage(error, LogManager.MessageType.ERROR, instancia, "");
                // Any error yields false, so false means either "not linked" or "could not check".
                return false;
            }
        }

        #region Alumnos

        /// <summary>
        /// Looks up one client–student link by client and line. Errors are logged and replaced by a
        /// generic lookup message.
        /// </summary>
        public clialumnos ObtenerClialumno(string instancia, int numEmpresa, int icodcli, int linea) {
            try {
                return ClientesDao.ObtenerClialumno(instancia, numEmpresa, icodcli, linea);
            } catch (Exception ex) {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al buscar relación con alumno.");
            }
        }

        /// <summary>
        /// Passes through the DAO's boolean result. Errors are replaced by a generic update
        /// message.
        /// </summary>
        public bool ActualizarClialumno(string instancia, int numEmpresa, clialumnos clialumno) {
            try {
                return ClientesDao.ActualizarClialumno(instancia, numEmpresa, clialumno);
            } catch (Exception ex) {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al actualizar relación con alumno.");
            }
        }

        /// <summary>
        /// Links a student to a client and returns the new line number, then lets the user service
        /// auto-associate the client with any web user tied to the student.
        /// </summary>
        public int anhadirAlumnoACliente(string instancia, int numEmpresa, int icodcli, int icodalumno) {
            try {
                //Si es la primera vez que se le añade al cliente un alumno y en la configuración está marcado el 
                //añadir primer alumno como facturar, se actualiza automáticamente
                config configuracion = ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                // The billing mark is set only if three things hold: the company has
                // bmarcarfactacli on, the program runs as the CRMguarderías version, and the
                // student had no client yet. The && order means the database check runs only when
                // the first two are true.
                bool insertarFacturarAlumno = configuracion.bmarcarfactacli && 
				                              ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.CRMguarderías && 
				                              !ClientesDao.HayClienteDeAlumno(instancia, numEmpresa, icodalumno);

                // The "has a client" check above must run before this insert. Once the new link
                // exists, it would always find one and the mark would never be set.
                int linea = ClientesDao.anhadirAlumnoACliente(instancia, numEmpresa, icodcli, icodalumno, insertarFacturarAlumno);

                //Se comprueba si el alumno está relacionado a algún usuario web
                Modelo.Factorias.Servicios.ServicioUsuarios.gestionarUsuariosautoAsociarClienteAAlumno(instancia, numEmpresa, icodalumno, icodcli);

                // An exception from the web-user step skips this return and is rethrown, but the
                // link inserted above has already been created.
                return linea;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The grid-field flag is kept, and a null centre filter is added.
        /// </summary>
        public DataTable obtenerAlumnosCliente(string instancia, int numEmpresa, int icodcli, bool anahdirCamposGridCloud) {
            return obtenerAlumnosCliente(instancia, numEmpresa, icodcli, anahdirCamposGridCloud, null);
        }

        /// <summary>
        /// No try/catch here: DAO exceptions reach the caller unlogged.
        /// </summary>
        public long NumAlumnosRelacionadosConCliente(string instancia, int numEmpresa, int icodcli) {
            return ClientesDao.NumAlumnosRelacionadosConCliente(instancia, numEmpresa, icodcli);
        }

        /// <summary>
        /// Full variant; the flag and the filter both go straight to the DAO.
        /// </summary>
        public DataTable obtenerAlumnosCliente(string instancia, int numEmpresa, int icodcli, bool anahdirCamposGridCloud, List<int> filtroCentros) {
            try {
                return ClientesDao.obtenerAlumnosCliente(instancia, numEmpresa, icodcli, anahdirCamposGridCloud, filtroCentros);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Unfiltered overload; resolves to the filter-only variant below.
        /// </summary>
        public DataTable obtenerAlumnosCliente(string instancia, int numEmpresa, int icodcli) {
            return obtenerAlumnosCliente(instancia, numEmpresa, icodcli, null);
        }

        public DataTable obtenerAlumnosCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros) {
            try {
                // Same DAO call as the full variant, with the grid-field flag fixed to false.
                return ClientesDao.obtenerAlumnosCliente(instancia, numEmpresa, icodcli, false, filtroCentros);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Reverse direction: lists the clients linked to one student, with a null centre filter.
        /// </summary>
        public DataTable obtenerClientesAlumno(string instancia, int numEmpresa, int icodalumnos) {
            return obtenerClientesAlumno(instancia, numEmpresa, icodalumnos, null);
        }

        public DataTable obtenerClientesAlumno(string instancia, int numEmpresa, int icodalumnos, List<int> filtroCentros) {
            try {
                return ClientesDao.obtenerClientesAlumno(instancia, numEmpresa, icodalumnos, filtroCentros);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A student link is addressed by client and line number, the same line value that
        /// anhadirAlumnoACliente returns.
        /// </summary>
        public void borrarAlumnoDeCliente(string instancia, int numEmpresa, int icodcli, int linea) {
            try {
                ClientesDao.borrarAlumnoDeCliente(instancia, numEmpresa, icodcli, linea);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's notion of the first student of the client. Null passes through.
        /// </summary>
        public clientes buscarPrimerAlumnoDeCliente(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.buscarPrimerAlumnoDeCliente(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The parameter is named icodcli but is handed to the DAO as the student whose first
        /// client is wanted.
        /// </summary>
        public clientes buscarPrimerClienteDeAlumno(string instancia, int numEmpresa, int icodcli) {
            try {
                return ClientesDao.buscarPrimerClienteDeAlumno(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the DAO's int result for the new link between students. Errors are logged
        /// without the instance and replaced by a fixed message.
        /// </summary>
        public int crearAlumrelalum(string instancia, int numEmpresa, AlumRelAlum alumRelalum) {
            try {
                return ClientesDao.crearAlumrelalum(instancia, numEmpresa, alumRelalum);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear alumRelalum");
            }
        }

        public void actualizarAlumrelalum(string instancia, int numEmpresa, AlumRelAlum alumRelalum) {
            try {
                ClientesDao.actualizarAlumrelalum(instancia, numEmpresa, alumRelalum);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar alumRelalum");
            }
        }

        public void eliminarAlumrelalum(string instancia, int numEmpresa, int id) {
            try {
                ClientesDao.eliminarAlumrelalum(instancia, numEmpresa, id);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar alumRelalum");
            }
        }

        /// <summary>
        /// Single lookup by id. Any DAO failure, including one for a missing row if the DAO throws,
        /// becomes the same generic message.
        /// </summary>
        public AlumRelAlum BuscarAlumrelalum(string instancia, int numEmpresa, int id) {
            try {
                return ClientesDao.buscarAlumrelalum(instancia, numEmpresa, id);
            } catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar alumRelalum");
            }
        }

        /// <summary>
        /// Obtiene los alumnos de un alumno que se ha entrado como cliente por el punto web
        /// que tiene dos clientes
        /// </summary>
        public DataTable ObtenerAlumnosdeAlumnos(string instancia, int numEmpresa, int icodalumnos, List<int> filtroCentros) {
            // Unlike most wrappers here, this one logs with a specific message and rethrows the
            // original exception.
            try {
                return ClientesDao.ObtenerAlumnosdeAlumnos(instancia, numEmpresa, icodalumnos, filtroCentros);
            } catch (Exception ex) {
                LogManager.RecordMessage("Error al obtener los alumnos de los alumnos: " + ex, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion Alumnos

        #region Pacientes
        /// <summary>
        /// Returns the DAO's int result for the client–patient link. Errors are logged and
        /// rethrown.
        /// </summary>
        public int anhadirPacienteACliente(string instancia, int numEmpresa, int icodcli, int icodpaciente) {
            try {
                return ClientesDao.anhadirPacienteACliente(instancia, numEmpresa, icodcli, icodpaciente);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Links one patient record to another patient record instead of to a plain client, through
        /// a separate DAO method.
        /// </summary>
        public int anhadirPacienteAPaciente(string instancia, int numEmpresa, int icodcli, int icodpaciente) {
            try {
                return ClientesDao.anhadirPacienteAPaciente(instancia, numEmpresa, icodcli, icodpaciente);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Unfiltered overload that forwards with a null centre filter.
        /// </summary>
        public DataTable obtenerPacientesCliente(string instancia, int numEmpresa, int icodcli) {
            return obtenerPacientesCliente(instancia, numEmpresa, icodcli, null);
        }
        #endregion  Pacientes
    }
}
