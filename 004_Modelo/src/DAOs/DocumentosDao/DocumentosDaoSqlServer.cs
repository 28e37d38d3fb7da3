/*
 * Reads and writes rows of the SQL Server docs table for a given instance and company number,
 * returning read results as DataTables. Each public method resolves its connection through
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa) and passes SQL text plus a
 * Parametro list to FactoriaConexionSqlServer, using the read call for queries and the write call
 * for insert, update and delete. Inserts and updates share obtenerParametros to turn a docs entity
 * into named parameters. Plain lookups start from the strCampos prefix, which left-joins
 * PropiedadesAdjun. Most query methods switch, when adjuntos is set, to SQL generated by
 * AdjuntosClientesDAO, optionally wrapped by propiedadesAdjun.SQLBuildPropAdj.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Modelo.DAOs.DocumentosDao
{
    /// <summary>
    /// Holds no connection or per-call state; the only instance data are the two SELECT prefixes
    /// below, which are built once per object and then only read.
    /// </summary>
    public class DocumentosDaoSqlServer
    {
        #region Variables
        /// <summary>
        /// Format slot {0} becomes the PropiedadesAdjun column list and slot {1} becomes the
        /// constant 4, so the join only matches property rows with that idTablaOrigen. COALESCE
        /// turns seleccionado and publicarweb into a false bit when no property row matches.
        /// Columns that docs lacks (titulo2 to titulo4, fechaFTP, subidoFTP) come out as typed
        /// NULLs. The text ends in a space after the join, so callers append "WHERE ..." directly.
        /// </summary>
        private string strCampos = string.Format(@"SELECT {0}, docs.id, docs.titulo, docs.ruta, docs.tipoEntidad, docs.tipoDocumento, docs.fechaAlta, docs.icodcli, docs.inumexp, docs.iyear, docs.linea, docs.fecha, 
                             docs.yearfact, docs.inumfactura, docs.codsubusu, docs.serie, docs.tipoprof, docs.idsegodont, docs.fase, docs.campo1, docs.campo2, docs.campo3, docs.campo4, 
							 docs.clasificacion, docs.id as idadjun, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, null as fechaFTP, 
							 null as subidoFTP, docs.idcarpeta
                             FROM docs 
							 LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = docs.id and P.idTablaOrigen = {1} ", "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ", 4);
        /// <summary>
        /// Uses the same PropiedadesAdjun join as strCampos but renames docs columns into an
        /// attachment-style layout: ruta becomes nombre, fechaAlta becomes both fecha and
        /// fechadcto, and docs.id is repeated as Linea2. origen is 'Adj.' when tipoEntidad matches
        /// 'clientes' and 'Doc.' otherwise. Like strCampos, it ends in a space so a WHERE clause
        /// can be appended.
        /// </summary>
        private string strCamposAdj = string.Format(@"SELECT {0}, docs.id, docs.icodcli, docs.fecha as fechaactuacion, docs.fecha as dfechaact, docs.linea, docs.id as Linea2, docs.fechaAlta as fecha, 
								docs.fechaAlta as fechadcto, cast(null as integer) as lineadcto, docs.titulo, docs.ruta as nombre, cast(null as datetime) as fechaftp, cast(null as integer) as subidoftp, 
                                CASE WHEN docs.tipoEntidad LIKE 'clientes' THEN 'Adj.' ELSE 'Doc.' END as origen, cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, 
								cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion, cast(0 as integer) as principal,cast(0 as integer) as icodopor, cast(0 as integer) as id, docs.tipodocumento, 
								docs.fase, docs.campo1, docs.campo2, docs.campo3, docs.campo4, docs.clasificacion, docs.idcarpeta 
                                from docs  
								LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = docs.id and P.idTablaOrigen = {1} ", "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ", 4);

        #endregion

        #region Métodos CRUD
        /// <summary>
        /// Maps every persisted docs column to a typed parameter with the same name as the column.
        /// crearDocumento and actualizarDocumento both rely on this list, so adding a column means
        /// changing this method and both SQL statements together.
        /// </summary>
        private List<Parametro> obtenerParametros(Modelo.Entidades.docs doc)
        {
            List<Parametro> parametros = new List<Parametro>();

            // id is included so the UPDATE's WHERE id = @id can bind it; the same list is reused
            // for the INSERT.
            parametros.Add(new Parametro(DbType.Int32, "id", doc.id));
            parametros.Add(new Parametro(DbType.String, "titulo", doc.titulo));
            parametros.Add(new Parametro(DbType.String, "ruta", doc.ruta));
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", doc.tipoEntidad));
            parametros.Add(new Parametro(DbType.String, "tipoDocumento", doc.tipoDocumento));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAlta", doc.fechaAlta));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", doc.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", doc.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", doc.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", doc.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", doc.fecha));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", doc.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", doc.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", doc.codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", doc.serie));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", doc.tipoprof));
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", doc.idsegodont));
            parametros.Add(new Parametro(DbType.String, "fase", doc.fase));
            parametros.Add(new Parametro(DbType.String, "campo1", doc.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", doc.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", doc.campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", doc.campo4));
            parametros.Add(new Parametro(DbType.Int32, "clasificacion", doc.clasificacion));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", doc.idcarpeta));
            return parametros;
        }

        /// <summary>
        /// Inserts the entity and returns the new identity value, which is also written into
        /// doc.idAdjun so the caller's object carries it afterwards.
        /// </summary>
        public int crearDocumento(string instancia, int numEmpresa, Modelo.Entidades.docs doc)
        {
            // SET @idRetorno = SCOPE_IDENTITY() runs in the same batch as the INSERT, so it picks
            // up the identity generated by this statement rather than one produced in another
            // scope, for example by a trigger.
            string consulta = @"INSERT INTO docs (titulo, ruta, tipoEntidad, tipoDocumento, fechaAlta, icodcli, inumexp, iyear, linea, fecha, 
                                yearfact, inumfactura, codsubusu, serie, tipoprof, idsegodont,
                                fase, campo1, campo2, campo3, campo4, clasificacion, idcarpeta) 
				                VALUES (@titulo, @ruta, @tipoEntidad, @tipoDocumento, @fechaAlta, @icodcli, @inumexp, @iyear, @linea, @fecha, 
                                @yearfact, @inumfactura, @codsubusu, @serie, @tipoprof, @idsegodont,
                                @fase, @campo1, @campo2, @campo3, @campo4, @clasificacion, @idcarpeta) SET @idRetorno = SCOPE_IDENTITY()";
            // The output parameter is built as a raw SqlParameter and passed to
            // ejecutarConsultaEscritura separately from the Parametro list. Its Value is read back
            // only after that call returns.
            SqlParameter outParam = new SqlParameter();
            outParam.DbType = DbType.Int32;
            outParam.ParameterName = "@idRetorno";
            outParam.Value = 0;
            outParam.Direction = ParameterDirection.Output;
            // The parameter list is rebuilt from doc at call time, so any field changes made
            // before this call are the ones inserted.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, obtenerParametros(doc), outParam);
            // Convert.ToInt32 unboxes whatever the database placed in the output parameter; with
            // an identity of 57, doc.idAdjun becomes 57 and 57 is returned.
            doc.idAdjun = Convert.ToInt32(outParam.Value);
            return doc.idAdjun;
        }

        /// <summary>
        /// Overwrites every column of the row whose id equals doc.id with the entity's current
        /// values. An optional nuevaFecha replaces the fecha column as well.
        /// </summary>
        public void actualizarDocumento(string instancia, int numEmpresa, Modelo.Entidades.docs doc, DateTime? nuevaFecha = null)
        {
            string consulta = @"UPDATE docs SET titulo = @titulo, ruta = @ruta, tipoEntidad = @tipoEntidad, tipoDocumento = @tipoDocumento, 
                                fechaAlta = @fechaAlta, icodcli = @icodcli, inumexp = @inumexp, iyear = @iyear, linea = @linea, 
                                fecha = @fecha, yearfact = @yearfact, inumfactura = @inumfactura, codsubusu = @codsubusu, serie = @serie, 
                                tipoprof = @tipoprof, idsegodont = @idsegodont,
                                fase = @fase, campo1 = @campo1, campo2 = @campo2, campo3 = @campo3, campo4 = @campo4, clasificacion = @clasificacion, idcarpeta = @idcarpeta ";

            // The date is copied into doc before obtenerParametros runs, which is what puts it
            // into @fecha; the caller's entity is changed too. Passing null, or a value equal to
            // doc.fecha, leaves the date as it was.
            if (nuevaFecha.HasValue && nuevaFecha.Value != doc.fecha) {
                doc.fecha = nuevaFecha.Value;
            }
            
            // The WHERE clause is appended after the SET list; without it the UPDATE would rewrite
            // every row in docs.
            consulta += " WHERE id = @id";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, obtenerParametros(doc));
        }

        /// <summary>
        /// Returns the strCampos shape filtered on docs.id, giving an empty table when no row has
        /// that id.
        /// </summary>
        public DataTable buscarDocumento(string instancia, int numEmpresa, int id)
        {
            // The trailing space in strCampos keeps the join and the appended WHERE separated.
            string consulta = strCampos + "WHERE docs.id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Removes docs rows by id with one parameterised DELETE; no other table is touched here.
        /// </summary>
        public void borrarDocumento(string instancia, int numEmpresa, int id)
        {
            string consulta = "DELETE FROM docs WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        #endregion

        #region Métodos consulta
        /// <summary>
        /// Lists a client's documents. With adjuntos false it returns the strCampos shape filtered
        /// by icodcli and tipoEntidad. With adjuntos true the SQL comes from AdjuntosClientesDAO
        /// instead, and tienePropAdj adds the property-wrapped form sorted by newest fechadcto.
        /// </summary>
        public DataTable obtenerDocumentosCliente(string instancia, int numEmpresa, int icodcli, Boolean adjuntos, string tipoEntidad, Boolean tienePropAdj = false, Boolean estandarizarCampos = false)
        {
            string consulta = string.Empty;
            if (adjuntos) {
                // Only the Documentos source is requested, so the generated attachment query
                // covers docs and no other attachment source.
                List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> datos = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.Documentos};
                AdjuntosClientesDao.NombreParametrosConsultaAdjuntos NombresParam = new AdjuntosClientesDao.NombreParametrosConsultaAdjuntos { FechaActuacion = "fecha"};
                // Filters by client and by entity type; filtrarPorExp stays false, so case-file
                // filtering is not requested.
                AdjuntosClientesDao.FiltrosConsultaAdjuntos Filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos { filtrarDocPorCliente = true, filtrarDocPorTipoEntidad = true, filtrarPorExp = false};
                // Aliases Linea2 and nombre are the same names strCamposAdj gives to docs.id and
                // docs.ruta, keeping both attachment layouts aligned.
                AdjuntosClientesDao.AliasCamposConsultaAdjuntos Aliasadj = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos { documentos_lineadcto = "Linea2", documentos_nombrecarta = "nombre"};
                consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(datos, Filtros, false, estandarizarCampos, NombresParam, false, false, Aliasadj);

                if (tienePropAdj) {
                    // SQLBuildPropAdj receives the generated query plus the fechadcto alias and
                    // "@icodcli", and its result replaces consulta.
                    consulta = Entidades.propiedadesAdjun.SQLBuildPropAdj(consulta, false, Aliasadj.documentos_fechadcto, "idAdjunto", "propiedadesAdjun", true, "@icodcli");
                    // The ORDER BY is appended after the wrapping, so it sorts the final result.
                    // Without tienePropAdj no sort is added and row order is not fixed.
                    consulta += " ORDER BY fechadcto DESC";
                }
            }
            else
            {
                // tipoEntidad is compared with LIKE, so wildcard characters in the caller's value
                // widen the match; for icodcli 12 and "clientes" this returns docs rows of client
                // 12 with that entity type.
                consulta = (adjuntos ? strCamposAdj : strCampos) + "WHERE docs.icodcli = @icodcli and docs.tipoEntidad like @tipoEntidad";
            }

            // The same two parameters are supplied whichever branch built the SQL.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", tipoEntidad));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Same structure as obtenerDocumentosCliente but keyed by case-file number and year. Here
        /// tienePropAdj and estandarizarCampos have no defaults, so callers must pass them.
        /// </summary>
        public DataTable obtenerDocumentosExpediente(string instancia, int numEmpresa, int inumexp, int iyear, Boolean adjuntos, string tipoEntidad, Boolean tienePropAdj, Boolean estandarizarCampos)
        {
            string consulta = string.Empty;
            if(adjuntos) {
                List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> datos = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.Documentos};
                AdjuntosClientesDao.NombreParametrosConsultaAdjuntos NombresParam = new AdjuntosClientesDao.NombreParametrosConsultaAdjuntos { FechaActuacion = "fecha"};
                // filtrarDocPorExpediente replaces the client filter; filtrarPorExp stays false.
                AdjuntosClientesDao.FiltrosConsultaAdjuntos Filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos { filtrarDocPorExpediente = true, filtrarDocPorTipoEntidad = true, filtrarPorExp=false};
                AdjuntosClientesDao.AliasCamposConsultaAdjuntos Aliasadj = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos { documentos_lineadcto = "Linea2", documentos_nombrecarta = "nombre"};
                consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(datos, Filtros, false, estandarizarCampos, NombresParam, false, false, Aliasadj);

                // As in the client variant, the property wrapper uses the fechadcto alias and
                // results are sorted newest first only in this branch.
                if (tienePropAdj) {
                    consulta = Entidades.propiedadesAdjun.SQLBuildPropAdj(consulta, false, Aliasadj.documentos_fechadcto, "idAdjunto", "propiedadesAdjun", true, "@icodcli");
                    consulta += " ORDER BY fechadcto DESC";
                }
            }
            else
            {
                // Both inumexp and iyear must match, so case file 5 of 2020 and case file 5 of
                // 2021 stay apart.
                consulta = (adjuntos ? strCamposAdj : strCampos) + "WHERE docs.inumexp = @inumexp and docs.iyear = @iyear and docs.tipoEntidad like @tipoEntidad";
            }

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", tipoEntidad));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns documents attached to one history line of a case file, identified by inumexp,
        /// iyear, linea and fecha. There is no tipoEntidad argument, because the type is fixed
        /// below.
        /// </summary>
        public DataTable obtenerDocumentosHistorialExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, DateTime fecha, Boolean adjuntos, Boolean tienePropAdj, Boolean estandarizarCampos)
        {
            string consulta = string.Empty;
            if (adjuntos)
            {
                List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> datos = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.Documentos };
                AdjuntosClientesDao.NombreParametrosConsultaAdjuntos NombresParam = new AdjuntosClientesDao.NombreParametrosConsultaAdjuntos { FechaActuacion = "fecha" };
                // Uses the same filter set as obtenerDocumentosExpediente, so in this branch the
                // line and date arguments only reach the SQL if the generated text refers to them.
                AdjuntosClientesDao.FiltrosConsultaAdjuntos Filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos { filtrarDocPorExpediente = true, filtrarDocPorTipoEntidad = true, filtrarPorExp = false };
                AdjuntosClientesDao.AliasCamposConsultaAdjuntos Aliasadj = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos { documentos_lineadcto = "Linea2", documentos_nombrecarta = "nombre" };
                consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(datos, Filtros, false, estandarizarCampos, NombresParam, false, false, Aliasadj);

                // Unlike the client and case-file lists, the wrapper here gets the fechaactuacion
                // alias and no ORDER BY is appended.
                if (tienePropAdj) consulta = Entidades.propiedadesAdjun.SQLBuildPropAdj(consulta, false, Aliasadj.documentos_fechaactuacion, "idAdjunto", "propiedadesAdjun", true, "@icodcli");
            }
            else
            {
                // fecha is matched with equality against a DateTime parameter, so the time part
                // must match the stored value exactly.
                consulta = (adjuntos ? strCamposAdj : strCampos) + @"WHERE docs.inumexp = @inumexp AND docs.iyear = @iyear 
												AND docs.linea = @linea AND docs.fecha = @fecha 
												AND docs.tipoEntidad like @tipoEntidad";
            }

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            // The entity type is hard-coded to "segexp"; with no wildcard characters, LIKE behaves
            // as an exact match.
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", "segexp"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Client counterpart of the case-file history query, keyed by icodcli, linea and fecha,
        /// with the entity type fixed to "segcli".
        /// </summary>
        public DataTable obtenerDocumentosHistorialCliente(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha, Boolean adjuntos, Boolean tienePropAdj = false, Boolean estandarizarCampos = false)
        {
            string consulta = string.Empty;
            if (adjuntos)
            {
                List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> datos = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.Documentos };
                AdjuntosClientesDao.NombreParametrosConsultaAdjuntos NombresParam = new AdjuntosClientesDao.NombreParametrosConsultaAdjuntos { FechaActuacion = "fecha" };
                AdjuntosClientesDao.FiltrosConsultaAdjuntos Filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos { filtrarDocPorCliente = true, filtrarDocPorTipoEntidad = true, filtrarPorExp = false };
                AdjuntosClientesDao.AliasCamposConsultaAdjuntos Aliasadj = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos { documentos_lineadcto = "Linea2", documentos_nombrecarta = "nombre" };
                consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(datos, Filtros, false, estandarizarCampos, NombresParam, false, false, Aliasadj);

                // Same wrapping as the case-file history variant: fechaactuacion alias and no
                // added sort.
                if (tienePropAdj) consulta = Entidades.propiedadesAdjun.SQLBuildPropAdj(consulta, false, Aliasadj.documentos_fechaactuacion, "idAdjunto", "propiedadesAdjun", true, "@icodcli");
            }
            else
            {
                // The non-attachment branch uses strCampos directly, giving the standard docs
                // column layout.
                consulta = strCampos + @"WHERE docs.icodcli = @icodcli
												AND docs.linea = @linea AND docs.fecha = @fecha 
												AND docs.tipoEntidad like @tipoEntidad";
            }

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            // The type value is fixed, so only history documents of type "segcli" are returned by
            // the plain query.
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", "segcli"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns documents of one invoice, identified by year, number, codsubusu and serie, with
        /// the entity type fixed to "facturas".
        /// </summary>
        public DataTable obtenerDocumentosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, Boolean adjuntos, Boolean tienePropAdj = false, Boolean estandarizarCampos = false)
        {
            string consulta = string.Empty;
            if (adjuntos)
            {
                List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> datos = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.Documentos };
                AdjuntosClientesDao.NombreParametrosConsultaAdjuntos NombresParam = new AdjuntosClientesDao.NombreParametrosConsultaAdjuntos { FechaActuacion = "fecha" };
                // Unlike the client and case-file lists, filtrarPorExp is set to true here,
                // together with the case-file and entity-type filters.
                AdjuntosClientesDao.FiltrosConsultaAdjuntos Filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos { filtrarDocPorExpediente = true, filtrarDocPorTipoEntidad = true, filtrarPorExp = true };
                AdjuntosClientesDao.AliasCamposConsultaAdjuntos Aliasadj = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos { documentos_lineadcto = "Linea2", documentos_nombrecarta = "nombre" };
                consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(datos, Filtros, false, estandarizarCampos, NombresParam, false, false, Aliasadj);

                if (tienePropAdj) consulta = Entidades.propiedadesAdjun.SQLBuildPropAdj(consulta, false, Aliasadj.documentos_fechaactuacion, "idAdjunto", "propiedadesAdjun", true, "@icodcli");
            }
            else
            {
                // serie goes through LIKE, so a caller passing a pattern such as "A%" matches
                // every series starting with A.
                consulta = (adjuntos ? strCamposAdj : strCampos) + @"WHERE docs.yearfact = @yearfact AND docs.inumfactura = @inumfactura
                                            AND docs.codsubusu = @codsubusu AND docs.serie like @serie 
                                            AND docs.tipoEntidad like @tipoEntidad";
            }

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            // All five parameters are added in both branches, and tipoEntidad always carries
            // "facturas" regardless of input.
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", "facturas"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Pro forma variant of obtenerDocumentosFactura: tipoprof replaces serie, and the entity
        /// type is fixed to "proforma". Its attachment branch is built exactly like the invoice
        /// one.
        /// </summary>
        public DataTable obtenerDocumentosProforma(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof, Boolean adjuntos, Boolean tienePropAdj = false, Boolean estandarizarCampos = false)
        {
            string consulta = string.Empty;
            if (adjuntos)
            {
                List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> datos = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.Documentos };
                AdjuntosClientesDao.NombreParametrosConsultaAdjuntos NombresParam = new AdjuntosClientesDao.NombreParametrosConsultaAdjuntos { FechaActuacion = "fecha" };
                AdjuntosClientesDao.FiltrosConsultaAdjuntos Filtros = new AdjuntosClientesDao.FiltrosConsultaAdjuntos { filtrarDocPorExpediente = true, filtrarDocPorTipoEntidad = true, filtrarPorExp = true };
                AdjuntosClientesDao.AliasCamposConsultaAdjuntos Aliasadj = new AdjuntosClientesDao.AliasCamposConsultaAdjuntos { documentos_lineadcto = "Linea2", documentos_nombrecarta = "nombre" };
                consulta = FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(datos, Filtros, false, estandarizarCampos, NombresParam, false, false, Aliasadj);

                if (tienePropAdj) consulta = Entidades.propiedadesAdjun.SQLBuildPropAdj(consulta, false, Aliasadj.documentos_fechaactuacion, "idAdjunto", "propiedadesAdjun", true, "@icodcli");
            }
            else
            {
                consulta = (adjuntos ? strCamposAdj : strCampos) + @"WHERE docs.yearfact = @yearfact AND docs.inumfactura = @inumfactura
                                            AND docs.codsubusu = @codsubusu AND docs.tipoprof like @tipoprof 
                                            AND docs.tipoEntidad like @tipoEntidad";
            }

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
            // The fixed "proforma" value keeps invoice documents sharing the same year, number and
            // codsubusu out of the result.
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", "proforma"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns documents of one treatment record. It has no generated-attachment branch, so
        /// here adjuntos only chooses between the strCamposAdj and strCampos column layouts.
        /// </summary>
        public DataTable obtenerDocumentosTratamiento(string instancia, int numEmpresa, int idsegodont, Boolean adjuntos)
        {
            // With adjuntos true the rows use the renamed attachment layout (nombre, fechadcto,
            // origen); otherwise they use the plain docs layout, with the same filter in both
            // cases.
            string consulta = (adjuntos ? strCamposAdj : strCampos) + @"WHERE docs.idsegodont = @idsegodont
                                            AND docs.tipoEntidad like @tipoEntidad";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idsegodont", idsegodont));
            parametros.Add(new Parametro(DbType.String, "tipoEntidad", "segodont"));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        #endregion
    }
}
