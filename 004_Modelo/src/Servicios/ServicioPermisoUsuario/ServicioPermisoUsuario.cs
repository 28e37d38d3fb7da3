/*
 * Loads, edits and stores one bool per value of TpermisoUsuario. permisosUsuarioV starts with a
 * dictionary that has an entry for every permission. It then overwrites those entries with the
 * rows that ServicioPermisoUsuario.obtenerPermisosUsuarioIncOld returns for whichever of manual
 * user, auto user or template its mode selects. The template and auto-user factories load under
 * one key and then re-point mode and id at another, so a later save() writes the loaded values
 * under the new owner. ServicioPermisoUsuario wraps the permission DAO, and when no rows are
 * stored it builds a two-permission fallback from the user record.
 */
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;

namespace Modelo.Servicios.ServicioPermisoUsuario
{
    public class permisosUsuarioV
    {
        /// <summary>
        /// Passed unchanged to every service call this object makes.
        /// </summary>
        private string instancia;
        /// <summary>
        /// Can be reassigned after loading; save() uses whatever id and mode hold at the moment it
        /// runs.
        /// </summary>
        public int? id { get; set; } // Obtenemos el id de codusu o codusuauto o codplantilla según el modo de Permiso.
        /// <summary>
        /// Decides which one of codusu, codusuauto and codplantilla returns id; the other two are
        /// null, so each service call is keyed on a single code.
        /// </summary>
        private TmodoPermiso modoPermiso;
        /// <summary>
        /// Has an entry for every TpermisoUsuario value from construction on, so reads and writes
        /// for a declared value never miss a key.
        /// </summary>
        public Dictionary<TpermisoUsuario, bool> dicPermisos;
        /// <summary>
        /// Rows from the last setPermisos call; null before it runs or when the service returns
        /// null.
        /// </summary>
        private List<permisoUsuario> listaPerm;

        #region Getters
        /// <summary>
        /// Example: with mode USUARIO_AUTO and id 7, codusu and codplantilla are null and
        /// codusuauto is 7.
        /// </summary>
        public int? codusu { get { return modoPermiso != TmodoPermiso.USUARIO_MANUAL ? null : id; } }
        public int? codusuauto { get { return modoPermiso != TmodoPermiso.USUARIO_AUTO ? null : id; } }
        public int? codplantilla { get { return modoPermiso != TmodoPermiso.PLANTILLA ? null : id; } }
        /// <summary>
        /// Also true for the two-entry fallback list built for users without stored rows, so it
        /// reports loaded rows, not only stored ones.
        /// </summary>
        public bool hasPermisos { get { return listaPerm != null && listaPerm.Count > 0; } }
        /// <summary>
        /// Starts true; setPermisos makes it false only when stored rows were found for the current
        /// key.
        /// </summary>
        public bool isNew { get; set; }
        #endregion Getters

        #region Constructores
        /// <summary>
        /// Grants every permission by default, then, when id is set, replaces the defaults with
        /// loaded values; permissions absent from the loaded rows stay true.
        /// </summary>
        public permisosUsuarioV(string instancia, int? id, TmodoPermiso modoPermiso)
        {
            this.instancia = instancia;
            this.id = id;
            this.modoPermiso = modoPermiso;
            this.isNew = true;
            this.initPermisos(true);
            if (id != null) this.setPermisos();
        }
        /// <summary>
        /// Fills every permission with defaultValue and reads nothing from storage, so hasPermisos
        /// stays false until setPermisos is called.
        /// </summary>
        public permisosUsuarioV(string instancia, int? id, TmodoPermiso modoPermiso, bool defaultValue)
        {
            this.instancia = instancia;
            this.id = id;
            this.modoPermiso = modoPermiso;
            this.isNew = true;
            this.initPermisos(defaultValue);
        }
        /// <summary>
        /// Gives a set with every permission denied and nothing loaded; calling save() on it right
        /// away would store 0 for all of them.
        /// </summary>
        public static permisosUsuarioV createNew(string instancia, int? id, TmodoPermiso modoPermiso)
        {
            permisosUsuarioV p = new permisosUsuarioV(instancia, id, modoPermiso, false);
            return p;
        }
        #endregion Constructores
        /// <summary>
        /// Loads the manual user's permissions and reads one flag; a permission with no loaded row
        /// counts as granted because of the true default.
        /// </summary>
        public static bool HasPermiso(string instancia, int codusu, TpermisoUsuario permiso)
        {
            permisosUsuarioV p = new permisosUsuarioV(instancia, codusu, TmodoPermiso.USUARIO_MANUAL);
            return (p == null || p.existPermiso(permiso));
        }

        /// <summary>
        /// Builds a new dictionary, so calling this again discards any values already loaded.
        /// </summary>
        private void initPermisos(bool defaultValue)
        {
            this.dicPermisos = new Dictionary<TpermisoUsuario, bool>();
            var enumList = Enum.GetValues(typeof(TpermisoUsuario));
            foreach (TpermisoUsuario permE in enumList)
            {
                this.dicPermisos.Add(permE, defaultValue);
            }
        }

        /// <summary>
        /// Permissions with no loaded row keep their current value, so the result depends on the
        /// defaults set before this call.
        /// </summary>
        public void setPermisos()
        {
            bool hasNewPermisos;
            // Only the code for the current mode is non-null here, so the lookup uses one key.
            listaPerm = Modelo.Factorias.Servicios.ServicioPermisoUsuario.obtenerPermisosUsuarioIncOld(instancia, codusu, codusuauto, codplantilla, out hasNewPermisos);
            // hasNewPermisos is false when only the fallback list came back, so isNew then stays
            // true.
            this.isNew = !hasNewPermisos;
            if (listaPerm == null) return;
            foreach (permisoUsuario p in listaPerm)
            {
                // valor null or 1 grants the permission; any other value denies it. Example: valor
                // 0 gives false, valor null gives true.
                dicPermisos[p.permisoE] = p.valor == null || p.valor == 1;
            }
        }

        /// <summary>
        /// Returns null for Tplantilla.NULL. Otherwise it loads the template's values in PLANTILLA
        /// mode, then switches mode and id to the target. The dictionary keeps the template's
        /// values while save() addresses the target. Example: template 3 with modo USUARIO_MANUAL
        /// and id 15 gives a set whose save() stores template 3's flags for codusu 15.
        /// </summary>
        public static permisosUsuarioV crearPermisosFromPlantilla(string instancia, int? id, Tplantilla plantilla, TmodoPermiso modo)
        {
            if (plantilla == Tplantilla.NULL) return null;
            permisosUsuarioV p = new permisosUsuarioV(instancia, (int)plantilla, TmodoPermiso.PLANTILLA);
            p.modoPermiso = modo;
            p.id = id;
            return p;
        }

        /// <summary>
        /// When the auto user loaded no rows and the cloud user type maps to a template other than
        /// NULL, the template's values are taken for codusu. Otherwise the auto user's values are
        /// kept and the set is re-pointed at codusu in manual mode. In both branches the result is
        /// addressed to the manual user.
        /// </summary>
        public static permisosUsuarioV crearPermisosFromUsuAuto(string instancia, int codusuauto, int codusu, TipoUsuarioCloud? tipoUsuarioCloud = null)
        {
            Tplantilla? tplantilla = permisoUsuario.convertToTplantilla(tipoUsuarioCloud);
            permisosUsuarioV permisosUsuAuto = new permisosUsuarioV(instancia, codusuauto, TmodoPermiso.USUARIO_AUTO);
            if (!permisosUsuAuto.hasPermisos && tplantilla != Tplantilla.NULL)
            {
                permisosUsuAuto = crearPermisosFromPlantilla(instancia, codusu, (Tplantilla)tplantilla, TmodoPermiso.USUARIO_MANUAL);
            }
            else
            {
                permisosUsuAuto.modoPermiso = TmodoPermiso.USUARIO_MANUAL;
                permisosUsuAuto.id = codusu;
            }
            return permisosUsuAuto;
        }

        /// <summary>
        /// Reads straight from the dictionary; a value cast to TpermisoUsuario that is not declared
        /// throws KeyNotFoundException.
        /// </summary>
        public bool existPermiso(TpermisoUsuario permE)
        {
            return dicPermisos[permE];
        }

        /// <summary>
        /// Changes memory only; nothing is stored until save() runs.
        /// </summary>
        public void addPermiso(TpermisoUsuario permE)
        {
            dicPermisos[permE] = true;
        }

        public void removePermiso(TpermisoUsuario permE)
        {
            dicPermisos[permE] = false;
        }

        /// <summary>
        /// Writes every permission, changed or not: for each enum value it makes one lookup by the
        /// numeric code, then an insert or an update storing 1 for granted and 0 for denied. Does
        /// nothing when id is null.
        /// </summary>
        public void save()
        {
            if (id == null) return;

            permisoUsuario perm;
            var enumList = Enum.GetValues(typeof(TpermisoUsuario));
            foreach (TpermisoUsuario permE in enumList)
            {
                perm = Modelo.Factorias.Servicios.ServicioPermisoUsuario.obtenerPermisosUsuario(instancia, (int) permE, codusu, codusuauto, codplantilla);
                if (perm == null)
                {
                    perm = new permisoUsuario(codusu, codusuauto, codplantilla, permE, (dicPermisos[permE] ? 1 : 0));
                    Modelo.Factorias.Servicios.ServicioPermisoUsuario.crearPermisoUsuario(instancia, perm);
                }
                else
                {
                    perm.valor = dicPermisos[permE] ? 1 : 0;
                    Modelo.Factorias.Servicios.ServicioPermisoUsuario.actualizarPermisoUsuario(instancia, perm);
                }
            }
        }
    }

    /// <summary>
    /// Each method records the full exception text at ERROR level and rethrows a new Exception
    /// carrying only a fixed message, so the cause appears only in the log.
    /// </summary>
    public class ServicioPermisoUsuario
    {
        /// <summary>
        /// Returns the stored rows when there are any, and always does so in template mode, even
        /// when that result is null or empty. Otherwise it builds two fallback rows from the user
        /// record: DOC_OPC_SUBIR_CLIENTE from V5 and HIS_CORREOS_ADJUNTOS from V3. hasNewPermisos
        /// tells the caller which case applied.
        /// </summary>
        public List<permisoUsuario> obtenerPermisosUsuarioIncOld(string instancia, int? codusu, int? codusuauto, int? codplantilla, out bool hasNewPermisos)
        {
            try
            {
                var perm = this.obtenerPermisosUsuario(instancia, codusu, codusuauto, codplantilla);
                hasNewPermisos = perm != null && perm.Count > 0;
                if(hasNewPermisos || codplantilla != null)
                {
                    return perm;
                }
                List<permisoUsuario> retPerm = new List<permisoUsuario>();
                // Both stay 1 when neither codusu nor codusuauto is given.
                int? validator = 1;
                int? validatorSubirCloud = 1;
                if(codusu != null)
                {
                    usuarios usuar = Modelo.Factorias.Servicios.ServicioComun.buscarUsuarioModoCliente(instancia, (int)codusu);
                    // Example: V5 = 2 gives 1, while V5 null or 0 gives 0; manual users hold
                    // nullable numbers and auto users hold booleans.
                    validatorSubirCloud = (usuar.V5 != null && usuar.V5 > 0 ? 1 : 0);
                    validator = (usuar.V3 != null && usuar.V3 > 0 ? 1 : 0);
                } else if(codusuauto != null)
                {
                    UsuariosAuto usuAuto = Modelo.Factorias.Servicios.ServicioUsuarios.buscarUsuariosauto(instancia, (int)codusuauto);
                    validatorSubirCloud = usuAuto.V5 ? 1 : 0;
                    validator = usuAuto.V3 ? 1 : 0;
                }
                // Fallback rows carry no template code, since this path is never reached in
                // template mode.
                retPerm.Add(new permisoUsuario(codusu, codusuauto, null, TpermisoUsuario.DOC_OPC_SUBIR_CLIENTE, validatorSubirCloud));
                retPerm.Add(new permisoUsuario(codusu, codusuauto, null, TpermisoUsuario.HIS_CORREOS_ADJUNTOS, validator));
                return retPerm;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar lista permisousuario");
            }
        }

        public List<permisoUsuario> obtenerPermisosUsuario(string instancia, int? codusu, int? codusuauto, int? codplantilla)
        {
            try
            {
                return FactoriaDAOs.permisousuarioDaoSqlServer.obtenerPermisosUsuario(instancia, codusu, codusuauto, codplantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar lista permisousuario");
            }
        }

        /// <summary>
        /// Fetches the single row for one permission's numeric code; save() uses it to choose
        /// between insert and update.
        /// </summary>
        public permisoUsuario obtenerPermisosUsuario(string instancia, int permiso, int? codusu, int? codusuauto, int? codplantilla)
        {
            try
            {
                return FactoriaDAOs.permisousuarioDaoSqlServer.obtenerPermisoUsuario(instancia, permiso, codusu, codusuauto, codplantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar lista permisousuario");
            }
        }


        public void crearPermisoUsuario(string instancia, permisoUsuario permisousuario)
        {
            try
            {
                FactoriaDAOs.permisousuarioDaoSqlServer.crearPermisoUsuario(instancia,permisousuario);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear permisousuario");
            }
        }

        public void actualizarPermisoUsuario(string instancia, permisoUsuario permisousuario)
        {
            try
            {
                FactoriaDAOs.permisousuarioDaoSqlServer.actualizarPermisoUsuario(instancia, permisousuario);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar permisousuario");
            }
        }

        /// <summary>
        /// Deletes by row id, unlike the overload below, which deletes by permission code and owner
        /// codes.
        /// </summary>
        public void eliminarPermisoUsuario(string instancia, int ipermisousuario)
        {
            try
            {
                FactoriaDAOs.permisousuarioDaoSqlServer.eliminarPermisoUsuario(instancia, ipermisousuario);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar permisousuario");
            }
        }

        public void eliminarPermisoUsuario(string instancia, int permiso, int? codusu, int? codusuauto, int? codplantilla)
        {
            try
            {
                FactoriaDAOs.permisousuarioDaoSqlServer.eliminarPermisoUsuario(instancia, permiso, codusu, codusuauto, codplantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar permisousuario");
            }
        }

        public permisoUsuario buscarPermisoUsuario(string instancia, int ipermisousuario)
        {
            try
            {
                return FactoriaDAOs.permisousuarioDaoSqlServer.buscarPermisoUsuario(instancia, ipermisousuario);
            }
            catch (Exception e)
            {

                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar permisousuario");
            }
        }

        public bool existePermisoUsuario(string instancia, int permiso, int? codusu, int? codusuauto, int? codplantilla)
        {
            try
            {
                return FactoriaDAOs.permisousuarioDaoSqlServer.existePermisoUsuario(instancia, permiso, codusu, codusuauto, codplantilla);
            }
            catch (Exception e)
            {

                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar permisousuario");
            }
        }
    }
}
