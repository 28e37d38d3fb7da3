/*
 * Reads Fax entities on top of the generic DAO<Fax>: lookup by external id, the messages filed in
 * one folder-tree node, the attachment count, and whether a fax appears in either history table.
 * Hand-written queries run through FactoriaConexionSqlServer on the company connection from
 * Conexion, and rows are mapped with the inherited FromDataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.FaxDao
{
    public class FaxDaoSqlServer : DAO<Modelo.Entidades.Fax.Fax>
    {
        public Modelo.Entidades.Fax.Fax FindByIdExterno(string instancia, int numEmpresa, string id_externo)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id_externo", TipoComparacion.EQ, id_externo, DbType.String);
            return FindWhere(instancia, numEmpresa, filtro).FirstOrDefault();
        }

        public Modelo.Entidades.Fax.Fax[] ObtenerMensajesCarpeta(string instancia, int numEmpresa, int idCarpeta, SqlFilter filtro)
        {
            string consulta = "SELECT f.* FROM Fax f INNER JOIN FaxCarpetas fc ON fc.id_fax = f.id WHERE fc.id_faxarbolcarpetas = @idCarpeta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            // A null or empty filter leaves only the folder condition. Otherwise its WHERE text is
            // wrapped in parentheses, so its own OR clauses cannot escape the folder match, and
            // its parameters are appended after @idCarpeta.
            if (filtro != null && filtro.ParamsCount > 0)
            {
                consulta += " AND (" + filtro.CreateWhere() + ")";
                parametros.AddRange(filtro.CreateParams());
            }
            consulta += " ORDER BY f.fecha DESC";

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), consulta, parametros, null);
            return tabla.Rows.Cast<DataRow>().Select(FromDataRow).ToArray();
        }

        public int ObtenerCantidadAdjuntos(string instancia, int numEmpresa, int idFax)
        {
            string consulta = "SELECT COUNT(*) FROM FaxAdjuntos WHERE id_fax = @idFax";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idFax", idFax));
            // COUNT(*) always yields one row, so a fax without attachments gives 0 rather than an
            // empty result.
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Conexion(instancia, numEmpresa), consulta, parametros));
        }

        public bool EsFaxAsociado(string instancia, int numEmpresa, Modelo.Entidades.Fax.Fax fax)
        {
            // Both subqueries reuse @idFax, so one parameter serves the whole statement. Counts of
            // 0 and 2 add up to 2 and give true; only 0 in both tables gives false.
            string consulta = "SELECT (SELECT COUNT(*) FROM FaxHistorial WHERE id_fax = @idFax) + (SELECT COUNT(*) FROM FaxHistorialExpedientes WHERE id_fax = @idFax)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idFax", fax.id));
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Conexion(instancia, numEmpresa), consulta, parametros)) > 0;
        }
    }
}
