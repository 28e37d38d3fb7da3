/*
 * Reads and writes the common-table rows that link a client code to one-to-one data, and the URL
 * records tied to them. Each method resolves its connection from the instance name through the
 * configuration before running SQL. The hand-written CRUD for the onetoone table builds parameters
 * with crearParametrosOnetoone and maps rows back with getOnetooneFromDataRow, while the
 * onetooneurl methods hand the entity to GenericDao. ObtenerCorrespondenciasURL instead uses a
 * company connection and reads a URL table in a database named after the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic.Comun;

namespace Modelo.DAOs.OneToOneDao
{
    public class OneToOneDaoSqlServer
    {
        #region Métodos Propios

        // Metodos auxiliares
        private List<Parametro> crearParametrosOnetoone(OneToOne onetoone)
        {
            // Only icodcli is sent, and its name must match the @icodcli placeholder used by both
            // the INSERT and UPDATE statements.
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.Int32, "icodcli", onetoone.icodcli));
            return param;
        }

        #endregion

        #region Métodos del CRUD
        public void crear(string instancia, OneToOne onetoone)
        {
            String sql = @" INSERT INTO [onetoone]  (      icodcli  )  VALUES  (      @icodcli  ) ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosOnetoone(onetoone));
        }

        public void actualizar(string instancia, OneToOne onetoone)
        {
            String sql = @" UPDATE [onetoone] SET      icodcli = @icodcli ";
            int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosOnetoone(onetoone));
        }

        public void eliminar(string instancia, int icodcli)
        {
            String sql = @" DELETE [onetoone]  WHERE      icodcli = @icodcli ";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
        }

        /// <summary>
        /// Copies the icodcli column into a new entity; Convert.ToInt32 throws if the column holds
        /// DBNull.
        /// </summary>
        private OneToOne getOnetooneFromDataRow(DataRow fila)
        {
            OneToOne onetoone = new OneToOne();
            onetoone.icodcli = Convert.ToInt32(fila["icodcli"]);
            return onetoone;
        }

        public OneToOne buscar(string instancia, int icodcli)
        {
            String sql = @" SELECT * FROM [onetoone]  WHERE      icodcli = @icodcli ";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            // Only the first matching row is mapped; an empty result gives null rather than an
            // exception, so callers must check for it.
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getOnetooneFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Reads the table with no filter and maps its first row, or returns null when it is empty;
        /// with several rows the query has no ORDER BY, so the server decides which row comes
        /// first.
        /// </summary>
        public OneToOne buscarOneToOneInstalacion(string instancia)
        {
            String sql = @" SELECT * FROM [onetoone] ";
            List<Parametro> param = new List<Parametro>();
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, param);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getOnetooneFromDataRow(fila);
            }
            else
                return null;
        }
        #endregion

        #region CRUD Onetooneurl


        public void CrearOnetooneurl(string instancia, onetooneurl onetooneurl)
        {
            GenericDao.Crear(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), onetooneurl, false);
        }

        public void ActualizarOnetooneurl(string instancia, onetooneurl onetooneurl)
        {
            GenericDao.Actualizar(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), onetooneurl);
        }

        public void EliminarOnetooneurl(string instancia, int id)
        {
            GenericDao.Eliminar<onetooneurl>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }

        public onetooneurl BuscarOnetooneurl(string instancia, int id)
        {
            SqlFilter filter = new SqlFilter(OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<onetooneurl>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), filter);
        }

        #endregion

        public DataTable ObtenerUrlsDisponibles(string instancia, bool activa = true)
        {
            // A single equality filter on activa: by default only active URLs come back, and
            // passing false returns only the inactive ones.
            SqlFilter filter = new SqlFilter(OperadorLogico.AND);
            filter.Add("activa", TipoComparacion.EQ, activa, DbType.Boolean);
            return GenericDao.GetDataTable<onetooneurl>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), filter);
        }

        public DataTable ObtenerCorrespondenciasURL(string instancia, bool activa = true)
        {
            // idcampo is fixed at 19 through the format argument, and the [instancia] token in the
            // database name is replaced afterwards; TRY_PARSE yields NULL for non-numeric profile
            // values, so those rows match no URL id.
            string consulta = string.Format(@"SELECT u.url, c.icodcli FROM [[instancia]advAboCom].dbo.onetooneurl u 
				LEFT JOIN cliValoresPerfil c ON TRY_PARSE(c.valor AS INT) + '' = u.id + '' AND c.idcampo = {0} 
				WHERE ISNULL(c.valor, '') <> '' AND u.activa = @activa", 19);

            List<Parametro> parametros = new List<Parametro>() { new Parametro(DbType.Boolean, "activa", activa) };
            // Doubling each closing bracket keeps the instance name inside the [..] quoted
            // database identifier it is spliced into, since T-SQL reads ]] there as a literal ]; a
            // null instance makes Replace remove the token.
            string instanciaSegura = instancia?.Replace("]", "]]");
            // Runs on company number 2 of the instance, not the common-table connection used by
            // the rest of the class, with activa as the only bound parameter.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, 2), consulta.Replace("[instancia]", instanciaSegura), parametros);
        }
    }
}
