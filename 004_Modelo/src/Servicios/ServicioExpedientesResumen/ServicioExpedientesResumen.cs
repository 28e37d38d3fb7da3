/*
 * Reads and updates the summary row of one expediente in expedienteresumen, keyed by inumexp and
 * iyear, on the company connection that ObtenerConfiguracion returns for the instance and company.
 * The lookup turns the first matching row into an expedienteresumen entity. Each recalculation is
 * a single UPDATE whose subqueries compute the totals inside the database. None of these methods
 * inserts a row, so if the summary row does not exist the updates change nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.Entidades.Generic;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioExpedientesResumen
{
    /// <summary>
    /// Servicio de resúmenes de expedientes.
    /// </summary>
    public class ServicioExpedientesResumen
    {
        /// <summary> Resumen calculado del expediente; null si no tiene </summary>
        public expedienteresumen buscarExpedienteresumen(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                string consulta = "SELECT * FROM expedienteresumen WHERE inumexp = @inumexp AND iyear = @iyear";
                List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", iyear) };
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
                // Only the first matching row is mapped. An empty result gives null, not an
                // exception.
                return tabla.Rows.Count > 0 ? GenericEntityHelper.FromDataRow<expedienteresumen>(tabla.Rows[0]) : null;
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log. Callers receive a new generic exception
                // that carries no inner exception.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el resumen del expediente");
            }
        }

        /// <summary>
        /// Recalcula el indicador totalCobrado del resumen del expediente: la suma de sus previsiones de cobro cobradas.
        /// </summary>
        public void RecalcularIndicadorTotalCobrado(Contexto.ContextoUsu contexto, int inumexp, int iyear, Dictionary<Gestor.GestorContextoSinCache.ConfiguracionGlobal, string> configuracionModulo)
        {
            // Only 'exp' previsiones of this expediente with a nonzero cobrado are summed, and a
            // null cobrado counts as 0. ISNULL around SUM writes 0 instead of NULL when none
            // match. For example, previsiones of 100 (cobrada) and 50 (pending) give totalCobrado
            // 100.
            string consulta = "UPDATE expedienteresumen SET totalCobrado = " +
                "(SELECT ISNULL(SUM(total), 0) FROM prevcobros WHERE origen = 'exp' AND inumexp = @inumexp AND iyear = @iyear AND ISNULL(cobrado, 0) <> 0) " +
                "WHERE inumexp = @inumexp AND iyear = @iyear";
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", iyear) };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Recalcula las provisiones del resumen del expediente a partir de sus cuentas: las
        /// provisiones solicitadas (VARIOS de subtipo solicitada) y el saldo de los demás VARIOS
        /// (salidas menos entradas), como los indicadores de totales de conceptos.
        /// </summary>
        public void RecalcularExpedientesresumen(string instancia, Dictionary<Gestor.GestorContextoSinCache.ConfiguracionGlobal, string> configuracionesGlobales, int numEmpresa, int? inumexp, int? iyear)
        {
            // Returns silently, writing nothing, when either key is null, zero or negative. For
            // example, iyear 0 returns at once.
            if (inumexp == null || iyear == null || inumexp <= 0 || iyear <= 0) return;
            // The shared filter ends with a space so that the AND appended after it in each
            // subquery stays valid SQL. It selects the VARIOS rows of cuencli related to this
            // expediente.
            string filtro = "FROM cuencli WHERE inumexprelacionado = @inumexp AND iyearrelacionado = @iyear AND stipo = 'VARIOS' ";
            // TotalProvSolicitadas sums fsalidaseuro of the rows with the solicitada subtipo.
            // saldovarios covers every other row: a positive fentradaseuro counts as its negative,
            // and otherwise fsalidaseuro counts. Rows with entrada 30 and salida 50 give saldo 20.
            // A row with both an entrada and a salida counts only its entrada. A null isubtipo is
            // compared as 0.
            string consulta = "UPDATE expedienteresumen SET " +
                "TotalProvSolicitadas = (SELECT ISNULL(SUM(fsalidaseuro), 0) " + filtro + "AND isubtipo = @solicitada), " +
                "saldovarios = (SELECT ISNULL(SUM(CASE WHEN ISNULL(fentradaseuro, 0) > 0 THEN -fentradaseuro ELSE ISNULL(fsalidaseuro, 0) END), 0) " + filtro + "AND ISNULL(isubtipo, 0) <> @solicitada) " +
                "WHERE inumexp = @inumexp AND iyear = @iyear";
            List<Parametro> parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "inumexp", inumexp.Value),
                new Parametro(DbType.Int32, "iyear", iyear.Value),
                new Parametro(DbType.Int32, "solicitada", ServicioFacturacion.ServicioFacturacion.IDX_PROV_SOLICITADA)
            };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Guarda los indicadores de ocupación del curso (plazas ocupadas y disponibles) en el resumen del expediente.
        /// </summary>
        public void ActualizarIndicadoresOcupacion(string instancia, int numEmpresa, int inumexp, int iyear, int plazasOcupadas, int? plazasDisponibles)
        {
            // Both columns are overwritten on every call. plazasDisponibles is passed through as
            // given, including null.
            string consulta = "UPDATE expedienteresumen SET plazasOcupadas = @plazasOcupadas, plazasDisponibles = @plazasDisponibles " +
                "WHERE inumexp = @inumexp AND iyear = @iyear";
            List<Parametro> parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "inumexp", inumexp),
                new Parametro(DbType.Int32, "iyear", iyear),
                new Parametro(DbType.Int32, "plazasOcupadas", plazasOcupadas),
                new Parametro(DbType.Int32, "plazasDisponibles", plazasDisponibles)
            };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
