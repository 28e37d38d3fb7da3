/*
 * Reads and writes rows of the CamposObligatorios table in the database of one company, chosen per
 * call by instancia and numEmpresa through ObtenerConfiguracion.getConexionEmpresa. ObtenerCampos
 * lists an origin's fields and maps each row to a CamposObligatorios object. Crear inserts a row
 * and ActualizarActivo switches one row's flag. EstaActivo answers a yes/no question for one field
 * name across several origins. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.CamposObligatoriosDao
{
    /// <summary>
    /// Mandatory-field rows (table CamposObligatorios: idcampo, origen, nombre, etiqueta, activo).
    /// </summary>
    public class CamposObligatoriosDaoSqlServer
    {
        /// <summary>
        /// The fields of that origin, only the active ones when soloActivos is set, by label.
        /// </summary>
        public List<CamposObligatorios> ObtenerCampos(string instancia, int numEmpresa, string origen, bool soloActivos)
        {
            // Only the WHERE clause changes with soloActivos: when set, rows whose activo is 0 or
            // NULL are left out. The ORDER BY is always appended last, so the result is sorted by
            // etiqueta either way.
            string consulta = " SELECT idcampo, origen, nombre, etiqueta, activo FROM CamposObligatorios WHERE origen = @origen " +
                              (soloActivos ? " AND activo = 1 " : "") + " ORDER BY etiqueta ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "origen", origen));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            List<CamposObligatorios> campos = new List<CamposObligatorios>();
            // Builds one object per returned row; an origin with no rows gives an empty list,
            // never null.
            foreach (DataRow fila in tabla.Rows)
            {
                CamposObligatorios campo = new CamposObligatorios();
                // idcampo is read with Convert.ToInt32, so it must be present in every row; the
                // text columns go through getNullableString and may be missing values.
                campo.idcampo = Convert.ToInt32(fila["idcampo"]);
                campo.origen = FactoriaConexionSqlServer.getNullableString(fila["origen"]);
                campo.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
                campo.etiqueta = FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
                // A NULL activo is read as false, so such a row counts as inactive here, just as
                // the activo = 1 filter above leaves it out.
                campo.activo = FactoriaConexionSqlServer.getNullableBool(fila["activo"]) ?? false;
                campos.Add(campo);
            }
            return campos;
        }

        /// <summary>
        /// Inserts the field and returns the identity value generated for it. The new id is only
        /// returned and is not written back into campo.idcampo, so a caller that keeps the object
        /// must assign it.
        /// </summary>
        public int Crear(string instancia, int numEmpresa, CamposObligatorios campo)
        {
            // SCOPE_IDENTITY runs in the same batch as the INSERT, so it returns the identity from
            // this statement and not one from another scope. It comes back through the @idRetorno
            // output parameter.
            string consulta = " INSERT INTO CamposObligatorios (origen, nombre, etiqueta, activo) VALUES (@origen, @nombre, @etiqueta, @activo) SET @idRetorno = SCOPE_IDENTITY() ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "origen", campo.origen));
            parametros.Add(new Parametro(DbType.String, "nombre", campo.nombre));
            parametros.Add(new Parametro(DbType.String, "etiqueta", campo.etiqueta));
            parametros.Add(new Parametro(DbType.Boolean, "activo", campo.activo));
            // The output parameter is built as a raw SqlParameter and passed on its own to
            // ejecutarConsultaEscritura, which fills its Value once the batch has run.
            SqlParameter parOut = new SqlParameter();
            parOut.DbType = DbType.Int32;
            parOut.ParameterName = "@idRetorno";
            parOut.Value = 0;
            parOut.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, parOut);
            return Convert.ToInt32(parOut.Value);
        }

        /// <summary>
        /// Sets activo on the single row with that idcampo. If no row has that id, the UPDATE
        /// changes nothing and no error comes back to the caller.
        /// </summary>
        public void ActualizarActivo(string instancia, int numEmpresa, int idcampo, bool activo)
        {
            string consulta = " UPDATE CamposObligatorios SET activo = @activo WHERE idcampo = @idcampo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Boolean, "activo", activo));
            parametros.Add(new Parametro(DbType.Int32, "idcampo", idcampo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Whether the field is active under any of the given origins.
        /// </summary>
        public bool EstaActivo(string instancia, int numEmpresa, string nombre, List<string> origenes)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // One placeholder is made per origin, numbered by position. For example, origenes
            // ["A", "B"] gives @origen0 and @origen1, and the IN list becomes "IN (@origen0,
            // @origen1)".
            List<string> marcas = new List<string>();
            for (int i = 0; i < origenes.Count; i++)
            {
                marcas.Add("@origen" + i);
                parametros.Add(new Parametro(DbType.String, "origen" + i, origenes[i]));
            }
            string consulta = " SELECT COUNT(*) FROM CamposObligatorios WHERE nombre = @nombre AND activo = 1 AND origen IN (" + string.Join(", ", marcas) + ") ";
            // The count covers every active row with that name in any of the listed origins, so
            // any count of one or more gives true.
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros)) > 0;
        }
    }
}
