/*
 * Reads and writes client-history attachments in the cliimage table and client-history links in
 * the cliLink table, for the company database that instancia and numEmpresa select. Each method
 * builds parameterised SQL and runs it through FactoriaConexionSqlServer; no connection or
 * transaction is held between calls. Attachment rows are keyed by client, actuación date and line,
 * document date and a per-group line number, and also by an identity idAdjun. Reads join
 * PropiedadesAdjun through idTablaOrigen to add display properties. New line numbers come from a
 * MAX query run just before each insert or date change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.AdjuntosHistorialClientesDao
{
    /// <summary>
    /// Data access for one client's history attachments and links; it holds no instance state, so
    /// every call reopens the configured company connection.
    /// </summary>
    public class AdjuntosHistorialClientesDaoEntityFramework
    {
        /// <summary>
        /// Extra columns taken from the left-joined PropiedadesAdjun row. Its id is renamed
        /// idPropAdjun so it does not clash with the idAdjun that C.* already returns. seleccionado
        /// and publicarweb go through COALESCE, so they read as false both when the stored value is
        /// null and when no properties row matched.
        /// </summary>
        private const string CamposPropiedadesAdjun = "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ";
        /// <summary>
        /// Value of PropiedadesAdjun.idTablaOrigen that marks a properties row as belonging to a
        /// cliimage attachment; every join on cliimage filters on it.
        /// </summary>
        private const short IdTablaCliimage = 6;
        /// <summary>
        /// Value of idTablaOrigen that marks a properties row as belonging to a clidcto document;
        /// only the union query uses it.
        /// </summary>
        private const short IdTablaClidcto = 7;

        /// <summary>
        /// Works out the next line number inside the group of attachments that share client,
        /// actuación date, actuación line and document date. The group comes from the entity's own
        /// fields, so callers must set fecha before calling. An empty group gives 0; otherwise the
        /// result is MAX+1, so an existing highest line of 3 gives 4.
        /// </summary>
        private int calcularLinea(string instancia, int numEmpresa, cliimage cliimage)
        {
            const string strSql = "SELECT MAX(linea) as " + "'maxcodigo'" + " FROM cliimage WHERE icodcli = @icodcli AND dfechaactuacion = @dfechaactuacion AND lineaactu = @lineaactu AND fecha = @fecha";
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", cliimage.icodcli), 
                new Parametro(DbType.DateTime, "dfechaactuacion", cliimage.dfechaactuacion), 
                new Parametro(DbType.Int32, "lineaactu", cliimage.lineaactu), 
                new Parametro(DbType.DateTime, "fecha", cliimage.fecha)
            };
            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            // MAX over no rows returns a single row holding DBNull rather than no rows, so Rows[0]
            // always exists and the DBNull check covers the empty group.
            return busqueda.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)busqueda.Rows[0]["maxcodigo"] + 1;
        }

        /// <summary>
        /// Inserts a new attachment and returns its identity. It also writes both the computed
        /// linea and the new idAdjun back onto the object it was given.
        /// </summary>
        public int Create(string instancia, int numEmpresa, cliimage cliimage)
        {
            // The line must be computed before crearParametros runs, because the insert reads
            // @linea from the entity.
            cliimage.linea = calcularLinea(instancia, numEmpresa, cliimage);

            const string strSql = 
                @" INSERT INTO [cliimage] " +
                    @" (" +
                    @"      icodcli," +
                    @"      dfechaactuacion," +
		            @"      lineaactu," +
		            @"      fecha," +
		            @"      linea," +
		            @"      imagen," +
		            @"      descripcion," +
		            @"      fechaFTP," +
		            @"      subidoFTP," +
		            @"      ubicacion," +
		            @"      enviar," +
		            @"      principal," +
		            @"      fase," +
		            @"      tipodocumento," +
		            @"      idsegodont," +
		            @"      campo1," +
		            @"      campo2," +
		            @"      campo3," +
		            @"      campo4," +
		            @"      titulo2," +
		            @"      titulo3," +
		            @"      titulo4," +
		            @"      clasificacion," +
		            @"      idcarpeta " +
                    @" ) " +
                @" VALUES " +
                    @" (" +
                    @"      @icodcli," +
                    @"      @dfechaactuacion," +
		            @"      @lineaactu," +
		            @"      @fecha," +
		            @"      @linea," +
		            @"      @imagen," +
		            @"      @descripcion," +
		            @"      @fechaFTP," +
		            @"      @subidoFTP," +
		            @"      @ubicacion," +
		            @"      @enviar," +
		            @"      @principal," +
		            @"      @fase," +
		            @"      @tipodocumento," +
		            @"      @idsegodont," +
		            @"      @campo1," +
		            @"      @campo2," +
		            @"      @campo3," +
		            @"      @campo4," +
		            @"      @titulo2," +
		            @"      @titulo3," +
		            @"      @titulo4," +
		            @"      @clasificacion," +
		            @"      @idcarpeta " +
                    @" ) " +
                @" SET @idRetorno = SCOPE_IDENTITY()";

            // Output parameter filled by SCOPE_IDENTITY() in the same batch as the insert. It is
            // passed separately from the entity's parameter list, so its Value can be read once
            // the write returns.
            var idretorno = new SqlParameter { DbType = DbType.Int32, ParameterName = "@idRetorno", Value = 0, Direction = ParameterDirection.Output };

            var parametros = cliimage.crearParametros();

            var linea = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros, idretorno);
            // Convert.ToInt32 is used because the output value comes back boxed.
            cliimage.idAdjun = Convert.ToInt32(idretorno.Value);

            return cliimage.idAdjun;
        }


        /// <summary>
        /// Deletes one attachment by its full composite key. If no row matches, it throws
        /// InstanceNotFoundException and does not return quietly.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int icodcli, int lineaActuacion, DateTime fechaActuacion, DateTime fechaDcto, int lineadcto)
        {
            const string strSql = "DELETE cliimage WHERE icodcli = @icodcli AND dfechaactuacion = @dfechaactuacion AND lineaactu = @lineaactu AND fecha = @fecha AND linea = @linea ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "lineaactu", lineaActuacion));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fechaDcto));
            parametros.Add(new Parametro(DbType.Int32, "linea", lineadcto));
            var filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            if (filasAfectadas == 0) throw new InstanceNotFoundException(icodcli + " " + fechaActuacion.ToShortDateString() + " " + fechaDcto.ToShortDateString() + " " + lineadcto + " cliimage");
        }

        /// <summary>
        /// Deletes one attachment by its identity; as with the composite-key overload, zero
        /// affected rows raises InstanceNotFoundException.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int idadjun)
        {
            const string strSql = "DELETE cliimage WHERE idadjun = @idadjun ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idadjun", idadjun));
            var filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            if (filasAfectadas == 0) throw new InstanceNotFoundException(idadjun + " cliimage");
        }

        /// <summary>
        /// Looks up one attachment by composite key together with its cliimage properties. It
        /// returns null when nothing matches. Note that the argument order (line before date)
        /// differs from the Remove overload.
        /// </summary>
        public cliimage Find(string instancia, int numEmpresa, int codCliente, int lineaActuacion, DateTime fechaActuacion, int lineaDcto, DateTime fechaDcto)
        {
            // The column list and table id are constants formatted into the SQL text; only the key
            // values travel as parameters.
            string strSql = string.Format
                (@"SELECT C.*, {0}
				                FROM cliimage C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
				                WHERE icodcli = @icodcli 
				                AND dfechaactuacion = @dfechaactuacion AND lineaactu = @lineaactu 
				                AND fecha = @fecha AND linea = @linea "
                    , CamposPropiedadesAdjun
                    , IdTablaCliimage
                );

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codCliente));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "lineaactu", lineaActuacion));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fechaDcto));
            parametros.Add(new Parametro(DbType.Int32, "linea", lineaDcto));
            var busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            // Null is the not-found signal here; the Remove methods throw instead.
            if (busqueda.Rows.Count == 0) return null;


            // Only the first row is mapped. The left join can return at most as many rows as there
            // are matching properties rows with this table id.
            DataRow fila = busqueda.Rows[0];
            var adjunto = cliimage.FromDataRow(fila);

            return adjunto;
        }

        /// <summary>
        /// Same lookup as Find, but keyed by the identity idAdjun. It returns null when the id does
        /// not exist.
        /// </summary>
        public cliimage buscarPorId(string instancia, int numEmpresa, int idadjun)
        {
            string strSql = string.Format
                (@"SELECT C.*, {0}
				                FROM cliimage C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
				                WHERE C.idAdjun = @idadjun"
                    , CamposPropiedadesAdjun
                    , IdTablaCliimage
                );

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idadjun", idadjun));
            var busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            if (busqueda.Rows.Count == 0) return null;

            DataRow fila = busqueda.Rows[0];
            var adjunto = cliimage.FromDataRow(fila);

            return adjunto;
        }

        /// <summary>
        /// Rewrites the editable columns of an existing attachment, found by idAdjun. When
        /// nuevaFecha differs from the stored document date, the attachment is also moved to that
        /// date with a fresh line number, and the entity is changed in place to match.
        /// </summary>
        public void Update(string instancia, int numEmpresa, cliimage documento, DateTime? nuevaFecha)
        {
            // Actualizar cliimage
            string strSql = 
                @" UPDATE [cliimage] SET " +
                @"      descripcion = @descripcion," +
                @"      fechaFTP = @fechaFTP," +
                @"      subidoFTP = @subidoFTP," +
                @"      ubicacion = @ubicacion," +
                @"      enviar = @enviar," +
                @"      principal = @principal," +
                @"      fase = @fase," +
                @"      tipodocumento = @tipodocumento," +
                @"      idsegodont = @idsegodont," +
                @"      campo1 = @campo1," +
                @"      campo2 = @campo2," +
                @"      campo3 = @campo3," +
                @"      campo4 = @campo4," +
                @"      titulo2 = @titulo2," +
                @"      titulo3 = @titulo3," +
                @"      titulo4 = @titulo4," +
                @"      clasificacion = @clasificacion," +
                @"      idcarpeta = @idcarpeta ";
            // imagen is only overwritten when a non-empty name is supplied. A null or empty value
            // therefore keeps the stored file name and does not blank it.
            if (!string.IsNullOrEmpty(documento.imagen)) strSql += ", imagen = @imagen ";
            // A new date equal to the current one is ignored, so the line number does not change
            // when nothing moved.
            if (nuevaFecha.HasValue && nuevaFecha.Value != documento.fecha)
            {
                strSql += ", fecha = @fecha, linea = @linea ";
                documento.fecha = nuevaFecha.Value;
                documento.linea = calcularLinea(instancia, numEmpresa, documento);
            }
            strSql += " WHERE idAdjun = @idAdjun ";
                
            // The parameters are built after the date and line changes above, so @fecha and @linea
            // carry the new values.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, documento.crearParametros());
       }


        /// <summary>
        /// Maps a row from the listing query shape, where the line is aliased Linea2 and the file
        /// name and description come back as nombre and titulo, into a cliimage. Only the key, FTP
        /// and send fields are filled; a null row throws InstanceNotFoundException.
        /// </summary>
        public cliimage parsearAdjuntoHistorialCliente(DataRow fila)
        {
            if (fila == null) throw new InstanceNotFoundException(" Fila vacia ");
            var atencionCliente = new cliimage();
            atencionCliente.dfechaactuacion = Convert.ToDateTime(fila["dfechaactuacion"]);
            atencionCliente.lineaactu = Convert.ToInt32(fila["lineaactu"]);
            atencionCliente.linea = Convert.ToInt32(fila["Linea2"]);
            atencionCliente.fecha = Convert.ToDateTime(fila["fecha"]);
            atencionCliente.icodcli = Convert.ToInt32(fila["icodcli"]);
            atencionCliente.fechaFTP = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaFTP"]);
            atencionCliente.enviar = FactoriaConexionSqlServer.getNullableShort(fila["enviar"]);
            // string.Concat turns DBNull or null into an empty string, so a missing name or title
            // never throws here.
            atencionCliente.imagen = string.Concat(fila["nombre"]);
            atencionCliente.descripcion = string.Concat(fila["titulo"]);
            return atencionCliente;
        }

        /// <summary>
        /// Lists the attachments of one actuación. The SQL comes from the shared client-attachments
        /// DAO, with the properties wrapper and the ordering added as options. estandarizarCampos
        /// is passed through to every builder, so the column names stay consistent across the
        /// pieces.
        /// </summary>
        public DataTable obtenerAdjuntosHistorialClientes(string instancia, int numEmpresa, int codCliente, DateTime fecha, int linea, bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            // Tells the shared query builder to include only the history-attachment source.
            var cto = new List<Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta>()
                { Servicios.ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.HistorialClienteAdjuntos };

            // Maps the builder's generic line and actuación-date columns onto cliimage's own
            // names, lineaactu and dfechaactuacion. Any alias not set here keeps whatever value
            // the alias object starts with, and those are later passed to the ORDER BY builder.
            var aliasCampos = new DAOs.AdjuntosClientesDao.AliasCamposConsultaAdjuntos()
            {
                cliimagedcto_lineaactu = "lineaactu",
                cliimagedcto_fechaactuacion = "dfechaactuacion"
            };
            string strSql = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(cto, estandarizarCampos: estandarizarCampos, aliasCampos: aliasCampos);
            // With tienePropAdj, the built query is rewritten to carry PropiedadesAdjun data,
            // keyed on the fecha and idAdjunto columns and bound to @icodcli.
            if (tienePropAdj) strSql = propiedadesAdjun.SQLBuildPropAdj(strSql, estandarizarCampos, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");

            // The ORDER BY comes from the documents DAO, so attachments and documents sort by the
            // same date and line rules.
            strSql += DocumentosHistorialClientesDao.DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(estandarizarCampos, aliasCampos.cliimagedcto_fechadcto, aliasCampos.cliimagedcto_lineaactu, aliasCampos.cliimagedcto_lineadcto);

            // The parameter names icodcli, fechaactuacion and linea must match the placeholders
            // the shared builder emits.
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "icodcli", codCliente), new Parametro(DbType.DateTime, "fechaactuacion", fecha), new Parametro(DbType.Int32, "linea", linea) };
            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            return busqueda;
        }

        /// <summary>
        /// Lists every attachment linked to one treatment (idsegodont), across any client or
        /// actuación. Columns are aliased to the nombre/titulo/origen shape used by the other
        /// listings, and each row is labelled with a fixed origin text.
        /// </summary>
        public DataTable obtenerAdjuntosTratamiento(string instancia, int numEmpresa, int idsegodont)
        {
            var strSql = "select icodcli, dfechaactuacion, lineaactu, fecha, linea, " +
                string.Format("imagen as nombre, descripcion as titulo, '{0}' as origen, enviar, fechaFTP, ", "Adjunto del Historial") +
                string.Format("idAdjun as idadjunto, {0} from cliimage\r\n\t\t\t\tleft join PropiedadesAdjun P on P.idadjunOrigen = cliimage.idAdjun and P.idTablaOrigen = {1}\r\n\t\t\t\twhere idsegodont = @idsegodont", CamposPropiedadesAdjun, IdTablaCliimage);
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "idsegodont", idsegodont) };
            // The five composite-key columns are handed to the read helper as its distinct-field
            // list.
            var listaCamposDistinct = new List<string>() { "icodcli", "dfechaactuacion", "lineaactu", "fecha", "linea" };
            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros, listaCamposDistinct);
            return busqueda;
        }

        /// <summary>
        /// Returns each distinct treatment id that has at least one attachment for the client. Rows
        /// with no treatment are dropped by the IS NOT NULL filter.
        /// </summary>
        public DataTable obtenerIdsAdjuntosTratamientosCliente(string instancia, int numEmpresa, int icodcli)
        {
            var strSql = "select DISTINCT idsegodont from cliimage where icodcli = @icodcli AND idsegodont IS NOT NULL";
            var parametros = new List<Parametro>() { new Parametro(DbType.Int32, "icodcli", icodcli) };
            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            return busqueda;
        }

        /// <summary>
        /// Returns the attachments (cliimage) and documents (clidcto) of one actuación as a single
        /// table. Each row carries its origin label, the actuación text from segcli, and the
        /// tipoRuta property when present.
        /// </summary>
        public DataTable obtenerAdjuntosYDocumentosActuacion(string instancia, int numEmpresa, int codCliente, DateTime fecha, int linea)
        {
            // UNION ALL takes column names from the first select, so the cliimage columns are
            // renamed to the clidcto names (fechaactuacion, linea, fechadcto, lineadcto, titulo,
            // nombrecarta). The branches must keep the same column count and order. Typed null and
            // zero casts stand in for columns a table lacks, and each branch joins
            // PropiedadesAdjun with its own table id.
            string strSql = string.Format(
				@"(select c.icodcli, c.dfechaactuacion as fechaactuacion, c.lineaactu as linea, c.fecha as fechadcto, c.linea as lineadcto, 
					c.descripcion as titulo, c.imagen as nombrecarta,c.fechaftp,c.subidoftp,'Adjunto del Historial' as origen,s.sactuacion, 
					cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4,
					ubicacion, principal,cast(0 as integer) as icodopor,cast(0 as integer) as id,
					P.tipoRuta 
				from cliimage c 
				left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.dfechaactuacion and s.linea=c.lineaactu 
				left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {0}
				where c.icodcli=@icodcli AND dfechaactuacion = @fechaactuacion and lineaactu = @linea) 

				union all 

				(select c.icodcli, c.fechaactuacion, c.linea, c.fechadcto, c.lineadcto, 
					c.titulo, c.nombrecarta, c.fechaftp, c.subidoftp, 'Documento del Historial' as origen, s.sactuacion, 
					cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4,
					cast(null as varchar) as ubicacion, cast(0 as integer) as principal,cast(0 as integer) as icodopor,cast(0 as integer) as id,
					P.tipoRuta
				from clidcto c 
				left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.fechaactuacion and s.linea=c.linea
				left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
				where c.icodcli=@icodcli and fechaactuacion = @fechaactuacion and s.linea = @linea) ", IdTablaCliimage, IdTablaClidcto);

            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "icodcli", codCliente), new Parametro(DbType.DateTime, "fechaactuacion", fecha), new Parametro(DbType.Int32, "linea", linea) };
            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            return busqueda;
        }

        /// <summary>
        /// Lists the links of one actuación, with the actuación text from segcli. Columns are
        /// aliased to fechaactuacion and linea, which are the names parsearLinkHistorialCliente
        /// reads, so these rows can be mapped directly.
        /// </summary>
        public DataTable obtenerLinksActuacion(string instancia, int numEmpresa, int icodcli, DateTime fechaseg, int lineaseg)
        {

            var strSql = "select l.icodcli, l.dfechaactuacion as fechaactuacion,  l.lineaactuacion as linea, l.fechalink as fechalink, " +
                        " l.linealink as linealink, l.titulo as titulo, l.nombrelink as nombrelink, 'Link del Historial' as origen,s.sactuacion, tipodocumento, l.fase from cliLink L " +
                        " left join segcli s on l.icodcli=s.icodcli and s.dfechaact=l.dfechaactuacion and s.linea=l.lineaactuacion where l.icodcli=@icodcli " +
                        "and l.dfechaactuacion = @fecha and l.lineaactuacion = @linea";
                
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "fecha", fechaseg),
                new Parametro(DbType.Int32, "linea", lineaseg)
             };

            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            return busqueda;
        }

        /// <summary>
        /// Deletes one link by its full key: client, actuación date and line, link date and link
        /// line. It throws InstanceNotFoundException when no row matched.
        /// </summary>
        public void borrarLinkActuacion(string instancia, int numEmpresa, int icodcli, DateTime fechaseg, int lineaseg, DateTime fechaLink, int lineaLink)
        {
            string strSql = "DELETE cliLink WHERE icodcli = @icodcli AND dfechaactuacion = @dfechaactuacion AND lineaactuacion = @lineaactuacion AND fechaLink=@fechaLink AND lineaLink = @lineaLink";
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "dfechaactuacion", fechaseg),
                new Parametro(DbType.Int32, "lineaactuacion", lineaseg),
                new Parametro(DbType.DateTime, "fechaLink", fechaLink),
                new Parametro(DbType.Int32, "lineaLink", lineaLink)
            };
            var filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            if (filasAfectadas == 0) throw new InstanceNotFoundException(icodcli + " cliLink");
        }

        /// <summary>
        /// Renames and retitles one link, found by its full key. The client key is read from the
        /// expLink's inumexp field. Unlike the deletes, a zero row count is not reported.
        /// </summary>
        public void actualizarLinkActuacion(string instancia, int numEmpresa, expLink exphistlink)
        {
            string strSql = "UPDATE cliLink SET nombreLink = @nombreLink , titulo = @tituloLink WHERE icodcli = @icodcli AND dfechaactuacion = @dfechaactuacion " +
                            "AND lineaactuacion = @lineaactuacion AND fechaLink = @fechaLink AND lineaLink = @lineaLink";
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", exphistlink.inumexp),
                new Parametro(DbType.DateTime, "dfechaactuacion", exphistlink.dfechaactuacion),
                new Parametro(DbType.Int32, "lineaactuacion", exphistlink.lineaactuacion),
                new Parametro(DbType.DateTime, "fechalink", exphistlink.fechaLink),
                new Parametro(DbType.Int32, "linealink", exphistlink.lineaLink),
                new Parametro(DbType.String, "nombreLink", exphistlink.nombreLink),
                new Parametro(DbType.String, "tituloLink", exphistlink.titulo)
            };
            var filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
        }

        public void crearLinkActuacion(string instancia, int numEmpresa, Entidades.clilink exphistlink)
        {
            string strSql = "SELECT MAX(lineaLink) FROM cliLink WHERE icodcli = @icodcli AND dfechaactuacion = @dfechaactuacion AND lineaactuacion = @lineaactuacion AND fechaLink = @fechaLink";
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", exphistlink.icodcli),
                new Parametro(DbType.DateTime, "dfechaactuacion", exphistlink.dfechaactuacion),
                new Parametro(DbType.Int32, "lineaactuacion", exphistlink.lineaactuacion),
                new Parametro(DbType.DateTime, "fechaLink", exphistlink.fechaLink)
            };
            var lineaLink =0;

            // The scalar read returns the single MAX value, which is null when the group is empty;
            // getNullableInt turns that into a nullable int for the check below.
            object result = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);

            var value = FactoriaConexionSqlServer.getNullableInt(result);
            if (!value.HasValue)
            {
                lineaLink = 0;
            }
            else
            {
                lineaLink = value.Value + 1;
            }

            // The computed lineaLink is used only for the insert; it is not written back onto the
            // clilink object.
            strSql = "INSERT INTO cliLink(icodcli, dfechaactuacion, lineaactuacion,  fechaLink, lineaLink, nombreLink, titulo, fase, tipodocumento,idpadre,nombrecarpetafic,beslinkcarpeta,sincronizar,idraizpadre) VALUES(@icodcli, @dfechaactuacion, @lineaactuacion, @fechaLink, @lineaLink, @nombreLink, @titulo, @fase, @tipodocumento,@idpadre,@nombrecarpetafic,@beslinkcarpeta,@sincronizar,@idraizpadre) ";
            var parametrosInsert = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", exphistlink.icodcli),
                new Parametro(DbType.DateTime, "dfechaactuacion", exphistlink.dfechaactuacion),
                new Parametro(DbType.Int32, "lineaactuacion", exphistlink.lineaactuacion),
                new Parametro(DbType.DateTime, "fechaLink", exphistlink.fechaLink),
                new Parametro(DbType.Int32, "lineaLink", lineaLink),
                new Parametro(DbType.String, "nombreLink", exphistlink.nombreLink),
                new Parametro(DbType.String, "titulo", exphistlink.titulo),
                new Parametro(DbType.String, "fase", exphistlink.fase),
                new Parametro(DbType.String, "tipodocumento", exphistlink.tipodocumento),
                new Parametro(DbType.Int32, "idpadre", exphistlink.idPadre),
                new Parametro(DbType.String, "nombrecarpetafic", exphistlink.nombreCarpetaFic),
                new Parametro(DbType.Int16, "beslinkcarpeta", exphistlink.beslinkcarpeta),
                new Parametro(DbType.Int16, "sincronizar", exphistlink.sincronizar),
                new Parametro(DbType.Int32, "idraizpadre", exphistlink.idraizpadre)
            };
            var filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametrosInsert);
        }

        /// <summary>
        /// Fetches a single link by its full key with the same columns as the listing, minus the
        /// segcli text. Its columns keep the raw names dfechaactuacion and lineaactuacion, not the
        /// aliases that parsearLinkHistorialCliente expects.
        /// </summary>
        public DataTable obtenerLinkActuacion(string instancia, int numEmpresa, int icodcli, int lineaAct, DateTime fechaAct, int linea, DateTime fecha)
        {
            var strSql = "select icodcli,dfechaactuacion, lineaactuacion, fechalink, linealink, titulo, nombrelink, tipodocumento, fase from cliLink where icodcli=@icodcli "
                         + " and fechalink=@fechalink and linealink=@linealink and dfechaactuacion=@dfechaactuacion and lineaactuacion=@lineaactuacion";

            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "dfechaactuacion", fechaAct),
                new Parametro(DbType.Int32, "lineaactuacion", lineaAct),
                new Parametro(DbType.DateTime, "fechalink", fecha),
                new Parametro(DbType.Int32, "linealink", linea)
            };
            // As with the treatment listing, the link's key columns are passed as the
            // distinct-field list.
            var listaCamposDistinct = new List<string>() { "icodcli", "dfechaactuacion", "lineaactuacion", "fechalink", "linealink" };
            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros, listaCamposDistinct);
            return busqueda;
        }

        /// <summary>
        /// Builds a clilink from a row of obtenerLinksActuacion, relying on its fechaactuacion and
        /// linea aliases. Text fields fall back to empty strings, and a null row throws
        /// InstanceNotFoundException.
        /// </summary>
        public clilink parsearLinkHistorialCliente(DataRow fila)
        {
            if (fila == null) throw new InstanceNotFoundException(" Fila vacia ");
            var expLink = new clilink();
            expLink.icodcli = Convert.ToInt32(fila["icodcli"]);
            expLink.dfechaactuacion = Convert.ToDateTime(fila["fechaactuacion"]);
            expLink.lineaactuacion = Convert.ToInt32(fila["linea"]);
            expLink.fechaLink = Convert.ToDateTime(fila["fechalink"]);
            expLink.lineaLink = Convert.ToInt32(fila["linealink"]);
            expLink.titulo = string.Concat(fila["titulo"]);
            expLink.nombreLink = string.Concat(fila["nombrelink"]);
            expLink.fase = string.Concat(fila["fase"]);
            expLink.tipodocumento = string.Concat(fila["tipodocumento"]);
            return expLink;
        }

        /// <summary>
        /// Reports whether an actuación has any attachment or document. It adds the cliimage and
        /// clidcto row counts in one scalar select; links in cliLink are not counted.
        /// </summary>
        public bool actuacionTieneAdjuntos(string instancia, int numEmpresa, int icodcli, DateTime fechaseg, int lineaseg)
        {

            var strSql = " SELECT  (SELECT COUNT(icodcli) FROM cliimage  where icodcli = @icodcli and dfechaactuacion = @fechaactuacion and lineaactu = @linea) +" +
                          " (SELECT COUNT(icodcli) FROM clidcto  where icodcli = @icodcli and fechaactuacion = @fechaactuacion and linea = @linea) ";


            var parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "fechaactuacion", fechaseg),
                new Parametro(DbType.Int32, "linea", lineaseg)
            };

            DataTable busqueda = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, parametros);
            // The outer SELECT with no FROM always yields exactly one row, so Rows[0][0] is always
            // present; a sum of 0 means false.
            return Convert.ToInt32(busqueda.Rows[0][0]) > 0;
        }
    }
}
