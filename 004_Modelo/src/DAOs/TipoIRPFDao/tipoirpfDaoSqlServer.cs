/*
 * Provides insert, update, delete, lookup and listing for the tipoirpf table, keyed by an idirpf
 * that the caller supplies. Every method resolves its connection with getCadenaConexion for
 * instancia and numEmpresa and runs one parameterized statement. Inserts and updates share the
 * parameter list built by crearParametrosTipoirpf.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.TipoIRPFDao
{
    public class tipoirpfDaoSqlServer
    {
        /// <summary>
        /// Binds all three columns. The UPDATE uses idirpf only in its WHERE clause, so an existing
        /// row's id never changes.
        /// </summary>
        private List<Parametro> crearParametrosTipoirpf(tipoirpf tipoirpf)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idirpf", tipoirpf.idirpf));
            parametros.Add(new Parametro(DbType.String, "descripcion", tipoirpf.descripcion));
            // Boxing a null irpf gives null, so ?? sends DBNull.Value and the column is stored as
            // NULL.
            parametros.Add(new Parametro(DbType.Double, "irpf", (object)tipoirpf.irpf ?? DBNull.Value));
            return parametros;
        }

        public void crearTipoirpf(string instancia, int numEmpresa, tipoirpf tipoirpf)
        {
            // idirpf is not generated by the database; the caller supplies it inside the tipoirpf
            // object.
            string strSQL = "INSERT INTO tipoirpf (idirpf, descripcion, irpf) VALUES (@idirpf, @descripcion, @irpf)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, crearParametrosTipoirpf(tipoirpf));
        }

        public void actualizarTipoirpf(string instancia, int numEmpresa, tipoirpf tipoirpf)
        {
            // A null irpf clears the stored rate, and an idirpf that matches no row updates
            // nothing.
            string strSQL = "UPDATE tipoirpf SET descripcion = @descripcion, irpf = @irpf WHERE idirpf = @idirpf";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, crearParametrosTipoirpf(tipoirpf));
        }

        public void eliminarTipoirpf(string instancia, int numEmpresa, int idirpf)
        {
            string strSQL = "DELETE FROM tipoirpf WHERE idirpf = @idirpf";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idirpf", idirpf));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros);
        }

        public tipoirpf buscarTipoirpf(string instancia, int numEmpresa, int idirpf)
        {
            string strSQL = "SELECT * FROM tipoirpf WHERE idirpf = @idirpf";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idirpf", idirpf));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros, null);

            // A missing idirpf yields null instead of an object.
            if (tabla.Rows.Count == 0)
                return null;

            DataRow fila = tabla.Rows[0];
            tipoirpf tipoirpf = new tipoirpf();
            tipoirpf.idirpf = Convert.ToInt32(fila["idirpf"]);
            tipoirpf.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            tipoirpf.irpf = fila["irpf"] is DBNull ? (double?)null : Convert.ToDouble(fila["irpf"]);
            return tipoirpf;
        }

        public DataTable ObtenerListaIrpf(string instancia, int numEmpresa)
        {
            string strSQL = "SELECT * FROM tipoirpf ORDER BY idirpf";
            // No parameters are passed because the query has none, and the rows come back ordered
            // by idirpf.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, null, new List<string> { "idirpf" });
        }
    }
}
