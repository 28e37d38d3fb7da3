/*
 * Lists, inserts and looks up mail rows through FactoriaConexionSqlServer, with the connection
 * picked for each call from the instancia string. The listing path collects optional criteria as
 * SqlFilter objects and appends each one through AnhadirFiltroConsulta. When incluirIMAP is set,
 * the same filters are also adapted for the cabecerasImap query, and that query is joined to the
 * mail query with UNION. Inserts take the next id from MAX(id), fill the parameters from the
 * entity and retry on a duplicate key. Single-message lookups share one generated column list, and
 * the row mapper needs every column in that list, including the derived respondido.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;

namespace Modelo.DAOs.CorreoDao
{
    public partial class CorreoDaoSqlServer
    {
        private const string CAMPO_BUSQUEDA_FECHA = "fechabusqueda";

        /// <summary>
        /// Función para obtener los mensajes que se encuentran guardados en nuestra base de datos
        /// </summary>
        /// <returns></returns>
        public DataTable buscarMensajes(string instancia, string remitente, string para, string CC, string asunto, string cuerpo, bool? leidos, bool? adjuntos, DateTime? fechaInicio, DateTime? fechaFin, int? Node, bool? asociados, string SubChild, int codOperador, String prioridad, short? marca ,bool incluirIMAP = false)
        {
            string consulta = @"SELECT  adjuntos,  id,tipo,remitente,destinatario,asunto,fechadescarga as fecha,leido,prioridad,marca, CASE WHEN origen IS NULL OR origen <= 0 THEN '0' ELSE '1' END + '.' + CASE WHEN Node IS NULL THEN '0' WHEN Node = -1 THEN '3' ELSE cast(Node as varchar) END + CASE WHEN ISNULL(SubChild,'') = '' THEN '' ELSE '.' + SubChild END as ruta, 0 as imap FROM mail " +
							   				"WHERE operador = @codOperador ";

            // Here ruta is 'I' + iLinea + ':' + idTreeviewImap, so iLinea 3 and idTreeviewImap 17
            // give 'I3:17'. The WHERE test on t.iCodOpe drops headers that have no treeviewImap
            // match, which makes the LEFT JOIN act like an inner join.
            string consultaIMAP = @"SELECT adjuntos, c.id,tipo,remitente, cast(destinatario as NVARCHAR(MAX)) as destinatario,asunto,
			fecha,leido,prioridad,marca, 'I'  + cast(t.iLinea as varchar) + ':' + cast(c.idTreeviewImap as varchar) as ruta, 1 as imap 
			FROM cabecerasImap c
			LEFT JOIN treeviewImap t ON c.idTreeviewImap = t.id
			WHERE t.iCodOpe = @codOperador ";
			// Both the mail query and the IMAP query use @codOperador, so this parameter is added
			// once, before any filter.
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));

			List<SqlFilter> filtros = new List<SqlFilter>();
			SqlFilter filtro;
			// In the IMAP query this Node filter becomes (0=1), so choosing a Node leaves only
			// mail rows.
			if (Node.HasValue)
            {
				filtro = new SqlFilter(OperadorLogico.AND);
				filtro.Add("Node", TipoComparacion.EQ, Node, DbType.Int32);
				filtros.Add(filtro);
			}
            // SubChild starting with "I" names an IMAP folder. For example, "I17" filters
            // idTreeViewImap = 17, and a non-numeric rest makes Convert.ToInt32 throw. Any other
            // value matches that node and its descendants. "2" matches "2" and "2.5" but not "25",
            // because the second pattern adds a dot before the %.
            if (SubChild != null)
            {
				filtro = new SqlFilter(OperadorLogico.OR);
				if(SubChild.StartsWith("I"))
                {
					filtro.Add("idTreeViewImap", TipoComparacion.EQ, Convert.ToInt32(SubChild.Substring(1)), DbType.Int32);
                }
                else
                {
					filtro.Add("SubChild", TipoComparacion.LIKE, SubChild, DbType.String);
					filtro.Add("SubChild", TipoComparacion.LIKE, SubChild + ".%", DbType.String);
				}
				filtros.Add(filtro);
			}
			// true keeps origen >= 1, false keeps origen = 0, and null only excludes -2. In all
			// three cases a NULL origen fails the SQL comparison and its row is left out. On the
			// IMAP side this filter is skipped entirely.
			if (asociados.HasValue)
			{
				filtro = new SqlFilter(OperadorLogico.AND);
				if (asociados.Value)
					filtro.Add("origen", TipoComparacion.GE, 1, DbType.Int32);
				else
					filtro.Add("origen", TipoComparacion.EQ, 0, DbType.Int32);
				filtros.Add(filtro);
			}else
            {
				filtro = new SqlFilter(OperadorLogico.AND);
				filtro.Add("origen", TipoComparacion.NE, -2, DbType.Int32);
				filtros.Add(filtro);
			}
			// Wraps the text in % for a contains search. Any % or _ inside remitente also works as
			// a wildcard.
			if (!String.IsNullOrEmpty(remitente))
			{
				filtro = new SqlFilter(OperadorLogico.AND);
				filtro.Add("remitente", TipoComparacion.LIKE, String.Format("%{0}%", remitente), DbType.String);
				filtros.Add(filtro);
			}
			if (!String.IsNullOrEmpty(para))
			{
                filtro = new SqlFilter(OperadorLogico.AND);
                filtro.Add("destinatario", TipoComparacion.LIKE, String.Format("%{0}%", para), DbType.String);
				filtros.Add(filtro);
			}
			if (!String.IsNullOrEmpty(CC))
			{
                filtro = new SqlFilter(OperadorLogico.AND);
                filtro.Add("cc", TipoComparacion.LIKE, String.Format("%{0}%", CC), DbType.String);
				filtros.Add(filtro);
			} 
			if (!String.IsNullOrEmpty(asunto))
			{
                filtro = new SqlFilter(OperadorLogico.AND);
                filtro.Add("asunto", TipoComparacion.LIKE, String.Format("%{0}%", asunto), DbType.String);
				filtros.Add(filtro);
			}
			// A read message is stored as -1 and an unread one as 0. No other value is accepted
			// here.
			if (leidos != null)
			{
                filtro = new SqlFilter(OperadorLogico.AND);
                filtro.Add("leido", TipoComparacion.EQ, (leidos.Value) ? -1 : 0, DbType.Int16);
				filtros.Add(filtro);
			}
            if (marca.HasValue)
            {
                filtro = new SqlFilter(OperadorLogico.AND);
                filtro.Add("marca", TipoComparacion.EQ, marca, DbType.Int16);
                filtros.Add(filtro);
            }
            // The value is written straight into both queries as text, since both tables have a
            // prioridad column. "N" means anything other than 'A' or 'B', including NULL. Any
            // other value is compared through the shared @prioridad parameter.
            if (!String.IsNullOrEmpty(prioridad))
            {
                String sqlExtension = "";
                if (prioridad == "N")
                {
                    sqlExtension += " AND (prioridad IS NULL OR (prioridad NOT LIKE 'A' AND prioridad NOT LIKE 'B')) ";
                } else
                {
                    sqlExtension += " AND prioridad LIKE @prioridad ";
                    parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "prioridad", prioridad));
                }
				consulta += sqlExtension;
				consultaIMAP += sqlExtension;
			}
			// The two sources answer this differently. For mail, it checks whether there is a
			// non-hidden (oculto = 0) row in adjuntos with the same id. For IMAP, it compares the
			// adjuntos column itself to 1 or 0.
			if (adjuntos != null)
            {
				consulta = consulta + $" AND {((bool)adjuntos?"":"NOT")} EXISTS (SELECT id FROM adjuntos where adjuntos.id = mail.id and oculto = 0)";
				consultaIMAP += $" AND adjuntos = {((bool)adjuntos? "1": "0")}";
            }
			// Both bounds are exclusive (GT and LT), so a message stamped exactly at fechaInicio
			// or fechaFin is left out. Either bound may be given on its own.
			if (fechaInicio.HasValue || fechaFin.HasValue)
            {
                filtro = new SqlFilter(OperadorLogico.AND);
                if (fechaInicio.HasValue) filtro.Add(CAMPO_BUSQUEDA_FECHA, TipoComparacion.GT, fechaInicio, DbType.DateTime);
                if (fechaFin.HasValue) filtro.Add(CAMPO_BUSQUEDA_FECHA, TipoComparacion.LT, fechaFin, DbType.DateTime);
				filtros.Add(filtro);
			}
			// Spaces become wildcards, so "hola mundo" turns into %hola%mundo%. This matches the
			// words in that order with anything between them. The filter also turns the IMAP query
			// into (0=1).
			if (!String.IsNullOrEmpty(cuerpo))
			{
				filtro = new SqlFilter(OperadorLogico.AND);
				filtro.Add("texto", TipoComparacion.LIKE, "%" + cuerpo.Replace(' ', '%') + "%", DbType.String);
				filtros.Add(filtro);
			}
			// Each filter goes into the mail query. It is added to the IMAP query too only when
			// incluirIMAP is set, so the IMAP text is otherwise never used. The prioridad and
			// adjuntos conditions were added earlier as plain text, so they take no part in this
			// step.
			filtros.ForEach(x => { consulta = AnhadirFiltroConsulta(x, consulta, parametros, false); if (incluirIMAP) consultaIMAP = AnhadirFiltroConsulta(x, consultaIMAP, parametros, true); });
			if(incluirIMAP)
            {
				// UNION removes duplicate rows. The final ORDER BY then sorts the combined result,
				// using fecha, which is the fechadescarga alias on the mail side.
				consulta = $"(({consulta}) UNION ({consultaIMAP}))";
			}
			consulta += " ORDER BY fecha DESC";
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
		}

		/// <summary>
		/// Appends one filter as " AND (...)" and returns the new query text, adding its parameters
		/// to the shared list. On the IMAP query, a filter on texto, SubChild, asociados or Node
		/// adds (0=1), and an origen filter is dropped. On the mail query, an idTreeViewImap filter
		/// adds (0=1). In both cases the filter's own parameters are not added.
		/// </summary>
		private string AnhadirFiltroConsulta(SqlFilter filtro, string consulta, List<Parametro> parametros, bool imap)
		{
			List<string> CAMPOS_IMAP = new List<string> { "texto", "SubChild", "asociados", "Node" };
			string filtroStr = $" AND ({filtro.CreateWhere()})";
			string SENTENCIA_IMAP_VACIO = " AND (0=1)";
			// The parameter name is hidden first so that only the column name gets renamed. For
			// example, 'fechabusqueda > @fechabusqueda' becomes 'fecha > @fechabusqueda' for IMAP.
			// Date filters go through this branch, so the emptying rules below never apply to
			// them.
			if (filtroStr.Contains(CAMPO_BUSQUEDA_FECHA))
				filtroStr = filtroStr.Replace($"@{CAMPO_BUSQUEDA_FECHA}", "@[prmtr]").Replace(CAMPO_BUSQUEDA_FECHA, imap? "fecha" : "fechadescarga").Replace("@[prmtr]", $"@{CAMPO_BUSQUEDA_FECHA}");
			else
			{
				// Matching works on "@name" in the WHERE text, so a filter counts as a given field
				// only by its parameter names.
				if((imap && CAMPOS_IMAP.Count(x => filtroStr.Contains($"@{x}")) > 0) 
					|| (filtroStr.Contains("@idTreeViewImap") && !imap))
					return consulta += SENTENCIA_IMAP_VACIO;
				if (imap && filtroStr.Contains("@origen"))
					return consulta;
			}
			// Only parameters not already in the list are added, as judged by List.Contains.
			// Without this, running the same filter a second time for the IMAP query would add its
			// parameters again.
			List<Parametro> parToAdd = filtro.CreateParams().Where(x => !parametros.Contains(x))?.ToList();
			if(parToAdd?.Count > 0)
				parametros.AddRange(parToAdd);
			return consulta + filtroStr;
		}

		private List<Parametro> crearParametrosMensaje(mail mensaje)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", mensaje.id));
            parametros.Add(new Parametro(DbType.String, "remitente", mensaje.remitente));
            parametros.Add(new Parametro(DbType.String, "cc", mensaje.cc));
            parametros.Add(new Parametro(DbType.String, "cco", mensaje.cco));
            parametros.Add(new Parametro(DbType.String, "destinatario", mensaje.destinatario));
            parametros.Add(new Parametro(DbType.Int16, "interno", mensaje.interno));
            parametros.Add(new Parametro(DbType.String, "asunto", mensaje.asunto));
            parametros.Add(new Parametro(DbType.String, "texto", mensaje.texto));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", mensaje.fecha));
            parametros.Add(new Parametro(DbType.Int32, "tipo", mensaje.ConversorTipoMensaje));
            parametros.Add(new Parametro(DbType.Int16, "leido", mensaje.leido));
            parametros.Add(new Parametro(DbType.Int16, "html", mensaje.html));
            parametros.Add(new Parametro(DbType.Int16, "bconfirm", mensaje.bconfirm));
            parametros.Add(new Parametro(DbType.Int32, "usuario", mensaje.usuario));
            parametros.Add(new Parametro(DbType.Int32, "origen", mensaje.origen));
            parametros.Add(new Parametro(DbType.Int32, "dcto", mensaje.dcto));
            parametros.Add(new Parametro(DbType.Int32, "ano", mensaje.ano));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseg", mensaje.fechaseg));
            parametros.Add(new Parametro(DbType.Int32, "lineaseg", mensaje.lineaseg));
            parametros.Add(new Parametro(DbType.Int32, "operador", mensaje.operador));
            parametros.Add(new Parametro(DbType.Int32, "Node", mensaje.Node));
            parametros.Add(new Parametro(DbType.DateTime, "fechadescarga", mensaje.fechadescarga));
            parametros.Add(new Parametro(DbType.String, "prioridad", mensaje.prioridad));
            parametros.Add(new Parametro(DbType.String, "confirmar", mensaje.confirmar));
            parametros.Add(new Parametro(DbType.String, "mensajeid", mensaje.mensajeid));
            parametros.Add(new Parametro(DbType.String, "SubChild", mensaje.SubChild));
            parametros.Add(new Parametro(DbType.String, "msgUidl", mensaje.msgUidl));
            parametros.Add(new Parametro(DbType.DateTime, "caducidad", mensaje.caducidad));
            parametros.Add(new Parametro(DbType.Int32, "iCodOpe", mensaje.iCodOpe));
            parametros.Add(new Parametro(DbType.Int32, "iLinea", mensaje.iLinea));
            parametros.Add(new Parametro(DbType.Int16, "marca", mensaje.marca));
            parametros.Add(new Parametro(DbType.DateTime, "posponerEnvio", mensaje.posponerEnvio));
            parametros.Add(new Parametro(DbType.String, "sujetofirma", mensaje.sujetofirma));
            parametros.Add(new Parametro(DbType.Int32, "adjuntos", mensaje.adjuntos));
            parametros.Add(new Parametro(DbType.Int32, "icodopor", mensaje.icodopor));
			parametros.Add(new Parametro(DbType.Int32, "recordatorio", mensaje.recordatorio));
			parametros.Add(new Parametro(DbType.String, "rutamail", mensaje.rutamail));
			parametros.Add(new Parametro(DbType.Int32, "IdConversacion", mensaje.IdConversacion));
			parametros.Add(new Parametro(DbType.String, "IdinReplyTo", mensaje.IdinReplyTo));
			return parametros;
        }


		/// <summary>
		/// Método para crear el mensaje en nuestra base de datos
		/// </summary>
		/// <returns></returns>
		public int crearMensaje(string instancia, mail mensaje)
		{ 
            // Reads MAX(id) and inserts with the next value. SQL Server error 2627 (unique key
            // violation) means another insert took that id first, so the loop reads the maximum
            // again and retries. Any other error is thrown on, and there is no limit on the number
            // of retries.
            while (true)
			{
				try
				{
                    // Vemos el último id registrado en base de datos para poder continuar guardando con ese id
                    string sql = "SELECT MAX(id) as 'maxcodigo' FROM mail ";
                    DataTable DTIdentificador = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
                    // On an empty table MAX is NULL, which gives 1 + 1 = 2. Otherwise a maximum of
                    // 41 gives 42. The caller's mensaje.id is overwritten before the insert runs.
                    mensaje.id = 1 + (DTIdentificador.Rows[0]["maxcodigo"] is DBNull ? 1 : (int)DTIdentificador.Rows[0]["maxcodigo"]);
                    // Montamos la consulta y llamamos a la función para crear el mensaje
                    sql = @"INSERT INTO mail (id, remitente, cc, cco, destinatario, interno, asunto, texto, fecha, tipo, leido, html, bconfirm, usuario, origen, dcto, ano, fechaseg, lineaseg, operador, Node, fechadescarga, prioridad, confirmar, mensajeid, SubChild, msgUidl, caducidad, iCodOpe, iLinea, marca, posponerEnvio, sujetofirma, adjuntos, icodopor,recordatorio, rutamail, idConversacion, IdinReplyTo)" +
                                                " VALUES (@id, @remitente, @cc, @cco, @destinatario, @interno, @asunto, @texto, @fecha, @tipo, @leido, @html, @bconfirm, @usuario, @origen, @dcto, @ano, @fechaseg, @lineaseg, @operador, @Node, @fechadescarga, @prioridad, @confirmar, @mensajeid, @SubChild, @msgUidl, @caducidad, @iCodOpe, @iLinea, @marca, @posponerEnvio, @sujetofirma, @adjuntos, @icodopor, @recordatorio, @rutamail, @idConversacion, @IdinReplyTo)";
					FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosMensaje(mensaje));
					return mensaje.id;
				}
				catch (SqlException ex)
				{
					if (ex.Number == 2627) continue;
					throw;
				}
			}

		}

        /// <summary>
        /// Función para parsear la información recibida en una DataRow y montar un mail sencillo
        /// </summary>
        private mail parsearMensaje(DataRow fila)
        {
            // Needs every column in obtenerConsultaBuscarMensaje, including respondido, or the
            // indexer throws. Fields read with ToString get "" for DBNull. marca and adjuntos go
            // through Convert, which throws on DBNull.
            mail mailAux = new mail();
            mailAux.id = Convert.ToInt32(fila["id"]);
            mailAux.remitente = fila["remitente"].ToString();
            mailAux.cc = fila["cc"].ToString();
            mailAux.cco = fila["cco"].ToString();
            mailAux.destinatario = fila["destinatario"].ToString();
            mailAux.interno = FactoriaConexionSqlServer.getNullableShort(fila["interno"]);
            mailAux.asunto = fila["asunto"].ToString();
            mailAux.texto = fila["texto"].ToString();
            mailAux.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            mailAux.tipo = FactoriaConexionSqlServer.getNullableInt(fila["tipo"]);
            mailAux.leido = FactoriaConexionSqlServer.getNullableShort(fila["leido"]);
            mailAux.html = FactoriaConexionSqlServer.getNullableShort(fila["html"]);
            mailAux.bconfirm = FactoriaConexionSqlServer.getNullableShort(fila["bconfirm"]);
            mailAux.usuario = FactoriaConexionSqlServer.getNullableInt(fila["usuario"]);
            mailAux.origen = FactoriaConexionSqlServer.getNullableInt(fila["origen"]);
            mailAux.dcto = FactoriaConexionSqlServer.getNullableInt(fila["dcto"]);
            mailAux.ano = FactoriaConexionSqlServer.getNullableInt(fila["ano"]);
            mailAux.fechaseg = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaseg"]);
            mailAux.lineaseg = FactoriaConexionSqlServer.getNullableInt(fila["lineaseg"]);
            mailAux.operador = FactoriaConexionSqlServer.getNullableInt(fila["operador"]);
            mailAux.Node = FactoriaConexionSqlServer.getNullableInt(fila["Node"]);
            mailAux.fechadescarga = FactoriaConexionSqlServer.getNullableDateTime(fila["fechadescarga"]);
            mailAux.prioridad = fila["prioridad"].ToString();
            mailAux.confirmar = FactoriaConexionSqlServer.getNullableString(fila["confirmar"]);
            mailAux.mensajeid = fila["mensajeid"].ToString();
            mailAux.SubChild = FactoriaConexionSqlServer.getNullableString(fila["SubChild"]);
            mailAux.msgUidl = FactoriaConexionSqlServer.getNullableString(fila["msgUidl"]);
            mailAux.caducidad = FactoriaConexionSqlServer.getNullableDateTime(fila["caducidad"]);
            mailAux.iCodOpe = FactoriaConexionSqlServer.getNullableInt(fila["iCodOpe"]);
            mailAux.iLinea = FactoriaConexionSqlServer.getNullableInt(fila["iLinea"]);
            mailAux.marca = Convert.ToInt16(fila["marca"]);
            mailAux.posponerEnvio = FactoriaConexionSqlServer.getNullableDateTime(fila["posponerEnvio"]);
            mailAux.sujetofirma = fila["sujetofirma"].ToString();
            mailAux.adjuntos = Convert.ToInt32(fila["adjuntos"]);
            mailAux.icodopor = FactoriaConexionSqlServer.getNullableInt(fila["icodopor"]);
			mailAux.recordatorio = FactoriaConexionSqlServer.getNullableBool(fila["recordatorio"]);
			mailAux.rutamail = FactoriaConexionSqlServer.getNullableString(fila["rutamail"]);
			mailAux.IdConversacion = FactoriaConexionSqlServer.getNullableInt(fila["IdConversacion"]);
			mailAux.IdinReplyTo = FactoriaConexionSqlServer.getNullableString(fila["IdinReplyTo"]);
			// Respondido comes from the tipo & 16 column produced by the select list, not from a
			// stored column.
			mailAux.Respondido = FactoriaConexionSqlServer.getNullableInt(fila["respondido"]);
			return mailAux;
        }

		private string consultaBuscarMensaje { get => obtenerConsultaBuscarMensaje(); }
		/// <summary>
		/// Builds the select list and puts "alias." before each column when an alias is given, for
		/// joined queries. tipo &amp; 15 keeps the low four bits as tipo, and tipo &amp; 16 becomes
		/// respondido, so a stored 19 reads as tipo 3 with respondido 16. The text ends with a
		/// space and has no FROM, so callers append one.
		/// </summary>
		private string obtenerConsultaBuscarMensaje(string alias = null)
		{
			return $@"SELECT {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}id, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}remitente, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}cc, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}cco, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}destinatario, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}interno, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}asunto, 
				{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}texto, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}fecha, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}tipo&{15} as tipo , {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}leido, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}html,{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}bconfirm, 
				{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}usuario, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}origen, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}dcto, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}ano, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}fechaseg, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}lineaseg, 
				{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}operador, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}Node, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}fechadescarga, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}prioridad, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}confirmar, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}mensajeid, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}SubChild, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}msgUidl, 
				{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}caducidad, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}iCodOpe, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}iLinea, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}marca, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}posponerEnvio, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}sujetofirma, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}adjuntos, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}icodopor,{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}recordatorio,{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}rutamail, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}idConversacion, {(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}IdinReplyTo, 
				{(string.IsNullOrWhiteSpace(alias) ? "" : alias + ".")}tipo&{16} as respondido ";
		}

        /// <summary>
        /// Función para buscar un mensaje por su código identificativo
        /// </summary>
        /// <param name="id">El código identificador del elemento a buscar</param>
        /// <returns></returns>
		public mail buscarMensaje(string instancia, int id)
        {
            // Anything other than exactly one row throws InstanceNotFoundException, so a missing
            // id is an error here, not a null.
            string sql = consultaBuscarMensaje + "FROM mail WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count == 1)
            {
                return parsearMensaje(tabla.Rows[0]);
            }
            else
                throw new System.Management.Instrumentation.InstanceNotFoundException(id + " mail");
		}

		/// <summary>
		/// Returns null both when nothing matches and when more than one row matches the msgUidl,
		/// iCodOpe and iLinea triple.
		/// </summary>
		public mail buscarMensajePorUID(string instancia, string msgUidl, int iCodOpe, int iLinea)
		{
			string sql = consultaBuscarMensaje + "FROM mail WHERE msgUidl = @msgUidl AND iCodOpe = @iCodOpe AND iLinea = @iLinea";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "iCodOpe", iCodOpe));
			parametros.Add(new Parametro(DbType.Int32, "iLinea", iLinea));
			parametros.Add(new Parametro(DbType.String, "msgUidl", msgUidl));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if (tabla.Rows.Count == 1)
			{
				return parsearMensaje(tabla.Rows[0]);
			}
			else
				return null;
		}

		public mail buscarMensajePorGUIDAdj(string instancia, int iCodOpe, int iLinea, string guid)
		{
			// A blank guid returns null without a database call.
			if (string.IsNullOrWhiteSpace(guid)) return null;
			// The WHERE on pA.guid keeps only messages with an attachment whose properties carry
			// that guid. If two attachments match, there are two rows, and the method returns
			// null.
			string sql = obtenerConsultaBuscarMensaje("m") + @"FROM mail m LEFT JOIN adjuntos a ON a.Id = m.id 
					LEFT JOIN propiedadesAdjun pA ON a.idAdjun=pA.idAdjunOrigen
					WHERE pA.guid = @guid";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "guid", guid));
			parametros.Add(new Parametro(DbType.Int32, "iLinea", iLinea));
			parametros.Add(new Parametro(DbType.Int32, "iCodOpe", iCodOpe));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			if (tabla.Rows.Count == 1)
			{
				return parsearMensaje(tabla.Rows[0]);
			}
			else
				return null;
		}
	}
}
