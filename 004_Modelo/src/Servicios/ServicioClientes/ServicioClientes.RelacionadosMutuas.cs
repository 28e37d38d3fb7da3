/*
 * Service-layer operations for clients, related clients, patient–mutua links, external codes,
 * field updates and client status, kept as one part of the partial ServicioClientes class. Most
 * methods forward their arguments to the clients DAO, log any failure through LogManager and then
 * either rethrow the original exception or throw a new one with a short Spanish message. A few
 * methods hold their own logic. Creating and deleting patient–mutua links keeps the patient's
 * principal mutua in step. The status change handles the Baja date and can remove client-mode
 * users. The no-create flag may create missing weekly work schedules.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

using Modelo.Factorias;
using Modelo.Configuracion;
using System.Linq;
using Modelo.Entidades;

using Modelo.Logs;


using Microsoft.Graph;


using Modelo.DAOs.ClientesDao;



namespace Modelo.Servicios.ServicioClientes
{
    public partial class ServicioClientes
    {

        #region Metodos


        /// <summary>
        /// Actualiza la marca de no crear actuhorario de las citas
        /// </summary>
        /// <param name="instancia">base de datos</param>
        /// <param name="numEmpresa">numero de empresa</param>
        /// <param name="configuracion">configuracion</param>
        /// <param name="cliente">cliente</param>
        /// <returns>true si ha creado algún horario laboral, false en caso contrario</returns>
        public bool MarcarNoCrearActuHorario(string instancia, int numEmpresa, Entidades.config configuracion, Entidades.clientes cliente)
        {
            // Becomes true only once at least one schedule is created, so the method returns false
            // when the flag was saved but nothing else happened.
            bool actualizado = false;
            try
            {
                // The flag is written through the DAO before any schedule check, so it is stored
                // whatever the client and configuration values are.
                ClientesDao.NoCrearActuHorario(instancia, numEmpresa, cliente);

                // Schedules are only looked at when the client's bnocrearactuhorario is 1 and the
                // configuration has bverhorariolab set; any other combination returns false right
                // after the write.
                if (cliente.bnocrearactuhorario == 1 && configuracion.bverhorariolab == true)
                {
                    List<TimeEmployed> horarios = obtenerHorarioLaboralSemana(instancia, numEmpresa, cliente.icodcli);
                    // Entries with id <= 0 count as not yet stored and are created; entries with a
                    // positive id are left alone. For example, a week of seven entries where two
                    // have id 0 gives two crearHorarioLaboral calls and a result of true.
                    foreach (var hor in horarios.Where(x => x.id <= 0))
                    {
                        crearHorarioLaboral(instancia, numEmpresa, hor);
                        actualizado = true;
                    }
                }
                return actualizado;
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                // This specific catch has to come before the general one. The original exception
                // is logged with the instance, and the caller only gets the message "Cliente no
                // encontrado", with no inner exception.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Cliente no encontrado");
            }
            catch (Exception e)
            {
                // Catches any other failure here, including one from schedule lookup or creation,
                // and replaces it with a generic update error.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar un cliente");
            }
        }


        /// <summary>
        /// Metodo que crea un cliRelcli.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="cliRelcli"></param>
        /// <returns></returns>
        public int crearClirelcli(string instancia, int numEmpresa, cliRelcli cliRelcli)
        {
            try
            {
                // The DAO's integer result goes back unchanged. On error, the log entry is written
                // without the instance argument and the cause is not attached to the new
                // exception.
                return Modelo.Factorias.FactoriaDAOs.ClientesDAO.crearClirelcli(instancia, numEmpresa, cliRelcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear cliRelcli");
            }
        }
        /// <summary>
        /// Metodo que actualiza cliRelcli.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="cliRelcli"></param>
        public void actualizarClirelcli(string instancia, int numEmpresa, cliRelcli cliRelcli)
        {
            try
            {
                // Plain delegation. Any DAO failure is logged and turned into "Error al actualizar
                // cliRelcli".
                FactoriaDAOs.ClientesDAO.actualizarClirelcli(instancia, numEmpresa, cliRelcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cliRelcli");
            }
        }
        /// <summary>
        /// Metodo que elimina cliRelcli .
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        public void eliminarClirelcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Deletes by id through the DAO. A failure is logged and replaced with a generic
                // message.
                FactoriaDAOs.ClientesDAO.eliminarClirelcli(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cliRelcli");
            }
        }

        /// <summary>
        /// Método que busca clirelcli.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public cliRelcli buscarClirelcli(string instancia, int numEmpresa, int id)
        {
            try
            {
                // The DAO result is returned as is; this layer does no null or existence check.
                return FactoriaDAOs.ClientesDAO.buscarClirelcli(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cliRelcli");
            }
        }

        public DataTable obtenerClientesRelacionados(string instancia, int numEmpresa, int icodcli)
        {
            // Convenience overload that forwards a null centre filter to the four-argument
            // version.
            return obtenerClientesRelacionados(instancia, numEmpresa, icodcli, null);
        }

        public DataTable obtenerClientesRelacionados(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            try
            {
                // The client type is fixed to tipoCliente.Cliente, so this service method cannot
                // query other client types.
                return FactoriaDAOs.ClientesDAO.obtenerClientesRelacionados(instancia, numEmpresa, icodcli, filtroCentros, tipoCliente.Cliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los clientes relacionados");
            }

        }

        public bool TieneClientesRelacionados(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Loads the whole related-clients table with no centre filter and reports true
                // when it has at least one row.
                return (FactoriaDAOs.ClientesDAO.obtenerClientesRelacionados(instancia, numEmpresa, icodcli, null, tipoCliente.Cliente).Rows.Count > 0);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los clientes relacionados");
            }

        }

        /// <summary>
        /// Metodo que crea una mutuasDeUnPaciente.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="mutuasDeUnPac"></param>
        /// <returns></returns>
        public int crearMutuasDeUnPac(string instancia, int numEmpresa, mutuasDeUnPac mutuasDeUnPac)
        {
            try
            {
                // Duplicate guard: when the patient–mutua pair already exists, nothing is inserted
                // and -1 is returned, so callers must not treat -1 as a new id.
                if (buscarRelacionMutuasPaciente(instancia, numEmpresa, mutuasDeUnPac.icodpaciente, mutuasDeUnPac.icodmutua) != null)
                    return -1;
                // The id returned by the DAO insert becomes the method's result once the principal
                // check has run.
                var id = FactoriaDAOs.ClientesDAO.crearMutuasdeunpac(instancia, numEmpresa, mutuasDeUnPac);

                // The count is taken after the insert. Exactly one row means the new link is the
                // patient's only mutua, so it becomes principal. For example, a patient with no
                // mutuas who adds mutua 12 gets principal 12. A patient who already has mutua 7
                // reaches a count of 2, so the principal stays 7.
                if (obtenerMutuasPaciente(instancia, numEmpresa, mutuasDeUnPac.icodpaciente,null).Rows.Count == 1)
                {
                    // The call goes through the factory's ServicioClientes instance, not through
                    // this one.
                    Modelo.Factorias.Servicios.ServicioClientes.AsignarMutuaPrincipal(instancia, numEmpresa, mutuasDeUnPac.icodpaciente, mutuasDeUnPac.icodmutua);
                }
                return id;

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear mutuasDeUnPac");
            }
        }
        /// <summary>
        /// Metodo que actualiza mutuasDeUnPac
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="mutuasDeUnPac"></param>
        public void actualizarMutuasdeunpac(string instancia, int numEmpresa, mutuasDeUnPac mutuasDeUnPac)
        {
            try
            {
                FactoriaDAOs.ClientesDAO.actualizarMutuasdeunpac(instancia, numEmpresa, mutuasDeUnPac);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar mutuasDeUnPac");
            }
        }
        /// <summary>
        /// Metodo que elimina mutuasDeUnPac.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        public void eliminarMutuasdeunpac(string instancia, int numEmpresa, int id)
        {
            try
            {
                // The link is loaded before deletion, because its patient and mutua codes are
                // needed afterwards. For an unknown id, the property access below fails, and that
                // failure ends in the generic delete error.
                mutuasDeUnPac mutuaDeUnPaciente = buscarMutuasdeunpac(instancia,numEmpresa, id);
                // The principal mutua is read before the row is removed. The null-conditional
                // gives null when Find returns no client.
                var mutuaPrincipalDelPaciente = ClientesDao.Find(instancia, numEmpresa,mutuaDeUnPaciente.icodpaciente, true)?.codmutua;
                // The delete happens only after both pieces of data above have been captured.
                FactoriaDAOs.ClientesDAO.eliminarMutuasdeunpac(instancia, numEmpresa, id);

                // The principal is reassigned only when the deleted mutua was the principal one;
                // deleting any other link leaves it as it was.
                if(mutuaPrincipalDelPaciente != null && mutuaPrincipalDelPaciente == mutuaDeUnPaciente.icodmutua)
                {
                    // Reads the mutuas left after the delete. Their codes come in the icodcli
                    // column.
                    DataTable mutuasRestantesDelPaciente = obtenerMutuasPaciente(instancia,numEmpresa, mutuaDeUnPaciente.icodpaciente,null);
                    // The first remaining row, in the order the DAO returns, becomes the new
                    // principal. For example, deleting principal 12 from a patient with 12, 7 and
                    // 9 leaves 7 and 9 and sets 7. When no row remains, the principal is cleared
                    // with null.
                    if (mutuasRestantesDelPaciente.Rows.Count > 0)
                        AsignarMutuaPrincipal(instancia, numEmpresa, mutuaDeUnPaciente.icodpaciente, (int)mutuasRestantesDelPaciente.Rows[0]["icodcli"]);
                    else
                        AsignarMutuaPrincipal(instancia, numEmpresa, mutuaDeUnPaciente.icodpaciente, null);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar mutuasDeUnPac");
            }
        }
        
        /// <summary>
        /// No try/catch here, so errors from the lookups reach the caller unwrapped and unlogged.
        /// </summary>
        public DataTable obtenerMutuasPacientesMarcaPrincipal(string instancia, int numEmpresa, int codpac, List<int> filtroCentros)
        {

            // The centre filter is forwarded so the marked table has the same rows as
            // obtenerMutuasPaciente.
            DataTable mutuas =  obtenerMutuasPaciente(instancia, numEmpresa, codpac, filtroCentros);

            // Adds a bool column named principal to the returned table, so callers can show which
            // mutua is the patient's principal one.
            DataColumn checkbox = new DataColumn();
            checkbox.DataType = typeof(bool);
            checkbox.ColumnName = "principal"; 
            mutuas.Columns.Add(checkbox);

            // Unlike the delete method, the Find result is dereferenced directly, so the patient
            // is expected to exist.
            var mutuaprincipal = ClientesDao.Find(instancia, numEmpresa, codpac, true).codmutua;
            if (mutuaprincipal !=null)
            {
                foreach(DataRow row in mutuas.Rows)
                {
                    // Each row's icodcli is parsed and compared with the nullable principal code.
                    // For example, with principal 12 and rows 7 and 12, the column becomes false
                    // and true.
                    row["principal"] = int.Parse(row["icodcli"].ToString()) == mutuaprincipal == true ? true : false; 
                }
            }
            else
            {
                // With no principal, every row is set to false, so the new column never holds
                // DBNull.
                foreach (DataRow row in mutuas.Rows)
                {
                    row["principal"] = false; 
                }
            }

            return mutuas;

        }

        public DataTable obtenerMutuasPaciente(string instancia, int numEmpresa, int icodpaciente, List<int> filtroCentros = null)
        {
            try
            {
                // The final true argument asks for the mutuas of a patient; obtenerPacientesMutua
                // passes false to ask for the patients of a mutua. Using throw; keeps the original
                // exception and stack trace.
                return ClientesDao.obtenerRelacionMutuasPac(instancia,numEmpresa, icodpaciente, filtroCentros,true);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerPacientesMutua(string instancia, int numEmpresa, int icodmutua, List<int> filtroCentros)
        {
            try
            {
                // Same DAO query as obtenerMutuasPaciente, with the direction flag reversed and
                // the mutua code in the code argument.
                return ClientesDao.obtenerRelacionMutuasPac(instancia, numEmpresa, icodmutua, filtroCentros,false);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Método que busca mutuasDeUnPac.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public mutuasDeUnPac buscarMutuasdeunpac(string instancia, int numEmpresa, int id, bool principal = false)
        {
            try
            {
                // The principal flag is forwarded to the DAO and defaults to false.
                return FactoriaDAOs.ClientesDAO.buscarMutuasdeunpac(instancia, numEmpresa, id,principal);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar mutuasDeUnPac");
            }
        }

        /// <summary>
        /// Método que busca mutuasDeUnPac.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idpaciente"></param>
        /// <param name="idMutua"></param>
        /// <returns></returns>
        public mutuasDeUnPac buscarRelacionMutuasPaciente(string instancia, int numEmpresa, int idpaciente, int idMutua)
        {
            try
            {
                // crearMutuasDeUnPac reads a null result from this lookup as "no existing link"
                // between the patient and the mutua.
                return FactoriaDAOs.ClientesDAO.buscarRelacionMutuasPaciente(instancia, numEmpresa, idpaciente, idMutua);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar mutuasDeUnPac");
            }
        }



        /// <summary>
        /// Método que busca mutuasDeUnPac.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idpaciente"></param>
        /// <returns></returns>
        public List<mutuasDeUnPac> obtenerMutuasdeunpacFromPaciente(string instancia, int numEmpresa, int idpaciente)
        {
            try
            {
                // Returns typed link entities for one patient, not the DataTable form used by
                // obtenerMutuasPaciente.
                return FactoriaDAOs.ClientesDAO.obtenerMutuasdeunpacFromPaciente(instancia,numEmpresa, idpaciente);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar mutuasDeUnPac");
            }
        }

        /// <summary>
        /// Método que busca el clipers por el código.
        /// Busca en paciente y cliente ambos ya que
        /// si es por código se supone que es único.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codigoCliente"></param>
        /// <returns></returns>
        public bool buscarPorCodigoCliente(string instancia, int numEmpresa, string codigoCliente, tipoCliente tipo)
        {
            try
            {
                // The client type is forwarded, so the DAO decides which kind of client the code
                // is checked against.
                return ClientesDao.buscarPorCodigoCliente(instancia,numEmpresa, codigoCliente, tipo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al Buscar por codigo cliente");
            }
        }

        /// <summary>
        /// Busca en la tabla indicada la combinación indicada
        /// </summary>
        /// <param name="tabla"></param>
        /// <param name="condiciones"></param>
        /// <returns></returns>
        public bool tablaTieneFilas(string instancia, int numEmpresa, string tabla, string condiciones, int valor)
        {
            try
            {
                // The table name, condition text and value are forwarded unchanged, and the
                // boolean result comes straight from the DAO.
                return ClientesDao.tablaTieneFilas(instancia, numEmpresa, tabla, condiciones, valor);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar relaciones");
            }
        }

        /// <summary>
        /// Método que busca el clipers por el código de dos.
        /// Busca en paciente y cliente ambos ya que
        /// si es por código se supone que es único.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codigoCliente"></param>
        /// <returns></returns>
        public clientes buscarPorCodigoClienteSAGE(string instancia, int numEmpresa, string codigoCliente)
        {
            try
            {
                // Returns the DAO's clientes result for the given code string without checking it.
                return ClientesDao.buscarPorCodigoClienteSAGE(instancia, numEmpresa, codigoCliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al Buscar con codigo Cliente Sage");
            }
        }

        /// <summary>
        /// Recibe la conexión, empresa y cliente para obtener su codigo de cliente en Sage. Este método no chequea nada y devuelve NULL
        /// si el cliente no existe o el Nº de empresa está mal 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public string obtenerCodigoClienteSage(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Per the summary, a missing client or a wrong company number gives null rather
                // than an exception.
                return ClientesDao.obtenerCodigoClienteSage(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener codigo Cliente Sage");
            }
        }

        /// <summary>
        /// Recibe la conexión, empresa, cliente y el código a actualizar. Este método no chequea nada y no hace nada
        /// si el cliente no existe o el Nº de empresa está mal 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="codigo"></param>
        public void actualizarCodigoClienteSAGE(string instancia, int numEmpresa, int icodcli, string codigo)
        {
            try
            {
                // Per the summary, a missing client or a wrong company number does nothing rather
                // than fail.
                ClientesDao.actualizarCodigoClienteSAGE(instancia, numEmpresa, icodcli, codigo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar codigo Cliente Sage");
            }
        }

        /// <summary>
        /// Recibe la conexión, empresa y cliente para obtener el nivel del arbol al que se relacciona el cliente. Este método no chequea nada y devuelve NULL
        /// si el cliente no existe o el Nº de empresa está mal 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public int? obtenerNivelDocumentacion(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Only the idIntranetArbolNivelFicha column is requested. Rows[0] needs at least
                // one row, so a client with no row fails here and ends in the generic exception
                // below.
                DataTable NivelIntranet = ClientesDao.obtenerCamposCliente(instancia, numEmpresa, icodcli, new string[] { "idIntranetArbolNivelFicha" });
                // The database value is turned into the nullable int that the return type needs.
                return FactoriaConexionSqlServer.getNullableInt(NivelIntranet.Rows[0]["idIntranetArbolNivelFicha"]);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar codigo Cliente Sage");
            }
        }

        /// <summary>
        /// Obtiene los datos a partir de la conexión y el código
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerClipers1(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // throw; in the catch passes the original exception on after logging.
                return ClientesDao.obtenerClipers1(instancia, numEmpresa, icodcli);
            }

            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene los datos de la empresa Multinacional a partir de la conexión y el código del cliente,
        /// buscando la referencia en cliPers1MN
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerCliPers1MN(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Looks up the client's link in cliPers1MN through the DAO. Failures are logged
                // and rethrown unchanged.
                return ClientesDao.obtenerCliPers1MN(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Actualiza el campo idPrestashop en el cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="idPrestashop"></param>
        public void actualizarClienteConIdPrestashop(string instancia, int numEmpresa, int icodcli, long idPrestashop)
        {
            try
            {
                // The long idPrestashop is stored on the client identified by icodcli.
                ClientesDao.actualizarClienteConIdPrestashop(instancia, numEmpresa, icodcli, idPrestashop);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar idPrestashop en artículo");
            }
        }

        /// <summary>
        /// Busca un cliente por número de fax
        /// </summary>
        /// <param name="numFax"></param>
        /// <returns></returns>
        public clientes[] buscarClientesPorFax(string instancia, int numEmpresa, string numFax)
        {
            try
            {
                // The fax number is put into the error message, and the cause is kept as the inner
                // exception.
                return ClientesDao.buscarClientesPorFax(instancia, numEmpresa, numFax);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al buscar clientes por número de fax ({0})", numFax), e);
            }
        }

        /// <summary>
        /// Busca un cliente por valoración
        /// </summary>
        /// <param name="valoracion"></param>
        /// <returns></returns>
        public clientes buscarClientePorValoracionActuacionCliente(string instancia, int numEmpresa, ValoracionActuacionCliente valoracion)
        {
            try
            {
                // The action type picks the lookup. Cita searches by client action id, and
                // Expediente searches by expediente action id.
                if (valoracion.tipoActuacion == TiposActuacionCp.Cita)
                    return ClientesDao.buscarClientePorIdActuacionCliente(instancia, numEmpresa, valoracion.actuacion);

                if (valoracion.tipoActuacion == TiposActuacionCp.Expediente)
                    return ClientesDao.buscarClientePorIDActuacionExpediente(instancia, numEmpresa, valoracion.actuacion);

                // Any other action type gives null without calling the DAO.
                return null;
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al buscar clientes por id de actuacion: {0} y tipo de actuacion {1}", valoracion.actuacion,valoracion.tipoActuacion), e);
            }
        }

        /// <summary>
        /// Busca un cliente por inumexp e iyear
        /// </summary>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <returns></returns>
        public DataTable buscaricodcliPorInumexp(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                // The returned table has a codcliente column, which buscarClientePorIdExpediente
                // reads.
                return  ClientesDao.buscaricodcliPorInumexp(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al buscar clientes por inumexp"));
            }
        }

        /// <summary>
        /// Busca un cliente por inumexp e iyear
        /// </summary>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <returns></returns>
        public clientes buscarClientePorIdExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
               // Only the first row is used when several clients match the expediente number and
               // year.
               DataTable clientes =  ClientesDao.buscaricodcliPorInumexp(instancia, numEmpresa, inumexp, iyear);
                if (clientes.Rows.Count > 0)
                {
                    // A DBNull codcliente becomes null, and then no client is loaded and null is
                    // returned.
                    int? codcli = FactoriaConexionSqlServer.getNullableInt(clientes.Rows[0]["codcliente"]);
                    return codcli != null ? ClientesDao.Find(instancia, numEmpresa, codcli.Value) : null;
                }
                return null;
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al buscar clientes por inumexp/iyear"));
            }
        }

        public void actualizarCamposClientesNumericos(string instancia, int numEmpresa, string campo, int valNum, DataTable clientes)
        {
            try
            {
                // One DAO update runs per row, keyed by the row's icodcli. If one update fails,
                // the loop stops, and rows already done are not reverted here.
                foreach (DataRow dr in clientes.Rows)
                {
                    actualizarCampoClienteNumerico(instancia, numEmpresa, campo, valNum, Convert.ToInt32(dr["icodcli"]));
                }

            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al actualizar campo {0} en clientes", campo), e);
            }
        }
        /// <summary>
        /// The text version of the batch update. It reads icodcli from each row and updates them in
        /// order in the same way.
        /// </summary>
        public void actualizarCamposClientesTexto(string instancia, int numEmpresa, string campo, string val, DataTable clientes)
        {
            try
            {
                foreach (DataRow dr in clientes.Rows)
                {
                    // A failure on any row ends the loop with an exception that names the field.
                    actualizarCampoClienteTexto(instancia, numEmpresa, campo, val, Convert.ToInt32(dr["icodcli"]));
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al actualizar campo {0} en clientes", campo), e);
            }
        }
        /// <summary>
        /// valNum is nullable here, so a single client's field can be set to null; the batch
        /// version always passes an int.
        /// </summary>
        public void actualizarCampoClienteNumerico(string instancia, int numEmpresa, string campo, int? valNum, int icodcli)
        {
            try
            {
                // The field name, value and client code all go into the error message when the
                // update fails.
                ClientesDao.actualizarCampoClienteNumerico(instancia, numEmpresa, campo, valNum, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al actualizar el campo {0} con valor {1} en cliente {2}", campo, valNum, icodcli), e);
            }
        }

        public void actualizarCampoClienteTexto(string instancia, int numEmpresa, string campo, string val, int icodcli)
        {
            try
            {
                // Same flow as the numeric version, with a string value forwarded to the DAO.
                ClientesDao.actualizarCampoClienteTexto(instancia, numEmpresa, campo, val, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al actualizar el campo {0} con valor {1} en cliente {2}", campo, val, icodcli), e);
            }
        }





        public void actualizarEstadoCliente(string instancia, int numEmpresa, string estadoNuevo, DateTime? fechabaja, int icodcli)
        {
            try
            {
                // Loads the current client, because the decision below depends on its stored
                // status and Baja date.
                clientes cliente = buscarCliente(instancia, numEmpresa, icodcli, true);

                // Marks whether this call puts a Baja date on the client; only then can
                // client-mode users be removed.
                bool baja = false;

                // Same status as requested. A status other than Baja returns at once with nothing
                // saved, and so does a Baja client that already has a date.
                if (cliente.estadoCli == estadoNuevo)
                {
                    if (estadoNuevo != enumEstadosFichaCliente.Baja.ToString())
                        return;

                    if (cliente.fechaBaja != null)
                        return;

                    // A Baja client without a date gets the given date cut to its date part, or
                    // today when none is passed. Saving below then only fills in the missing date.
                    cliente.fechaBaja = fechabaja != null ? ((DateTime)fechabaja).Date : DateTime.Today;
                    baja = true;
                }
                else
                {
                    // The status changes. Moving to Baja sets the date as above, and any other
                    // status clears fechaBaja, so a reactivated client keeps no old Baja date.
                    cliente.estadoCli = estadoNuevo;
                    if (estadoNuevo == enumEstadosFichaCliente.Baja.ToString())
                    {
                        cliente.fechaBaja = fechabaja != null ? ((DateTime)fechabaja).Date : DateTime.Today;
                        baja = true;
                    }
                    else
                        cliente.fechaBaja = null;
                }

                // Client-mode users are removed only when this call set a Baja date, the ALOHA
                // setting is on and the client's type is Alumno.
                if (baja && ObtenerConfiguracion.ALOHA)
                {
                    if (obtenerTipoCliente(cliente) == tipoCliente.Alumno)
                    {
                        // The false argument is forwarded to the client-mode user query as it
                        // stands.
                        var usuarios = Modelo.Factorias.Servicios.ServicioComun.obtenerUsuariosModoCliente(instancia, numEmpresa,false);

                        if (usuarios != null)
                        {
                            foreach (DataRow dr in usuarios.Rows)
                            {
                                // V2 holds the client code each user is linked to. Rows with
                                // DBNull are skipped, and every user whose V2 matches this client
                                // is deleted by its Codusu.
                                var aux = dr["V2"];
                                if (aux != DBNull.Value)
                                {
                                    var icodcli2 = (int)aux;

                                    if (icodcli2 == cliente.icodcli)
                                    {
                                        var codusu = (int)dr["Codusu"];
                                        Modelo.Factorias.Servicios.ServicioComun.borrarUsuarioModoCliente(instancia, codusu);
                                    }
                                }
                            }
                        }
                    }
                }

                // Users are deleted before this save, so a failed save leaves them deleted. Both
                // early returns above skip the save.
                actualizarCliente(instancia,numEmpresa,cliente);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e);
                throw new Exception(string.Format("Error al actualizar el estado en cliente {0}", icodcli), e);
            }
        }

        public List<Tuple<int, int>> obtenerUsuariosComprobarHorarioLaboral(string instancia, int numEmpresa) 
        {
            try
            {
                // Returns the DAO's list of integer pairs unchanged. A failure gives a generic
                // message without the cause.
                return ClientesDao.obtenerUsuariosComprobarHorarioLaboral(instancia, numEmpresa);
            }
            catch(Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la lista de usuarios con comprobación de horario laboral");
            }
        }

        public DataTable obtenerHorarioLaboralUsuariosAComprobar(string instancia,int numEmpresa) 
        {
            try
            {
                // Returns the DAO's table of work schedules unchanged. Errors are logged with the
                // instance and replaced by a generic exception.
                return ClientesDao.obtenerHorarioLaboralUsuariosAComprobar(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los horarios laborales de los usuarios a comprobar");
            }
        }


        #endregion
    }

}
