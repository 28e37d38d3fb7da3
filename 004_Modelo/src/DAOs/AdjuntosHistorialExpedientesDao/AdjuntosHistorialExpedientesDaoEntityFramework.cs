/*
 * Reads and writes attachment rows in the expimage table and link rows in the expLink table, each
 * tied to one entry (actuación) of a case file's history, using parameterized SQL run through
 * FactoriaConexionSqlServer. Every call picks its connection from instancia and numEmpresa, and
 * the class keeps no fields, so methods share no state between calls. Rows are keyed by case
 * number, year, entry date, entry line, document date and document line, and attachments also
 * carry the idAdjun identity as a single-column key. New line numbers are computed as the current
 * maximum plus one before inserting, by calcularLinea for attachments and inline for links, and
 * Update reuses calcularLinea when a document moves to another date. Listing methods return raw
 * DataTables whose column aliases the parse methods below depend on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using Modelo.Configuracion;

namespace Modelo.DAOs.AdjuntosHistorialExpedientesDao
{
    public class AdjuntosHistorialExpedientesDaoEntityFramework
    {
        private int calcularLinea(string instancia, int numEmpresa, expimage expimage)
        {
            string sql = @"SELECT MAX(linea) as 'maxcodigo' FROM expimage WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaactuacion = @dfechaactuacion AND lineaactu = @lineaactu AND fecha = @fecha";

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", expimage.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", expimage.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", expimage.dfechaactuacion));
            parametros.Add(new Parametro(DbType.Int32, "lineaactu", expimage.lineaactu));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", expimage.fecha));


            DataTable dt = (DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // The DBNull check must come before the cast, because casting DBNull to int throws.
            // Only a non-empty group gets the +1.
            return dt.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"] + 1;
        }

        /// <summary>
        /// Inserts a new attachment and returns its generated idAdjun, which is also written back
        /// into the entity. The line number is computed here, so any linea the caller set
        /// beforehand is overwritten.
        /// </summary>
        public int Create(string instancia, int numEmpresa, expimage expimage)
        {
            // Assigned before the parameters are built from the entity, so the inserted row
            // carries the computed line rather than a stale one.
            expimage.linea = calcularLinea(instancia, numEmpresa, expimage);

            var sql = @" INSERT INTO [expimage] 
                                (
                                	inumexp,
                                	iyear,
                                	dfechaactuacion,
                                	lineaactu,
                                	fecha,
                                	linea,
                                	imagen,
                                	descripcion,
                                	fechaFTP,
                                	subidoFTP,
                                	ubicacion,
                                	enviar,
                                	enviado,
                                	fase,
                                	tipodocumento,
                                	campo1,
                                	campo2,
                                	campo3,
                                	campo4,
                                	titulo2,
                                	titulo3,
                                	titulo4,
                                	clasificacion,
                                	principal,
                                	idcarpeta
                                )
                                VALUES
                                (
                                	@inumexp,
                                	@iyear,
                                	@dfechaactuacion,
                                	@lineaactu,
                                	@fecha,
                                	@linea,
                                	@imagen,
                                	@descripcion,
                                	@fechaFTP,
                                	@subidoFTP,
                                	@ubicacion,
                                	@enviar,
                                	@enviado,
                                	@fase,
                                	@tipodocumento,
                                	@campo1,
                                	@campo2,
                                	@campo3,
                                	@campo4,
                                	@titulo2,
                                	@titulo3,
                                	@titulo4,
                                	@clasificacion,
                                	@principal,
                                	@idcarpeta
                                )
                                SET @idRetorno = SCOPE_IDENTITY()";

            // Output parameter that receives SCOPE_IDENTITY() from the same batch as the INSERT.
            // It is passed separately from the entity parameters so its value can be read back
            // after execution.
            SqlParameter sqlParam = new SqlParameter();
            sqlParam.DbType = DbType.Int32;
            sqlParam.ParameterName = "@idRetorno";
            sqlParam.Value = 0;
            sqlParam.Direction = ParameterDirection.Output;
            var parameters = expimage.crearParametros();

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parameters, sqlParam);

            // Read only after ejecutarConsultaEscritura returns, when the output value has been
            // filled in. The initial 0 is what remains if nothing writes to it.
            expimage.idAdjun = Convert.ToInt32(sqlParam.Value);

            return expimage.idAdjun;
        }

        /// <summary>
        /// Deletes one attachment by its full six-part key. The entry date and document date take
        /// part in an equality match, so they must match the stored values exactly, including any
        /// time portion.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int inumexp, int iyear, int lineaActuacion, DateTime fechaActuacion,
            DateTime fechaDcto, int lineadcto)
        {
            var sql = @"DELETE expimage WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaactuacion = @dfechaactuacion AND lineaactu = @lineaactu AND fecha = @fecha AND linea = @linea ";

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "lineaactu", lineaActuacion));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fechaDcto));
            parametros.Add(new Parametro(DbType.Int32, "linea", lineadcto));

            // The write call returns the number of affected rows, and zero means no row matched
            // the key.
            int resultado = (int)FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // A delete that removes nothing is reported as InstanceNotFoundException carrying the
            // key values (case, year, both dates and document line) and the table name.
            if (resultado == 0)
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " +
                                                    fechaActuacion.ToShortDateString() + " " +
                                                    fechaDcto.ToShortDateString() + " " + lineadcto.ToString() +
                                                    " expimage");

        }

        /// <summary>
        /// Deletes one attachment by its identity column, raising InstanceNotFoundException when no
        /// row has that idAdjun.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int idadjun)
        {
            var sql = @"DELETE expimage WHERE idadjun = @idadjun ";

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idadjun", idadjun));
            int resultado = (int)FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (resultado == 0)
                throw new InstanceNotFoundException(idadjun.ToString() + " expimage");
        }

        /// <summary>
        /// Looks up a single attachment from a key object that supplies both the WHERE text and its
        /// parameters, and returns null when nothing matches. buscarPorId, by contrast, throws in
        /// that case.
        /// </summary>
        public expimage Find(string instancia, int numEmpresa, Modelo.Entidades.KeyManager.Key claveExpimage)
        {
            // The left join to PropiedadesAdjun with idTablaOrigen = 2 brings in the attachment's
            // optional property row without excluding attachments that have none. COALESCE makes
            // seleccionado and publicarweb read as false instead of NULL in that case, and the
            // properties' own idadjun is aliased idPropAdjun so it does not collide with the
            // attachment's idAdjun from C.*.
            var sql = @"SELECT C.*, {0}
				                FROM expimage C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 2
				                WHERE ".F( "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ");
            // The SQL ends in WHERE, so the clause text from CreateWhere is appended directly, and
            // its parameter names have to match those from CreateParams.
            sql += claveExpimage.CreateWhere();

            List<Modelo.DAOs.Factorias.Parametro> parametros = claveExpimage.CreateParams();

            DataTable dt = (DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count == 0)
            {
                return null;
            }

            // Only the first row is used. Because of the left join, more than one property row for
            // the same attachment would produce extra rows, and those are ignored.
            DataRow row = dt.Rows[0];

            expimage expimage = expimage.FromDataRow(row);

            return expimage;
        }

        /// <summary>
        /// Same query shape as Find but keyed by idAdjun. A missing row raises
        /// InstanceNotFoundException with the id in the message instead of returning null.
        /// </summary>
        public expimage buscarPorId(string instancia, int numEmpresa, int idAdjun)
        {
            var sql = @"SELECT C.*, {0}
				                FROM expimage C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 2
				                WHERE C.idAdjun = @idadjun".F("P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ");

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idadjun", idAdjun));

            DataTable dt = (DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count == 0)
            {
                throw new InstanceNotFoundException("No se ha encontrado el documento de id " + idAdjun + " expimage");
            }

            DataRow row = dt.Rows[0];

            expimage expimage = expimage.FromDataRow(row);

            return expimage;
        }


        /// <summary>
        /// Updates an attachment identified by idAdjun and optionally moves it to a new document
        /// date. When it moves, the entity's fecha and linea are changed in place, so the caller's
        /// object reflects the stored row afterwards.
        /// </summary>
        public void Update(string instancia, int numEmpresa, expimage documento, DateTime? nuevaFecha)
        {
            var sql = @" UPDATE [expimage] SET 
                                	descripcion = @descripcion,
                                	fechaFTP = @fechaFTP,
                                	subidoFTP = @subidoFTP,
                                	ubicacion = @ubicacion,
                                	enviar = @enviar,
                                	enviado = @enviado,
                                	fase = @fase,
                                	tipodocumento = @tipodocumento,
                                	campo1 = @campo1,
                                	campo2 = @campo2,
                                	campo3 = @campo3,
                                	campo4 = @campo4,
                                	titulo2 = @titulo2,
                                	titulo3 = @titulo3,
                                	titulo4 = @titulo4,
                                	clasificacion = @clasificacion,
                                	principal = @principal,
                                	idcarpeta = @idcarpeta ";

            // An empty or null imagen leaves the stored file name untouched, so callers can update
            // metadata without resending the file name.
            if (!string.IsNullOrEmpty(documento.imagen))
                sql += ", imagen = @imagen ";


            // Passing null, or the same date the document already has, keeps fecha and linea as
            // they are. Only a real change reassigns the line.
            if (nuevaFecha.HasValue && nuevaFecha.Value != documento.fecha)
            {
                sql += ", fecha = @fecha, linea = @linea ";
                documento.fecha = nuevaFecha.Value;
                documento.linea = calcularLinea(instancia, numEmpresa, documento);
            }

            // The row is located by idAdjun, so the key columns being rewritten above do not
            // affect which row is matched.
            sql += " WHERE idAdjun = @idAdjun";




            // The row count is not checked here, so an idAdjun that matches no row raises no
            // exception.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, documento.crearParametros());
        }
        /// <summary>
        /// Lists the attachments of one history entry as a DataTable, built by the shared
        /// attachment query builder rather than by a fixed SQL string. Parameters are the case
        /// number, year, entry date and entry line. tienePropAdj adds the attachment property
        /// columns, and estandarizarCampos is passed through to the builder and to the ordering.
        /// </summary>
        public System.Data.DataTable obtenerAdjuntosHistorialExpedientes(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fecha, int linea, bool tienePropAdj = true, bool estandarizarCampos = false)
        {
            // Restricts the builder to history-entry attachments only.
            List<IncluyeAdjuntosEnConsulta> _documentosYAdjuntos = new List<IncluyeAdjuntosEnConsulta>() { IncluyeAdjuntosEnConsulta.HistorialExpedienteAdjuntos };

            // These aliases set the column names of the result. "Linea2" for the document line is
            // the name parsearAdjuntoHistorialExpediente reads, so the two must change together.
            AliasCamposConsultaAdjuntos _aliasCampos = new AliasCamposConsultaAdjuntos();
            _aliasCampos.expimagedcto_linea = "lineaactu";
            _aliasCampos.expimagedcto_lineadcto = "Linea2";
            _aliasCampos.expimagedcto_fechaactuacion = "dfechaactuacion";
            _aliasCampos.expimagedcto_fechadcto = "fecha";

            string SQL = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(_documentosYAdjuntos, null, false, estandarizarCampos, null, false, false, _aliasCampos);
            if (tienePropAdj)
            {
                // Property columns are added to the built query before the ORDER BY is appended,
                // so the ordering comes last.
                SQL = Entidades.propiedadesAdjun.SQLBuildPropAdj(SQL, estandarizarCampos, "fecha", "idAdjunto", "propiedadesAdjun", true);
                SQL += DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(estandarizarCampos, _aliasCampos.expimagedcto_fechadcto, _aliasCampos.expimagedcto_linea, _aliasCampos.expimagedcto_lineadcto);
            }
            else
                SQL += DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(false, _aliasCampos.expimagedcto_fechadcto, _aliasCampos.expimagedcto_linea, _aliasCampos.expimagedcto_lineadcto);

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();

            // Parameter names here (inumexp, iyear, fechaactuacion, linea) have to match the
            // placeholders the builder emits.
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaactuacion", fecha));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "linea", linea));

            return (System.Data.DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Turns one row from obtenerAdjuntosHistorialExpedientes into an expimage using that
        /// query's aliases (dfechaactuacion, lineaactu, Linea2, fecha) plus the builder's nombre
        /// and titulo columns. Only the fields set below are filled, and the rest keep their
        /// defaults. A null row raises InstanceNotFoundException.
        /// </summary>
        public expimage parsearAdjuntoHistorialExpediente(DataRow fila)
        {
            if (fila == null) throw new InstanceNotFoundException(" Fila vacia ");

            expimage expimage = new expimage();
            expimage.inumexp = Convert.ToInt32(fila["inumexp"]);
            expimage.iyear = Convert.ToInt32(fila["iyear"]);
            expimage.dfechaactuacion = Convert.ToDateTime(fila["dfechaactuacion"]);
            expimage.lineaactu = Convert.ToInt32(fila["lineaactu"]);
            expimage.linea = Convert.ToInt32(fila["Linea2"]);
            expimage.fecha = Convert.ToDateTime(fila["fecha"]);
            expimage.fechaFTP = Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaFTP"]);
            expimage.enviar = Factorias.FactoriaConexionSqlServer.getNullableShort(fila["enviar"]);
            // Concatenating with an empty string turns a DBNull or null column into "" instead of
            // throwing.
            expimage.imagen = fila["nombre"] + "";
            expimage.descripcion = fila["titulo"] + "";

            return expimage;
        }

        /// <summary>
        /// Returns in one DataTable both the attachments (expimage) and the documents (expedcto) of
        /// one history entry, each row tagged in an origen column with a literal label saying which
        /// table it came from. Both halves are left-joined to the history table segexp for the
        /// entry's sactuacion text and to PropiedadesAdjun for optional properties.
        /// </summary>
        public System.Data.DataTable obtenerAdjuntosYDocumentosActuacion(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fecha, int linea)
        {
            // For UNION ALL, both halves need the same number and order of columns. expedcto has
            // no titulo2-4 or ubicacion, so those come as typed NULLs, and the expimage half
            // renames its columns to the expedcto names so the combined result uses
            // fechaactuacion, linea, fechadcto, lineadco and nombrecarta. The final ORDER BY
            // applies to the whole union, newest document date first. Each half joins properties
            // with its own table code from TablasRegistros.
            string sql = @"(select e.inumexp, e.iyear, e.dfechaactuacion as fechaactuacion, e.lineaactu as linea, e.fecha as fechadcto, e.linea as lineadcto, 
					   e.descripcion as titulo, e.imagen as nombrecarta,fechaftp,subidoftp,'{0}' as origen,s.sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4,  ubicacion,
						{1}
					   from expimage e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and s.dfechaact=e.dfechaactuacion and s.linea=e.lineaactu 
						left join PropiedadesAdjun P on P.idadjunOrigen = e.idAdjun and P.idTablaOrigen = {2}
					   where e.inumexp=@inumexp and e.iyear=@iyear and dfechaactuacion = @fechaactuacion and lineaactu = @linea) 
					   union all 
					   (select e.inumexp, e.iyear, e.fechaactuacion, e.linea, e.fechadcto, e.lineadcto, 
					   e.titulo, e.nombrecarta, fechaftp, subidoftp, '{3}' as origen, s.sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,
						{4}
					   from expedcto e left join segexp s on e.inumexp=s.inumexp and e.iyear=s.iyear and  s.dfechaact=e.fechaactuacion and s.linea=e.linea 
						left join PropiedadesAdjun P on P.idadjunOrigen = e.idAdjun and P.idTablaOrigen = {5}
					   where e.inumexp=@inumexp and e.iyear=@iyear and fechaactuacion = @fechaactuacion and s.linea = @linea) 
					   order by fechadcto desc".F("Adjunto del Historial",
                                                  "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ",
                                                  (int)Propiedad.Servicios.TablasRegistros.EXPIMAGE,
                                                  "Documento del Historial","P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ",
                                                  (int)Propiedad.Servicios.TablasRegistros.EXPEDCTO);
            
            // The same four parameters serve both halves of the union.
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();

            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaactuacion", fecha));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "linea", linea));
            
            return (System.Data.DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Lists the links of one history entry, renaming columns to fechaactuacion, linea,
        /// fechalink, linealink and nombrelink, which are the names parsearLinkHistorialExpediente
        /// reads. The left join to segexp adds the entry's sactuacion text without dropping links
        /// that have no matching history row.
        /// </summary>
        public System.Data.DataTable obtenerLinksActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaseg, int lineaseg)
        {
            string sql = "select l.inumexp,l.iyear, l.dfechaactuacion as fechaactuacion,  l.lineaactuacion as linea, l.fechalink as fechalink,  l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,s.sactuacion, l.tipodocumento from expLink L  left join segexp s on l.inumexp=s.inumexp and l.iyear=s.iyear and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion where l.inumexp=@inumexp and l.iyear=@iyear and l.dfechaactuacion = @fecha and l.lineaactuacion = @linea";
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();

            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fecha", fechaseg));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "linea", lineaseg));

            return (System.Data.DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the attachments related to a DalmeliaGestorDoc record by matching all six key
        /// columns. The result is enumerated lazily over a table that is already loaded.
        /// </summary>
        internal IEnumerable<expimage> obtenerAdjuntosActuacionDalmeliaGestorDoc(string instancia, int numEmpresa, int idDalmeliaGestorDoc)
        {
            // A row is returned only when all six key columns match a row of the linking table for
            // the given id. Several linking rows for the same attachment would return it more than
            // once.
            string sql = @"SELECT d.* FROM expimage d JOIN DalmeliaGestorDocExpimage gde on d.inumexp = gde.inumexpExpimage and d.iyear = gde.iyearExpimage and d.dfechaactuacion = gde.dfechaactuacionExpimage and d.lineaactu = gde.lineaactuExpimage and d.fecha = gde.fechaExpimage and d.linea = gde.lineaExpimage WHERE idDalmeliaGestorDoc = @idDalmeliaGestorDoc";

            // This parameter is given only a name and a value, with no DbType, unlike the other
            // parameters in this class.
            var parametros = new List<Factorias.Parametro>() {

                new Factorias.Parametro() { nombre = "idDalmeliaGestorDoc", valor = idDalmeliaGestorDoc }

            };

            DataTable t = (DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);

            return t.Rows.Cast<DataRow>().Select(x => expimage.FromDataRow(x));
        }

        /// <summary>
        /// Turns one row from obtenerLinksActuacion into an expLink using that query's aliases.
        /// Fields such as fase and tipodocumento are not read and keep their defaults, and a null
        /// row raises InstanceNotFoundException.
        /// </summary>
        public expLink parsearLinkHistorialExpediente(DataRow fila)
        {
            if (fila == null) throw new InstanceNotFoundException(" Fila vacia ");

            expLink expimage = new expLink();
            expimage.inumexp = Convert.ToInt32(fila["inumexp"]);
            expimage.iyear = Convert.ToInt32(fila["iyear"]);
            expimage.dfechaactuacion = Convert.ToDateTime(fila["fechaactuacion"]);
            expimage.lineaactuacion = Convert.ToInt32(fila["linea"]);
            expimage.lineaLink = Convert.ToInt32(fila["linealink"]);
            expimage.fechaLink = Convert.ToDateTime(fila["fechalink"]);
            // Adding "" maps DBNull or null values to an empty string.
            expimage.nombreLink = fila["nombrelink"] + "";
            expimage.titulo = fila["titulo"] + "";

            return expimage;
        }


        /// <summary>
        /// Deletes one link by its six-part key. In this signature linea and fecha are the link's
        /// own line and date, while lineaAct and fechaAct identify the history entry, which is easy
        /// to mix up at call sites.
        /// </summary>
        public void borrarLinkActuacion(string instancia, int numEmpresa, int inumexp, int ano, int lineaAct, DateTime fechaAct, int linea, DateTime fecha)
        {
            var sql = @"DELETE expLink 
                        WHERE inumexp = @inumexp AND  iyear = @iyear AND dfechaactuacion = @fechaAct 
                                                    AND lineaactuacion = @lineaAct AND fechaLink = @fechaLink AND lineaLink = @lineaLink";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", ano));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaAct", fechaAct));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineaAct", lineaAct));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaLink", fecha));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineaLink", linea));

            int resultado = (int)FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // No matching row raises InstanceNotFoundException, but the message carries only the
            // case number and year, not the full key.
            if (resultado == 0)
                throw new InstanceNotFoundException(inumexp.ToString() + " " + ano.ToString() + " explink");

        }


        /// <summary>
        /// Rewrites only the link's name and title and leaves all key columns unchanged, so the
        /// entity must carry the exact six-part key of an existing row. The affected-row count is
        /// kept but not checked, so a key that matches nothing passes silently.
        /// </summary>
        public void actualizarLinkActuacion(string instancia, int numEmpresa, expLink exphistlink)
        {
            var sql = @"UPDATE expLink
                        SET nombreLink = @nombreLink , 
                        titulo = @tituloLink
                        WHERE inumexp = @inumexp AND iyear = @iyear AND fechaLink = @fechaLink AND lineaLink = @lineaLink and dfechaactuacion=@dfechaactuacion and lineaactuacion=@lineaactuacion ";
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", exphistlink.inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", exphistlink.iyear));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaactuacion", exphistlink.dfechaactuacion));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineaactuacion", exphistlink.lineaactuacion));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaLink", exphistlink.fechaLink));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineaLink", exphistlink.lineaLink));
            parametros.Add(new Factorias.Parametro(DbType.String, "nombreLink", exphistlink.nombreLink));
            parametros.Add(new Factorias.Parametro(DbType.String, "tituloLink", exphistlink.titulo));

            int resultado = (int)FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        
        /// <summary>
        /// Crea el Link en el histórico del Expdiente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="exphistlink"></param>
        public void crearLinkActuacion(string instancia, int numEmpresa, expLink exphistlink)
        {
            string sql2 = @"SELECT MAX(lineaLink) FROM explink WHERE inumexp=@inumexp AND iyear=@iyear AND fechaLink=@fechaLink";

            List<Factorias.Parametro> parametros2 = new List<Factorias.Parametro>();
            parametros2.Add(new Factorias.Parametro(DbType.Int32, "inumexp", exphistlink.inumexp));
            parametros2.Add(new Factorias.Parametro(DbType.Int32, "iyear", exphistlink.iyear));
            parametros2.Add(new Factorias.Parametro(DbType.DateTime, "fechaLink", exphistlink.fechaLink)); //en este caso si son hora a cero.

            object ultimaLinea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql2, parametros2);

            int linea;
            var linReg = FactoriaConexionSqlServer.getNullableInt(ultimaLinea);
            if (linReg == null)
                linea = 0;
            else
                linea = (int)linReg + 1;

            string sql = "INSERT INTO explink(inumexp, iyear, dfechaactuacion, lineaactuacion,  fechaLink, lineaLink, nombreLink, titulo, fase, tipodocumento,idpadre,nombrecarpetafic,beslinkcarpeta,sincronizar,idraizpadre) VALUES(@inumexp, @iyear, @dfechaactuacion, @lineaactuacion, @fechaLink, @lineaLink, @nombreLink, @titulo, @fase, @tipodocumento,@idpadre,@nombrecarpetafic,@beslinkcarpeta,@sincronizar,@idraizpadre) ";
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", exphistlink.inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", exphistlink.iyear));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaactuacion", exphistlink.dfechaactuacion));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineaactuacion", exphistlink.lineaactuacion));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaLink", exphistlink.fechaLink));
            // The computed line is used here instead of exphistlink.lineaLink, and the entity is
            // not updated with it, so the caller does not learn the line that was stored.
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineaLink", linea));
            parametros.Add(new Factorias.Parametro(DbType.String, "nombreLink", exphistlink.nombreLink));
            parametros.Add(new Factorias.Parametro(DbType.String, "titulo", exphistlink.titulo));
            parametros.Add(new Factorias.Parametro(DbType.String, "fase", exphistlink.fase));
            parametros.Add(new Factorias.Parametro(DbType.String, "tipodocumento", exphistlink.tipodocumento));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "idpadre", exphistlink.idPadre));
            parametros.Add(new Factorias.Parametro(DbType.String, "nombrecarpetafic", exphistlink.nombreCarpetaFic));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "beslinkcarpeta", exphistlink.beslinkcarpeta));
            parametros.Add(new Factorias.Parametro(DbType.Int16, "sincronizar", exphistlink.sincronizar));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "idraizpadre", exphistlink.idraizpadre));

            int resultado = (int)FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        /// <summary>
        /// Reads one link by its full six-part key, with the same split of parameters as
        /// borrarLinkActuacion: linea and fecha for the link, lineaAct and fechaAct for the history
        /// entry.
        /// </summary>
        public System.Data.DataTable obtenerLinkActuacion(string instancia, int numEmpresa, int inumexp, int ano, int lineaAct, DateTime fechaAct, int linea, DateTime fecha)
        {
            var sql = @"select inumexp, iyear,dfechaactuacion, lineaactuacion, fechalink, linealink, titulo, nombrelink, tipodocumento, fase from explink where inumexp=@inumexp and iyear=@iyear and fechalink=@fechalink and linealink=@linealink and dfechaactuacion=@dfechaactuacion and lineaactuacion=@lineaactuacion";
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", ano));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "dfechaactuacion", fechaAct));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "lineaactuacion", lineaAct));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechalink", fecha));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "linealink", linea));

            // The list names the same six key columns the WHERE clause filters on, and it goes to
            // the read call together with the query.
            List<string> columnas = new List<string>();

            columnas.Add("inumexp");
            columnas.Add("iyear");
            columnas.Add("dfechaactuacion");
            columnas.Add("lineaactuacion");
            columnas.Add("fechalink");
            columnas.Add("linealink");

            return (System.Data.DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, columnas);
        }

        /// <summary>
        /// Reports whether a history entry has at least one attachment or document. The outer
        /// SELECT of two scalar subqueries always returns exactly one row, so Rows[0][0] is safe
        /// even when both tables are empty. Example: 0 attachments and 2 documents give 2, so the
        /// result is true.
        /// </summary>
        public bool actuacionTieneAdjuntos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaseg, int lineaseg)
        {
            string sql = @" SELECT 
                                (SELECT COUNT(inumexp) FROM expimage  where inumexp = @inumexp AND iyear = @iyear and dfechaactuacion = @fechaactuacion and lineaactu = @linea) +
                                (SELECT COUNT(inumexp) FROM expedcto  where inumexp = @inumexp AND iyear = @iyear and fechaactuacion = @fechaactuacion and linea = @linea)
                            ";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.DateTime, "fechaactuacion", fechaseg));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "linea", lineaseg));

            DataTable dt = (DataTable)FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }
    }
}
