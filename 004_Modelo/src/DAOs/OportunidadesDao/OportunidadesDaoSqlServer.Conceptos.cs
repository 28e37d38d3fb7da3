/*
 * Reads and writes the lines of an opportunity in the oporcuentas table, against the company
 * database picked by instancia and numEmpresa. Each line is found by icodcli, dfecha and linea,
 * and update and delete also match icodopor. getOporcuentasFromDataRow turns a SELECT * row into
 * an oporcuentas object, and crearParametrosConcepto turns one back into the named parameters used
 * by the INSERT and UPDATE. New line numbers come from a MAX(linea)+1 read, run as a separate
 * query before the write. The last two methods match lines to the derechos fee table, one to test
 * for a link and one to recompute prices.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Utilidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;

namespace Modelo.DAOs.OportunidadesDao
{
    public partial class OportunidadesDaoSqlServer
    {
        /// <summary>
        /// Needs a row holding every column read here, and SELECT * on oporcuentas supplies them;
        /// extra columns such as usuario are ignored, while a missing one makes the DataRow indexer
        /// throw. icodcli, dfecha and linea are converted directly, so a DBNull in any of them
        /// throws rather than giving null.
        /// </summary>
        public oporcuentas getOporcuentasFromDataRow(DataRow fila)
        {
            oporcuentas concepto = new oporcuentas();
            concepto.icodcli = Convert.ToInt32(fila["icodcli"]);            
            concepto.dfecha = Convert.ToDateTime(fila["dfecha"]);
            concepto.linea = Convert.ToInt32(fila["linea"]);
            concepto.icodopor = FactoriaConexionSqlServer.getNullableInt(fila["icodopor"]);
            concepto.unidades = FactoriaConexionSqlServer.getNullableDecimal(fila["unidades"]);
            // precio is the one non-key value that turns DBNull into 0 instead of going through a
            // nullable helper. A stored NULL therefore comes back as 0, and it is written back as
            // 0 on the next update.
            concepto.precio = fila["precio"] != DBNull.Value ? Convert.ToDecimal(fila["precio"]) : 0;
            concepto.prevision = FactoriaConexionSqlServer.getNullableDouble(fila["prevision"]);
            concepto.oportunidad = FactoriaConexionSqlServer.getNullableString(fila["oportunidad"]);
            concepto.icodusu = FactoriaConexionSqlServer.getNullableInt(fila["icodusu"]);
            concepto.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            concepto.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            concepto.facturar = FactoriaConexionSqlServer.getNullableShort(fila["facturar"]);
            concepto.importecierre = FactoriaConexionSqlServer.getNullableDecimal(fila["importecierre"]);
            concepto.tipocuenta = FactoriaConexionSqlServer.getNullableString(fila["tipocuenta"]);
            concepto.dctolinea = FactoriaConexionSqlServer.getNullableDecimal(fila["dctolinea"]);
            concepto.totaldctoeuro = FactoriaConexionSqlServer.getNullableDouble(fila["totaldctoeuro"]);
            concepto.totaltarifa = FactoriaConexionSqlServer.getNullableDouble(fila["totaltarifa"]);
            concepto.bmodifimporte = FactoriaConexionSqlServer.getNullableShort(fila["bmodifimporte"]);

            concepto.idsegodont = FactoriaConexionSqlServer.getNullableInt(fila["idsegodont"]);
            concepto.idsegclider = FactoriaConexionSqlServer.getNullableInt(fila["idsegclider"]);
            concepto.idartstock = FactoriaConexionSqlServer.getNullableInt(fila["idartstock"]);
            concepto.indicehono = FactoriaConexionSqlServer.getNullableInt(fila["indicehono"]);
            concepto.ordenhono = FactoriaConexionSqlServer.getNullableInt(fila["ordenhono"]);
            concepto.descriphono = FactoriaConexionSqlServer.getNullableString(fila["descriphono"]);
            concepto.bselloteauto = FactoriaConexionSqlServer.getNullableShort(fila["bselloteauto"]);
            concepto.lote = FactoriaConexionSqlServer.getNullableString(fila["lote"]);
            concepto.bmovstock = FactoriaConexionSqlServer.getNullableShort(fila["bmovstock"]);
            concepto.idalmacen = FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]);
            return concepto;
        }
        /// <summary>
        /// Parameter names must match the @ placeholders in crearConcepto's INSERT and
        /// actualizarConcepto's UPDATE, which both use this list. actualizarConcepto appends
        /// old_dfecha and old_linea after it. Nullable fields are passed as they are, so the
        /// handling of null is left to Parametro.
        /// </summary>
        private List<Parametro> crearParametrosConcepto(oporcuentas oporcuentas)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oporcuentas.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", oporcuentas.dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", oporcuentas.linea));
            parametros.Add(new Parametro(DbType.Int32, "icodopor", oporcuentas.icodopor));
            parametros.Add(new Parametro(DbType.Decimal, "unidades", oporcuentas.unidades));
            parametros.Add(new Parametro(DbType.Decimal, "precio", oporcuentas.precio));
            parametros.Add(new Parametro(DbType.Double, "prevision", oporcuentas.prevision));
            parametros.Add(new Parametro(DbType.String, "oportunidad", oporcuentas.oportunidad));
            parametros.Add(new Parametro(DbType.Int32, "icodusu", oporcuentas.icodusu));
            parametros.Add(new Parametro(DbType.String, "notas", oporcuentas.notas));
            parametros.Add(new Parametro(DbType.String, "referencia", oporcuentas.referencia));
            parametros.Add(new Parametro(DbType.Int16, "facturar", oporcuentas.facturar));
            parametros.Add(new Parametro(DbType.Decimal, "importecierre", oporcuentas.importecierre));
            parametros.Add(new Parametro(DbType.String, "tipocuenta", oporcuentas.tipocuenta));
            parametros.Add(new Parametro(DbType.Decimal, "dctolinea", oporcuentas.dctolinea));
            parametros.Add(new Parametro(DbType.Double, "totaldctoeuro", oporcuentas.totaldctoeuro));
            parametros.Add(new Parametro(DbType.Double, "totaltarifa", oporcuentas.totaltarifa));
            parametros.Add(new Parametro(DbType.Int16, "bmodifimporte", oporcuentas.bmodifimporte));
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", oporcuentas.idsegodont));
            parametros.Add(new Parametro(DbType.Int32, "idsegclider", oporcuentas.idsegclider));
            parametros.Add(new Parametro(DbType.Int32, "idartstock", oporcuentas.idartstock));
            parametros.Add(new Parametro(DbType.Int32, "indicehono", oporcuentas.indicehono));
            parametros.Add(new Parametro(DbType.Int32, "ordenhono", oporcuentas.ordenhono));
            parametros.Add(new Parametro(DbType.String, "descriphono", oporcuentas.descriphono));
            parametros.Add(new Parametro(DbType.Int16, "bselloteauto", oporcuentas.bselloteauto));
            parametros.Add(new Parametro(DbType.String, "lote", oporcuentas.lote));
            parametros.Add(new Parametro(DbType.Int16, "bmovstock", oporcuentas.bmovstock));
            parametros.Add(new Parametro(DbType.Int32, "idalmacen", oporcuentas.idalmacen));
            return parametros;
        }
        /// <summary>
        /// Whatever linea the caller set is replaced before the insert. The object is changed in
        /// place, so after the call the caller can read the number the row was stored under.
        /// </summary>
        public void crearConcepto(String instancia, int numEmpresa, oporcuentas oporcuentas)
        {
            // The maximum is taken over every line of the client across all dates. Only @icodcli
            // appears in the text, so the dfecha parameter added below has no effect on the
            // result.
            String query = "SELECT MAX(linea) as 'maxcodigo' FROM oporcuentas WHERE icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oporcuentas.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", oporcuentas.dfecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            oporcuentas.linea = (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;
            List<Parametro> parametersQuery = crearParametrosConcepto(oporcuentas);
            // Columns and placeholders are listed in the same order as crearParametrosConcepto,
            // and all twenty-eight are written, including the key fields icodcli, dfecha and
            // linea.
            query = @"INSERT INTO oporcuentas (icodcli,dfecha, linea, icodopor, unidades, precio,prevision, oportunidad,icodusu,notas, referencia, facturar, importecierre, tipocuenta,      dctolinea,      totaldctoeuro,      totaltarifa, bmodifimporte, idsegodont, idsegclider, 
					   idartstock,indicehono,ordenhono,descriphono,
					   bselloteauto,lote,bmovstock,idalmacen
				) VALUES (@icodcli,@dfecha, @linea, @icodopor, @unidades, @precio, @prevision, @oportunidad, @icodusu, @notas, @referencia, @facturar, @importecierre, @tipocuenta,      @dctolinea,      @totaldctoeuro,      @totaltarifa, @bmodifimporte, @idsegodont, @idsegclider,
					   @idartstock,@indicehono,@ordenhono,@descriphono,
					   @bselloteauto,@lote,@bmovstock,@idalmacen 
				)";

            int salida = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
        }
        /// <summary>
        /// old_fecha is the date the row was stored under before the edit. Pass null when the date
        /// was not changed, and the current dfecha then serves as the lookup key.
        /// </summary>
        public void actualizarConcepto(string instancia, int numEmpresa, oporcuentas oporcuentas, DateTime? old_fecha)
        {
            // Saved before linea can be renumbered below, because the WHERE clause has to find the
            // row under its stored number, not the new one.
            int old_linea = oporcuentas.linea;
            // A line is renumbered only when its date really moves. Passing the same date, or
            // null, keeps linea as it is.
            if (old_fecha.HasValue && old_fecha.Value != oporcuentas.dfecha)
            {
                oporcuentas.linea = this.calcularSiguienteLineaConceptos(instancia, numEmpresa, oporcuentas.icodcli, oporcuentas.dfecha);
            }            
            List<Parametro> parametersQuery = crearParametrosConcepto(oporcuentas);
            // The conditional expression gives a DateTime?, and when old_fecha has no value it
            // falls back to the current dfecha, so the match uses the date already on the object.
            parametersQuery.Add(new Parametro(DbType.DateTime, "old_dfecha", old_fecha.HasValue ? old_fecha : oporcuentas.dfecha));            
            parametersQuery.Add(new Parametro(DbType.Int32, "old_linea", old_linea));
            // The SET list leaves out icodcli and icodopor, so they serve only to find the row and
            // never change. If no row matches the old key, nothing is updated.
            String query = @"UPDATE oporcuentas SET dfecha = @dfecha, linea = @linea, unidades = @unidades, precio = @precio , prevision = @prevision, oportunidad = @oportunidad, icodusu = @icodusu , notas = @notas, referencia = @referencia, facturar = @facturar, importecierre = @importecierre, tipocuenta = @tipocuenta,      dctolinea = @dctolinea,      totaldctoeuro = @totaldctoeuro,      totaltarifa = @totaltarifa, bmodifimporte = @bmodifimporte, 
					   idsegodont = @idsegodont, idsegclider = @idsegclider,
					   idartstock = @idartstock, indicehono = @indicehono,
					   ordenhono = @ordenhono, descriphono = @descriphono,
					   bselloteauto = @bselloteauto, lote = @lote, bmovstock = @bmovstock, idalmacen = @idalmacen
				 WHERE icodcli = @icodcli AND dfecha = @old_dfecha AND linea = @old_linea AND icodopor = @icodopor";

            int salida = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
        }
        /// <summary>
        /// All four values must match a stored row. Deleting a line that does not exist removes
        /// nothing, and this method raises no error for it.
        /// </summary>
        public void borrarConcepto(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, int icodopor)
        {
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametersQuery.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametersQuery.Add(new Parametro(DbType.Int32, "linea", linea));
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            String query = "DELETE FROM oporcuentas WHERE icodcli = @icodcli AND dfecha = @dfecha AND linea = @linea AND icodopor = @icodopor";
            int salida = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
        }
        /// <summary>
        /// Deletes every line of the opportunity, whatever its client or date.
        /// </summary>
        public void borrarTodosConceptos(String instancia, int numEmpresa, int icodopor)
        {
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));            
            String query = "DELETE FROM oporcuentas WHERE icodopor = @icodopor";
            int salida = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
        }
        /// <summary>
        /// icodopor is optional. When it is null, the lookup uses only client, date and line, and
        /// it returns the first row found.
        /// </summary>
        public oporcuentas buscarConcepto(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, int? icodopor)
        {
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametersQuery.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametersQuery.Add(new Parametro(DbType.Int32, "linea", linea));
            // The parameter and the extra AND clause below are added under the same condition, so
            // the query never names @icodopor without binding it.
            if (icodopor != null)
                parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor.Value));
            String query = "SELECT * FROM oporcuentas WHERE icodcli = @icodcli AND dfecha = @dfecha AND linea = @linea ";
            if (icodopor != null)
                query += " AND icodopor = @icodopor ";
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);

            // Only the first row is mapped, even when the looser lookup without icodopor matches
            // more than one.
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getOporcuentasFromDataRow(fila);                
            }
            else
            {
                
                // A null icodopor adds nothing after the last space of the message. The exception
                // type comes from System.Management.Instrumentation, so callers must catch that
                // type to handle a missing line.
                throw new InstanceNotFoundException("Concepto no encontrado " + icodcli + " " + dfecha.ToShortDateString() + " " + linea + " " + icodopor);
            }
        }
        /// <summary>
        /// Gives typed objects. obtenerConceptosOportunidad returns the same lines as a DataTable
        /// with an added usuario column.
        /// </summary>
        public List<oporcuentas> buscarConceptosOportunidad(String instancia, int numEmpresa, int icodopor)
        {
            String query = "SELECT * FROM oporcuentas WHERE icodopor = @icodopor";
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
            List<oporcuentas> conceptos = new List<oporcuentas>();
            foreach (DataRow fila in dt.Rows)
            {                
                conceptos.Add(this.getOporcuentasFromDataRow(fila));
            }
            return conceptos;
        }
        public DataTable obtenerConceptosOportunidad(String instancia, int numEmpresa,int icodopor)
        {
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            // The left join keeps lines whose icodusu finds no subusu row, and usuario is NULL for
            // them.
            String query = @"SELECT oporcuentas.* , subusu.nombre as usuario
								FROM oporcuentas 
								left join subusu on subusu.icodsubusu = icodusu
								WHERE icodopor = @icodopor ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
        }
        public int NumeroConceptosOportunidad(String instancia, int numEmpresa, int icodopor)
        {            
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            String query = @"SELECT count(1)
								FROM oporcuentas 
								left join subusu on subusu.icodsubusu = icodusu
								WHERE icodopor = @icodopor ";
            // count(1) returns exactly one row, so Rows[0][0] is always there and is 0 for an
            // opportunity with no lines.
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery).Rows[0][0]);
        }
        /// <summary>
        /// Rows in segcli that point at the opportunity keep existing, and only their icodopor link
        /// is set to NULL.
        /// </summary>
        public void quitarAsociacionOporActuaciones(String instancia, int numEmpresa, int icodopor)
        {
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            String query = "update segcli set icodopor=null WHERE icodopor = @icodopor";
            int salida = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
        }

        /// <summary>
        /// Unlike the count in crearConcepto, this maximum is limited to one client and one date.
        /// That is the numbering actualizarConcepto needs when a line moves to another day.
        /// </summary>
        private int calcularSiguienteLineaConceptos(string instancia, int numEmpresa, int icodcli, DateTime dfecha)
        {
            String query = "SELECT MAX(linea) as 'maxcodigo' FROM oporcuentas WHERE icodcli = @icodcli AND dfecha = @dfecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;
        }


        public bool tieneConceptosAsociadosAHonorarios(String instancia, int numEmpresa, int icodopor)
        {
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            // Same key match as actualizarTarifa, and der.codigo is not null keeps only lines that
            // really find a derechos row. True means at least one line of the opportunity is tied
            // to the fee table.
            String query = @"select oc.icodopor from oporcuentas oc left join (select cast(indice as varchar) + '-' + cast(orden as varchar) + '-' + descripcion as codigo, importe from derechos) der on der.codigo = cast(oc.indicehono as varchar) + '-' + cast(oc.ordenhono as varchar) + '-' + oc.oportunidad where oc.indicehono is not null and oc.ordenhono is not null and oc.icodopor = @icodopor and der.codigo is not null";            
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
            // The select returns one row for each linked line, so any row at all means true. The
            // count itself is not returned.
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// When dctolinea is NULL, totaldctoeuro becomes NULL while coalesce treats the discount as
        /// 0 inside importecierre. With importe 40, unidades 2 and no discount, that gives
        /// prevision 80 and importecierre 80. A NULL unidades leaves prevision, totaldctoeuro and
        /// importecierre all NULL.
        /// </summary>
        public int actualizarTarifa(String instancia, int numEmpresa, int icodopor)
        {
            List<Parametro> parametersQuery = new List<Parametro>();
            parametersQuery.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            // Refreshes every line of the opportunity whose indicehono and ordenhono are both set,
            // matching a derechos row on "indice-orden-descripcion" against
            // "indicehono-ordenhono-oportunidad". With importe 50, unidades 3 and dctolinea 10:
            // precio 50, prevision 150, totaldctoeuro 15, importecierre 135. Because the join is an
            // inner join, a line with no matching derechos row keeps its precio, prevision and
            // totals. Returns the number of rows the update reports.
            String query = @"update oc set oc.precio = der.importe, prevision = (der.importe * unidades), totaldctoeuro = (((der.importe * unidades) * dctolinea) / 100), importecierre = (der.importe * unidades) - coalesce((((der.importe * unidades) * dctolinea) / 100),0) from oporcuentas oc inner join (select cast(indice as varchar) + '-' + cast(orden as varchar) + '-' + descripcion as codigo, importe from derechos) der on der.codigo = cast(oc.indicehono as varchar) + '-' + cast(oc.ordenhono as varchar) + '-' + oc.oportunidad where oc.indicehono is not null and oc.ordenhono is not null and oc.icodopor = @icodopor";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametersQuery);
        }

        
    }
}
