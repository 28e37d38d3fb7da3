/*
 * Builds and runs SQL Server queries over odontogram treatments (segodont), their linked
 * appointment lines (segcli), payment forecasts, insurer charges and invoices, and returns the
 * results as DataTables. Three base SELECT texts are kept as fields; each ends after its FROM and
 * JOIN clauses with no WHERE or ORDER BY. Each method builds a list of Parametro values, gets a
 * connection from ObtenerConfiguracion for the given instance and company number, and passes the
 * query to FactoriaConexionSqlServer. Reads go through ejecutarConsultaLectura with
 * getConexionEmpresa. The single write method issues two updates through ejecutarConsultaEscritura
 * with getCadenaConexion.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.DAOs.Factorias;
using System.Data.SqlClient;
using Modelo.Configuracion;


namespace Modelo.DAOs.OdontogramasDao
{
    public partial class OdontogramasDaoSqlServer
    {
        /// <summary>
        /// The inner table T merges each segodont row with its segcli line, matched on icodcli,
        /// dfechaact and linea; when that line exists, its date, times, price, description, state
        /// and user replace the segodont values. Its notes replace the segodont notes only when
        /// they are not empty. In the cobrado test, AND binds tighter than OR, so a row counts as
        /// unpaid in three cases: it has no invoice, collection, account or insurer link; or it has
        /// a prevcobros row not yet collected; or its account entry is budgeted with a value other
        /// than 'S'.
        /// </summary>
        private string consultaOdontograma = @"SELECT T.*, fechaAlta as fechaOrden, 
                             CASE WHEN subusu.nombre is null THEN 'DESPACHO - 0' ELSE subusu.nombre + ' - ' + Convert(varchar, T.codusu) END as usuario,
							 CASE WHEN cobrado = 0 THEN isnull((select sum(importe) from segodontentrada where idsegodont = T.id), 0)   
                             ELSE T.importe END as pagado,  
                             CASE WHEN cobrado = 0 THEN T.importe - isnull((select sum(importe) from segodontentrada where idsegodont = T.id), 0)   
                             ELSE 0 END as pendiente,
                             CASE WHEN realizado = 1 THEN fechaRealizado ELSE Convert(datetime, NULL) END as fechaRealizado
							 FROM
							 (SELECT  segodont.id, segodont.idOdontograma, segodont.referencia, 
							 case when segcli.icodcli is null then segodont.fechaAlta else segcli.dfechaact end as fechaAlta, 
							 case when segcli.icodcli is null then segodont.horaInicio else segcli.horainiact end as horaInicio,
							 case when segcli.icodcli is null then segodont.horaFinal else segcli.horafinact end as horaFinal,
							 case when segcli.icodcli is null then segodont.importe else segcli.precio end as importe,
							 case when segcli.icodcli is null then segodont.descripcion else segcli.sactuacion end as descripcion,
							 case when segcli.icodcli is null then segodont.realizado else Convert(bit, isnull(segcli.acturealizada, 0)) end as realizado, 
							 case when segcli.icodcli is null then segodont.codusu else segcli.subusu end as codusu,
							 case when segcli.icodcli is null then segodont.tiempo else segcli.tiempo end as tiempo,
							 case when segcli.icodcli is null then segodont.tiempoPrevisto else segcli.tiempoPrevisto end as tiempoPrevisto,
                             case when segcli.icodcli is null then segodont.fechaRealizado else segcli.fecharealizacion end as fechaRealizado,
                             case when segcli.icodcli is null then segodont.recurso else segcli.aula end as recurso,
							 case when segcli.icodcli is null OR ISNULL(segcli.notas, '') LIKE '' then segodont.notas else segcli.notas end as notas,
							 segodont.concepto, segodont.diente, segodont.cara, segodont.unidades, segodont.precioUnidad, segodont.tipoHistorial, 
                             acturealizada, segodont.icodcli, segodont.dfechaact, 
                             segodont.linea, segodont.color, segodont.codGrafico, segcli.agenda, segcli.facturado, segcli.facturable, 
                             segcli.numfactura, segcli.serie, segcli.subusufact, segcli.yearfact, segcli.origenfact, segodont.info, 
                             segodont.presufecha, segodont.presulinea, segodont.presuyear, segodont.presunum, segodont.presucodusu, 
                             segodont.idArticulo, segodont.idlineprevcobro, 
                             segodont.factserie, segodont.factyear, segodont.factusu, segodont.factnum, segodont.factlinea, segodont.factfecha, 
                             CASE When (linefact.linea is null and lineprevcobros.id is null and cobro2.id is null and cuencli.inumfactura is null 
                             and cuencli.presupuestado is null and controlmutua.id is null or (prevcobros.id is not null and (prevcobros.cobrado is null or prevcobros.cobrado = 0))) 
                             or (cuencli.presupuestado is not null and cuencli.presupuestado not like 'S') THEN 0 ELSE 1 END as cobrado, 
                             segodont.fcostemateriales, segodont.fcosteamortizacion, segodont.fcosteterceros, segodont.fcosteotros, 
                             segodont.fcampolibre6, segodont.fcampolibre7, segodont.fcampolibre8, segodont.fcampolibre9, 
                             segodont.fcampolibre10, segodont.fcostetotalcoste, segodont.fcostetotalbeneficio, segodont.fcosteporbeneficio, 
                             segodont.aplicarcoste, segodont.preciocoste, segodont.idCobroMutua, segodont.tipounidad, segodont.idPeriodontograma, 
                             case when segodont.info is null or segodont.info like '' then convert(varchar, segodont.diente) else 
                             case when segodont.diente is not null and segodont.diente > 0 then convert(varchar, segodont.diente) + ',' else '' end  + replace(segodont.info, '|', ',') end as dientes,
                             convert(bit, case when segodont.idActuPresupuesto is not null then 1 else 0 end) as traspasada, segodont.idActuPresupuesto,

                             CASE When lineprof.linea is null and lineprof2.linea is null and cuencli.inumfactpresu is null THEN 0 ELSE 1 END as presupuestado,
							 COALESCE(lineprof.inumfactura, lineprof2.inumfactura, cuencli.inumfactpresu) as inumpresupuesto,
                             segodont.descuento, isnull(segodont.importeBase, segodont.importe) as importeBase,isnull(segodont.importeBase*segodont.unidades, segodont.importe) as importeTotalBase, ISNULL(segodont.importe,0)*(1-(ISNULL(segodont.dctoGeneralPresupuesto,0)/100)) as importeTotal,
                             segodont.idpredodont,segodont.tipoOdontograma,

                             isnull(lineprof.unidades, lineprof2.unidades) as unidadeslinea,
                             isnull(lineprof.fpreciounitario, lineprof2.fpreciounitario) as fpreciounitario,
                             isnull(lineprof.dctolinea, lineprof2.dctolinea) as dctolinea,
                             isnull(lineprof.iva, lineprof2.iva) as ivalinea,segodont.idplantratamiento, segodont.dctoGeneralPresupuesto, segodont.orden 
							 

							

                             FROM segodont 
                             LEFT OUTER JOIN segcli ON segcli.icodcli = segodont.icodcli and segcli.dfechaact = segodont.dfechaact and segcli.linea = segodont.linea 
                             
                             LEFT OUTER JOIN segodont actupresu ON actupresu.id = segodont.idActuPresupuesto 

                             LEFT OUTER JOIN lineprof ON lineprof.linea = actupresu.presulinea and lineprof.fechaconcep = actupresu.presufecha 
                             and lineprof.yearfact = actupresu.presuyear and lineprof.inumfactura = actupresu.presunum and lineprof.tipoprof = 2 and lineprof.codsubusu = actupresu.presucodusu 

                             LEFT OUTER JOIN lineprof lineprof2 ON lineprof2.linea = segodont.presulinea and lineprof2.fechaconcep = segodont.presufecha 
                             and lineprof2.yearfact = segodont.presuyear and lineprof2.inumfactura = segodont.presunum and lineprof2.tipoprof = 2 and lineprof2.codsubusu = segodont.presucodusu 

                             LEFT OUTER JOIN linefact ON linefact.yearfact = segodont.factyear and linefact.inumfactura = segodont.factnum and linefact.serie = segodont.factserie 
                             and linefact.codsubusu = segodont.factusu and linefact.fechaconcep = segodont.factfecha and linefact.linea = segodont.factlinea 

                             LEFT OUTER JOIN facturas ON facturas.inumfactura = segcli.numfactura and facturas.yearfact = segcli.yearfact 
                             and facturas.codsubusu = segcli.subusufact and facturas.serie = segcli.serie and segcli.origenfact like 'O' 

                             LEFT OUTER JOIN lineprevcobros ON lineprevcobros.id = segodont.idlineprevcobro 
                             LEFT OUTER JOIN lineprevcobros cobro2 ON cobro2.id = segcli.idlineprevcobros 
                             LEFT OUTER JOIN prevcobros ON prevcobros.id = lineprevcobros.idprevcobros or prevcobros.id = cobro2.idprevcobros 
                             LEFT OUTER JOIN cuencli ON cuencli.dfecha = segcli.fechacuentas and  cuencli.linea = segcli.facturado and segcli.icodcli = cuencli.icodcli
                             LEFT OUTER JOIN controlmutua ON controlmutua.id = segodont.idCobroMutua ) T
                             LEFT OUTER JOIN subusu ON T.codusu = subusu.icodsubusu ";

        /// <summary>
        /// disponible is the entry amount minus everything already allocated from it in
        /// segodontentrada, matched on idEntrada. For example, an entry of 150 with allocations of
        /// 100 gives 50. With no allocations, isnull turns the missing sum into 0, so disponible is
        /// 150. Entries with no matching user are labelled 'DESPACHO'.
        /// </summary>
        private string consultaEntrada = @"SELECT identrada, idOdontograma, descripcion, importe, fecha, codusu, formacobro, ctacaja,  
                                   isnull(subusu.nombre, 'DESPACHO') as usuario,
                                   (importe - isnull((select sum(importe) from segodontentrada where segodontentrada.idEntrada = odontentrada.idEntrada),0) ) as disponible
                                   FROM odontentrada 
                                   LEFT OUTER JOIN subusu ON odontentrada.codusu = subusu.icodsubusu ";

        /// <summary>
        /// The descripcion column joins the treatment text, the teeth in parentheses, ' - ', and
        /// the treatment date formatted dd/mm/yyyy by style 103. With diente 16 and info '17|18',
        /// the teeth part reads ' (16,17,18)'. With info empty and diente null, the concatenation
        /// with null becomes null and isnull turns it into '', so no parentheses appear. A missing
        /// segodont row leaves only ' - '.
        /// </summary>
        private string consultaActuEntrada = @"SELECT segodontentrada.id, identrada, idsegodont, segodontentrada.importe, segodontentrada.fecha, segodontentrada.codusu, segodontentrada.ctacaja, segodontentrada.idprevcobro, 
                                   isnull(subusu.nombre, 'DESPACHO') as usuario, isnull(segodont.descripcion, '') +
                                   case when info is null or info like '' then isnull(' (' + convert(varchar, diente)  + ')', '') else 
                                   case when diente is not null and diente > 0 then ' (' + convert(varchar, diente) + ',' else '' end  + replace(info, '|', ',')  + ')' end + 
                                   ' - ' + isnull(replace(CONVERT(varchar(10), segodont.fechaAlta, 103), '-', '/'), '') as descripcion, segodontentrada.formacobro
                                   FROM segodontentrada
                                   LEFT OUTER JOIN segodont ON segodontentrada.idsegodont = segodont.id
                                   LEFT OUTER JOIN subusu ON segodontentrada.codusu = subusu.icodsubusu ";
        public OdontogramasDaoSqlServer()
        {
        }

        /// <summary>
        /// Returns the treatments tied to one prevcobros id, reached by either of two routes. One
        /// route is direct links in TratamientosCobros through uninvoiced lineprevcobros lines
        /// (factura 0 or null). The other is invoice links in TratamientosFacturas through cuencli
        /// to the prevcobros row with the same invoice year, number, user and series.
        /// </summary>
        public DataTable obtenerTratamientosDeCobros(string instancia, int numEmpresa, int id)
        {
            // The WHERE accepts a treatment found through either route. DISTINCT applies to the
            // whole selected row, so a treatment reached through several cobro or invoice ids can
            // still appear more than once.
            string consulta = @"Select Distinct(s.id),tblCobros.id,tblFacturado.id,s.fechaAlta,s.descripcion, case when s.info is null or s.info like '' then convert(varchar, s.diente) else case when s.diente is not null and s.diente > 0 then convert(varchar, s.diente) +',' else '' end + replace(s.info, '|', ',') end as dientes, s.cara,s.precioUnidad,s.descuento,s.importe,s.realizado,s.fechaRealizado, CASE WHEN sub.nombre is null THEN 'DESPACHO - 0' ELSE sub.nombre + ' - ' + Convert(varchar, sub.icodsubusu) END as usuario from segodont s left join subusu sub on sub.icodsubusu = s.codusu left join (select idsegodont,pc.id from TratamientosCobros TC left join lineprevcobros lp on lp.id =TC.idlineprevcobro left join prevcobros pc on lp.idprevcobros = pc.id where lp.factura =0 or lp.factura is null group by idsegodont,pc.id) tblCobros ON tblCobros.idsegodont= S.id left join (select idsegodont,prv.id from TratamientosFacturas TF left join cuencli c ON c.linea = TF.cuenta_linea and c.dfecha = TF.cuenta_dfecha and c.icodcli=tf.cuenta_icodcli left join prevcobros prv on prv.yearfact = c.yearfact and prv.inumfactura = c.inumfactura and prv.subusufact = c.codsubusu and prv.serie = c.serie group by idsegodont,prv.id) tblFacturado ON tblFacturado.idsegodont= S.id WHERE tblCobros.id = @id or tblFacturado.id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // The id is sent as a parameter and the company connection is chosen by instance and
            // company number.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Lists the treatments charged to one insurer control record through
        /// tratamientoscobros.idcobromutua. The query starts from the link table, so there is one
        /// row per link. Because segodont is left-joined, a link whose treatment no longer exists
        /// still comes back, with null treatment columns.
        /// </summary>
        public DataTable obtenerTratamientosDeControlMutuas(string instancia, int numEmpresa, int id)
        {
            // The user name column is selected twice under the alias usuario: once as the raw name
            // and once as 'name - code', or 'DESPACHO - 0' when there is no match.
            string consulta = @"Select s.fechaAlta,s.descripcion, case when s.info is null or s.info like '' then convert(varchar, s.diente) else case when s.diente is not null and s.diente > 0 then convert(varchar, s.diente) +',' else '' end + replace(s.info, '|', ',') end as dientes, s.cara,sub.nombre as usuario,s.precioUnidad,s.descuento,s.importe,s.realizado,s.fechaRealizado, CASE WHEN sub.nombre is null THEN 'DESPACHO - 0' ELSE sub.nombre + ' - ' + Convert(varchar, sub.icodsubusu) END as usuario from tratamientoscobros tc left join segodont s on s.id = tc.idsegodont left join subusu sub on sub.icodsubusu = s.codusu WHERE tc.idcobromutua=@id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Reassigns the professional of one treatment line in both tables that hold it. The two
        /// updates are sent as separate calls, segodont first and then segcli, and both use the
        /// same client, date and line values.
        /// </summary>
        public void actualizarCodSubusuTratamiento(string instancia, int numEmpresa, int icodcli, int subusu, DateTime dfechaact, int linea)
        {
            // In segodont, the date is matched against fechaalta.
            string query = "update segodont set codusu = @codsubusu where icodcli = @icodcli and fechaalta = @fecha and linea= @linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", subusu));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), query, parametros);

            // segcli is keyed on icodcli, dfechaact and linea, the same key consultaOdontograma
            // uses to join it. When the segcli line exists, that query reports segcli.subusu
            // instead of segodont.codusu, so this second update is what changes the user shown
            // there.
            string consulta = "update segcli set subusu = @codsubusu where icodcli = @icodcli and dfechaact = @fecha and linea= @linea";
            List<Parametro> parametrosSeg = new List<Parametro>();
            parametrosSeg.Add(new Parametro(DbType.Int32, "codsubusu", subusu));
            parametrosSeg.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametrosSeg.Add(new Parametro(DbType.DateTime, "fecha", dfechaact));
            parametrosSeg.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametrosSeg);
        }

        /// <summary>
        /// Builds a patient's balance statement as a UNION of three kinds of row, told apart by the
        /// tipo column. Tipo 1 rows are treatments of the given odontogram that are treatments and
        /// not payment lines. Tipo 2 rows are the patient's payment forecasts with origin 'cli'.
        /// Tipo 3 rows are insurer charges. idOdontograma filters only the tipo 1 rows.
        /// </summary>
        public DataTable obtenerSaldosOdontograma(string instancia, int numEmpresa, int icodcli, int idOdontograma,bool ascendente)
        {
            // numfactura gathers the distinct invoice numbers linked to the treatment with FOR XML
            // PATH and removes the leading comma with STUFF, so ',12,15' becomes '12,15'. precio
            // applies the general budget discount: importe 200 with dctoGeneralPresupuesto 10
            // gives 180. For payment rows, the estado is 'Pendiente de cobrar' when cobrado is 0
            // or null. Otherwise it is 'Cobrado' when there is no invoice number and 'Facturado'
            // when there is one. UNION also removes rows that are exact duplicates.
            string consulta = @"SELECT SC.dfechaact, SO.id, SC.sactuacion, SC.cobrotratamiento,
								(ISNULL(SO.importe,0)*(1-ISNULL(dctoGeneralPresupuesto,0)/100)) as precio, SC.saldotratamiento, SC.acturealizada, 
								SC.fecharealizacion,
								(Select STUFF 
								((select  DISTINCT ','+CONVERT(varchar(255), C.inumfactura) from TratamientosFacturas TC  left join cuencli C 
								on c.icodcli = TC.cuenta_icodcli and c.dfecha = TC.cuenta_dfecha and TC.cuenta_linea = C.linea where SO.id = TC.idsegodont
								FOR XML PATH('') ), 1,1,'')) as  numfactura, 
								SO.diente, SO.cara, 
								[dbo].getEstadoCobroTratamiento(SO.id) as estado,
								case when SO.info is null or SO.info like '' then convert(varchar, SO.diente) else 
								case when SO.diente is not null and SO.diente > 0 then convert(varchar, SO.diente) + ',' else '' end  + replace(SO.info, '|', ',') end as dientes,1 as tipo, 
								so.codGrafico as codGrafico, so.realizado, c.snombrecli,SO.tipoOdontograma,
								case when SC.icodcli is null then SO.horaInicio else SC.horainiact end as horaInicio
								FROM segodont SO LEFT JOIN segcli SC  
								ON SC.icodcli = SO.icodcli AND SC.dfechaact = SO.dfechaact AND SC.linea = SO.linea
								left join clientes c on c.icodcli = sc.icodcli
								WHERE SC.icodcli =  @icodcli and SO.idOdontograma =  @idOdontograma and sc.bcobrotratamiento =0 and estratamiento = 1 
								union
								SELECT pv.fecha, pv.id, 'Cobro: '+pv.concepto, pv.total,
								null as precio, pv.bSaldoOdontograma , ISNULL(pv.cobrado,0), 
								pv.fechacobro, CONVERT(varchar(255),pv.inumfactura), null as diente, null as cara, 
								estado = CASE ISNULL(pv.cobrado,0)
								when 0 then 'Pendiente de cobrar'
								ELSE CASE (ISNULL(pv.inumfactura,0))
										when 0 then 'Cobrado' 
										else 'Facturado'
									 END
								END,
								null as dientes,2 as tipo, null as codGrafico, null as realizado, pv.nombrecli,
								pv.tipoOdontograma,
								pv.fecha as horaInicio
								FROM prevcobros pv
								WHERE pv.inumexp =  @icodcli and pv.origen = 'cli'
								union
								SELECT cm.dfecha, cm.id, 'Cobro Aseguradora: '+ cm.sactuacion, cm.fimporte,
								null as precio, cm.bSaldoOdontograma , ISNULL(cm.cobrado,0), 
								cm.dfechacobro, CONVERT(varchar(255),cm.inumfactura), null as diente, null as cara, 
								'Cobrado a aseguradora' as estado,
								null as dientes,3 as tipo, null as codGrafico, null as realizado,cm.snombrecli,
								cm.tipoOdontograma,
								cm.dfecha as horaInicio
								FROM controlmutua cm
								WHERE cm.icodcli =  @icodcli ";
            // The ORDER BY comes after the last SELECT, so it sorts the whole union. It uses the
            // column names of the first SELECT, dfechaact and horaInicio. Payment and insurer rows
            // set horaInicio to their own date, so they sort by that date on both keys.
            consulta += ascendente ? "order by dfechaact asc, horaInicio asc " : "order by dfechaact desc, horaInicio desc";
            List<Parametro> parametros = new List<Parametro>();
            // icodcli is used in all three branches, while idOdontograma is used only in the
            // treatment branch.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns the patient's payment forecast lines that can still be linked to treatments.
        /// These are lines with origin 'cli', a payment method other than 'Recibo', and neither
        /// invoice nor impagado flag set on the header. Lines already linked in TratamientosCobros
        /// with factura 0 or null are excluded: they are left-joined as tbl and rejected when
        /// tbl.idlinprev is not null. concepto takes the line concept and falls back to the header
        /// concept only when the line id is null.
        /// </summary>
        public DataTable obtenerPrevisionesParaConciliar(string instancia, int numEmpresa, int icodpaciente)
        {

            String consulta = @"select prev.id as id, linprev.id as idlinprev ,linprev.idprevcobros,linprev.concepto as linconcep,prev.formapago,prev.fechacobro,linprev.total ,(case isnull(linprev.id,-1) when -1 then prev.concepto else linprev.concepto end) as concepto from prevcobros prev inner join lineprevcobros linprev on prev.id = linprev.idprevcobros left join (select lin.id as idlinprev from lineprevcobros lin inner join TratamientosCobros tra on lin.id = tra.idlineprevcobro and lin.inumexp = @inumexp where(ISNULL(factura, 0) = 0)) tbl on linprev.id = tbl.idlinprev where prev.origen =  @origen and prev.inumexp = @inumexp2 and tbl.idlinprev is null and prev.formapago <> @formapago and(ISNULL(prev.factura, 0) = 0) and(ISNULL(prev.impagado, 0) = 0)";
            List<Parametro> parametros = new List<Parametro>();
            // The patient id is sent twice, under the names inumexp and inumexp2. The first
            // filters the linked-lines subquery and the second filters the forecast headers.
            parametros.Add(new Parametro(DbType.Int32, "inumexp", icodpaciente));
            parametros.Add(new Parametro(DbType.String, "origen", "cli"));
            parametros.Add(new Parametro(DbType.Int32, "inumexp2", icodpaciente));
            // 'Recibo' is bound as a parameter and compared with <>, so forecasts with exactly
            // that payment method are left out.
            parametros.Add(new Parametro(DbType.String, "formapago", "Recibo"));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

        }


    }

}
