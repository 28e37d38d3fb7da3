/*
 * Stores automatic assignment rules in repartoAutomatico and decides which sub-user gets a new
 * item for a given rule type and value. Each rule has a tipo, a range or exact value in
 * valor1/valor2, and a proximoUsuario pointer that matches the orden of one row in
 * repartoUsuarios. obtenerUsuarioReparto finds the matching rule and takes one of two paths. It
 * either hands out members in rotation, advancing the pointer through the
 * ServicioRepartoAutomatico service, or asks that service for the member with the fewest oporcli
 * rows, falling back to rotation when counts tie. Every query runs on the connection resolved from
 * instancia and numEmpresa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;

namespace Modelo.DAOs.RepartoAutomatico
{
    public class RepartoAutomaticoDaoSqlServer
    {
        
        public void crearRepartoAutomatico(string instancia, int numempresa, Modelo.Entidades.Generic.UsuX.repartoAutomatico repartoAutomatico)
        {
            GenericDao.Crear<Modelo.Entidades.Generic.UsuX.repartoAutomatico>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), repartoAutomatico, false);
        }

        public void actualizarRepartoAutomatico(string instancia, int numempresa, Modelo.Entidades.Generic.UsuX.repartoAutomatico repartoAutomatico)
        {
            GenericDao.Actualizar<Modelo.Entidades.Generic.UsuX.repartoAutomatico>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), repartoAutomatico);
        }

        public void eliminarRepartoAutomatico(string instancia, int numempresa, int icodcli, DateTime dfecha, int linea)
        {
            GenericDao.Eliminar<Modelo.Entidades.Generic.UsuX.repartoAutomatico>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), icodcli, dfecha, linea);
        }

        public Modelo.Entidades.Generic.UsuX.repartoAutomatico buscarRepartoAutomatico(string instancia, int numempresa, int icodcli, DateTime dfecha, int linea)
        {
            return GenericDao.GetFirst<Modelo.Entidades.Generic.UsuX.repartoAutomatico>(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), null);
        }

        public DataTable obtenerTablaRepartoAutomatico(string instancia, Int32 numEmpresa, int tipo)
        {
            // The correlated subquery joins the rule's member names in orden order, each prefixed
            // with "; ", and STUFF removes the first two characters, so "; X; Y" becomes "X; Y" in
            // the usuarios column. A rule with no members yields NULL there.
            string sql = @"SELECT id,valor1, valor2, tipo, (STUFF((SELECT '; ' + subusu.nombre FROM repartoUsuarios LEFT JOIN subusu as subusu on subusu.icodsubusu = repartoUsuarios.icodsubusu WHERE(repartoUsuarios.idRepartoAutomatico = repartoAutomatico.id) ORDER BY repartoUsuarios.orden FOR XML PATH('')), 1, 2, '')) AS usuarios from repartoAutomatico where tipo = @tipo";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "tipo", tipo),
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void borrarRepartoAutomatico(string instancia, Int32 numEmpresa, int icodReparto)
        {
            string sql = @"DELETE FROM repartoAutomatico where id = @icodReparto ";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "icodReparto", icodReparto)
            };

            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void guardarDatos(string instancia, Int32 numEmpresa, bool esAlta, int idRepartoAutomatico, int tipo, string valor1, string valor2)
        {
            string sql;

            if (esAlta)
            {
                // A new rule starts its pointer at 1, so the first rotation hands out the member
                // whose orden is 1. The update path changes only valor1 and valor2, leaving tipo
                // and the pointer as they were.
                sql = "INSERT INTO repartoAutomatico (tipo,valor1,valor2,proximoUsuario) values (@tipo, @valor1, @valor2, 1)";
            }
            else
            {
                sql = "UPDATE repartoAutomatico SET valor1 = @valor1 , valor2 = @valor2 where id = @idRepartoAutomatico";
            }

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "idRepartoAutomatico", idRepartoAutomatico),
                new Parametro (DbType.Int32, "tipo", tipo),
                new Parametro (DbType.String, "valor1", valor1),
                new Parametro (DbType.String, "valor2", valor2),
            };

            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        /// <summary>
        /// Returns the icodsubusu chosen for the rule whose tipo matches and whose valor1/valor2
        /// accept valor, or 0 when valor is rejected or no rule matches. With seguirOrden the
        /// rotation pointer decides; without it the least-loaded member wins unless the service
        /// reports a tie with -1.
        /// </summary>
        public int obtenerUsuarioReparto(string instancia, Int32 numEmpresa, int tipo, string valor, bool seguirOrden)
        {
            string sql;
            List<Parametro> parametros = new List<Parametro>();

            if (tipo == 0)
            {
                int intvalor;
                // For tipo 0 the value must parse as a non-negative integer, so "abc", "" or "-5"
                // return 0 before any query runs.
                if (string.IsNullOrEmpty(valor) || !int.TryParse(valor, out intvalor) || intvalor < 0)
                    return 0;
                // The LEFT JOIN keeps the rule even when no member has orden equal to
                // proximoUsuario; icodsubusu is then DBNull and is read as 0 below.
                sql = @"SELECT repartoAutomatico.id, repartoAutomatico.proximoUsuario, repartoUsuarios.icodsubusu FROM repartoAutomatico LEFT JOIN repartoUsuarios on repartoUsuarios.idRepartoAutomatico = repartoAutomatico.id and repartoUsuarios.orden = repartoAutomatico.proximoUsuario WHERE repartoAutomatico.tipo = @tipo AND @valor BETWEEN cast(repartoAutomatico.valor1 as int) and cast(repartoAutomatico.valor2 as int)";

                parametros.Add(new Parametro(DbType.Int32, "valor", intvalor));
            }
            else if (tipo == 4)
            {
                decimal decvalor;
                // The stored bounds are cast to float, so their fractional part is kept.
                if (string.IsNullOrEmpty(valor) || !decimal.TryParse(valor, out decvalor) || decvalor < 0)
                    return 0;
                sql = @"SELECT repartoAutomatico.id, repartoAutomatico.proximoUsuario, repartoUsuarios.icodsubusu FROM repartoAutomatico LEFT JOIN repartoUsuarios on repartoUsuarios.idRepartoAutomatico = repartoAutomatico.id and repartoUsuarios.orden = repartoAutomatico.proximoUsuario WHERE repartoAutomatico.tipo = @tipo AND @valor BETWEEN cast(repartoAutomatico.valor1 as float) and cast(repartoAutomatico.valor2 as float)";

                parametros.Add(new Parametro(DbType.Decimal, "valor", decvalor));
            }
            else
            {
                // Any other tipo compares valor as text against valor1 only, so valor2 plays no
                // part in the match.
                sql = @"SELECT repartoAutomatico.id, repartoAutomatico.proximoUsuario, repartoUsuarios.icodsubusu FROM repartoAutomatico LEFT JOIN repartoUsuarios on repartoUsuarios.idRepartoAutomatico = repartoAutomatico.id and repartoUsuarios.orden = repartoAutomatico.proximoUsuario WHERE repartoAutomatico.tipo = @tipo AND repartoAutomatico.valor1 = @valor ";

                parametros.Add(new Parametro(DbType.String, "valor", valor));
            }

            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            int repartouser = 0;
            // If several rules match, for example overlapping ranges, only the first returned row
            // is used.
            if (tabla.Rows.Count != 0)
            {
                int usuariorepasar = tabla.Rows[0]["proximoUsuario"] is DBNull ? 0 : (int)tabla.Rows[0]["proximoUsuario"];
                int codigo = tabla.Rows[0]["id"] is DBNull ? 0 : (int)tabla.Rows[0]["id"];

                // The least-loaded lookup can return 0 when the rule has no members; that value is
                // returned as is, without touching the pointer.
                if (!seguirOrden)
                    repartouser = Modelo.Factorias.Servicios.ServicioRepartoAutomatico.obtenerUsuarioMenosTiene(instancia, numEmpresa, codigo);

                // A -1 from the service signals a tie, so the rotation member read by the query is
                // used instead and the pointer moves on.
                if (seguirOrden || repartouser == -1)
                {
                    repartouser = tabla.Rows[0]["icodsubusu"] is DBNull ? 0 : (int)tabla.Rows[0]["icodsubusu"];
                    // The pointer value read before this call is passed on, and the service
                    // advances it to the next orden.
                    Modelo.Factorias.Servicios.ServicioRepartoAutomatico.actualizarProximoUsuario(instancia, numEmpresa, usuariorepasar, codigo);
                }
            }
            return repartouser;
        }

        /// <summary>
        /// Advances a rule's pointer by one and wraps past the member count. With 3 members, 3
        /// becomes 1 and 1 becomes 2. With no members the pointer always becomes 1.
        /// </summary>
        public void actualizarProximoUsuario(string instancia, Int32 numEmpresa, int proximousuario, int codreparto)
        {
            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "codreparto", codreparto)
            };

            int totalUsuarios = Modelo.Factorias.Servicios.ServicioRepartoAutomatico.obtenerTotalUsuariosReparto(instancia, numEmpresa, codreparto);
            if (proximousuario + 1 > totalUsuarios)
                proximousuario = 1;
            else
                proximousuario++;

            parametros.Add(new Parametro(DbType.Int32, "proximousuario", proximousuario));
            string sql = @"UPDATE repartoAutomatico SET proximoUsuario = @proximousuario WHERE id = @codreparto";

            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        public int obtenerTotalUsuariosReparto(string instancia, Int32 numEmpresa,int codReparto)
        {
            // COUNT always returns one row, so the result is 0 for a rule without members rather
            // than an empty table.
            string sql = @"SELECT COUNT(id) as todosUsuarios FROM repartoUsuarios WHERE idRepartoAutomatico = @codreparto";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "codreparto", codReparto)
            };
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            int usuariosReparto = 0;
            if (tabla.Rows.Count != 0)
                usuariosReparto = tabla.Rows[0]["todosUsuarios"] is DBNull ? 0 : (int)tabla.Rows[0]["todosUsuarios"];

            return usuariosReparto;
        }
        /// <summary>
        /// Returns the icodsubusu of the rule member with the fewest oporcli rows, the single
        /// member when there is only one, 0 when there are none, and -1 when every member has the
        /// same count.
        /// </summary>
        public int obtenerUsuarioMenosTiene(string instancia, Int32 numEmpresa, int icodReparto)
        {
            int usuario = 0;

            // The LEFT JOIN to oporcli repeats a member once per matching row; DISTINCT collapses
            // those repeats back to one row per member. Rows come sorted by contador ascending.
            string sql = @"SELECT DISTINCT icodsubusu, orden, (SELECT Count(*) FROM oporcli WHERE icodusu = icodsubusu) as contador FROM repartoUsuarios LEFT JOIN oporcli on oporcli.icodusu = repartoUsuarios.icodsubusu WHERE idRepartoAutomatico = @icodreparto ORDER BY contador";

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro (DbType.Int32, "icodreparto", icodReparto)
            };

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count != 0)
            {
                if (tabla.Rows.Count > 1)
                {
                    int valortotal = int.MaxValue;
                    int total = 0;
                    // The lowest-orden search starts at the row count, so a candidate is only
                    // taken when its orden is at most that count, which holds when orden runs from
                    // 1 upward.
                    int ordenmenor = tabla.Rows.Count;
                    bool todoigual = false;

                    for (int i = 0; i < tabla.Rows.Count; ++i)
                    {
                        total = tabla.Rows[i]["contador"] is DBNull ? 0 : (int)tabla.Rows[i]["contador"];
                        if (total < valortotal)
                        {
                            valortotal = total;
                        }
                    }
                    for (int i = 0; i < tabla.Rows.Count; ++i)
                    {
                        if (Convert.ToInt32(tabla.Rows[i]["contador"]) == valortotal)
                            todoigual = true;
                        else
                            todoigual = false;
                    }

                    if (todoigual)
                        usuario = -1;
                    else
                    {
                        // Among the members sharing the minimum count, the one with the lowest
                        // orden wins. With B(orden 2, count 2), C(orden 3, count 2) and A(orden 1,
                        // count 5), the minimum is 2, so B is chosen over C.
                        for (int i = 0; i < tabla.Rows.Count; ++i)
                        {
                            total = tabla.Rows[i]["contador"] is DBNull ? 0 : (int)tabla.Rows[i]["contador"];
                            if (total == valortotal)
                            {
                                if (Convert.ToInt32(tabla.Rows[i]["orden"]) <= ordenmenor)
                                {
                                    usuario = tabla.Rows[i]["icodsubusu"] is DBNull ? 0 : (int)tabla.Rows[i]["icodsubusu"];
                                    ordenmenor = Convert.ToInt32(tabla.Rows[i]["orden"]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    usuario = tabla.Rows[0]["icodsubusu"] is DBNull ? 0 : (int)tabla.Rows[0]["icodsubusu"];
                }
            }

            return usuario;
        }
        public Modelo.Entidades.Generic.UsuX.repartoAutomatico obtenerReparto(string instancia, Int32 numEmpresa, int icodReparto, bool obtenerUltimo)
        {
            String sql;
            if (obtenerUltimo)
            {
                // The newest rule is taken as the highest id. Only the id column is selected,
                // which is why the mapper skips valor1 and valor2 in this mode. The @icodReparto
                // parameter is added but does not appear in this statement.
                sql = " SELECT TOP 1 id FROM repartoAutomatico  ORDER BY id DESC ";
            }
            else
            {
                sql = " SELECT * FROM repartoAutomatico  WHERE  id = @icodReparto ";
            }

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodReparto", icodReparto));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getRepartosFromDataRow(fila, obtenerUltimo);
            }
            else
            {
                return null;
            }
        }
        private Modelo.Entidades.Generic.UsuX.repartoAutomatico getRepartosFromDataRow(DataRow fila, bool obtenerUltimo)
        {
            Modelo.Entidades.Generic.UsuX.repartoAutomatico repart = new Modelo.Entidades.Generic.UsuX.repartoAutomatico();
            repart.id = Convert.ToInt32(fila["id"]);
            // valor2 is read as nullable because a rule can have no upper value; valor1 goes
            // through Convert.ToString, so a NULL there becomes an empty string.
            if (!obtenerUltimo)
            {
                repart.valor1 = Convert.ToString(fila["valor1"]);
                repart.valor2 = FactoriaConexionSqlServer.getNullableString(fila["valor2"]);
            }
            return repart;
        }
    }
}
