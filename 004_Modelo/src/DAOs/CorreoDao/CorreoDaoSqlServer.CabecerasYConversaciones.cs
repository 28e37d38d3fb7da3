/*
 * Reads and writes mail data in SQL Server: IMAP header rows grouped by folder, stored messages
 * reached through attachments and associations, conversations, and recipient records. Most methods
 * resolve the connection with ObtenerConfiguracion.getConexionTablaComun(instancia), build SQL
 * text, and pass values as Parametro or SqlParameter objects to FactoriaConexionSqlServer for a
 * read, a write or a single scalar. IMAP headers are addressed by the pair id plus idTreeviewImap
 * rather than by id alone. Recipient records go through GenericDao instead of hand-written SQL.
 * The shared field consultaObtenerMensaje supplies the column list for full conversation reads.
 */
namespace Modelo.DAOs.CorreoDao
{
    using Configuracion;
    using DAOs.Factorias;
    using Entidades;
    using Entidades.Generic.Comun;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    public partial class CorreoDaoSqlServer
    {
        /// <summary>
        /// Column list without a FROM clause, completed by BuscarMensajesDeConversacion. tipo keeps
        /// the low four bits of mail.tipo and respondido keeps only bit 4. For tipo 27 (binary
        /// 11011), tipo is 27&amp;15 = 11 and respondido is 27&amp;16 = 16, so a non-zero
        /// respondido means bit 4 was set. Missing leido and idConversacion come back as 0.
        /// </summary>
        private string consultaObtenerMensaje = string.Format(@"SELECT  adjuntos, 
				mail.id,remitente,mail.tipo&{0} as tipo ,prioridad,destinatario,asunto,
				fechadescarga as fecha,ISNULL(leido,0) as leido,
				marca, ISNULL(idConversacion, 0) as idConversacion, mail.tipo&{1} as respondido",
            15, 16);


        #region Cabeceras IMAP

        /// <summary>
        /// Deletes the header that matches both the message id and the folder, so a header with the
        /// same id in another folder stays.
        /// </summary>
        public void eliminarCabecerasimap(string instancia, int id, int idTreeviewImap)
        {
            var sql = @" DELETE [cabecerasImap] "
                    + @" WHERE "
                    + @"      id = @id AND idTreeviewImap = @idTreeviewImap";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int64, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", idTreeviewImap));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        /// <summary>
        /// Overload that deletes several headers from one folder in one statement. uidsBorrar must
        /// hold at least one value, because its values are written into the IN list exactly as
        /// given.
        /// </summary>
        internal void eliminarCabecerasimap(string instancia, IEnumerable<int> uidsBorrar, int idTreeviewImap)
        {
            // For uids 3, 7 and 9 this gives "3,7,9", and the WHERE clause becomes id in (3,7,9).
            string idsBorrar = string.Join(",", uidsBorrar.Select(x => x.ToString()).ToArray());
            var sql = @" DELETE [cabecerasImap] "
                    + @" WHERE "
                    + @"      id in (" + idsBorrar + ") AND idTreeviewImap = @idTreeviewImap";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", idTreeviewImap));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        internal cabecerasImap getCabecerasimapFromDataRow(DataRow fila)
        {
            cabecerasImap tmp = new cabecerasImap();
            tmp.id = Convert.ToInt32(fila["id"]);
            tmp.idTreeviewImap = Convert.ToInt32(fila["idTreeviewImap"]);
            tmp.remitente = FactoriaConexionSqlServer.getNullableString(fila["remitente"]);
            tmp.destinatario = FactoriaConexionSqlServer.getNullableString(fila["destinatario"]);
            tmp.cc = FactoriaConexionSqlServer.getNullableString(fila["cc"]);
            tmp.asunto = FactoriaConexionSqlServer.getNullableString(fila["asunto"]);
            tmp.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            tmp.leido = FactoriaConexionSqlServer.getNullableShort(fila["leido"]);
            tmp.prioridad = FactoriaConexionSqlServer.getNullableString(fila["prioridad"]);
            // A plain unboxing cast: the column must hold a non-null int, or the cast throws
            // InvalidCastException.
            tmp.adjuntos = (int)fila["adjuntos"];
            // A null marca becomes 0, the same value marcarSeguimientoCabeceraImap writes when a
            // flag is cleared.
            tmp.marca = fila["marca"] != DBNull.Value ? Convert.ToInt32(fila["marca"]) : 0;
            tmp.tipo = FactoriaConexionSqlServer.getNullableInt(fila["tipo"]);
            return tmp;
        }

        /// <summary>
        /// Returns the first header that matches the id and folder pair, or null when there is
        /// none.
        /// </summary>
        public cabecerasImap buscarCabecerasimap(string instancia, int id, int idTreeviewImap)
        {
            var sql = @" SELECT * FROM [cabecerasImap] "
                    + @" WHERE "
                    + @"      id = @id AND idTreeviewImap = @idTreeviewImap";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", idTreeviewImap));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getCabecerasimapFromDataRow(fila);
            }
            return null;
        }

        public System.Data.DataTable obtenerCabecerasImap(
            string instancia, int idTreeviewImap, bool todosCampos, List<int> filtrarPorIds = null)
        {
            string seccionCampos = todosCampos ?
                " c.id, idTreeviewImap, remitente, destinatario, cc, asunto, "
                + string.Format(" fecha, ISNULL(leido, 0) as leido, prioridad, adjuntos, marca, tipo&{0} as tipo, ",
                    15)
                + "  0 as idConversacion, 0 as respondido, 'I'  + cast(t.iLinea as varchar) + ':' + cast(c.idTreeviewImap as varchar) as ruta " :
                " c.id, ISNULL(leido, 0) as leido, ISNULL(marca, 0) as marca ";

            // The treeviewImap join is added only in full mode, the only mode that reads t.iLinea.
            // As a LEFT JOIN it keeps headers with no treeview row. Under SQL Server's default
            // null handling, ruta is then NULL. filtrarPorIds [5, 8] adds AND (c.id IN (5,8)).
            // Rows come newest first, even in reduced mode where fecha is not returned.
            var sql = " SELECT " + seccionCampos
                    + " FROM [cabecerasImap] c "
                    + string.Format(" {0}", todosCampos ? " LEFT JOIN [treeviewImap] t ON c.idTreeviewImap = t.id" : "")
                    + " WHERE "
                    + string.Format("     idTreeviewImap = @idTreeviewImap {0}",
                            filtrarPorIds?.Count > 0 ? $"AND (c.id IN ({string.Join(",", filtrarPorIds)}))" : "")
                    + " ORDER BY fecha DESC";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", idTreeviewImap));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        /// <summary>
        /// Reads id, folder, leido and marca for every header in the given folders, with no
        /// ordering. carpetasImap must not be empty, since its ids are written inline into the IN
        /// list and no parameters are sent.
        /// </summary>
        public System.Data.DataTable obtenerCabecerasImap(
            string instancia, List<treeviewImap> carpetasImap)
        {
            string idsCarpetasImap = string.Join(",", carpetasImap.Select(x => x.id.ToString()).ToArray());
            var sql = " SELECT id, idTreeviewImap,  ISNULL(leido, 0) as leido, marca "
                    + " FROM [cabecerasImap] "
                    + " WHERE "
                    + "      idTreeviewImap in (" + idsCarpetasImap + ") ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
        }

        /// <summary>
        /// Sets the read state of one header, found by id and folder.
        /// </summary>
        public void marcarLeidoCabeceraImap(string instancia, int id, int idTreeviewImap, bool leido)
        {
            var sql = @" UPDATE [cabecerasImap] SET "
                    + @"      leido = @leido "
                    + @" WHERE "
                    + @"      id = @id AND idTreeviewImap = @idTreeviewImap";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", idTreeviewImap));
            // A read header is stored as -1 and an unread one as 0. Readers use ISNULL(leido, 0),
            // so a NULL also counts as unread.
            listaParametros.Add(new Parametro(DbType.Int16, "leido", leido ? -1 : 0));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);

        }

        /// <summary>
        /// Sets or clears the follow-up flag of one header, storing 2 when marked and 0 when
        /// cleared.
        /// </summary>
        public void marcarSeguimientoCabeceraImap(string instancia, int id, int idTreeviewImap, bool marcar)
        {
            var sql = @" UPDATE [cabecerasImap] SET "
                    + @"      marca = @marca "
                    + @" WHERE "
                    + @"      id = @id AND idTreeviewImap = @idTreeviewImap";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", idTreeviewImap));
            listaParametros.Add(new Parametro(DbType.Int16, "marca", marcar ? 2 : 0));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        /// <summary>
        /// Same read encoding as marcarLeidoCabeceraImap, applied at once to every header in the
        /// folder.
        /// </summary>
        public void marcarLeidoTreeviewImap(string instancia, int idTreeviewImap, bool leido)
        {
            var sql = @" UPDATE [cabecerasImap] SET "
                    + @"      leido = @leido "
                    + @" WHERE "
                    + @"      idTreeviewImap = @idTreeviewImap";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImap", idTreeviewImap));
            listaParametros.Add(new Parametro(DbType.Int16, "leido", leido ? -1 : 0));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);

        }

        /// <summary>
        /// Moves a header by rewriting its folder id. The match on the old folder means that if the
        /// header is not in idTreeviewImapOld, no row changes and this void method reports nothing.
        /// </summary>
        public void moverMensajeImap(string instancia, int id, int idTreeviewImapOld, int idTreeviewImapNew)
        {
            var sql = @" UPDATE [cabecerasImap] SET "
                    + @"      idTreeviewImap = @idTreeviewImapNew "
                    + @" WHERE "
                    + @"      id = @id AND idTreeviewImap = @idTreeviewImapOld";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImapNew", idTreeviewImapNew));
            listaParametros.Add(new Parametro(DbType.Int32, "idTreeviewImapOld", idTreeviewImapOld));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        #endregion

        #region mail

        /// <summary>
        /// Finds the message that owns an attachment by joining adjuntos on mail.id = adjuntos.id.
        /// Exactly one row must come back; zero or several rows throw InstanceNotFoundException,
        /// whose message for idAdjun 42 is "42 mail".
        /// </summary>
        public Modelo.Entidades.mail buscarMensajePorIdAdjun(string instancia, int idAdjun)
        {
            var sql = obtenerConsultaBuscarMensaje("mail") +
                        " FROM mail" +
                        " LEFT JOIN adjuntos ON mail.id = adjuntos.id" +
                        " WHERE idAdjun = @idAdjun ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
            var datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
            if (datos.Rows.Count == 1)
            {
                return parsearMensaje(datos.Rows[0]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(
                    idAdjun.ToString() + " mail");
            }
        }

        /// <summary>
        /// Lists the records linked to the message that owns an attachment. DISTINCT makes repeated
        /// associations with identical values appear once.
        /// </summary>
        public System.Data.DataTable obtenerFichasMensajeAsociadoAdjunto(string instancia, int idAdjun)
        {
            var sql = @"SELECT DISTINCT usuario, origen, dcto, ano, fechaseg, lineaseg 
				FROM mailasociacion 
				INNER JOIN adjuntos
				ON mailasociacion.idmail = adjuntos.id
				WHERE idAdjun = @idAdjun";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idAdjun", idAdjun));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
               Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        /// <summary>
        /// Returns id and texto of the messages associated with a document of one company. A
        /// positive ano matches that exact year. Otherwise the query matches associations whose
        /// year is NULL or not positive; for example, ano 0 finds those rows.
        /// </summary>
        public DataTable ObtenerTextoMensajes(string instancia, int numEmpresa, int dcto, int ano)
        {
            var ss_ano = ano > 0 ? @"AND mailasociacion.ano = @ano " : @"AND (mailasociacion.ano IS NULL OR mailasociacion.ano <= 0) ";
           var sql = $@"SELECT mail.id, mail.texto
				FROM mail LEFT JOIN mailasociacion ON mail.Id = mailasociacion.idmail
				WHERE mailasociacion.dcto = @dcto AND mailasociacion.usuario = @numEmpresa {ss_ano}";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "dcto", dcto));
            listaParametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
            // The parameter is added only when ss_ano mentions @ano, so its presence matches the
            // branch chosen above.
            if (ano > 0) listaParametros.Add(new Parametro(DbType.Int32, "ano", ano));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        #endregion

        #region mailconversacion

        public int CrearMailconversacion(string instancia, Modelo.Entidades.MailConversacion mailConversacion)
        {
            var sql = " INSERT INTO [mailConversacion] " +
               " ( " +
               " nombre  " +
               " )" +
               " VALUES " +
               " (" +
               " @nombre  " +
               " )" +
               " SET @idRetorno = SCOPE_IDENTITY() ";
            // Output parameter passed beside the Parametro list. The 0 is only an initial value,
            // replaced when the batch runs.
            var idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, mailConversacion.CrearParametros(), idRetorno);
            // Read only after the write call returns, which is when the output value has been
            // filled in.
            return Convert.ToInt32(idRetorno.Value);
        }

        public void ActualizarMailconversacion(string instancia, Modelo.Entidades.MailConversacion mailConversacion)
        {
            var sql = " UPDATE [mailConversacion] SET  " +
               " nombre = @nombre " +
               " WHERE " +
               " id = @id  ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, mailConversacion.CrearParametros());
        }

        public void EliminarMailconversacion(string instancia, int id)
        {
            var sql = " DELETE [mailConversacion] " +
               " WHERE " +
               "      id = @id ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        /// <summary>
        /// Returns the conversation with this id, or null when none exists.
        /// </summary>
        public MailConversacion BuscarMailconversacion(string instancia, int id)
        {
            var sql = " SELECT * FROM [mailConversacion] " +
               " WHERE " +
               "      id = @id ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
               Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return MailConversacion.FromDataRow(fila);
            }
            return null;
        }

        /// <summary>
        /// Counts messages with the same icodOpe and ilinea whose subject matches asunto. Because
        /// LIKE is used, wildcards in asunto are applied, so the caller decides between an exact
        /// and a partial match. COUNT returns int, which makes the cast valid.
        /// </summary>
        public int ObtenerNumeroMensajesDePosibleConversacion(string instancia, int? codOpe, int? linea, string asunto)
        {
            var sql = @"select count (id) from mail 
							where icodOpe = @icodOpe 
							and ilinea = @ilinea 
							and asunto like @asunto";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodOpe", codOpe));
            listaParametros.Add(new Parametro(DbType.Int32, "ilinea", linea));
            listaParametros.Add(new Parametro(DbType.String, "asunto", asunto));
            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);
        }

        /// <summary>
        /// With cargaSoloNumMensajes true, only fecha is selected, so callers use the row count,
        /// not message data. Otherwise the full consultaObtenerMensaje columns are read. Either way
        /// rows come newest first.
        /// </summary>
        public DataTable BuscarMensajesDeConversacion(string instancia, int idConversacion, bool cargaSoloNumMensajes)
        {
            var sql = string.Format(@"{0}
								FROM mail 
								WHERE idConversacion = @idConversacion
								ORDER BY fechadescarga DESC ",
                cargaSoloNumMensajes ? "select fechaDescarga as fecha" : consultaObtenerMensaje);
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idConversacion", idConversacion));
            var result = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParametros);

            return result;
        }

        #endregion

        #region mailDestinatarios

        /// <summary>
        /// Stores a recipient record through GenericDao. The meaning of the false flag lies in
        /// GenericDao.Crear.
        /// </summary>
        public void CrearMailDestinatarios(string instancia, MailDestinatarios mailDestinatarios)
        {
            GenericDao.Crear(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), mailDestinatarios, false);
        }

        public void ActualizarMailDestinatarios(string instancia, MailDestinatarios mailDestinatarios)
        {
            GenericDao.Actualizar<MailDestinatarios>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), mailDestinatarios);
        }

        public void EliminarMailDestinatarios(string instancia, int id)
        {
            GenericDao.Eliminar<MailDestinatarios>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }

        /// <summary>
        /// Builds an AND filter with one condition, id equal to the given value, and returns the
        /// first match from GenericDao.
        /// </summary>
        public MailDestinatarios BuscarMailDestinatarios(string instancia, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<MailDestinatarios>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), filtro);
        }

        /// <summary>
        /// Loads the message with buscarMensaje and counts it as internal only when its origen
        /// equals 100.
        /// </summary>
        public bool EsMensajeInterno(string instancia, int idmail)
        {
            var mensaje = buscarMensaje(instancia, idmail);
            return (mensaje.origen == 100);
        }
        #endregion
    }
}
