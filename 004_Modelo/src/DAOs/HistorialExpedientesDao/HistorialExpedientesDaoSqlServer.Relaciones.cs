/*
 * Reads and writes the links between a case activity and other cases, and finds the case activity
 * billed through a client account. A case activity is keyed by inumexp, iyear, dfechaact and
 * linea. Each link row in segexprelexp adds the related case's inumexprel and iyearrel. The read
 * methods return one activity's links either as raw rows or joined to the case list columns.
 * asociar adds one link and desasociar drops them all, so a caller can rewrite an activity's full
 * set of links by deleting them all and then inserting each one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// The related-case rows (table segexprelexp) of the case activity inumexp/iyear, dfechaact,
        /// linea.
        /// </summary>
        public DataTable obtenerExpRelSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // dfechaact is passed with its time part unchanged, unlike the .Date used elsewhere.
            // Equality only matches if the value is exactly as stored.
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT * FROM segexprelexp WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea ", parametros);
        }

        /// <summary>
        /// The cases related to the case activity through segexprelexp, with the list columns.
        /// </summary>
        public DataTable obtenerExpedientesSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // The join follows the link to the related case (inumexprel/iyearrel), not to the
            // activity's own case. A link whose related case is missing from expedien drops out
            // because of the inner JOIN. The LEFT JOINs keep a case with no client or type,
            // leaving snombrecli or sTipoExp null.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT e.inumexp, e.iyear, e.expediente, e.descripcion, C.snombrecli, TP.tipoexp as sTipoExp, e.estado, e.dfechaalta FROM segexprelexp r " +
                " JOIN expedien e ON e.inumexp = r.inumexprel AND e.iyear = r.iyearrel " +
                " LEFT JOIN clientes C ON e.codcliente = C.icodcli LEFT JOIN tipoexp TP ON e.itipoexp = TP.codigo " +
                " WHERE r.inumexp = @inumexp AND r.iyear = @iyear AND r.dfechaact = @dfechaact AND r.linea = @linea ", parametros);
        }

        /// <summary>
        /// Inserts one link from the activity to case inumexprel/iyearrel. The statement does not
        /// check for an identical existing link first.
        /// </summary>
        public void asociarExpedienteSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int inumexprel, int iyearrel)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "inumexprel", inumexprel));
            parametros.Add(new Parametro(DbType.Int32, "iyearrel", iyearrel));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " INSERT INTO segexprelexp (inumexp, iyear, dfechaact, linea, inumexprel, iyearrel) VALUES (@inumexp, @iyear, @dfechaact, @linea, @inumexprel, @iyearrel) ", parametros);
        }

        /// <summary>
        /// Removes every link of the activity in one statement, not a single link. If the activity
        /// has no links, nothing changes.
        /// </summary>
        public void desasociarExpedientesSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM segexprelexp WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea ", parametros);
        }

        /// <summary>
        /// The case activity billed through client account icodcli, dfecha, linea (its fechacuentas
        /// and facturado point to that account), or null.
        /// </summary>
        public segexp obtenerActuacionExpedienteDeCuentaCliente(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // The client account key is matched against segexp's billing columns: dfecha fills
            // @fechacuentas and linea fills @facturado. The parameter names follow the columns,
            // not the arguments.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechacuentas", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "facturado", linea));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " SELECT TOP 1 * FROM segexp WHERE icodcli = @icodcli AND fechacuentas = @fechacuentas AND facturado = @facturado ", parametros);
            // Returns null when no activity points to the account. Only the first returned row is
            // parsed, and if several rows match, the query does not fix which one that is.
            return tabla.Rows.Count == 0 ? null : parsearSegexp(tabla.Rows[0]);
        }
    }
}
