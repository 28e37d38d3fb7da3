/*
 * Keeps predefined entries in the pestanasPredefinidas table of one company database, chosen
 * through Configuracion from instancia and numEmpresa on every call. Entries form a tree through
 * idPadre and carry a tipo stored as a small integer mapped to
 * ServicioPredefinidos.eTipoPredefinido. Writes share one parameter builder and reads share one
 * row mapper, so insert, update and mapping agree on the same columns. Lookups return null or an
 * empty list when nothing matches, and updates or deletes of missing ids complete without error.
 */
namespace Modelo.DAOs.PredefinidosDao
{
    using System;
    using System.Management.Instrumentation;
    using System.Collections.Generic;
    using Modelo.Servicios.ServicioPredefinidos;
    using System.Data;
    using System.Data.SqlClient;
    using System.Transactions;
    using Modelo.DAOs.Factorias;

    /// <summary>
    /// Holds no fields; each call opens its work against the company connection named by its
    /// arguments.
    /// </summary>
    public class PredefinidosDaoSqlServer
    {
        private List<Parametro> crearParametrosPestanaspredefinidas(Entidades.pestanasPredefinidas pestanasPredefinidas)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", pestanasPredefinidas.id));
            parametros.Add(new Parametro(DbType.Int32, "idPadre", pestanasPredefinidas.idPadre));
            parametros.Add(new Parametro(DbType.String, "nombre", pestanasPredefinidas.nombre));
            parametros.Add(new Parametro(DbType.Int16, "tipo", (short)pestanasPredefinidas.tipo));
            return parametros;
        }

        /// <summary>
        /// Inserts idPadre, nombre and tipo, letting the database assign id, and returns that
        /// identity read from the output parameter after the write.
        /// </summary>
        public int crearPestanaspredefinidas(string instancia, int numEmpresa, Entidades.pestanasPredefinidas pestanasPredefinidas)
        {
            string consulta = " INSERT INTO [pestanasPredefinidas] "
                + " ( "
                + "     idPadre, "
                + "     nombre, "
                + "     tipo "
                + " ) "
                + " VALUES "
                + " ( "
                + "     @idPadre, "
                + "     @nombre, "
                + "     @tipo "
                + " ) "
                + " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter outputIdParam = new SqlParameter()
            {
                DbType = DbType.Int32,
                ParameterName = "@idRetorno",
                Value = 0,
                Direction = ParameterDirection.Output
            };

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta
                , this.crearParametrosPestanaspredefinidas(pestanasPredefinidas), outputIdParam);

            return Convert.ToInt32(outputIdParam.Value);
        }

        /// <summary>
        /// Overwrites idPadre, nombre and tipo of the row with pestanasPredefinidas.id; when no row
        /// has that id nothing changes and no error is raised.
        /// </summary>
        public void actualizarPestanaspredefinidas(string instancia, int numEmpresa, Entidades.pestanasPredefinidas pestanasPredefinidas)
        {
            string consulta = " UPDATE [pestanasPredefinidas] "
                + " SET "
                + "     idPadre = @idPadre, "
                + "     nombre = @nombre, "
                + "     tipo = @tipo "
                + " WHERE "
                + "     id = @id ";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta
                , this.crearParametrosPestanaspredefinidas(pestanasPredefinidas));

            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Removes only the row with this id; the statement itself does nothing to rows whose
        /// idPadre points at it.
        /// </summary>
        public void eliminarPestanaspredefinidas(string instancia, int numEmpresa, int id)
        {
            string consulta = " DELETE [pestanasPredefinidas] "
                + " WHERE "
                + "     id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);

            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// The stored smallint is cast straight to the enum, so a number without a named member
        /// still yields an enum value; a NULL id or tipo throws in Convert.
        /// </summary>
        private Entidades.pestanasPredefinidas getPestanaspredefinidasFromDataRow(DataRow fila)
        {

            Entidades.pestanasPredefinidas pestanasPredefinidas = new Entidades.pestanasPredefinidas();
            pestanasPredefinidas.id = Convert.ToInt32(fila["id"]);
            pestanasPredefinidas.idPadre = FactoriaConexionSqlServer.getNullableInt(fila["idPadre"]);
            pestanasPredefinidas.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            pestanasPredefinidas.tipo = (ServicioPredefinidos.eTipoPredefinido)Convert.ToInt16(fila["tipo"]);
            return pestanasPredefinidas;
        }

        /// <summary>
        /// Returns null when no row has the id, otherwise the first row mapped.
        /// </summary>
        public Entidades.pestanasPredefinidas buscarPestanaspredefinidas(string instancia, int numEmpresa, int id)
        {
            string consulta = " SELECT * "
                + " FROM [pestanasPredefinidas] "
                + " WHERE "
                + "     id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);

            if (datos.Rows.Count > 0)
            {
                DataRow fila = datos.Rows[0];
                return this.getPestanaspredefinidasFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Returns every entry of one tipo, with no ORDER BY, or an empty list when none exist.
        /// </summary>
        public List<Entidades.pestanasPredefinidas> obtenerListaPestanasPredefinidas(string instancia, int numEmpresa, ServicioPredefinidos.eTipoPredefinido tipo)
        {
            string consulta = " SELECT * "
                + " FROM [pestanasPredefinidas] "
                + " WHERE "
                + "     tipo = @tipo ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int16, "tipo", (short)tipo));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            List<Entidades.pestanasPredefinidas> lista = new List<Entidades.pestanasPredefinidas>();
            foreach (DataRow fila in datos.Rows)
            {
                lista.Add(this.getPestanaspredefinidasFromDataRow(fila));
            }
            return lista;
        }

        public List<Entidades.pestanasPredefinidas> obtenerPestanasHijas(string instancia, int numEmpresa, int idPadre)
        {
            string consulta = " SELECT * "
                + " FROM [pestanasPredefinidas] "
                + " WHERE "
                + "     idPadre = @idPadre ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPadre", idPadre));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, parametros);
            List<Entidades.pestanasPredefinidas> lista = new List<Entidades.pestanasPredefinidas>();
            foreach (DataRow fila in datos.Rows)
            {
                lista.Add(this.getPestanaspredefinidasFromDataRow(fila));
            }
            return lista;
        }
    }
}
