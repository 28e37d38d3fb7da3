/*
 * Reads and writes clipers6 rows for a customer, each keyed by the pair CodCli and Linea, over the
 * connection chosen from the instance and company number. The insert builds its column list from
 * the parameters generated for the entity and numbers the new row one above the customer's highest
 * Linea. The update reuses the same generated list but leaves the two key columns out of SET.
 * Delete, lookup and listing share a small builder for the key parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        private List<Parametro> crearParametrosClavePers6(int icodcli, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodCli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "Linea", linea));
            return parametros;
        }

        public void crearClipers6(string instancia, int numEmpresa, clipers6 direccion)
        {
            // Parameter names double as column names in the INSERT below, so the generated list
            // must contain CodCli and Linea for the key query and the SetParametro call to find
            // them.
            List<Parametro> parametros = GenericEntityHelper.CrearParametros(direccion);

            string sql = "SELECT MAX(Linea) as 'maxcodigo' FROM clipers6 WHERE CodCli = @CodCli ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros.Where(p => p.nombre == "CodCli").ToList());
            // Overwrites any Linea the caller placed in the entity, so the number the caller
            // supplies is ignored.
            FactoriaConexionSqlServer.SetParametro(parametros, "Linea", (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1);

            // For parameters CodCli, Linea and Nombre this yields "INSERT INTO [clipers6] (CodCli,
            // Linea, Nombre) VALUES (@CodCli, @Linea, @Nombre)".
            sql = string.Format(" INSERT INTO [clipers6] ({0}) VALUES ({1}) ", string.Join(", ", parametros.Select(p => p.nombre)), string.Join(", ", parametros.Select(p => "@" + p.nombre)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void actualizarClipers6(string instancia, int numEmpresa, clipers6 direccion)
        {
            List<Parametro> parametros = GenericEntityHelper.CrearParametros(direccion);

            // The key columns are excluded from SET and appear only in WHERE, yet the full list
            // including them is still passed so that @CodCli and @Linea resolve.
            string sql = string.Format(" UPDATE [clipers6] SET {0} WHERE CodCli = @CodCli AND Linea = @Linea ",
                string.Join(", ", parametros.Where(p => p.nombre != "CodCli" && p.nombre != "Linea").Select(p => p.nombre + " = @" + p.nombre)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void eliminarClipers6(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " DELETE [clipers6] WHERE CodCli = @CodCli AND Linea = @Linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClavePers6(icodcli, linea));
        }

        public clipers6 buscarClipers6(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " SELECT * FROM [clipers6] WHERE CodCli = @CodCli AND Linea = @Linea ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClavePers6(icodcli, linea));

            // Returns null when no row matches the key.
            return dt.Rows.Count > 0 ? GenericEntityHelper.FromDataRow<clipers6>(dt.Rows[0]) : null;
        }

        public DataTable obtenerDirecciones(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT * FROM [clipers6] WHERE CodCli = @CodCli ORDER BY Linea ";

            // Rows come back ordered by Linea, and the key column names are handed to the reader
            // as an extra argument.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClavePers6(icodcli, 0), new List<string>() { "CodCli", "Linea" });
        }
    }
}
