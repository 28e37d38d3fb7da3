/*
 * Stores the values offered by the combos of a ramo's fields in combovaloresramos of the
 * instance's common database. There is one row per value, grouped by (idramo, campo) and addressed
 * by id. Every call gets its connection through Conexion and sends a single statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.ComboValoresRamosDao
{
    /// <summary>
    /// Valores de los combos de los campos de un ramo (combovaloresramos, en la BD común).
    /// </summary>
    public class ComboValoresRamosDaoSqlServer
    {
        /// <summary>
        /// All methods here use the common database of the instance, never a company database.
        /// </summary>
        private string Conexion(string instancia)
        {
            return Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia);
        }

        /// <summary>
        /// Returns id and valor of one field's values, sorted by valor when ordenadoAlfabeticamente
        /// is set and by id otherwise.
        /// </summary>
        public DataTable obtenerDatosComboValoresRamos(string instancia, int idRamo, string campo, bool ordenadoAlfabeticamente = false)
        {
            String sql = @" SELECT id, valor FROM [combovaloresramos] WHERE idramo = @idramo AND campo = @campo ORDER BY " + (ordenadoAlfabeticamente ? "valor" : "id");
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.Int32, "idramo", idRamo));
            param.Add(new Parametro(DbType.String, "campo", campo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia), sql, param);
        }

        /// <summary>
        /// There is no check for an identical existing value, so the same valor can be stored twice
        /// for one field.
        /// </summary>
        public void crearComboValoresRamos(string instancia, int idRamo, string campo, string valor)
        {
            String sql = @" INSERT INTO [combovaloresramos] (idramo, campo, valor) VALUES (@idramo, @campo, @valor) ";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.Int32, "idramo", idRamo));
            param.Add(new Parametro(DbType.String, "campo", campo));
            param.Add(new Parametro(DbType.String, "valor", valor));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia), sql, param);
        }

        /// <summary>
        /// Rows are addressed by id alone, so neither the ramo nor the field is checked; an unknown
        /// id changes nothing.
        /// </summary>
        public void actualizarComboValoresRamos(string instancia, int id, string valor)
        {
            String sql = @" UPDATE [combovaloresramos] SET valor = @valor WHERE id = @id ";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.String, "valor", valor));
            param.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia), sql, param);
        }

        public void eliminarComboValoresRamos(string instancia, int id)
        {
            String sql = @" DELETE [combovaloresramos] WHERE id = @id ";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia), sql, param);
        }
    }
}
