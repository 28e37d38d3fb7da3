/*
 * Manages centres by wrapping three data-access objects taken from FactoriaDAOs. It creates,
 * reads, updates and deletes centres, links them to clients and to workers, and tracks a client's
 * principal centre. Most public methods forward their arguments to the centres DAO inside a try
 * block that logs the exception text under the given instancia through LogManager and then
 * rethrows. The linking methods chain several calls: they read the client's current centres or
 * principal centre, add the link, update the client's idcentros field, and optionally write a
 * history entry through GenerarActuacionCliente. Each call takes the instancia and numEmpresa pair
 * and passes it unchanged to every DAO it uses.
 */
using Modelo.DAOs.CentrosDao;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioCentros
{
    /// <summary>
    /// Holds no state apart from the three readonly DAO references, so its public methods can be
    /// called in any order.
    /// </summary>
    public class ServicioCentros
    {

        /// <summary>
        /// The DAO references are read from FactoriaDAOs once, when an instance is built, and are
        /// reused by every method of that instance. centrosDao handles centres and their links,
        /// historialDao writes client history entries, and clientesDao reads and updates client
        /// fields.
        /// </summary>
        private readonly CentrosDaoSqlServer centrosDao = FactoriaDAOs.CentrosDao;
        private readonly HistorialClientesDaoSqlServer historialDao = FactoriaDAOs.HistorialClientesDAO;
        private readonly Modelo.DAOs.ClientesDao.ClientesDaoEntityFramework clientesDao = FactoriaDAOs.ClientesDAO;

        /// <summary>
        /// Permite crear un centro desde la aplicación
        /// </summary>
        public int crearCentro(string instancia, int numEmpresa, centrospredef centro)
        {
            try
            {
                // Returns the integer produced by the DAO's Create. On failure the exception text
                // is logged under instancia, and the same exception is rethrown with throw; so its
                // original stack trace is kept.
                return centrosDao.Create(instancia, numEmpresa, centro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }

        /// <summary>
        /// Permite obtener la lista de centros que hay en la aplicación
        /// </summary>
        public DataTable obtenerCentros(string instancia, int numEmpresa)
        {
            // Passing null as the filter delegates to the three-argument overload, and the DAO
            // decides how a missing filter is handled.
            return obtenerCentros(instancia, numEmpresa, null);
        }

        /// <summary>
        /// Permite obtener la lista de centros que hay en la aplicación
        /// </summary>
        public DataTable obtenerCentros(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            try
            {
                // The list of centre ids is handed to the DAO as is, so an empty list and a null
                // list reach it as different values.
                return centrosDao.obtenerCentros(instancia, numEmpresa, filtroCentros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite obtener la lista de centros no relacionados con el cliente
        /// </summary>
        public DataTable ObtenerCentrosNoRelacionadosClientes(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return centrosDao.ObtenerCentrosNoRelacionadosClientes(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite obtener un centro tipo centrospredef a partir del id del centro
        /// </summary>
        public centrospredef buscarCentro(string instancia, int numEmpresa, int idcentro)
        {
            try
            {
                // Catch order matters here: the specific InstanceNotFoundException clause must
                // come before the general Exception clause, or the code does not compile.
                return centrosDao.Find(instancia, numEmpresa, idcentro);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The not-found case is replaced by a plain Exception with a fixed message and no
                // inner exception, so callers only see the text and the original detail survives
                // only in the log.
                throw new Exception("Centro no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Any other failure is also replaced, with a message that names idcentro. Callers
                // cannot tell the cause from the exception type.
                throw new Exception("Ha ocurrido un error al buscar el centro " + idcentro);
            }
        }

        /// <summary>
        /// Metodo que busca el nombre del centro
        /// </summary>
        public string buscarCentros(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Despite the plural name it takes one id and returns one string from the DAO. The
                // linking methods below use it to build the text of history entries.
                return centrosDao.buscarCentros(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Metodo que borra un centro de la lista
        /// </summary>
        public void borrarCentro(string instancia, int numEmpresa, int idcentro)
        {
            try
            {
                centrosDao.Remove(instancia, numEmpresa, idcentro);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite la eliminación de un centro para la vista "Centros" de SIP
        /// </summary>
        public void DesvincularCentroDeCliente(string instancia, int numEmpresa, int icodcli, int idCentro, bool generarActuacion = false)
        {
            try
            {
                // The link is removed before the centre's name is looked up. If the later lookup
                // or history write fails, the removal is not undone here and the exception still
                // propagates.
                centrosDao.DesvincularCentroDeCliente(instancia, numEmpresa, icodcli, idCentro);

                if (generarActuacion)
                {
                    // Calls the DAO directly rather than buscarCentros, so a failure here is
                    // logged once, by this method's catch.
                    var nombreCentro = centrosDao.buscarCentros(instancia, numEmpresa, idCentro);
                    GenerarActuacionCliente(instancia, numEmpresa, icodcli, string.Format("Baja en el centro  {0}", nombreCentro));
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Comprueba que el centro no está relacionado con ningún usuario/cliente y se pueda eliminar
        /// </summary>
        public bool comprobarSiSePuedeBorrar(string instancia, int numEmpresa, int idcentro)
        {
            try
            {
                // Returns the DAO's answer unchanged. A not-found error is logged without the
                // prefix and rethrown as is.
                return centrosDao.comprobarSiSePuedeBorrar(instancia, numEmpresa, idcentro);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite actualizar los centros en el sistema
        /// </summary>
        public void actualizarCentro(string instancia, int numEmpresa, centrospredef centro)
        {
            try
            {
                // The DAO receives the whole centrospredef object, and this method adds no checks
                // of its own before the update.
                centrosDao.Update(instancia, numEmpresa, centro);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite saber si el centro tiene algún cliente asociado
        /// </summary>
        public bool tieneClientesAsociados(string instancia, int numEmpresa, int idcentro)
        {
            try
            {
                // Passes the DAO's boolean straight back to the caller.
                return centrosDao.tieneClientesAsociados(instancia, numEmpresa, idcentro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite obtener la lista de centros en los que trabaja un operador, en función de los centros en los que trabaja el trabajador al que representa el operador
        /// </summary>
        public List<int> GetCentrosVeOperador(string instancia, int numEmpresa, int codOpe)
        {
            try
            {
                // The operator code is first mapped to a worker code, then that worker's centre
                // list is returned. ServicioOperador takes its arguments as (instancia, codOpe,
                // numEmpresa), which is a different order from this class.
                int codTrabajador = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodTrabajadorOperador(instancia, codOpe, numEmpresa);
                return GetCentroVeTrabajador(instancia, numEmpresa, codTrabajador);
            }
            catch (Exception ex)
            {
                // Logs through RecordError with a fixed message instead of RecordMessage. A
                // failure inside GetCentroVeTrabajador is therefore logged twice: once there and
                // once here.
                LogManager.RecordError("Error al obtener centros operador", ex);
                throw;
            }
        }

        /// <summary>
        /// Permite obtener la lista de centros en su trabaja un trabajador
        /// </summary>
        public List<int> GetCentroVeTrabajador(string instancia, int numEmpresa, int iCodTrabajador)
        {
            try
            {
                return centrosDao.GetCentroVeTrabajador(instancia, numEmpresa, iCodTrabajador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite establecer un centro a un trabajajador para su visualización de los ticket
        /// </summary>
        public void SetCentroVeTrabajador(string instancia, int numEmpresa, int iCodTrabajador, int idCentros)
        {
            try
            {
                // Despite its name, idCentros is a single centre id and is passed to the DAO as
                // one value.
                centrosDao.SetCentroVeTrabajador(instancia, numEmpresa, iCodTrabajador, idCentros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite dessasociar un centro a un trabajajador para su visualización de los ticket
        /// </summary>
        public void DesvincularCentroVeTrabajador(string instancia, int numEmpresa, int iCodTrabajador, int idCentros)
        {
            try
            {
                // Forwards to the DAO method DesvincularCentroTrabajador, whose name drops the
                // "Ve" used by this wrapper.
                centrosDao.DesvincularCentroTrabajador(instancia, numEmpresa, iCodTrabajador, idCentros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite añadir un centro a un cliente
        /// </summary>
        public void AsociarCentroACliente(string instancia, int numEmpresa, int icodcli, int idCentro, bool generarActuacion = false)
        {
            try
            {
                // If the client is already linked to the centre, nothing happens: no link, no
                // history entry, no change of principal. For example, a client linked to 3 and 7
                // with idCentro 7 gives a view count of 1, and the method returns silently.
                DataTable tableCentrosCliente = ObtenerCentrosCliente(instancia, numEmpresa, icodcli);
                // The filter is built from an int, so it is always a numeric comparison on the
                // "id" column. Setting it also changes the DefaultView of the returned table.
                tableCentrosCliente.DefaultView.RowFilter = " id = " + idCentro;
                if (tableCentrosCliente.DefaultView.Count == 0)
                {
                    List<string> campos = new List<string>();
                    campos.Add("idcentros");
                    DataTable dt = clientesDao.obtenerCamposCliente(instancia, numEmpresa, icodcli, campos);
                    // The principal is read before the link is added. dt.Rows[0] throws if the
                    // query returns no row, and that happens before any write.
                    int? idCentroPrincipal = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["idcentros"]);
                    centrosDao.AñadirCentroCliente(instancia, numEmpresa, icodcli, idCentro);
                    var nombreCentro = buscarCentros(instancia, numEmpresa, idCentro);
                    if (generarActuacion)
                        GenerarActuacionCliente(instancia, numEmpresa, icodcli, string.Format("Alta en el centro {0}", nombreCentro));
                    // A client with no principal gets the new centre as principal, with a second
                    // history entry. For example, with no principal and centre 5 named X, the
                    // history gets "Alta en el centro X" and then "Cambio de centro principal a
                    // X". No transaction is opened here, so a failure partway through leaves the
                    // earlier writes in place.
                    if (idCentroPrincipal == null)
                    {
                        clientesDao.actualizarCampoClienteNumerico(instancia, numEmpresa, "idcentros", idCentro, icodcli);
                        if (generarActuacion)
                            GenerarActuacionCliente(instancia, numEmpresa, icodcli, string.Format("Cambio de centro principal a {0}", nombreCentro));
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite hacer principal un centro nuevo (centroAntiguo es opcional, en caso de que estubiera asociado como principal)
        /// </summary>
        ///<param name="idCentroAntiguo">Opcional</param>
        public void HacerCentroPrincipal(string instancia, int numEmpresa, int icodcli, int? idCentroNuevo, int? idCentroAntiguo = null, bool generarActuacion = false)
        {
            try
            {
                // A null idCentroNuevo turns the whole call into a no-op.
                if (idCentroNuevo != null)
                {
                    var idPrincipalConsultado = ObtenerCentroPrincipalCliente(instancia, numEmpresa, icodcli);
                    // Compares against the principal stored on the client, using lifted != on
                    // int?. A stored null counts as different, and a centre that is already
                    // principal causes no writes at all.
                    if (idPrincipalConsultado != idCentroNuevo)
                    {
                        var nombrePrincipalConsultado = buscarCentros(instancia, numEmpresa, idCentroNuevo.Value);
                        string principalAntiguo = "";
                        // idCentroAntiguo only supplies the " de {name}" part of the message. It
                        // is not checked against the stored principal.
                        if (idCentroAntiguo != null)
                            principalAntiguo = " de " + buscarCentros(instancia, numEmpresa, idCentroAntiguo.Value);
                        // Passing the same id as old and new skips every change. For example, with
                        // stored principal 2, new 5 and old 5, nothing is written.
                        if (idCentroNuevo != idCentroAntiguo)
                        {
                            // The new principal is linked first if it is missing, so it is also
                            // among the client's linked centres. The previous principal stays
                            // linked.
                            if(!EsClienteAsociadoACentro(instancia, numEmpresa, icodcli, idCentroNuevo.Value))
                            {
                                centrosDao.AñadirCentroCliente(instancia, numEmpresa, icodcli,idCentroNuevo.Value);
                                var nombreCentro = buscarCentros(instancia, numEmpresa, idCentroNuevo.Value);
                                if (generarActuacion)
                                    GenerarActuacionCliente(instancia, numEmpresa, icodcli, string.Format("Alta en el centro {0}", nombreCentro));
                            }
                            // Sets idcentros to the new centre. For example, old X and new Y give
                            // the message "Cambio de centro principal de X a Y", and with no old
                            // centre the message is "Cambio de centro principal a Y".
                            clientesDao.actualizarCampoClienteNumerico(instancia, numEmpresa, "idcentros", idCentroNuevo.Value, icodcli);
                            if (generarActuacion)
                                GenerarActuacionCliente(instancia, numEmpresa, icodcli, string.Format("Cambio de centro principal{0} a {1}",principalAntiguo,nombrePrincipalConsultado));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }
        /// <summary>
        /// Builds a segcli history record with all four date fields set to the same local
        /// DateTime.Now and acturealizada set to 1, then stores it through historialDao. A failure
        /// is logged here and again by the calling method's catch.
        /// </summary>
        private void GenerarActuacionCliente(string instancia, int numEmpresa, int icodcli, string mensaje)
        {
            try
            {
                var ahora = DateTime.Now;
                var segcli = new segcli()
                {
                    icodcli = icodcli,
                    sactuacion = mensaje,
                    dfechaact = ahora,
                    fechaaltar = ahora,
                    dfecharesolucion = ahora,
                    dfechanotificacion = ahora,
                    acturealizada = 1
                };
                historialDao.crear(instancia, numEmpresa, segcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite buscar los centros de un cliente
        /// </summary>
        public DataTable ObtenerCentrosCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // AsociarCentroACliente filters the returned table on an "id" column, so that
                // column must be present.
                return centrosDao.ObtenerIdsCentrosCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Has no try/catch, so DAO errors propagate without being logged by this method. When it
        /// is called from HacerCentroPrincipal, that method's catch logs them.
        /// </summary>
        public bool EsClienteAsociadoACentro(string instancia, int numEmpresa, int icodcli, int idCentro)
        {
            return centrosDao.EsClienteAsociadoACentro(instancia, numEmpresa, icodcli, idCentro);
        }

        public int? ObtenerCentroPrincipalCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                List<string> campos = new List<string>();
                campos.Add("idcentros");
                // Requests only the idcentros field. Rows[0] throws IndexOutOfRangeException when
                // no row comes back.
                DataTable dt = clientesDao.obtenerCamposCliente(instancia, numEmpresa, icodcli, campos);
                return FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["idcentros"]);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Permite obtener el centro a partir de su id
        /// </summary>
        public centrospredef ObtenerCentro(string instancia, int numEmpresa, int idcentro)
        {
            try
            {
                // Uses the same DAO Find as buscarCentro but rethrows the original exception, so
                // callers see the real exception type instead of a generic message.
                return centrosDao.Find(instancia, numEmpresa, idcentro);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Unlike the other methods, this one logs through RecordError without instancia and wraps
        /// the failure in an InvalidOperationException that keeps the original as its
        /// InnerException.
        /// </summary>
        public centrospredef BuscarCentroDeContagasto(string instancia, int numEmpresa, int idGasto)
        {
            try
            {
                return centrosDao.BuscarCentroDeContagasto(instancia, numEmpresa, idGasto);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new InvalidOperationException("Error al buscar el centro", ex);
            }
        }
    }
}
