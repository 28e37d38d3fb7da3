using System;
using System.Data;
using System.Management.Instrumentation;

using Modelo.Auxiliar;
using Modelo.Auxiliar.Excepciones;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.ProcuradoresDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioJuzgados;

namespace Modelo.Servicios.ServicioProcuradores
{
    /// <summary>
    /// Service over court representatives (procurad), their court districts and their links to case
    /// files, either on the firm's side (exabopro) or the opposing side (exprocon). Every call
    /// takes the instance name and company number and passes them unchanged to the DAOs.
    /// </summary>
    public class ServicioProcuradores
    {
        /// <summary>
        /// Both DAOs come from the factory when the service is constructed, so each service
        /// instance keeps the DAO objects it received then.
        /// </summary>
        ProcuradoresDaoEntityFramework ProcuradoresDao = FactoriaDAOs.ProcuradoresDAO;
        ExpedientesDaoEntityFramework ExpedientesDao = FactoriaDAOs.ExpedientesDAO;
        #region ProcuradoresBuscarCrearMod
        /// <summary>
        /// Returns the value the DAO returns for the new representative. Any failure is logged with
        /// its full detail and replaced by a generic exception, so callers lose the original type
        /// and stack.
        /// </summary>
        public int crearProcurador(string instancia, int numEmpresa, procurad procurad)
        {
            try
            {
                return ProcuradoresDao.crearProcurad(instancia, numEmpresa, procurad);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear procurador");
            }
        }

        /// <summary>
        /// Wraps every failure in a generic exception, so a caller cannot tell a missing record
        /// apart from any other error.
        /// </summary>
        public void actualizarProcurador(string instancia, int numEmpresa, procurad procurad)
        {
            try
            {
                ProcuradoresDao.actualizarProcurad(instancia, numEmpresa, procurad);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar procurador");
            }
        }

        /// <summary>
        /// Elimina un Procurador seleccionado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpro"></param>
        /// <param name="forzarBorradoSiRelacionados"></param>
        public void borrarProcurador(string instancia, int numEmpresa, int icodpro, bool forzarBorradoSiRelacionados = true)
        {
            // With forzarBorradoSiRelacionados false, the delete is refused while any case file
            // still references the representative. With the default true, the representative is
            // unlinked from every case file first and then deleted.
            if (!forzarBorradoSiRelacionados && !SePuedeBorrarProcurador(instancia, numEmpresa, icodpro))
                throw new BorradoNoPermitidoException("No se puede borrar el procurador porque esta incluido en algún expediente.");
            // Any failure inside this block, including the ones raised by the unlink steps, is
            // logged and rethrown as a generic exception. Steps that already ran are not undone
            // here.
            try
            {
                DataTable dt;
                // A single exabopro instance is reused for every row. icodabo is set to icodpro, so
                // the "is this the principal" check in the unlink method compares the file's
                // codabopro against the representative being deleted.
                exabopro exAbopro = new exabopro();
                exAbopro.icodabo = icodpro;

                // Firm-side links go first, then opposing-side links, then mail addresses, and the
                // representative row last. The row is only removed after nothing in this method
                // still refers to it.
                dt = obtenerExpedientesProcuradorPropio(instancia, numEmpresa, icodpro);
                
                foreach (DataRow fila in dt.Rows)
                {
                    // The columns are parsed from their string form, so a null or non-numeric
                    // value in any of these columns throws and stops the whole delete.
                    exAbopro.inumexp = Int32.Parse(fila["inumexp"].ToString());
                    exAbopro.iyear = Int32.Parse(fila["iyear"].ToString());
                    exAbopro.linea = Int32.Parse(fila["linea"].ToString());
                    borrarProcuradorPropioDeExpediente(instancia, numEmpresa, exAbopro);
                }

                // dt is reused for a second, independent query. The firm-side rows have already
                // been processed by this point.
                dt = obtenerExpedientesProcuradorContrario(instancia, numEmpresa, icodpro);
                
                // The same exprocon is reused for every row. idExpJuzga stays unset and principal
                // stays at its default, so each row takes the path that also removes links to the
                // opposing parties before the row itself is deleted.
                exprocon exPrList = new exprocon();
                exPrList.icodpro = icodpro;
                foreach (DataRow fila in dt.Rows)
                {
                    exPrList.inumexp = Int32.Parse(fila["inumexp"].ToString());
                    exPrList.iyear = Int32.Parse(fila["iyear"].ToString());
                    exPrList.linea = Int32.Parse(fila["linea"].ToString());
                    borrarProcuradorContrarioDeExpediente(instancia, numEmpresa, exPrList);
                }

                // Se elimina el registro en la tabla diremail_procuradores si es que existe
                EliminarDiremailProcuradores(instancia, numEmpresa, icodpro);

                //Se elimina el procurador
                ProcuradoresDao.eliminarProcurad(instancia, numEmpresa, icodpro);
            }
            catch (Exception excepcion) 
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar procurador");
            }
        }

        /// <summary>
        /// Checks that no case file of any side references the code. icodabo here is the
        /// representative code, the same value passed as icodpro elsewhere.
        /// </summary>
        public bool SePuedeBorrarProcurador(string instancia, int numEmpresa, int icodabo)
        {
            try { return obtenerExpedientesProcurador(instancia, numEmpresa, icodabo).Rows.Count == 0; }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar borrado del procurador");
            }
        }

        /// <summary>
        /// The error text in this method says "abogados", but the call removes a
        /// representative-to-client link.
        /// </summary>
        public void eliminarProTercero(string instancia, int numEmpresa, int icodpro, int icodcli)
        {
            try
            {
                ProcuradoresDao.eliminarProTercero(instancia, numEmpresa, icodpro, icodcli);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar abogados");
            }
        }

        public procurad buscarProcurador(string instancia, int numEmpresa, int icodpro)
        {
            try
            {
                return ProcuradoresDao.buscarProcurad(instancia, numEmpresa, icodpro);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar procurador");
            }
        }

        /// <summary>
        /// Passes the field name and the DbType straight to the DAO. The field name is also echoed
        /// in the error message.
        /// </summary>
        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, Object valor)
        {
            try
            {
                return ProcuradoresDao.buscarPorCampo(instancia, numEmpresa, tipo, campo, valor);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordError(excepcion.ToString());
                throw new Exception(string.Format("Error al buscar un procurador por el campo '{0}'", campo));
            }
        }
        /// <summary>
        /// Obtiene una tabla con los correos principales de los
        /// clientes de un procurador
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpro"></param>
        /// <returns></returns>
        public DataTable obtenerDireccionesCorreoPrincipales(string instancia, int numEmpresa, int icodpro)
        {
            // Rethrows the original exception, so callers see the DAO's own exception type.
            try
            { return ProcuradoresDao.obtenerDireccionesCorreoPrincipales(instancia, numEmpresa, icodpro); }
            catch(Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion
        #region Partidos Judiciales

        /// <summary>
        /// Crea un partido judicial en la base de datos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="partido"></param>
        public void crearPartidoJudicial(string instancia, int numEmpresa, partidosjudi partido)
        {
            // This region logs with the instance name and turns every failure into a generic
            // Exception. The message text is all that tells a caller which operation failed.
            try
            {
                ProcuradoresDao.crearPartidoJudicial(instancia, numEmpresa, partido);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                                         LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un partido judicial");
            }
        }

        /// <summary>
        /// Busca un partido judicial por procurador en la base de datos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpro"></param>
        /// <param name="linea"></param>
        /// <returns></returns>
        public partidosjudi buscarPartidoJudicial(string instancia, int numEmpresa, int icodpro,
                                            int linea)
        {
            // An InstanceNotFoundException becomes "no encontrado". Callers only get that
            // distinction through the message text, because the thrown type is Exception in both
            // branches.
            try
            {
                return ProcuradoresDao.buscarPartidoJudicial(instancia, numEmpresa, icodpro, linea);
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(),
                                         LogManager.MessageType.ERROR,
                                         instancia, "");
                throw new Exception("Partido judicial no encontrado");
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                                         LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un partido judicial");
            }
        }

        /// <summary>
        /// Actualiza un partido judicial
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="partido"></param>
        public void actualizarPartidoJudicial(string instancia, int numEmpresa,
                                              partidosjudi partido)
        {
            try
            {
                ProcuradoresDao.actualizarPartidoJudicial(instancia, numEmpresa, partido);
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(),
                                         LogManager.MessageType.ERROR,
                                         instancia, "");
                throw new Exception("Partido judicial no encontrado");
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                                         LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un partido judicial");
            }
        }

        /// <summary>
        /// A district is identified by representative code plus line number, the same key used by
        /// buscarPartidoJudicial.
        /// </summary>
        public void borrarPartidoJudicial(string instancia, int numEmpresa, int icodpro,
                                          int linea)
        {
            try
            {
                ProcuradoresDao.borrarPartidoJudicial(instancia, numEmpresa, icodpro, linea);
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(),
                                         LogManager.MessageType.ERROR,
                                         instancia, "");
                throw new Exception("Partido judicial no encontrado");
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                                         LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al borrar un partido judicial");
            }
        }
        #endregion
        #region ProcuradoresConsultasTab
        /// <summary>
        /// Consigue la lista de procuradores
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="filtroAdicional">Se usará en el WHERE de la consulta SQL, si es nulo o vacío no aplicará</param>
        /// <returns></returns>
        public DataTable obtenerListaProcuradores(string instancia, int numEmpresa, bool soloContSincronizacion, string filtroAdicional = null)
        {
            // filtroAdicional is passed unchanged to the DAO's WHERE clause, so its content is SQL
            // text and must come from the application, not from user input.
            try
            {
                return ProcuradoresDao.obtenerListaProcuradores(instancia, numEmpresa, soloContSincronizacion, filtroAdicional);
            }
            catch(Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The fecha parameter is accepted but never passed on, so the count ignores it.
        /// </summary>
        public int obtenerNumeroProcuradoresServicio(string instancia, int numEmpresa, DateTime fecha, bool soloContSincronizacion) {
            try
            {
                return ProcuradoresDao.obtenerNumeroProcuradoresServicio(instancia, numEmpresa, soloContSincronizacion);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Consigue la lista de procuradores
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="filtroAdicional">Se usará en el WHERE de la consulta SQL, si es nulo o vacío no aplicará</param>
        /// <returns></returns>
        public DataTable obtenerListaProcuradores(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            // Same as the overload above with soloContSincronizacion fixed to false. Overload
            // resolution picks this version whenever the third argument is a string.
            try
            {
                return obtenerListaProcuradores(instancia, numEmpresa, false, filtroAdicional);
            }
            catch(Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene la lista de procuradores de un expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <returns></returns>
        public DataTable obtenerListaProcuradoresCorreo(string instancia, int numEmpresa,
                                                        int? inumexp, int? iyear,
                                                        bool soloConCorreo, string filtroAdicional = null)
        {
            // Null inumexp and iyear are passed to the DAO unchanged. What they select is decided
            // there.
            try 
            {
                return ProcuradoresDao.obtenerListaProcuradoresCorreo(instancia, numEmpresa, 
                                                                      inumexp, iyear, 
                                                                      soloConCorreo, filtroAdicional);
            }
            catch (Exception excepcion) 
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(),
                        LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Shortcut that keeps only representatives with an email address (soloConCorreo true) and
        /// applies no extra filter.
        /// </summary>
        public DataTable obtenerListaProcuradoresCorreo(string instancia, int numEmpresa,
                                                        int? inumexp, int? iyear)
        {
            return obtenerListaProcuradoresCorreo(instancia, numEmpresa, inumexp, iyear, true);
        }

        /// <summary>
        /// Consigue la lista de expedientes de un procurador
        /// </summary>
        /// <param name="icodpro"></param>
        /// <returns></returns>
        public DataTable obtenerExpedientesProcurador(string instancia, int numEmpresa, int icodpro)
        {
            // Returns files from both sides. SePuedeBorrarProcurador relies on a row count of zero
            // meaning "no links at all".
            try { return ProcuradoresDao.obtenerExpedientesProcurador(instancia, numEmpresa, icodpro); }
            catch(Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Consigue la lista de expedientes de un procurador propio
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpro"></param>
        /// <returns></returns>
        public DataTable obtenerExpedientesProcuradorPropio(string instancia, int numEmpresa, int icodpro)
        {
            try { return ProcuradoresDao.obtenerExpedientesProcuradorPropio(instancia, numEmpresa, icodpro); }
            catch(Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;                
            }
        }

        /// <summary>
        /// Consigue la lista de expedientes de un procurador contrario
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpro"></param>
        /// <returns></returns>
        public DataTable obtenerExpedientesProcuradorContrario(string instancia, int numEmpresa, int icodpro)
        {
            try { return ProcuradoresDao.obtenerExpedientesProcuradorContrario(instancia, numEmpresa, icodpro); }
            catch (Exception excepcion) 
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene la lista de partidos judiciales de un procurador
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpro"></param>
        /// <returns></returns>
        public DataTable obtenerPartidosJudiciales(string instancia, int numEmpresa, int icodpro)
        {
            try
            { return ProcuradoresDao.obtenerPartidosJudiciales(instancia, numEmpresa, icodpro); }
            catch(Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene los procuradores propios de un expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <returns></returns>
        public DataTable obtenerProcuradoresPropiosExpediente(string instancia, int numEmpresa,
                                                              int inumexp, int anho)
        {
            try
            { return ProcuradoresDao.obtenerProcuradoresPropiosExpediente(instancia, numEmpresa, inumexp, anho); }
            catch (Exception excepcion) 
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene los procuradores de terceros no propios para el seguimiento de una empresa tercera
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="icodpro">Código del procurador principal</param>
        /// <returns>Data Table con la lista de procuradores</returns>
        public DataTable obtenerTercerosProcurador(string instancia, int numEmpresa, int icodpro)
        {
            try
            { return ProcuradoresDao.obtenerTercerosProcurador(instancia, numEmpresa, icodpro); }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene la lista de procuradores propios de un expediente, añadiendo además la 
        /// columna "principal" con un booleano que indica si el procurador es el principal
        /// o no para el expediente.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <returns>DataTable con la lista de procuradores del expediente</returns>
        public DataTable obtenerProcuradoresPropiosConMarcaPrincipalExpediente(string instancia,
                                                                               int numEmpresa,
                                                                               int inumexp,
                                                                               int anho)
        {
            // Throws if the file does not exist, because Find's result is dereferenced with no
            // null check. Any exception from the query or from Find leaves this method unlogged.
            DataTable dt = obtenerProcuradoresPropiosExpediente(instancia, numEmpresa, inumexp, anho);
            DataColumn col = new DataColumn();
            col.DataType = typeof(bool);
            col.ColumnName = "principal";
            // Adds the "principal" column unconditionally. If the DAO table already has a column
            // with that name, Add throws a DuplicateNameException.
            dt.Columns.Add(col);
            // The principal is whatever codabopro holds on the file. A value of -1 matches no row,
            // so every row ends up false.
            int? codPrincipal = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true).codabopro;
            if (codPrincipal.HasValue)
            {
                foreach (DataRow row in dt.Rows)
                    row["principal"] = int.Parse(row["icodabo"].ToString()) == codPrincipal;
            }
            else
            {
                // With no principal on the file, every row is set explicitly to false instead of
                // being left as DBNull, so readers can cast the column straight to bool.
                foreach (DataRow row in dt.Rows)
                    row["principal"] = false;
            }
            return dt;
        }

        /// <summary>
        /// Obtiene los procuradores contrarios de un expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="soloEnlazadosLexnet">Se queda solamente con los que están enlazados en LexNET</param>
        /// <param name="idExpJuzga">Se queda solamente con el procurador contrario del expediente
        /// del juzgado identificado con este id</param>
        /// <param name="incluirExp">Si se especifica incluirExp, se añade la columna de inumexp e
        /// iyear para la tabla de procuradores contrarios</param>
        /// <returns></returns>
        public DataTable obtenerProcuradoresContrariosExpediente(string instancia, int numEmpresa,
                                                                 int inumexp, int anho,
                                                                 bool soloEnlazadosLexnet = false, int? idExpJuzga = null,
                                                                 bool incluirExp = false)
        {
            try
            {
                // Optional filters go straight to the DAO. idExpJuzga narrows the result to one
                // court file, and incluirExp adds inumexp and iyear columns.
                return ProcuradoresDao.obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, inumexp, anho, soloEnlazadosLexnet, idExpJuzga, incluirExp);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Elimina la relación del procurador con los contrarios del expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="icodpro"></param>
        public void eliminarRelacionProcuradorConContrarios(string instancia, int numEmpresa,
                                                            int inumexp, int iyear,
                                                            int icodpro)
        {
            try
            {
                // Removes only the links between this representative and the opposing parties on
                // the file. The exprocon row itself stays.
                ProcuradoresDao.eliminarRelacionProcuradorConContrarios(instancia, numEmpresa, inumexp, iyear, icodpro);
            }
            catch (Exception excepcion) 
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Elimina la relación del procurador con los colitigantes del expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="icodpro"></param>
        public void eliminarRelacionProcuradorConColitigantes(string instancia, int numEmpresa,
                                                            int inumexp, int iyear,
                                                            int icodpro)
        {
            try
            {
                ProcuradoresDao.eliminarRelacionProcuradorConColitigantes(instancia, numEmpresa, inumexp, iyear, icodpro);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene los procuradores contrarios de un expediente con la marca de principal
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <returns></returns>
        public DataTable obtenerProcuradoresContrariosConMarcaPrincipalExpediente(string instancia,
                                                                                  int numEmpresa,
                                                                                  int inumexp,
                                                                                  int anho)
        {
            DataTable dt = obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, inumexp, anho);
            // Checks through the column's owning table, which is dt itself. The column is only
            // added when the DAO did not already return it, so Add never hits a duplicate name.
            // This needs dt to have at least one column.
            if (!dt.Columns[0].Table.Columns.Contains("principal"))
            {
                DataColumn col = new DataColumn();
                col.DataType = typeof(bool);
                col.ColumnName = "principal";
                dt.Columns.Add(col);
            }
            // The opposing-side principal comes from codprocon on the file. Any value stored in
            // the DAO's own "principal" column is overwritten below.
            int? codPrincipal = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true).codprocon;
            if (codPrincipal.HasValue)
            {
                // Marking does not look at idExpJuzga. Rows from every court file with the same
                // icodpro as codprocon are all marked principal.
                foreach (DataRow row in dt.Rows)
                    row["principal"] = int.Parse(row["icodpro"].ToString()) == codPrincipal;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                    row["principal"] = false;
            }
            return dt;
        }
        #endregion

        #region ProcuradoresPropiosModBorrarAñadir
        public void actualizarExabopro(string instancia, int numEmpresa, exabopro exabopro)
        {
            try
            {
                ProcuradoresDao.actualizarExabopro(instancia, numEmpresa, exabopro);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar exabopro");
            }
        }

        public exabopro buscarExabopro(string instancia, int numEmpresa,
                                       int inumexp, int iyear, int linea)
        {
            try
            {
                return ProcuradoresDao.buscarExabopro(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exabopro");
            }
        }

        public exabopro buscarExaboproporCodProcurador(string instancia, int numEmpresa,
                                       int inumexp, int iyear, int codabo)
        {
            try
            {
                return ProcuradoresDao.buscarExaboproporCodProcurador(instancia, numEmpresa, inumexp, iyear,codabo);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exabopro");
            }
        }
        /// <summary>
        /// Conversion only, with no logging or wrapping. Errors from the DAO reach the caller
        /// unchanged.
        /// </summary>
        public exabopro obtenerExaboproFromDataRow(DataRow fila)
        {
            return ProcuradoresDao.getExaboproFromDataRow(fila);
        }

        /// <summary>
        /// Builds a link with only year, file number and representative code set. linea is left at
        /// its default, and giving it a value is up to the DAO.
        /// </summary>
        public int anhadirProcuradorPropioAExpediente(string instancia, int numEmpresa,
                                                      int inumexp, int anho, int icodabopro, bool evitarDuplicados = false)
        {
            exabopro exabopro = new exabopro();
            exabopro.iyear = anho;
            exabopro.inumexp = inumexp;
            exabopro.icodabo = icodabopro;
            return anhadirProcuradorPropioAExpediente(instancia, numEmpresa, inumexp, anho, exabopro, evitarDuplicados);
        }

        /// <summary>
        /// Only inserts when the lookup returns 0, so calling this twice with the same pair leaves
        /// a single link. Between the check and the insert nothing blocks a concurrent insert.
        /// </summary>
        public void anhadirProTercero(string instancia, int numEmpresa, int icodprocurador, int icodcli)
        {
            Cliprocuradores procliResult = new Cliprocuradores();

            procliResult.icodprocurador = icodprocurador;
            procliResult.icodcli = icodcli;

            try
            {
                if (ProcuradoresDao.buscarProTercero(instancia, numEmpresa, procliResult) == 0)
                    ProcuradoresDao.anhadirProTercero(instancia, numEmpresa, procliResult);
             
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="exabopro"></param>
        /// <returns>
        /// Si se ha puesto procurador como abogado del expediente, retorna el  
        /// código del procurador que se ha introducido como abogado,
        /// para notificar a Cuentas los cambios, devolverá -1 si no ha sido
        /// necesario actualizar la información del expediente, lo que
        /// significará que no hay que notificar a cuentas el cambio.
        /// </returns>
        public int anhadirProcuradorPropioAExpediente(string instancia, int numEmpresa,
                                                      int inumexp, int anho, 
                                                      exabopro exabopro, bool evitarDuplicados = false)
        {
            // -1 means the file was not changed. A duplicate that was skipped also returns -1.
            int retVal = -1;
            bool duplicado = false;
            try
            {
                // Find runs before the duplicate check, so a missing file throws even when nothing
                // would have been inserted.
                expedien expedien = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
                if (evitarDuplicados)
                {
                    // The duplicate check only runs when asked for. Without it, the same
                    // representative can be linked to a file more than once.
                    duplicado = ExpedientesDao.contieneProcuradorPropio(instancia, numEmpresa, inumexp, anho, exabopro.icodabo);
                }
                if (!duplicado)
                { 
                    ProcuradoresDao.crearExabopro(instancia, numEmpresa, exabopro);
                    // The first representative linked to a file with no principal (null or -1)
                    // becomes its principal. If a principal already exists it is kept.
                    if (!expedien.codabopro.HasValue || expedien.codabopro == -1)
                    {
                        expedien.codabopro = exabopro.icodabo;
                        // The returned code tells the caller the file changed and the change must
                        // be passed on to Cuentas.
                        retVal = exabopro.icodabo;
                        ExpedientesDao.Update(instancia, numEmpresa, expedien);
                    }
                }
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Esta función de borrar procurador comprueba la relación que hay en exabopro
        /// asociado a es, si hubiera asociado otro procurador,
        /// éste sería el nuevo principal en es
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="exabopro"></param>
        /// <returns>
        /// retorna de código del nuevo procurador asignado
        /// a es. Si el valor que devuelve es -1 significa que no ha sido
        /// necesario actualizar la información del expediente y por tanto
        /// no hay que notificar los cambios a Cuentas
        /// -2: Si no hay más procuradores, es null
        /// </returns>
        public int borrarProcuradorPropioDeExpediente(string instancia, int numEmpresa,
                                                      exabopro exabopro)
        {
            return borrarProcuradorPropioDeExpediente(instancia, numEmpresa, exabopro.inumexp, exabopro.iyear, exabopro.linea, exabopro.icodabo);
        }

        /// <summary>
        /// Esta función de borrar procurador comprueba la relación que hay en exabopro
        /// asociado a es, si hubiera asociado otro procurador,
        /// éste sería el nuevo principal en es
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="linea"></param>
        /// <returns>
        /// retorna de código del nuevo procurador asignado
        /// a es. Si el valor que devuelve es -1 significa que no ha sido
        /// necesario actualizar la información del expediente y por tanto
        /// no hay que notificar los cambios a Cuentas
        /// -2: Si no hay más procuradores, es null
        /// </returns>
        public int borrarProcuradorPropioDeExpediente(string instancia, int numEmpresa,
                                                      int inumexp, int iyear, int linea,
                                                      int icodabopro)
        {
            int retVal = -1;
            try
            {
                // The link is deleted first, so the replacement query below cannot pick the
                // representative being removed.
                ProcuradoresDao.eliminarExabopro(instancia, numEmpresa, inumexp, iyear, linea);

                // The file is read after the delete. A missing file throws, but the link removed
                // above stays removed.
                expedien expedienResult = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, true);

                // The file is only touched when the removed representative was its principal.
                // Otherwise -1 is returned and nothing else changes.
                if (expedienResult.codabopro == icodabopro)
                {
                    DataTable dt = ProcuradoresDao.obtenerProcuradoresPropiosExpediente(instancia, numEmpresa, inumexp, iyear);
                    // The first remaining row becomes the new principal, in whatever order the DAO
                    // returns the rows. With no rows left, codabopro becomes null.
                    int? nuevoCodAbopro = dt.Rows.Count != 0 ? (int)dt.Rows[0]["icodabo"] : (int?)null;
                    expedienResult.codabopro = nuevoCodAbopro;
                    ExpedientesDao.Update(instancia, numEmpresa, expedienResult);
                    // -2 means the file was left with no firm-side principal. Any other value is
                    // the new principal's code.
                    retVal = nuevoCodAbopro == null ? -2 : nuevoCodAbopro.Value;
                }
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
            return retVal;
        }
        #endregion

        #region ProcuradoresContrariosModBorrarAñadir
        public void actualizarExprocon(string instancia, int numEmpresa, exprocon exprocon)
        {
            try
            {
                ProcuradoresDao.actualizarExprocon(instancia, numEmpresa, exprocon);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar exprocon");
            }
        }

        public exprocon buscarExprocon(string instancia, int numEmpresa,
                                       int inumexp, int iyear, int linea)
        {
            try
            {
                return ProcuradoresDao.buscarExprocon(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exprocon");
            }
        }

        /// <summary>
        /// The last parameter is named linea, but it is forwarded as the representative code, as
        /// the call in anhadirProcuradorContrarioAExpediente shows.
        /// </summary>
        public exprocon buscarExproconPorCodProcurador(string instancia, int numEmpresa,
                                       int inumexp, int iyear, int linea)
        {
            try
            {
                return ProcuradoresDao.buscarExproconPorCodProcurador(instancia, numEmpresa, inumexp, iyear, linea);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar exprocon");
            }
        }

        public exprocon obtenerExproconFromDataRow(DataRow fila)
        {
            return ProcuradoresDao.getExproconFromDataRow(fila);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="icodprocon"></param>
        /// <returns>Devuelve -1 si no ha sido necesario actualizar la información del expediente.
        /// Si ha sido necesario actualizarla, retorna el código del procurador principal que
        /// se ha introducido como contraparte</returns>
        public int anhadirProcuradorContrarioAExpediente(string instancia, int numEmpresa,
                                                         int inumexp, int anho, 
                                                         int icodprocon, bool evitarDuplicados = false,
                                                         int? idExpJuzga = null)
        {
            // linea, principal and the state fields keep their defaults. The DAO insert receives
            // this partial row.
            exprocon exprocon = new exprocon();
            exprocon.iyear = anho;
            exprocon.inumexp = inumexp;
            exprocon.icodpro = icodprocon;
            exprocon.idExpJuzga = idExpJuzga;
            return anhadirProcuradorContrarioAExpediente(instancia, numEmpresa, inumexp, anho, exprocon, evitarDuplicados);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="exprocon"></param>
        /// <returns>Devuelve -1 si no ha sido necesario actualizar la información del expediente.
        /// Si ha sido necesario actualizarla, retorna el código del procurador principal que
        /// se ha introducido como contraparte</returns>        
        public int anhadirProcuradorContrarioAExpediente(string instancia, int numEmpresa,
                                                         int inumexp, int anho,
                                                         exprocon exprocon, bool evitarDuplicados = false)
        {
            // -1 means the file's opposing-side principal was not changed. When an existing row is
            // reused, the representative's code is returned as well.
            int retVal = -1;
            bool duplicado = false;
            try
            {
                // Find runs first, so a missing file throws before any check or insert.
                expedien expedien = ExpedientesDao.Find(instancia, numEmpresa, inumexp, anho, true);
                if (evitarDuplicados)
                {
                    // The duplicate check takes idExpJuzga into account, so the same
                    // representative can be linked once per court file.
                    duplicado = ExpedientesDao.contieneProcuradorContrario(instancia, numEmpresa, inumexp, anho, exprocon.icodpro, exprocon.idExpJuzga);
                    // When a duplicate exists for a court-file link, rows with no court file stop
                    // being principal, and the existing row with no court file is turned into this
                    // court-file link instead of a new row being added.
                    if (exprocon.idExpJuzga != null && duplicado)
                    {
                        DataTable procs = obtenerProcuradoresContrariosConMarcaPrincipalExpediente(instancia, numEmpresa, inumexp, anho);
                        foreach (DataRow p in procs.Rows)
                        {
                            exprocon pr = Entidades.exprocon.FromDataRow(p);
                            // Only principal rows with no court file are cleared. Principal marks
                            // on other court files are kept.
                            if (pr.principal && pr.idExpJuzga == null)
                            {
                                pr.principal = false;
                                ProcuradoresDao.actualizarExprocon(instancia, numEmpresa, pr);
                            }
                        }
                        // Looks up by representative code. If that representative has several
                        // rows, which one comes back is decided by the DAO.
                        exprocon r = ProcuradoresDao.buscarExproconPorCodProcurador(instancia, numEmpresa, inumexp, anho, exprocon.icodpro);
                        if (r.idExpJuzga == null)
                        {
                            //el que habia sin expediente de juzgado lo actualizo para reflejar los cambios
                            exprocon.linea = r.linea;
                            // linea comes from the existing row so that the update targets it, and
                            // reference and state values are carried over so the caller's partial
                            // object does not blank them.
                            exprocon.numreferencia = r.numreferencia;
                            exprocon.estado1 = r.estado1;
                            exprocon.estado2 = r.estado2;
                            exprocon.estado3 = r.estado3;
                            ProcuradoresDao.actualizarExprocon(instancia, numEmpresa, exprocon);
                            retVal = exprocon.icodpro;
                        }
                    }
                }
                // A duplicate that was not reused above adds nothing and leaves retVal as it was.
                if (!duplicado)
                {
                    ProcuradoresDao.anhadirProcuradorContrarioAExpediente(instancia, numEmpresa, exprocon);
                    // The first opposing representative on a file with no principal (null or -1)
                    // becomes codprocon.
                    if (!expedien.codprocon.HasValue || expedien.codprocon == -1)
                    {
                        expedien.codprocon = exprocon.icodpro;
                        retVal = exprocon.icodpro;
                        ExpedientesDao.Update(instancia, numEmpresa, expedien);
                    }
                }
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Esta función de borrar procurador comprueba la relación que hay en exprocon
        /// asociado a es, si hubiera asociado otro procurador,
        /// éste sería el nuevo principal en es.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="icodpro"></param>
        /// <param name="linea"></param>
        /// <returns></returns>        
        public int borrarProcuradorContrarioDeExpediente(string instancia, int numEmpresa,
                                                         int inumexp, int iyear, int linea,
                                                         int icodpro, int? idExpJuzga = null,
                                                         bool? principal = null)
        {
            exprocon exprocon = new exprocon();
            exprocon.inumexp = inumexp;
            exprocon.iyear = iyear;
            exprocon.linea = linea;
            exprocon.icodpro = icodpro;
            exprocon.idExpJuzga = idExpJuzga;
            exprocon.principal = principal ?? false;
            return borrarProcuradorContrarioDeExpediente(instancia, numEmpresa, exprocon);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="exprocon"></param>
        /// <returns>
        /// retorna de código del nuevo procurador asignado
        /// a es. Si el valor que devuelve es -1 significa que no ha sido
        /// necesario actualizar la información del expediente y por tanto
        /// no hay que notificar los cambios a Cuentas
        /// -2: Si no hay más procuradores, es null
        /// </returns>
        public int borrarProcuradorContrarioDeExpediente(string instancia, int numEmpresa,
                                                         exprocon exprocon)
        {
            int retVal = -1;
            try
            {
                // Links to opposing parties are only removed for rows with no court file. Rows
                // tied to a court file keep them. The call goes through the factory's service
                // instance, not through this one.
                if (exprocon.idExpJuzga == null)
                    Factorias.Servicios.ServicioProcuradores.eliminarRelacionProcuradorConContrarios(instancia, numEmpresa,
                                                                                 exprocon.inumexp,
                                                                                 exprocon.iyear,
                                                                                 exprocon.icodpro);
                // The row is deleted before the replacement is chosen, so the removed
                // representative is never chosen again.
                ProcuradoresDao.borrarProcuradorContrarioDeExpediente(instancia, numEmpresa, exprocon);
                bool buscaPrincipal = false;
                expedien expedien = null;
                // For a row with no court file, "principal" means equal to codprocon on the file.
                // For a court-file row, it is the principal flag passed by the caller, which
                // defaults to false in the field-by-field overload.
                if (exprocon.idExpJuzga == null)
                {
                    expedien = ExpedientesDao.Find(instancia, numEmpresa,
                                                   exprocon.inumexp, exprocon.iyear, true);
                    // expedien stays null on the court-file path, so codprocon on the file is only
                    // updated for rows with no court file.
                    int? pro = expedien?.codprocon;
                    buscaPrincipal = (pro == exprocon.icodpro);
                }
                else buscaPrincipal = exprocon.principal;
                if (buscaPrincipal)
                {
                    DataTable dt;
                    // The replacement is taken from the same court file (or from rows with no
                    // court file when idExpJuzga is null), using the DAO's first row.
                    dt = ProcuradoresDao.obtenerProcuradoresContrariosExpediente(instancia, numEmpresa, exprocon.inumexp,
                                                                                exprocon.iyear, false, exprocon.idExpJuzga, false);
                    int? nueProcuradorPrincipal = dt.Rows.Count != 0 ? (int)dt.Rows[0]["icodpro"] : (int?)null;
                    if (expedien != null)
                    {
                        // Becomes null when no opposing representative is left on the file.
                        expedien.codprocon = nueProcuradorPrincipal;
                        ExpedientesDao.Update(instancia, numEmpresa, expedien);
                    }
                    // The new principal is also marked on the court's intervener records for the
                    // same court file. When nobody is left, no intervener is marked.
                    if (nueProcuradorPrincipal != null)
                        Factorias.Servicios.ServicioJuzgados.marcarPrincipalInterviniente(instancia, numEmpresa, nueProcuradorPrincipal.Value,
                                                                  exprocon.inumexp, exprocon.iyear, ServicioJuzgados.ServicioJuzgados.TipoInterviniente.ProcuradorContrario,
                                                                  exprocon.idExpJuzga);
                    // -2 means no opposing representative is left in that scope, and -1 means the
                    // principal did not change.
                    retVal = nueProcuradorPrincipal == null ? -2 : nueProcuradorPrincipal.Value;
                }
            }
            catch (InstanceNotFoundException excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR,
                                         instancia, "");
                throw;
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), 
                                         LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return retVal;
        }
        #endregion

        #region ProcuradoresMovil
        /// <summary>
        /// Consigue la lista de procuradores móvil
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable obtenerListaProcuradoresMovil(string instancia, int numEmpresa)
        {
            try { return ProcuradoresDao.obtenerListaProcuradoresMovil(instancia, numEmpresa); }
            catch(Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Consigue la lista de procuradores Emailer
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public DataTable obtenerListaProcuradoresEmailer(string instancia, int numEmpresa)
        {
            try { return ProcuradoresDao.obtenerListaProcuradoresEmailer(instancia, numEmpresa); }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + excepcion.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion

        #region EliminarRegistrosDiremail
        /// <summary>
        /// Called by borrarProcurador before the representative row is removed. Failures are
        /// wrapped in a generic exception.
        /// </summary>
        public void EliminarDiremailProcuradores(string instancia, int numEmpresa, int codProcu)
        {
            try
            {
                ProcuradoresDao.EliminarDiremailProcuradores(instancia, numEmpresa, codProcu);
            }
            catch (Exception excepcion)
            {
                LogManager.RecordMessage(excepcion.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar diremail");
            }
        }
        #endregion
    }
}
