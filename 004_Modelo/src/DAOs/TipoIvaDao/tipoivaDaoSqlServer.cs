/*
 * Provides insert, update, delete, lookup and listing for the tipoiva table, keyed by an idiva
 * that the caller supplies. Each method runs one parameterized statement on the connection from
 * getConexionEmpresa for instancia and numEmpresa. Inserts and updates share
 * crearParametrosTipoiva, and the listing can hide rows whose vigente is 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.TipoIvaDao
{
    public class tipoivaDaoSqlServer
    {
        /// <summary>
        /// Binds idiva and the three value columns, turning null fields into DBNull. The vigente
        /// column is never bound.
        /// </summary>
        private List<Parametro> crearParametrosTipoiva(tipoiva tipoiva)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idiva", tipoiva.idiva));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)tipoiva.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "iva", (object)tipoiva.iva ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "recequ", (object)tipoiva.recequ ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// The INSERT lists no vigente column, so a new row gets that column's default. Update also
        /// leaves vigente untouched.
        /// </summary>
        public void crearTipoiva(string instancia, int numEmpresa, tipoiva tipoiva)
        {
            string strSQL = "INSERT INTO tipoiva (idiva, descripcion, iva, recequ) VALUES (@idiva, @descripcion, @iva, @recequ)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, crearParametrosTipoiva(tipoiva));
        }

        public void actualizarTipoiva(string instancia, int numEmpresa, tipoiva tipoiva)
        {
            // The row is chosen only by idiva, and null fields clear the stored values.
            string strSQL = "UPDATE tipoiva SET descripcion = @descripcion, iva = @iva, recequ = @recequ WHERE idiva = @idiva";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, crearParametrosTipoiva(tipoiva));
        }

        public void eliminarTipoiva(string instancia, int numEmpresa, int idiva)
        {
            string strSQL = "DELETE FROM tipoiva WHERE idiva = @idiva";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idiva", idiva));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
        }

        public tipoiva buscarTipoiva(string instancia, int numEmpresa, int idiva)
        {
            string strSQL = "SELECT * FROM tipoiva WHERE idiva = @idiva";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idiva", idiva));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros, null);

            // A missing idiva yields null.
            if (tabla.Rows.Count == 0)
                return null;

            DataRow fila = tabla.Rows[0];
            tipoiva tipoiva = new tipoiva();
            tipoiva.idiva = Convert.ToInt32(fila["idiva"]);
            tipoiva.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            // iva and recequ are read through getNullableDouble into the entity's nullable fields.
            tipoiva.iva = FactoriaConexionSqlServer.getNullableDouble(fila["iva"]);
            tipoiva.recequ = FactoriaConexionSqlServer.getNullableDouble(fila["recequ"]);
            return tipoiva;
        }

        /// <summary>
        /// Un vigente nulo cuenta como vigente.
        /// </summary>
        public DataTable ObtenerListaIva(string instancia, int numEmpresa, bool soloVigentes)
        {
            // With soloVigentes true, rows whose vigente is 1, 0 and NULL give ISNULL results of
            // 1, 0 and 1, so the first and third are returned. With false, the WHERE clause is
            // omitted and all three are returned, ordered by idiva.
            string strSQL = "SELECT * FROM tipoiva" + (soloVigentes ? " WHERE ISNULL(vigente, 1) = 1" : "") + " ORDER BY idiva";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, null, new List<string> { "idiva" });
        }
    }
}
