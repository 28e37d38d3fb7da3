/*
 * Reads and writes rows of the relacionPerjudicados table through FactoriaConexionSqlServer,
 * running each call against the connection that Configuracion resolves from the instance name and
 * company number. Insert and update share one parameter list built from a perjudicados object,
 * while delete, lookup and listing bind only the values their queries use. Updates and deletes
 * that touch no row, and lookups that find none, raise InstanceNotFoundException, so callers learn
 * of a missing id by exception rather than by a return value.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.DAOs.PerjudicadosDao
{ 
    public class PerjudicadosDaoSqlServer
    {
        private List<Parametro> crearParametros(perjudicados perjudicado)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", perjudicado.id));
            parametros.Add(new Parametro(DbType.String, "nombre", perjudicado.nombre));
            parametros.Add(new Parametro(DbType.String, "piso", perjudicado.piso));
            parametros.Add(new Parametro(DbType.String, "telefono", perjudicado.telefono));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", perjudicado.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", perjudicado.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", perjudicado.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", perjudicado.tipoprof));
            return parametros;
        }

        public int crearPerjudicado(string instancia, int numEmpresa, perjudicados perjudicado)
        {
            
            // The INSERT and the SELECT run as one batch so SCOPE_IDENTITY returns the identity
            // generated by this insert, and the cast to int lets the scalar result be unboxed
            // directly to the returned id.
            string sqlSelect = "INSERT INTO relacionPerjudicados (nombre, piso, telefono, inumfactura, yearfact, codsubusu, tipoprof) " +
                                "VALUES (@nombre, @piso, @telefono, @inumfactura, @yearfact, @codsubusu, @tipoprof); " +
                                "SELECT CAST(SCOPE_IDENTITY() AS int) AS id";
            // Returns the id the database generated for the new row.
            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlSelect, crearParametros(perjudicado));
        }

        public void actualizarPerjudicado(string instancia, int numEmpresa, perjudicados perjudicado)
        {

            
            string sqlSelect = "UPDATE relacionPerjudicados SET nombre = @nombre, piso = @piso, telefono = @telefono, inumfactura = @inumfactura, " +
                               "yearfact = @yearfact, codsubusu = @codsubusu, tipoprof = @tipoprof WHERE id = @id";
            // The returned count is checked against zero: no affected row is treated as no
            // perjudicado with this id and reported as an exception.
            int actualizado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), sqlSelect, crearParametros(perjudicado));
            if (actualizado == 0)
                throw new InstanceNotFoundException(perjudicado.id.ToString() + " daño");
        }

        public void eliminarPerjudicado(string instancia, int numEmpresa, int id)
        {

            // Only the id is bound here, so a one-item list is built instead of calling
            // crearParametros.
            string sqlSelect = "DELETE relacionPerjudicados WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int eliminado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlSelect, parametros);
            // Any count below one is reported as a missing id.
            if (eliminado < 1)
                throw new InstanceNotFoundException(id + " descripcionDanos");
        }

        public DataTable obtenerListaPerjudicados(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            // A perjudicado is listed only when all four keys match the values it was stored with;
            // the DataTable is returned as-is, with columns in the order of this SELECT.
            string sqlSelect = " SELECT   yearfact, " +
            " inumfactura, " +
            " codsubusu, " +
            " tipoprof, " +
            " telefono, " +
            " piso, " +
            " nombre, " +
            " id " +
            " FROM   relacionPerjudicados " +
            " WHERE   yearfact = @yearfact and inumfactura = @inumfactura and   codsubusu = @codsubusu and tipoprof = @tipoprof";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlSelect, parametros, null);
        }

        public perjudicados buscarPerjudicado(string instancia, int numEmpresa, int id)
        {
            string sqlSelect = "SELECT id, nombre, piso, telefono, inumfactura, yearfact, codsubusu, tipoprof FROM relacionPerjudicados WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlSelect, parametros, null);
            // Only the first row is mapped, so the lookup relies on id identifying at most one
            // row.
            if (dataTable.Rows.Count > 0)
            {
                perjudicados desc = parsearFilaPerjudicado(dataTable.Rows[0]);
                return desc;
            }
            else
                throw new InstanceNotFoundException(id.ToString() + " daño");
        }

        private perjudicados parsearFilaPerjudicado(DataRow fila)
        {
            perjudicados perjudicado = new perjudicados();
            // The direct cast needs a non-null integer id column. The text columns go through
            // ToString, so a DBNull becomes an empty string rather than null, and the four numeric
            // keys are converted by getNullableInt.
            perjudicado.id = (int)fila["id"];
            perjudicado.nombre = fila["nombre"].ToString();
            perjudicado.piso = fila["piso"].ToString();
            perjudicado.telefono = fila["telefono"].ToString();
            perjudicado.inumfactura = FactoriaConexionSqlServer.getNullableInt(fila["inumfactura"]);
            perjudicado.yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
            perjudicado.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            perjudicado.tipoprof = FactoriaConexionSqlServer.getNullableInt(fila["tipoprof"]);
            return perjudicado;
        }
    }
}
