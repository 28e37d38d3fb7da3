/*
 * Stores named settings in the ConfigValores table of the company database from
 * ObtenerConfiguracion.getConexionEmpresa; each row holds a nombre, an integer valor and a text
 * valorstring. Rows can be reached by id or by nombre, and nombre need not be unique. The by-name
 * updates and deletes touch every matching row, while buscarConfigValores reads through
 * obtenerConfigValores and keeps only the row with the lowest id. Each call hands its SQL and
 * parameters to FactoriaConexionSqlServer, and nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ConfigValoresDao
{
    public class ConfigValoresDaoSqlServer
    {
        public int crearConfigValores(string instancia, int numEmpresa, ConfigValores configValor)
        {
            // SCOPE_IDENTITY returns the id created by this INSERT in the same batch. It reaches
            // the caller through the output parameter idRetorno, which is read after the write.
            string consulta = " INSERT INTO [ConfigValores] (nombre, valor, valorstring) VALUES (@nombre, @valor, @valorstring) SET @idRetorno = SCOPE_IDENTITY()";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", configValor.nombre));
            parametros.Add(new Parametro(DbType.Int32, "valor", configValor.valor));
            parametros.Add(new Parametro(DbType.String, "valorstring", configValor.valorstring));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, idRetorno);

            configValor.id = Convert.ToInt32(idRetorno.Value);
            return configValor.id;
        }

        /// <summary>
        /// Sets only the integer valor, on every row whose nombre matches; if no row matches, none
        /// is added. A call with a literal null for valor picks the string overload below, since
        /// null does not convert to int.
        /// </summary>
        public void actualizarValorConfigValores(string instancia, int numEmpresa, string nombre, int valor)
        {
            string consulta = " UPDATE [ConfigValores] SET valor = @valor WHERE nombre = @nombre ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "valor", valor));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Works like the int overload but writes valorstring, leaving valor as it is on every
        /// matching row.
        /// </summary>
        public void actualizarValorConfigValores(string instancia, int numEmpresa, string nombre, string valor)
        {
            string consulta = " UPDATE [ConfigValores] SET valorstring = @valorstring WHERE nombre = @nombre ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valorstring", valor));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Rewrites the name and both values of the row with this id, so a changed nombre moves the
        /// setting under another name.
        /// </summary>
        public void actualizarConfigValores(string instancia, int numEmpresa, ConfigValores configValor)
        {
            string consulta = " UPDATE [ConfigValores] SET nombre = @nombre, valor = @valor, valorstring = @valorstring WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", configValor.nombre));
            parametros.Add(new Parametro(DbType.Int32, "valor", configValor.valor));
            parametros.Add(new Parametro(DbType.String, "valorstring", configValor.valorstring));
            parametros.Add(new Parametro(DbType.Int32, "id", configValor.id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void eliminarConfigValores(string instancia, int numEmpresa, int id)
        {
            string consulta = " DELETE FROM [ConfigValores] WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void eliminarConfigValores(string instancia, int numEmpresa, string nombre, int valor, string valorString)
        {
            // Deletes by content instead of by id. ISNULL makes a NULL valor equal 0 and a NULL
            // valorstring equal the empty string, and a null valorString is sent as empty. So
            // nombre X with valor 0 and valorString null deletes the X rows whose valor is NULL or
            // 0 and whose valorstring is NULL or empty.
            string consulta = " DELETE FROM [ConfigValores] WHERE nombre = @nombre AND ISNULL(valor, 0) = @valor AND ISNULL(valorstring, '') = @valorstring ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "valor", valor));
            parametros.Add(new Parametro(DbType.String, "valorstring", valorString ?? ""));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public ConfigValores buscarConfigValores(string instancia, int numEmpresa, string nombre)
        {
            // obtenerConfigValores orders by id, so when several rows share the name the one with
            // the lowest id is returned; no match gives null.
            DataTable tabla = obtenerConfigValores(instancia, numEmpresa, nombre);
            if (tabla.Rows.Count == 0)
                return null;

            DataRow fila = tabla.Rows[0];
            ConfigValores configValor = new ConfigValores();
            configValor.id = Convert.ToInt32(fila["id"]);
            configValor.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            // valor keeps its null here, unlike ConfigContadoresDaoSqlServer, which turns NULL
            // into 0.
            configValor.valor = FactoriaConexionSqlServer.getNullableInt(fila["valor"]);
            configValor.valorstring = FactoriaConexionSqlServer.getNullableString(fila["valorstring"]);
            return configValor;
        }

        public DataTable obtenerConfigValores(string instancia, int numEmpresa, string nombre)
        {
            string consulta = " SELECT * FROM [ConfigValores] WHERE nombre = @nombre ORDER BY id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
