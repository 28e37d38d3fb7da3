/*
 * Resolves a connection string from an instance name and company number through
 * ObtenerConfiguracion.getCadenaConexion, then hands the SQL text to FactoriaConexionSqlServer.
 * Ejecutar overloads run write statements and return the integer from ejecutarConsultaEscritura.
 * Obtener overloads return a DataTable from ejecutarConsultaLectura, and ObtenerValorUnico returns
 * one typed value. Overloads taking SqlParameters turn each key/value pair into a Parametro and
 * call the List<Parametro> overload, so parameter handling ends in the same factory call. The
 * class keeps no state and resolves the connection string again on every call.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Modelo.Configuracion; 
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioConsultas
{
    public class ServicioConsultas
    {
        public int Ejecutar(string instancia, int numEmpresa, string consulta)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, null);
        }

        public int Ejecutar(string instancia, int numEmpresa, string consulta, int timeout)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, null, timeout);
        }

        public int Ejecutar(string instancia, int numEmpresa, string consulta, SqlParameters parametros)
        {
            // Each entry's Key becomes the parameter name and its Value the parameter value, and
            // the resulting list goes to the List<Parametro> overload.
            return Ejecutar(instancia, numEmpresa, consulta, parametros.Select(x => new DAOs.Factorias.Parametro
                                                                     {
                                                                         nombre = x.Key,
                                                                         valor = x.Value
                                                                     }).ToList());
        }

        public int Ejecutar(string instancia, int numEmpresa, string consulta, List<Parametro> parametros)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros);
        }

        public DataTable Obtener(string instancia, int numEmpresa, string consulta, SqlParameters parametros)
        {
            return Obtener(
                instancia,
                numEmpresa,
                consulta,
                parametros.Select(x => new DAOs.Factorias.Parametro
                {
                    nombre = x.Key,
                    valor = x.Value
                }).ToList());
        }

        public DataTable Obtener(string instancia, int numEmpresa, string consulta, List<Parametro> parametros)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros, null);
        }

        public DataTable Obtener(string instancia, int numEmpresa, string consulta, string where)
        {

            // The filter text is appended as written, so consulta "SELECT * FROM T" with where "Id
            // = 5" becomes "SELECT * FROM T WHERE Id = 5". A null or empty where leaves the query
            // unchanged, so consulta should not already contain its own WHERE clause.
            if (!string.IsNullOrEmpty(where))
                consulta += " WHERE " + where;

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta);
        }

        /// <summary>
        /// The default of -1 goes unchanged to ejecutarConsultaLectura as the timeout, with null
        /// passed for the two arguments before it.
        /// </summary>
        public DataTable Obtener(string instancia, int numEmpresa, string consulta,  int secondsTimeout = -1)
        { 
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, null, null, secondsTimeout);
        }
        
        public T ObtenerValorUnico<T>(string instancia, int numEmpresa, string consulta)
        {
            return ObtenerValorUnico<T>(instancia, numEmpresa, consulta, null);
        }

        public T ObtenerValorUnico<T>(string instancia, int numEmpresa, string consulta, List<Parametro> parametros)
        {
            return (FactoriaConexionSqlServer.ejecutarConsultaValorUnico<T>(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros));
        }
    }
}
