/*
 * Handles users of an instance and company: it creates, looks up, renames and deletes them,
 * updates their costs, rate and colour, and builds user lists. It also creates client-mode users
 * automatically for clients. Most public methods pass their arguments to a DAO and log any
 * exception through LogManager. They then either rethrow it or replace it with a generic Exception
 * that has a Spanish message, and in that case callers lose the original type. Create and delete
 * also write a LOPD record when GestorLopd reports logging active. The two gestionarUsuariosauto
 * entry points read the UsuariosAuto settings and hand off to auxGestionarUsuariosauto, which
 * builds the user, picks a free name, saves it with its permissions and may queue a welcome mail.
 */
using DevExpress.Data;
using Google.Apis.Util;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.UsuariosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.LOPD;
using Modelo.Logs;
using Modelo.Servicios.ServicioCorreo;
using Modelo.Servicios.ServicioPermisoUsuario;
using Modelo.Tuplas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioUsuarios
{
    public class ServicioUsuarios
    {
        /// <summary>
        /// Every user read and write in this class goes through this one DAO taken from the
        /// factory; UsuariosAuto operations use a different DAO.
        /// </summary>
        private readonly UsuariosDaoSqlServer UsuariosDao = FactoriaDAOs.UsuariosDAO;
        /// <summary>
        /// Holds an id-to-name map per instance and company for ObtenerNombresUsuario. It is kept
        /// per service object and is only reloaded when a caller asks for it.
        /// </summary>
        private readonly Dictionary<TuplaBD, Dictionary<int, string>> _cacheNombresUsuario = new Dictionary<TuplaBD, Dictionary<int, string>>();
        #region crear
        public int crearUsuario(string instancia, int numEmpresa, string nombre)
        {
            // Only the name is set, and both rates are set to zero; the overload below stores it
            // and writes the LOPD record.
            var subusu1 = new subusu() { nombre = nombre };
            subusu1.honohora = 0;
            subusu1.costehora = 0;

            return this.crearUsuario(instancia, numEmpresa, subusu1);
        }

        public int crearUsuario(string instancia, int numEmpresa, subusu subusu)
        {
            try
            {
                int result = UsuariosDao.Create(instancia, numEmpresa, subusu);
                // The LOPD record is written after Create succeeds. If the record fails, the user
                // already exists and the exception is still logged and rethrown.
                if (GestorLopd.GestionLogsActivada(instancia, numEmpresa)) RegistroAccionesLopd.RegistrarAltaUsuario(instancia, numEmpresa, null, subusu);
                return result;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia, "");
                // A bare throw keeps the original exception type and stack for the caller.
                throw;
            }
        }
        #endregion

        #region buscar
        public subusu obtenerUsuario(string instancia, int numEmpresa, int icodsubusu)
        {
            try
            {
                return UsuariosDao.Find(instancia, numEmpresa, icodsubusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                              LogManager.MessageType.ERROR, instancia);
                // The caller gets only a generic message; the original exception text is kept only
                // in the log.
                throw new Exception("Error al buscar un usuario");
            }
        }

        public subusu obtenerUsuario(string instancia, int numEmpresa, string nombre)
        {
            try
            {
                return UsuariosDao.Find(instancia, numEmpresa, nombre);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                              LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un usuario");
            }
        }

        /// <summary>
        /// Si el usuario no tiene un cliente asociado como trabajador, retornará null.
        /// </summary>
        public int? obtenerIcodCliDeTrabajadorDelUsuario(string instancia, int numEmpresa, int icodsubusu)
        {
            // This method does no try/catch or logging, so DAO exceptions reach the caller
            // unchanged.
            return UsuariosDao.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, icodsubusu);
        }

        public String obtenerNombreUsuario(string instancia, int numEmpresa, int icodsubusu)
        {
            return obtenerNombreUsuario(instancia, numEmpresa, icodsubusu, false);
        }

        public String obtenerNombreUsuario(string instancia, int numEmpresa, int icodsubusu,
            bool returnDespachoIfCodSubUsuIsLessThanOrEqualToZero)
        {
            try
            {
                // Ids of zero or less never reach the database. For example, -1 gives "DESPACHO"
                // when the flag is true and "" otherwise. A positive id with no matching user also
                // gives "".
                if (icodsubusu > 0)
                {
                    var usuario = UsuariosDao.Find(instancia, numEmpresa, icodsubusu);
                    return usuario == null ? "" : usuario.nombre;
                }
                else
                {
                    return returnDespachoIfCodSubUsuIsLessThanOrEqualToZero
                        ? "DESPACHO"
                        : "";
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex,
                                              LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener el nombre de un usuario");
            }
        }
        #endregion

        #region modificar
        public void cambiarNombreUsuario(string instancia, int numEmpresa, int icodsubusu, string nombre)
        {
            try
            {
                UsuariosDao.cambiarNombre(instancia, numEmpresa, icodsubusu, nombre);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion

        #region borrar

        public void borrarUsuario(string instancia, int numEmpresa, int icodsubusu)
        {
            try
            {
                subusu subusu = null;
                bool logsLopdActivado = GestorLopd.GestionLogsActivada(instancia, numEmpresa);
                // The user is read before Delete so the LOPD record gets the data as it was before
                // removal; when logging is off, no extra read is made.
                if (logsLopdActivado) subusu = UsuariosDao.Find(instancia, numEmpresa, icodsubusu);
                UsuariosDao.Delete(instancia, numEmpresa, icodsubusu);
                if (logsLopdActivado) RegistroAccionesLopd.RegistrarBajaUsuario(instancia, numEmpresa, null, subusu);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion

        #region otros
        public List<subusu> usuariosToListSubusu(DataTable tabla)
        {
            var users = new List<subusu>();
            foreach (DataRow fila in tabla.Rows)
            {
                // Only the first row for each icodsubusu is kept and later rows with that id are
                // skipped. List.Find scans the whole list, so the work grows with the square of
                // the row count.
                if (users.Find(x => x.icodsubusu == ((int)fila["icodsubusu"])) == null)
                    users.Add(UsuariosDao.parsearFilaUsuario(fila)); 
            }
            return users;
        }

        public List<subusu> obtenerListaUsuarios(string instancia, int numEmpresa)
        {
            return obtenerListaUsuarios(instancia, numEmpresa, null);
        }
        
        public Dictionary<int, string> ObtenerNombresUsuario(string instancia, int numEmpresa, bool actualizar = false)
        {
            TuplaBD tuplaBD = new TuplaBD(instancia, numEmpresa);
            // The first call for an instance and company loads the map, and later calls return the
            // same dictionary object unless actualizar is true. Callers share that object, so any
            // change they make to it is seen by everyone. A hit depends on TuplaBD's equality.
            if (!_cacheNombresUsuario.ContainsKey(tuplaBD))
                _cacheNombresUsuario.Add(tuplaBD, CargarDiccionarioUsuarios(instancia, numEmpresa));
            else if (actualizar) _cacheNombresUsuario[tuplaBD] = CargarDiccionarioUsuarios(instancia, numEmpresa);
            return _cacheNombresUsuario[tuplaBD];
        }

        private Dictionary<int, string> CargarDiccionarioUsuarios(string instancia, int numEmpresa)
        {
            // ToDictionary throws on a repeated icodsubusu, and Field<int> throws on a NULL id.
            return obtenerListaNombresUsuarios(instancia,numEmpresa).AsEnumerable().ToDictionary(r => r.Field<int>("icodsubusu"),
                r => r.Field<string>("nombre"));
        }

        public List<subusu> obtenerListaUsuarios(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            try
            {
                // filtroCentros, which may be null, is passed to the DAO as given, and duplicate
                // ids in the result are removed.
                return usuariosToListSubusu(obtenerUsuarios(instancia, numEmpresa, filtroCentros));
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerUsuarios(string instancia, int numEmpresa)
        {
            return obtenerUsuarios(instancia, numEmpresa, null);
        }

        public DataTable obtenerUsuarios(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            try
            {
                return UsuariosDao.obtenerListaUsuarios(instancia, numEmpresa, filtroCentros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerListaUsuariosConIcod(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            try
            {
                return UsuariosDao.obtenerListaUsuariosConIcod(instancia, numEmpresa, filtroCentros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                               LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerListaUsuariosConEstado(string instancia, int numEmpresa)
        {
            return obtenerListaUsuariosConEstado(instancia, numEmpresa, null);
        }

        public DataTable obtenerListaUsuariosConEstado(string instancia, int numEmpresa, string estado, bool incluirClientesExt = false)
        {
            try
            {
                // The fourth DAO argument is fixed to false here, while
                // obtenerListaUsuariosEstadoAlta passes true.
                return UsuariosDao.obtenerListaUsuariosConEstado(instancia, numEmpresa, estado, false, incluirClientesExt);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                             LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public List<subusu> obtenerListaUsuariosEstadoAlta(string instancia, int numEmpresa)
        {
            try
            {
                // Unlike usuariosToListSubusu, every row is parsed, so repeated ids would give
                // repeated entries.
                DataTable tabla = UsuariosDao.obtenerListaUsuariosConEstado(instancia, numEmpresa, "Alta", true, false);
                List<subusu> listaUsuarios = new List<subusu>();
                foreach (DataRow fila in tabla.Rows)
                {
                    listaUsuarios.Add(UsuariosDao.parsearFilaUsuario(fila));
                }
                return listaUsuarios;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                              LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la lista de usuarios en estado 'Alta'");
            }
        }

        public DataTable obtenerListaNombresUsuarios(string instancia, int numEmpresa)
        {
            try
            {
                return UsuariosDao.obtenerListaNombresUsuarios(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(),
                                             LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la lista de nombres de usuarios");
            }
        }
        #endregion

        #region costes

        /// <summary>
        /// Each cost defaults to null and is passed to the DAO as it is. This group logs without
        /// the instance.
        /// </summary>
        public void actualizarCostesUsuario(string instancia, int numEmpresa, int? icodsubusu, decimal? costehora = null,
            decimal? costekm = null, decimal? costehoraextra = null, decimal? costemaxdieta = null)
        {
            try
            {
                UsuariosDao.actualizarCostesUsuario(instancia, numEmpresa, icodsubusu, costehora, costekm, costehoraextra, costemaxdieta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Coste de Usuario");
            }
        }

        public void actualizarHonoHoraUsuario(string instancia, int numEmpresa, int? icodsubusu, decimal? honohora)
        {
            try
            {
                UsuariosDao.actualizarHonoHoraUsuario(instancia, numEmpresa, icodsubusu, honohora);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Honohora de Usuario");
            }
        }

        public void actualizarColorUsuario(string instancia, int numEmpresa, int icodsubusu, int backcolor)
        {
            try
            {
                UsuariosDao.actualizarColorUsuario(instancia, numEmpresa, icodsubusu, backcolor);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Color de Usuario");
            }
        }
        #endregion

        #region usuariosauto

        /// <summary>
        /// The UsuariosAuto methods log only the exception text and replace it with a generic
        /// Exception.
        /// </summary>
        public int crearUsuariosauto(string instancia, UsuariosAuto UsuariosAuto)
        {
            try
            {
                return FactoriaDAOs.UsuariosAutoDaoSqlServer.crearUsuariosauto(instancia, UsuariosAuto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR);
                throw new Exception("Error al crear UsuariosAuto");
            }
        }

        public void actualizarUsuariosauto(string instancia, UsuariosAuto UsuariosAuto)
        {
            try
            {
                FactoriaDAOs.UsuariosAutoDaoSqlServer.actualizarUsuariosauto(instancia, UsuariosAuto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar UsuariosAuto");
            }
        }

        public void eliminarUsuariosauto(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.UsuariosAutoDaoSqlServer.eliminarUsuariosauto(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar UsuariosAuto");
            }
        }

        public UsuariosAuto buscarUsuariosauto(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.UsuariosAutoDaoSqlServer.buscarUsuariosauto(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar UsuariosAuto");
            }
        }

        public UsuariosAuto buscarUsuariosauto(string instancia, int numEmpresa, TipoUsuarioCloud tipousuario)
        {
            try
            {
                return FactoriaDAOs.UsuariosAutoDaoSqlServer.buscarUsuariosauto(instancia, numEmpresa, tipousuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar UsuariosAuto");
            }
        }

        public int? buscarUltimoId(string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.UsuariosAutoDaoSqlServer.buscarUltimoId(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(),
                                               LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar UsuariosAuto");
            }
        }

        /// <summary>
        /// Maps a client tipobd to the user kind whose UsuariosAuto settings apply. Only 0, 5 and 4
        /// are accepted; any other value throws, which also aborts gestionarUsuariosautoCreacion.
        /// </summary>
        private TipoUsuarioCloud getTipousuarioFromTipobd(int tipobd)
        {
            switch (tipobd)
            {
                case 0:
                    return TipoUsuarioCloud.ClientePropio;
                case 5:
                    return TipoUsuarioCloud.Alumno;
                case 4:
                    return TipoUsuarioCloud.Paciente;
                default:
                    throw new Exception("TipoUsuarioCloud no contemplado: " + tipobd);
            }
        }

        private bool CancelarCreacionUsuario(string instancia, int numEmpresa, clientes cliente)
        {
            // This applies only under the ALOHA setting. A tipobd 5 client whose tipofichero,
            // trimmed and lower-cased, lacks "aloha" cancels creation. For example, " Aloha-1 "
            // passes, while null or "base" cancels.
            if (Configuracion.ObtenerConfiguracion.ALOHA)
            {
                if (cliente.tipobd == 5)
                {
                    string tipofichero = (cliente.tipofichero ?? "").Trim().ToLowerInvariant();
                    if (!tipofichero.Contains("aloha")) return true;
                }
            }

            return false;
        }

        public void gestionarUsuariosautoCreacion(string instancia, int numEmpresa, clientes clienteCreado)
        {
          
            // Three steps run in order: a null client is ignored, then the cancel check runs, then
            // the settings lookup, which can throw for an unmapped tipobd.
            if (clienteCreado == null) return;
            if (CancelarCreacionUsuario(instancia, numEmpresa, clienteCreado)) return;
            var usuariosAuto = buscarUsuariosauto(instancia, numEmpresa, getTipousuarioFromTipobd(clienteCreado.tipobd));
            // When crearAl is null or 0, users are made when the client is created. The
            // association path below acts only when crearAl is 1, so for a given setting the two
            // paths never both create a user.
            if (usuariosAuto != null && (usuariosAuto.crearAl ?? 0) == 0)
            {
                auxGestionarUsuariosauto(instancia, usuariosAuto, clienteCreado, null);
            }
        }

        public void gestionarUsuariosautoAsociarClienteAAlumno(string instancia, int numEmpresa, int icodclialumno, int icodcliasociado)
        {
            var usuariosAuto = buscarUsuariosauto(instancia, numEmpresa, TipoUsuarioCloud.Alumno);
            if (usuariosAuto != null && usuariosAuto.crearAl == 1)
            {
                var alumnos = Factorias.Servicios.ServicioClientes.obtenerClientesAlumno(instancia, numEmpresa, icodclialumno);
                // It acts only when exactly one row comes back for icodclialumno; zero or several
                // rows do nothing.
                if (alumnos.Rows.Count == 1)
                {
                    // The cancel check runs on the alumno client, not on the associated one, and
                    // both are loaded before the user is built.
                    clientes original = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodclialumno, true);
                    if (CancelarCreacionUsuario(instancia, numEmpresa, original)) return;
                    clientes asociado = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcliasociado, true);
                    auxGestionarUsuariosauto(instancia, usuariosAuto, original, asociado);
                }
            }
        }
        #endregion 

        #region clienteoperador

        public void asignarUsuarioOperador(string instancia, int numEmpresa, int codOpe, int codsubusu)
        {
            UsuariosDao.asignarUsuarioOperador(instancia, numEmpresa, codOpe, codsubusu);
        }

        public bool operadorAsociado(string instancia, int numEmpresa, int codOpe)
        {
            return UsuariosDao.operadorAsociado(instancia, numEmpresa, codOpe);
        }
        #endregion

        #region privados

        private void auxGestionarUsuariosauto(string instancia, UsuariosAuto usuariosAuto, clientes original,
            clientes asociado)
        {
            // Clients without the usuario_cloud_auto flag get no user, and nothing below runs.
            if (!original.usuario_cloud_auto) return;

            usuarios usuario = new usuarios();
            usuario.icodempresa = usuariosAuto.iCodEmpresa;
            // Boolean settings become 1 or 0. E1 to E7, V1 and V2 start at -1, and V2 stays -1
            // unless the tipousuario switch below sets it.
            usuario.E0 = 0;
            usuario.X1 = usuariosAuto.X1 ? 1 : 0;
            usuario.V3 = usuariosAuto.V3 ? 1 : 0;
            usuario.V4 = usuariosAuto.V4 ? 1 : 0;
            usuario.V5 = usuariosAuto.V5 ? 1 : 0;
            usuario.V7 = usuariosAuto.V7 ? 1 : 0;
            usuario.V8 = usuariosAuto.V8 ? 1 : 0;

            usuario.E1 = -1;
            usuario.E2 = -1;
            usuario.E3 = -1;
            usuario.E4 = -1;
            usuario.E5 = -1;
            usuario.E6 = -1;
            usuario.E7 = -1;

            usuario.V1 = -1;
            usuario.V2 = -1;

            // criterio picks where the login name comes from. 0 takes original.snifcli, 1 takes
            // asociado.snifcli, 2 takes snombrecli cut to 20, 3 takes stelefonocli and 4 takes
            // smovilcli. Any other value leaves Nombre null, and the method stops at the check
            // below.
            switch (usuariosAuto.criterio)
            {
                case 0:
                    if (original != null) usuario.Nombre = original.snifcli;
                    break;
                case 1:
                    if (asociado != null) usuario.Nombre = asociado.snifcli;
                    break;
                case 2:
                    if (original != null) usuario.Nombre = Cadenas.truncar(original.snombrecli, 20);
                    break;
                case 3:
                    if (original != null) usuario.Nombre = original.stelefonocli;
                    break;
                case 4:
                    if (original != null) usuario.Nombre = original.smovilcli;
                    break;
            }

            if (usuario.Nombre != null) usuario.Nombre = usuario.Nombre.Trim();
            // Only tipousuario 8 links the user to the client by setting V2 to icodcli. Any other
            // value leaves V2 at -1, so no user is created.
            switch (usuariosAuto.tipousuario)
            {
                case 8:
                    if (original != null) usuario.V2 = original.icodcli;
                    break;
            }

            // Creation needs both a non-empty trimmed name and a linked client; otherwise it
            // returns before anything is written.
            if (string.IsNullOrEmpty(usuario.Nombre) || usuario.V2 == -1) return;


            var usuarioBuscado = Factorias.Servicios.ServicioComun.buscarUsuarioModoCliente(instancia, usuario.Nombre);
            string nombre = usuario.Nombre;
            int contador = 2;
            // A counter is added until no client-mode user has the name, and the base is cut so
            // that base plus digits fits in 20. For example, if "ana" is taken, the code tries
            // truncar("ana", 19) + "2", then + "3". At 10 it cuts the base to 18.
            while (usuarioBuscado != null)
            {
                nombre = $"{Cadenas.truncar(usuario.Nombre, 20 - contador.ToString().Length)}{contador}";
                usuarioBuscado = Factorias.Servicios.ServicioComun.buscarUsuarioModoCliente(instancia, nombre);
                contador++;
            }

            usuario.Nombre = nombre;

            // The plain password stays only in this local so it can go into the mail; the user
            // stores the Crypt result.
            string password = Modelo.Conversores.Cadenas.GetRandomPassword(3, 3, 1, 1);
            usuario.Clave = Modelo.Auxiliar.PasswordEncrypter.Crypt(password);

            // Codusu comes back from the creation call, and the permissions created next need it.
            usuario.Codusu = Factorias.Servicios.ServicioComun.crearUsuarioModoCliente(instancia, usuario);

            TipoUsuarioCloud tipoUsuario = (TipoUsuarioCloud)usuariosAuto.tipousuario;
            // Permissions are built from the settings id and the new Codusu and saved before any
            // mail step, so they exist even when no mail is sent.
            permisosUsuarioV permisos = permisosUsuarioV.crearPermisosFromUsuAuto(instancia,
                usuariosAuto.id, usuario.Codusu, tipoUsuario);
            permisos.save();

            //Envio de correo
            if (usuariosAuto.correoAuto &&
                usuariosAuto.destinatarioCorreo.HasValue &&
                usuariosAuto.iCodOpe_cuencorreo.HasValue &&
                usuariosAuto.iLinea_cuencorreo.HasValue)
            {
                string destinatario = null;

                // destinatarioCorreo and the user kind choose the address. 1 with Alumno and 4
                // with Paciente use asociado. 2 with kind value 0, 3 with Paciente and 0 with
                // Alumno use original. Any other pairing leaves it null, and no mail is queued.
                switch (usuariosAuto.destinatarioCorreo.Value)
                {
                    case 1:
                        if (tipoUsuario == TipoUsuarioCloud.Alumno && asociado != null)
                        {
                            destinatario = asociado.email;
                        }
                        break;
                    case 4:
                        if (tipoUsuario == TipoUsuarioCloud.Paciente && asociado != null)
                        {
                            destinatario = asociado.email;
                        }
                        break;
                    case 2:
                        if ((int)tipoUsuario == 0 && original != null)
                        {
                            destinatario = original.email;
                        }
                        break;
                    case 3:
                        if (tipoUsuario == TipoUsuarioCloud.Paciente && original != null)
                        {
                            destinatario = original.email;
                        }
                        break;
                    case 0:
                        if (tipoUsuario == TipoUsuarioCloud.Alumno && original != null)
                        {
                            destinatario = original.email;
                        }
                        break;
                }

                if (destinatario != null) destinatario = destinatario.Trim();
                // A mail is queued only when the address is non-empty and passes esEmailValido,
                // and a sending account is found for the stored operator and line. Otherwise the
                // user still exists but gets no mail.
                if (!String.IsNullOrEmpty(destinatario) && Modelo.Conversores.Cadenas.esEmailValido(destinatario))
                {
                    cuencorreo cuenta = Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(instancia,
                        usuariosAuto.iCodOpe_cuencorreo.Value, usuariosAuto.iLinea_cuencorreo.Value);

                    if (cuenta != null)
                    {
                        mail correo = new mail();
                        // The sender is written as "name <account>" from the account that was
                        // found.
                        correo.remitente = cuenta.NombreMail + " <" + cuenta.CuentaMail + ">";
                        correo.destinatario = destinatario;
                        correo.asunto = AccesoCliente.configACWrp.getAsuntoCorreoUsuarioAC();
                        correo.html = 1;
                        // The generated plain password goes into the body here; this is the only
                        // place it leaves the method.
                        correo.texto = AccesoCliente.configACWrp.getCorreoUsuarioAC(instancia,
                            usuario.Nombre, password);
                        correo.tipo = 3;
                        correo.leido = 0;
                        correo.Node = -1;
                        correo.operador = cuenta.iCodOpe;
                        correo.origen = 0;
                        correo.fecha = DateTime.Now;
                        correo.fechadescarga = correo.fecha;
                        // With a client, the mail is tied to it through dcto = icodcli, ano = -1
                        // and usuario = the settings' iCodEmpresa.
                        if (original != null)
                        {
                            correo.dcto = original.icodcli;
                            correo.ano = -1;
                            correo.usuario = usuariosAuto.iCodEmpresa;
                        }

                        // The mail goes to ServicioCorreo.crearMensaje with both extra arguments
                        // null.
                        Factorias.Servicios.ServicioCorreo.crearMensaje(instancia, correo, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same access mail as the automatic path, but the caller supplies the address,
        /// plain password and account. Nothing is sent when the address is invalid or the account
        /// is null.
        /// </summary>
        public void enviarCorreoAccesoCliente(string instancia, Modelo.Entidades.usuarios usuario,
            string destinatario, string clave, int? icodcli, cuencorreo cuenta)
        {

            if (destinatario != null) destinatario = destinatario.Trim();
            if (!String.IsNullOrEmpty(destinatario) && Modelo.Conversores.Cadenas.esEmailValido(destinatario))
            {

                if (cuenta != null)
                {
                    mail correo = new mail();
                    correo.remitente = cuenta.NombreMail + " <" + cuenta.CuentaMail + ">";
                    correo.destinatario = destinatario;
                    correo.asunto = AccesoCliente.configACWrp.getAsuntoCorreoUsuarioAC();
                    correo.html = 1;
                    correo.texto = AccesoCliente.configACWrp.getCorreoUsuarioAC(instancia, usuario.Nombre, clave);
                    correo.tipo = 3;
                    correo.leido = 0;
                    correo.Node = -1;
                    correo.operador = cuenta.iCodOpe;
                    correo.origen = 0;
                    correo.fecha = DateTime.Now;
                    correo.fechadescarga = correo.fecha;
                    // Without icodcli the mail has no dcto, ano or usuario link. With it, usuario
                    // is the user's Codusu, unlike the automatic path, which uses iCodEmpresa.
                    if (icodcli.HasValue)
                    {
                        correo.dcto = icodcli;
                        correo.ano = -1;
                        correo.usuario = usuario.Codusu;
                    }

                    Factorias.Servicios.ServicioCorreo.crearMensaje(instancia, correo, null, null);
                }
            }
        }
        #endregion
    }
}
