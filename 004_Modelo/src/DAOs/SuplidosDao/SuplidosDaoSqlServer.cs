/*
 * Reads and writes the suplidos table in SQL Server, with each row identified by its descripcion
 * text rather than by a numeric key. Every method builds a parameterized statement and gets the
 * connection for the given instancia and numEmpresa from ObtenerConfiguracion. It then hands both
 * to FactoriaConexionSqlServer, which either runs the write or returns a DataTable. Write methods
 * check the affected-row count and turn a change of zero rows into an exception, so callers learn
 * of a missing or rejected row by catching it, not from a return value. No state is kept between
 * calls.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.Utilidades;
using Modelo.Configuracion;

namespace Modelo.DAOs.SuplidosDao
{
    public class SuplidosDaoSqlServer
    {
        /// <summary>
        /// Inserts one suplido with all five columns taken from the entity, so the caller must
        /// already have set descripcion. Returns the affected-row count, which is at least 1 after
        /// the check below.
        /// </summary>
        public int crear(string instancia, int numEmpresa, suplidos suplido)
        {
            string sql = "INSERT INTO suplidos (descripcion, cuenta, importe, notas, contrapartida) VALUES (@descripcion, @cuenta, @importe, @notas, @contrapartida)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "descripcion", suplido.descripcion));
            parametros.Add(new Parametro(DbType.String, "cuenta", suplido.cuenta));
            parametros.Add(new Parametro(DbType.Decimal, "importe", suplido.importe));
            parametros.Add(new Parametro(DbType.String, "notas", suplido.notas));
            parametros.Add(new Parametro(DbType.String, "contrapartida", suplido.contrapartida));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Any count below one is reported as a duplicate description through
            // DuplicateNameException, whatever made the insert change nothing.
            if (filasAfectadas < 1)
                throw new DuplicateNameException("Ya existe un suplido con esa descripción");

            return filasAfectadas;
        }
        
        /// <summary>
        /// descripcionAnterior selects the row and suplido.descripcion supplies the new value. A
        /// different text therefore renames the suplido, and the same text updates it in place.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, string descripcionAnterior, suplidos suplido)
        {
            string sql = "UPDATE suplidos SET descripcion = @descripcion, cuenta = @cuenta, importe = @importe, notas = @notas, contrapartida = @contrapartida " +
                         " WHERE descripcion = @descripcionAnterior";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "descripcion", suplido.descripcion));
            parametros.Add(new Parametro(DbType.String, "cuenta", suplido.cuenta));
            parametros.Add(new Parametro(DbType.Decimal, "importe", suplido.importe));
            parametros.Add(new Parametro(DbType.String, "notas", suplido.notas));
            parametros.Add(new Parametro(DbType.String, "contrapartida", suplido.contrapartida));
            parametros.Add(new Parametro(DbType.String, "descripcionAnterior", descripcionAnterior));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Zero affected rows means no suplido had descripcionAnterior, and this is reported as
            // InstanceNotFoundException.
            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(descripcionAnterior + " suplidos");
        }

        public void eliminar(string instancia, int numEmpresa, string descripcion)
        {
            string sql = "DELETE [suplidos] " +
                        " WHERE descripcion = @descripcion";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Deleting a description that matches no row throws instead of passing silently.
            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(descripcion + " productos");
        }

        public DataTable obtenerSuplidos(string instancia, int numEmpresa)
        {
            // Returns every suplido with no filter and no ORDER BY, so row order is whatever the
            // server yields.
            string sql = "SELECT descripcion, cuenta, importe, notas, contrapartida FROM [suplidos] ";
            
            // The empty list is still passed because the read call takes a parameter list.
            List<Parametro> parametros = new List<Parametro>();
            
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public suplidos buscarSuplido(string instancia, int numEmpresa, string descripcion, bool throwIfNotExists = true)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));

            // descripcion is not selected because the caller already holds it, and the argument is
            // copied into the result below.
            string sql = "SELECT cuenta, importe, notas, contrapartida FROM suplidos WHERE descripcion = @descripcion";

            DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (registros.Rows.Count > 0)
            {
                // If several rows share the description, only the first returned row is used.
                DataRow fila = registros.Rows[0];
                suplidos suplido = new suplidos();
                suplido.descripcion = descripcion;
                suplido.cuenta = FactoriaConexionSqlServer.getNullableString(fila["cuenta"]);
                suplido.importe = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
                suplido.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
                suplido.contrapartida = FactoriaConexionSqlServer.getNullableString(fila["contrapartida"]);
                return suplido;
            }
            else
            {
                // With throwIfNotExists false, a missing description yields null, so callers can
                // test for existence without catching.
                if (throwIfNotExists)
                    throw new InstanceNotFoundException(String.Format("Suplido no encontrado: {0}", descripcion));

                return null;
            }
        }
    }
}
