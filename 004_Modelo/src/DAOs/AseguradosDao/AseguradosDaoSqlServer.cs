/*
 * Create, read, update, delete and list operations for the [Asegurados] table in a company
 * database. Insert and update share the field parameters built by crearParametrosAsegurados, so
 * both SQL texts must use exactly its parameter names; update appends id for its WHERE clause.
 * Create reads the new identity through an output parameter and writes it back into the entity it
 * was given. The single-record read maps each text column into a new entity, while the list
 * returns the raw DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.AseguradosDao
{
    public class AseguradosDaoSqlServer
    {
        /// <summary>
        /// The id column is not part of this list. The INSERT leaves it to the identity column, and
        /// the UPDATE adds it afterwards. A new column must be added here and to both the INSERT
        /// and the UPDATE text, or the names will no longer match their placeholders.
        /// </summary>
        private List<Parametro> crearParametrosAsegurados(Asegurados asegurado)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", asegurado.nombre));
            parametros.Add(new Parametro(DbType.String, "nif", asegurado.nif));
            parametros.Add(new Parametro(DbType.String, "direccion", asegurado.direccion));
            parametros.Add(new Parametro(DbType.String, "poblacion", asegurado.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", asegurado.provincia));
            parametros.Add(new Parametro(DbType.String, "codpostal", asegurado.codpostal));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", asegurado.nacionalidad));
            parametros.Add(new Parametro(DbType.String, "telefono", asegurado.telefono));
            parametros.Add(new Parametro(DbType.String, "telefono2", asegurado.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", asegurado.telefono3));
            parametros.Add(new Parametro(DbType.String, "movil", asegurado.movil));
            parametros.Add(new Parametro(DbType.String, "fax", asegurado.fax));
            parametros.Add(new Parametro(DbType.String, "email", asegurado.email));
            parametros.Add(new Parametro(DbType.String, "pagweb", asegurado.pagweb));
            parametros.Add(new Parametro(DbType.String, "notas", asegurado.notas));
            return parametros;
        }

        public int crearAsegurados(string instancia, int numEmpresa, Asegurados asegurado)
        {
            // SCOPE_IDENTITY returns the identity generated in this batch's own scope, so rows
            // inserted by triggers on other tables do not change the id that is returned.
            string consulta = " INSERT INTO [Asegurados] " +
                " (nombre, nif, direccion, poblacion, provincia, codpostal, nacionalidad, telefono, telefono2, telefono3, movil, fax, email, pagweb, notas) " +
                " VALUES " +
                " (@nombre, @nif, @direccion, @poblacion, @provincia, @codpostal, @nacionalidad, @telefono, @telefono2, @telefono3, @movil, @fax, @email, @pagweb, @notas) " +
                " SET @idRetorno = SCOPE_IDENTITY()";

            // The output parameter is passed separately from the Parametro list. Its Value starts
            // at 0 and is read only after ejecutarConsultaEscritura returns.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosAsegurados(asegurado), idRetorno);

            // The new id is stored on the caller's entity as well as returned, so the same object
            // can be passed straight to actualizarAsegurados.
            asegurado.id = Convert.ToInt32(idRetorno.Value);
            return asegurado.id;
        }

        public void actualizarAsegurados(string instancia, int numEmpresa, Asegurados asegurado)
        {
            string consulta = " UPDATE [Asegurados] SET " +
                " nombre = @nombre, nif = @nif, direccion = @direccion, poblacion = @poblacion, provincia = @provincia, codpostal = @codpostal, " +
                " nacionalidad = @nacionalidad, telefono = @telefono, telefono2 = @telefono2, telefono3 = @telefono3, movil = @movil, fax = @fax, " +
                " email = @email, pagweb = @pagweb, notas = @notas " +
                " WHERE id = @id ";

            List<Parametro> parametros = crearParametrosAsegurados(asegurado);
            // id is appended after the shared field list and is used only in the WHERE clause. The
            // affected-row result is not checked, so an id with no row ends without any change or
            // error here.
            parametros.Add(new Parametro(DbType.Int32, "id", asegurado.id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public Asegurados buscarAsegurados(string instancia, int numEmpresa, int id)
        {
            string consulta = " SELECT * FROM [Asegurados] WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // When no row matches, the method returns null rather than throwing, so callers must
            // check for it.
            if (tabla.Rows.Count == 0)
                return null;

            // Only the first row is read. The filter is on id alone.
            DataRow fila = tabla.Rows[0];
            Asegurados asegurado = new Asegurados();
            asegurado.id = Convert.ToInt32(fila["id"]);
            // Every text column goes through getNullableString rather than a direct cast, so
            // database NULLs are handled by that helper. The column names read here must match the
            // table's.
            asegurado.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            asegurado.nif = FactoriaConexionSqlServer.getNullableString(fila["nif"]);
            asegurado.direccion = FactoriaConexionSqlServer.getNullableString(fila["direccion"]);
            asegurado.poblacion = FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            asegurado.provincia = FactoriaConexionSqlServer.getNullableString(fila["provincia"]);
            asegurado.codpostal = FactoriaConexionSqlServer.getNullableString(fila["codpostal"]);
            asegurado.nacionalidad = FactoriaConexionSqlServer.getNullableString(fila["nacionalidad"]);
            asegurado.telefono = FactoriaConexionSqlServer.getNullableString(fila["telefono"]);
            asegurado.telefono2 = FactoriaConexionSqlServer.getNullableString(fila["telefono2"]);
            asegurado.telefono3 = FactoriaConexionSqlServer.getNullableString(fila["telefono3"]);
            asegurado.movil = FactoriaConexionSqlServer.getNullableString(fila["movil"]);
            asegurado.fax = FactoriaConexionSqlServer.getNullableString(fila["fax"]);
            asegurado.email = FactoriaConexionSqlServer.getNullableString(fila["email"]);
            asegurado.pagweb = FactoriaConexionSqlServer.getNullableString(fila["pagweb"]);
            asegurado.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            return asegurado;
        }

        public DataTable obtenerAsegurados(string instancia, int numEmpresa)
        {
            // SELECT * returns every column of the table, so the DataTable's shape follows the
            // database schema. The empty parameter list reflects that no filter is applied.
            string consulta = " SELECT * FROM [Asegurados] ORDER BY nombre ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, new List<Parametro>());
        }

        public void eliminarAsegurados(string instancia, int numEmpresa, int id)
        {
            // The delete does not check whether the row existed, so an unknown id is a silent
            // no-op.
            string consulta = " DELETE FROM [Asegurados] WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
