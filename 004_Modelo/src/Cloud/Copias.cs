/*
 * Stores and reads company backup requests in the copias table, using parameterized SQL over the
 * connection string held in ConfiguracionCloud. A request moves through the estado values, which
 * are saved as small integers. One pending request per company and kind (esCopiaMN) is expected,
 * and buscarCopiaSolicitada throws if it finds more. crearParametrosCopias feeds both the insert
 * and the update, and getCopiasFromDataRow maps every row read back into a copias entity. A new
 * column must therefore be added to both methods as well as to the SQL text.
 */
using Cloud.Entidades;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;

namespace Modelo.Cloud
{
    /// <summary>
    /// Holds the connection string used by every query in Copias and Correos; nothing here assigns
    /// it, so it must be set before any of those methods runs.
    /// </summary>
    internal class ConfiguracionCloud
    {
        public static string CadenaConexion { get; set; }
    }

    public static class Copias
    {
        #region ENUMS y Constantes
        /// <summary>
        /// Members are stored by number (pendiente 0, realizada 1, error 2, eliminada 3,
        /// canceladaUsuario 4), so reordering or inserting members changes the meaning of rows
        /// already saved.
        /// </summary>
        public enum estado { pendiente, realizada, error, eliminada, canceladaUsuario };

        #endregion

        #region Propiedades
        /// <summary>
        /// Devuelve el directorio donde se alojan todas las copias creadas o en proceso
        /// </summary>
        public static string DirectorioCopias { get { return Path.Combine(ObtenerConfiguracion.DirectorioPlanJuridico(), "Copias_Clientes"); } }

        #endregion

        #region Métodos básicos CRUD

        /// <summary>
        /// Crea la lista de parámetros de una entidad copias
        /// </summary>
        /// <param name="copias">Entidad de la que se obtienen los parámetros</param>
        /// <returns>Devuelve la lista de parámetros</returns>
        private static List<Parametro> crearParametrosCopias(copias copias)
        {
            List<Parametro> listaCampos = new List<Parametro>();
            // id is always added; the INSERT text does not use it, while the UPDATE uses it in its
            // WHERE clause.
            listaCampos.Add(new Parametro(System.Data.DbType.Int32, "id", copias.id));
            listaCampos.Add(new Parametro(System.Data.DbType.Int32, "idEmpresa", copias.idEmpresa));
            listaCampos.Add(new Parametro(System.Data.DbType.DateTime, "fechaalta", copias.fechaalta));
            listaCampos.Add(new Parametro(System.Data.DbType.Boolean, "basesdatos", copias.basesdatos));
            listaCampos.Add(new Parametro(System.Data.DbType.Boolean, "ficheros", copias.ficheros));
            // The enum is stored as Int16 to match getCopiasFromDataRow, which reads it back with
            // Convert.ToInt16.
            listaCampos.Add(new Parametro(System.Data.DbType.Int16, "estado", (Int16)copias.estado));
            listaCampos.Add(new Parametro(System.Data.DbType.DateTime, "fechaRealizacion", copias.fechaRealizacion));
            listaCampos.Add(new Parametro(System.Data.DbType.String, "notificar", copias.notificar));
            listaCampos.Add(new Parametro(System.Data.DbType.Boolean, "esCopiaMN", copias.esCopiaMN));

            return listaCampos;
        }

        /// <summary>
        /// Inserts a row and returns its new identity; the entity's own id is ignored and is not
        /// updated with the new value.
        /// </summary>
        public static int crearCopias(copias copias)
        {
            // SCOPE_IDENTITY returns the identity generated in this batch's scope, so identities
            // created by triggers on other tables do not leak into the result.
            string sqlStatement = " INSERT INTO [copias]  "
                + "     (     "
                + "    idEmpresa,     "
                + "    fechaalta,     "
                + "    basesdatos,     "
                + "    ficheros,     "
                + "    estado,     "
                + "    fechaRealizacion,     "
                + "    notificar,     "
                + "    esCopiaMN "
                + "  )  "
                + " VALUES "
                + "     (     "
                + "    @idEmpresa,     "
                + "    @fechaalta,     "
                + "    @basesdatos,     "
                + "    @ficheros,     "
                + "    @estado,     "
                + "    @fechaRealizacion,     "
                + "    @notificar,     "
                + "    @esCopiaMN "
                + "  ) "
                + " SET @idRetorno = SCOPE_IDENTITY() ";

            //Ejecutará la consulta guardando el id que sea devuelto por la BBDD al crear el registro
            SqlParameter spParametroRetorno = new SqlParameter();
            // Output direction lets the provider write @idRetorno back; it travels apart from the
            // Parametro list and starts at 0 until the query sets it.
            spParametroRetorno.DbType = DbType.Int32;
            spParametroRetorno.ParameterName = "@idRetorno";
            spParametroRetorno.Value = 0;
            spParametroRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConfiguracionCloud.CadenaConexion, sqlStatement, crearParametrosCopias(copias), spParametroRetorno);
            return Convert.ToInt32(spParametroRetorno.Value);
        }

        /// <summary>
        /// Actualiza la entidad en la bbdd. Para ello la entidad tiene que tener un id válido
        /// </summary>
        /// <param name="copias">Entidad a actualizar</param>
        public static void actualizarCopias(copias copias)
        {
            // Overwrites every column of the row whose id matches the entity, so load the entity
            // fully, for example with buscarCopias, before changing one field. An id that matches
            // no row changes nothing.
            string sqlStatement = " UPDATE [copias] SET "
                + "     idEmpresa = @idEmpresa,     "
                + "    fechaalta = @fechaalta,     "
                + "    basesdatos = @basesdatos,     "
                + "    ficheros = @ficheros,     "
                + "    estado = @estado,     "
                + "    fechaRealizacion = @fechaRealizacion,     "
                + "    notificar = @notificar,     "
                + "    esCopiaMN = @esCopiaMN "
                + "  WHERE "
                + "     id = @id ";

            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConfiguracionCloud.CadenaConexion, sqlStatement, crearParametrosCopias(copias));
        }

        public static void eliminarCopias(int id)
        {
            string sqlStatement = " DELETE [copias]  WHERE "
                + "     id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));

            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConfiguracionCloud.CadenaConexion, sqlStatement, parametros);
        }

        /// <summary>
        /// Convert.ToInt32, ToDateTime and ToBoolean throw on DBNull, so those columns must hold
        /// values; only fechaRealizacion and notificar go through the nullable helpers.
        /// </summary>
        private static copias getCopiasFromDataRow(System.Data.DataRow fila)
        {
            copias entidad = new copias();
            entidad.id = Convert.ToInt32(fila["id"]);
            entidad.idEmpresa = Convert.ToInt32(fila["idEmpresa"]);
            entidad.fechaalta = Convert.ToDateTime(fila["fechaalta"]);
            entidad.basesdatos = Convert.ToBoolean(fila["basesdatos"]);
            entidad.ficheros = Convert.ToBoolean(fila["ficheros"]);
            // The stored number is cast without a range check, so a stored 7 gives an estado with
            // no named member.
            entidad.estado = (Modelo.Cloud.Copias.estado)Convert.ToInt16(fila["estado"]);
            entidad.fechaRealizacion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaRealizacion"]);
            entidad.notificar = FactoriaConexionSqlServer.getNullableString(fila["notificar"]);
            entidad.esCopiaMN = Convert.ToBoolean(fila["esCopiaMN"]);
            return entidad;
        }

        public static copias buscarCopias(int id)
        {
            string sqlStatement = " SELECT * FROM "
                            + "[copias] "
                            + " WHERE "
                            + "     id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            System.Data.DataTable dtResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConfiguracionCloud.CadenaConexion, sqlStatement, parametros);

            // Returns null when no row has that id.
            if (dtResult.Rows.Count > 0)
            {
                System.Data.DataRow fila = dtResult.Rows[0];
                return getCopiasFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Devuelve la copia solicitada
        /// </summary>
        /// <param name="idEmpresa">Empresa a la cual se solicita copia</param>
        /// <param name="esCopiaMN">Indica si se solicita copia de este programa o de los clientes</param>
        /// <returns>Entidad copias realizadas</returns>
        public static copias buscarCopiaSolicitada(int idEmpresa, bool esCopiaMN = false)
        {
            // The pending state's number (0) is written into the SQL text as a constant, while the
            // company and the kind stay as parameters.
            string sqlStatement =
                  " SELECT * FROM [copias] "
                + " WHERE "
                + "     idEmpresa = @idEmpresa AND esCopiaMN = @esCopiaMN AND estado = " + (short)estado.pendiente;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idEmpresa", idEmpresa));
            parametros.Add(new Parametro(System.Data.DbType.Boolean, "esCopiaMN", esCopiaMN));

            DataTable dtResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConfiguracionCloud.CadenaConexion, sqlStatement, parametros);
            // Zero rows return null and one row returns the entity. More than one throws, so
            // duplicates surface as an error instead of an arbitrary choice.
            if (dtResult.Rows.Count == 0)
                return null;
            else if (dtResult.Rows.Count == 1)
            {
                System.Data.DataRow fila = dtResult.Rows[0];
                return getCopiasFromDataRow(fila);
            }
            else
                throw new Exception("No puede haber 2 copias solicitadas al mismo tiempo");
        }

        /// <summary>
        /// Devuelve la última copia realizada
        /// </summary>
        /// <param name="idEmpresa">Empresa a la cual se solicita copia</param>
        /// <param name="esCopiaMN">Indica si se solicita copia de este programa o de los clientes</param>
        /// <returns>Entidad copias realizadas</returns>
        public static copias buscarUltimaCopiaRealizada(int idEmpresa, bool esCopiaMN = false)
        {
            // TOP 1 with ORDER BY fechaRealizacion DESC returns the most recently completed copy.
            // Rows in any other state, error included, are ignored.
            string sqlStatement =
                  " SELECT TOP 1 * FROM [copias] "
                + " WHERE "
                + "     idEmpresa = @idEmpresa AND esCopiaMN = @esCopiaMN AND estado = " + (short)estado.realizada
                + " ORDER BY fechaRealizacion DESC ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idEmpresa", idEmpresa));
            parametros.Add(new Parametro(System.Data.DbType.Boolean, "esCopiaMN", esCopiaMN));

            DataTable dtResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConfiguracionCloud.CadenaConexion, sqlStatement, parametros);

            // Returns null when the company has no completed copy of that kind.
            if (dtResult.Rows.Count > 0)
            {
                System.Data.DataRow fila = dtResult.Rows[0];
                return getCopiasFromDataRow(fila);
            }
            else
                return null;
        }
        #endregion
    }

}
