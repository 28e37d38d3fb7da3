/*
 * Reads and writes rows of the configcontadores table, each a name with an integer value, in the
 * database that ObtenerConfiguracion.getCadenaConexion picks for instancia and numEmpresa. Each
 * method builds its own parameter list and passes it, with the SQL text, to
 * FactoriaConexionSqlServer to run. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ConfigContadoresDao
{
    public class ConfigContadoresDaoSqlServer
    {
        public int crearConfigcontadores(string instancia, int numEmpresa, configcontadores configcontadores)
        {
            // SCOPE_IDENTITY in the same batch returns the identity value created by this INSERT,
            // and SET copies it into the output parameter @idRetorno.
            string strSQL = "INSERT INTO configcontadores (nombre, valor) VALUES (@nombre, @valor) SET @idRetorno = SCOPE_IDENTITY()";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", configcontadores.nombre));
            parametros.Add(new Parametro(DbType.Int32, "valor", configcontadores.valor));

            // The output parameter is passed separately from the Parametro list. After the write,
            // its Value holds the new id, which Convert.ToInt32 turns into the int that is stored
            // on the entity and returned.
            SqlParameter pRetorno = new SqlParameter();
            pRetorno.DbType = DbType.Int32;
            pRetorno.ParameterName = "@idRetorno";
            pRetorno.Value = 0;
            pRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros, pRetorno);
            configcontadores.id = Convert.ToInt32(pRetorno.Value);
            return configcontadores.id;
        }

        public void actualizarConfigcontadores(string instancia, int numEmpresa, configcontadores configcontadores)
        {
            // Every column is rewritten from the entity, and id only selects the row. The entity
            // must therefore carry a real id from a read or a create; an id with no row updates
            // nothing.
            string strSQL = "UPDATE configcontadores SET nombre = @nombre, valor = @valor WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", configcontadores.id));
            parametros.Add(new Parametro(DbType.String, "nombre", configcontadores.nombre));
            parametros.Add(new Parametro(DbType.Int32, "valor", configcontadores.valor));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros);
        }

        public void eliminarConfigcontadores(string instancia, int numEmpresa, int id)
        {
            string strSQL = "DELETE FROM configcontadores WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros);
        }

        public configcontadores buscarConfigcontadores(string instancia, int numEmpresa, string nombre)
        {
            // nombre is not unique in this query. When several rows share it, only the first row
            // returned is mapped, and with no ORDER BY the server decides which row that is.
            string strSQL = "SELECT * FROM configcontadores WHERE nombre = @nombre";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros, null);

            if (tabla.Rows.Count == 0)
                return null;

            DataRow fila = tabla.Rows[0];
            configcontadores configcontadores = new configcontadores();
            configcontadores.id = Convert.ToInt32(fila["id"]);
            configcontadores.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            // A NULL valor is read as 0, so a missing value and a stored zero look the same to
            // callers.
            configcontadores.valor = FactoriaConexionSqlServer.getNullableInt(fila["valor"]) ?? 0;
            return configcontadores;
        }
    }
}
