using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.Entidades;
using Modelo.DAOs;
using Modelo.Logs;
using Modelo.Factorias;
using System;

namespace Modelo.Servicios.ServicioPoderes {
    public class ServicioPoderes {

        #region Variables Propiedades
        Modelo.DAOs.PoderesDao.PoderesDaoSqlServer PoderesDao = Modelo.Factorias.FactoriaDAOs.PoderesDAO;
        Modelo.DAOs.ComunDao.ComunDaoSqlServer ComunDao = Modelo.Factorias.FactoriaDAOs.ComunDAO;
        #endregion

        #region Metodos
        /// <summary>
        /// Metodo que inserta un nuevo poder
        /// </summary>
        /// <param name="poder"></param>
        /// <returns></returns>
        public int crearPoder(string instancia, int numEmpresa, poderes poder, config configuracion = null) {
            // Stays 0 when anything throws, because every exception is logged and swallowed.
            // Callers have to treat 0 as "not created".
            int ret = 0;
            try {
                // The configuration is loaded before the insert, so a failure loading it prevents
                // the power from being created at all.
                if (configuracion == null)
                    configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

                // The power is inserted before the counter is touched. If the counter update then
                // throws, the power stays saved but the counter is not advanced.
                ret = PoderesDao.Create(instancia, numEmpresa, poder);

                //Si los Contadores Automáticos están desactivados (activos por defecto)
                //Si el contador es numérico y el número es mayor o igual al contador de la configuración
                //Entonces incrementamos el contador de la configuración.
                int numASaber = -1;
                // The counter is only advanced when automatic counters are switched off
                // (ContadoresAuto is 0; null counts as 1, meaning on), the code parses as an
                // integer and it is at or above the stored counter. For example, code "7" with
                // INumPoder 5 sets INumPoder to 8. Code "3" with INumPoder 5 leaves it alone. If
                // INumPoder is null, the lifted comparison is false and nothing changes.
                if ((configuracion.ContadoresAuto ?? 1) == 0 && int.TryParse(poder.codigo ?? "", out numASaber) && numASaber >= configuracion.INumPoder) {
                    // The stored counter always ends one past the highest numeric code entered by
                    // hand, so the next suggested code cannot collide with it.
                    configuracion.INumPoder = numASaber + 1;
                    ComunDao.actualizarContadoresConfiguracionEmpresa(instancia, numEmpresa, configuracion);
                }

            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
            return ret;
        }

        /// <summary>
        /// Metodo que borra un código de un poder y todos su adjuntos, abogados, clientes y procuradores relacionados
        /// </summary>
        /// <param name="numpoder"></param>
        public void borrarPoder(string instancia, int numEmpresa, int numpoder) {
            try {
                string ruta;
                // Attachment properties are requested so that each row carries what
                // tipoRutaFromDataRow needs to choose the storage directory.
                DataTable adjuntos = this.obtenerAdjuntosPoder(instancia, numEmpresa, numpoder, true);
                object imagen;
                foreach (DataRow dr in adjuntos.Rows) {
                    imagen = dr["Imagen"];
                    if(imagen != null){
                        Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta = Modelo.Entidades.propiedadesAdjun.tipoRutaFromDataRow(dr);
                        // The file path is the attachment directory for that route type followed
                        // by the stored file name.
                        ruta = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta) + imagen;
                        // A missing file is skipped rather than treated as an error, so a power
                        // whose files are already gone can still be deleted.
                        if (System.IO.File.Exists(ruta)) System.IO.File.Delete(ruta);
                    }
    	        }
                // The files are removed before the rows that name them, and every link table is
                // emptied before the power row itself is deleted. If a step throws, earlier steps
                // are not undone.
                PoderesDao.borrarTodosAdjuntosDePoder(instancia, numEmpresa, numpoder);
                PoderesDao.borrarTodosAbogadosDePoder(instancia, numEmpresa, numpoder);
                PoderesDao.borrarTodosClientesDePoder(instancia, numEmpresa, numpoder);
                PoderesDao.borrarTodosProcuradoresDePoder(instancia, numEmpresa, numpoder);
                PoderesDao.borrarPoder(instancia, numEmpresa, numpoder);
            } catch (InstanceNotFoundException e) {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The exception is rethrown after logging, unlike most methods in this class, so
                // callers see a failed delete.
                throw;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Metodo que actualiza un poder
        /// </summary>
        /// <param name="poder"></param>
        public void actualizarPoder(string instancia, int numEmpresa, poderes poder){
            try{
                PoderesDao.actualizar(instancia, numEmpresa, poder);
            } catch(Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The original exception reaches only the log. The caller receives a new exception
                // with a fixed message.
                throw (new Exception("Error al actualizar el poder"));
            }
        }

        /// <summary>
        /// Metodo que devulve un poder indicando su código
        /// </summary>
        /// <param name="inumpoder"></param>
        /// <returns></returns>
        public poderes buscarPoder(string instancia, int numEmpresa, int inumpoder) {
            // Returns null both when the power is not found and when the lookup throws.
            poderes poder = null;
            try {
                poder = PoderesDao.Find(instancia, numEmpresa, inumpoder);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
            return poder;
        }
        /// <summary>
        /// Metodo que añade un cliente a un poder
        /// </summary>
        /// <param name="inumpoder"></param>
        /// <param name="icodcliente"></param>
        /// <returns></returns>
        public bool anhadirPoderACliente(string instancia, int numEmpresa, int inumpoder, int icodcliente){
            poderes poder = new poderes();
            try{
                // Any failure to load the power makes the method return false before the link is
                // inserted.
                poder = PoderesDao.Find(instancia, numEmpresa, inumpoder);
            } catch (Exception e) {                
                LogManager.RecordMessage("El poder no existe: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }

            podecli podecli = new podecli();
            podecli.inumpoder = inumpoder;
            podecli.icodcliente = icodcliente;

            int ret = -1;
            try {
                ret = PoderesDao.insertarPodecli(instancia, numEmpresa, podecli);

                // The first client linked to a power with no main client becomes its main client.
                // Later links leave the main client unchanged.
                if (poder.icodcli == null) {
                    poder.icodcli = icodcliente;
                    PoderesDao.actualizar(instancia, numEmpresa, poder);
                }

            } catch(Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }

            // -1 is the value kept when the insert gives no result. Any other value counts as
            // success.
            if (ret == -1) return false;
            else return true;

        }

        /// <summary>
        /// Metodo que indica si un cliente existe en un poder
        /// </summary>
        /// <param name="inumpoder"></param>
        /// <param name="icodcliente"></param>
        /// <returns></returns>
        public bool existeClientePoder(string instancia, int numEmpresa, int inumpoder, int icodcliente) {
            podecli podecli = new podecli();
            podecli.inumpoder = inumpoder;
            podecli.icodcliente = icodcliente;

            int existe = -1;
            try{
                existe = PoderesDao.existeClientePoder(instancia, numEmpresa, podecli);
            } catch(Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }
            // Only 0 means "not linked". An exception also returns false, so an error cannot be
            // told apart from a missing link.
            if (existe == 0)
                return false;
            else
                return true;

        }

        /// <summary>
        /// Metodo que añade un abogado al poder indicado
        /// </summary>
        /// <param name="inumpoder"></param>
        /// <param name="icodabogado"></param>
        /// <returns></returns>
        public bool anhadirAbogadoAPoder(string instancia, int numEmpresa, int inumpoder, int icodabogado) {
            int ret = -1;

            poderes poder = new poderes();
            try{
                poder = PoderesDao.Find(instancia, numEmpresa, inumpoder);
            } catch (Exception e) {                
                LogManager.RecordMessage("El poder no existe: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }

            try{
                // The link row is inserted before the main lawyer is set. If the update fails, the
                // link stays and the method still returns false.
                ret = PoderesDao.insertarPodeabo(instancia, numEmpresa, inumpoder, icodabogado);
                
                // Fills the main lawyer only when none is set, so existing choices are never
                // overwritten here.
                if (poder.icodabo == null) {
                    poder.icodabo = icodabogado;
                    PoderesDao.actualizar(instancia, numEmpresa, poder);
                }
            }catch(Exception e){
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }

            if (ret == -1) return false;
            else return true;
        }

        /// <summary>
        /// Metodo que indica si un poder conntien un abogado
        /// </summary>
        /// <param name="numpoder"></param>
        /// <param name="codcliente"></param>
        /// <returns></returns>
        public bool existeAbogadoPoder(string instancia, int numEmpresa, int numpoder, int codcliente) {

            int existe = -1;
            try {
                existe = PoderesDao.existeAbogadoPoder(instancia, numEmpresa, numpoder, codcliente);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }
            // Only 0 means absent. Errors are logged and reported as false, the same as "not
            // linked".
            if (existe == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Metodo que añade un procurador al poder indicado
        /// </summary>
        /// <param name="inumpoder"></param>
        /// <param name="icodprocurador"></param>
        /// <returns></returns>
        public bool anhadirProcuradorAPoder(string instancia, int numEmpresa, int inumpoder, int icodprocurador) {
            int ret = -1;

            poderes poder = new poderes();
            try {
                poder = PoderesDao.Find(instancia, numEmpresa, inumpoder);
            } catch (Exception e) {                
                LogManager.RecordMessage("El poder no existe: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }

            try {
                ret = PoderesDao.insertarPodepro(instancia, numEmpresa, inumpoder, icodprocurador);

                // The first court representative linked becomes the main one only while the power
                // has none.
                if (poder.icodpro == null) {
                    poder.icodpro = icodprocurador;
                    PoderesDao.actualizar(instancia, numEmpresa, poder);
                }

            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }

            if (ret == -1) return false;
            else return true;
        }

        /// <summary>
        /// Metodo que establece el cliente principal de un poder
        /// </summary>
        /// <param name="numPoder"></param>
        /// <param name="icodCliente"></param>
        public void hacerClientePrincipal(string instancia, int numEmpresa, int numPoder, int icodCliente) {
            try {
                // No check that the new main client is already linked to the power. The main
                // client field is overwritten directly and errors are rethrown.
                poderes poder = PoderesDao.Find(instancia, numEmpresa, numPoder);
                poder.icodcli = icodCliente;
                PoderesDao.actualizar(instancia, numEmpresa, poder);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Metodo que establece el abogado principal de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <param name="icodAbogado"></param>
        public void hacerAbogadoPrincipal(string instancia, int numEmpresa, int numPoder, int icodAbogado) {
            try {
                // Overwrites the main lawyer without checking that the lawyer is linked to the
                // power. Errors are rethrown after logging.
                poderes poder = PoderesDao.Find(instancia, numEmpresa, numPoder);
                poder.icodabo = icodAbogado;
                PoderesDao.actualizar(instancia, numEmpresa, poder);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Metodo que establece el procurador principal de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <param name="icodProcurador"></param>
        public void hacerProcuradorPrincipal(string instancia, int numEmpresa, int numPoder, int icodProcurador) {
            try {
                // Overwrites the main court representative without checking the link. Errors are
                // rethrown after logging.
                poderes poder = PoderesDao.Find(instancia, numEmpresa, numPoder);
                poder.icodpro = icodProcurador;
                PoderesDao.actualizar(instancia, numEmpresa, poder);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Metodo que indica si un poder contiene un procurador
        /// </summary>
        /// <param name="numpoder"></param>
        /// <param name="codpro"></param>
        /// <returns></returns>
        public bool existeProcuradorPoder(string instancia, int numEmpresa, int numpoder, int codpro) {
            int existe = -1;
            try{
                existe = PoderesDao.existeProcuradorPoder(instancia, numEmpresa, numpoder, codpro);
            }
            catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return false;
            }
            // Only 0 means absent. A failed query also yields false.
            if (existe == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Metodo que devuelve la lista de poderes de un cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public List<poderes> obtenerPoderesCliente(string instancia, int numEmpresa, int icodcli) {
            try{
                // Returns an empty list when the client has no powers, and null only when
                // something throws, so callers must check for both.
                List<poderes> lstPoderes = new List<poderes>();

                DataTable dtPoderes = PoderesDao.ListFromCliente(instancia, numEmpresa, icodcli);
                foreach (DataRow dr in dtPoderes.Rows) {
                    lstPoderes.Add(PoderesDao.PoderFromDataRow(dr));
                }
                return lstPoderes;
            } catch(Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Metodo que retorna un datatable con los poderes de un cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerPoderesDeUnCliente(string instancia, int numEmpresa, int icodcli) {
            try {
                // Null means the query failed. An empty table means no powers.
                return PoderesDao.ListFromCliente(instancia, numEmpresa, icodcli);
            } catch(Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

         /// <summary>
        /// Metodo que devuelve la lista de poderes de un abogado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public List<poderes> obtenerPoderesAbogado(string instancia, int numEmpresa, int icodcli) {
            try {
                // Same contract as the client version: an empty list when nothing matches, null on
                // error.
                List<poderes> lstPoderes = new List<poderes>();

                DataTable dtPoderes = PoderesDao.ListFromAbogado(instancia, numEmpresa, icodcli);
                foreach (DataRow dr in dtPoderes.Rows) {
                    lstPoderes.Add(PoderesDao.PoderFromDataRow(dr));
                }
                return lstPoderes;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Metodo que retorna un datatable con los poderes de un abogado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodabo"></param>
        /// <returns></returns>
        public DataTable obtenerPoderesDeUnAbogado(string instancia, int numEmpresa, int icodabo) {
            try {
                return PoderesDao.ListFromAbogado(instancia, numEmpresa, icodabo);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Metodo que devuelve la lista de poderes de un procurador
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodpro"></param>
        /// <returns></returns>
        public List<poderes> obtenerPoderesProcurador(string instancia, int numEmpresa, int icodpro) {
            try {
                // An empty list when nothing matches, null on error.
                List<poderes> lstPoderes = new List<poderes>();

                DataTable dtPoderes = PoderesDao.ListFromProcurador(instancia, numEmpresa, icodpro);
                foreach (DataRow dr in dtPoderes.Rows) {
                    lstPoderes.Add(PoderesDao.PoderFromDataRow(dr));
                }
                return lstPoderes;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Metodo que retorna un datatable con los poderes de un procurador
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        public DataTable obtenerPoderesDeUnProcurador(string instancia, int numEmpresa, int icodcli) {
            try {
                return PoderesDao.ListFromProcurador(instancia, numEmpresa, icodcli);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Método que retorna todos los poderes de una empresa, opcionalmente con un filtro adicional del estilo: "WHERE p.fecha > '2015-01-01'"
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="filtroAdicional"></param>
        /// <returns></returns>
        public DataTable obtenerPoderes(string instancia, int numEmpresa, string filtroAdicional = null) {
            try {
                // filtroAdicional is passed through as SQL text, so it must be a complete clause,
                // as in the summary example.
                DataTable dtPoderes = PoderesDao.ObtenerPoderes(instancia, numEmpresa, filtroAdicional);
                return dtPoderes;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Método que retorna todos los clientes de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <returns></returns>
        public DataTable obtenerClientesPoder(string instancia, int numEmpresa, int numPoder) {
            try {
                DataTable dtPoderes = PoderesDao.ObtenerClientesPoder(instancia, numEmpresa, numPoder);
                return dtPoderes;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Método que retorna todos los abogados de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <returns></returns>
        public DataTable obtenerAbogadosPoder(string instancia, int numEmpresa, int numPoder) {
            try {
                DataTable dtPoderes = PoderesDao.ObtenerAbogadosPoder(instancia, numEmpresa, numPoder);
                return dtPoderes;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Método que retorna todos los procuradores de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <returns></returns>
        public DataTable obtenerProcuradoresPoder(string instancia, int numEmpresa, int numPoder) {
            try {
                DataTable dtPoderes = PoderesDao.ObtenerProcuradoresPoder(instancia, numEmpresa, numPoder);
                return dtPoderes;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Método que retorna todos los adjuntos de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <returns></returns>
        public DataTable obtenerAdjuntosPoder(string instancia, int numEmpresa, int numPoder, 
                                              bool propiedadesAdjun = false, bool estandarizarCampos = false) {
            try {
                // With both flags false, the DAO's default columns are returned. borrarPoder
                // relies on propiedadesAdjun being true.
                DataTable dt = PoderesDao.ObtenerAdjuntosPoder(instancia, numEmpresa, numPoder, propiedadesAdjun, estandarizarCampos);
                return dt;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Método que retorna un adjunto del poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="linea"></param>
        /// <param name="numPoder"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public podeadj buscarAdjuntoPoder(string instancia, int numEmpresa, int linea, int numPoder, DateTime fecha) {
            try {
                // The attachment is identified by line, power and date together.
                podeadj podeadj = PoderesDao.BuscarPoder(instancia, numEmpresa, linea, numPoder, fecha);
                return podeadj;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }

        /// <summary>
        /// Método que retorna un adjunto del poder según su idAdjunto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="idAdjunto"></param>
        /// <returns></returns>
        public podeadj buscarAdjuntoPoder(string instancia, int numEmpresa, int idAdjunto) {
            try {
                podeadj podeadj = PoderesDao.BuscarPoder(instancia, numEmpresa, idAdjunto);
                return podeadj;
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                return null;
            }
        }
        
        /// <summary>
        /// Método que actualiza un adjunto de un poder y sus propiedades
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="adjuntoPoder"></param>
        /// <param name="fechaNueva"></param>
        public void actualizarAdjuntoPoder(string instancia, int numEmpresa, podeadj adjuntoPoder, DateTime? fechaNueva = null) {
            try {
                // The attachment row is updated first. Its properties are then saved with the
                // origin table forced to powers, so they stay attached to this power's attachment.
                PoderesDao.ActualizarAdjuntoPoder(instancia, numEmpresa, adjuntoPoder, fechaNueva);
                
                // ESTABLECEMOS EL TIPO DE TABLA ORIGEN
                adjuntoPoder.idTablaOrigen = (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.podeadj;
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, adjuntoPoder);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The original error reaches only the log. The caller gets a generic exception.
                throw (new Exception("Error al actualizar el poder"));
            }
        }

        /// <summary>
        /// Método que borrar un procurador de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <param name="numProcurador"></param>
        public void borrarProcuradorDePoder(string instancia, int numEmpresa, int numPoder, int numProcurador) {
            try {
                // The power is read before the link is deleted, so its main court representative
                // is still known.
                poderes poder = PoderesDao.Find(instancia, numEmpresa, numPoder);

                PoderesDao.borrarProcuradorDePoder(instancia, numEmpresa, numPoder, numProcurador);

                if (poder.icodpro == numProcurador) {
                    DataTable procuradoresPoder = PoderesDao.ObtenerProcuradoresPoder(instancia, numEmpresa, numPoder);
                    // When the removed court representative was the main one, the first remaining
                    // court representative replaces it. If none remain, the field becomes null.
                    poder.icodpro = (procuradoresPoder.Rows.Count > 0 ? (int)procuradoresPoder.Rows[0]["icodpro"] : (int?)null);
                    PoderesDao.actualizar(instancia, numEmpresa, poder);
                }
            } catch (Exception e) {
                // Errors are logged and not rethrown, so a failed removal is silent to the caller.
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }

        /// <summary>
        /// Método que borrar un cliente de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <param name="numCliente"></param>
        public void borrarClienteDePoder(string instancia, int numEmpresa, int numPoder, int numCliente) {
            try {
                // Read before deleting the link so that the current main client can be compared
                // with the removed one.
                poderes poder = PoderesDao.Find(instancia, numEmpresa, numPoder);

                PoderesDao.borrarClienteDePoder(instancia, numEmpresa, numPoder, numCliente);

                if (poder.icodcli == numCliente) {
                    DataTable clientesPoder = PoderesDao.ObtenerClientesPoder(instancia, numEmpresa, numPoder);
                    // The first remaining client becomes the main one. If there are none, the
                    // field is null.
                    poder.icodcli = (clientesPoder.Rows.Count > 0 ? (int)clientesPoder.Rows[0]["icodcli"] : (int?)null);
                    PoderesDao.actualizar(instancia, numEmpresa, poder);
                }
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }

        /// <summary>
        /// Método que borrar un abogado de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <param name="numAbogado"></param>
        public void borrarAbogadoDePoder(string instancia, int numEmpresa, int numPoder, int numAbogado) {
            try {
                // Read first so the main lawyer can be compared after the link is gone.
                poderes poder = PoderesDao.Find(instancia, numEmpresa, numPoder);

                PoderesDao.borrarAbogadoDePoder(instancia, numEmpresa, numPoder, numAbogado);

                if (poder.icodabo == numAbogado) {
                    DataTable abogadosPoder = PoderesDao.ObtenerAbogadosPoder(instancia, numEmpresa, numPoder);
                    // The first remaining lawyer takes over as main. If there are none, the field
                    // is null.
                    poder.icodabo = (abogadosPoder.Rows.Count > 0 ? (int)abogadosPoder.Rows[0]["icodabo"] : (int?)null);
                    PoderesDao.actualizar(instancia, numEmpresa, poder);
                }
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }

        /// <summary>
        /// Método que borrar un adjunto de un poder
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="numPoder"></param>
        /// <param name="fecha"></param>
        /// <param name="linea"></param>
        public void borrarAdjuntoDePoder(string instancia, int numEmpresa, int numPoder, DateTime fecha, int linea) {
            try {
                int adjunto;
                // The delete returns, through adjunto, the identifier needed to remove the
                // attachment's properties, so the row must go first.
                PoderesDao.borrarAdjuntoDePoder(instancia, numEmpresa, numPoder, fecha, linea, out adjunto);
                // Properties are removed by origin so that only those belonging to the powers
                // table are affected. Errors in either step are swallowed.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, adjunto, (short)ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.podeadj);
            } catch (Exception e) {
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
            }
        }

        public int calcularMaxCodigo(string instancia, config configuracion, int numEmpresa) {            
            // A null ContadoresAuto counts as automatic here, the same default crearPoder uses. In
            // that mode the code comes from the highest code already stored. Otherwise it comes
            // from the configured counter, which falls back to 1 when null.
            if ((configuracion.ContadoresAuto ?? 1) == 1) {
                //Autocalculado
                return PoderesDao.maxCodigo(instancia, numEmpresa);
            } else {
                //Configuración
                return configuracion.INumPoder ?? 1;  
            }                        
        }


        /// <summary>
        /// Unlike obtenerPoderesDeUnCliente, this method does not catch or log exceptions. They
        /// reach the caller.
        /// </summary>
        public DataTable ListFromCliente(string instancia, int numEmpresa, int icodcli) {
            return PoderesDao.ListFromCliente(instancia, numEmpresa, icodcli);
        }

        #endregion
    }
}
