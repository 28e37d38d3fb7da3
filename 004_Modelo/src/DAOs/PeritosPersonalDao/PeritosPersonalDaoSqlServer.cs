/*
 * Maps the peritospersonal table of a company database to the peritospersonal entity. One helper
 * turns an entity into named parameters for the write statements, and another turns a result row
 * back into an entity. Every public method gets its connection from instancia and numEmpresa and
 * passes the SQL text and its parameters to FactoriaConexionSqlServer. Insert, update and the two
 * deletes are writes. The lookup by codigo returns an entity or null, and the list by codper
 * returns the raw DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PeritosPersonalDao
{
    /// <summary>
    /// Personal de los peritos (tabla peritospersonal); codper es el perito al que pertenece cada persona.
    /// </summary>
    public class PeritosPersonalDaoSqlServer
    {
        private List<Parametro> crearParametrosPeritospersonal(peritospersonal peritospersonal)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", peritospersonal.codigo));
            parametros.Add(new Parametro(DbType.Int32, "codper", peritospersonal.codper));
            parametros.Add(new Parametro(DbType.String, "nombre", (object)peritospersonal.nombre ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "domicilio", (object)peritospersonal.domicilio ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "poblacion", (object)peritospersonal.poblacion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "provincia", (object)peritospersonal.provincia ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "codpostal", (object)peritospersonal.codpostal ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "nif", (object)peritospersonal.nif ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "telefono1", (object)peritospersonal.telefono1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "fax", (object)peritospersonal.fax ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "movil", (object)peritospersonal.movil ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "email", (object)peritospersonal.email ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "pagweb", (object)peritospersonal.pagweb ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "telefono2", (object)peritospersonal.telefono2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "telefono3", (object)peritospersonal.telefono3 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "notas", (object)peritospersonal.notas ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", (object)peritospersonal.nacionalidad ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", (object)peritospersonal.cuentabanco ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "especialidad", (object)peritospersonal.especialidad ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "estado", (object)peritospersonal.estado ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Does the reverse of crearParametrosPeritospersonal. It reads each column by name from a
        /// SELECT * row, so renaming a column fails only at run time. codigo and codper go through
        /// Convert.ToInt32, which throws if either is DBNull. The text columns go through
        /// getNullableString.
        /// </summary>
        private peritospersonal getPeritospersonalFromDataRow(DataRow fila)
        {
            peritospersonal peritospersonal = new peritospersonal();
            peritospersonal.codigo = Convert.ToInt32(fila["codigo"]);
            peritospersonal.codper = Convert.ToInt32(fila["codper"]);
            peritospersonal.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            peritospersonal.domicilio = FactoriaConexionSqlServer.getNullableString(fila["domicilio"]);
            peritospersonal.poblacion = FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            peritospersonal.provincia = FactoriaConexionSqlServer.getNullableString(fila["provincia"]);
            peritospersonal.codpostal = FactoriaConexionSqlServer.getNullableString(fila["codpostal"]);
            peritospersonal.nif = FactoriaConexionSqlServer.getNullableString(fila["nif"]);
            peritospersonal.telefono1 = FactoriaConexionSqlServer.getNullableString(fila["telefono1"]);
            peritospersonal.fax = FactoriaConexionSqlServer.getNullableString(fila["fax"]);
            peritospersonal.movil = FactoriaConexionSqlServer.getNullableString(fila["movil"]);
            peritospersonal.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
            peritospersonal.pagweb = FactoriaConexionSqlServer.getNullableString(fila["pagweb"]);
            peritospersonal.telefono2 = FactoriaConexionSqlServer.getNullableString(fila["telefono2"]);
            peritospersonal.telefono3 = FactoriaConexionSqlServer.getNullableString(fila["telefono3"]);
            peritospersonal.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            peritospersonal.nacionalidad = FactoriaConexionSqlServer.getNullableString(fila["nacionalidad"]);
            peritospersonal.cuentabanco = FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
            peritospersonal.especialidad = FactoriaConexionSqlServer.getNullableString(fila["especialidad"]);
            peritospersonal.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            return peritospersonal;
        }

        /// <summary>
        /// Devuelve el código asignado, que también queda en peritospersonal.
        /// </summary>
        public int crearPeritospersonal(string instancia, int numEmpresa, peritospersonal peritospersonal)
        {
            // The INSERT lists no codigo, so the database generates the key. SCOPE_IDENTITY()
            // returns the identity created in this statement's scope, and that value is copied
            // into the output parameter @idRetorno. The shared parameter list still carries
            // @codigo, which this statement does not reference.
            string sql = "INSERT INTO [peritospersonal] (codper, nombre, domicilio, poblacion, provincia, codpostal, nif, telefono1, fax, movil, email, pagweb, telefono2, telefono3, notas, nacionalidad, cuentabanco, especialidad, estado) " +
                " VALUES (@codper, @nombre, @domicilio, @poblacion, @provincia, @codpostal, @nif, @telefono1, @fax, @movil, @email, @pagweb, @telefono2, @telefono3, @notas, @nacionalidad, @cuentabanco, @especialidad, @estado) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is built as a SqlParameter and passed on its own. Its Value is
            // read only after ejecutarConsultaEscritura returns, so the entity gets its codigo
            // once the row exists. Example: if the new identity is 57, par.Value holds 57, and
            // both peritospersonal.codigo and the return value become 57.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosPeritospersonal(peritospersonal), par);
            peritospersonal.codigo = Convert.ToInt32(par.Value);
            return peritospersonal.codigo;
        }

        public void actualizarPeritospersonal(string instancia, int numEmpresa, peritospersonal peritospersonal)
        {
            // Overwrites every column from the entity, codper included, so a field left null in
            // the object becomes NULL in the table. The row is chosen by @codigo; if no row has
            // that code, nothing changes and this method raises no error.
            string sql = "UPDATE [peritospersonal] SET codper = @codper, nombre = @nombre, domicilio = @domicilio, poblacion = @poblacion, provincia = @provincia, codpostal = @codpostal, nif = @nif, telefono1 = @telefono1, fax = @fax, movil = @movil, email = @email, pagweb = @pagweb, telefono2 = @telefono2, telefono3 = @telefono3, notas = @notas, nacionalidad = @nacionalidad, cuentabanco = @cuentabanco, especialidad = @especialidad, estado = @estado " +
                " WHERE codigo = @codigo";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosPeritospersonal(peritospersonal));
        }

        public void eliminarPeritospersonal(string instancia, int numEmpresa, int codigo)
        {
            // If no row has this codigo, the statement affects no rows.
            string sql = "DELETE [peritospersonal] WHERE codigo = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Elimina todo el personal del perito codper.
        /// </summary>
        public void eliminarPeritospersonalPorPerito(string instancia, int numEmpresa, int codper)
        {
            // Removes every staff row of the expert codper in one statement. An expert with no
            // staff leaves the table unchanged.
            string sql = "DELETE [peritospersonal] WHERE codper = @codper";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codper", codper));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public peritospersonal buscarPeritospersonal(string instancia, int numEmpresa, int codigo)
        {
            // Uses SELECT * so that getPeritospersonalFromDataRow finds every column it reads.
            // Only the first row is mapped, and an empty result returns null, which callers must
            // check.
            string sql = "SELECT * FROM [peritospersonal] WHERE codigo = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
                return getPeritospersonalFromDataRow(tabla.Rows[0]);
            return null;
        }

        public DataTable obtenerPeritosPersonal(string instancia, int numEmpresa, int codper)
        {
            // Returns the rows of expert codper unmapped and sorted by nombre; an expert with no
            // staff gives an empty table. The extra list passed to ejecutarConsultaLectura names
            // the codigo column.
            string sql = "SELECT * FROM [peritospersonal] WHERE codper = @codper ORDER BY nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codper", codper));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, new List<string> { "codigo" });
        }
    }
}
