/*
 * Reads and writes rows of the bicbancos table through FactoriaConexionSqlServer, with the
 * connection string resolved on every call from the instancia argument via
 * ObtenerConfiguracion.getConexionTablaComun. Each method builds a parameterized SQL string and a
 * list of Parametro objects named like the @ placeholders. Single-row reads map the first returned
 * row to a bicbancos entity through parsearFilaBicBanco. A missing row is reported in two ways:
 * Find, Remove and Update throw InstanceNotFoundException, while buscarPorNrbe and BuscarPorCampo
 * return null. The class has no fields, so calls share no state.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.DAOs.BicBancosDao
{
    public class BicBancosDaoSqlServer
    {
        List<Parametro> crearParametros(bicbancos bicbanco)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", bicbanco.id));
            parametros.Add(new Parametro(DbType.String, "bicswift", bicbanco.bicswift));
            parametros.Add(new Parametro(DbType.String, "banco", bicbanco.banco));
            parametros.Add(new Parametro(DbType.String, "nrbe", bicbanco.nrbe));

            return parametros;
        }

        public int Create(string instancia, bicbancos bicbanco)
        {
            string consulta = "INSERT INTO bicbancos (bicswift, banco, nrbe) " +
                              "VALUES (@bicswift, @banco, @nrbe) ";

            int id = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametros(bicbanco));

            // Returns the id already carried by the argument, not a value read back from the
            // database after the insert.
            return bicbanco.id;
        }

        private bicbancos parsearFilaBicBanco(DataRow fila)
        {
            bicbancos bicbanco = new bicbancos();
            // The direct cast requires the id column to come back as a 32-bit integer; a null or
            // differently typed value throws InvalidCastException, whereas the text columns turn a
            // database null into an empty string through ToString.
            bicbanco.id = (Int32)fila["id"];
            bicbanco.bicswift = fila["bicswift"].ToString();
            bicbanco.banco = fila["banco"].ToString();
            bicbanco.nrbe = fila["nrbe"].ToString();

            return bicbanco;
        }

        
        public bicbancos Find(string instancia, Int32 idbicbanco)
        {
            String consulta = "SELECT id, bicswift, banco, nrbe " +
                              "FROM bicbancos " +
                              "WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idbicbanco));

            DataTable filas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            // Only the first row is used; any further rows are ignored.
            if (filas.Rows.Count > 0)
            {
                bicbancos bicbanco = parsearFilaBicBanco(filas.Rows[0]);
                return bicbanco;
            }else
                throw new InstanceNotFoundException(idbicbanco + " bicbanco");
        }
        public bicbancos buscarPorNrbe(string instancia, string nrbe)
        {
            String consulta = "SELECT id, bicswift, banco, nrbe " +
                              "FROM bicbancos " +
                              "WHERE nrbe = @nrbe ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nrbe", nrbe));

            DataTable filas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (filas.Rows.Count > 0)
            {
                bicbancos bicbanco = parsearFilaBicBanco(filas.Rows[0]);
                return bicbanco;
            }
            else
                return null;
        }

        /// <summary>
        /// campo must be exactly "bicswift" or "nrbe"; any other value adds neither a WHERE clause
        /// nor a parameter, so, for example, campo "banco" runs a bare SELECT over the whole table
        /// and returns whichever row comes first, or null if the table is empty.
        /// </summary>
        public bicbancos BuscarPorCampo(string instancia, string campo, string valor)
        {
            // The trailing space after the table name lets the WHERE clause be appended directly.
            String consulta = "SELECT id, bicswift, banco, nrbe " +
                              "FROM bicbancos ";
            if (campo == "bicswift")
                consulta += "WHERE bicswift = @bicswift";
            if (campo == "nrbe")
                consulta += "WHERE nrbe = @nrbe";

            List<Parametro> parametros = new List<Parametro>();
            if (campo == "bicswift")
                parametros.Add(new Parametro(DbType.String, "bicswift", valor));
            if (campo == "nrbe")
                parametros.Add(new Parametro(DbType.String, "nrbe", valor));

            DataTable filas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (filas.Rows.Count > 0)
            {
                bicbancos bicbanco = parsearFilaBicBanco(filas.Rows[0]);
                return bicbanco;
            }
            else
                return null;
        }

        public void Remove(string instancia, Int32 idbicbanco)
        {
            String consulta = "DELETE bicbancos " +
                              "WHERE id = @idbicbanco ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idbicbanco", idbicbanco));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            // A zero result from the delete is taken to mean no row had that id.
            if (resultado == 0)
                throw new InstanceNotFoundException(idbicbanco + " bicbanco");
        }

        /// <summary>
        /// The entity's id selects the row to change; all three text columns are overwritten with
        /// the entity's values.
        /// </summary>
        public void Update(string instancia, bicbancos bicbanco)
        {
            String consulta = "UPDATE bicbancos " +
                              "SET bicswift = @bicswift, banco = @banco, nrbe = @nrbe " +
                              "WHERE id = @id ";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametros(bicbanco));

            if (resultado == 0)
                throw new InstanceNotFoundException(bicbanco.id + " bicbanco");
        }

        public DataTable obtenerListaBicBancos(string instancia)
        {
            String consulta = "SELECT id, bicswift, banco, nrbe FROM bicbancos ORDER BY id ASC";

            List<string> nombresColumnas = new List<string>();
            nombresColumnas.Add("id");

            // No query parameters are needed, so null is passed; rows come back as a raw DataTable
            // sorted by ascending id rather than as entities.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, null, nombresColumnas);   

        }
    }
}
