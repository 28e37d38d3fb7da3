/*
 * Reads and writes SQL Server data for the odontogram DAO. Three methods insert, update and test
 * key/value rows of ortodonciaDatos, keyed by idOrtodoncia and elemento; the rest build read-only
 * summary tables. Each public method builds its SQL text and a list of Parametro values, gets a
 * connection from Configuracion using instancia and numEmpresa, and passes both to
 * FactoriaConexionSqlServer to run a write, a table read or a single-value read. obtenerResumen
 * and obtenerResumenTratamiento merge treatments, charges, advances and partial payments into one
 * fixed column set, while obtenerResumenEntrada and obtenerResumenCobros start from an entrada or
 * a prevcobros id and return the linked treatment rows. No state is kept between calls.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Modelo.DAOs.OdontogramasDao
{
    public partial class OdontogramasDaoSqlServer
    {
        /// <summary>
        /// Builds the three parameters shared by the insert and the update, so both statements must
        /// keep using the names idOrtodoncia, elemento and dato. A null datos throws
        /// NullReferenceException on the first property read, before any SQL runs.
        /// </summary>
        private List<Parametro> crearParametrosOrtodonciaDatos(ortodonciaDatos datos)
        {
            List<Parametro> listaParametros = new List<Parametro>();
            // The DbType values fix how each value is bound: idOrtodoncia as a 32-bit integer, and
            // elemento and dato as strings.
            listaParametros.Add(new Parametro(DbType.Int32, "idOrtodoncia", datos.idOrtodoncia));
            listaParametros.Add(new Parametro(DbType.String, "elemento", datos.elemento));
            listaParametros.Add(new Parametro(DbType.String, "dato", datos.dato));
            return listaParametros;
        }

        /// <summary>
        /// Adds one ortodonciaDatos row with no existence check. Whether a second row with the same
        /// idOrtodoncia and elemento is rejected depends on the table's keys, so a caller that may
        /// hit an existing pair should first use existeOrtodonciaDatos and then choose between this
        /// method and actualizarOrtodonciaDatos.
        /// </summary>
        public void crearOrtodonciaDatos(string instancia, int numEmpresa, ortodonciaDatos datos)
        {
            string sqlQuery = @"INSERT INTO ortodonciaDatos(idOrtodoncia, elemento, dato) 
                                VALUES (@idOrtodoncia, @elemento, @dato)";

            // The connection is looked up from instancia and numEmpresa on every call, so the same
            // pair must be passed to the read methods to see this row.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, crearParametrosOrtodonciaDatos(datos));
        }

        /// <summary>
        /// Rewrites only dato for the rows that match idOrtodoncia and elemento. If nothing
        /// matches, the UPDATE changes zero rows and no row is created; that case is left to
        /// crearOrtodonciaDatos.
        /// </summary>
        public void actualizarOrtodonciaDatos(string instancia, int numEmpresa, ortodonciaDatos datos)
        {
            // elemento is matched with LIKE, not with equals, so any % or _ inside the value acts
            // as a wildcard. For example, elemento "1%" would update every element of that
            // idOrtodoncia whose name starts with 1. Without wildcards the match behaves like
            // equality.
            string sqlQuery = @"UPDATE ortodonciaDatos 
                                SET dato = @dato
                                WHERE idOrtodoncia = @idOrtodoncia and elemento LIKE @elemento";

            // Reuses crearParametrosOrtodonciaDatos, so the update sends all three parameters,
            // even though idOrtodoncia and elemento are only used in the WHERE clause.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, crearParametrosOrtodonciaDatos(datos));
        }

        /// <summary>
        /// Returns every element/value pair of one idOrtodoncia as a DataTable with columns
        /// idOrtodoncia, elemento and dato. The table is empty when there is no data, and it has no
        /// ORDER BY, so row order is whatever the server returns.
        /// </summary>
        public DataTable obtenerOrtodonciaDatos(string instancia, int numEmpresa, int idOrtodoncia)
        {
            string sqlQuery = @"SELECT idOrtodoncia, elemento, dato
                                FROM ortodonciaDatos 
                                WHERE idOrtodoncia = @idOrtodoncia";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idOrtodoncia", idOrtodoncia));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, listaParametros);
        }

        /// <summary>
        /// Reports whether at least one row exists for the pair. It uses the same LIKE comparison
        /// on elemento as actualizarOrtodonciaDatos, so both methods see the same set of rows for a
        /// given elemento.
        /// </summary>
        public bool existeOrtodonciaDatos(string instancia, int numEmpresa, int idOrtodoncia, string elemento)
        {
            string sqlQuery = @"SELECT count(*)
                                FROM ortodonciaDatos 
                                WHERE idOrtodoncia = @idOrtodoncia and elemento LIKE @elemento";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idOrtodoncia", idOrtodoncia));
            listaParametros.Add(new Parametro(DbType.String, "elemento", elemento));

            // COUNT(*) always returns exactly one integer row, even when there are no matches, so
            // the single-value read gets 0 rather than an empty result.
            object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, listaParametros);

            // getNullableInt turns the raw scalar into int?. Checking HasValue below means a null
            // result reads as "does not exist" instead of throwing.
            int? valorResultado = FactoriaConexionSqlServer.getNullableInt(resultado);

            // Example: count 0 gives false, count 1 gives true, and count 3 (several LIKE matches)
            // also gives true.
            return valorResultado.HasValue && valorResultado.Value > 0;
        }

        /// <summary>
        /// Builds the full history of one odontogram as one table: treatments, the prevcobros
        /// charges linked to them, advances from odontentrada, and partial payments or discounts
        /// from segodontentrada, newest first. Each row also gets a usuario label.
        /// </summary>
        public DataTable obtenerResumen(string instancia, int numEmpresa, int idOdontograma)
        {
            string sqlQuery = @"select CASE WHEN subusu.nombre is null THEN 'DESPACHO - 0' ELSE subusu.nombre + ' - ' + Convert(varchar, T.codusu) END as usuario, 
                                 T.* from
                                 (SELECT  segodont.id, segodont.referencia, segcli.agenda,
                                 CASE WHEN segodont.tipoHistorial = 1 THEN 'ESTADO ANTERIOR' ELSE 'TRATAMIENTO' END as tipo,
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
                                 segodont.cara, segodont.notas, segodont.unidades, segodont.precioUnidad, 
                                 segodont.color, segodont.codGrafico,
                                 
                                 CASE When (linefact.linea is null and lineprevcobros.id is null and cobro2.id is null and cuencli.inumfactura is null 
                                 and cuencli.presupuestado is null and controlmutua.id is null or (prevcobros.id is not null and (prevcobros.cobrado is null or prevcobros.cobrado = 0))) 
                                 or (cuencli.presupuestado is not null and cuencli.presupuestado not like 'S') THEN 0 ELSE 1 END as cobrado, 
                                 
                                 
                                 case when segodont.info is null or segodont.info like '' then convert(varchar, segodont.diente) else 
                                 case when segodont.diente is not null and segodont.diente > 0 then convert(varchar, segodont.diente) + ',' else '' end  + replace(segodont.info, '|', ',') end as dientes,
                                 segodont.descuento, isnull(segodont.importeBase, segodont.importe) as importeBase, null as formapago, 
                                 null as serie, null as inumfact, null as yearfact, null as fechafact, 
                                 null as impagado, null as fechaimpagado, null as importeimpagado, 
                                 null as tipofactura, null as fecharemesa, null as estaremesado, null as banco

                                 FROM segodont 
                                 LEFT OUTER JOIN segcli ON segcli.icodcli = segodont.icodcli and segcli.dfechaact = segodont.dfechaact and segcli.linea = segodont.linea 
                                 
                                 LEFT OUTER JOIN segodont actupresu ON actupresu.id = segodont.idActuPresupuesto 

                                 LEFT OUTER JOIN linefact ON linefact.yearfact = segodont.factyear and linefact.inumfactura = segodont.factnum and linefact.serie = segodont.factserie 
                                 and linefact.codsubusu = segodont.factusu and linefact.fechaconcep = segodont.factfecha and linefact.linea = segodont.factlinea 

                                 LEFT OUTER JOIN lineprevcobros ON lineprevcobros.id = segodont.idlineprevcobro 
                                 LEFT OUTER JOIN lineprevcobros cobro2 ON cobro2.id = segcli.idlineprevcobros 
                                 LEFT OUTER JOIN prevcobros ON prevcobros.id = lineprevcobros.idprevcobros or prevcobros.id = cobro2.idprevcobros 
                                 LEFT OUTER JOIN cuencli ON cuencli.dfecha = segcli.fechacuentas and  cuencli.linea = segcli.facturado and segcli.icodcli = cuencli.icodcli
                                 LEFT OUTER JOIN controlmutua ON controlmutua.id = segodont.idCobroMutua
                                 WHERE segodont.idOdontograma = @idOdontograma
                                                             
                                 UNION ALL
                                 
                                 SELECT p.id, null as referencia, null as agenda, 'COBRO' as tipo, p.fecha as fechaAlta, null as horaInicio, null as horaFinal, p.total as importe,
                                 p.concepto as descripcion, Convert(bit, isnull(p.cobrado, 0)) as realizado, p.codsubusu as codusu, null as tiempo, null as tiempoPrevisto, p.fechacobro as fechaRealizado,
                                 null as recurso, null as cara, p.notas, p.unidades, p.fpreciounitario as precioUnidad, null as color, null as codGrafico, 
                                 p.cobrado, null as dientes, null as descuento, p.baseimp as importeBase, p.formapago, 
                                 p.serie, p.inumfactura as inumfact, p.yearfact, 
                                (case p.factura when 1 then f.fecha when 2 then prof.fecha end) as fechafact, 
                                 p.impagado, p.fechaimpagado, p.importeimpagado, 
				                (case p.factura when 1 then 'Factura Oficial' when 2 then(case p.tipoprof when 2 then 'Presupuesto' when 3 then 'Albarán' else 'Factura Proforma' end) else '' end) as tipofactura, 
				                 l.fecha as fecharemesa,(case isnull(l.fecha,'') when '' then 0 else 1 end) as estaremesado, r.banco as banco
				                FROM prevcobros p  
				                left join linereme l on l.idprevcobros=p.id  
				                left join remesas r on l.idremesa=r.idremesa   
				                left join facturas f on f.yearfact=p.yearfact and f.inumfactura=p.inumfactura and  
				                f.codsubusu=p.subusufact and f.serie=p.serie
				                left join proforma prof on prof.yearfact=p.yearfact and prof.inumfactura=p.inumfactura and  
				                prof.codsubusu=p.subusufact and prof.tipoprof=p.tipoprof    
                                 
                                 WHERE p.id in (select idprevcobros from lineprevcobros 
			                                  inner join segodont on segodont.idlineprevcobro = lineprevcobros.id
			                                  where segodont.idOdontograma = @idOdontograma) OR
	                                   p.id in (select lineprevcobros.idprevcobros from lineprevcobros 
			                                  inner join segcli on segcli.idlineprevcobros = lineprevcobros.id
			                                  inner join segodont on segcli.linea = segodont.linea and segcli.dfechaact = segodont.dfechaact and segcli.icodcli = segodont.icodcli
			                                  where segodont.idOdontograma = @idOdontograma)
                                			  
                                 
                                 UNION ALL
                                 
                                 SELECT idEntrada as id, null as referencia, null as agenda, 'ANTICIPO' as tipo, fecha as fechaAlta, null as horaInicio, null as horaFinal, importe,
                                 descripcion, Convert(bit, 1) AS realizado, codusu, null as tiempo, null as tiempoPrevisto, fecha as fechaRealizado,
                                 null as recurso, null as cara, null as notas, null as unidades, null as precioUnidad, null as color, null as codGrafico, 
                                 1 as cobrado, null as dientes, null as descuento, null as importeBase, 'Contado' as formapago, 
                                 null as serie, null as inumfact, null as yearfact, null as fechafact, 
                                 null as impagado, null as fechaimpagado, null as importeimpagado, 
                                 null as tipofactura, null as fecharemesa, null as estaremesado, null as banco

                                 FROM odontentrada
                                 WHERE idOdontograma = @idOdontograma
                                 
                                 UNION ALL
                                 
                                 SELECT e.id, null as referencia, null as agenda, 
                                 CASE WHEN idEntrada is null THEN 'COBRO PARCIAL' ELSE 'DESCUENTO' END as tipo,
                                 fecha as fechaAlta, null as horaInicio, null as horaFinal, e.importe,
                                 segodont.descripcion, Convert(bit, 1) AS realizado, e.codusu, null as tiempo, null as tiempoPrevisto, e.fecha as fechaRealizado,
                                 null as recurso, null as cara, null as notas, null as unidades, null as precioUnidad, null as color, null as codGrafico, 
                                 1 as cobrado, null as dientes, null as descuento, null as importeBase, 'Contado' as formapago, 
                                 null as serie, null as inumfact, null as yearfact, null as fechafact, 
                                 null as impagado, null as fechaimpagado, null as importeimpagado, 
                                 null as tipofactura, null as fecharemesa, null as estaremesado, null as banco

                                 FROM segodontentrada e
                                 INNER JOIN segodont ON segodont.id = e.idsegodont
                                 WHERE segodont.idOdontograma = @idOdontograma ) T
                                 LEFT OUTER JOIN subusu ON T.codusu = subusu.icodsubusu
                                 order by fechaAlta DESC ";

            // A single idOdontograma parameter serves all four occurrences of @idOdontograma in
            // the text, so every branch is filtered by the same value.
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            // The DataTable columns are usuario followed by the derived table's columns in branch
            // order, so readers that index by position depend on that order.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, listaParametros);
        }

        /// <summary>
        /// Like obtenerResumen but scoped to one segodont row. It returns that row's partial
        /// payments or discounts, the prevcobros charges linked to it directly or through its
        /// segcli row, and its segodontconcepto lines as CONCEPTO rows. There is no usuario column
        /// and no ORDER BY.
        /// </summary>
        public DataTable obtenerResumenTratamiento(string instancia, int numEmpresa, int idsegodont)
        {
            // The three branches share obtenerResumen's column layout without usuario, so the
            // positional-alignment rule also applies here. Here realizado is the literal 1 in the
            // first branch, p.cobrado in the second, and null for concepts, unlike the bit
            // conversions in obtenerResumen. CONCEPTO rows take their precio as importeBase and
            // have null fechaAlta and cobrado.
            string sqlQuery = @" SELECT e.id, null as referencia, null as agenda, 
                             CASE WHEN idEntrada is null THEN 'COBRO PARCIAL' ELSE 'DESCUENTO' END as tipo,
                             fecha as fechaAlta, null as horaInicio, null as horaFinal, e.importe,
                             segodont.descripcion, 1 AS realizado, e.codusu, null as tiempo, null as tiempoPrevisto, e.fecha as fechaRealizado,
                             null as recurso, null as cara, null as notas, null as unidades, null as precioUnidad, null as color, null as codGrafico, 
                             1 as cobrado, null as dientes, null as descuento, null as importeBase, 'Contado' as formapago, 
                                 null as serie, null as inumfact, null as yearfact, null as fechafact, 
                                 null as impagado, null as fechaimpagado, null as importeimpagado, 
                                 null as tipofactura, null as fecharemesa, null as estaremesado, null as banco

                             FROM segodontentrada e
                             INNER JOIN segodont ON segodont.id = e.idsegodont
                             WHERE segodont.id = @idsegodont
                             
                             UNION ALL
                             
                             SELECT p.id, null as referencia, null as agenda, 'COBRO' as tipo, p.fecha as fechaAlta, null as horaInicio, null as horaFinal, p.total as importe,
                             p.concepto as descripcion, p.cobrado as realizado, p.codsubusu as codusu, null as tiempo, null as tiempoPrevisto, p.fechacobro as fechaRealizado,
                             null as recurso, null as cara, p.notas, p.unidades, p.fpreciounitario as precioUnidad, null as color, null as codGrafico, 
                             p.cobrado, null as dientes, null as descuento, p.baseimp as importeBase, p.formapago, p.serie, p.inumfactura as inumfact, p.yearfact, 
                                (case p.factura when 1 then f.fecha when 2 then prof.fecha end) as fechafact, 
                                 p.impagado, p.fechaimpagado, p.importeimpagado, 
				                (case p.factura when 1 then 'Factura Oficial' when 2 then(case p.tipoprof when 2 then 'Presupuesto' when 3 then 'Albarán' else 'Factura Proforma' end) else '' end) as tipofactura, 
				                 l.fecha as fecharemesa,(case isnull(l.fecha,'') when '' then 0 else 1 end) as estaremesado, r.banco as banco
				             
                             FROM prevcobros p  
                             left join linereme l on l.idprevcobros=p.id  
				                left join remesas r on l.idremesa=r.idremesa   
				                left join facturas f on f.yearfact=p.yearfact and f.inumfactura=p.inumfactura and  
				                f.codsubusu=p.subusufact and f.serie=p.serie
				                left join proforma prof on prof.yearfact=p.yearfact and prof.inumfactura=p.inumfactura and  
				                prof.codsubusu=p.subusufact and prof.tipoprof=p.tipoprof    

                             WHERE p.id in (select idprevcobros from lineprevcobros 
			                              inner join segodont on segodont.idlineprevcobro = lineprevcobros.id
			                              where segodont.id = @idsegodont) OR
	                               p.id in (select lineprevcobros.idprevcobros from lineprevcobros 
			                              inner join segcli on segcli.idlineprevcobros = lineprevcobros.id
			                              inner join segodont on segcli.linea = segodont.linea and segcli.dfechaact = segodont.dfechaact and segcli.icodcli = segodont.icodcli
			                              where segodont.id = @idsegodont)
                             
                             UNION ALL
                             
                             SELECT idconcepto as id, null as referencia, null as agenda, 'CONCEPTO' as tipo, null as fechaAlta, null as horaInicio, null as horaFinal, importe,
                             descripcion, null as realizado, codusu, null as tiempo, null as tiempoPrevisto, null as fechaRealizado,
                             null as recurso, null as cara, notas, unidades, precioUnidad, null as color, null as codGrafico, 
                             null as cobrado, null as dientes, descuento, precio as importeBase, null as formapago, 
                                 null as serie, null as inumfact, null as yearfact, null as fechafact, 
                                 null as impagado, null as fechaimpagado, null as importeimpagado, 
                                 null as tipofactura, null as fecharemesa, null as estaremesado, null as banco

                             FROM segodontconcepto 
                             WHERE idsegodont = @idsegodont";

            // Only @idsegodont is bound; it filters the entrada, cobro and concepto branches
            // alike.
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));

            // Returns an empty table, not null, when the segodont id has no entries, charges or
            // concepts, as long as the read helper passes the empty result through.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, listaParametros);
        }

        /// <summary>
        /// Returns the treatment rows tied to one segodontentrada record, using the same treatment
        /// column set as obtenerResumen. With anticipo true, id is matched against
        /// segodontentrada.idEntrada, so one advance can return several treatments. With anticipo
        /// false, id is the segodontentrada row's own id.
        /// </summary>
        public DataTable obtenerResumenEntrada(string instancia, int numEmpresa, int id, bool anticipo)
        {
            // The inner join on segodontentrada drops treatments with no entrada link. The
            // anticipo flag only switches between two fixed column names appended to the text, and
            // the id value itself is still sent as the @id parameter. The cobrado and dientes
            // derivations match obtenerResumen's treatment branch, so a change there should be
            // mirrored here.
            string sqlQuery = @"SELECT  segodont.id, segodont.referencia, segcli.agenda,
                                 CASE WHEN segodont.tipoHistorial = 1 THEN 'ESTADO ANTERIOR' ELSE 'TRATAMIENTO' END as tipo,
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
                                 segodont.cara, segodont.notas, segodont.unidades, segodont.precioUnidad, 
                                 segodont.color, segodont.codGrafico,
                                 
                                 CASE When (linefact.linea is null and lineprevcobros.id is null and cobro2.id is null and cuencli.inumfactura is null 
                                 and cuencli.presupuestado is null and controlmutua.id is null or (prevcobros.id is not null and (prevcobros.cobrado is null or prevcobros.cobrado = 0))) 
                                 or (cuencli.presupuestado is not null and cuencli.presupuestado not like 'S') THEN 0 ELSE 1 END as cobrado, 
                                 
                                 
                                 case when segodont.info is null or segodont.info like '' then convert(varchar, segodont.diente) else 
                                 case when segodont.diente is not null and segodont.diente > 0 then convert(varchar, segodont.diente) + ',' else '' end  + replace(segodont.info, '|', ',') end as dientes,
                                 segodont.descuento, isnull(segodont.importeBase, segodont.importe) as importeBase, null as formapago, 
                                 null as serie, null as inumfact, null as yearfact, null as fechafact, 
                                 null as impagado, null as fechaimpagado, null as importeimpagado, 
                                 null as tipofactura, null as fecharemesa, null as estaremesado, null as banco

                                 FROM segodont 
                                 LEFT OUTER JOIN segcli ON segcli.icodcli = segodont.icodcli and segcli.dfechaact = segodont.dfechaact and segcli.linea = segodont.linea 
                                 
                                 LEFT OUTER JOIN segodont actupresu ON actupresu.id = segodont.idActuPresupuesto 

                                 LEFT OUTER JOIN linefact ON linefact.yearfact = segodont.factyear and linefact.inumfactura = segodont.factnum and linefact.serie = segodont.factserie 
                                 and linefact.codsubusu = segodont.factusu and linefact.fechaconcep = segodont.factfecha and linefact.linea = segodont.factlinea 

                                 LEFT OUTER JOIN lineprevcobros ON lineprevcobros.id = segodont.idlineprevcobro 
                                 LEFT OUTER JOIN lineprevcobros cobro2 ON cobro2.id = segcli.idlineprevcobros 
                                 LEFT OUTER JOIN prevcobros ON prevcobros.id = lineprevcobros.idprevcobros or prevcobros.id = cobro2.idprevcobros 
                                 LEFT OUTER JOIN cuencli ON cuencli.dfecha = segcli.fechacuentas and  cuencli.linea = segcli.facturado and segcli.icodcli = cuencli.icodcli
                                 LEFT OUTER JOIN controlmutua ON controlmutua.id = segodont.idCobroMutua
                                 inner join segodontentrada on segodontentrada.idsegodont =  segodont.id
                                 WHERE segodontentrada." + (anticipo ? "idEntrada" : "id") + " = @id";

            // The same @id parameter is used whichever column the anticipo flag selected.
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, listaParametros);
        }

        /// <summary>
        /// Goes from one prevcobros id back to its treatments: a segodont row qualifies when its
        /// own idlineprevcobro, or its matched segcli row's idlineprevcobros, belongs to a
        /// lineprevcobros line of that prevcobros.
        /// </summary>
        public DataTable obtenerResumenCobros(string instancia, int numEmpresa, int id)
        {
            // The column list and joins repeat the treatment branch of obtenerResumen, so the
            // positional layout stays the same across the summary methods. The WHERE clause is the
            // reverse of obtenerResumen's COBRO branch filter, which collects prevcobros ids
            // through the same two lineprevcobros routes.
            string sqlQuery = @" SELECT  segodont.id, segodont.referencia, segcli.agenda,
                                 CASE WHEN segodont.tipoHistorial = 1 THEN 'ESTADO ANTERIOR' ELSE 'TRATAMIENTO' END as tipo,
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
                                 segodont.cara, segodont.notas, segodont.unidades, segodont.precioUnidad, 
                                 segodont.color, segodont.codGrafico,
                                 
                                 CASE When (linefact.linea is null and lineprevcobros.id is null and cobro2.id is null and cuencli.inumfactura is null 
                                 and cuencli.presupuestado is null and controlmutua.id is null or (prevcobros.id is not null and (prevcobros.cobrado is null or prevcobros.cobrado = 0))) 
                                 or (cuencli.presupuestado is not null and cuencli.presupuestado not like 'S') THEN 0 ELSE 1 END as cobrado, 
                                 
                                 
                                 case when segodont.info is null or segodont.info like '' then convert(varchar, segodont.diente) else 
                                 case when segodont.diente is not null and segodont.diente > 0 then convert(varchar, segodont.diente) + ',' else '' end  + replace(segodont.info, '|', ',') end as dientes,
                                 segodont.descuento, isnull(segodont.importeBase, segodont.importe) as importeBase, null as formapago, 
                                 null as serie, null as inumfact, null as yearfact, null as fechafact, 
                                 null as impagado, null as fechaimpagado, null as importeimpagado, 
                                 null as tipofactura, null as fecharemesa, null as estaremesado, null as banco

                                 FROM segodont 
                                 LEFT OUTER JOIN segcli ON segcli.icodcli = segodont.icodcli and segcli.dfechaact = segodont.dfechaact and segcli.linea = segodont.linea 
                                 
                                 LEFT OUTER JOIN segodont actupresu ON actupresu.id = segodont.idActuPresupuesto 

                                 LEFT OUTER JOIN linefact ON linefact.yearfact = segodont.factyear and linefact.inumfactura = segodont.factnum and linefact.serie = segodont.factserie 
                                 and linefact.codsubusu = segodont.factusu and linefact.fechaconcep = segodont.factfecha and linefact.linea = segodont.factlinea 

                                 LEFT OUTER JOIN lineprevcobros ON lineprevcobros.id = segodont.idlineprevcobro 
                                 LEFT OUTER JOIN lineprevcobros cobro2 ON cobro2.id = segcli.idlineprevcobros 
                                 LEFT OUTER JOIN prevcobros ON prevcobros.id = lineprevcobros.idprevcobros or prevcobros.id = cobro2.idprevcobros 
                                 LEFT OUTER JOIN cuencli ON cuencli.dfecha = segcli.fechacuentas and  cuencli.linea = segcli.facturado and segcli.icodcli = cuencli.icodcli
                                 LEFT OUTER JOIN controlmutua ON controlmutua.id = segodont.idCobroMutua
                                 WHERE segodont.idlineprevcobro in (select id from lineprevcobros where idprevcobros = @id) or segcli.idlineprevcobros in (select id from lineprevcobros where idprevcobros = @id)
                                ";

            // @id appears in both IN subqueries and is bound once here.
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            // Returns an empty table when no treatment is linked to the given prevcobros, for
            // example a charge with no lineprevcobros lines.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, listaParametros);

        }

    }
}
