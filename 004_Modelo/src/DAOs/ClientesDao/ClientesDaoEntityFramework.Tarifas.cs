/*
 * Stores and reads two kinds of per-worker rate rows in a company database. Rows in
 * tarifastrabajador can be tied to a file type through itipoexp, and rows in costetrabajador are
 * grouped by a rate-type id. Every public method gets its connection from instancia and
 * numEmpresa, builds parameters with one of two private builders, and passes SQL plus parameters
 * to FactoriaConexionSqlServer. Each builder always emits the same fixed set of named parameters,
 * so callers pass 0 or null for values a statement never references. The principal column marks a
 * worker's preferred rate: establecerTarifaPrincipal keeps it on one row, and the readers sort it
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        #region tarifastrabajador

        /// <summary>
        /// Always returns all six parameters. Only the UPDATE, the DELETE and
        /// establecerTarifaPrincipal reference id. A null itipoexp stands for a rate not tied to
        /// any file type.
        /// </summary>
        private List<Parametro> crearParametrosTarifaTrabajador(int id, int icodcli, decimal tarifa, string descrip, short principal, int? itipoexp)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Decimal, "tarifa", tarifa));
            parametros.Add(new Parametro(DbType.String, "descrip", descrip));
            parametros.Add(new Parametro(DbType.Int16, "principal", principal));
            parametros.Add(new Parametro(DbType.Int32, "itipoexp", itipoexp));
            return parametros;
        }

        public void crearTarifaTrabajador(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, short principal, int? itipoexp)
        {
            // The column list leaves out id, so the new row's id comes from the table definition,
            // and the 0 passed below is never used.
            string sql = " INSERT INTO [tarifastrabajador] (icodcli, tarifa, descrip, principal, itipoexp) VALUES (@icodcli, @tarifa, @descrip, @principal, @itipoexp) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTarifaTrabajador(0, icodcli, tarifa, descrip, principal, itipoexp));
        }

        public void cambiarTarifaTrabajador(string instancia, int numEmpresa, int id, int icodcli, decimal tarifa, string descrip, short principal, int? itipoexp)
        {
            // Rewrites every column including principal, so setting principal = 1 here does not
            // clear the flag on the worker's other rows; establecerTarifaPrincipal does that.
            string sql = " UPDATE [tarifastrabajador] SET icodcli = @icodcli, tarifa = @tarifa, descrip = @descrip, principal = @principal, itipoexp = @itipoexp WHERE id = @id ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTarifaTrabajador(id, icodcli, tarifa, descrip, principal, itipoexp));
        }

        public void eliminarTarifaTrabajador(string instancia, int numEmpresa, int id)
        {
            string sql = " DELETE [tarifastrabajador] WHERE id = @id ";

            // Only @id is referenced; the other arguments just fill the builder's fixed signature.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTarifaTrabajador(id, 0, 0, null, 0, null));
        }

        public void establecerTarifaPrincipal(string instancia, int numEmpresa, int id, int icodcli)
        {
            List<Parametro> parametros = crearParametrosTarifaTrabajador(id, icodcli, 0, null, 0, null);

            // Clearing all of the worker's flags first and then setting one leaves a single
            // principal row. Example: worker 3 has rows 5 and 7, with 7 principal; calling with id
            // 5 sets both to 0, then row 5 to 1. In the opposite order the flag just set would be
            // wiped.
            string sql = " UPDATE [tarifastrabajador] SET principal = 0 WHERE icodcli = @icodcli ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The icodcli condition means an id belonging to another worker matches nothing, which
            // leaves this worker with no principal row.
            sql = " UPDATE [tarifastrabajador] SET principal = 1 WHERE id = @id AND icodcli = @icodcli ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerTarifasTrabajador(string instancia, int numEmpresa, int icodcli, bool itipoexp)
        {
            // The bool does not pick a specific type: true keeps only rows tied to some file type,
            // false only untyped rows. The LEFT JOIN keeps rows whose code has no tipoexp match,
            // with tipoexp null. Principal rows come first, then ascending id.
            string sql = " SELECT T.*, TE.tipoexp FROM [tarifastrabajador] T LEFT JOIN [tipoexp] TE ON TE.codigo = T.itipoexp WHERE T.icodcli = @icodcli " +
                (itipoexp ? " AND T.itipoexp IS NOT NULL " : " AND T.itipoexp IS NULL ") +
                " ORDER BY T.principal DESC, T.id ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTarifaTrabajador(0, icodcli, 0, null, 0, null), new List<string>() { "id" });
        }

        public bool existeTarifaTipoExpedienteDeUsuario(string instancia, int numEmpresa, int icodcli, int? itipoexp)
        {
            // A null itipoexp switches to IS NULL, because in SQL an equality test against NULL
            // matches no row; a count above zero means a rate exists.
            string sql = " SELECT COUNT(*) FROM [tarifastrabajador] WHERE icodcli = @icodcli AND " + (itipoexp.HasValue ? "itipoexp = @itipoexp" : "itipoexp IS NULL");

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTarifaTrabajador(0, icodcli, 0, null, 0, itipoexp))) > 0;
        }

        public decimal? obtenerTarifaTipoExpedienteDeUsuario(string instancia, int numEmpresa, int icodcli, int itipoexp)
        {
            // When several rows match, the principal one wins, and ties go to the lowest id. The
            // return type is nullable because no row may match.
            string sql = " SELECT TOP 1 tarifa FROM [tarifastrabajador] WHERE icodcli = @icodcli AND itipoexp = @itipoexp ORDER BY principal DESC, id ";

            return FactoriaConexionSqlServer.getNullableDecimal(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTarifaTrabajador(0, icodcli, 0, null, 0, itipoexp)));
        }

        #endregion

        #region costetrabajador

        /// <summary>
        /// descrip and idTipoTarifaCoste are bound under the names sdescripcion and idTipoTarifa,
        /// which the costetrabajador statements reference.
        /// </summary>
        private List<Parametro> crearParametrosCosteTrabajador(int icodcli, decimal tarifa, string descrip, int idTipoTarifaCoste)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Decimal, "tarifa", tarifa));
            parametros.Add(new Parametro(DbType.String, "sdescripcion", descrip));
            parametros.Add(new Parametro(DbType.Int32, "idTipoTarifa", idTipoTarifaCoste));
            return parametros;
        }

        public void CrearCosteTrabajador(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, int idTipoTarifaCoste)
        {
            string sql = " INSERT INTO [costetrabajador] (icodcli, tarifa, sdescripcion, idTipoTarifa) VALUES (@icodcli, @tarifa, @sdescripcion, @idTipoTarifa) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCosteTrabajador(icodcli, tarifa, descrip, idTipoTarifaCoste));
        }

        public int CrearCosteTrabajadorId(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, int idTipoTarifaCoste)
        {
            // The trailing SELECT runs in the same batch, so SCOPE_IDENTITY yields the identity
            // created by this insert, and that value is returned as int.
            string sql = " INSERT INTO [costetrabajador] (icodcli, tarifa, sdescripcion, idTipoTarifa) VALUES (@icodcli, @tarifa, @sdescripcion, @idTipoTarifa) SELECT CAST(SCOPE_IDENTITY() AS int) ";

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCosteTrabajador(icodcli, tarifa, descrip, idTipoTarifaCoste)));
        }

        public void ActualizarCosteTrabajador(string instancia, int numEmpresa, int icodcli, decimal tarifa, string descrip, int idTipoTarifaCoste)
        {
            // Matches on worker and rate type rather than on id, so every row sharing that pair
            // gets the new rate and description.
            string sql = " UPDATE [costetrabajador] SET tarifa = @tarifa, sdescripcion = @sdescripcion WHERE icodcli = @icodcli AND idTipoTarifa = @idTipoTarifa ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCosteTrabajador(icodcli, tarifa, descrip, idTipoTarifaCoste));
        }

        public DataTable ObtenerListaCosteTrabajador(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT * FROM [costetrabajador] WHERE icodcli = @icodcli ORDER BY id ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCosteTrabajador(icodcli, 0, null, 0));
        }

        public DataTable ObtenerTarifasCosteTrabajador(string instancia, int numEmpresa, int icodcli, int idTipoTarifaCoste)
        {
            string sql = " SELECT * FROM [costetrabajador] WHERE icodcli = @icodcli AND idTipoTarifa = @idTipoTarifa ORDER BY id ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosCosteTrabajador(icodcli, 0, null, idTipoTarifaCoste));
        }

        public DataTable ObtenerCosteTrabajador(string instancia, int numEmpresa, int idCosteTrabajador)
        {
            string sql = " SELECT * FROM [costetrabajador] WHERE id = @id ";
            // Builds its own list because the cost builder has no id parameter.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idCosteTrabajador));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #endregion
    }
}
