/*
 * Stores and queries the concepts allowed on a predefined opportunity in
 * oporPredefConceptosPermitidos. Every call goes through FactoriaConexionSqlServer on the
 * connection that ObtenerConfiguracion returns for the instancia and numEmpresa pair. Insert and
 * update share one parameter builder, so both statements write the same six columns, and update
 * only adds the id key. Reads return either a mapped entity for one id or a raw DataTable for one
 * icodopor. Two COUNT queries answer whether a given fee or article is already allowed. The class
 * holds no state, and each method runs a single statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.OporPredefConceptosPermitidosDao
{
    /// <summary>
    /// Concepts allowed on a predefined opportunity (table oporPredefConceptosPermitidos): each row
    /// allows either an article (idarticulo) or a fee (indicehono, ordenhono, descriphono).
    /// </summary>
    public class OporPredefConceptosPermitidosDaoSqlServer
    {
        /// <summary>
        /// Builds the six column values shared by the INSERT and the UPDATE. Each name must match
        /// an @-name in both statements, so a new column has to be added here and in both SQL
        /// texts. The id is deliberately not included, because the insert lets the identity column
        /// assign it and the update appends it as the key.
        /// </summary>
        static List<Parametro> parametrosConcepto(oporPredefConceptosPermitidos concepto)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", concepto.icodopor));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", concepto.idarticulo));
            parametros.Add(new Parametro(DbType.Int32, "indicehono", concepto.indicehono));
            parametros.Add(new Parametro(DbType.Int32, "ordenhono", concepto.ordenhono));
            parametros.Add(new Parametro(DbType.String, "descriphono", concepto.descriphono));
            parametros.Add(new Parametro(DbType.String, "tipocuenta", concepto.tipocuenta));
            return parametros;
        }

        public int crearOporpredefconceptospermitidos(string instancia, int numEmpresa, oporPredefConceptosPermitidos concepto)
        {
            // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the id of this
            // insert and not one made by another scope or session.
            string consulta = " INSERT INTO oporPredefConceptosPermitidos (icodopor, idarticulo, indicehono, ordenhono, descriphono, tipocuenta) " +
                              " VALUES (@icodopor, @idarticulo, @indicehono, @ordenhono, @descriphono, @tipocuenta) SET @idRetorno = SCOPE_IDENTITY()";

            // The output parameter is built as a SqlParameter outside the Parametro list because
            // it has to carry Direction Output. Its initial Value of 0 is only what is sent in;
            // after the call it holds the new id.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametrosConcepto(concepto), idRetorno);
            // The new id is written back into the caller's entity as well as returned, so the same
            // object can be passed straight to the update or delete methods afterwards.
            concepto.id = Convert.ToInt32(idRetorno.Value);
            return concepto.id;
        }

        public void actualizarOporpredefconceptospermitidos(string instancia, int numEmpresa, oporPredefConceptosPermitidos concepto)
        {
            string consulta = " UPDATE oporPredefConceptosPermitidos SET icodopor = @icodopor, idarticulo = @idarticulo, indicehono = @indicehono, " +
                              " ordenhono = @ordenhono, descriphono = @descriphono, tipocuenta = @tipocuenta WHERE id = @id ";
            // Starts from the shared list and appends id last; every column except id is
            // overwritten, so the entity must carry all current values and not just the changed
            // ones.
            List<Parametro> parametros = parametrosConcepto(concepto);
            parametros.Add(new Parametro(DbType.Int32, "id", concepto.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void eliminarOporpredefconceptospermitidos(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Deleting an id that does not exist raises no error here; the statement simply
            // affects no rows.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM oporPredefConceptosPermitidos WHERE id = @id ", parametros);
        }

        public oporPredefConceptosPermitidos buscarOporpredefconceptospermitidos(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM oporPredefConceptosPermitidos WHERE id = @id ", parametros);
            // A missing id gives null instead of an exception, so callers must check for null.
            if (tabla.Rows.Count == 0) return null;

            DataRow fila = tabla.Rows[0];
            oporPredefConceptosPermitidos concepto = new oporPredefConceptosPermitidos();
            // id is read with a plain conversion because the row matched WHERE id = @id and
            // therefore has a value; the other columns go through the nullable helpers.
            concepto.id = Convert.ToInt32(fila["id"]);
            concepto.icodopor = FactoriaConexionSqlServer.getNullableInt(fila["icodopor"]);
            concepto.idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]);
            concepto.indicehono = FactoriaConexionSqlServer.getNullableInt(fila["indicehono"]);
            concepto.ordenhono = FactoriaConexionSqlServer.getNullableInt(fila["ordenhono"]);
            concepto.descriphono = FactoriaConexionSqlServer.getNullableString(fila["descriphono"]);
            concepto.tipocuenta = FactoriaConexionSqlServer.getNullableString(fila["tipocuenta"]);
            return concepto;
        }

        public DataTable obtenerOporpredefconceptospermitidos(string instancia, int numEmpresa, int icodopor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            // Rows are ordered by id, which follows insertion order for an identity column, so
            // concepts come back in the order they were added.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM oporPredefConceptosPermitidos WHERE icodopor = @icodopor ORDER BY id ", parametros);
        }

        /// <summary>
        /// Whether the fee (index, order, description) is allowed on predefined opportunity icodopor.
        /// </summary>
        public bool existeHonoPermitido(string instancia, int numEmpresa, int icodopor, int iindice, int iorden, string sdes)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            parametros.Add(new Parametro(DbType.Int32, "indicehono", iindice));
            parametros.Add(new Parametro(DbType.Int32, "ordenhono", iorden));
            parametros.Add(new Parametro(DbType.String, "descriphono", sdes));
            // COUNT(*) always yields one row, so n is never empty. Rows whose indicehono,
            // ordenhono or descriphono is NULL never match, because = with NULL is not true in
            // SQL. For example, two matching rows give 2, which still returns true, since the
            // insert does not stop duplicates.
            object n = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT COUNT(*) FROM oporPredefConceptosPermitidos WHERE icodopor = @icodopor AND indicehono = @indicehono AND ordenhono = @ordenhono AND descriphono = @descriphono ",
                parametros);
            return Convert.ToInt32(n) > 0;
        }

        /// <summary>
        /// Whether article idarticulo is allowed on predefined opportunity icodopor.
        /// </summary>
        public bool existeArticuloPermitido(string instancia, int numEmpresa, int icodopor, int idarticulo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idarticulo));
            // This matches on the article id only and ignores the fee columns, so a row that has
            // both an article and fee values counts here as well.
            object n = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT COUNT(*) FROM oporPredefConceptosPermitidos WHERE icodopor = @icodopor AND idarticulo = @idarticulo ", parametros);
            return Convert.ToInt32(n) > 0;
        }
    }
}
