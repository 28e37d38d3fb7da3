/*
 * Maps two SQL Server tables: vacunasPredefinidas, template vaccines grouped by an indice, and
 * vacunas, vaccine entries tied to a client code icodcli with scheduled and completion dates. Each
 * table has a parameter builder, create, delete, update, lookup by id and a filtered list. All of
 * them run on the company connection from ObtenerConfiguracion through FactoriaConexionSqlServer.
 * The create methods append SET @idRetorno = SCOPE_IDENTITY() to the INSERT and read the new
 * identity back through an output SqlParameter, so on insert the id on the passed entity has no
 * effect. Lookups return null for a missing id instead of throwing.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using System.Data.SqlClient;

namespace Modelo.DAOs.VacunasDao
{
    public class VacunasDaoSqlServer
    {
        public List<Parametro> crearParametrosVacunaPredefinida(vacunasPredefinidas vacuna)
        {
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "id", vacuna.id));
            lista.Add(new Parametro(DbType.Int32, "indice", vacuna.indice));
            lista.Add(new Parametro(DbType.String, "descripcion", vacuna.descripcion));
            lista.Add(new Parametro(DbType.Int32, "meses", vacuna.meses));
            lista.Add(new Parametro(DbType.String, "dosis", vacuna.dosis));
            lista.Add(new Parametro(DbType.String, "notas", vacuna.notas));

            return lista;
        }

        public int crearVacunaPredefinida(string instancia, int numEmpresa, vacunasPredefinidas vacuna)
        {
            // SCOPE_IDENTITY returns the identity generated in this statement's scope, so ids
            // created by other sessions or by triggers are not picked up.
            string sql = "INSERT INTO vacunasPredefinidas (indice, descripcion, meses, dosis, notas) " +
                        " VALUES (@indice, @descripcion, @meses, @dosis, @notas) " +
                        " SET @idRetorno = SCOPE_IDENTITY() ";

            // The output parameter starts at 0 and the server fills it when the batch runs. It
            // must be passed to the write call for the value to come back.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVacunaPredefinida(vacuna), idRetorno);

            // The output value becomes the new row id, and Convert.ToInt32 throws if the parameter
            // came back as DBNull.
            return Convert.ToInt32(idRetorno.Value);
        }

        public void borrarVacunaPredefinida(string instancia, int numEmpresa, int id)
        {
            // Affected rows are not checked, so an unknown id deletes nothing and raises no error.
            string sql = "DELETE FROM vacunasPredefinidas WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void actualizarVacunaPredefinida(string instancia, int numEmpresa, vacunasPredefinidas vacuna)
        {
            // vacuna.id chooses the row, and indice, descripcion, meses, dosis and notas are all
            // overwritten with the entity's current values.
            string sql = "UPDATE vacunasPredefinidas " +
                        " SET indice = @indice, descripcion = @descripcion, meses = @meses, dosis = @dosis, notas = @notas " +
                        " WHERE id = @id ";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVacunaPredefinida(vacuna), idRetorno);
        }

        public vacunasPredefinidas buscarVacunaPredefinida(string instancia, int numEmpresa, int id)
        {

            // SELECT * is read by column name below, so extra columns in the table have no effect
            // on the result.
            string sql = "SELECT * FROM vacunasPredefinidas WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (registros.Rows.Count > 0)
            {
                DataRow fila = registros.Rows[0];
                vacunasPredefinidas vacuna = new vacunasPredefinidas();
                // id is copied from the argument, not read from the row.
                vacuna.id = id;

                // The column values pass through the factory's nullable helpers, and each is
                // assigned straight to the entity field.
                vacuna.indice = FactoriaConexionSqlServer.getNullableInt(fila["indice"]);
                vacuna.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
                vacuna.meses = FactoriaConexionSqlServer.getNullableInt(fila["meses"]);
                vacuna.dosis = FactoriaConexionSqlServer.getNullableString(fila["dosis"]);
                vacuna.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);

                return vacuna;

            }
            else
            {
                return null;
            }

        }

        public DataTable obtenerVacunasPredefinidas(string instancia, int numEmpresa, int indice)
        {
            string sql;
            List<Parametro> parametros = new List<Parametro>();

            // The constant column seleccionada is set to 0 on every row, giving the returned table
            // a selection flag that no row starts with. Rows come ordered by meses, smallest
            // first, and only those with the given indice are included.
            sql = "SELECT 0 as seleccionada,* FROM vacunasPredefinidas WHERE indice = @indice ORDER BY meses ASC";
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Like the template builder, it includes id only for the UPDATE's WHERE clause.
        /// fechaVacuna and fechaRealizacion are sent as DateTime parameters and realizada as a
        /// Boolean.
        /// </summary>
        public List<Parametro> crearParametrosVacuna(vacunas vacuna)
        {
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "id", vacuna.id));
            lista.Add(new Parametro(DbType.Int32, "icodcli", vacuna.icodcli));
            lista.Add(new Parametro(DbType.String, "descripcion", vacuna.descripcion));
            lista.Add(new Parametro(DbType.Int32, "meses", vacuna.meses));
            lista.Add(new Parametro(DbType.String, "dosis", vacuna.dosis));
            lista.Add(new Parametro(DbType.String, "notas", vacuna.notas));
            lista.Add(new Parametro(DbType.DateTime, "fechaVacuna", vacuna.fechaVacuna));
            lista.Add(new Parametro(DbType.Boolean, "realizada", vacuna.realizada));
            lista.Add(new Parametro(DbType.DateTime, "fechaRealizacion", vacuna.fechaRealizacion));
            lista.Add(new Parametro(DbType.Int32, "icodsubusu", vacuna.icodsubusu));

            return lista;
        }

        public int crearVacuna(string instancia, int numEmpresa, vacunas vacuna)
        {
            // id is left to the identity column and returned through @idRetorno, the same way as
            // in crearVacunaPredefinida.
            string sql = "INSERT INTO vacunas " +
                        " (icodcli, descripcion, meses, dosis, notas, fechaVacuna, realizada, fechaRealizacion, icodsubusu) " +
                        " VALUES " +
                        " (@icodcli, @descripcion, @meses, @dosis, @notas, @fechaVacuna, @realizada, @fechaRealizacion, @icodsubusu) " +
                        " SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            // The new id is only available through idRetorno after this call returns, so the value
            // is read on the next line.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVacuna(vacuna), idRetorno);

            return Convert.ToInt32(idRetorno.Value);
        }

        public void borrarVacuna(string instancia, int numEmpresa, int id)
        {
            string sql = "DELETE FROM vacunas WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void actualizarVacuna(string instancia, int numEmpresa, vacunas vacuna)
        {
            // Every column except id is rewritten from the entity. Callers must therefore pass a
            // fully loaded vacuna, or any field they left unset replaces the stored value.
            string sql = "UPDATE vacunas " +
                        "SET " +
                        " icodcli = @icodcli, descripcion = @descripcion, meses = @meses, dosis = @dosis, " +
                        " notas = @notas, fechaVacuna = @fechaVacuna, realizada = @realizada, " +
                        " fechaRealizacion = @fechaRealizacion, icodsubusu = @icodsubusu " +
                        " WHERE id = @id ";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosVacuna(vacuna), idRetorno);
        }

        public vacunas buscarVacuna(string instancia, int numEmpresa, int id)
        {

            string sql = "SELECT * FROM vacunas WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Only the first row is used, and an id with no row returns null instead of throwing.
            if (registros.Rows.Count > 0)
            {
                DataRow fila = registros.Rows[0];
                vacunas vacuna = new vacunas();
                vacuna.id = id;

                // icodcli and realizada are converted directly with Convert, so a null in either
                // column throws. The other columns pass through the factory's nullable helpers.
                vacuna.icodcli = Convert.ToInt32(fila["icodcli"]);
                vacuna.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
                vacuna.meses = FactoriaConexionSqlServer.getNullableInt(fila["meses"]);
                vacuna.dosis = FactoriaConexionSqlServer.getNullableString(fila["dosis"]);
                vacuna.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
                vacuna.fechaVacuna = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaVacuna"]);
                vacuna.realizada = Convert.ToBoolean(fila["realizada"]);
                vacuna.fechaRealizacion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaRealizacion"]);
                vacuna.icodsubusu = FactoriaConexionSqlServer.getNullableInt(fila["icodsubusu"]);

                return vacuna;

            }
            else
            {
                return null;
            }

        }


        public DataTable obtenerVacunasCliente(string instancia, int numEmpresa, int icodcli)
        {
            string sql;
            List<Parametro> parametros = new List<Parametro>();

            // Returns all vaccines of one client, oldest fechaVacuna first.
            sql = "SELECT * FROM vacunas WHERE icodcli = @icodcli ORDER BY fechaVacuna ASC";
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // This list naming id is passed to the read overload that takes row identifiers, which
            // the other list methods in this class do not use.
            List<string> identificadoresFila = new List<string>();
            identificadoresFila.Add("id");


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, identificadoresFila);
        }

    }
}
