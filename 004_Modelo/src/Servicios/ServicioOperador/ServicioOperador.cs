/*
 * Service layer over the operator data: nearly every method forwards to OperadorDao, logs any
 * failure under the instance name and rethrows, usually as a new Exception that carries only a
 * Spanish message. The less plain methods resolve per-company user links. They read the
 * trabajadorOperador record first and fall back to the operator's own fields. For a supervisor
 * with no record, they create a supervisor worker and its permission record on the fly. Other
 * methods fill a new operator with default permissions, treat a missing web permission as full
 * access, and pack unlocked levels into a comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using static Modelo.Cloud.Empresas;

namespace Modelo.Servicios.ServicioOperador
{
    /// <summary>
    /// The only state is the two DAO references. Several paths, such as deleting by code and
    /// creating a worker link, call the instance exposed by
    /// Modelo.Factorias.Servicios.ServicioOperador instead of this one, so those paths run through
    /// the factory's object.
    /// </summary>
    public class ServicioOperador
    {
        /// <summary>
        /// Both references come from FactoriaDAOs when an instance is constructed. They are typed
        /// as the concrete SQL Server and Entity Framework DAO classes, not as interfaces.
        /// </summary>
        private Modelo.DAOs.OperadorDao.OperadorDaoSqlServer OperadorDao = FactoriaDAOs.OperadorDAO;
        private Modelo.DAOs.ClientesDao.ClientesDaoEntityFramework ClientesDao = FactoriaDAOs.ClientesDAO;

        /// <summary>
        /// As a const, the value is compiled into every calling assembly, so changing it means
        /// rebuilding those callers as well.
        /// </summary>
        public const int ID_OPERADOR_DESPACHO = 1;

        /// <summary>
        /// static readonly fixes only the array reference; the five elements themselves can still
        /// be reassigned by any code that reads this field.
        /// </summary>
        public static readonly string[] OPERADORES_DEFECTO = {
                                              "ANA MARTÍN",
                                              "PEDRO SANZ",
                                              "LAURA NIETO",
                                              "LUIS MORA",
                                              "EVA RUIZ",
                                          };

        public const string CLAVE_VACIA = "d41d8cd98f00b204e9800998ecf8427e";

        #region Busqueda de operadores
        /// <summary>
        /// Looks up by operator name. Any DAO failure is logged with its full text and replaced by
        /// a new Exception with a fixed message and no inner exception, so callers see only the
        /// message and the details stay in the log.
        /// </summary>
        public Operador buscarOperador(string instancia, string nombreUsuario)
        {
            try
            {
                return OperadorDao.buscarOperador(instancia, nombreUsuario);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un operador");
            }
        }

        /// <summary>
        /// Con porLoginDA el nombre es el login del directorio activo del operador.
        /// </summary>
        public Operador buscarOperador(string instancia, string nombreUsuario, bool porLoginDA)
        {
            // With porLoginDA false this is exactly the name overload above, including its error
            // handling, so the flag only switches which DAO query runs.
            if (!porLoginDA) return buscarOperador(instancia, nombreUsuario);
            try
            {
                return OperadorDao.buscarOperadorPorLoginDA(instancia, nombreUsuario);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un operador");
            }
        }

        /// <summary>
        /// Returns the login projection OperadorLogin keyed by the numeric code, not the full
        /// Operador entity; failures follow the same log-and-wrap pattern.
        /// </summary>
        public OperadorLogin buscarOperadorParaLogin(string instancia, int CodOpe)
        {
            try
            {
                return OperadorDao.buscarOperadorParaLogin(instancia, CodOpe);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un operador");
            }
        }

        /// <summary>
        /// Numeric-code lookup. The per-company resolvers below use it as their fallback, and the
        /// delete-by-code overload uses it too. All of those callers treat a null result as
        /// "operator missing" rather than as an error.
        /// </summary>
        public Operador buscarOperador(string instancia, int codOpe)
        {
            try
            {
                return OperadorDao.buscarOperador(instancia, codOpe);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un operador");
            }
        }

        /// <summary>
        /// Finds the operator linked to a worker code inside one company, so the same worker code
        /// in another company is a different lookup.
        /// </summary>
        public Operador buscarOperadorPorCodTrabajador(string instancia,int numEmpresa, int codtrabajador)
        {
            try
            {
                return OperadorDao.buscarOperadorPorCodTrabajador(instancia, numEmpresa, codtrabajador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar el operador asociado a un trabajador");
            }
        }
        #endregion

        #region Getters y setters

        /// <summary>
        /// Raw DataTable of operators; obtenerListaOperadores builds its typed list on top of this
        /// call.
        /// </summary>
        public DataTable obtenerOperadores(string instancia)
        {
            try
            {
                return OperadorDao.obtenerOperadores(instancia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la lista de operadores");
            }
        }

        /// <summary>
        /// Devuelve la lista de operadores a partir de la tabla operadores
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public List<Operador> obtenerListaOperadores(string instancia)
        {
            // There is no try/catch here because obtenerOperadores already logs and wraps DAO
            // failures. Each row goes through Operador.OperadorFromDataRow in table order, so an
            // empty table yields an empty list, and a row the converter rejects aborts the whole
            // list.
            List<Operador> listaOperadores = new List<Operador>();
            DataTable dt = obtenerOperadores(instancia);
            foreach (DataRow r in dt.Rows)
            {
                listaOperadores.Add(Operador.OperadorFromDataRow(r));
            }

            return listaOperadores;
        }

        /// <summary>
        /// Operators for the chat, filtered by company number. It logs with its own message text
        /// instead of the generic one used elsewhere.
        /// </summary>
        public DataTable obtenerOperadoresChat(string instancia, int numEmpresa)
        {
            try
            {
                return OperadorDao.obtenerOperadoresChat(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción al obtener los operadores del chat: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error  al obtener los operadores del chat");
            }
        }

        /// <summary>
        /// Each optional setting defaults to null except three: vistaPreviaCorreo (true),
        /// correoLeidoDepuesDe (3) and bEnviarPuntoNeutro (-1000). The nullable ones reach the DAO
        /// unchanged, so an omitted setting arrives there as null.
        /// </summary>
        public void actualizarOpcionesOperadorCorreo(string instancia, string nombre, short EnvRecIni, short CompMsgNuevo,
            int MinCompMsg, bool mailenvioinmediato, short formatoNuevoCorreo, short confReadMail, short ConfirMail, string diccionario, bool sugerenciasMailContiene,
            string prefijomailexpedientes, short mailcampo1expedientes, short mailcampo2expedientes, short mailcampo3expedientes, short mailcampo4expedientes,
            bool avisoSonoroMail, short firmaReenviar, short destExp, string destCCO, bool mailResponderCuenta, short mailTiempoPopUp, string sujetofirmamail
            , bool filtroSpam, short puntuacionSpam, bool vistaPreviaCorreo = true, int correoLeidoDepuesDe = 3, bool? bAutoguardarCorreo = null, short? autoguardarCorreoCada = null
            , bool? bMarcarCorreoLeidoDespuesDe = null, short? mailcampo5expedientes = null, short? mailcampo6expedientes = null, short? mailcampo7expedientes = null
            , short? plantillaMantenerTexto = null, short? bEnviarPuntoNeutro = -1000, bool? bSeparadorGuiones = null)
        {
            try
            {
                // Arguments are positional, and the tail is not in declaration order:
                // mailcampo5expedientes is followed by plantillaMantenerTexto and
                // bEnviarPuntoNeutro, then mailcampo6expedientes and mailcampo7expedientes. Any
                // change to either parameter list has to keep this mapping aligned with the DAO
                // signature.
                OperadorDao.actualizarOpcionesOperadorCorreo(instancia, nombre, EnvRecIni, CompMsgNuevo,
                    MinCompMsg, mailenvioinmediato, formatoNuevoCorreo, confReadMail, ConfirMail, diccionario, sugerenciasMailContiene, prefijomailexpedientes,
                    mailcampo1expedientes, mailcampo2expedientes, mailcampo3expedientes, mailcampo4expedientes, avisoSonoroMail, firmaReenviar,
                    destExp, destCCO, mailResponderCuenta, mailTiempoPopUp, sujetofirmamail, filtroSpam, puntuacionSpam, vistaPreviaCorreo, correoLeidoDepuesDe, bAutoguardarCorreo
                    , autoguardarCorreoCada
                    , bMarcarCorreoLeidoDespuesDe, mailcampo5expedientes, plantillaMantenerTexto, bEnviarPuntoNeutro, mailcampo6expedientes, mailcampo7expedientes, bSeparadorGuiones);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar las opciones de un operador " + nombre);
            }
        }

        /// <summary>
        /// Uses the DAO overload that takes a column name and a single value, so only the preview
        /// flag is sent instead of the whole option set above.
        /// </summary>
        public void actualizarOpcionesOperadorCorreoVistaPrevia(string instancia, string nombre, bool vistaPreviaCorreo)
        {
            try
            {
                OperadorDao.actualizarOpcionesOperadorCorreo(instancia, nombre, "vistaPreviaCorreo", vistaPreviaCorreo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar las opciones de un operador " + nombre);
            }
        }

        /// <summary>
        /// Búsqueda y creación de operador
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="oper"></param>
        /// <returns> icodope/clave de operador </returns>
        /// <exception cref="Exception"></exception>
        public int crearOperador(string instancia, Operador oper)
        {
            try
            {
                // Returns whatever key the DAO produces for the new operator. This method sets no
                // defaults; asignarCamposDefectoNuevoOperador is the member of this class that
                // fills them, and the object is handed to the DAO as it stands.
                return OperadorDao.crearOperador(instancia, oper);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un operador");
            }
        }

        /// <summary>
        /// An InstanceNotFoundException from the DAO becomes an Exception with the message
        /// "Operador no encontrado". Anything else is logged and rethrown with a bare throw, which
        /// keeps the original exception type and stack trace.
        /// </summary>
        public void borrarOperador(string instancia, string nombreOperador)
        {
            try
            {
                OperadorDao.borrarOperador(instancia, nombreOperador);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Operador no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }

        public void borrarOperador(string instancia, int icodope)
        {
            try
            {
                // The code is resolved to a name first because the delete works by name. A null
                // lookup returns without doing anything, so deleting an unknown code is not an
                // error. A lookup failure is logged twice: once inside buscarOperador and again in
                // the catch below.
                Operador oper = this.buscarOperador(instancia, icodope);
                if (oper != null)
                {
                    // The delete runs through the factory's ServicioOperador instance, not this
                    // one, and uses Operador1 as the name key.
                    Modelo.Factorias.Servicios.ServicioOperador.borrarOperador(instancia, oper.Operador1);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Same error mapping as the delete by name: a not-found error gets a fixed message, and
        /// any other exception keeps its type.
        /// </summary>
        public void actualizarOperador(string instancia, Operador oper)
        {
            try
            {
                OperadorDao.actualizarOperador(instancia, oper);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Operador no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Saves the operator's web permission data with the same not-found mapping as
        /// actualizarOperador.
        /// </summary>
        public void actualizarPermisosWeb(string instancia, Operador oper)
        {
            try
            {
                OperadorDao.actualizarPermisosWeb(instancia, oper);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Operador no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Takes no operator key: only the instance, the column named by campo and the short value
        /// reach the DAO, so nothing in this method limits the change to a single operator.
        /// </summary>
        public void actualizarTodosCampoBool(string instancia,  string campo,  short value)
        {
            try
            {
                OperadorDao.actualizarTodosCampoBool(instancia, campo, value);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Operador no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void actualizarContraseña(string instancia, string nombreOper, string contraseñaSinCifrar)
        {
            try
            {
                String contraseñaCifrada;
                DateTime fechacontrasena = DateTime.Now;
                // GetChecksum receives the plain password, returns the checksum and hands back the
                // encrypted form through its out parameter. Only the encrypted form, the checksum
                // and the local time from DateTime.Now are passed on; the plain text is not.
                int checksumcontrasena = Conversores.Contraseñas.GetChecksum(contraseñaSinCifrar, out contraseñaCifrada);

                OperadorDao.actualizarContraseña(instancia, nombreOper, contraseñaCifrada, fechacontrasena, checksumcontrasena);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                // The message names the operator but not the cause, which is only in the log.
                throw new Exception("Error al cambiar la contraseña del operador " + nombreOper);
            }
        }

        /// <summary>
        /// Crea un registro del histórico de accesos del operador, hay que diferenciar la aplicación de acceso por si falta la relación operador-usuario-subusuario
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="CodOpe"></param>
        /// <param name="ip"></param>
        /// <param name="aplicacion"></param>
        /// <exception cref="Exception"></exception>
        public void crearAccesoOperador(string instancia, int CodOpe, DateTime fecha, string ip, navegador navegador, aplicacion aplicacion)
        {
            try
            {
                // The fecha given by the caller is passed through instead of being taken here. In
                // the error message below, aplicacion is concatenated as its enum member name, for
                // example welletomovil, not as its number.
                OperadorDao.crearAccesoOperador(instancia, CodOpe, fecha, ip, navegador, aplicacion);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un histórico de acceso del operador " + CodOpe + " ip " + ip + " aplicación " + aplicacion);
            }
        }

        /// <summary>
        /// Obtiene los  registros del histórico de accesos del operador
        /// </summary>
        /// <param name="instancia"></param>
        /// <exception cref="Exception"></exception>
        public DataTable obtenerResumenAccesosOperadores(string instancia, bool accesosMovil)
        {
            try
            {
                // The accesosMovil flag is passed to the DAO unchanged; this layer adds no
                // filtering of its own.
                return OperadorDao.obtenerResumenAccesosOperadores(instancia, accesosMovil); 
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener el histórico de acceso de todos los operadores");
            }
        }

        /// <summary>
        /// Obtiene los 10 últimos accesos a cpanel
        /// </summary>
        /// <param name="instancia"></param>
        /// <exception cref="Exception"></exception>
        public DataTable obtenerUltimos10Accesos(string instancia)
        {
            try
            {
                // The limit of ten entries is set by the DAO call chosen, not by a parameter, so
                // any other count needs another DAO method.
                return OperadorDao.obtenerUltimos10Accesos(instancia);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los últimos 10 accesos del histórico");
            }
        }

        public trabajadorOperador obtenerPermisosOperador(string instancia, int icodope, int iempresa)
        {
            try
            {
                // The per-company resolvers below treat a null result as "no record for this
                // company" and then fall back to the operator's own fields. Failures here are
                // wrapped, so those resolvers propagate the wrapped exception.
                return OperadorDao.obtenerPermisosOperador(instancia, icodope, iempresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los permisos por empresa del operador");
            }
        }

        public void crearPermisosOperador(string instancia, trabajadorOperador trabajadorOperador)
        {
            try
            {
                // Used by ComprobarTrabajadorSupervisor and, through the factory instance, by
                // crearTrabajadorOperador to store a new per-company link.
                OperadorDao.crearPermisosOperador(instancia, trabajadorOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear los permisos por empresa del operador");
            }
        }

        public void actualizarPermisosOperador(string instancia, trabajadorOperador trabajadorOperador)
        {
            try
            {
                // Saves a changed per-company record; the record identifies the operator and
                // company itself, so no separate keys are passed.
                OperadorDao.actualizarPermisosOperador(instancia, trabajadorOperador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar los permisos por empresa del operador");
            }
        }

        /// <summary>
        /// Elimin los permisos för una empresa asociados a un operador
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="iempresa"></param>
        /// <exception cref="Exception"></exception>
        public void borrarPermisosOperador(string instancia, int icodope, int iempresa)
        {
            try
            {
                // Keyed by operator code and company. Not-found becomes "Operador no encontrado",
                // while other errors keep their type; ComprobarTrabajadorSupervisor calls this
                // only after confirming that a record exists.
                OperadorDao.borrarPermisosOperador(instancia, icodope, iempresa);
               
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Operador no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }

        public int obtenerCodUsuOperador(string instancia, int icodope, int iempresa)
        {
            // Resolves the follow-up subuser, subususeg, preferring the per-company record. Both
            // null and -1 map to 0, so for example -1 gives 0 and 7 gives 7. A missing operator
            // also gives 0, whereas the sibling resolvers below return -1 in that case.
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, icodope, iempresa);
            if (trabajadorOperador != null)
            {
                return trabajadorOperador.subususeg.HasValue && trabajadorOperador.subususeg.Value != -1 ? trabajadorOperador.subususeg.Value : 0;
            }
            else
            {

                Modelo.Entidades.Operador oper = buscarOperador(instancia, icodope);
                if (oper == null) return 0;
                
                if (oper.EsSupervisor)
                {
                    // A supervisor with no record triggers ComprobarTrabajadorSupervisor only for
                    // its side effects: creating the worker and permission record if they are
                    // missing. Then 0 is returned without reading the new record, which
                    // ComprobarTrabajadorSupervisor creates with subususeg 0 in any case.
                    ComprobarTrabajadorSupervisor(instancia, icodope, iempresa);
                    return 0;
                }

                return oper.subususeg.HasValue && oper.subususeg.Value != -1 ? oper.subususeg.Value : 0;
            }
        }

        public int obtenerSubUsuAgendaOperador(string instancia, int icodope, int iempresa)
        {
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, icodope, iempresa);
            if (trabajadorOperador != null)
            {
                // Same two-step resolution as obtenerCodUsuOperador, but null maps to -1 and -1
                // stays -1. Supervisors get no special handling here, so nothing is created.
                return trabajadorOperador.subusuagenda.HasValue ? trabajadorOperador.subusuagenda.Value : -1;
            }
            else
            {
                Modelo.Entidades.Operador oper = buscarOperador(instancia, icodope);
                if (oper == null) return -1;
                return oper.SubUsuAgenda.HasValue ? oper.SubUsuAgenda.Value : -1;
            }
        }

        public int obtenerSubUsuActPredefinidaOperador(string instancia, int icodope, int iempresa)
        {
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, icodope, iempresa);
            if (trabajadorOperador != null)
            {
                // subusuactpredef is read as a plain value on both paths, so no null mapping
                // applies; -1 appears here only as the "operator missing" result.
                return trabajadorOperador.subusuactpredef;
            }
            else
            {
                Modelo.Entidades.Operador oper = buscarOperador(instancia, icodope);
                if (oper == null) return -1;
                return oper.subusuactpredef;
            }
        }

        public int obtenerSubUsuarioOperador(string instancia, int icodope, int iempresa)
        {
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, icodope, iempresa);
            if (trabajadorOperador != null)
            {
                // The per-company subusuario wins when the record exists, even if it is -1; the
                // operator's own SubUsuario is consulted only when there is no record.
                return trabajadorOperador.subusuario.HasValue ? trabajadorOperador.subusuario.Value : -1;
            }
            else
            {
                Modelo.Entidades.Operador oper = buscarOperador(instancia, icodope);
                if (oper == null) return -1;
                return oper.SubUsuario.HasValue ? oper.SubUsuario.Value : -1;
            }
        }

        public int obtenerUsuarioOperador(string instancia, int icodope, int iempresa)
        {
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, icodope, iempresa);
            if (trabajadorOperador != null)
            {
                // Same pattern for usuario: null becomes -1, and a missing operator also gives -1,
                // so callers cannot tell these cases apart.
                return trabajadorOperador.usuario.HasValue ? trabajadorOperador.usuario.Value : -1;
            }
            else
            {
                Modelo.Entidades.Operador oper = buscarOperador(instancia, icodope);
                if (oper == null) return -1;
                return oper.Usuario.HasValue ? oper.Usuario.Value : -1;
            }
        }

        public int obtenerCodTrabajadorOperador(string instancia, int icodope, int iempresa)
        {
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, icodope, iempresa);
            if (trabajadorOperador != null)
            {
                // Returns the record's icodcli as the worker code. GetCodSubusuOperador treats
                // only values above 0 as usable.
                return trabajadorOperador.icodcli;
            }
            else
            {

                Modelo.Entidades.Operador op = buscarOperador(instancia, icodope);
                if (op == null) return -1;

                // ¿Es un supervisor?, crear un trabajador para ese supervisor si aún no hay
                if (op.EsSupervisor) return ComprobarTrabajadorSupervisor(instancia, icodope, iempresa);

                return op.codtrabajador.HasValue ? op.codtrabajador.Value : -1;
            }
        }

        /// <summary>
        /// Ensures a supervisor has a supervisor worker in the company and a permission record, and
        /// returns that worker's code. BuscarTrabajadorSupervisor reports absence with a negative
        /// code. The order is: find or create the worker, delete old permissions only when a worker
        /// was just created, then create a permission record if none remains.
        /// </summary>
        public int ComprobarTrabajadorSupervisor(string instancia, int icodopeSupervisor, int iempresa)
        {
            int icodcli = Modelo.Factorias.Servicios.ServicioClientes.BuscarTrabajadorSupervisor(instancia, iempresa);

            // ¿Existe un trabajador con SubUsuAgenda == -21? Si no, crearlo
            if (icodcli < 0)
            {
                // Deleting old permissions right after creating the worker means the lookup below
                // finds nothing, so it writes a fresh record linked to the new worker instead of
                // keeping the one that borrowed another worker.
                icodcli = Modelo.Factorias.Servicios.ServicioClientes.CrearTrabajadorSupervisor(instancia, iempresa);

                // El operador se estaba apalancando los permisos de otro operador trabajador, eliminarlos
                var p = obtenerPermisosOperador(instancia, icodopeSupervisor, iempresa);
                if (p != null) borrarPermisosOperador(instancia, icodopeSupervisor, iempresa);
            }

            // Crear los permisos del operador para este trabajador
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, icodopeSupervisor, iempresa);
            // When the worker already existed, an existing record is left untouched and its
            // icodcli is not compared with the returned code. A new record sets every subuser link
            // to -1 except subususeg, which is 0.
            if (trabajadorOperador == null)
            {
                trabajadorOperador = new trabajadorOperador();
                trabajadorOperador.icodope = icodopeSupervisor;
                trabajadorOperador.iempresa = iempresa;
                trabajadorOperador.icodcli = icodcli;
                trabajadorOperador.usuario = -1;
                trabajadorOperador.subusuario = -1;
                trabajadorOperador.subusuagenda = -1;
                trabajadorOperador.subusuhoja = -1;
                trabajadorOperador.subusualertas = -1;
                trabajadorOperador.subususeg = 0;
                trabajadorOperador.subusuactpredef = -1;
                crearPermisosOperador(instancia, trabajadorOperador);
            }

            // The code returned is the worker's, found or created, whatever icodcli the stored
            // permission record holds.
            return icodcli;
        }


        public int GetCodSubusuOperador(string instancia, int icodope, int iempresa)
        {
            // Requiere .icodcli != null y > 0
            int codtrabajador = obtenerCodTrabajadorOperador(instancia, icodope, iempresa);

            // obtenerCodTrabajadorOperador returns -1 for "no link". Only a positive code leads to
            // a worker lookup; anything else gives 0 without querying ClientesDao.
            if (codtrabajador > 0)
            {
                try
                {
                    // A null worker, an InstanceNotFoundException or a null CodSubUSu all give 0.
                    // Other exceptions from ClientesDao reach the caller without being logged
                    // here, unlike most methods in this class.
                    clientes trabajador = ClientesDao.Find(instancia, iempresa, codtrabajador, true);
                    if (trabajador == null) return 0;

                    return trabajador.CodSubUSu ?? 0;
                }
                catch (InstanceNotFoundException)
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        public List<int>obtenerUsuariosHistorialOperador(string instancia, int codope, int iempresa)
        {
            try
            {
                // Returns the list from the DAO as is; this layer neither sorts nor removes
                // duplicates.
                return OperadorDao.obtenerUsuariosHistorialOperador(instancia, codope, iempresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los usuarios de historial del Operador");
            }
        }

        public int obtenerCodUsuarioDelOperador(string instancia, int numEmpresa, int CodOpe)
        {
            try
            {
                // Goes straight to the DAO for the company and operator and does not use the
                // two-step fallback of obtenerUsuarioOperador.
                return OperadorDao.obtenerCodUsuarioDelOperador(instancia, numEmpresa, CodOpe);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener el usuarios del Operador");
            }
        }

        public trabajadorOperador obtenerPermisosOperadorPorTrabajador(string instancia, int icodcli, int iempresa)
        {
            try
            {
                // Same record type as obtenerPermisosOperador but keyed by worker code, which
                // finds the operator linked to a given worker in a company.
                return OperadorDao.obtenerPermisosOperadorPorTrabajador(instancia, icodcli, iempresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los permisos por empresa del operador asociado al trabajador");
            }
        }

        public List<trabajadorOperador> ObtenerPermisosOperadorPorEmpresas(string instancia, int codope)
        {
            try
            {
                // Returns one trabajadorOperador per company the operator has a record in. Its log
                // text differs from the generic one.
                return OperadorDao.ObtenerPermisosOperadorPorEmpresas(instancia, codope);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Error al obtener los datos de las empresas que ve un operador: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los datos de las empresas del operador");
            }
        }

        public bool HayPermisosOperadorPorTrabajador(string instancia, int icodope)
        {
            try
            {
                // Only the operator code is passed, so the answer covers every company.
                return OperadorDao.HayPermisosOperadorPorTrabajador(instancia, icodope);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar operador en trabajadoroperador");
            }
        }

        public System.Collections.Generic.List<Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente> TiposClienteVisiblesPorOperador(Modelo.Entidades.config configuracion, Modelo.Entidades.Operador operador)
        {
            // Starts from the client types enabled in the configuration. For non-supervisors only,
            // it removes Proveedor and Tercero when the configuration hides them from this
            // operator, so supervisors get the full enabled list. List.Remove does nothing if the
            // type is absent, and operador must be non-null because EsSupervisor is read directly.
            var tipos = Modelo.Factorias.Servicios.ServicioClientes.obtenerTiposClienteActivados(configuracion, false);

            if (operador.EsSupervisor == false)
            {
                if (!configuracion.VerProveedores(operador)) tipos.Remove(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor);
                if (!configuracion.VerTerceros(operador)) tipos.Remove(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero);
            }

            return tipos;
        }

        public DataTable obtenerPermisosWeb(string instancia, int codope)
        {
            try
            {
                // DataTable form of the web permissions; listarPermisosWeb below returns the same
                // data as typed entities.
                return OperadorDao.obtenerPermisosWeb(instancia, codope);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar permisos");
            }
        }

        public List<permisoweb> listarPermisosWeb(string instancia, int codope)
        {
            try
            {
                return OperadorDao.listarPermisosWeb(instancia, codope);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar permisos");
            }
        }

        public permisoweb buscarPermisoWeb(string instancia, int codope, string codpermiso)
        {
            try
            {
                // When no stored permission exists for the operator and code, a new permisoweb
                // with every flag set to true is returned but not saved. For example, an operator
                // with no row for a code gets acceso, nueva, editar, eliminar and importes all
                // true, so a missing row grants full access.
                permisoweb p = OperadorDao.buscarPermisoWeb(instancia, codope, codpermiso);
                if (p == null)
                {
                    p = new permisoweb();
                    p.codope = codope;
                    p.codpermiso = codpermiso;
                    p.acceso = true;
                    p.nueva = true;
                    p.editar = true;
                    p.eliminar = true;
                    p.importes = true;
                }
                return p;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar permisos");
            }
        }

        public void asignarPermisoWeb(string instancia, permisoweb permiso)
        {
            try
            {

                // Upsert keyed by codope and codpermiso. It queries the DAO directly rather than
                // using buscarPermisoWeb, because that method never returns null and would always
                // lead to an update. An existing row is replaced with the whole permiso object.
                permisoweb p = OperadorDao.buscarPermisoWeb(instancia, permiso.codope, permiso.codpermiso);
                if (p == null)
                    OperadorDao.crearPermisoWeb(instancia, permiso);
                else
                    OperadorDao.actualizarPermisoWeb(instancia, permiso);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al asignar permiso");
            }
        }
        #endregion Getters y setters

        /// <summary>
        /// Prepares a new operator before it is saved. The password and the six nullable user links
        /// keep any value the caller set, with null becoming -1. Every other field listed is
        /// overwritten unconditionally, so anything the caller put there beforehand is lost. Short
        /// flags are set to 1 or 0 and bool flags to true or false.
        /// </summary>
        public void asignarCamposDefectoNuevoOperador(Operador operador, ObtenerConfiguracion.version colectivo)
        {
            // A null Clave is replaced by PasswordEncrypter.Crypt applied to an empty string, so
            // the field is never left null; a password already set is kept.
            operador.Clave = operador.Clave ?? Modelo.Auxiliar.PasswordEncrypter.Crypt(string.Empty);
            
            // The ?? operator keeps a caller-supplied link: Usuario 4 stays 4, while null becomes
            // -1. The same holds for the five links below.
            operador.Usuario = operador.Usuario ?? -1;
            operador.SubUsuario = operador.SubUsuario ?? -1;
            operador.subususeg = operador.subususeg ?? -1;
            operador.SubUsuAgenda = operador.SubUsuAgenda ?? -1;
            operador.subusualertas = operador.subusualertas ?? -1;
            operador.subusuhoja = operador.subusuhoja ?? -1;

            operador.CuentasEXPED = 1;
            operador.SeguimientoEXPED = 1;
            operador.Facturas = 1;
            operador.ModifExpedientes = 1;
            operador.Contabilidad = 1;
            operador.Agenda = 1;
            operador.CuentasEXHOR = 1;
            operador.SeguimientoEXHOR = 1;
            operador.ModifExhortos = 1;
            operador.ModifIGUALAS = 1;
            operador.Recibos = 1;
            operador.ChequearMail = 1;
            operador.ConsultaExp = 1;
            operador.ConsultaExt = 1;
            operador.ConsultaIgu = 1;
            operador.TsOtros = 1;
            // ConfirMail starts at 0 while most neighbouring flags start at 1; the mail option
            // setters above can change it later.
            operador.ConfirMail = 0;
            operador.TsCliEco = 1;
            operador.alertas = 1;
            operador.clipotenper = 1;
            operador.cierreper = 1;
            operador.tipoivaper = 1;
            operador.tipoirpfper = 1;
            operador.bcobrosper = 1;
            operador.borraroutlook = 0;
            operador.bExcelPlantillas = 0;
            operador.modifcli = 1;
            operador.bocultarhistgrupo = 0;
            operador.bcontrolcuentas = 1;
            operador.bcontroldocumentos = 1;
            operador.bgraficanegocio = 1;
            operador.bocultarsaldohist = 0;
            operador.bcambiarusuario = 1;
            operador.bpestanaagrupadahist = 0;
            operador.bocultarbtncobrar = 0;
            operador.firmaReenviar = 1;
            // mailTiempoPopUp 4 and, further down, puntuacionSpam 3 are the starting values that
            // actualizarOpcionesOperadorCorreo later overwrites with whatever the caller sends.
            operador.mailTiempoPopUp = 4;

            operador.FactPerEmitida = true;
            operador.FactPerRecibida = true;
            operador.AlumnosPer = true;
            operador.CobrosPer = true;
            operador.puntuacionSpam = 3;

            operador.bModifDatContOpor = 0;
            operador.bControlRentabilidad = true;
            operador.bTabContableProveedores = true;

            operador.bActuPredefAlta = true;
            operador.bActuPredefBaja = true;
            operador.bActuPredefModif = true;

            operador.bverCamposArt = true;
            operador.bverbtnImpExcArt = true;
            operador.bverControlStockCS = true;
            operador.bverMovStockCS = true;
            operador.bverGestionKitCS = true;
            operador.bverAlmPredefCS = true;
            operador.bverArticuloCS = true;
            operador.bverKitCS = true;
            operador.bModifOporFact = 0;
            operador.bverPesStockArt = true;
            operador.bverProveedorArt = true;
            operador.bverbtnAltaArt = true;
            operador.bverbtnBajaArt = true;
            operador.bverbtnModifArt = true;
            operador.bverFuenteOpor = true;
            operador.bEditarTurnosTrab = true;
            // subusuactpredef is set to -1 outright, unlike the nullable links at the top, so a
            // caller's value is not preserved.
            operador.subusuactpredef = -1;

            operador.bModifArqueo = true;

            operador.bmodifExpBaja = true;
            operador.bmodifCliBaja = true;
            operador.bmodifHistExpBaja = true;
            operador.bmodifHistCliBaja = true;
            operador.bmodifCuentasExpBaja = true;
            operador.bmodifCuentasCliBaja = true;

            operador.bverDatosGenerales = true;
            operador.bverPerfilDashboard = true;
            operador.bverAlertasDashboard = true;
            operador.bverIndicaDashboard = true;
            operador.bverHistorialDashboard = true;

            // These match the defaults of correoLeidoDepuesDe (3) and vistaPreviaCorreo (true) in
            // actualizarOpcionesOperadorCorreo, so an options update that omits them keeps these
            // values.
            operador.CorreoLeidoDespuesDe = 3;
            operador.VistaPreviaCorreo = true;
            operador.bMostrarPestanaTR = true;

            operador.bAutoguardarCorreo = true;
            operador.AutoguardarCorreoCada = 3;

            operador.bMostrarModValoraciones = true;
            operador.mailenvioinmediato = true;

            operador.bocultartelemarkgrupo = 0;

            operador.bcontrolhistorial = 1;

            operador.CliPer = 1;
            operador.CliConPer = 1;
            operador.JuzPer = 1;
            operador.AboPer = 1;
            operador.ProcuPer = 1;
            operador.PoderPer = 1;
            operador.ColabPer = 1;
            operador.OrgPer = 1;
            operador.TipoAsuPer = 1;
            operador.ProcediPer = 1;
            operador.SupliPer = 1;
            operador.DerPer = 1;
            operador.ActuPer = 1;
            operador.BancosPer = 1;
            operador.ContactPer = 1;
            operador.ExpPer = 1;
            operador.ExpHPer = 1;
            operador.ExhoPer = 1;
            operador.ExhoHPer = 1;
            operador.IguaPer = 1;
            operador.FactPer = 1;
            operador.RecibPer = 1;
            operador.CuentaPer = 1;
            operador.DiarioPer = 1;
            operador.ListDiarioPer = 1;
            operador.ListMayorPer = 1;
            operador.ListBalanceSumPer = 1;
            operador.ListBalanceSitPer = 1;
            operador.ListPerdGanPer = 1;
            operador.LiqIvaPer = 1;
            operador.Mod347Per = 1;
            operador.ConfigCuenPer = 1;
            operador.LibGasIngPer = 1;
            operador.LibInversionPer = 1;
            operador.LibDevengoPer = 1;
            operador.LibSegurosPer = 1;
            operador.LibNominaPer = 1;
            operador.LibAmortizaPer = 1;
            operador.LibPrevPagoPer = 1;
            operador.LibPrevIngPer = 1;
            operador.LibroIvaPer = 1;
            operador.LibProvisPer = 1;
            operador.LibroIngresoPer = 1;
            operador.LibroGastoPer = 1;
            operador.LibroInversPer = 1;
            operador.IrpfVentaPer = 1;
            operador.IrpfProfesPer = 1;
            operador.IrpfAlquilerPer = 1;
            operador.IrpfNominaPer = 1;
            operador.AgendaPer = 1;
            operador.CorreoPer = 1;
            operador.GesUsuPer = 1;
            operador.GesEjerPer = 1;
            operador.GesSubUsuPer = 1;
            operador.GesPlanPer = 1;
            operador.GesDocumPer = 1;
            operador.GesInformFichPer = 1;
            operador.GesInformExpPer = 1;
            operador.GesFestivPer = 1;
            operador.RegIndicPer = 1;
            operador.CopiaSegPer = 1;
            operador.GesOperaPer = 1;
            operador.ConfigCorreoPer = 1;
            operador.OperadorActiPer = 1;
            operador.FicherPer = 1;
            operador.DocPer = 1;
            operador.ContPer = 1;
            operador.LibPer = 1;
            operador.UtilPer = 1;
            operador.OperPer = 1;
            operador.ExpedientPer = 1;
            operador.ExhortoPer = 1;
            operador.LibroDiario = 1;
            operador.IrpfPer = 1;
            operador.InformesPer = 1;
            operador.LibrosPer = 1;
            operador.CambiaPasswdPer = 1;
            operador.Varios = 0;
            operador.AltaExp = 1;
            operador.AltaExh = 1;
            operador.BajaExp = 1;
            operador.BajaExh = 1;
            operador.CuenExp = 1;
            operador.CuenExh = 1;
            operador.CuenIgu = 1;
            operador.CuenVar = 0;
            operador.SegExp = 1;
            operador.SegExh = 1;
            operador.SegIgu = 1;
            operador.SegVar = 0;
            operador.AltaPer = 1;
            operador.BajaPer = 1;
            operador.CuPer = 1;
            operador.SePer = 1;
            operador.VerSaldo = 1;
            operador.VerSaldoExp = 1;
            operador.VerSaldoExh = 1;
            operador.Personalizar = 1;
            operador.PlanCont = 1;
            operador.Balances = 1;
            operador.Iva = 1;
            operador.Perso = 1;
            operador.P1 = 1;
            operador.P2 = 1;
            operador.P3 = 1;
            operador.P4 = 1;
            operador.P5 = 1;
            operador.P6 = 1;
            operador.P7 = 1;
            operador.P8 = 1;
            operador.P9 = 1;
            operador.P10 = 1;
            operador.Consulta = 1;
            operador.ExpConsul = 1;
            operador.ExhConsul = 1;
            operador.VarConsul = 0;
            operador.BusExpConsul = 1;
            operador.BusActExpConsul = 1;
            operador.BusCuenExpConsul = 1;
            operador.BusExhConsul = 1;
            operador.BusActExhConsul = 1;
            operador.BusCuenExhConsul = 1;
            operador.BusVarConsul = 0;
            operador.BusActVarConsul = 0;
            operador.BusCuenVarConsul = 0;
            operador.Previas = 1;
            operador.PreviasExp = 1;
            operador.ExpPrev = 1;
            operador.ExpPrev1 = 1;
            operador.ExpPrev2 = 1;
            operador.ExpPrev3 = 1;
            operador.PreviasExh = 1;
            operador.ExhPrev = 1;
            operador.ExhPrev1 = 1;
            operador.ExhPrev2 = 1;
            operador.ExhPrev3 = 1;
            operador.PreviasVar = 0;
            operador.VarPrev = 0;
            operador.VarPrev1 = 0;
            operador.VarPrev2 = 0;
            operador.VarPrev3 = 0;
            operador.ConsultaVar = 0;
            operador.TsGeneral = 0;
            operador.TsClientes = 0;
            operador.TsContrarios = 0;
            operador.TsAbogados = 0;
            operador.TsColabora = 0;
            operador.TsPerso1 = 0;
            operador.TsPerso2 = 0;
            operador.TsPerso3 = 0;
            operador.TsPerso4 = 0;
            operador.TsPerso5 = 0;
            operador.TsPersod1 = 0;
            operador.TsPersod2 = 0;
            operador.TsPersod3 = 0;
            operador.TsPersod4 = 0;
            operador.TsPersod5 = 0;
            operador.TsPersod6 = 0;
            operador.TsPersod7 = 0;
            operador.TsPersod8 = 0;
            operador.TsPersod9 = 0;
            operador.TsPersod10 = 0;
            operador.bverpresupuesto = 0;
            operador.siModHist = 1;
            operador.siBorHist = 1;
            operador.siModCue = 1;
            operador.siBorCue = 1;
            operador.bmostrarfichatrab = 0;
            operador.bmodifalertaficha = 0;

            // Web access and web publication both start enabled as short flags set to 1.
            operador.accesoWeb = 1;
            operador.publicacionWeb = 1;


            operador.bMostrarHistorialAlum = true;
            operador.bMostrarHistorialCli = true;
            operador.bMostrarHistorialCliPot = true;
            operador.bMostrarHistorialCom = true;
            operador.bMostrarHistorialFin = true;
            operador.bMostrarHistorialMas = true;
            operador.bMostrarHistorialMut = true;
            operador.bMostrarHistorialPac = true;
            operador.bMostrarHistorialProv = true;
            operador.bMostrarHistorialTer = true;
            operador.bMostrarHistorialTerEdad = true;
            operador.bMostrarHistorialTrab = true;
            operador.bMostrarHistorialVol = true;
            // plantillaMantenerTexto starts at 0, while the options update leaves it null when the
            // caller omits it.
            operador.plantillaMantenerTexto = 0;

            // Tipos de diccionario, ya no es por el logo de la empresa
            operador.diccionario = "es-ES";

            // DEFECTO Expedientes [Clientes potenciales] prestado de procuradores
            switch (colectivo)
            {
                // Only the procuradores version gets destExp 2. Every other value of the version
                // enum falls to the default branch and gets 1.
                case ObtenerConfiguracion.version.procuradores:
                    operador.destExp = 2;
                    break;
                default:
                    operador.destExp = 1;
                    break;
            }
        }

        public void crearTrabajadorOperador(string instancia, int numEmpresa, int codOpe, int icodcli, int subususeg)
        {
            // Builds a per-company link from operator codOpe to worker icodcli. The same subususeg
            // value goes into both subususeg and subusuagenda, and all other links are -1.
            trabajadorOperador tope = new trabajadorOperador();
            tope.icodope = codOpe;
            tope.icodcli = icodcli;
            tope.iempresa = numEmpresa;
            tope.subususeg = subususeg;
            tope.usuario = -1;
            tope.subusuario = -1;
            tope.subusuagenda = subususeg;
            tope.subusualertas = -1;
            tope.subusuhoja = -1;
            tope.subusuactpredef = -1;

            // Saved through the factory's ServicioOperador instance, whose crearPermisosOperador
            // logs and wraps failures. No existing record is checked for first.
            Modelo.Factorias.Servicios.ServicioOperador.crearPermisosOperador(instancia, tope);

        }

        // SIGUIENTES MÉTODOS INVOCADOS DESDE CPANEL A CLOUD *************
        /*Aclaraciones:
           Los métodos tienen como parámetro la BBDD, aunque se podrían seleccionar dentro del dominio,
           se pasa como parámetro para simplificar el uso desde cpanel, haciéndolo más independiente, sin necesidad de carpetas gui,
           interfaz, etc.., declaraciones de servicio, definiciones de datacontracts, etc...
        */
        /// <summary>
        /// Para el tráfico se usa el cloud para leer la BBDD del operador que esté en sesión
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="ticket"></param>
        /// <param name="dominios"></param>
        /// <returns></returns>
        public OperadorLogin buscarOperadorLoginPorTicket(string instancia, string ticket, Modelo.CloudClienteServidor.DominiosCloud dominios = null)
        {
            try
            {
                // dominios defaults to null and is passed to the DAO unchanged; this layer never
                // chooses a domain itself.
                return OperadorDao.buscarOperadorLoginPorTicket(instancia, ticket, dominios);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar el operador a partir de un ticket");
            }
        }
        /// <summary>
        /// Para el tráfico se usa el cloud para leer la BBDD del operador que esté en sesión
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="CodOpe"></param>
        /// <param name="ticket"></param>
        /// <param name="dominios"></param>
        public void ActualizarTicketOperador(string instancia, int CodOpe, string email, string ticket, Modelo.CloudClienteServidor.DominiosCloud dominios = null)
        {
            try
            {
                // The operator code, email and ticket are sent in a single DAO call; dominios is
                // passed through as in the ticket lookup.
                OperadorDao.ActualizarTicketOperador(instancia, CodOpe, email, ticket, dominios);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar el operador a partir de un ticket");
            }
        }

        public void ActualizarNivelesDesbloqueadosPorOperador(string instancia, int numEmpresa, int codOpe, List<short> niveles)
        {
            // Stores the levels as one comma-separated string: [2, 5] becomes 2,5 and an empty
            // list becomes null. There is no try/catch, so DAO errors reach the caller unlogged
            // and unwrapped, and a null list throws NullReferenceException on Count.
            string valor = (niveles.Count == 0 ? null : string.Join(",", niveles));
            OperadorDao.actualizarNivelesDesbloqueadosTrabajador(instancia, numEmpresa, codOpe, valor);
        }

        public List<short> ObtenerNivelesDesbloqueadosPorOperador(string instancia, int numEmpresa, int codOpe)
        {
            var result = new List<short>();
            // Inverse of the method above: 2,5 gives [2, 5], and null or empty gives an empty
            // list. short.Parse throws FormatException on a non-numeric item, including the empty
            // item left by a trailing comma, and OverflowException outside the short range.
            var valor = OperadorDao.obtenerNivelesDesbloqueadosTrabajador(instancia, numEmpresa, codOpe);
            if (!string.IsNullOrEmpty(valor))
                result = valor.Split(',').Select(n => short.Parse(n)).ToList();
            return result;
        }
        /// <summary>
        /// Elimina del array numeros, los niveles que ya han sido cambiados desde fuera del Cpanel.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="nivelesCambiados"></param>
        public void EliminarNivelDesbloqueadoTrabajadores(string instancia, int numEmpresa, List<short> nivelesCambiados)
        {
            // Makes one DAO call per level, in list order, and an empty list does nothing. No
            // transaction is opened here, so if one call fails, the levels handled before it stay
            // removed.
            foreach (short nivelCambiado in nivelesCambiados)
                OperadorDao.eliminarNivelDesbloqueadoTrabajadores(instancia, numEmpresa, nivelCambiado);
        }

        /// <summary>
        /// The explicit numbers keep each member's value fixed if members are reordered.
        /// crearAccesoOperador receives this type, and its error message shows the member name.
        /// </summary>
        public enum aplicacion
        {
            welletoweb=0, //aplicación web
            welletomovil = 1, //aplicación web móvil
            welletoescritorio = 2, //aplicación escritorio
            appmovil = 3, //tellmeLex
        }
    }
}
