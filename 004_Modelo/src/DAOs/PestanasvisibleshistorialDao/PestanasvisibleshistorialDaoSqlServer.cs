/*
 * Stores and reads rows of the pestanasvisibleshistorial table in SQL Server, always through the
 * common-table connection that Configuracion resolves from the instancia string. Each method
 * builds a SQL string and a list of Parametro values and hands both to the
 * FactoriaConexionSqlServer read or write helpers. Reads turn rows into entities through one
 * shared row mapper. Creating a row gives it the next iorden within its icodope before inserting,
 * and returns the new identity through an output parameter. Filters on tipobd are added by
 * appending clauses to one base query, including an IN list built from numbered parameters.
 */
namespace Modelo.DAOs.PestanasvisibleshistorialDao
{
    using System;
    using System.Management.Instrumentation;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Modelo.DAOs.Factorias;

    /// <summary>
    /// Holds no state besides the constant base query, and every call resolves its connection from
    /// instancia, so one instance can serve several instancias.
    /// </summary>
    public class PestanasvisibleshistorialDaoSqlServer
    {
        /// <summary>
        /// Builds parameters for all six columns, keyed by id; the update statement binds them by
        /// name, so extra entries it does not reference are harmless to it.
        /// </summary>
        private List<Parametro> crearParametrosPestanasvisibleshistorial(Entidades.pestanasvisibleshistorial pestanasvisibleshistorial)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", pestanasvisibleshistorial.id));
            parametros.Add(new Parametro(DbType.String, "descripcion", pestanasvisibleshistorial.descripcion));
            parametros.Add(new Parametro(DbType.Int32, "icodope", pestanasvisibleshistorial.icodope));
            parametros.Add(new Parametro(DbType.Int32, "iorden", pestanasvisibleshistorial.iorden));
            parametros.Add(new Parametro(DbType.String, "campo", pestanasvisibleshistorial.campo));
            parametros.Add(new Parametro(DbType.String, "tipobd", pestanasvisibleshistorial.tipobd));
            return parametros;
        }

        /// <summary>
        /// The entity's own iorden is ignored: the new row is placed after the highest iorden
        /// already stored for the same icodope, e.g. existing 1, 2 and 5 give 6, and an operator
        /// with no rows gets 1. Returns the identity generated for the insert.
        /// </summary>
        public int crearPestanasvisibleshistorial(string instancia, Entidades.pestanasvisibleshistorial pestanasvisibleshistorial)
        {
            //Calcular el nuevo indice
            string consultaIndice = "SELECT MAX(iorden) as 'maxcodigo' FROM pestanasvisibleshistorial WHERE icodope = @icodope ";
            // This list is reused for the insert below, so this entry is what binds @icodope
            // there; that is why icodope is not added again later.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", pestanasvisibleshistorial.icodope));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaIndice, parametros);
            // MAX over no matching rows still returns one row holding NULL, which is read as 0 so
            // the first iorden becomes 1.
            int iorden = datos.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)datos.Rows[0]["maxcodigo"];
            iorden = iorden + 1;

            string consulta = " INSERT INTO [pestanasvisibleshistorial] "
                + " ( "
                + "     descripcion, "
                + "     icodope, "
                + "     iorden, "
                + "     campo, "
                + "     tipobd "
                + " ) "
                + " VALUES "
                + " ( "
                + "     @descripcion, "
                + "     @icodope, "
                + "     @iorden, "
                + "     @campo, "
                + "     @tipobd "
                + " ) "
                + " SET @idRetorno = SCOPE_IDENTITY() ";

            // SCOPE_IDENTITY() is copied into this output parameter by the statement, and its
            // Value is read only after the write call returns.
            SqlParameter outputIdParam = new SqlParameter()
            {
                DbType = DbType.Int32,
                ParameterName = "@idRetorno",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            parametros.Add(new Parametro(DbType.Int32, "id", pestanasvisibleshistorial.id));
            parametros.Add(new Parametro(DbType.String, "descripcion", pestanasvisibleshistorial.descripcion));
            // Binds the computed position, not pestanasvisibleshistorial.iorden.
            parametros.Add(new Parametro(DbType.Int32, "iorden", iorden));
            parametros.Add(new Parametro(DbType.String, "campo", pestanasvisibleshistorial.campo));
            parametros.Add(new Parametro(DbType.String, "tipobd", pestanasvisibleshistorial.tipobd));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros, outputIdParam);

            return Convert.ToInt32(outputIdParam.Value);
        }

        /// <summary>
        /// Rewrites descripcion, icodope, iorden and campo of the row with the given id; tipobd is
        /// not in the SET list, so it keeps its stored value. An id that matches no row completes
        /// without error.
        /// </summary>
        public void actualizarPestanasvisibleshistorial(string instancia, Entidades.pestanasvisibleshistorial pestanasvisibleshistorial)
        {
            string consulta = " UPDATE [pestanasvisibleshistorial] "
                + " SET "
                + "     descripcion = @descripcion, "
                + "     icodope = @icodope, "
                + "     iorden = @iorden, "
                + "     campo = @campo "
                + " WHERE "
                + "     id = @id ";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta
                , this.crearParametrosPestanasvisibleshistorial(pestanasvisibleshistorial));

            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Deletes one row by id; an id that matches nothing completes without error.
        /// </summary>
        public void eliminarPestanasvisibleshistorial(string instancia, int id)
        {
            string consulta = " DELETE [pestanasvisibleshistorial] "
                + " WHERE "
                + "     id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consulta, parametros);

            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Deletes every row of the operator, or with tipobd given only the rows of that tipobd;
        /// with null, rows of every tipobd go, including those with a NULL tipobd.
        /// </summary>
        public void eliminarPestanasvisibleshistorialDeOperador(string instancia, int icodope, int? tipobd = null)
        {
            string consulta = " DELETE [pestanasvisibleshistorial] "
                + " WHERE "
                + "     icodope = @icodope ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));

            if (tipobd != null)
            {
                // The base text ends in a space, so this clause joins it as "... @icodope AND
                // tipobd = @tipobd".
                consulta += "AND tipobd = @tipobd";
                parametros.Add(new Parametro(DbType.Int32, "tipobd", tipobd.Value));
            }

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consulta, parametros);

            if (filasAfectadas == 0)
            {
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws on a NULL id, while Convert.ToString turns a NULL campo into an
        /// empty string rather than null; the other columns go through the nullable helpers.
        /// </summary>
        private Entidades.pestanasvisibleshistorial getPestanasvisibleshistorialFromDataRow(DataRow fila)
        {

            Entidades.pestanasvisibleshistorial pestanasvisibleshistorial = new Entidades.pestanasvisibleshistorial();
            pestanasvisibleshistorial.id = Convert.ToInt32(fila["id"]);
            pestanasvisibleshistorial.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            pestanasvisibleshistorial.icodope = FactoriaConexionSqlServer.getNullableInt(fila["icodope"]);
            pestanasvisibleshistorial.iorden = FactoriaConexionSqlServer.getNullableInt(fila["iorden"]);
            pestanasvisibleshistorial.campo = Convert.ToString(fila["campo"]);
            pestanasvisibleshistorial.tipobd = FactoriaConexionSqlServer.getNullableInt(fila["tipobd"]);
            return pestanasvisibleshistorial;
        }

        /// <summary>
        /// Returns null when no row has the id; if several did, only the first would be mapped.
        /// </summary>
        public Entidades.pestanasvisibleshistorial buscarPestanasvisibleshistorial(string instancia, int id)
        {
            string consulta = " SELECT * "
                + " FROM [pestanasvisibleshistorial] "
                + " WHERE "
                + "     id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
                consulta, parametros);

            if (datos.Rows.Count > 0)
            {
                DataRow fila = datos.Rows[0];
                return this.getPestanasvisibleshistorialFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Shared base for the filtered queries; its trailing space lets callers append "AND ..."
        /// or "and ..." clauses directly.
        /// </summary>
        private string ConsultaPorOperador = "select id, descripcion, icodope, iorden, campo,tipobd from pestanasvisibleshistorial where icodope = @icodope ";

        /// <summary>
        /// Returns every row of the operator, whatever its tipobd, as a raw DataTable with no
        /// ordering.
        /// </summary>
        public DataTable obtenerPestanasvisibleshistorialOperador(string instancia, int icodope)
        {
            string consulta = "select id, descripcion, icodope, iorden, campo, tipobd from pestanasvisibleshistorial where icodope = @icodope ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        public List<Entidades.pestanasvisibleshistorial> obtenerPestanasvisibleshistorialOperadorPorTipos(string instancia, int icodope, List<int> tiposBD)
        {
            string consulta = ConsultaPorOperador;

            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "icodope", icodope)
            };

            if (tiposBD != null && tiposBD.Count > 0)
            {
                int indiceCodigo = 0;
                List<string> parametrosTiposBD = new List<string>();
                foreach (int tipobd in tiposBD)
                {
                    // The name with @ goes into the SQL text, while the Parametro gets the bare
                    // name, as every other parameter here is passed.
                    string nombreParametro = string.Format("@tipobd{0}", indiceCodigo);
                    parametrosTiposBD.Add(nombreParametro);
                    parametros.Add(new Parametro(DbType.Int32, string.Format("tipobd{0}", indiceCodigo), tipobd));
                    indiceCodigo++;
                }

                consulta += string.Format("AND tipobd IN ({0})", string.Join(",", parametrosTiposBD));
            }

            var datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            var pestanasvisibleshistorialOperador = new List<Entidades.pestanasvisibleshistorial>();
            foreach (DataRow fila in datos.Rows)
                pestanasvisibleshistorialOperador.Add(getPestanasvisibleshistorialFromDataRow(fila));
            return pestanasvisibleshistorialOperador;
        }

        /// <summary>
        /// Unlike the other filters, a null tipobd is not "any": it selects only rows whose tipobd
        /// IS NULL. Rows come back sorted by iorden.
        /// </summary>
        public DataTable obtenerPestanasvisibleshistorialOperador(string instancia, int icodope, int? tipobd)
        {
            string consulta = ConsultaPorOperador;
            if (tipobd != null)
                consulta += "and tipobd = @tipobd";
            else
                consulta += "and tipobd is null";
            // Appended after the tipobd clause, so the ORDER BY always ends the statement.
            consulta += " order by iorden";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));
            if (tipobd != null)
                parametros.Add(new Parametro(DbType.Int32, "tipobd", tipobd));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Calls the three-argument overload, so a null tipobd means rows with NULL tipobd, and the
        /// list keeps its iorden order.
        /// </summary>
        public List<Entidades.pestanasvisibleshistorial> buscarPestanasvisibleshistorialOperador(string instancia, int icodope, int? tipobd)
        {
            List<Entidades.pestanasvisibleshistorial> pestanasvisibleshistorialOperador = new List<Entidades.pestanasvisibleshistorial>();

            DataTable datos = obtenerPestanasvisibleshistorialOperador(instancia, icodope, tipobd);
            foreach (DataRow fila in datos.Rows)
                pestanasvisibleshistorialOperador.Add(getPestanasvisibleshistorialFromDataRow(fila));
            return pestanasvisibleshistorialOperador;
        }
    }
}
