/*
 * Manages the members of each assignment rule in repartoUsuarios, each row linking a sub-user
 * (icodsubusu) to a rule with an orden. orden is the position that the rule's proximoUsuario
 * pointer selects for rotation, so member rows and their orden values drive the rotation. The
 * class lists members with their subusu names, inserts them in bulk, removes them, and reads or
 * changes a member's orden. The rule and sub-user pair is the lookup key for the per-member
 * operations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;

namespace Modelo.DAOs.RepartoUsuarios
{
	public class RepartoUsuariosDaoSqlServer
	{
		
		public void crearRepartoUsuarios(string instancia, int numempresa, Modelo.Entidades.Generic.UsuX.repartoUsuarios repartoAutomatico)
		{
			GenericDao.Crear<Modelo.Entidades.Generic.UsuX.repartoUsuarios>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), repartoAutomatico, false);
		}
		public void actualizarRepartoUsuarios(string instancia, int numempresa, Modelo.Entidades.Generic.UsuX.repartoUsuarios repartoAutomatico)
		{
			GenericDao.Actualizar<Modelo.Entidades.Generic.UsuX.repartoUsuarios>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), repartoAutomatico);
		}
		public void eliminarRepartoUsuarios(string instancia, int numempresa, int icodcli, DateTime dfecha, int linea)
		{
			GenericDao.Eliminar<Modelo.Entidades.Generic.UsuX.repartoUsuarios>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), icodcli, dfecha, linea);
		}
		public Modelo.Entidades.Generic.UsuX.repartoUsuarios buscarRepartoUsuarios(string instancia, int numempresa, int icodcli, DateTime dfecha, int linea)
		{
			return GenericDao.GetFirst<Modelo.Entidades.Generic.UsuX.repartoUsuarios>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), null);
		}

        /// <summary>
        /// Members come back sorted by orden, and the LEFT JOIN to subusu keeps a member even when
        /// no name is found, leaving nombre NULL.
        /// </summary>
        public DataTable obtenerTablaRepartoUsuarios(string instancia, Int32 numEmpresa, int idRepartoAutomatico)
        {
            string sql = @"SELECT reparusu.id, reparusu.icodsubusu, reparusu.orden as orden, reparusu.idRepartoAutomatico, subusu.nombre as nombre from repartoUsuarios as reparusu left join subusu on subusu.icodsubusu = reparusu.icodsubusu where reparusu.idRepartoAutomatico = @idRepartoAutomatico  order by orden";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "idRepartoAutomatico", idRepartoAutomatico),
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        /// <summary>
        /// Inserts one member row per row of datos, reading its codsubusu and orden columns.
        /// Existing members of the rule are left in place, so sending a member already present adds
        /// a second row for the same pair.
        /// </summary>
        public void guardarRepartoUsuarios(string instancia, Int32 numEmpresa, int idRepartoAutomatico, DataTable datos)
        {
            List<Parametro> parametros = new List<Parametro>();
            string sql;
            foreach (DataRow fila in datos.Rows)
            {
                // The same list is reused for every row, so it is cleared first; otherwise the
                // parameters from earlier rows would pile up.
                parametros.Clear();

                parametros.Add(new Parametro(DbType.Int32, "idRepartoAutomatico", idRepartoAutomatico));
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", Convert.ToInt32(fila["codsubusu"])));
                parametros.Add(new Parametro(DbType.Int32, "orden", Convert.ToInt32(fila["orden"])));

                sql = "INSERT INTO repartoUsuarios ( idRepartoAutomatico, icodsubusu, orden) values (@idRepartoAutomatico, @codsubusu, @orden)";
                FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            }
        }
        /// <summary>
        /// Removing a member does not renumber the others, so gaps in orden stay until
        /// modificarOrden changes them.
        /// </summary>
        public void borrarRepartoUsuarios(string instancia, Int32 numEmpresa, int codsubusu, int codreparto)
        {
            string sql = @"DELETE from repartoUsuarios where icodsubusu = @icodsubusu and idRepartoAutomatico = @icodreparto";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "icodsubusu", codsubusu),
                new Parametro (DbType.Int32, "icodreparto", codreparto)
            };

            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        /// <summary>
        /// Returns the orden of the first row found for this member and rule, or null when the
        /// sub-user is not in the rule.
        /// </summary>
        public Int32? obtenerOrden(string instancia, Int32 numEmpresa, int codsubusu, int codreparto)
        {
            string sql = @"SELECT orden FROM repartoUsuarios where icodsubusu = @icodsubusu and idRepartoAutomatico = @icodreparto";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "icodsubusu", codsubusu),
                new Parametro (DbType.Int32, "icodreparto", codreparto)
            };

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            foreach (DataRow fila in tabla.Rows)
            {
                return Convert.ToInt32(fila["orden"]);
            }

            return null;
        }
        /// <summary>
        /// Changes the orden of every row with this sub-user and rule. Because rotation matches
        /// proximoUsuario against orden, the new value decides when this member is handed out next.
        /// </summary>
        public void modificarOrden(string instancia, Int32 numEmpresa, int codsubusu, int codreparto, int nuevoOrden)
        {
            string sql = @"UPDATE repartoUsuarios SET orden = @nuevoOrden where icodsubusu = @icodsubusu and idRepartoAutomatico = @icodreparto";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "icodsubusu", codsubusu),
                new Parametro (DbType.Int32, "icodreparto", codreparto),
                new Parametro (DbType.Int32, "nuevoorden", nuevoOrden)
            };

            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
