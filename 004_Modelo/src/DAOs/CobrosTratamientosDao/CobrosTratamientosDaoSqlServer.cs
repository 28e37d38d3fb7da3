/*
 * Stores and reads three link tables (cobrosTratamientos, TratamientosCobros,
 * TratamientosFacturas) that tie treatment lines to payments, mutua collections and invoice
 * accounts, and runs read-only queries that total what was collected, invoiced or paid by a mutua
 * per treatment or per client. Every method first gets a connection string from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), then passes SQL plus a Parametro
 * list to FactoriaConexionSqlServer to run it. For each table, a private builder makes the
 * parameters that insert and update share, a private mapper turns a DataRow back into an entity,
 * and inserts return the new identity through an output parameter. The class holds no state
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;

namespace Modelo.DAOs.CobrosTratamientosDao
{
    /// <summary>
    /// Has no fields. Each call builds its own SQL text and parameter list and opens its work
    /// through the factory, so one instance can serve any number of companies or instances.
    /// </summary>
    public class CobrosTratamientosDaoSqlServer
    {
        //CobrosTratamientos

        private List<Parametro> crearParametrosCobrostratamientos(cobrosTratamientos cobrosTratamientos)
        {
            // Builds the parameters for both insert and update of a cobrosTratamientos row. The
            // names must match the @ placeholders in those statements. The id entry is what the
            // update's WHERE id = @id matches on, and the insert statement simply does not
            // reference it.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", cobrosTratamientos.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcliTratamiento", cobrosTratamientos.icodcliTratamiento));
            // The date columns are sent as DbType.DateTime, so the time of day is kept. Part of
            // the row's link key depends on this exact value.
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactTratamiento", cobrosTratamientos.dfechaactTratamiento));
            parametros.Add(new Parametro(DbType.Int32, "lineaTratamiento", cobrosTratamientos.lineaTratamiento));
            parametros.Add(new Parametro(DbType.Int32, "icodcliCobro", cobrosTratamientos.icodcliCobro));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactCobro", cobrosTratamientos.dfechaactCobro));
            parametros.Add(new Parametro(DbType.Int32, "lineaCobro", cobrosTratamientos.lineaCobro));
            return parametros;
        }

        /// <summary>
        /// Inserts one link row between a treatment line (icodcliTratamiento, dfechaactTratamiento,
        /// lineaTratamiento) and a collection line (icodcliCobro, dfechaactCobro, lineaCobro), and
        /// returns the identity the database assigns to it.
        /// </summary>
        public int crearCobrostratamientos(String instancia, int numEmpresa, cobrosTratamientos cobrosTratamientos)
        {
            // SCOPE_IDENTITY() runs in the same batch as the INSERT. It therefore returns the
            // identity made by this statement and not one made by a trigger on another table.
            string consulta = " INSERT INTO [cobrosTratamientos] " +
                              " (" +
                                  "  icodcliTratamiento,  " +
                                  "  dfechaactTratamiento,  " +
                                  "  lineaTratamiento,  " +
                                  "  icodcliCobro,  " +
                                  "  dfechaactCobro,  " +
                                  "  lineaCobro  " +
                              " )" +
                              " VALUES " +
                              " (" +
                                  "  @icodcliTratamiento,  " +
                                  "  @dfechaactTratamiento,  " +
                                  "  @lineaTratamiento,  " +
                                  "  @icodcliCobro,  " +
                                  "  @dfechaactCobro,  " +
                                  "  @lineaCobro  " +
                              " )" +
                              " SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is built as a SqlParameter and passed apart from the Parametro
            // list. Its Value can only be read after the call if the factory puts this same object
            // on the command it runs.
            SqlParameter parametroOut = new SqlParameter();
            parametroOut.DbType = DbType.Int32;
            parametroOut.ParameterName = "@idRetorno";
            parametroOut.Value = 0;
            parametroOut.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosCobrostratamientos(cobrosTratamientos), parametroOut);

            // Value holds the new id once the batch has run. The initial 0 is only a placeholder
            // set before execution.
            return Convert.ToInt32(parametroOut.Value);
        }

        /// <summary>
        /// Overwrites all six link columns of the row whose id matches the entity's id, with the
        /// values the entity holds now. The affected-row count is kept in result and not returned,
        /// so callers cannot tell whether any row matched.
        /// </summary>
        public void actualizarCobrostratamientos(String instancia, int numEmpresa, cobrosTratamientos cobrosTratamientos)
        {
            string consulta = " UPDATE [cobrosTratamientos] SET " +
                              "  icodcliTratamiento = @icodcliTratamiento,  " +
                              "  dfechaactTratamiento = @dfechaactTratamiento,  " +
                              "  lineaTratamiento = @lineaTratamiento,  " +
                              "  icodcliCobro = @icodcliCobro,  " +
                              "  dfechaactCobro = @dfechaactCobro,  " +
                              "  lineaCobro = @lineaCobro  " +
                              " WHERE " +
                              "  id = @id ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosCobrostratamientos(cobrosTratamientos));
        }

        /// <summary>
        /// Deletes the single link row with the given id. Because the count is not returned,
        /// deleting an id that does not exist looks the same as a successful delete.
        /// </summary>
        public void eliminarCobrostratamientos(String instancia, int numEmpresa, int id)
        {
            string consulta = " DELETE [cobrosTratamientos] " +
                              " WHERE " +
                              "  id = @id ";
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Maps a row from SELECT * back to the entity. Only id is read with Convert.ToInt32 and
        /// treated as required. Every other column goes through the factory's nullable helpers.
        /// </summary>
        private cobrosTratamientos getCobrostratamientosFromDataRow(DataRow fila)
        {
            cobrosTratamientos cobrosTratamientos = new cobrosTratamientos();
            cobrosTratamientos.id = Convert.ToInt32(fila["id"]);
            cobrosTratamientos.icodcliTratamiento = FactoriaConexionSqlServer.getNullableInt(fila["icodcliTratamiento"]);
            cobrosTratamientos.dfechaactTratamiento = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaactTratamiento"]);
            cobrosTratamientos.lineaTratamiento = FactoriaConexionSqlServer.getNullableInt(fila["lineaTratamiento"]);
            cobrosTratamientos.icodcliCobro = FactoriaConexionSqlServer.getNullableInt(fila["icodcliCobro"]);
            cobrosTratamientos.dfechaactCobro = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaactCobro"]);
            cobrosTratamientos.lineaCobro = FactoriaConexionSqlServer.getNullableInt(fila["lineaCobro"]);
            return cobrosTratamientos;
        }

        /// <summary>
        /// Looks up a link row by its id. When the query returns no rows the method returns null,
        /// so callers must check for null before using the result.
        /// </summary>
        public cobrosTratamientos buscarCobrostratamientos(String instancia, int numEmpresa, int id)
        {
            string consulta = " SELECT * FROM [cobrosTratamientos] " +
                              " WHERE " +
                              "  id = @id ";
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getCobrostratamientosFromDataRow(fila);
            }
            return null;
        }

        /// <summary>
        /// Despite its name, this method filters by odontogram rather than by client. It returns
        /// one row per treatment (idsegodont) whose total adds cash, invoiced and mutua amounts
        /// from vCobradoTratamiento, with each NULL counted as 0. Example: totalcobrado 50,
        /// totalfacturado NULL and totalcobradomutua 20 give a total of 70.
        /// </summary>
        public DataTable devolverCobradoCliente(string instancia, int numEmpresa, int idOdontograma)                      
        {
            // A treatment whose three amounts are all NULL is left out entirely. A treatment with
            // explicit zeros still appears, with a total of 0.
            string consulta = "select idsegodont as tratamiento,coalesce(totalcobrado,0)+coalesce(totalfacturado,0)+coalesce(totalcobradomutua,0) as total from vCobradoTratamiento where idOdontograma = @idOdontograma and (totalcobrado is not null or totalfacturado is not null or totalcobradomutua is not null) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return dt;
        }
        /// <summary>
        /// Sums the prevcobros totals for one client that are marked as collected and count toward
        /// the odontogram balance. The client is matched on inumexp. Because 'cli' has no wildcard,
        /// the LIKE acts as an equality test.
        /// </summary>
        public DataTable DevolverTotalCobradoCliente(string instancia, int numEmpresa, int iCodCli)
        {
            // SUM over no matching rows still produces one row, holding NULL. Callers therefore
            // always get a single-row table, and its value may be DBNull.
            string consulta = "select sum(total) as totalcobrado  from prevcobros where origen like 'cli' and cobrado = 1 and bSaldoOdontograma = 1 and inumexp=@icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", iCodCli));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return dt;
        }
        
        /// <summary>
        /// Sums fimporte from controlmutua for one client, but only rows flagged bSaldoOdontograma.
        /// As in DevolverTotalCobradoCliente, no matches give one row with a NULL sum.
        /// </summary>
        public DataTable DevolverTotalCobradoMutua(string instancia, int numEmpresa, int iCodCli)
        {
            string consulta = "select sum(fimporte) as totalcobrado  from controlmutua  where icodcli=@icodcli and bSaldoOdontograma = 1";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", iCodCli));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return dt;
        }

        /// <summary>
        /// Totals the discounted price of every treatment line for a client that is a treatment and
        /// counts toward the balance. Each price is reduced by the odontogram line's general budget
        /// discount percentage, and a NULL price or discount counts as 0. Example: price 200 with a
        /// discount of 10 adds 180.
        /// </summary>
        public DataTable DevolverTotalTratamientosCliente(string instancia, int numEmpresa, int iCodCli)
        {
            // The segodont and segcli rows are joined on the composite key icodcli, dfechaact and
            // linea. A treatment line without a matching segodont row adds nothing to the sum.
            string consulta = "SELECT sum((ISNULL(SC.precio,0)) * (1-(ISNULL(SO.dctoGeneralPresupuesto,0)/100))) as totaltratamiento from Segodont SO "+
                            "inner join segcli SC on SC.icodcli = SO.icodcli and SO.dfechaact = SC.dfechaact and SO.linea = SC.linea "+
                            " where SC.estratamiento =1 and saldotratamiento=1 and SC.icodcli=@icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", iCodCli));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return dt;
        }
        
        /// <summary>
        /// Returns the three raw amounts and their NULL-as-zero total for one treatment. Unlike
        /// devolverCobradoCliente, rows where all three amounts are NULL are kept, so a listed but
        /// unpaid treatment gives total 0. A treatment missing from the view gives an empty table.
        /// </summary>
        public DataTable ComprobarTratamiento(string instancia, int numEmpresa , int idSegodont)
        {
            string consulta = "select totalcobrado,totalfacturado,totalcobradomutua, coalesce(totalcobrado,0)+coalesce(totalfacturado,0)+coalesce(totalcobradomutua,0) as total from vCobradoTratamiento " +
                "where idsegodont = @idsegodont";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idSegodont", idSegodont));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return dt;
        }

        /// <summary>
        /// Computes the balance of one treatment line. It adds the cobrotratamiento amounts of
        /// collection lines linked to the treatment through cobrostratamientos, then adds the
        /// negative of the treatment's own price. Example: collections of 30 and 20 on a price of
        /// 100 give 50 + (-100) = -50, and a negative result means money is still owed.
        /// </summary>
        public DataTable Devolvertratamiento(string instancia, int numEmpresa, int iCodCli, DateTime fecha, int linea)
        {
            // The inner select gives one row per part. The outer sum(total) combines the two parts
            // into the single totalcobrado value.
            string consulta = "select sum(total) as totalcobrado from (select isnull(sum(isnull(cobrotratamiento,0)),0) as total from segcli " +
                              " s left join  cobrostratamientos c on s.linea=c.lineacobro and s.dfechaact=c.dfechaactcobro and s.icodcli=c.icodclicobro " +
                              " where s.bcobrotratamiento=1 and c.icodclitratamiento=@icodcli and c.dfechaactTratamiento=@fecha and c.lineatratamiento=@linea " +
                              "union select isnull(sum(isnull(-1*precio,0)),0) as total from segcli where icodcli = @icodcli and dfechaact=@fecha and linea=@linea) tbl ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", iCodCli));
            // Only the date part is sent, as DbType.Date. Comparing it with the dfechaact columns
            // therefore matches only stored values with no time of day.
            parametros.Add(new Parametro(DbType.Date, "fecha", fecha.Date));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return dt;
        }
        /// <summary>
        /// Returns the payment status text that the scalar function dbo.getEstadoCobro gives for a
        /// treatment line identified by client, date and line. The date is cut to the day before it
        /// is sent.
        /// </summary>
        public String obtenerEstadoTratamiento(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha)
        {
            string consulta = "select dbo.getEstadoCobro(@icodcli,@fecha,@linea)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Date, "fecha", fecha.Date));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            object res = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            string estado = "";
            // A NULL function result comes back as DBNull, which is not a String. Any non-string
            // or missing result therefore produces an empty string rather than an exception.
            if (res != null && res is String)
                estado = Convert.ToString(res);

            return estado;
        }
            /// <summary>
            /// Does the same as obtenerEstadoTratamiento, but identifies the treatment by its
            /// odontogram row id and uses dbo.getEstadoCobroTratamiento. An empty string means the
            /// function returned nothing usable.
            /// </summary>
            public String obtenerEstadoTratamientoOdontograma(string instancia, int numEmpresa, int idsegodont)
        {
            string consulta = "select dbo.getEstadoCobroTratamiento(@idsegodont)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
            object res = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            string estado = "";
            if (res != null && res is String)
                estado = Convert.ToString(res);

            return estado;
        }

        /// <summary>
        /// This overload differs from the earlier one only in parameter order (DateTime before
        /// linea), and the compiler picks between them by argument types. This one sends the full
        /// DateTime with its time of day, so the two overloads can give different results for the
        /// same line.
        /// </summary>
        public String obtenerEstadoTratamiento(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            string consulta = "select dbo.getEstadoCobro(@icodcli, @dfechaact, @linea)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            object res = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            string estado = "";
            if (res != null && res is String)
                estado = Convert.ToString(res);

            return estado;
        }
        /// <summary>
        /// Lists the client's billable treatment lines in one odontogram that are not yet fully
        /// paid. The rows are shaped with the same columns as other billable lines, using constant
        /// values such as categoria 'Actuación' and ibactu 1. Returns null rather than an empty
        /// table when nothing qualifies, so callers must check for null.
        /// </summary>
        public DataTable ObtenerTratamientosCliente(string instancia, int numEmpresa, int iCodCli,int idOdontograma)
        {
            // Because the WHERE clause keeps only bcobrotratamiento = 0, precio always takes the
            // else branch: the discounted price minus everything already collected, invoiced or
            // paid by the mutua. Example: price 200 with discount 10 and collections of 50 + 30
            // gives precio 100.
            string consulta = "select SO.id,SC.icodcli,SC.dfechaact,SC.linea,sactuacion,SC.tiempo,subusu,SO.referencia,"+
				"precio = case bcobrotratamiento when 1 then cobrotratamiento "+
				"else (precio*(1 - (ISNULL(dctoGeneralPresupuesto,0)/100)) - (ISNULL(vC.totalcobrado,0) + ISNULL(vC.totalcobradomutua,0) + ISNULL(vC.totalfacturado,0) )) end,"+
			    "unidad,SC.importe,fechacuentas,facturado,numfactura,subusufact,yearfact,serie,origenfact,null as inumexp,null as iyear,"+
			    "tiempoFact,tiempoNoFact,tiempoNeto,PrecioFact,PrecioNoFact,PrecioNeto,porcentaje,Cast(0.0 as float) as fcambio,"+
			    "acturealizada,fecharealizacion,horainiact,horafinact,campo6,campo7,SC.notas, 0 as idconcepto,'Actuación' categoria,"+
			    "(select top(1) persohono from config) as tipoconcepto, 1 as ibactu, 0 as idarticulo, 0 as bhonoarticulo, 0.0 as dcto, " +
			    "cast(bcobrotratamiento as integer) as bcobrotratamiento, cobrotratamiento, SO.cara, case when SO.info is null or SO.info like '' then convert(varchar, SO.diente) else " +
			    "case when SO.diente is not null and SO.diente > 0 then convert(varchar, SO.diente) + ',' else '' end + replace(SO.info, '|', ',') end as dientes " +
			    "from segcli SC "+
			    "inner join segodont SO "+
			    "on SC.icodcli = SO.icodcli and SC.dfechaact = SO.dfechaact and SC.linea = SO.linea "+
			    "inner join vCobradoTratamiento vC on Vc.idsegodont = SO.id "+
			    "where (facturable=1) and bcobrotratamiento= 0 " +
			    "and isnull(idbono,0)=0  " +
			    "and "+
			    "((ISNULL(vC.totalcobrado,0) + ISNULL(vC.totalcobradomutua,0) + ISNULL(vC.totalfacturado,0)) < SC.precio*(1 - (ISNULL(SO.dctoGeneralPresupuesto,0)/100)) "+
			    "or  ( (vC.totalcobrado is NULL) and (vC.totalcobradomutua is NULL) and (vC.totalfacturado is NULL))) " +
			    "and SC.icodcli=@icodcli and vC.idOdontograma = @idOdontograma " +
			    "order by dfechaact, horainiact";
            // The query keeps a line if the amounts received are below its discounted price, or if
            // all three amounts are NULL. It drops lines tied to a bono (idbono not 0), and its
            // inner join to vCobradoTratamiento drops lines missing from that view. The dientes
            // column is SO.diente alone when info is empty; otherwise it is SO.diente plus a comma
            // (when diente is above 0) followed by info with '|' turned into ','. Example: diente
            // 14 and info '15|16' give '14,15,16'.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", iCodCli));
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            
            // The result is ordered by dfechaact and then horainiact.
            if (dt.Rows.Count > 0)
            {
                return dt;
            }
            return null;
        }

        //TratamientosCobros

        private List<Parametro> crearParametrosTratamientoscobros(TratamientosCobros TratamientosCobros)
        {
            // Builds the parameters for inserting and updating a TratamientosCobros row, which
            // links one odontogram treatment (idsegodont) to a prevcobro line id and a mutua
            // collection id. The id entry is used only by the update's WHERE clause.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", TratamientosCobros.id));
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", TratamientosCobros.idsegodont));
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobro", TratamientosCobros.idlineprevcobro));
            parametros.Add(new Parametro(DbType.Int32, "idcobroMutua", TratamientosCobros.idcobroMutua));
            return parametros;
        }

        /// <summary>
        /// Inserts a treatment-to-collection link and returns the identity from SCOPE_IDENTITY(),
        /// which is read through the output parameter exactly as in crearCobrostratamientos.
        /// </summary>
        public int crearTratamientoscobros(String instancia, int numEmpresa, TratamientosCobros TratamientosCobros)
        {
            string consulta = " INSERT INTO [TratamientosCobros] " +
                              " (" +
                                  "  idsegodont,  " +
                                  "  idlineprevcobro,  " +
                                  "  idcobroMutua  " +
                              " )" +
                              " VALUES " +
                              " (" +
                                  "  @idsegodont,  " +
                                  "  @idlineprevcobro,  " +
                                  "  @idcobroMutua  " +
                              " )" +
                              " SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter parametroOut = new SqlParameter();
            parametroOut.DbType = DbType.Int32;
            parametroOut.ParameterName = "@idRetorno";
            parametroOut.Value = 0;
            parametroOut.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosTratamientoscobros(TratamientosCobros), parametroOut);

            // The returned id is the value SQL Server wrote to @idRetorno during the same batch as
            // the INSERT.
            return Convert.ToInt32(parametroOut.Value);
        }

        /// <summary>
        /// Rewrites all three link columns of the row with the entity's id. The affected-row count
        /// is not returned, so a missing id goes unreported.
        /// </summary>
        public void actualizarTratamientoscobros(String instancia, int numEmpresa, TratamientosCobros TratamientosCobros)
        {
            string consulta = " UPDATE [TratamientosCobros] SET " +
                              "  idsegodont = @idsegodont,  " +
                              "  idlineprevcobro = @idlineprevcobro,  " +
                              "  idcobroMutua = @idcobroMutua  " +
                              " WHERE " +
                              "  id = @id ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosTratamientoscobros(TratamientosCobros));
        }

        /// <summary>
        /// Deletes one TratamientosCobros row by id. Nothing is returned, whether or not a row was
        /// removed.
        /// </summary>
        public void eliminarTratamientoscobros(String instancia, int numEmpresa, int id)
        {
            string consulta = " DELETE [TratamientosCobros] " +
                              " WHERE " +
                              "  id = @id ";
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Maps a row back to the entity. Only id is converted as a required value, while
        /// idsegodont, idlineprevcobro and idcobroMutua go through the factory's nullable int
        /// helper.
        /// </summary>
        private TratamientosCobros getTratamientoscobrosFromDataRow(DataRow fila)
        {
            TratamientosCobros TratamientosCobros = new TratamientosCobros();
            TratamientosCobros.id = Convert.ToInt32(fila["id"]);
            TratamientosCobros.idsegodont = FactoriaConexionSqlServer.getNullableInt(fila["idsegodont"]);
            TratamientosCobros.idlineprevcobro = FactoriaConexionSqlServer.getNullableInt(fila["idlineprevcobro"]);
            TratamientosCobros.idcobroMutua = FactoriaConexionSqlServer.getNullableInt(fila["idcobroMutua"]);
            return TratamientosCobros;
        }

        /// <summary>
        /// Looks up a TratamientosCobros row by id. It returns null when there is no such row and
        /// otherwise maps the first row returned.
        /// </summary>
        public TratamientosCobros buscarTratamientoscobros(String instancia, int numEmpresa, int id)
        {
            string consulta = " SELECT * FROM [TratamientosCobros] " +
                              " WHERE " +
                              "  id = @id ";
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getTratamientoscobrosFromDataRow(fila);
            }
            return null;
        }

        //TratamientosFacturas

        private List<Parametro> crearParametrosTratamientosfacturas(TratamientosFacturas TratamientosFacturas)
        {
            // Builds the parameters for inserting and updating a TratamientosFacturas row, which
            // links a treatment to the account line (cuenta_icodcli, cuenta_linea, cuenta_dfecha)
            // it was invoiced on. The id entry serves only the update's WHERE clause.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", TratamientosFacturas.id));
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", TratamientosFacturas.idsegodont));
            parametros.Add(new Parametro(DbType.Int32, "cuenta_icodcli", TratamientosFacturas.cuenta_icodcli));
            parametros.Add(new Parametro(DbType.Int32, "cuenta_linea", TratamientosFacturas.cuenta_linea));
            // cuenta_dfecha goes as DbType.DateTime with its time part intact, because it is part
            // of the account line's key.
            parametros.Add(new Parametro(DbType.DateTime, "cuenta_dfecha", TratamientosFacturas.cuenta_dfecha));
            return parametros;
        }

        public int crearTratamientosfacturas(String instancia, int numEmpresa, TratamientosFacturas TratamientosFacturas)
        {
            string consulta = " INSERT INTO [TratamientosFacturas] " +
                              " (" +
                                  "  idsegodont,  " +
                                  "  cuenta_icodcli,  " +
                                  "  cuenta_linea,  " +
                                  "  cuenta_dfecha  " +
                              " )" +
                              " VALUES " +
                              " (" +
                                  "  @idsegodont,  " +
                                  "  @cuenta_icodcli,  " +
                                  "  @cuenta_linea,  " +
                                  "  @cuenta_dfecha  " +
                              " )" +
                              " SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter parametroOut = new SqlParameter();
            parametroOut.DbType = DbType.Int32;
            parametroOut.ParameterName = "@idRetorno";
            parametroOut.Value = 0;
            parametroOut.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosTratamientosfacturas(TratamientosFacturas), parametroOut);

            return Convert.ToInt32(parametroOut.Value);
        }

        /// <summary>
        /// Overwrites the four link columns of the row matching the entity's id. The count of
        /// affected rows is not returned.
        /// </summary>
        public void actualizarTratamientosfacturas(String instancia, int numEmpresa, TratamientosFacturas TratamientosFacturas)
        {
            string consulta = " UPDATE [TratamientosFacturas] SET " +
                              "  idsegodont = @idsegodont,  " +
                              "  cuenta_icodcli = @cuenta_icodcli,  " +
                              "  cuenta_linea = @cuenta_linea,  " +
                              "  cuenta_dfecha = @cuenta_dfecha  " +
                              " WHERE " +
                              "  id = @id ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosTratamientosfacturas(TratamientosFacturas));
        }

        /// <summary>
        /// Deletes one TratamientosFacturas row by id. The caller gets no result that shows whether
        /// a row existed.
        /// </summary>
        public void eliminarTratamientosfacturas(String instancia, int numEmpresa, int id)
        {
            string consulta = " DELETE [TratamientosFacturas] " +
                              " WHERE " +
                              "  id = @id ";
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Unlike the other two mappers, this one reads every column with Convert. Each column must
        /// therefore be non-null, because Convert.ToInt32 or Convert.ToDateTime on DBNull.Value
        /// throws InvalidCastException.
        /// </summary>
        private TratamientosFacturas getTratamientosfacturasFromDataRow(DataRow fila)
        {
            TratamientosFacturas TratamientosFacturas = new TratamientosFacturas();
            TratamientosFacturas.id = Convert.ToInt32(fila["id"]);
            TratamientosFacturas.idsegodont = Convert.ToInt32(fila["idsegodont"]);
            TratamientosFacturas.cuenta_icodcli = Convert.ToInt32(fila["cuenta_icodcli"]);
            TratamientosFacturas.cuenta_linea = Convert.ToInt32(fila["cuenta_linea"]);
            TratamientosFacturas.cuenta_dfecha = Convert.ToDateTime(fila["cuenta_dfecha"]);
            return TratamientosFacturas;
        }

        /// <summary>
        /// Looks up a TratamientosFacturas row by id, returning null when there is none and
        /// otherwise mapping the first row. A row with a NULL in any column makes the mapper throw
        /// instead of returning.
        /// </summary>
        public TratamientosFacturas buscarTratamientosfacturas(String instancia, int numEmpresa, int id)
        {
            string consulta = " SELECT * FROM [TratamientosFacturas] " +
                              " WHERE " +
                              "  id = @id ";
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getTratamientosfacturasFromDataRow(fila);
            }
            return null;
        }
    }
}
