/*
 * Reads and writes the rows of the opordcto and oporadjun tables for one opportunity, each joined
 * to its PropiedadesAdjun row through idadjunOrigen plus an idTablaOrigen number from
 * TipoPropiedadAdjunto that tells the sources apart. The two read-all methods build a combined
 * list, one by hand with UNION ALL over five sources and one through the shared
 * AdjuntosClientesDAO query builder. Create methods first compute the next free line number with
 * MAX+1, then insert, read the new identity through an output parameter and create the matching
 * properties row. Update methods recompute the line number only when the date really changes.
 * Every statement runs on the connection chosen by instancia and numEmpresa.
 */
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Management.Instrumentation;

namespace Modelo.DAOs.OportunidadesDao
{
    public partial class OportunidadesDaoSqlServer
    {
        /// <summary>
        /// Gathers every file linked to one opportunity into one table from five sources: its own
        /// documents and attachments, client images and documents reached through segcli rows that
        /// carry the opportunity, and docs rows reached through oporcli. Each branch tags its rows
        /// with a readable origen label and an idtabla number. Because the properties join is a
        /// LEFT JOIN, files without a PropiedadesAdjun row still appear, with seleccionado and
        /// publicarweb forced to 0 instead of null. Sorting is by fecha, then idtabla, and only
        /// linea is descending.
        /// </summary>
        public DataTable obtenerDocumentaciónOportunidad(string instancia, int numEmpresa, int icodopor)
        {
            // Placeholders come in groups of four per branch: origen label, idtabla value, the
            // properties column list, then the same type number again for the join, so a branch
            // only picks up properties saved under its own source type. UNION ALL needs the same
            // columns in the same order in all five branches, so a change to the properties column
            // list has to go into all five copies. Only fixed text and enum numbers are formatted
            // in; the opportunity number travels as a parameter. The two segcli branches and the
            // docs branch return null for icodopor or take it from oporcli.
            var sql = string.Format(@"
				(
					SELECT icodcli, lineadcto as linea, icodopor, fechadcto as fecha, 
					titulo as descripcion, nombrecarta as ruta, '{0}' as origen, null as idDocumento, id AS idAdjun,
					{1} as idtabla, {2} 
					FROM opordcto OD
					LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = OD.id and P.idTablaOrigen = {3}
					WHERE icodopor = @icodopor
				)
				UNION ALL
				(
					SELECT icodcli, linea, icodopor, fecha, 
					descripcion, imagen as ruta, '{4}' as origen, null as idDocumento, id AS idAdjun,
					{5} as idtabla, {6}
					FROM oporadjun OA
					LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = OA.id and P.idTablaOrigen = {7}
					WHERE icodopor = @icodopor
				)
				UNION ALL
				(
					SELECT C.icodcli,C.linea,null as icodopor,C.fecha,
					C.descripcion,C.imagen as ruta, '{8}' as origen, null as idDocumento, C.idAdjun,
					{9} as idtabla, {10}
					FROM cliimage C JOIN segcli S 
					ON C.icodcli = S.icodcli AND C.dfechaactuacion = S.dfechaact AND C.lineaactu = S.linea
					LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {11}
					WHERE S.icodopor = @icodopor
				)
				UNION ALL
				(
					SELECT C.icodcli,C.linea,null as icodopor,C.fechadcto as fecha,
					C.titulo as descripcion,C.nombrecarta as ruta, '{12}' as origen, null as idDocumento, C.idAdjun,
					{13} as idtabla, {14}
					FROM clidcto C JOIN segcli S 
					ON C.icodcli = S.icodcli AND C.fechaactuacion = S.dfechaact AND C.linea = S.linea
					LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {15}
					WHERE S.icodopor = @icodopor
				)
				UNION ALL
				(
					SELECT D.icodcli, D.linea, O.icodopor, D.fecha, 
					titulo as descripcion, ruta, '{16}' as origen, id as idDocumento, id AS idAdjun,
					{17} as idtabla, {18}
					FROM docs D JOIN oporcli O
					ON D.icodcli = O.icodcli AND D.fecha = O.dfecha and D.linea = O.linea
					LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = D.id and P.idTablaOrigen = {19}
					WHERE O.icodopor = @icodopor
				)
				ORDER BY fecha,idtabla,linea DESC",
                "Documento Oportunidad",
                (short)TipoPropiedadAdjunto.oportunidadDcto,
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ",
                (short)TipoPropiedadAdjunto.oportunidadDcto,
                "Adjunto Oportunidad",
                (short)TipoPropiedadAdjunto.oportunidadAdjunto,
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ",
                (short)TipoPropiedadAdjunto.oportunidadAdjunto,
                "Adjunto del Historial",
                (short)TipoPropiedadAdjunto.clienteCartera,
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ",
                (short)TipoPropiedadAdjunto.clienteCartera,
                "Documento del Historial",
                (short)TipoPropiedadAdjunto.clienteDoc,
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ",
                (short)TipoPropiedadAdjunto.clienteDoc,
                "Documento MN",
                (short)TipoPropiedadAdjunto.documentosMN,
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ",
                (short)TipoPropiedadAdjunto.documentosMN);

            // The one @icodopor parameter is shared by all five WHERE clauses of the union.
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor"    , icodopor));

            var tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return tabla;

        }

        /// <summary>
        /// Estandarizar campos esta como parametro en esta funcion para poder elegir si se hace o no ya que algo se esta filtrando en la web por loque no pondriamos o no hace falta 
        /// OJO
        /// </summary>
        public DataTable obtenerDocumentosOportunidades(string instancia, int numEmpresa, int icodopor, bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            // Asks the shared attachment query builder for opportunity documents only, so the SQL
            // layout comes from AdjuntosClientesDAO and not from this class.
            List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> listaAdjuntos = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>();
            listaAdjuntos.Add(Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.OportunidadesDocumentos);

            // These aliases rename the opordcto columns in the generated query; the
            // non-standardized key list below uses the same names (fechaoportunidad, fecha,
            // Linea2), so changing one without the other leaves the key pointing at a column that
            // does not exist.
            var alias = new AliasCamposConsultaAdjuntos();
            alias.opor_nombrecarta = "nombre";
            alias.opor_fechaactuacion = "fechaoportunidad";
            alias.opor_fechadcto = "fecha";
            alias.opor_linea = "Linea2";
            alias.opor_lineadcto = "linea";

            // The opportunity filter is what makes the generated SQL reference @icodopor, the only
            // parameter supplied below.
            FiltrosConsultaAdjuntos filtros = new Modelo.DAOs.AdjuntosClientesDao.FiltrosConsultaAdjuntos();
            filtros.filtrarPorOportunidad = true;
            var sql = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(listaAdjuntos, filtros, false, estandarizarCampos, alias : alias);

            // Only when asked, the query is wrapped so that the properties-table columns are
            // added; the column names passed in match the aliases chosen above.
            if (tienePropAdj)
                sql = propiedadesAdjun.SQLBuildPropAdj(sql, estandarizarCampos, "fechaoportunidad", "idAdjunto", "propiedadesAdjun", true, "@icodcli");
                        
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

            // Key column names handed to the read call; id, icodopor and linea are common to both
            // layouts and the other three follow estandarizarCampos. For example, with
            // estandarizarCampos false the keys are id, icodopor, linea, fechaoportunidad, fecha,
            // Linea2.
            var claves = new List<string>();
            claves.Add("id");
            claves.Add("icodopor");
            claves.Add("linea");
            if (estandarizarCampos)
            {
                claves.Add("fechaactuacion");
                claves.Add("fechadcto");
                claves.Add("lineadcto");
            }
            else
            {
                claves.Add("fechaoportunidad");
                claves.Add("fecha");
                claves.Add("Linea2");
            }

            var t = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, claves);
            return t;
        }       

        /// <summary>
        /// Deletes one opordcto row, but only when its id also belongs to the given opportunity; a
        /// mismatched pair deletes nothing and raises no error.
        /// </summary>
        public void borrarDocumentoOportunidades(string instancia, int numEmpresa, int id, int icodopor)
        {
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id"       , id));
            parametros.Add(new Parametro(DbType.Int32, "icodopor" , icodopor));

            string sql = "DELETE FROM opordcto WHERE id = @id AND icodopor = @icodopor";

            int test = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return;
        }

        /// <summary>
        /// When id is given it alone selects the row and icodopor and linea are ignored; otherwise
        /// the pair icodopor plus linea is used, where linea is the opordcto.linea column, not
        /// lineadcto.
        /// </summary>
        public opordcto buscarDocumento(string instancia, int numEmpresa, int? id = null, int? icodopor = null, int? linea = null)
        {
            var parametros = new List<Parametro>();
            string condicion;

            if(id.HasValue)
            {
                parametros.Add(new Parametro(DbType.Int32, "id", id.Value));
                condicion = "id = @id";
            }
            else
            {
                parametros.Add(new Parametro(DbType.Int32, "icodopor" , icodopor ));
                parametros.Add(new Parametro(DbType.Int32, "linea"    , linea    ));
                condicion = "icodopor = @icodopor AND linea = @linea";
            }

            // These columns are selected as nulls so the result carries those names next to the
            // opordcto columns.
            string sqlTiposFuncionAdjunto = "null as titulo2, null as titulo3, null as titulo4, null as campo1, null as campo2, null as campo3, null as campo4, null as clasificacion";

            // Column aliases follow the layout of the attachment lists: fechadcto becomes fecha,
            // id is returned again as idAdjun and as Linea2, nombrecarta becomes nombre, and
            // origen is fixed to 'Doc.'. The join keeps only properties stored under the
            // oportunidadDcto type.
            string sql = "SELECT id, id as idAdjun, icodcli, fechaoportunidad, linea, icodopor, fechadcto as fecha, id as Linea2, titulo as titulo, nombrecarta as nombre, 'Doc.' as origen, fechaftp, subidoftp, fase, tipodocumento, idcarpeta, lineadcto, " +
                string.Format("{0}, {1} ", "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ", sqlTiposFuncionAdjunto) +            
            "from opordcto O " +
            string.Format("LEFT JOIN PropiedadesAdjun P ON P.idadjunOrigen = O.id AND P.idTablaOrigen = {0} ", (short)TipoPropiedadAdjunto.oportunidadDcto) +

            "WHERE " + condicion;

            var t = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Only the first row is turned into the entity; an empty result throws
            // InstanceNotFoundException carrying the three search values, with empty text for the
            // ones that were null.
            if( t.Rows.Count > 0 )
            {
                var r = t.Rows[0];
                return opordcto.FromDataRow(r);
            }
            else
            {
                throw new InstanceNotFoundException(string.Format("Documento no encontrado: {0} {1} {2}", id, icodopor, linea));
            }
        }

        /// <summary>
        /// Si la fecha es diferente de null realiza el calculo de la fecha, si pasamos null no realiza ninguna accion de guardado la fecha (asi nos sirve tambien para actualizar solo el nombre )
        /// </summary>       
        public void UpdateDocumento(string instancia, int numEmpresa, opordcto documento, DateTime? nuevaFecha)
        {
            // Nothing about the date changes when nuevaFecha is null, or when it equals the
            // current fechadcto; only a real change moves the document to the new date and gives
            // it a fresh line number there.
            if (nuevaFecha != null)
            {
                if (documento.fechadcto != (DateTime)nuevaFecha)
                {
                    documento.fechadcto = (DateTime)nuevaFecha;
                    documento.lineadcto = CalcularMaxLineaOporDcto(instancia, numEmpresa, documento);
                }
            }
            const string sql =
                "UPDATE opordcto SET titulo = @titulo, nombreCarta = @nombrecarta, idcarpeta=@idcarpeta, fechadcto = @fechadcto, lineadcto = @lineadcto WHERE id = @id";
            var parametros = new List<Parametro>();
            // The row is located through idAdjun, not id; buscarDocumento fills idAdjun from the
            // same id column, so an entity loaded there works here.
            parametros.Add(new Parametro(DbType.Int32, "id", documento.idAdjun));
            parametros.Add(new Parametro(DbType.String, "titulo", documento.titulo));
            parametros.Add(new Parametro(DbType.String, "nombrecarta", documento.nombrecarta));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", documento.idcarpeta));
            parametros.Add(new Parametro(DbType.DateTime, "fechadcto", documento.fechadcto));
            parametros.Add(new Parametro(DbType.Int32, "lineadcto", documento.lineadcto));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        private int CalcularMaxLineaOporDcto(string instancia, int numEmpresa, opordcto opordcto)
        {
            string sql = "SELECT MAX(lineadcto) as 'maxcodigo' FROM opordcto WHERE icodcli = @icodcli AND icodopor = @icodopor AND fechaoportunidad = @fechaoportunidad AND linea = @linea  AND fechadcto = @fechadcto ";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32       , "icodcli"           , opordcto.icodcli));
            parametros.Add(new Parametro(DbType.Int32       , "icodopor"          , opordcto .icodopor));
            parametros.Add(new Parametro(DbType.DateTime    , "fechaoportunidad"  , opordcto .fechaoportunidad));
            parametros.Add(new Parametro(DbType.Int32       , "linea"             , opordcto .linea));          
            parametros.Add(new Parametro(DbType.DateTime    , "fechadcto"         , opordcto .fechadcto ));

            var t = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            var linea = (t.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)t.Rows[0]["maxcodigo"]) + 1;
            return linea;
        }
        public int CreateDocumento(string instancia, int numEmpresa, opordcto opordcto)
        {
            // The line number is fixed before the insert so the new row lands after the existing
            // documents of the same group and date.
            opordcto.lineadcto = CalcularMaxLineaOporDcto(instancia, numEmpresa, opordcto);

            // SCOPE_IDENTITY sends back the identity created by this INSERT through the @idRetorno
            // output parameter.
            const string sql =
                @"INSERT INTO opordcto (icodcli, icodopor, fechaoportunidad, linea, fechadcto, lineadcto, fechaFTP, enviar, titulo, nombrecarta) VALUES (@icodcli, @icodopor, @fechaoportunidad, @linea, @fechadcto, @lineadcto, @fechaFTP, @enviar, @titulo, @nombrecarta) SET @idRetorno = SCOPE_IDENTITY()";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", opordcto.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "icodopor", opordcto.icodopor));
            parametros.Add(new Parametro(DbType.DateTime, "fechaoportunidad", opordcto.fechaoportunidad));
            parametros.Add(new Parametro(DbType.Int32, "linea", opordcto.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fechadcto", opordcto.fechadcto));
            parametros.Add(new Parametro(DbType.Int32, "lineadcto", opordcto.lineadcto));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFTP", opordcto.fechaFTP));
            parametros.Add(new Parametro(DbType.Int16, "enviar", opordcto.enviar));
            parametros.Add(new Parametro(DbType.String, "titulo", opordcto.titulo));
            parametros.Add(new Parametro(DbType.String, "nombrecarta", opordcto.nombrecarta));

            // The output parameter is built apart from the Parametro list because it needs
            // Direction Output; its Value holds the new identity only after the write call
            // returns.
            var outPutParam = new SqlParameter();
            outPutParam.DbType = DbType.Int32;
            outPutParam.ParameterName = "@idRetorno";
            outPutParam.Value = 0;
            outPutParam.Direction = ParameterDirection.Output;
            int test = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, outPutParam);

            // The new id is written back into the entity so the properties row created below can
            // point at it.
            opordcto.id = Convert.ToInt32(outPutParam.Value);

            // Source type and default route type are placed on the entity before it is handed to
            // crearPropiedadesadjun, so the new properties row is created after the document
            // exists and has its id.
            opordcto.idTablaOrigen = (short)TipoPropiedadAdjunto.oportunidadDcto;
            opordcto.tipoRuta = Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);

            Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, opordcto);

            return opordcto.id;
        }

        /// <summary>
        /// Returns one more than the highest linea among attachments sharing client, fecha and
        /// opportunity; with no matching rows MAX is NULL and the result is 1.
        /// </summary>
        private int CalcularMaxLineaOporAdjun(string instancia, int numEmpresa, oporadjun oporadjun)
        {
            string sql = "SELECT MAX(linea) as 'maxcodigo' FROM oporadjun WHERE icodcli = @icodcli AND fecha = @fecha AND icodopor = @icodopor ";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oporadjun.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", oporadjun.fecha));
            parametros.Add(new Parametro(DbType.Int32, "icodopor", oporadjun.icodopor));

            var t = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            var linea = (t.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)t.Rows[0]["maxcodigo"]) + 1;
            return linea;
        }

        public int CreateAdjunto(string instancia, int numEmpresa, oporadjun oporadjun)
        {
            // Same order as for documents: the line is computed first, then the INSERT, then the
            // identity is read and the properties row created.
            oporadjun.linea = CalcularMaxLineaOporAdjun(instancia, numEmpresa, oporadjun);

            const string sql =
            "INSERT into oporadjun (icodcli, fecha, linea, icodopor, imagen, descripcion, fechaFTP) VALUES (@icodcli, @fecha, @linea, @icodopor, @imagen, @descripcion, @fechaFTP) SET @idRetorno = SCOPE_IDENTITY()";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oporadjun.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", oporadjun.fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", oporadjun.linea));
            parametros.Add(new Parametro(DbType.Int32, "icodopor", oporadjun.icodopor));
            parametros.Add(new Parametro(DbType.String, "imagen", oporadjun.imagen));
            parametros.Add(new Parametro(DbType.String, "descripcion", oporadjun.descripcion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFTP", oporadjun.fechaFTP));

            var outPutParam = new SqlParameter();
            outPutParam.DbType = DbType.Int32;
            outPutParam.ParameterName = "@idRetorno";
            outPutParam.Value = 0;
            outPutParam.Direction = ParameterDirection.Output;
            int test = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, outPutParam);

            // Identity from SCOPE_IDENTITY, returned and also stored on the entity for the
            // properties step below.
            oporadjun.id = Convert.ToInt32(outPutParam.Value);

            // Attachments are tagged with oportunidadAdjunto, the value the search queries use in
            // their join, so properties created here are found by buscarAdjunto.
            oporadjun.idTablaOrigen = (short)TipoPropiedadAdjunto.oportunidadAdjunto;
            oporadjun.tipoRuta = Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);

            Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, oporadjun);


            return oporadjun.id;
        }

        /// <summary>
        /// Finds an attachment by opportunity and line and throws InstanceNotFoundException when
        /// none exists; if several rows match, only the first becomes the entity. This query does
        /// not return id as idAdjun, unlike the id overload below.
        /// </summary>
        public oporadjun buscarAdjunto(string instancia, int numEmpresa, int icodopor, int linea)
        {
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor" , icodopor));
            parametros.Add(new Parametro(DbType.Int32, "linea"    , linea   ));

            // Aliases give attachments the same shape as documents: imagen becomes nombre,
            // descripcion becomes titulo, id is repeated as Linea2, and origen is 'Adj.'.
            string sql = "select id, icodcli, icodopor, fecha, linea, id as Linea2, " +
                string.Format("imagen as nombre, descripcion as titulo, 'Adj.' as origen,{0} ", "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ") +
                "from oporadjun A " +
                string.Format("left join PropiedadesAdjun P on P.idadjunOrigen = A.id and P.idTablaOrigen = {0} ", (short)TipoPropiedadAdjunto.oportunidadAdjunto) +
                "WHERE icodopor = @icodopor AND linea = @linea ";

            var t = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (t.Rows.Count > 0)
            {
                var r = t.Rows[0];

                oporadjun a = oporadjun.FromDataRow(r);

                return a;
            }
            else
            {
                throw new InstanceNotFoundException("adjunto no encontrado " + icodopor + " " + linea);
            }
        }

        /// <summary>
        /// esta funcion necesita el ID por lo que hay que indicarlo de esta forma, en la otra el icodopor y la linea
        /// </summary>
        public oporadjun buscarAdjunto(string instancia, int numEmpresa, int id)
        {
            string sql = "select id,id as idAdjun, icodcli, icodopor, fecha, linea, id as Linea2, " +
                string.Format("imagen as nombre, descripcion as titulo, 'Adj.' as origen,{0} ", "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ") +
                "from oporadjun A " +
                string.Format("left join PropiedadesAdjun P on P.idadjunOrigen = A.id and P.idTablaOrigen = {0} ", (short)TipoPropiedadAdjunto.oportunidadAdjunto) +
                "WHERE A.id = @id ";

            var parametros        =  new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id" , id));
            
            var t = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (t.Rows.Count > 0)
            {
                var r = t.Rows[0];

                oporadjun a = oporadjun.FromDataRow(r);

                return a;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Si la fecha es diferente de null realiza el calculo de la fecha, si pasamos null no realiza ninguna accion de guardado la fecha (asi nos sirve tambien para actualizar solo el nombre )
        /// </summary>       
        public void UpdateAdjunto(string instancia, int numEmpresa, oporadjun documento, DateTime? nuevaFecha)
        {
            // Same date rule as UpdateDocumento: null or an unchanged fecha keeps the current
            // linea, while a new fecha gets the next free line under that date, computed after
            // fecha is set.
            if (nuevaFecha != null)
            {
                if (documento.fecha != (DateTime)nuevaFecha)
                {
                    documento.fecha = (DateTime)nuevaFecha;
                    documento.linea = CalcularMaxLineaOporAdjun(instancia, numEmpresa, documento);
                }
            }

            // Here the row is found through documento.id, and idcarpeta is also written, with the
            // descripcion, imagen, fecha and linea values.
            const string sql =
                "UPDATE oporadjun SET descripcion = @descripcion, imagen = @imagen, fecha = @fecha, linea=@linea, idcarpeta=@idcarpeta " +
                " WHERE id = @id ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32     , "id"          , documento.id));
            parametros.Add(new Parametro(DbType.String    , "descripcion" , documento.descripcion));
            parametros.Add(new Parametro(DbType.String    , "imagen"      , documento.imagen));
            parametros.Add(new Parametro(DbType.DateTime  , "fecha"       , documento.fecha));
            parametros.Add(new Parametro(DbType.Int32     , "linea"       , documento.linea));
            parametros.Add(new Parametro(DbType.Int32     , "idcarpeta"   , documento.idcarpeta));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
