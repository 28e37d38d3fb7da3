/*
 * Stores and reads lesionad rows in the company database chosen by instancia and numEmpresa. Each
 * row is keyed by inumexp, iyear and linea. Create works out the next linea itself with a query
 * before it inserts, ObtenerLista returns every row of one inumexp and iyear pair, and Delete
 * removes one row by its full key. All SQL goes through FactoriaConexionSqlServer with named
 * Parametro values.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.LesionadDao
{
    /// <summary>
    /// Holds no state. Every call resolves its own connection string, so one instance can serve any
    /// instance and company.
    /// </summary>
    public class LesionadDaoSqlServer
    {
        /// <summary>
        /// Inserta el lesionado con la siguiente línea del expediente y la devuelve.
        /// </summary>
        public int Create(string instancia, int numEmpresa, lesionad lesionado)
        {
            // The same connection string serves both the numbering query and the insert, so both
            // act on the one company database.
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            List<Parametro> clave = new List<Parametro>();
            clave.Add(new Parametro(DbType.Int32, "inumexp", lesionado.inumexp));
            clave.Add(new Parametro(DbType.Int32, "iyear", lesionado.iyear));
            lesionado.linea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(conexion,
                "SELECT ISNULL(MAX(linea), 0) + 1 FROM lesionad WHERE inumexp = @inumexp AND iyear = @iyear", clave, 1);

            // A second list is built because the insert also needs linea, which only exists after
            // the first query has run.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", lesionado.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", lesionado.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", lesionado.linea));
            parametros.Add(new Parametro(DbType.String, "ciaseguros", lesionado.ciaseguros));
            parametros.Add(new Parametro(DbType.Int16, "ciapropia", lesionado.ciapropia));
            parametros.Add(new Parametro(DbType.String, "lesionado", lesionado.lesionado));
            parametros.Add(new Parametro(DbType.String, "dni", lesionado.dni));
            parametros.Add(new Parametro(DbType.String, "telefono", lesionado.telefono));
            parametros.Add(new Parametro(DbType.DateTime, "fechanac", lesionado.fechanac));
            parametros.Add(new Parametro(DbType.String, "domicilio", lesionado.domicilio));
            parametros.Add(new Parametro(DbType.String, "poblacion", lesionado.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", lesionado.provincia));
            parametros.Add(new Parametro(DbType.String, "cpostal", lesionado.cpostal));
            string consulta = "INSERT INTO lesionad (inumexp, iyear, linea, ciaseguros, ciapropia, lesionado, dni, telefono, fechanac, domicilio, poblacion, provincia, cpostal) " +
                              "VALUES (@inumexp, @iyear, @linea, @ciaseguros, @ciapropia, @lesionado, @dni, @telefono, @fechanac, @domicilio, @poblacion, @provincia, @cpostal)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, consulta, parametros);
            // Returns the same number now stored in lesionado.linea.
            return lesionado.linea;
        }

        /// <summary>
        /// Los lesionados del expediente, por línea.
        /// </summary>
        public DataTable ObtenerLista(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Rows come back sorted by linea, so gaps left by Delete show as jumps in the
            // sequence.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT * FROM lesionad WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY linea", parametros);
        }

        /// <summary>
        /// Deletes at most the one row matching all three key parts. The row count is not checked,
        /// so a line that does not exist ends without error.
        /// </summary>
        public void Delete(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "DELETE FROM lesionad WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea", parametros);
        }
    }
}
