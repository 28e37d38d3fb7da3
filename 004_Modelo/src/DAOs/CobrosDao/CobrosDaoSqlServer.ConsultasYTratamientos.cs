/*
 * Reads and updates payment forecasts in the prevcobros table, together with their lines, attached
 * files, treatment links and remittance lines. Every method gets the company connection from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa) and runs a single statement
 * through FactoriaConexionSqlServer: the read call for SELECTs and the write call for UPDATE and
 * DELETE. Values are bound as typed Parametro entries, except the id list in
 * obtenerIdCobroOrdenado, which is written into the SQL text. The methods share no state beyond
 * the query strings declared here.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Modelo.Configuracion;

#pragma warning disable CS0107

namespace Modelo.DAOs.CobrosDao {
    public partial class CobrosDaoSqlServer {

        /// <summary>
        /// Listing query that joins each forecast to its invoice, remittance line and remittance,
        /// sub-user, centre, related case file and attachment count, where {0} is filled with 14 as
        /// the cliadjun origin filter. Derived columns: importecobrado is total when cobrado is 1
        /// and 0 when cobrado is null, so total 120 gives 120 or 0. tipoFact is 0 for factura 1,
        /// tipoprof for factura 2, and null otherwise. The related case file takes the forecast's
        /// value before the invoice's and turns zero into null, so P null with F 45 gives 45.
        /// lineaRemesa is -1 and susuario is 'Despacho' when nothing matches, and a forecast with
        /// several remittance lines appears once per line.
        /// </summary>
        public static readonly String CONSULTA_LISTADO_PREVCOBROS =
                String.Format(@"SELECT P.id, P.fechaingreso, P.fecha, P.concepto, P.formapago, P.total, 
					P.cobrado, P.fechacobro, P.impagado, P.importeimpagado, P.fechaimpagado, P.tipoimpago, P.facturar,
					ISNULL(P.cobrado, 0) * P.total as importecobrado,
					P.serie, P.inumfactura, P.yearfact, P.codsubusu, P.diariocobro, P.diarioimpagado, P.ctacliente, P.nombrecli,P.inumexp,P.iyear,
					CASE WHEN P.factura = 1 THEN 0 WHEN P.factura = 2 THEN P.tipoprof ELSE NULL END as tipoFact,
					ISNULL(LR.linea, -1) AS lineaRemesa, LR.fecha AS fechaRemesa, R.banco, 
					ISNULL(S.nombre, 'Despacho') AS susuario, P.lineacobro, P.subusufact, P.asientoimpagado, P.asientocobro, P.lineaimpagado, P.lineacobro,
					P.yearcontacobro, P.yearcontaimpagado, C.sdescripcion as centro, adj.numadj,
					CASE WHEN ISNULL(P.inumexprelacionado,ISNULL(F.inumexprelacionado,0)) > 0 THEN ISNULL(P.inumexprelacionado,ISNULL(F.inumexprelacionado,0)) ELSE null END AS inumexprelacionado,
					CASE WHEN ISNULL(P.iyearrelacionado,ISNULL(F.iyearrelacionado,0)) > 0 THEN ISNULL(P.iyearrelacionado,ISNULL(F.iyearrelacionado,0)) ELSE null END AS iyearrelacionado,
                    P.inumcobro, P.factura,p.alcobro, E.expediente as numExpediente, E.descripcion as descExpediente 
				FROM prevcobros P 
				LEFT JOIN facturas F 
					ON P.inumfactura = F.inumfactura and P.yearfact = F.yearfact and P.subusufact = F.codsubusu AND P.serie = F.serie
				LEFT JOIN linereme LR 
					ON P.id = LR.idprevcobros 
				LEFT JOIN remesas R 
					ON R.idremesa = LR.idremesa 
				LEFT JOIN subusu S 
					ON S.icodsubusu = P.codsubusu 
				LEFT JOIN centrospredef C
					ON P.idcentros = C.id
				LEFT JOIN expedien E
					ON CASE WHEN ISNULL(P.inumexprelacionado,ISNULL(F.inumexprelacionado,0)) > 0 THEN ISNULL(P.inumexprelacionado,ISNULL(F.inumexprelacionado,0)) ELSE null END = E.inumexp and CASE WHEN ISNULL(P.iyearrelacionado,ISNULL(F.iyearrelacionado,0)) > 0 THEN ISNULL(P.iyearrelacionado,ISNULL(F.iyearrelacionado,0)) ELSE null END = E.iyear
				LEFT JOIN
				(SELECT idprevcobro,COUNT(*) as numadj from cliadjun
				WHERE origen = {0} and idprevcobro is not null
					GROUP BY idprevcobro) as adj
					ON P.id = adj.idprevcobro", 14);

        private String consultaPrevisionCobro = "SELECT * ";

        /// <summary>
        /// Column list over controlmutua that ends with a space after the table name, so any clause
        /// concatenated onto it stays separated.
        /// </summary>
        private String consultaCobroMutua = @"SELECT id, dfecha, icodcli, snombrecli, icodmutua, snombremutua, numvolante, fimporte,
			facturar, facturado, inumfactura, yearfact, codsubusu, serie, dfechafact, cobrado, dfechacobro,
			dfechaact, lineaact, sactuacion, linefact, cobrar, subusu, bSaldoOdontograma, tipoOdontograma, idarticulo, ctaingreso, ctaiva, ctairpf
			FROM controlmutua ";

		/// <summary>
		/// Sets the concept of the forecast line with this id; an id that matches nothing changes
		/// no row, and nothing is reported back.
		/// </summary>
		public void actualizarConceptoLinePrevisionCobro(String instancia, int numEmpresa, int id, String concepto) {
			string query = "UPDATE lineprevcobros SET  concepto = @concepto WHERE id = @id";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			parametros.Add(new Parametro(DbType.String, "concepto", concepto));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

		}

		/// <summary>
		/// Removes only the link rows that match both the treatment id and the forecast line id.
		/// </summary>
		public void eliminarTratamientosCobros(String instancia, int numEmpresa, int idsegodont, int idlineprevcobro) {
			string query = "DELETE from TratamientosCobros WHERE idsegodont = @idsegodont " +
				" and idlineprevcobro = @idlineprevcobro ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
			parametros.Add(new Parametro(DbType.Int32, "idlineprevcobro", idlineprevcobro));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
		}

		/// <summary>
		/// Returns the treatment id from the first link row found for the forecast line, or null
		/// when there is none; with several rows and no ORDER BY, which row comes first is not
		/// fixed.
		/// </summary>
		public int? GetIdTratamientosCobrosDeLineaCobro(String instancia, int numEmpresa, int idlineprevcobros) {
			string query = " select idsegodont "+
						" from tratamientoscobros " +
						" where idlineprevcobro = @idlineprevcobros ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprevcobros));
			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
				ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
				query,
				parametros,
				null
				);

			int? retorno = null;
			if (dt.Rows.Count > 0) { 
				retorno = Convert.ToInt32(dt.Rows[0]["idsegodont"]);
			}

			return retorno;
		}

		public void borrarAdjuntoPrevisionCobro(String instancia, int numEmpresa, int idAdjun) {
			String sql = "DELETE cliadjun WHERE idAdjun = @idAdjun";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
			SqlParameter parametroSalida = null;
			// The output parameter passed is null, so the call only runs the delete.
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, parametroSalida);
		}

        public System.Data.DataTable obtenerIdCobroOrdenado(String instancia, int numEmpresa, List<int> listaId, Boolean ordenarporfechacobro = false) {
            System.Data.DataTable dataTable = new System.Data.DataTable();
			// The ids are joined into the text, so [3, 7] becomes "id IN (3,7)".
			String sql = "select id,inumcobro from prevcobros where " + String.Format(" id IN ({0}) ", String.Join(",", listaId));
			// With the flag, only collected forecasts are kept, ordered by collection date and
			// then id. Without it, all listed ids are ordered by entry date, date and id, so ties
			// always resolve by id.
			if (ordenarporfechacobro)
				sql += " and cobrado=1 order by fechacobro,id ";
			else
				sql += "order by fechaingreso,fecha,id ";

            List<Parametro> parametros = new List<Parametro>();
            dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return dataTable;
        }

        public Boolean actualizarINumCobro(String instancia, int numEmpresa, int id, int inumcobro)
        {
            string query = "update prevcobros set inumcobro = @inumcobro where id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "inumcobro", inumcobro));
            int numFilas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            // True when the update touched at least one row, that is, when the id exists.
            return numFilas >= 1;
        }

		/// <summary>
		/// Expects the forecast to exist, because row 0 is read without a count check. It returns
		/// true only for a forecast that carries the odontogram collection mark and is not yet
		/// collected.
		/// </summary>
		public Boolean tieneMarcaCobroOdontograma(string instancia, int numEmpresa, int id) {
			Boolean retorno = false;
			string query = "select cobroodontograma,cobrado from prevcobros where id =@id ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

			// A null cobrado counts as not collected and a null mark counts as unset, so cobrado
			// null with the mark set gives true.
			int cobrado = dt.Rows[0]["cobrado"] is DBNull ? 0 : Convert.ToInt32(dt.Rows[0]["cobrado"]);
			Boolean cobroodontograma = dt.Rows[0]["cobroodontograma"] is DBNull ? false : Convert.ToBoolean(dt.Rows[0]["cobroodontograma"]);
			retorno = cobrado == 0 && cobroodontograma;

			return retorno;
		}

		public Boolean EsPrevCobroReciboRemesado(string instancia, int numEmpresa, int id) {
			String queryCob = " select nrecibo from linereme where idprevcobros=@id ";
			List<Parametro> parametrosCob = new List<Parametro>();
			parametrosCob.Add(new Parametro(DbType.Int32, "id", id));
			DataTable dataTableCobro = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), queryCob, parametrosCob);

			// Any remittance line that references the forecast makes it count as remitted,
			// whatever its receipt number.
			return dataTableCobro.Rows.Count > 0;
		}

		public Int32? BuscarLineaCobroDePrevision(string instancia, int numEmpresa, int idprevcobro)
        {
            string query = "SELECT lineacobro from prevcobros where id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idprevcobro));
			DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
			Int32? retorno = null;
			// Null both when the forecast does not exist and when it has no collection line.
			if (dataTable.Rows.Count > 0 && !(dataTable.Rows[0]["lineacobro"] is DBNull))
			{
                retorno = Convert.ToInt32(dataTable.Rows[0]["lineacobro"]);
			}
			return retorno;
		}
	}
}
