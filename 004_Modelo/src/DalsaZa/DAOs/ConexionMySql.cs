/*
 * Runs MySQL commands against one connection string given at construction. Each read or write
 * opens its own connection and closes it when done, so the object holds no open resources between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DalsaZa.DAOs.ParametrosBD;
using DalsaZa.Interfaces;
using MySql.Data.MySqlClient;

namespace DalsaZa.DAOs
{
    /// <summary>
    /// Acceso a MySQL con la cadena de conexión indicada; los valores van siempre como parámetros.
    /// </summary>
    public class ConexionMySql : IConexionMySql
    {
        private readonly string cadenaConexion;

        public ConexionMySql(string cadenaConexion)
        {
            this.cadenaConexion = cadenaConexion;
        }

        /// <summary>
        /// The connection is already open on return. The caller owns it and must dispose it, as the
        /// two query methods do with using.
        /// </summary>
        public MySqlConnection abrirConexion()
        {
            MySqlConnection conexion = new MySqlConnection(cadenaConexion);
            conexion.Open();
            return conexion;
        }

        private static void añadirParametros(MySqlCommand comando, List<Parametro> parametros)
        {
            if (parametros == null) return;
            foreach (Parametro parametro in parametros)
            {
                MySqlParameter p = comando.CreateParameter();
                // Parametro names come without the @ prefix, which is added here to match the
                // placeholders in the SQL.
                p.ParameterName = "@" + parametro.nombre;
                p.DbType = parametro.tipo;
                // A null value is sent as DBNull.Value, because a parameter whose Value is null
                // counts as not supplied rather than as SQL NULL.
                p.Value = parametro.valor ?? DBNull.Value;
                comando.Parameters.Add(p);
            }
        }

        /// <summary>
        /// Devuelve el número de filas afectadas; en retorno, si se pasa, deja el id del último registro insertado.
        /// </summary>
        public int ejecutarConsultaEscritura(string consulta, List<Parametro> parametros, MySqlParameter retorno)
        {
            using (MySqlConnection conexion = abrirConexion())
            using (MySqlCommand comando = new MySqlCommand(consulta, conexion))
            {
                añadirParametros(comando, parametros);
                int filas = comando.ExecuteNonQuery();
                // retorno is never added to the command; it is only written afterwards with
                // LastInsertedId, the id generated by that command's insert.
                if (retorno != null)
                    retorno.Value = comando.LastInsertedId;
                return filas;
            }
        }

        public DataTable ejecutarConsultaLectura(string consulta, List<Parametro> parametros)
        {
            using (MySqlConnection conexion = abrirConexion())
            using (MySqlCommand comando = new MySqlCommand(consulta, conexion))
            {
                añadirParametros(comando, parametros);
                DataTable tabla = new DataTable();
                // The connection is already open, so Fill leaves it open and the outer using
                // closes it. An empty result gives a table with columns and no rows.
                using (MySqlDataAdapter adaptador = new MySqlDataAdapter(comando))
                {
                    adaptador.Fill(tabla);
                }
                return tabla;
            }
        }
    }
}
