/*
 * Reads and writes a dental chart's concepts, advance payments (odontentrada), the parts of those
 * payments applied to individual treatments (segodontentrada), collection forecasts and
 * orthodontic records in a company's SQL Server database. Each public method resolves the
 * connection string from instancia and numEmpresa through ObtenerConfiguracion.getConexionEmpresa
 * and runs parameterized SQL through FactoriaConexionSqlServer. Read methods return the raw
 * DataTable. Inserts return the new identity, read back from an output parameter. The private
 * parameter builders serve both the INSERT and the UPDATE of an entity, so a field added to one
 * statement must also be added to its builder.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace Modelo.DAOs.OdontogramasDao {
    public partial class OdontogramasDaoSqlServer {
        /// <summary>
        /// Returns the priced concepts of one treatment line (idsegodont). Budget line data comes
        /// from lineprof with tipoprof 2, matched on line, date, year, number and subuser.
        /// </summary>
        public DataTable obtenerConceptos(string instancia, int numEmpresa, int idsegodont) {
            // The LEFT JOIN and the WHERE together keep a concept if it has no budget link
            // (presulinea null) or if its linked budget line still exists. A concept that points
            // at a budget line no longer in lineprof is dropped from the result.
            string consulta = @"SELECT idconcepto, idsegodont, precio, c.descripcion, c.tipounidad,
                                presufecha, presulinea, presuyear, presunum, presucodusu, 
                                c.codusu, c.concepto, c.unidades, precioUnidad, descuento, idarticulo, c.notas, c.importe
                                FROM segodontconcepto c

                                LEFT OUTER JOIN lineprof ON lineprof.linea = c.presulinea and lineprof.fechaconcep = c.presufecha 
                                and lineprof.yearfact = c.presuyear and lineprof.inumfactura = c.presunum and lineprof.tipoprof = 2 and lineprof.codsubusu = c.presucodusu 

                                WHERE idsegodont = @idsegodont AND (presulinea is null OR lineprof.linea is not null)
                                ORDER BY descripcion ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Fetches a single concept by its key, with no budget filter. Callers get an empty table
        /// when the id does not exist.
        /// </summary>
        public DataTable buscarConcepto(string instancia, int numEmpresa, int idconcepto) {
            string consulta = @"SELECT idconcepto, idsegodont, precio, descripcion, tipounidad,
                                presufecha, presulinea, presuyear, presunum, presucodusu, 
                                codusu, concepto, unidades, precioUnidad, descuento, idarticulo, notas, importe
                                FROM segodontconcepto 
                                WHERE idconcepto = @idconcepto ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idconcepto", idconcepto));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Builds the parameter list shared by crearEntrada and actualizarEntrada. identrada is
        /// only referenced by the UPDATE's WHERE, and idOdontograma only by the INSERT. Each
        /// statement ignores the parameter it does not use.
        /// </summary>
        private List<Parametro> crearParametrosEntrada(odontentrada entrada) {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "identrada", entrada.identrada));
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", entrada.idOdontograma));
            parametros.Add(new Parametro(DbType.String, "descripcion", entrada.descripcion));
            parametros.Add(new Parametro(DbType.Decimal, "importe", entrada.importe));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", entrada.fecha));
            parametros.Add(new Parametro(DbType.Int32, "codusu", entrada.codusu));
            parametros.Add(new Parametro(DbType.String, "formacobro", entrada.formacobro));
            parametros.Add(new Parametro(DbType.String, "ctacaja", entrada.ctacaja));
            return parametros;
        }

        /// <summary>
        /// Inserts an advance payment and returns its new identrada. entrada.identrada is not
        /// written, because the table generates it.
        /// </summary>
        public int crearEntrada(string instancia, int numEmpresa, odontentrada entrada) {
            // SCOPE_IDENTITY is used because it returns the identity created by this statement's
            // scope, so identities generated by triggers on the table cannot leak into the result.
            string consulta = "INSERT INTO odontentrada(idOdontograma, descripcion, importe, fecha, codusu, formacobro, ctacaja)"
                              + " VALUES (@idOdontograma, @descripcion, @importe, @fecha, @codusu, @formacobro, @ctacaja) SET @retorno = SCOPE_IDENTITY()";
            // Output parameter that carries SCOPE_IDENTITY back to the caller. Its Value is read
            // after the write helper has run, so the helper must attach it to the command it
            // executes.
            SqlParameter id = new SqlParameter();
            id.DbType = DbType.Int32;
            id.ParameterName = "@retorno";
            id.Value = 0;
            id.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEntrada(entrada), id);
            return Convert.ToInt32(id.Value);
        }

        /// <summary>
        /// Deletes one advance payment by identrada. This statement leaves segodontentrada rows
        /// that reference the same identrada untouched.
        /// </summary>
        public void borrarEntrada(string instancia, int numEmpresa, int identrada) {
            string consulta = "DELETE odontentrada WHERE identrada = @identrada ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "identrada", identrada));
            int afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam);
        }

        /// <summary>
        /// Updates the editable fields of an advance payment located by identrada. idOdontograma is
        /// not in the SET list, so an entry cannot be moved to another chart this way.
        /// </summary>
        public void actualizarEntrada(string instancia, int numEmpresa, odontentrada entrada) {
            string consulta = "UPDATE odontentrada SET descripcion = @descripcion, importe = @importe, fecha = @fecha, codusu = @codusu, formacobro = @formacobro, ctacaja = @ctacaja"
                              + " WHERE identrada = @identrada";
            int registro = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEntrada(entrada));
        }

        /// <summary>
        /// Lists entries for a treatment line, ordered by description. consultaEntrada must end in
        /// whitespace, because the appended text starts directly with WHERE.
        /// </summary>
        public DataTable obtenerEntradas(string instancia, int numEmpresa, int idsegodont) {
            string consulta = consultaEntrada + "WHERE idsegodont = @idsegodont ORDER BY descripcion ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Lists the advance payments of a whole chart. With a null idOdontograma the comparison is
        /// unknown under standard SQL null handling, so no rows come back.
        /// </summary>
        public DataTable obtenerAnticipos(string instancia, int numEmpresa, int? idOdontograma) {
            string consulta = consultaEntrada + "WHERE idOdontograma = @idOdontograma ORDER BY descripcion ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Fetches one entry by identrada using the same base query as the list methods, so all
        /// three return the same columns.
        /// </summary>
        public DataTable buscarEntrada(string instancia, int numEmpresa, int identrada) {
            string consulta = consultaEntrada + "WHERE identrada = @identrada ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "identrada", identrada));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Shared by crearActuEntrada and actualizarActuEntrada. id is used only by the UPDATE's
        /// WHERE. identrada and idsegodont are used only by the INSERT, because the update does not
        /// change which payment or treatment a row links.
        /// </summary>
        private List<Parametro> crearParametrosActuEntrada(segodontentrada actu_entrada) {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", actu_entrada.id));
            parametros.Add(new Parametro(DbType.Int32, "identrada", actu_entrada.identrada));
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", actu_entrada.idsegodont));
            parametros.Add(new Parametro(DbType.Decimal, "importe", actu_entrada.importe));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", actu_entrada.fecha));
            parametros.Add(new Parametro(DbType.Int32, "codusu", actu_entrada.codusu));
            parametros.Add(new Parametro(DbType.String, "formacobro", actu_entrada.formacobro));
            parametros.Add(new Parametro(DbType.String, "ctacaja", actu_entrada.ctacaja));
            parametros.Add(new Parametro(DbType.Int32, "idprevcobro", actu_entrada.idprevcobro));
            return parametros;
        }

        /// <summary>
        /// Records the share of an advance payment (identrada) applied to a treatment line
        /// (idsegodont), optionally tied to a collection forecast (idprevcobro). It returns the new
        /// row id.
        /// </summary>
        public int crearActuEntrada(string instancia, int numEmpresa, segodontentrada entrada) {
            string consulta = "INSERT INTO segodontentrada(identrada, idsegodont, importe, fecha, codusu, formacobro, ctacaja, idprevcobro)"
                              + " VALUES (@identrada, @idsegodont, @importe, @fecha, @codusu, @formacobro, @ctacaja, @idprevcobro) SET @idRetorno= SCOPE_IDENTITY() ";
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
            crearParametrosActuEntrada(entrada), idRetorno);
            // Unboxes the output value directly as int. The other insert methods convert it with
            // Convert.ToInt32 instead.
            return (int)idRetorno.Value;
        }

        /// <summary>
        /// Removes one application row by its own id. The parent advance payment stays as it is.
        /// </summary>
        public void borrarActuEntrada(string instancia, int numEmpresa, int id) {
            string consulta = "DELETE segodontentrada WHERE id = @id ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "id", id));
            int afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam);
        }

        /// <summary>
        /// Changes only the amount, date, user, payment method, cash account and forecast link. The
        /// row is matched on id, which crearParametrosActuEntrada supplies.
        /// </summary>
        public void actualizarActuEntrada(string instancia, int numEmpresa, segodontentrada entrada) {
            string consulta = "UPDATE segodontentrada SET importe = @importe, fecha = @fecha, codusu = @codusu, formacobro = @formacobro, ctacaja = @ctacaja, idprevcobro = @idprevcobro WHERE id = @id";
            int registro = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosActuEntrada(entrada));
        }

        /// <summary>
        /// Newest-first history of applications for a treatment line. consultaActuEntrada must end
        /// in whitespace for the appended WHERE to parse.
        /// </summary>
        public DataTable obtenerActuEntradas(string instancia, int numEmpresa, int idsegodont) {
            string consulta = consultaActuEntrada + "WHERE idsegodont = @idsegodont ORDER BY fecha desc ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Newest-first list of every treatment application drawn from one advance payment, which
        /// lets a caller see how much of that payment has been used.
        /// </summary>
        public DataTable obtenerActuEntradasPorAnticipo(string instancia, int numEmpresa, int identrada) {
            string consulta = consultaActuEntrada + "WHERE identrada = @identrada ORDER BY fecha desc ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "identrada", identrada));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// The WHERE qualifies id with segodontentrada. The base query presumably joins another
        /// table with an id column, which would make an unqualified id ambiguous.
        /// </summary>
        public DataTable buscarActuEntrada(string instancia, int numEmpresa, int id) {
            string consulta = consultaActuEntrada + "WHERE segodontentrada.id = @id ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Lists the applications linked to a given collection forecast, newest first.
        /// </summary>
        public DataTable obtenerActuEntradasPorIdPrevCobro(string instancia, int numEmpresa, int idprevcobro)
        {
            string consulta = consultaActuEntrada + "WHERE idprevcobro = @idprevcobro ORDER BY fecha desc ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idprevcobro", idprevcobro));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Returns every collection forecast linked to any treatment line of a chart. Invoice, pro
        /// forma, remittance and user details are joined in, and the result is ordered by date,
        /// newest first.
        /// </summary>
        public DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, int idOdontograma) {
            // tipofactura is derived from two columns. factura 1 gives 'Factura Oficial'. factura
            // 2 gives 'Presupuesto' for tipoprof 2, 'Albarán' for 3 and 'Factura Proforma'
            // otherwise. Any other factura gives ''. For example, factura 2 with tipoprof 3 yields
            // 'Albarán'.
            string consulta = @"SELECT p.fechaingreso,p.fecha,p.formapago, 
				p.total,p.concepto,p.cobrado,p.fechacobro,p.serie, 
				p.inumfactura as inumfact,p.yearfact,p.diariocobro,p.asientocobro,p.ctacliente as ctaacrcli, 
				p.ctacajban,p.ctaingreso as ctagasing,1 as tipo,p.baseimp,p.iva,p.irpf,p.codsubusu,p.factura, 
				p.notas,p.yearcontacobro,p.subusufact,p.id,p.impagado,p.fechaimpagado,p.diarioimpagado,p.lineacobro, 
				p.ctacobrado,p.lineaimpagado,p.ctaimpagado,p.asientoimpagado,p.yearcontaimpagado,p.tipoprof, 
				p.origen,p.iyear,p.inumexp,p.bproformarel,p.inumproformarel,p.yearproformarel, 
				p.codsubusuproformarel,p.tipoproformarel,p.facturar,p.ctaiva,p.ctairpf, 
				(case p.factura when 1 then 'Factura Oficial' when 2 then  
				(case p.tipoprof when 2 then 'Presupuesto' when 3 then 'Albarán' else 'Factura Proforma' end)   
				else '' end) as tipofactura, 
				l.fecha as fecharemesa, 
				(case isnull(l.fecha,'') when '' then 0 else 1 end) as estaremesado, 
				r.banco as banco, 
				(case p.factura when 1 then f.fecha when 2 then prof.fecha end) as fechafact, 
				f.tipologia1 as tip1,f.tipologia2 as tip2,f.tipologia3 as tip3, 
				p.periodica,p.unidades,p.fpreciounitario,p.poriva,p.porrecargo,p.porirpf,p.importeimpagado,p.tipoimpago,  
				 S.nombre AS susuario, p.cobrado as realizada
				FROM prevcobros p  
				 left join subusu S on P.codsubusu = S.icodsubusu  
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
				ORDER BY fecha DESC";
            // Both subqueries use @idOdontograma, and SQL Server lets one parameter be referenced
            // several times, so a single entry is enough.
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }
        /// <summary>
        /// Returns the collections of one treatment line. Patient forecasts and insurer collections
        /// are combined with UNION, which also removes identical rows across the two halves.
        /// </summary>
        public DataTable obtenerPrevisionesCobroSegodont(string instancia, int numEmpresa, int idsegodont) {
            // DISTINCT applies to the whole selected row, not only to the parenthesized id.
            // Forecasts are matched either through tratamientoscobros forecast lines or through
            // tratamientosfacturas, the client account entry and the invoice keys year, number,
            // series and subuser.
            string consulta = @"Select Distinct(p.id),p.fechaingreso,p.fecha,p.formapago, 
				p.total,p.concepto,p.cobrado,p.fechacobro,p.serie, 
				p.inumfactura as inumfact,p.yearfact,1 as tipo,S.nombre AS susuario, p.cobrado as realizada,
				p.total as total 
				FROM prevcobros p  
				left join subusu S on P.codsubusu = S.icodsubusu  
                WHERE p.id in (select lp.idprevcobros 
								from tratamientoscobros tc 
								left join lineprevcobros lp on tc.idlineprevcobro = lp.id
								left join segodont sd on sd.id = tc.idsegodont
								where tc.idsegodont = @idsegodont) 
				or p.id in (select prv.id 
								from tratamientosfacturas tf 
								left join segodont sd on sd.id = tf.idsegodont
								left join cuencli c ON c.linea = TF.cuenta_linea and c.dfecha = TF.cuenta_dfecha and c.icodcli = tf.cuenta_icodcli
								left join prevcobros prv on prv.yearfact = c.yearfact and prv.inumfactura = c.inumfactura and c.serie=prv.serie  and c.codsubusu=prv.subusufact
								where tf.idsegodont = @idsegodont)
				union
				Select Distinct(cm.id),null as fechaingreso,cm.dfecha,'Aseguradora' as formapago, 
				cm.fimporte,'Cobro aseguradora: '+ cm.sactuacion,cm.cobrado,cm.dfechacobro,cm.serie, 
				cm.inumfactura as inumfact,cm.yearfact,1 as tipo,S.nombre AS susuario, cm.cobrado as realizada,
				cm.fimporte as total 
				FROM controlmutua cm 
				left join tratamientoscobros tc on tc.idcobromutua = cm.id
				left join tratamientosfacturas tf on tf.idsegodont = @idsegodont and tf.cuenta_icodcli=cm.icodcli and tf.cuenta_linea=cm.linefact and tf.cuenta_dfecha=cm.dfechafact
				left join subusu S on cm.subusu = S.icodsubusu   
                WHERE tc.idsegodont = @idsegodont 
				";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
        }

        /// <summary>
        /// Shared by crearOrtodoncia and actualizarOrtodoncia. id appears only in the UPDATE's
        /// WHERE, and the INSERT ignores it.
        /// </summary>
        private List<Parametro> crearParametrosOrtodoncia(ortodoncia ortod) {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", ortod.id));
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", ortod.idPaciente)); 
            parametros.Add(new Parametro(DbType.DateTime, "fecha", ortod.fecha));
            parametros.Add(new Parametro(DbType.String, "descripcion", ortod.descripcion));
            parametros.Add(new Parametro(DbType.Int32, "codusu", ortod.codusu));


            return parametros;
        }

        /// <summary>
        /// Creates an orthodontic record for a patient and returns its identity. Convert.ToInt32
        /// turns the boxed output value into an int.
        /// </summary>
        public int crearOrtodoncia(string instancia, int numEmpresa, ortodoncia ortod) {
            string consulta = @"INSERT INTO ortodoncia(idPaciente, fecha, descripcion, codusu) 
                                VALUES (@idPaciente, @fecha, @descripcion, @codusu)
                                SET @idRetorno = SCOPE_IDENTITY()";
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
            consulta, crearParametrosOrtodoncia(ortod), idRetorno);
            return Convert.ToInt32(idRetorno.Value);
        }

        /// <summary>
        /// Rewrites every editable column of the record with the given id, including idPaciente, so
        /// this update can reassign a record to another patient.
        /// </summary>
        public void actualizarOrtodoncia(string instancia, int numEmpresa, ortodoncia ortod) {
            string consulta = @"UPDATE ortodoncia 
                                SET idPaciente = @idPaciente, fecha = @fecha, descripcion = @descripcion, codusu = @codusu
                                WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
            crearParametrosOrtodoncia(ortod));
        }
        /// <summary>
        /// Deletes one orthodontic record by id. The count of affected rows is not used.
        /// </summary>
        public void borrarOrtodoncia(string instancia, int numEmpresa, int id) {
            string consulta = @"DELETE ortodoncia WHERE id = @id";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "id", id));
            int afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam);

        }

        /// <summary>
        /// Lists a patient's orthodontic records together with the user's name. The LEFT JOIN keeps
        /// records whose codusu has no subusu row, with usuario set to null. There is no ORDER BY,
        /// so row order is not guaranteed.
        /// </summary>
        public DataTable obtenerOrtodoncias(string instancia, int numEmpresa, int idPaciente) {
            string consulta = @"SELECT id, idPaciente, fecha, descripcion, codusu, subusu.nombre as usuario
                                FROM ortodoncia 
                                LEFT JOIN subusu ON icodsubusu = codusu
                                WHERE idPaciente = @idPaciente";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));
            // Unlike the other read methods here, which pass null, this one passes id as the key
            // column list to ejecutarConsultaLectura.
            List<string> camposClave = new List<string>();
            camposClave.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, camposClave);
        }
        /// <summary>
        /// Fetches one orthodontic record without the user name. The result is empty if the id is
        /// missing.
        /// </summary>
        public DataTable buscarOrtodoncia(string instancia, int numEmpresa, int id) {
            string consulta = @"select id, idPaciente, fecha, descripcion, codusu
                                 FROM ortodoncia 
                                 WHERE id = @id";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);

        }

        /// <summary>
        /// Returns the patient's orthodontic record with the highest id, taken here as the most
        /// recent, or -1 if there is none.
        /// </summary>
        public int buscarUltimaOrtodoncia(string instancia, int numEmpresa, int idPaciente) {
            // -1 is the result when the patient has no records.
            int id = -1;
            // MAX with no GROUP BY always yields exactly one row, holding null when no rows match.
            // For example, a patient with records 4 and 9 gets 9, and a patient with no records
            // gets a null that leaves id at -1.
            string consulta = @"select max(id) 
                                 FROM ortodoncia 
                                 WHERE idPaciente = @idPaciente ";
            List<Parametro> listaParam = new List<Parametro>();
            listaParam.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParam, null);
            if (tabla.Rows.Count == 1) {
                // getNullableInt maps the database null from an empty MAX to a null int?, so
                // HasValue tells whether a record was found.
                int? dev = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0][0]);
                if (dev.HasValue)
                    id = dev.Value;
            }
            return id;
        }
    }
}
