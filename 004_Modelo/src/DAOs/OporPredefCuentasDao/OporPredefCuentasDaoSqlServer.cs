/*
 * Keeps the cost lines of predefined opportunities in oporPredefCuentas through
 * FactoriaConexionSqlServer, on the connection that ObtenerConfiguracion returns for the instancia
 * and numEmpresa pair. Insert and update share a twelve-column parameter builder; the insert reads
 * the new identity back through an output parameter and stores it on the entity. Single lines are
 * mapped with oporPredefCuentas.FromDataRow, while lists for one predefined opportunity, or for
 * all of them, are returned as raw DataTables ordered by id. A scalar SUM gives the expected
 * amount of one predefined opportunity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.OporPredefCuentasDao
{
    /// <summary>
    /// Cost lines of a predefined opportunity (table oporPredefCuentas, icodopor being the
    /// predefined opportunity's code). They are copied onto a task's oporcuentas when a task is
    /// created from the predefined one.
    /// </summary>
    public class OporPredefCuentasDaoSqlServer
    {
        /// <summary>
        /// Holds every column except id, in the names the INSERT and UPDATE texts use. Amounts
        /// travel as DbType.Decimal, and the fee fields and idarticulo as Int32, so a new column
        /// must be added here and in both statements.
        /// </summary>
        static List<Parametro> parametrosCuenta(oporPredefCuentas cuenta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", cuenta.icodopor));
            parametros.Add(new Parametro(DbType.String, "sdescripcion", cuenta.sdescripcion));
            parametros.Add(new Parametro(DbType.Decimal, "fpreciounitario", cuenta.fpreciounitario));
            parametros.Add(new Parametro(DbType.Decimal, "total", cuenta.total));
            parametros.Add(new Parametro(DbType.Decimal, "previsto", cuenta.previsto));
            parametros.Add(new Parametro(DbType.Decimal, "unidades", cuenta.unidades));
            parametros.Add(new Parametro(DbType.String, "tipocuenta", cuenta.tipocuenta));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", cuenta.idarticulo));
            parametros.Add(new Parametro(DbType.Int32, "indicehono", cuenta.indicehono));
            parametros.Add(new Parametro(DbType.Int32, "ordenhono", cuenta.ordenhono));
            parametros.Add(new Parametro(DbType.String, "descriphono", cuenta.descriphono));
            parametros.Add(new Parametro(DbType.Decimal, "dcto", cuenta.dcto));
            return parametros;
        }

        public int crearOporpredefcuentas(string instancia, int numEmpresa, oporPredefCuentas cuenta)
        {
            // The SET after the INSERT runs in the same batch, so SCOPE_IDENTITY() returns the
            // identity created by this insert.
            string consulta = " INSERT INTO oporPredefCuentas (icodopor, sdescripcion, fpreciounitario, total, previsto, unidades, tipocuenta, idarticulo, indicehono, ordenhono, descriphono, dcto) " +
                              " VALUES (@icodopor, @sdescripcion, @fpreciounitario, @total, @previsto, @unidades, @tipocuenta, @idarticulo, @indicehono, @ordenhono, @descriphono, @dcto) " +
                              " SET @idRetorno = SCOPE_IDENTITY()";

            // The output parameter cannot go in the Parametro list, because it needs Direction
            // Output; after the write call its Value holds the new id.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametrosCuenta(cuenta), idRetorno);
            // The id is stored on the passed entity as well as returned, so the caller's object is
            // ready for update or delete by id.
            cuenta.id = Convert.ToInt32(idRetorno.Value);
            return cuenta.id;
        }

        public void actualizarOporpredefcuentas(string instancia, int numEmpresa, oporPredefCuentas cuenta)
        {
            string consulta = " UPDATE oporPredefCuentas SET icodopor = @icodopor, sdescripcion = @sdescripcion, fpreciounitario = @fpreciounitario, total = @total, " +
                              " previsto = @previsto, unidades = @unidades, tipocuenta = @tipocuenta, idarticulo = @idarticulo, indicehono = @indicehono, " +
                              " ordenhono = @ordenhono, descriphono = @descriphono, dcto = @dcto WHERE id = @id ";
            // The update sets all twelve columns from the entity, so any field left unset on it
            // overwrites what is stored.
            List<Parametro> parametros = parametrosCuenta(cuenta);
            parametros.Add(new Parametro(DbType.Int32, "id", cuenta.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void eliminarOporpredefcuentas(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM oporPredefCuentas WHERE id = @id ", parametros);
        }

        public oporPredefCuentas buscarOporpredefcuentas(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM oporPredefCuentas WHERE id = @id ", parametros);
            // A missing id yields null rather than an exception.
            return tabla.Rows.Count == 0 ? null : oporPredefCuentas.FromDataRow(tabla.Rows[0]);
        }

        /// <summary>
        /// The expected amount of predefined opportunity icodopor: the sum of its lines' totals,
        /// null when it has no lines.
        /// </summary>
        public decimal? ImportePrevistoOporpredefcuentas(string instancia, int numEmpresa, int icodopor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            // SUM already skips NULLs, so ISNULL only changes the case where every line has a NULL
            // total: then the result is 0 instead of NULL. For example, totals 100.50 and NULL
            // give 100.50, and a single line with NULL gives 0. Only a predefined opportunity with
            // no lines makes SUM return NULL.
            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT SUM(ISNULL(total, 0)) FROM oporPredefCuentas WHERE icodopor = @icodopor ", parametros);
            return FactoriaConexionSqlServer.getNullableDecimal(valor);
        }

        /// <summary>
        /// The lines of predefined opportunity icodoporpredef, in the order they were added.
        /// </summary>
        public DataTable obtenerCuentasOporPredef(string instancia, int numEmpresa, int icodoporpredef)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodoporpredef));
            // The icodoporpredef argument is bound to the icodopor column; ordering by identity id
            // keeps insertion order.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM oporPredefCuentas WHERE icodopor = @icodopor ORDER BY id ", parametros);
        }

        public DataTable obtenerTodasCuentasOporPredef(string instancia, int numEmpresa)
        {
            // Orders by icodopor and then id, so all lines of one predefined opportunity are
            // adjacent and in insertion order, and a caller can group them in a single pass. This
            // query takes no parameters.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM oporPredefCuentas ORDER BY icodopor, id ");
        }
    }
}
