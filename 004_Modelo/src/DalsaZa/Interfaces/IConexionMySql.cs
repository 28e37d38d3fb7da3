using DalsaZa.DAOs.ParametrosBD;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
namespace DalsaZa.Interfaces
{
    /// <summary>
    /// Contract for MySQL access. Writes and reads both take a parameter list, so callers pass
    /// values as parameters instead of building them into the query text.
    /// </summary>
    public interface IConexionMySql
    {
        /// <summary>
        /// Abre la conexion mysql y la devuelve
        /// </summary>
        MySqlConnection abrirConexion();

        /// <summary>
        /// Ejecuta la consulta devuelve el id del registro encontrado
        /// </summary>
        /// <param name="consulta">Consulta</param>
        /// <param name="parametros">Parámetros de la consulta</param>
        /// <param name="retorno">MysqlParameter de retorno.</param>
        int ejecutarConsultaEscritura(string consulta, List<Parametro> parametros, MySqlParameter retorno);

        /// <summary>
        /// Ejecuta la consulta específica para la lectura
        /// </summary>
        /// <param name="consulta">Consulta</param>
        /// <param name="parametros">Parámetros de la consulta</param>
        DataTable ejecutarConsultaLectura(string consulta, List<Parametro> parametros);
    }
}
