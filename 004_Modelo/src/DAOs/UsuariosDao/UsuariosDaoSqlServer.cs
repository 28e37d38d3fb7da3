/*
 * Reads and writes rows of the subusu table, plus the links between those rows and the clientes
 * and trabajadorOperador tables. Every method builds a SQL string with named Parametro values and
 * hands it to FactoriaConexionSqlServer. Most calls use the per-company connection chosen by
 * instancia and numEmpresa. The operator methods use the shared-table connection and pass
 * numEmpresa as a column filter instead. The class keeps no state between calls, and
 * parsearFilaUsuario is the single place where a DataRow becomes a subusu object for both Find
 * overloads.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.Entidades;
using Modelo.Factorias;
using System.Linq;

namespace Modelo.DAOs.UsuariosDao
{
    public class UsuariosDaoSqlServer
    {
        /// <summary>
        /// Inserts a subusu row and returns the key that was used. A caller-supplied key of 1 or
        /// more is kept as is. Otherwise a key is generated before the insert.
        /// </summary>
        public int Create(string instancia, int numEmpresa, subusu usuario)
        {
            string sql = "SELECT MAX(icodsubusu) as 'maxcodigo' FROM subusu";
            List<Parametro> listaParms;
            // The key is generated as MAX(icodsubusu) + 1. For example, a highest existing key of
            // 7 gives 8. On an empty table MAX returns NULL, so the DBNull check turns it into 0
            // and the first key is 1.
            if (usuario.icodsubusu < 1)
            {
                DataTable tablaMax = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null);
                // The generated key is written back into the passed object, so the caller's
                // instance also carries the new key after the call.
                usuario.icodsubusu = (tablaMax.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)tablaMax.Rows[0]["maxcodigo"]) + 1;
            }
            
            // Only the name, the ten hourly fee columns, the three Cont counters and costehora are
            // inserted. costekm, costehoraextra, costemaxdietas and backcolor are not part of this
            // insert; actualizarCostesUsuario and actualizarColorUsuario write those later.
            sql = "INSERT INTO subusu (icodsubusu, nombre, honohora, HonoHora2,HonoHora3,HonoHora4,HonoHora5,HonoHora6,HonoHora7,HonoHora8,HonoHora9,HonoHora10,ContExp,ContExh,ContVar,costehora) VALUES (@icodsubusu, @nombre, @honohora, @HonoHora2,@HonoHora3,@HonoHora4,@HonoHora5,@HonoHora6,@HonoHora7,@HonoHora8,@HonoHora9,@HonoHora10,@ContExp,@ContExh,@ContVar,@costehora)";
            listaParms = new List<Parametro>();
            
            listaParms.Add(new Parametro(DbType.Int32, "icodsubusu", usuario.icodsubusu));
            listaParms.Add(new Parametro(DbType.String, "nombre", usuario.nombre));
            listaParms.Add(new Parametro(DbType.Decimal, "honohora", usuario.honohora));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora2", usuario.HonoHora2));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora3", usuario.HonoHora3));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora4", usuario.HonoHora4));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora5", usuario.HonoHora5));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora6", usuario.HonoHora6));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora7", usuario.HonoHora7));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora8", usuario.HonoHora8));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora9", usuario.HonoHora9));
            listaParms.Add(new Parametro(DbType.Decimal, "HonoHora10", usuario.HonoHora10));
            listaParms.Add(new Parametro(DbType.Int32, "ContExp", usuario.ContExp));
            listaParms.Add(new Parametro(DbType.Int32, "ContExh", usuario.ContExh));
            listaParms.Add(new Parametro(DbType.Int32, "ContVar", usuario.ContVar));
            listaParms.Add(new Parametro(DbType.Decimal, "costehora", usuario.costehora));

            // The affected-row count is not checked here, so a failing insert surfaces only as
            // whatever the connection factory raises.
            int lineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
                   
            // The key is returned from the object rather than read back from the database.
            return usuario.icodsubusu;
        }
        
        /// <summary>
        /// Removes one user by key. Zero affected rows is reported as InstanceNotFoundException, so
        /// deleting an absent key fails instead of passing silently.
        /// </summary>
        public void Delete(string instancia, int numEmpresa, int icodsubusu)
        {
            string sql = "DELETE subusu WHERE icodsubusu = @icodsubusu";
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));
                        
            int lineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
            if (lineasAfectadas == 0)
                throw new InstanceNotFoundException(icodsubusu.ToString() + " subusu");
        }
        
        /// <summary>
        /// Maps one result row to a subusu. The row must contain every column read here: the key,
        /// name, the ten fee columns, the Cont counters and all four cost columns. Only the colour
        /// has a fallback. Nullable columns go through the getNullable helpers so that DBNull
        /// becomes null.
        /// </summary>
        internal subusu parsearFilaUsuario(DataRow fila)
        {
            subusu subusu = new subusu();
            subusu.icodsubusu = (int)fila["icodsubusu"];
            subusu.nombre = fila["nombre"].ToString();
            subusu.honohora = FactoriaConexionSqlServer.getNullableDecimal(fila["honohora"]);
            subusu.HonoHora2 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora2"]);
            subusu.HonoHora3 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora3"]);
            subusu.HonoHora4 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora4"]);                subusu.HonoHora5 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora5"]);
            subusu.HonoHora6 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora6"]);
            subusu.HonoHora7 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora7"]);
            subusu.HonoHora8 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora8"]);
            subusu.HonoHora9 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora9"]);
            subusu.HonoHora10 = FactoriaConexionSqlServer.getNullableDecimal(fila["HonoHora10"]);
            subusu.ContExp = FactoriaConexionSqlServer.getNullableInt(fila["ContExp"]);
            subusu.ContExh = FactoriaConexionSqlServer.getNullableInt(fila["ContExh"]);
            subusu.ContVar = FactoriaConexionSqlServer.getNullableInt(fila["ContVar"]);
            subusu.costehora = FactoriaConexionSqlServer.getNullableDecimal(fila["costehora"]);
            subusu.costekm = FactoriaConexionSqlServer.getNullableDecimal(fila["costekm"]);
            subusu.costehoraextra = FactoriaConexionSqlServer.getNullableDecimal(fila["costehoraextra"]);
            subusu.costemaxdietas = FactoriaConexionSqlServer.getNullableDecimal(fila["costemaxdietas"]);
            // Rows from obtenerListaUsuariosConEstado carry the user's colour aliased as
            // backcolorUsu. Rows from SELECT * carry it as backcolor. Checking for the alias first
            // lets the same parser accept both shapes.
            if (fila.Table.Columns.Contains("backcolorUsu"))
                subusu.backcolor = FactoriaConexionSqlServer.getNullableInt(fila["backcolorUsu"]);
            else
                subusu.backcolor = FactoriaConexionSqlServer.getNullableInt(fila["backcolor"]);
            return subusu;
        }
        
        /// <summary>
        /// Looks a user up by primary key and returns null when no row matches.
        /// </summary>
        public subusu Find(string instancia, int numEmpresa, int icodsubusu)
        {
            string sql = "SELECT * FROM subusu WHERE icodsubusu = @icodsubusu";
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));
            
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
            
            // With a key lookup at most one row is expected, so taking row 0 is the whole result.
            if (tabla.Rows.Count > 0)
            {
               DataRow fila = tabla.Rows[0];
               return parsearFilaUsuario(fila);
            }
            return null;
        }       
        
        /// <summary>
        /// Looks a user up by name through LIKE, so any % or _ in nombre act as wildcards. Without
        /// wildcards it behaves as an equality match under the column's collation.
        /// </summary>
        public subusu Find(string instancia, int numEmpresa, string nombre)
        {
            string sql = "SELECT * FROM subusu WHERE nombre like @nombre ";
            
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.String, "nombre", nombre));
            
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
            
            // Several rows can match a LIKE pattern. Only the first row returned is parsed, and
            // the query sets no order.
            if (tabla.Rows.Count > 0)
            {
               DataRow fila = tabla.Rows[0];
               return parsearFilaUsuario(fila);
            }
            return null;
        }
        /// <summary>
        /// Returns the icodcli of the clientes row whose codsubusu points to this user, considering
        /// only rows with tipobd = 1. Returns null when there is no such row.
        /// </summary>
        public int? obtenerIcodCliDeTrabajadorDelUsuario(string instancia, int numEmpresa, int icodsubusu)
        {
            string sql = "SELECT icodcli FROM clientes WHERE codsubusu = @codsubusu and tipobd = 1";

            List<Parametro> parms = new List<Parametro>();
            parms.Add(new Parametro(DbType.String, "codsubusu", icodsubusu));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parms);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                // The cast to int? also yields null if the column itself holds DBNull in the first
                // matching row.
                return (int?)fila["icodcli"];
            }
            return null;

        }

        /// <summary>
        /// Renames a user by key. Like Delete, it throws InstanceNotFoundException when no row was
        /// updated.
        /// </summary>
        public void cambiarNombre(string instancia, int numEmpresa, int icodsubusu, string nombre)
        {
            string sql = "UPDATE subusu SET icodsubusu = @icodsubusu, nombre = @nombre WHERE icodsubusu = @icodsubusu";
            
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));
            listaParms.Add(new Parametro(DbType.String, "nombre", nombre));
            
            int lineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
            if (lineasAfectadas == 0)
                throw new InstanceNotFoundException(icodsubusu.ToString() + " subusu");
        }        

        /// <summary>
        /// Returns every user's key and name with no filter and no ordering.
        /// </summary>
        public DataTable obtenerListaNombresUsuarios(string instancia, int numEmpresa)
        {
            string sql = "SELECT icodsubusu, nombre FROM subusu ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

        }

        /// <summary>
        /// Returns all subusu columns used by the screens, left-joined to the clientes row with
        /// tipobd = 1. Users without a client row still appear, with null client fields.
        /// </summary>
        public DataTable obtenerListaUsuarios(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            string sql = "SELECT icodsubusu, nombre, backcolor, honohora, HonoHora2, HonoHora3, HonoHora4, HonoHora5, HonoHora6, HonoHora7, HonoHora8, HonoHora9, HonoHora10, ContExp, ContExh, ContVar, costehora, costekm, costehoraextra, costemaxdietas, clientes.tipofichero as tipofichero, clientes.estadoCli as estado, clientes.icodcli as icodcli FROM subusu left join clientes on subusu.icodsubusu = clientes.codsubusu and clientes.tipobd = 1 ";
            // getWhereCentros builds the centre filter on clientes.idcentros from filtroCentros.
            // An empty result leaves the join unfiltered.
            string wherecentros = FactoriaDAOs.CentrosDao.getWhereCentros("where", "clientes.idcentros", filtroCentros);
            if (!string.IsNullOrEmpty(wherecentros)) sql += wherecentros;
            sql += "ORDER BY nombre ASC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }
        /// <summary>
        /// Same join and centre filter as obtenerListaUsuarios, but returns only the client key,
        /// user key and name, sorted by name.
        /// </summary>
        public DataTable obtenerListaUsuariosConIcod(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            string sql = "SELECT c.icodcli, s.icodsubusu, s.nombre FROM subusu s left JOIN clientes c ON c.CodSubUSu = s.icodsubusu and c.tipobd = 1";
            string wherecentros = FactoriaDAOs.CentrosDao.getWhereCentros("where", "c.idcentros", filtroCentros);
            if (!string.IsNullOrEmpty(wherecentros)) sql += wherecentros;
            sql += "ORDER BY nombre ASC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        public DataTable obtenerListaUsuariosConEstado(string instancia, int numEmpresa, string estado, bool todosLosCampos, bool incluirClientesExt)
        {
            List<Parametro> listaPars = new List<Parametro>();
            // The WHERE C.tipobd = 1 condition applies after the left join, so users with no
            // matching clientes row are dropped from this list.
            string sql = "SELECT DISTINCT " + (todosLosCampos ? " S.*, " : " S.icodsubusu, S.nombre,  ") + (incluirClientesExt ? " CE.*, " : "") 
                + " C.estadoCli  , S.backcolor as backcolorUsu "
                + "FROM subusu S "
                + "LEFT JOIN clientes C ON S.icodsubusu = C.CodSubUSu "
                + (incluirClientesExt ? " LEFT JOIN clientesext CE ON C.icodcli = CE.icodcli " : "")
                + "WHERE C.tipobd = 1 ";
            
            // A null estado skips the status filter. Any non-null value is matched with LIKE, so
            // wildcards in it are honoured.
            if(estado != null) 
            {
                sql += " AND C.estadoCli LIKE @estadoCli ";
                listaPars.Add(new Parametro(DbType.String, "estadoCli", estado));
            }

            sql += "ORDER BY nombre ASC ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaPars);
        }

        public void obtenerCodSubUsuAgenda(string instancia, int numEmpresa, int icodcli)
        {
            
        }
        /// <summary>
        /// Checks the shared trabajadorOperador table for any row with this operator and company.
        /// Returns true if at least one exists, without looking at the icodcli value.
        /// </summary>
        public bool operadorAsociado(string instancia, int numEmpresa, int codOpe)
        {
            string sql = "SELECT icodcli  FROM [trabajadorOperador]  WHERE icodope = @codOpe and iempresa = @numEmpresa";
            
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.Int32, "codOpe", codOpe));
            listaParms.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));

            // The shared-table connection is not company-specific, which is why numEmpresa is
            // bound as the iempresa filter rather than used to pick the connection.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, listaParms);
            
            return tabla.Rows.Count > 0;
        }

        /// <summary>
        /// Adds an operator link to the shared trabajadorOperador table. The codsubusu argument is
        /// stored in the icodcli column, and the seven user/subuser columns are written as the
        /// literal -1.
        /// </summary>
        public void asignarUsuarioOperador(string instancia, int numEmpresa, int codOpe, int codsubusu)
        {
            
            List<Parametro> parmList = new List<Parametro>();
            string sql = "INSERT INTO trabajadorOperador (icodope, iempresa, icodcli, usuario,subusuario,subusuagenda,subusuhoja,subusualertas,subususeg,subusuactpredef) VALUES (@codOpe, @numEmpresa, @icodcli, -1,-1,-1,-1,-1,-1,-1)";
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.Int32, "codOpe", codOpe));
            listaParms.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
            listaParms.Add(new Parametro(DbType.Int32, "icodcli", codsubusu));
            
            // The result of the write is discarded, so a duplicate or failed insert is reported
            // only through whatever the connection factory raises.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), sql, listaParms);

        }
        /// <summary>
        /// Overwrites all four cost columns of one user in a single UPDATE. Any cost argument left
        /// out is written as -1 rather than left unchanged. An explicit null writes NULL.
        /// </summary>
        public void actualizarCostesUsuario(string instancia, int numEmpresa, int? icodsubusu, decimal? costehora = -1, decimal? costekm = -1, decimal? costehoraextra = -1, decimal? costemaxdietas = -1)
        {
            string sql = "UPDATE subusu " +
            " SET costehora = @costehora, costekm = @costekm, costehoraextra = @costehoraextra, costemaxdietas = @costemaxdietas " +
            " WHERE icodsubusu = @icodsubusu";

            List<Parametro> listaParms = new List<Parametro>();

            listaParms.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));
            listaParms.Add(new Parametro(DbType.Decimal, "costehora", costehora));
            listaParms.Add(new Parametro(DbType.Decimal, "costekm", costekm));
            listaParms.Add(new Parametro(DbType.Decimal, "costehoraextra", costehoraextra));
            listaParms.Add(new Parametro(DbType.Decimal, "costemaxdietas", costemaxdietas));

            // The affected-row count is ignored, so an unknown icodsubusu updates nothing and
            // raises no error.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
        }
        /// <summary>
        /// Sets only the first hourly fee column for one user. A null honohora stores NULL, and an
        /// unknown key is silently ignored.
        /// </summary>
        public void actualizarHonoHoraUsuario(string instancia, int numEmpresa, int? icodsubusu, decimal? honohora)
        {
            string sql = "UPDATE subusu SET honohora = @honohora WHERE icodsubusu = @icodsubusu";
            
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));
            listaParms.Add(new Parametro(DbType.Decimal, "honohora", honohora));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
        }

        /// <summary>
        /// Stores the user's colour as an int in backcolor. This is the column that
        /// parsearFilaUsuario reads when no backcolorUsu alias is present.
        /// </summary>
        public void actualizarColorUsuario(string instancia, int numEmpresa, int icodsubusu, int backcolor)
        {
            string sql = "UPDATE subusu SET backcolor = @backcolor WHERE icodsubusu = @icodsubusu";
            
            List<Parametro> listaParms = new List<Parametro>();
            listaParms.Add(new Parametro(DbType.Int32, "icodsubusu", icodsubusu));
            listaParms.Add(new Parametro(DbType.Int32, "backcolor", backcolor));
            
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, listaParms);
        }
    }
}
