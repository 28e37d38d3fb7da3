/*
 * Reads and writes the agenda tables of one company database: events and its companion eventsit
 * row, which share a GUID eventid, plus tareas, and the segcli and segexp actions that events rows
 * mirror. An event is found either by eventid or by the key inumexp, dfechaact, lineaact and
 * origen. In that key, origen 5 goes with a client code and no year, and origen 1 with a case
 * number plus iyear. Most methods build SQL text, bind named Parametro values and run it through
 * FactoriaConexionSqlServer on the connection ObtenerConfiguracion gives for instancia and
 * numEmpresa. No state is shared between calls except the constant slot subject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using LoginResult = Modelo.Servicios.ServicioComun.LoginResult;
using ServicioClientes = Modelo.Servicios.ServicioClientes;
using ServicioHistorial = Modelo.Servicios.ServicioHistorial;


namespace Modelo.DAOs.AgendaDao
{
	public partial class AgendaDaoSqlServer
	{
		/// <summary>
		/// Subject text that marks segcli rows as bookable online-appointment slots.
		/// obtenerHuecosCitaOnline and obtenerActuacionHuecoCitaOnline compare sactuacion to it
		/// with LIKE; since it holds no wildcard characters, the match acts like an equality test.
		/// </summary>
		private const string asuntoHuecoCitaOnline = "Reserva Cita Online";

		/// <summary>
		/// New event key. Guid.ToString() gives the 36-character hyphenated hex form, and
		/// upper-casing it makes every id written by crear and crearServicio use one letter case.
		/// </summary>
		private string crearId() {
			return Guid.NewGuid().ToString().ToUpper();
		}

		/// <summary>
		/// Cleans a comma-separated list of user or client codes before it is pasted into SQL text
		/// such as IN (...). Each item is trimmed and kept only if int.TryParse accepts it, so " 4,
		/// x ,12" becomes "4,12". Null or empty input is returned unchanged, and a list with no
		/// valid item yields an empty string.
		/// </summary>
		private static string filtrarCodigos(string lista)
		{
			if (string.IsNullOrEmpty(lista)) return lista;
			return string.Join(",", lista.Split(',').Select(x => x.Trim()).Where(x => { int n; return int.TryParse(x, out n); }).ToArray());
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a SQL string literal, e.g. l'aula
		/// becomes l''aula; null passes through as null.
		/// </summary>
		private static string escaparLiteral(string valor)
		{
			return valor == null ? null : valor.Replace("'", "''");
		}

		/// <summary>
		/// Maps every events field to a named parameter. The names match the @ placeholders in
		/// crear, crearServicio and actualizar, and each of those statements references only the
		/// names it needs. The entity field _private feeds the database column private.
		/// </summary>
		private List<Parametro> crearParametrosEvents(events events) {
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", events.eventid));
			operandos.Add(new Parametro(DbType.Int32, "inumexp", events.inumexp));
			operandos.Add(new Parametro(DbType.Int32, "iyear", events.iyear));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", events.dfechaact));
			operandos.Add(new Parametro(DbType.Int32, "lineaact", events.lineaact));
			operandos.Add(new Parametro(DbType.String, "subject", events.subject));
			operandos.Add(new Parametro(DbType.String, "location", events.location));
			operandos.Add(new Parametro(DbType.DateTime, "startdate", events.startdate));
			operandos.Add(new Parametro(DbType.DateTime, "enddate", events.enddate));
			operandos.Add(new Parametro(DbType.String, "starttime", events.starttime));
			operandos.Add(new Parametro(DbType.String, "endtime", events.endtime));
			operandos.Add(new Parametro(DbType.DateTime, "startdatetime", events.startdatetime));
			operandos.Add(new Parametro(DbType.DateTime, "enddatetime", events.enddatetime));
			operandos.Add(new Parametro(DbType.DateTime, "duedate", events.duedate));
			operandos.Add(new Parametro(DbType.DateTime, "createdon", events.createdon));
			operandos.Add(new Parametro(DbType.String, "eventtypename", events.eventtypename));
			operandos.Add(new Parametro(DbType.String, "tipo", events.tipo));
			operandos.Add(new Parametro(DbType.Decimal, "iconindex", events.iconindex));
			operandos.Add(new Parametro(DbType.Decimal, "backcolor", events.backcolor));
			operandos.Add(new Parametro(DbType.DateTime, "reminderdate", events.reminderdate));
			operandos.Add(new Parametro(DbType.String, "remindertime", events.remindertime));
			operandos.Add(new Parametro(DbType.Int16, "reminder", events.reminder));
			operandos.Add(new Parametro(DbType.Decimal, "alarmleadindex", events.alarmleadindex));
			operandos.Add(new Parametro(DbType.String, "showtimeas", events.showtimeas));
			operandos.Add(new Parametro(DbType.String, "notes", events.notes));
			operandos.Add(new Parametro(DbType.Int32, "subusu", events.subusu));
			operandos.Add(new Parametro(DbType.Int32, "origen", events.origen));
			operandos.Add(new Parametro(DbType.Int16, "_private", events._private));
			operandos.Add(new Parametro(DbType.DateTime, "horaentrada", events.horaentrada));
			operandos.Add(new Parametro(DbType.DateTime, "horasalida", events.horasalida));
			operandos.Add(new Parametro(DbType.Int32, "tiempoconsulta", events.tiempoconsulta));
			operandos.Add(new Parametro(DbType.Int32, "tiemposalaespera", events.tiemposalaespera));
			operandos.Add(new Parametro(DbType.Int32, "iestado", events.iestado));
			operandos.Add(new Parametro(DbType.Int32, "inumexp_per", events.inumexp_per));
			operandos.Add(new Parametro(DbType.Int32, "iyear_per", events.iyear_per));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact_per", events.dfechaact_per));
			operandos.Add(new Parametro(DbType.Int32, "linea_per", events.linea_per));
			operandos.Add(new Parametro(DbType.DateTime, "modified_on", events.modified_on));
			operandos.Add(new Parametro(DbType.DateTime, "fechaGoogle", events.fechaGoogle));
			operandos.Add(new Parametro(DbType.String, "googleid", events.googleid));
			operandos.Add(new Parametro(DbType.Int16, "eventrealizado", events.eventrealizado));
			operandos.Add(new Parametro(DbType.Int32, "idEstadoActuacion", events.idEstadoActuacion));
			return operandos;
		}

		/// <summary>
		/// Same mapping for the eventsit companion row: action key, dates, user, type, origin and
		/// the four *_per fields linking to a periodic source.
		/// </summary>
		private List<Parametro> crearParametrosEventsit(eventsit eventsit) {
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventsit.eventid));
			operandos.Add(new Parametro(DbType.Int32, "inumexp", eventsit.inumexp));
			operandos.Add(new Parametro(DbType.Int32, "iyear", eventsit.iyear));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", eventsit.dfechaact));
			operandos.Add(new Parametro(DbType.Int32, "lineaact", eventsit.lineaact));
			operandos.Add(new Parametro(DbType.DateTime, "eventdate", eventsit.eventdate));
			operandos.Add(new Parametro(DbType.DateTime, "enddate", eventsit.enddate));
			operandos.Add(new Parametro(DbType.Int32, "subusu", eventsit.subusu));
			operandos.Add(new Parametro(DbType.String, "tipo", eventsit.tipo));
			operandos.Add(new Parametro(DbType.Int32, "origen", eventsit.origen));
			operandos.Add(new Parametro(DbType.Int32, "inumexp_per", eventsit.inumexp_per));
			operandos.Add(new Parametro(DbType.Int32, "iyear_per", eventsit.iyear_per));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact_per", eventsit.dfechaact_per));
			operandos.Add(new Parametro(DbType.Int32, "linea_per", eventsit.linea_per));
			return operandos;
		}

		/// <summary>
		/// Looks for an event already created from the same app record and device, so a repeated
		/// upload can be recognised. MAX(eventid) picks a single id when several match. Any
		/// exception, including a failed cast of the returned value to string, is swallowed and
		/// leaves the answer at "-1".
		/// </summary>
		public string comprobarNoCreadaCita(string instancia, int numEmpresa, int ident, string idDispo)
		{
			string sql = "SELECT MAX(eventid) as 'maxcodigo' FROM events WHERE ident_app IS NOT NULL AND idDispositivo IS NOT NULL AND ident_app = @ident AND idDispositivo = @idDispo ";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "ident", ident));
			operandos.Add(new Parametro(DbType.String, "idDispo", idDispo));

			string eventTrabajadorId = "-1";
			try
			{
				eventTrabajadorId = (string)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			}
			catch (Exception)
			{ }

			return eventTrabajadorId;
		}

		/// <summary>
		/// Creates an event plus its eventsit row and returns the shared id. The caller's objects
		/// are changed: the state is normalised, eventid is overwritten on both, and a null
		/// _private becomes 0.
		/// </summary>
		public string crear(string instancia, int numEmpresa, events events, eventsit eventsit)
		{
			// Determinar si se puede aceptar la solicitud del operador y establecer el estado de la actuación:
			Modelo.Conversores.Generales.corregirEstadoActuacion(events);
			
			// Both rows get the same key; obtenerEventoIt and borrar later find the eventsit row
			// by this eventid.
			events.eventid = crearId();
			eventsit.eventid = events.eventid;
			// A missing privacy flag is stored as 0 rather than NULL.
			if (!events._private.HasValue) events._private = 0;
// Columns from resourceid to done receive fixed literals rather than parameters, so every event
// created here gets the same values there; their meaning is not set in this code. When adding a
// field, keep the column list and the VALUES list in the same position order.
string sql = "INSERT INTO events (eventid, inumexp, iyear, dfechaact, lineaact, subject, startdate, enddate, starttime, endtime, startdatetime, enddatetime, duedate, createdon, eventtypename, tipo, iconindex, backcolor, reminderdate, remindertime, reminder, alarmleadindex, showtimeas, notes, subusu, origen, location, private, resourceid, fontcolor, fontsize, eventkind, categoryindex, allday, exclusive, isholiday, readonly, ismasterrecurevent, visible, playalarmfile, notesbackcolor, durationminutes, done, "
				+ " horaentrada, "
				+ " horasalida, "
				+ " tiempoconsulta, "
				+ " tiemposalaespera, "
				+ " iestado, "
				+ " inumexp_per, "
				+ " iyear_per, "
				+ " dfechaact_per, "
				+ " linea_per, "
				+ " eventrealizado, "
				+ " idEstadoActuacion, "
				+ " modified_on, googleid, fechaGoogle "
				+ ") VALUES (@eventid, "
				+ "@inumexp, "
				+ "@iyear, "
				+ "@dfechaact, "
				+ "@lineaact, "
				+ "@subject, "
				+ "@startdate, "
				+ "@enddate, "
				+ "@starttime, "
				+ "@endtime, "
				+ "@startdatetime, "
				+ "@enddatetime, @duedate, @createdon, @eventtypename, @tipo, @iconindex, @backcolor, @reminderdate, @remindertime, @reminder, @alarmleadindex, @showtimeas, @notes, @subusu, @origen, @location, @_private, '1', -2147483640, 8, 0, 1, 0, 0, 0, 0, 0, 1, 0, 13434879, 15, 0, "
				+ " @horaentrada, "
				+ " @horasalida, "
				+ " @tiempoconsulta, "
				+ " @tiemposalaespera, "
				+ " @iestado, "
				+ " @inumexp_per, "
				+ " @iyear_per, "
				+ " @dfechaact_per, "
				+ " @linea_per, "
				+ " @eventrealizado, "
				+ " @idEstadoActuacion, "
				+ " @modified_on, @googleid, @fechaGoogle "
				+ ") ";
			List<Parametro> operandos = crearParametrosEvents(events);
			// An event that already carries a googleid is written inside avoidTrigger's
			// CONTEXT_INFO wrapper, the same wrapper actualizar uses when sync is true.
			if(events.googleid != null)
				sql = avoidTrigger(sql);
			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			// The companion row repeats the action key and the periodic fields; resourceid, ItemId
			// and isrecurring get fixed literal values.
			sql = "INSERT INTO eventsit (eventid, eventdate, enddate, dfechaact, lineaact, inumexp, iyear, subusu, tipo, origen, resourceid, ItemId, isrecurring" +
				",      inumexp_per,"
				+ "      iyear_per,"
				+ "      dfechaact_per,"
				+ "      linea_per " 
				+ ") VALUES (@eventid, @eventdate, @enddate, @dfechaact, @lineaact, @inumexp, @iyear, @subusu, @tipo, @origen, '1', 0, 0 " +
				",      @inumexp_per,"
				+ "      @iyear_per,"
				+ "      @dfechaact_per,"
				+ "      @linea_per " 
				+ ") ";
			operandos = crearParametrosEventsit(eventsit);
			resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			// The returned id is the one stored in both events.eventid and eventsit.eventid.
			return events.eventid;
		}

		/// <summary>
		/// Variant of crear for records sent from an app. It also stores ident_app and
		/// idDispositivo, the pair that comprobarNoCreadaCita searches for later. It does not call
		/// corregirEstadoActuacion or default _private. Its insert lists fewer columns than
		/// crear's, so the *_per, Google and state columns are left to the database.
		/// </summary>
		public string crearServicio(string instancia, int numEmpresa, events events, eventsit eventsit, int ident, string idDispo)
		{
			events.eventid = crearId();
			eventsit.eventid = events.eventid;

			string sql = "INSERT INTO events (eventid, inumexp, iyear, dfechaact, lineaact, subject, startdate, enddate, starttime, endtime, startdatetime, enddatetime, duedate, createdon, eventtypename, tipo, iconindex, backcolor, reminderdate, remindertime, reminder, alarmleadindex, showtimeas, notes, subusu, origen, location, private, eventrealizado, resourceid, fontcolor, fontsize, eventkind, categoryindex, allday, exclusive, isholiday, readonly, ismasterrecurevent, visible, playalarmfile, notesbackcolor, durationminutes, done, ident_app, idDispositivo) VALUES (@eventid, @inumexp, @iyear, @dfechaact, @lineaact, @subject, @startdate, @enddate, @starttime, @endtime, @startdatetime, @enddatetime, @duedate, @createdon, @eventtypename, @tipo, @iconindex, @backcolor, @reminderdate, @remindertime, @reminder, @alarmleadindex, @showtimeas, @notes, @subusu, @origen, @location, @_private, @eventrealizado, '1', -2147483640, 8, 0, 1, 0, 0, 0, 0, 0, 1, 0, 13434879, 15, 0, @ident, @idDispo) ";
			List<Parametro> operandos = crearParametrosEvents(events);
			// ident and idDispo are appended after the common set; their names must match @ident
			// and @idDispo in the insert text.
			operandos.Add(new Parametro(DbType.Int32, "ident", ident));
			operandos.Add(new Parametro(DbType.String, "idDispo", idDispo));


			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			// This eventsit insert leaves out the four *_per columns.
			sql = "INSERT INTO eventsit (eventid, eventdate, enddate, dfechaact, lineaact, inumexp, iyear, subusu, tipo, origen, resourceid, ItemId, isrecurring) VALUES (@eventid, @eventdate, @enddate, @dfechaact, @lineaact, @inumexp, @iyear, @subusu, @tipo, @origen, '1', 0, 0)";
			operandos = crearParametrosEventsit(eventsit);
			resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			return events.eventid;
		}

		/// <summary>
		/// Builds an events object from one row of SELECT * FROM events, so every column named
		/// below must exist in the result. Nullable columns go through the getNullable helpers.
		/// startdate, enddate, startdatetime, enddatetime, duedate and createdon use
		/// Convert.ToDateTime, which throws on DBNull. Text columns use ToString, which turns
		/// DBNull into an empty string.
		/// </summary>
		private events parsearEvento(DataRow fila)
		{
            events evento = new events();
			evento.eventid = fila["eventid"].ToString();
            evento.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            evento.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            evento.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            evento.lineaact = FactoriaConexionSqlServer.getNullableInt(fila["lineaact"]);
            evento.subject = fila["subject"].ToString();
			evento.startdate = Convert.ToDateTime(fila["startdate"]);
			evento.enddate = Convert.ToDateTime(fila["enddate"]);
			evento.starttime = fila["starttime"].ToString();
			evento.endtime = fila["endtime"].ToString();
			evento.startdatetime = Convert.ToDateTime(fila["startdatetime"]);
			evento.enddatetime = Convert.ToDateTime(fila["enddatetime"]);
			evento.duedate = Convert.ToDateTime(fila["duedate"]);
			evento.createdon = Convert.ToDateTime(fila["createdon"]);
			evento.eventtypename = fila["eventtypename"].ToString();
			evento.tipo = fila["tipo"].ToString();
			evento.iconindex = FactoriaConexionSqlServer.getNullableDecimal(fila["iconindex"]);
			evento.backcolor = FactoriaConexionSqlServer.getNullableDecimal(fila["backcolor"]);
            evento.reminderdate = FactoriaConexionSqlServer.getNullableDateTime(fila["reminderdate"]);
            evento.remindertime = fila["remindertime"].ToString();
			evento.reminder = FactoriaConexionSqlServer.getNullableShort(fila["reminder"]);
            evento.alarmleadindex = FactoriaConexionSqlServer.getNullableDecimal(fila["alarmleadindex"]);
			evento.showtimeas = fila["showtimeas"].ToString();
			evento.notes = fila["notes"].ToString();
			evento.subusu = FactoriaConexionSqlServer.getNullableInt(fila["subusu"]);
            evento.origen = FactoriaConexionSqlServer.getNullableInt(fila["origen"]);
            evento.location = fila["location"].ToString();
            // The database column is private; the entity field is _private.
            evento._private = FactoriaConexionSqlServer.getNullableShort(fila["private"]);

            evento.horaentrada = FactoriaConexionSqlServer.getNullableDateTime(fila["horaentrada"]);
			evento.horasalida = FactoriaConexionSqlServer.getNullableDateTime(fila["horasalida"]);
			evento.tiempoconsulta = FactoriaConexionSqlServer.getNullableInt(fila["tiempoconsulta"]);
			evento.tiemposalaespera = FactoriaConexionSqlServer.getNullableInt(fila["tiemposalaespera"]);
			evento.iestado = FactoriaConexionSqlServer.getNullableInt(fila["iestado"]);

            evento.inumexp_per = FactoriaConexionSqlServer.getNullableInt(fila["inumexp_per"]);
            evento.iyear_per = FactoriaConexionSqlServer.getNullableInt(fila["iyear_per"]);
            evento.dfechaact_per = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact_per"]);
            evento.linea_per = FactoriaConexionSqlServer.getNullableInt(fila["linea_per"]);
            evento.fechaGoogle = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaGoogle"]);
            evento.modified_on = FactoriaConexionSqlServer.getNullableDateTime(fila["modified_on"]);
            evento.googleid = fila["googleid"].ToString();
			// A NULL eventrealizado reads as 0 and a NULL idEstadoActuacion as 1, so the object
			// never carries null in these two fields when corregirEstadoActuacion runs.
			evento.eventrealizado = FactoriaConexionSqlServer.getNullableShort(fila["eventrealizado"]) ?? 0;
			evento.idEstadoActuacion = FactoriaConexionSqlServer.getNullableInt(fila["idEstadoActuacion"]) ?? 1;

			// The state is normalised on every read, the same call crear and actualizar make
			// before writing.
			Conversores.Generales.corregirEstadoActuacion(evento);

            return evento;
		}


		/// <summary>
		/// Emits a SQL expression that adds a date column and an hour column. In SQL Server,
		/// datetime + datetime adds the second value's offset from the type's zero point, so the
		/// hour column is first shifted by two days. That yields date plus time of day when hour
		/// values sit on a base day two days before that zero point, the base of the time literal
		/// crearTarea writes. Names are inserted verbatim, so only column names belong here.
		/// </summary>
		private string SumarCampoFechaConCampoHora(string campoFecha, string campoHora) {
			return string.Format(" {0} + DATEADD(day, 2, {1}) ", campoFecha, campoHora);
		}

		/// <summary>
		/// Stores the enum's integer value in idEstadoActuacion for one event. The row count is not
		/// checked, so an unknown eventid changes nothing and the method itself does not throw.
		/// </summary>
		public void cambiarEstadoEvento(string instancia, int numEmpresa, string eventid, ServicioHistorial.EstadoActuacion nuevoEstado)
		{
			string sql = $@"UPDATE events 
									SET idEstadoActuacion = @nuevoEstado
									WHERE eventid = @eventid";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));
			operandos.Add(new Parametro(DbType.Int32, "nuevoEstado", (int)nuevoEstado));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
        }

		/// <summary>
		/// Writes a free-text value into estadocomunicacion. As in cambiarEstadoEvento, a missing
		/// eventid is not reported.
		/// </summary>
		public void cambiarEstadoComunicacion(string instancia, int numEmpresa, string eventid, string nuevoEstado)
		{
			string sql = $@"UPDATE events 
									SET estadocomunicacion = @nuevoEstado
									WHERE eventid = @eventid";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));
			operandos.Add(new Parametro(DbType.String, "nuevoEstado", nuevoEstado));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
        }

		/// <summary>
		/// Loads one event by eventid through parsearEvento. With throwIfNotExists true, a missing
		/// id raises InstanceNotFoundException; with false it returns null.
		/// </summary>
		public events obtenerEvento(string instancia, int numEmpresa, string eventid, bool throwIfNotExists = true)
		{
			string sql = @"SELECT * "
				+ "FROM events "
				+ "WHERE eventid = @eventid";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));

		    DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

		    // Only the first row is used; eventid is the lookup key.
		    if (tabla.Rows.Count > 0) {
		        events evento = parsearEvento(tabla.Rows[0]);
		        return evento;
		    } else {
		        if (throwIfNotExists) throw new InstanceNotFoundException(eventid + " events");
		        else return null;
		    }
		}

		/// <summary>
		/// Colours the events rows that mirror one action, found by action key and limited to tipo
		/// AC, S or V; every matching row is updated. A null iyear means a client action and a
		/// given iyear means a case action.
		/// </summary>
		public void setBackcolorEvento(string instancia, int numEmpresa, int codigo, int? iyear, DateTime dfechaact, int linea, bool actuRealizada, int? backcolor)
		{
			string sql = "UPDATE events SET backcolor = @backcolor WHERE inumexp = @codigo AND origen = @origen AND lineaact = @lineaact AND dfechaact = @dfechaact AND (tipo = 'AC' OR tipo = 'S' OR tipo = 'V') ";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "codigo", codigo));
			operandos.Add(new Parametro(DbType.Int32, "lineaact", linea));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			// Example: iyear null adds origen = 5 with no year test; iyear 12 appends AND iyear =
			// @iyear and binds origen = 1.
			if (!iyear.HasValue) {
                operandos.Add(new Parametro(DbType.Int32, "origen", 5));    
            } else {
                sql += " AND iyear = @iyear";
                operandos.Add(new Parametro(DbType.Int32, "origen", 1));
                operandos.Add(new Parametro(DbType.Int32, "iyear", iyear));
            }
            //segexp: origen == 1 AND iyear == iyear.HasValue AND inumexp == codigo
            //segcli: origen != 1

            if (!backcolor.HasValue) {
				// Default colour written when the caller passes none; the eventid overload uses
				// the same value.
				backcolor = Convert.ToInt32("536870912");
			}
			operandos.Add(new Parametro(DbType.Int32, "backcolor", backcolor));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}
		/// <summary>
		/// Same colour update addressed by eventid, with the same default when backcolor is null.
		/// </summary>
		public void setBackcolorEvento(string instancia, int numEmpresa, string eventid, bool actuRealizada, int? backcolor)
		{
			string sql = "UPDATE events SET backcolor = @backcolor WHERE eventid = @eventid ";
			List<Parametro> operandos = new List<Parametro>();

			if (!backcolor.HasValue) {
				backcolor = Convert.ToInt32("536870912");
			}
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));
			operandos.Add(new Parametro(DbType.Int32, "backcolor", backcolor));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}

	    /// <summary>
	    /// Reads backcolor of the first event that matches the action key, using the same
	    /// origen/iyear rule and AC/S/V types as setBackcolorEvento.
	    /// </summary>
	    public decimal? obtenerBackcolorEvento(string instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea)
	    {
            string sql = "SELECT backcolor FROM events WHERE inumexp = @icodcli AND origen = @origen AND lineaact = @lineaact AND dfechaact = @dfechaact AND (tipo = 'AC' OR tipo = 'S' OR tipo = 'V') ";
            List<Parametro> operandos = new List<Parametro>();
	        operandos.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
	        operandos.Add(new Parametro(DbType.Int32, "lineaact", linea));
	        operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            if (!anho.HasValue) {
                operandos.Add(new Parametro(DbType.Int32, "origen", 5));    
            } else {
                sql += " AND iyear = @iyear";
                operandos.Add(new Parametro(DbType.Int32, "origen", 1));
                operandos.Add(new Parametro(DbType.Int32, "iyear", anho));
            }
            //segexp: origen == 1 AND iyear == iyear.HasValue AND inumexp == codigo
            //segcli: origen != 1

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
            // Returns null both when no row matches and when the stored colour is NULL, so callers
            // cannot tell the two apart.
            if (tabla.Rows.Count > 0) {
                return FactoriaConexionSqlServer.getNullableDecimal(tabla.Rows[0]["backcolor"]);
            } else return null;
        }

	    /// <summary>
	    /// Resolves an action key to an eventid in nombreTabla, which the callers set to events or
	    /// eventsit and which is pasted into the SQL text. tipo "A" matches only rows of type A.
	    /// Any other value matches AC, S, V or P, a wider set than the backcolor methods use.
	    /// Origin follows the iyear rule: no year gives origen 5, a year gives origen 1 plus iyear.
	    /// </summary>
	    private string obtenerIdentificadorEvento(string instancia, string nombreTabla, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea, string tipo, bool throwIfNotExists = true)
	    {
	        string sql = "SELECT eventid FROM " + nombreTabla + " WHERE inumexp = @icodcli AND origen = @origen AND lineaact = @lineaact AND dfechaact = @dfechaact AND " + (tipo == "A" ? " tipo = 'A' " : " (tipo = 'AC' OR tipo = 'S' OR tipo = 'V' OR tipo = 'P') ");
			List<Parametro> operandos = new List<Parametro>();
	        operandos.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
	        operandos.Add(new Parametro(DbType.Int32, "lineaact", linea));
	        operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            if (!anho.HasValue) {
                operandos.Add(new Parametro(DbType.Int32, "origen", 5));    
            } else {
                sql += " AND iyear = @iyear";
                operandos.Add(new Parametro(DbType.Int32, "origen", 1));
                operandos.Add(new Parametro(DbType.Int32, "iyear", anho));
            }
            //segexp: origen == 1 AND iyear == iyear.HasValue AND inumexp == codigo
            //segcli: origen != 1

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		    // The first row wins. A miss throws InstanceNotFoundException with the whole key in
		    // the message, or returns null when throwIfNotExists is false.
		    if (tabla.Rows.Count > 0) {
		        return tabla.Rows[0]["eventid"].ToString();
		    } else
            {
		        if (throwIfNotExists) throw new InstanceNotFoundException(icodcli + " " + anho + " " + linea + " " + dfechaact.ToShortDateString() + " " + tipo + " " + nombreTabla);
		        else return null;
		    }
		}

		/// <summary>
		/// Loads the eventsit row by eventid. eventdate and enddate go through Convert.ToDateTime
		/// and so must not be NULL. There is no null-returning option: a missing row always throws.
		/// </summary>
		public eventsit obtenerEventoIt(string instancia, int numEmpresa, string eventid)
		{
			string sql = @"SELECT * "
				+ "FROM eventsit "
				+ "WHERE eventid = @eventid";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (tabla.Rows.Count > 0)
			{
				eventsit evento = new eventsit();
				evento.eventid = tabla.Rows[0]["eventid"].ToString();
                evento.inumexp = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["inumexp"]);
                evento.iyear = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["iyear"]);
                evento.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[0]["dfechaact"]);
                evento.lineaact = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["lineaact"]);
				evento.tipo = tabla.Rows[0]["tipo"].ToString();
                evento.subusu = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["subusu"]);
                evento.origen = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["origen"]);
                evento.eventdate = Convert.ToDateTime(tabla.Rows[0]["eventdate"]);
				evento.enddate = Convert.ToDateTime(tabla.Rows[0]["enddate"]);
                evento.inumexp_per = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["inumexp_per"]);
                evento.iyear_per = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["iyear_per"]);
                evento.dfechaact_per = FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[0]["dfechaact_per"]);
                evento.linea_per = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["linea_per"]);
                return evento;
			}
			else throw new InstanceNotFoundException(eventid + " eventsit");
		}

		/// <summary>
		/// Two-step lookup: the action key gives an eventid, and the eventid gives the full event.
		/// throwIfNotExists is passed to both steps.
		/// </summary>
		public events obtenerEvento(string instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea, string tipo, bool throwIfNotExists = true)
		{
			string eventid = obtenerIdentificadorEvento(instancia, "events", numEmpresa, icodcli, anho, dfechaact, linea, tipo, throwIfNotExists);
		    return obtenerEvento(instancia, numEmpresa, eventid, throwIfNotExists);
		}

		/// <summary>
		/// Same two steps against eventsit; both steps throw when nothing matches.
		/// </summary>
		public eventsit obtenerEventoIt(string instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea, string tipo)
		{
		    string eventid = obtenerIdentificadorEvento(instancia, "eventsit", numEmpresa, icodcli, anho, dfechaact, linea, tipo);
		    return obtenerEventoIt(instancia, numEmpresa, eventid);
		}

		/// <summary>
		/// Finds the event linked to a Google calendar item. usuarios empty or "-1" means any user;
		/// otherwise only events whose subusu is in the filtered code list. Returns the first
		/// matching row parsed, or null.
		/// </summary>
		public events obtenerEventoPorGoogleId(string instancia, int numEmpresa, string usuarios, string googleid)
		{
			string sql = @"SELECT * "
				+ "FROM events "
				+ "WHERE googleid = @googleid";
			if (!string.IsNullOrEmpty(usuarios) && usuarios != "-1")
			{
				sql += " AND subusu in (" + filtrarCodigos(usuarios) + ")";
			}
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "googleid", googleid));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			
            if (tabla.Rows.Count > 0)
			{
                events evento = parsearEvento(tabla.Rows[0]);
                return evento;
            }
			else return null;
		}

		/// <summary>
		/// Deletes the event and then its eventsit row, both by eventid, reusing one parameter
		/// list. A delete that affects zero rows raises InstanceNotFoundException naming the table
		/// it was run on.
		/// </summary>
		public void borrar(string instancia, int numEmpresa, string eventid)
		{
			string sql = "DELETE events WHERE eventid = @eventid";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));
			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod == 0) throw new InstanceNotFoundException(eventid + " events");

			sql = "DELETE eventsit WHERE eventid = @eventid";
			resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod == 0) throw new InstanceNotFoundException(eventid + " eventsit");
		}

		/// <summary>
		/// Removes an event by action key. It resolves the eventid (throwing if absent), deletes
		/// the notifications stored under that id as external id, and then calls the eventid
		/// overload. Notifications go first, so they are already cleared if the later delete
		/// throws.
		/// </summary>
		public void borrar(string instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea, string tipo)
		{
		    string eventid = obtenerIdentificadorEvento(instancia, "events", numEmpresa, icodcli, anho, dfechaact, linea, tipo);

		    FactoriaDAOs.NotificacionUsuarioDaoSqlServer.borrarNotificacionesPorIdExterna(instancia, eventid);

		    borrar(instancia, numEmpresa, eventid);
		}

		/// <summary>
		/// Deletes every events and eventsit row for one action key regardless of tipo, using the
		/// same origen/iyear rule. sql and sql2 share the parameter list and get identical WHERE
		/// clauses. Deleting zero rows is not treated as an error.
		/// </summary>
		public void borrarTodos(string instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea)
		{
			string sql = "DELETE events WHERE inumexp = @icodcli AND lineaact = @lineaact AND dfechaact = @dfechaact AND origen = @origen ";
			string sql2 = "DELETE eventsit WHERE inumexp = @icodcli AND lineaact = @lineaact AND dfechaact = @dfechaact AND origen = @origen ";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			operandos.Add(new Parametro(DbType.Int32, "lineaact", linea));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            if (!anho.HasValue) {
                operandos.Add(new Parametro(DbType.Int32, "origen", 5));    
            } else {
                sql += " AND iyear = @iyear";
                sql2 += " AND iyear = @iyear";
                operandos.Add(new Parametro(DbType.Int32, "origen", 1));
                operandos.Add(new Parametro(DbType.Int32, "iyear", anho));
            }
            //segexp: origen == 1 AND iyear == iyear.HasValue AND inumexp == codigo
            //segcli: origen != 1

            int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql2, operandos);
		}

		/// <summary>
		/// True when obtenerIdentificadorEvento finds an events row for the key. Only its
		/// InstanceNotFoundException becomes false; any other exception still propagates.
		/// </summary>
		public bool existe(string instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea, string tipo)
		{
            try
			{
			    obtenerIdentificadorEvento(instancia, "events", numEmpresa, icodcli, anho, dfechaact, linea, tipo);
				return true;
			}
			catch (InstanceNotFoundException)
			{
				return false;
			}
		}

		/// <summary>
		/// Wraps a statement in a batch that sets the session CONTEXT_INFO to a fixed value before
		/// it and back to 0x0 after it. Other SQL running in the same session, such as triggers,
		/// can read that value with the CONTEXT_INFO() function. The query is passed as a format
		/// argument, so braces inside it are harmless.
		/// </summary>
		private static string avoidTrigger(string query)
		{
			string querySecure = @"
					SET Context_Info 0x55555
					{0}
					SET Context_Info 0x0";

			return string.Format(querySecure, query);
		}
		/// <summary>
		/// Plain update without the CONTEXT_INFO wrapper.
		/// </summary>
		public void actualizar(string instancia, int numEmpresa, events events, Modelo.Entidades.eventsit eventsit)
		{
			actualizar(instancia, numEmpresa, events, eventsit, false);
		}
		/// <summary>
		/// Updates the events row by eventid, and the companion row when eventsit is not null,
		/// after normalising the state; sync true runs the events update through avoidTrigger.
		/// googleid, fechaGoogle and modified_on are bound as parameters but are absent from the
		/// SET list, so their stored values stay. The literal columns written by crear are kept as
		/// well.
		/// </summary>
		public void actualizar(string instancia, int numEmpresa, events events, eventsit eventsit, bool sync)
		{
			// Determinar si se puede aceptar la solicitud del operador y establecer el estado de la actuación:
			Modelo.Conversores.Generales.corregirEstadoActuacion(events);
			
			string sql = @"UPDATE events SET inumexp = @inumexp, iyear = @iyear, dfechaact = @dfechaact, lineaact = @lineaact, subject = @subject, startdate = @startdate, enddate = @enddate, starttime = @starttime, endtime = @endtime,  startdatetime = @startdatetime, enddatetime = @enddatetime, duedate = @duedate, createdon = @createdon, eventtypename = @eventtypename, tipo = @tipo, iconindex = @iconindex, backcolor = @backcolor, reminderdate = @reminderdate, remindertime = @remindertime, reminder = @reminder, alarmleadindex = @alarmleadindex, showtimeas = @showtimeas, notes = @notes, subusu = @subusu, origen = @origen, location = @location, private = @_private " +
					",      horaentrada = @horaentrada,"
					+ "      horasalida = @horasalida,"
					+ "      tiempoconsulta = @tiempoconsulta,"
					+ "      tiemposalaespera = @tiemposalaespera,"
					+ "      iestado = @iestado,"
					+ "      inumexp_per = @inumexp_per,"
					+ "      iyear_per = @iyear_per,"
					+ "      dfechaact_per = @dfechaact_per,"
					+ "      linea_per = @linea_per,"
					+ "      eventrealizado = @eventrealizado,"
					+ "      idEstadoActuacion = @idEstadoActuacion" 
					+ " WHERE eventid = @eventid";
			if (sync)
				sql = avoidTrigger(sql);

			List<Parametro> operandos = crearParametrosEvents(events);
			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			// Zero affected rows means no event has this eventid, so the eventsit update is not
			// attempted.
			if (resCod == 0) throw new InstanceNotFoundException(events.eventid + " events");

			if (eventsit != null)
			{
				// Setting eventid = @eventid only rewrites the value the WHERE clause matched, so
				// the key stays the same. The values come from the eventsit argument, while the
				// error message uses events.eventid.
				sql = @"UPDATE eventsit SET eventid = @eventid, eventdate = @eventdate, enddate = @enddate, dfechaact = @dfechaact, lineaact = @lineaact, inumexp = @inumexp, iyear = @iyear, subusu = @subusu, tipo = @tipo, origen = @origen" +
						",      inumexp_per = @inumexp_per,"
						+ "      iyear_per = @iyear_per,"
						+ "      dfechaact_per = @dfechaact_per,"
						+ "      linea_per = @linea_per " 
					+ "WHERE eventid = @eventid";
					
				operandos = crearParametrosEventsit(eventsit);
				resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
				if (resCod == 0) throw new InstanceNotFoundException(events.eventid + " eventsit");
            }
		}

		public DataTable obtenerEventosModificadosUsuario(string instancia, int numEmpresa, DateTime fechaModificacion, string usuario)
		{
		    bool todosLosDatos = true;
		    string sql = "SELECT eventid, subject, subusu, backcolor, startdate,startdatetime,enddatetime,tipo,eventtypename,origen,inumexp,iyear,googleid, private as privada,linea_per,modified_on,fechaGoogle,eventrealizado " + (todosLosDatos ? ",notes,location,reminder,alarmleadindex " : "") + "FROM events WHERE modified_on > @modificado ";
			if (!string.IsNullOrEmpty(usuario) && usuario != "-1")
			{
				sql += " AND subusu in (" + filtrarCodigos(usuario) + ")";
			}
			var operandos = new List<Parametro> {
				new Parametro(DbType.DateTime, "modificado", fechaModificacion)
			};
		    var columnsToConvert = new List<string> {"eventid"};
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}

		/// <summary>
		/// Service feed of events in a start-date window that changed after modified, ordered by
		/// startdatetime.
		/// </summary>
		public DataTable obtenerEventosUsuarioServicio(string instancia, int numEmpresa, DateTime fechaInicio, DateTime? fechaFin, string usuario, DateTime modified)
		{
			string sql = "SELECT eventid, tipo, subject, done, createdon, modified_on, backcolor, startdate,startdatetime,enddatetime,notes,location,private as privada,alarmleadindex, reminder, remindertime, reminderdate,linea_per, eventrealizado FROM events ";
		    
			List<Parametro> operandos = new List<Parametro>();

			// fechaInicio == fechaFin compares a DateTime with a DateTime?, and a null fechaFin is
			// never equal. Same day on both ends gives startdate = that day; a missing end gives
			// only startdate >= start.
			if (fechaInicio == fechaFin) {
				sql += " WHERE startdate = @startdate ";
				operandos.Add(new Parametro(DbType.DateTime, "startdate", fechaInicio));
			} else {
				sql += " WHERE startdate >= @startdate1 ";
				operandos.Add(new Parametro(DbType.DateTime, "startdate1", fechaInicio));
				if (fechaFin.HasValue) {
					sql += " AND startdate <= @startdate2 ";
					operandos.Add(new Parametro(DbType.DateTime, "startdate2", fechaFin));
				}
			}
			
			// Empty or "-1" leaves out the user filter.
			if (!string.IsNullOrEmpty(usuario) && usuario != "-1")
			{
				sql += " AND subusu in (" + filtrarCodigos(usuario) + ")";
			}

			// This AND relies on the WHERE already opened by the date branch above.
			sql += " AND modified_on > @modif ";
			sql += " ORDER BY startdatetime asc";

		    List<string> columnsToConvert = new List<string>();
		    columnsToConvert.Add("eventid");
			
			operandos.Add(new Parametro(DbType.DateTime, "modif", modified));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}

		public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime? fechaFin, string usuario, List<string> tiposActuacion, bool todosLosDatos, bool salaEspera, List<int> filtroCentros, bool AñadirJoinSeg, LoginResult.tipoRol tipo = LoginResult.tipoRol.Operador, bool mostrarCursos = false, bool soloReservadas = false, bool soloDisponibles = false) {
		    // The CASE columns read SC for client events (origen 5) and SE for case events. {0} is
		    // a placeholder that string.Format fills below, so any other brace added to this text
		    // would break that call.
		    string sql = "SELECT " +
                (AñadirJoinSeg ? "SC.facturado, SC.idcontrolmutua, SC.idprevcobros, ISNULL(SC.alertas, SE.alertas) as alertas, COALESCE(SC.publicar, SE.publicar, E.publicar) as marcaWeb, SE.tipo as tipoexp, SC.tipo as tipocli, SE.aula, SC.id as idactucli, SE.id as idactuexp, " : "") +
                "events.eventid, events.subject, events.subusu, events.backcolor, events.startdate, events.startdatetime, events.enddatetime, events.tipo, events.eventtypename, events.origen, events.inumexp, events.iyear, events.dfechaact, events.lineaact, events.googleid, events.private as privada, events.linea_per, events.horaentrada, events.horasalida, events.idEstadoActuacion, events.estadocomunicacion, events.tiemposalaespera, events.tiempoconsulta, events.iestado, events.modified_on, events.fechaGoogle, events.eventrealizado " + 
                (AñadirJoinSeg ?
                ", CASE WHEN events.origen = 5 THEN SC.cancelada ELSE SE.cancelada END AS actuacionCancelada, " + //actuacion cancelada por el cliente o abogado dependiendo del tipo de origen
                            " CASE WHEN events.origen = 5 THEN SC.acturealizada ELSE SE.acturealizada END AS actuacionActurealizada, " + //Si la actuacion ha sido realizada por el usuario Operador (El que trabaja en la oficina)
                            " CASE WHEN events.origen = 5 THEN SC.idEstadoActuacion ELSE SE.idEstadoActuacion END AS actuacionIdEstadoActuacion " //Estado de la actuacion
                             : "")

				+ (todosLosDatos ? ", coalesce(e.descripcion, c.snombrecli, '') as descripcionexpcli, events.notes, events.location, events.reminder, events.alarmleadindex, e.itipoexp, e.campotipo1 " : "")

                + "{0}"
                + "FROM events ";
			// For each i from 2 to 6 this adds ", CASE WHEN events.origen = 5 THEN SC.notasI ELSE
			// SE.notasI END AS notasI ", e.g. notas2, taking each note from the action table that
			// matches the event's origin.
			string camposTodosLosCampos = "";
		    // An empty list counts as no centre filter.
		    bool filtrarPorCentros = filtroCentros != null && filtroCentros.Count > 0;
			if (todosLosDatos && AñadirJoinSeg) {
				for (int i = 2; i <= 6; i++) {
					camposTodosLosCampos += "," + string.Format(" CASE WHEN events.origen = 5 THEN SC.{0} ELSE SE.{0} END AS {0} ", "notas" + i);
				}
			}
			// Fills {0}, with nothing when the notas columns are not wanted; after this the text
			// holds no format items.
			sql = string.Format(sql, camposTodosLosCampos);
			
			// The client and case joins feed the description columns, the centre filter and the
			// web mark, so they are needed when any of them is used.
			if (todosLosDatos || filtrarPorCentros || AñadirJoinSeg) {
				// The origen condition sits in the ON clause, so an event joins only the table for
				// its own origin and the other side stays NULL. coalesce(e.descripcion,
				// c.snombrecli, '') in the column list relies on that.
				sql += "LEFT JOIN clientes c on c.icodcli = events.inumexp and events.origen = 5 ";
				sql += "LEFT JOIN expedien e on e.inumexp = events.inumexp and e.iyear = events.iyear and events.origen = 1 ";
			}
			// trab is the worker record tied to the event's user (tipobd = 1), whose idcentros the
			// WHERE clause filters.
			if (filtrarPorCentros) sql += "LEFT JOIN clientes trab on trab.codsubusu = events.subusu and trab.tipobd = 1 ";

			if (AñadirJoinSeg) {
				string sideSC = string.Empty;
				string sideSE = string.Empty;
				
				// Operador joins SC and SE with no extra condition, since sideSC and sideSE stay
				// empty. Alumno inner-joins a student table, which drops events that have no row
				// for the student in usuario. Other roles limit SC to the client codes in usuario
				// and SE to cases whose exclipro rows contain those codes.
				switch (tipo) {
					case LoginResult.tipoRol.Operador:
						sql += "LEFT JOIN segcli SC ON events.origen = 5 AND SC.icodcli = events.inumexp AND SC.dfechaact = events.dfechaact AND SC.linea = events.lineaact " + sideSC + " ";
						sql += " LEFT JOIN segexp SE ON events.origen = 1 AND SE.inumexp = events.inumexp AND SE.iyear = events.iyear AND SE.dfechaact = events.dfechaact AND SE.linea = events.lineaact " + sideSE + " ";
						break;
					case LoginResult.tipoRol.Alumno:
						// Inside this case tipo is always Alumno, so tipoCli is always
						// tipoCliente.Alumno.
						var tipoCli = tipo == LoginResult.tipoRol.Alumno ? ServicioClientes.ServicioClientes.tipoCliente.Alumno : ServicioClientes.ServicioClientes.tipoCliente.Paciente;
						var dao = FactoriaDAOs.SegexpAlumnosDaoSqlServer;

						string tabla = "";
						string campoSexp = "";
						string campoEst = "";


						// Without mostrarCursos, the table and student column come from the
						// SegexpAlumnos DAO, and the join also matches the action date and line.
						// With it, expAlumnos rows are joined by case only and filtered on
						// estadocurso.
						if (!mostrarCursos) {
							tabla = dao.getTabla(tipoCli);
							campoSexp = dao.getIcod(tipoCli);
							campoEst = " AND sexp.dfechaact = events.dfechaact  AND sexp.linea = events.lineaact ";
						} else {
							// The bEstadoCursoPorTipo setting picks the company code passed for
							// the course states: true gives numEmpresa, while false or a missing
							// setting gives -1.
							int codEmpresa = Modelo.Factorias.Servicios.ServicioComun.buscarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, "bEstadoCursoPorTipo")?.valor ?? false ? numEmpresa : -1;
							tabla = "expAlumnos";
							campoSexp = "icodcli";
							// States are quoted and escaped, and empty ones are dropped. When no
							// state is left the list becomes '', so the IN clause is still valid
							// SQL.
							var estados = string.Join(" , " , Modelo.Factorias.Servicios.ServicioExpedientes.ESTADOS_CURSO_ALUMNO(instancia, true, codEmpresa).Where(x => !string.IsNullOrEmpty(x)).Select(x => string.Format("'{0}'", escaparLiteral(x))).ToArray());
							campoEst = " AND  sexp.estadocurso IN (" + (string.IsNullOrEmpty(estados) ? "''" : estados) + ")";
						}

						// When usuario is given, sideSEA limits SC rows to those client codes.
						string sideSEA = string.IsNullOrEmpty(usuario) ? string.Empty : " AND SC.icodcli  in (" + filtrarCodigos(usuario) + ") ";
						// Inner JOIN, so events with no row in the student table for this code are
						// removed. sexp.{2}={3} compares the student column with the filtered
						// usuario text, which therefore must hold a single code.
						sql += string.Format("  JOIN {0} sexp ON events.origen = 1 AND sexp.inumexp = events.inumexp  AND sexp.iyear = events.iyear {1} AND sexp.{2}={3} ", tabla, campoEst, campoSexp, filtrarCodigos(usuario));
						sql += " LEFT JOIN segexp SE ON events.origen = 1 AND SE.inumexp = events.inumexp AND SE.dfechaact = events.dfechaact AND SE.iyear = events.iyear AND SE.linea = events.lineaact ";
						sql += " LEFT JOIN segcli SC ON events.origen = 5 AND SC.icodcli = events.inumexp AND SC.dfechaact = events.dfechaact AND SC.linea = events.lineaact AND SC.publicar = 1 AND SC.agenda = 1 " + sideSEA + " ";
						break;
					default:
						//nos llega un id en el campo usuario (subusu) para filtrar las actuaciones
						sideSC = " AND SC.icodcli  in (" + filtrarCodigos(usuario) + ") ";
						// SE rows are kept only for cases whose exclipro list contains the code;
						// the code stands on the left of the IN subquery.
						sideSE = string.Format(" AND {0} in (select icodcli from exclipro xpro where xpro.inumexp = SE.inumexp and  xpro.iyear = SE.iyear)", filtrarCodigos(usuario));
						
						sql += "LEFT JOIN segcli SC ON events.origen = 5 AND SC.icodcli = events.inumexp AND SC.dfechaact = events.dfechaact AND SC.linea = events.lineaact " + sideSC + " ";
						sql += " LEFT JOIN segexp SE ON events.origen = 1 AND SE.inumexp = events.inumexp AND SE.iyear = events.iyear AND SE.dfechaact = events.dfechaact AND SE.linea = events.lineaact " + sideSE + " ";
						break;


                }
			}

            // Inner join to segexpAlumnos keeps only events that the student in usuario has
            // booked.
            if (soloReservadas)
                sql += " JOIN segexpAlumnos SEAL ON SEAL.inumexp = events.inumexp AND SEAL.dfechaact = events.dfechaact AND SEAL.iyear = events.iyear AND SEAL.linea = events.lineaact AND SEAL.icodalum=" + filtrarCodigos(usuario);

            // Left join paired with the SEAL.icodalum IS null condition added near the end.
            // Together they keep the events this student has not booked.
            if (soloDisponibles)
                sql += " LEFT JOIN segexpAlumnos SEAL ON SEAL.inumexp = events.inumexp AND SEAL.dfechaact = events.dfechaact AND SEAL.iyear = events.iyear AND SEAL.linea = events.lineaact AND SEAL.icodalum=" + filtrarCodigos(usuario);

            // With centres, events with empty or NULL tipo always pass the first group. Client
            // events pass when the client's centre is listed, case events when the case's centre
            // is, and the worker's centre is then required too. Without centres, WHERE 1=1 lets
            // every later condition start with AND.
            if (filtrarPorCentros) {
				sql += "WHERE ((events.tipo is null or events.tipo like '') OR (events.origen = 5";
				sql += FactoriaDAOs.CentrosDao.getWhereCentros("AND", "c.idcentros", filtroCentros);
				sql += ") OR (events.origen = 1";
				sql += FactoriaDAOs.CentrosDao.getWhereCentros("AND", "e.idcentros", filtroCentros);
				sql += ")) ";
				sql += FactoriaDAOs.CentrosDao.getWhereCentros("AND", "trab.idcentros", filtroCentros);
			} else
				sql += "WHERE 1=1 ";

			List<Parametro> operandos = new List<Parametro>();
			// Same date rule as obtenerEventosUsuarioServicio: equal bounds give an exact
			// startdate; otherwise a lower bound, plus an upper bound only when fechaFin has a
			// value.
			if (fechaInicio == fechaFin) {
				sql += " AND events.startdate = @startdate ";
				operandos.Add(new Parametro(DbType.DateTime, "startdate", fechaInicio));
			} else {
				sql += " AND events.startdate >= @startdate1 ";
				operandos.Add(new Parametro(DbType.DateTime, "startdate1", fechaInicio));
				if (fechaFin.HasValue) {
					sql += " AND events.startdate <= @startdate2 ";
					operandos.Add(new Parametro(DbType.DateTime, "startdate2", fechaFin));
				}
			}
			// Only the Operador role filters by subusu here; the other roles were already limited
			// by the joins above.
			if (tipo == LoginResult.tipoRol.Operador && !string.IsNullOrEmpty(usuario) && usuario != "-1")
			{
				sql += " AND events.subusu in (" + filtrarCodigos(usuario) + ")";
			}
			// Builds the type filter. The code "c" stands for events without a type: it is written
			// as '' and adds an IS NULL or empty test. Example: ["AC","c"] gives AND (events.tipo
			// IN ('AC','') OR (events.tipo IS NULL OR events.tipo like '' ) ).
			if (tiposActuacion != null && tiposActuacion.Count > 0)
			{
				sql += " AND (events.tipo IN (";
				bool hayNull = false;
				for (int i = 0; i < tiposActuacion.Count; i++)
				{
					if (i > 0) sql += ",";

					if ((tiposActuacion[i] == "c")) {
						sql += "''";
						hayNull = true;
					}
					else
						sql += "'" + escaparLiteral(tiposActuacion[i]) + "'";
				}
			    sql += ")";
			    if (hayNull) sql += " OR (events.tipo IS NULL OR events.tipo like '' )   ";
                sql += ")";
            }
			// salaEspera keeps only events whose iestado is 1 or 2.
			if (salaEspera)
			{
				sql += " AND events.iestado IN (1, 2) ";
			}

            if (soloDisponibles) sql += " AND SEAL.icodalum IS null ";

			// Ordered by start so the agenda rows come back in time order.
			sql += " ORDER BY events.startdatetime asc";
		    List<string> columnsToConvert = new List<string>();
		    columnsToConvert.Add("eventid");
		    return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}

		/// <summary>
		/// Events of the users in usuario that touch the window from fechaInicio to fechaFin. An
		/// event qualifies when its start or end equals a bound, when a bound falls inside it, or
		/// when it covers the whole window. It also returns the action key from eventsit through a
		/// left join, which is NULL when the companion row is missing. The user filter is always
		/// applied, so usuario must hold at least one valid code.
		/// </summary>
		public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario)
		{
			string sql = "SELECT e.eventid, e.subject, e.subusu, e.backcolor, e.startdate,e.startdatetime,e.enddatetime,e.tipo,e.eventtypename,e.origen,e.googleid,e.private as privada,e.linea_per,e.eventrealizado, eit.inumexp,eit.iyear,eit.dfechaact,eit.lineaact FROM events e left join eventsit eit on (e.eventid = eit.eventid)" +
						"WHERE ((@date1 = e.startdatetime) or (@date1 = e.enddatetime) or (@date2 = e.startdatetime) or (@date1 = e.enddatetime) or (@date1 >= e.startdatetime and @date1 <= e.enddatetime) or (@date2 >= e.startdatetime and @date2 <= e.enddatetime) or (e.startdatetime <= @date1 and e.enddatetime >= @date2)) AND e.subusu in (" + filtrarCodigos(usuario) + ")";
		    List<Parametro> operandos = new List<Parametro>();
		    operandos.Add(new Parametro(DbType.DateTime, "date1", fechaInicio));
		    operandos.Add(new Parametro(DbType.DateTime, "date2", fechaFin));
		    List<string> columnsToConvert = new List<string>();
		    columnsToConvert.Add("eventid");
		    return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}

		/// <summary>
		/// Events of the listed users starting at or after fechaInicio, with no upper bound and no
		/// ORDER BY.
		/// </summary>
		public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, string usuario)
		{
            string sql = @"SELECT eventid, subject, subusu, backcolor, startdate,startdatetime,enddatetime,tipo,eventtypename,origen,inumexp,iyear,googleid,private as privada,linea_per,eventrealizado 
								FROM events 
								WHERE startdatetime >= @fechaInicio 
								AND subusu in (" + filtrarCodigos(usuario) + ")";
            
            var operandos = new List<Parametro>
			{
				new Parametro(DbType.DateTime, "fechaInicio", fechaInicio)
			};
		    var columnsToConvert = new List<string>
		    {
		        "eventid"
		    };
		    return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}

		/// <summary>
		/// Report query over the actions themselves (segcli and segexp), not over events. Both
		/// halves select the same columns in the same order and are combined with UNION ALL inside
		/// QACTU. The filters and ORDER BY appended later therefore refer to the union's column
		/// names.
		/// </summary>
		public DataTable consultaInformeAgenda(string instancia, int numEmpresa, agendabusc busquedaAgenda, List<int> filtroCentros)
		{
		    var fechaInicio = busquedaAgenda.fechaInicio;
		    var fechaFin = busquedaAgenda.fechaFin;
		    // A null subusu becomes -1, meaning no user filter below.
		    var subusu = busquedaAgenda.subusu ?? -1;
		    var orden = (int) busquedaAgenda.orden;

            // Opposing party, lawyer and solicitor columns are used only for the two court-ordered
            // sort orders. The segexp half gets the real columns with their joins. The segcli half
            // gets the _vacio version with empty strings, so both halves keep the same column
            // count.
            string infoClienteExpedSOLO_on_INFO_FECHA_HORA_JUZGADO_para_reparto_consultoresPortatiles = " ,COALESCE(cliecont.snombreclicon, '') AS snombreclicon, " +
            " COALESCE(abogados.snombreabo, '') AS nombreabogadocontrario, " +
            " COALESCE(abogados.stelefonoabo, '') AS telefonoabogadocontrario, " +
            " COALESCE(abogados.smovilabo, '') AS movilabogadocontrario, " +
            " COALESCE(procurad.snombrepro, '') AS nombreprocuradorcontrario ";
            string infoClienteExpedSOLO_on_INFO_FECHA_HORA_JUZGADO_para_reparto_consultoresPortatiles_vacio = " ,'' AS snombreclicon, " +
            " '' AS nombreabogadocontrario, " +
            " '' AS telefonoabogadocontrario, " +
            " '' AS movilabogadocontrario, " +
            " '' AS nombreprocuradorcontrario ";

            string joinAbogadoProcurador = " LEFT JOIN cliecont ON exp.codcontrario = cliecont.icodclicon " +
                                            " LEFT JOIN abogados ON exp.codabocon = abogados.icodabo " +
                                            " LEFT JOIN procurad ON exp.codprocon = procurad.icodpro ";
		    // For every other order all three pieces are emptied, so neither half gets the extra
		    // columns or joins.
		    if (busquedaAgenda.orden != OrdenImprimirAgenda.juzgado_fecha_hora && busquedaAgenda.orden != OrdenImprimirAgenda.info_fecha_hora_juzgado) {
                joinAbogadoProcurador = "";
		        infoClienteExpedSOLO_on_INFO_FECHA_HORA_JUZGADO_para_reparto_consultoresPortatiles = "";
                infoClienteExpedSOLO_on_INFO_FECHA_HORA_JUZGADO_para_reparto_consultoresPortatiles_vacio =  "";
            }
            
            // Leading columns shared by both halves. orden ranks tipoactu: Señalamiento 1,
            // Vencimiento 2, Aviso 3, Actuación 4, empty or NULL 5, and any other value gives
            // NULL; sort order 5 uses it. The text ends with a comma because each half appends
            // idAct next.
            string sexpColumns = "	 " +
						    "	CASE " +
						    " 		WHEN (act.tipoactu like 'Señalamiento') THEN 1  " +
						    " 		WHEN (act.tipoactu like 'Actuación') THEN 4 " +
						    " 		WHEN (act.tipoactu like 'Vencimiento') THEN 2  " +
						    " 		WHEN (act.tipoactu like 'Aviso') THEN 3 " +
						    " 		WHEN (act.tipoactu IS NULL OR act.tipoactu like '') THEN 5" +
						    "	END AS orden, " +
						    "	act.horainiact, act.horafinact AS HoraFin, act.dfechaact, " +
						    "	CAST(act.sactuacion AS Char(255)) AS sActuacion, act.dfechaact AS Fecha, act.dfechaact AS dFechaVen, act.dfechaact AS dFechaSe, " +
						    "	act.subusu, " +
						    "	act.linea, " +
						    "	ISNULL(act.tipoactu,'') AS tipoplazo, act.tipoactu, " +
						    "	act.notas, CASE WHEN act.subusu = 0 THEN 'DESPACHO' ELSE sub.nombre END AS usuario, " +
						    "	act.alertas, act.acturealizada,";

            // Both halves keep only agenda = 1 rows whose dfechaact lies between @fechaInicio and
            // @fechaFin inclusive.
            string sexpWhere = "	act.agenda = 1 and act.dfechaact >= @fechaInicio and act.dfechaact <= @fechaFin"; //no se incluyen los datos de usuario aqui, si no mas abajo porque se repite en las dos caras de la union

            // The segcli half reports origen 2 and Expe 'cli', the segexp half origen 1 and Expe
            // 'expe'. In a UNION the column names come from the first SELECT.
            var sql = $" {System.Environment.NewLine}" +
                      $"	SELECT * FROM ({System.Environment.NewLine}" +
                      $"{System.Environment.NewLine}" +
                      //SEGCLI; CLIENTES
                      $"		SELECT  {sexpColumns}{System.Environment.NewLine}" +
                      $"			(CAST(act.icodcli as varchar) + '-' + CAST(act.dfechaact as varchar) + '-' + CAST(act.linea as varchar)) AS idAct,"+ //debe coincidir con la clase ClaveActuacion
                      $"			2 AS origen,{System.Environment.NewLine}" +
                      $"			'' AS srefabogado, {System.Environment.NewLine}" +
                      $"			'' AS numero, '' AS tipoexp, null AS itipoexp, 		{System.Environment.NewLine}" +
                      $"			'cli' AS Expe, {System.Environment.NewLine}" +
                      $"			'' AS iyear, act.icodcli AS inumexp, 		{System.Environment.NewLine}" +
                      $"			'' AS c_juzgadodesc, '' AS procedimiento, '' AS snumasunto, 		{System.Environment.NewLine}" +
                      $"			'' as descripcion,  {System.Environment.NewLine}" +
                      $"			cli.snombrecli, " +
                      $"			cli.snombreclicomercial, " +
                      $"			cli.tipofichero, " +
                      $"			cli.sdomiciliocli, " +
                      $"			cli.scodpostalcli, " +
                      $"			cli.spoblacioncli, " +
                      $"			cli.sprovinciacli, " +
                      $"			cli.email, " +
                      $"			cli.stelefonocli, " +
                      $"			cli.telefono2, " +
                      $"			cli.smovilcli, " +
                      $"			cli.sfaxcli, " +
                      $"			'' AS refpropia, '' AS refcliente, " +
	                  $"			cli.idcentros, trabajador.idcentros AS idcentrosTrabajador, cli.icodcli " +
                      infoClienteExpedSOLO_on_INFO_FECHA_HORA_JUZGADO_para_reparto_consultoresPortatiles_vacio +
                      $"		FROM segcli act{System.Environment.NewLine}" +
                      $"		LEFT JOIN clientes cli on act.icodcli = cli.icodcli{System.Environment.NewLine}" +
                      $"		LEFT JOIN subusu sub on act.subusu = sub.icodsubusu{System.Environment.NewLine}" +
                      $"			LEFT JOIN clientes trabajador ON trabajador.codsubusu = sub.icodsubusu AND trabajador.tipobd = 1 " + //que los centros se obtengan del operador (tipobd=1) y no cualquier otro tipo de cliente (tipobd=0 !!)
                      $"		WHERE {sexpWhere}{System.Environment.NewLine}" +
                      $"		{System.Environment.NewLine}" +
                      $"		UNION ALL"+System.Environment.NewLine +
                      $"		{System.Environment.NewLine}" +
                      //SEGEXP; EXPEDIEN
                      $"		SELECT {sexpColumns}{System.Environment.NewLine}" +
	                  $"			(CAST(act.inumexp as varchar) + '-' + CAST(act.iyear as varchar) + '-' + CAST(act.dfechaact as varchar) + '-' + CAST(act.linea as varchar)) AS idAct,"+ //debe coincidir con la clase ClaveActuacion
                      $"			1 AS origen,"+ //No puede ser nulo en informes (informeAgenda.rpt) para que los subinformes se visualicen correctamente
                      $"			CASE "+
                      $" 				WHEN exp.srefabogado IS NULL THEN (CAST(act.inumexp as varchar) + '-' + CAST(act.iyear as varchar) + '-' + CAST(act.dfechaact as varchar) + '-' + CAST(act.linea as varchar)) "+ //debe coincidir con la clase ClaveActuacion
                      $" 				ELSE exp.srefabogado "+
	                  $"			END AS srefabogado, "+
                      $"			exp.expediente AS numero, texp.tipoexp "+ ", exp.itipoexp" +
                      		", " + System.Environment.NewLine +
                      $"			'expe' AS Expe, "+
                      $"			exp.iyear, exp.inumexp, "+
                      $"			COALESCE(juz.juzgado, '') AS c_juzgadodesc, COALESCE(pro.procedimiento, '') AS procedimiento, COALESCE(exp.snumasunto, '') AS snumasunto, "+
                      $"			COALESCE(exp.descripcion, '') as descripcion,  "+
                      $"			cli.snombrecli, " +
                      $"			cli.snombreclicomercial, " +
                      $"			cli.tipofichero, " +
                      $"			cli.sdomiciliocli, " +
                      $"			cli.scodpostalcli, " +
                      $"			cli.spoblacioncli, " +
                      $"			cli.sprovinciacli, " +
                      $"			cli.email, " +
                      $"			cli.stelefonocli, " +
                      $"			cli.telefono2, " +
                      $"			cli.smovilcli, " +
                      $"			cli.sfaxcli," +
                      $"			exp.srefabogado AS refpropia, exp.srefcliente AS refcliente, " +
	                  $"			exp.idcentros, trabajador.idcentros AS idcentrosTrabajador, cli.icodcli " +
                      infoClienteExpedSOLO_on_INFO_FECHA_HORA_JUZGADO_para_reparto_consultoresPortatiles +
                      $"		FROM segexp act{System.Environment.NewLine}" +
                      $"		LEFT JOIN expedien exp on act.iyear = exp.iyear and act.inumexp = exp.inumexp{System.Environment.NewLine}" +
                      $"		LEFT JOIN tipoexp texp on texp.codigo = exp.itipoexp{System.Environment.NewLine}" +
                      $"		LEFT JOIN juzgado juz on exp.codjuzga = juz.codjuzga{System.Environment.NewLine}" +
                      $"		LEFT JOIN procedi pro on exp.codproce = pro.codproce{System.Environment.NewLine}" +
                      $"		LEFT JOIN clientes cli on exp.codcliente = cli.icodcli{System.Environment.NewLine}" +
                      $"		LEFT JOIN subusu sub on act.subusu = sub.icodsubusu{System.Environment.NewLine}" +
                      $"			LEFT JOIN clientes trabajador ON trabajador.codsubusu = sub.icodsubusu AND trabajador.tipobd = 1 {joinAbogadoProcurador}{System.Environment.NewLine}" + //que los centros se obtengan del operador (tipobd=1) y no cualquier otro tipo de cliente (tipobd=0 !!)
                      $"		WHERE {sexpWhere}{System.Environment.NewLine}" +
                      $"		{System.Environment.NewLine}" +
                      $"	) AS QACTU WHERE 1=1 {System.Environment.NewLine}" +
                      $"	";

			// Both date parameters are bound unconditionally because each half of the union
			// references them.
			var operandos = new List<Parametro> {
				new Parametro(DbType.DateTime, "fechaInicio", fechaInicio),
				new Parametro(DbType.DateTime, "fechaFin", fechaFin)
			};

			// Centre filter over the union: rows with NULL tipoactu pass the first group, other
			// rows need idcentros in the list, and the worker's centre must match in every case.
			if (filtroCentros != null && filtroCentros.Count > 0) {
				sql += " AND (tipoactu is null ";
				sql += FactoriaDAOs.CentrosDao.getWhereCentros("OR", "idcentros", filtroCentros);
				sql += ") ";
				sql += FactoriaDAOs.CentrosDao.getWhereCentros("AND", "idcentrosTrabajador", filtroCentros);
			}

            // Any value other than -1 keeps only that user's actions.
            if (subusu != -1) {
			    sql += " AND subusu= @subusu ";
			    operandos.Add(new Parametro(DbType.Int32, "subusu", subusu));
			}

			// An unticked type removes those rows. COALESCE stops NULL tipoactu rows from being
			// dropped, since NULL NOT LIKE anything is unknown.
			if (!busquedaAgenda.chkActuaciones) sql += " AND COALESCE(tipoactu, '') NOT LIKE 'Actuación' ";
			if (!busquedaAgenda.chkSenalamientos) sql += " AND COALESCE(tipoactu, '') NOT LIKE 'Señalamiento' ";
			if (!busquedaAgenda.chkVencimientos) sql += " AND COALESCE(tipoactu, '') NOT LIKE 'Vencimiento' ";
			if (!busquedaAgenda.chkAvisos) sql += " AND COALESCE(tipoactu, '') NOT LIKE 'Aviso' ";

			// -1 means any priority; otherwise a NULL alertas counts as 0.
			if (busquedaAgenda.prioritarias != -1) {
				sql += " AND @prioridad = COALESCE(alertas, 0) ";
                operandos.Add(new Parametro(DbType.Int16, "prioridad", busquedaAgenda.prioritarias));
			}

			// -1 means either state. 1 keeps rows with acturealizada = 1, and any other value
			// keeps rows where it is not 1. Rows with NULL fail both tests, since NULL <> 1 is
			// unknown.
			if (busquedaAgenda.realizadas != -1) {
                string operador = (busquedaAgenda.realizadas == 1) ? "=" : "<>";
                sql +=  " AND acturealizada " + operador + " 1 ";
			}

			// The text is wrapped in % for a contains search, so "juicio" becomes "%juicio%";
			// wildcard characters the user types keep their LIKE meaning.
			if (busquedaAgenda.chkDescActuacion && !string.IsNullOrEmpty(busquedaAgenda.descActuacion)) {
				sql += " AND sactuacion LIKE @descActuacion ";
                operandos.Add(new Parametro(DbType.String, "descActuacion", "%" + busquedaAgenda.descActuacion + "%"));
			}

		    // itipoexp is NULL in the segcli half, so a case-type filter leaves only segexp rows.
		    if (busquedaAgenda.tipoexp != null) {
                sql += " AND itipoexp = @tipoexp ";
                operandos.Add(new Parametro(DbType.Int32, "tipoexp", busquedaAgenda.tipoexp));
            }

			if (busquedaAgenda.chkDescExpedien && !string.IsNullOrEmpty(busquedaAgenda.descExpedien)) {
				sql += " AND descripcion LIKE @descExpedien ";
                operandos.Add(new Parametro(DbType.String, "descExpedien", "%" + busquedaAgenda.descExpedien + "%"));
            }

		    // In the segexp half icodcli is the case's client, so this keeps that client's own
		    // actions plus the actions of their cases.
		    if (busquedaAgenda.icodcli != null) {
				sql += " AND icodcli = @codigocliente ";
                operandos.Add(new Parametro(DbType.Int32, "codigocliente", busquedaAgenda.icodcli));
			}

		    // Sort orders 1 to 5; any other value returns the rows in no set order.
		    if (orden == 1) sql += " order by Fecha, horainiact ";
			else if (orden == 2) sql += " order by snombrecli, Fecha, horainiact ";
			else if (orden == 3) sql += " order by Fecha, horainiact, c_juzgadodesc ";
			else if (orden == 4) sql += " order by c_juzgadodesc, Fecha, horainiact  ";
		    else if (orden == 5) sql += " order by orden, Fecha, horainiact, c_juzgadodesc ";
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}
		/// <summary>
		/// Devuelve la lista de fechas (sin horas, mins...) incluidas en los eventos con los filtros pasados.
		/// </summary>
		public DataTable fechasOcupadas(string instancia, int numEmpresa, string usuario, List<string> tiposActuacion, LoginResult.tipoRol tipo) {
			// Every role other than Operador adds joins. For Paciente and Alumno an inner join
			// limits the dates to that person's events. The WHERE keyword comes from whichever
			// condition is written first, tracked in idioma. No parameters are bound.
			string sql = "SELECT DISTINCT ev.startdate FROM events as ev ";

			if (tipo != LoginResult.tipoRol.Operador) {

				// Alumno and Paciente map to their client types; any other role gets null and no
				// DAO.
				var tipoCli = tipo == LoginResult.tipoRol.Alumno || tipo == LoginResult.tipoRol.Paciente ?  tipo == LoginResult.tipoRol.Alumno ? ServicioClientes.ServicioClientes.tipoCliente.Alumno : ServicioClientes.ServicioClientes.tipoCliente.Paciente : (ServicioClientes.ServicioClientes.tipoCliente?) null;
				var dao = tipoCli.HasValue ? FactoriaDAOs.SegexpAlumnosDaoSqlServer : null;



				switch (tipo) {
					case LoginResult.tipoRol.Paciente:
					case LoginResult.tipoRol.Alumno:
						var tabla = dao.getTabla(tipoCli.Value);
						var campoSexp = dao.getIcod(tipoCli.Value);
						var sideC = string.IsNullOrEmpty(usuario) ? string.Empty : " AND scli.icodcli  in (" + filtrarCodigos(usuario) + ") ";
						// Inner join: only events with a row for this person in the role's table
						// count. The person column is compared with usuario, which must hold a
						// single code.
						sql += string.Format("  JOIN {0} sexp ON ev.origen = 1 AND sexp.inumexp = ev.inumexp AND sexp.dfechaact = ev.dfechaact AND sexp.iyear = ev.iyear AND sexp.linea = ev.lineaact AND sexp.{1}={2} ", tabla, campoSexp, filtrarCodigos(usuario));
						sql += " LEFT JOIN segexp sexp2 ON ev.origen = 1 AND sexp2.inumexp = ev.inumexp AND sexp2.dfechaact = ev.dfechaact AND sexp2.iyear = ev.iyear AND sexp2.linea = ev.lineaact AND sexp2.publicar = 1 AND sexp2.agenda = 1 ";
						sql += "LEFT JOIN segcli scli ON ev.origen = 5 AND scli.icodcli = ev.inumexp AND scli.dfechaact = ev.dfechaact AND scli.linea = ev.lineaact AND scli.publicar = 1 AND scli.agenda = 1 " + sideC + " ";
						break;
					// Other non-operator roles only left-join published agenda actions, which does
					// not remove any event.
					default:
						sideC = string.IsNullOrEmpty(usuario) ? string.Empty : " AND scli.icodcli  in (" + filtrarCodigos(usuario) + ") ";
						sql += " LEFT JOIN segexp sexp ON ev.origen = 1 AND sexp.inumexp = ev.inumexp AND sexp.dfechaact = ev.dfechaact AND sexp.iyear = ev.iyear AND sexp.linea = ev.lineaact AND sexp.publicar = 1 AND sexp.agenda = 1 " +
								"LEFT JOIN segcli scli ON ev.origen = 5 AND scli.icodcli = ev.inumexp AND scli.dfechaact = ev.dfechaact AND scli.linea = ev.lineaact AND scli.publicar = 1 AND scli.agenda = 1 " + sideC + " ";
						
						break;
				}

			}


		    var operandos = new List<Parametro>();
			// Holds the keyword for the next condition: " WHERE " until one condition is written,
			// then " AND ".
			string idioma = " WHERE ";

			if (tipo == LoginResult.tipoRol.Operador && !string.IsNullOrEmpty(usuario) && usuario != "-1")
			{
				sql += idioma + " ev.subusu in (" + filtrarCodigos(usuario) + ")";
				idioma = " AND ";
			}
			// An empty string in the list also matches NULL types. Example: ["AC",""] gives
			// (ev.tipo IN ('AC','') OR ev.tipo IS NULL ).
			if (tiposActuacion != null && tiposActuacion.Count > 0)
			{
				sql += idioma + "(ev.tipo IN (";
				sql += "'" + escaparLiteral(tiposActuacion[0]) + "'";
				for (int i = 1; i < tiposActuacion.Count; i++)
				{
					sql += ",'" + escaparLiteral(tiposActuacion[i]) + "'";
				}
				sql += ")";
				if (tiposActuacion.Contains("")) sql += " OR ev.tipo IS NULL ";
				sql += ")";
			}

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}

		private DataTable obtenerEventosAtrasadosUsuarios(string instancia, int numEmpresa, List<string> usuarios)
		{
            string sql = "SELECT eventid, subject, startdatetime, enddatetime, tipo, usuarios.nombre as usuario, clientes.snombrecli as cliente, evts.origen FROM events as evts left join dbo.subusu as usuarios on evts.subusu = usuarios.icodsubusu left join dbo.clientes as clientes on evts.inumexp = clientes.icodcli WHERE eventrealizado <> 1 AND enddatetime < @fechaFin";

            List<Parametro> operandos = new List<Parametro>();
			List<string> operados = null;

		    // "0" is refused because obtenerEventosAtrasadosDESPACHO serves that user.
		    if (!usuarios.Contains("0")) {
		        // A first item of "-1", or an empty list, leaves out the user filter.
		        if (usuarios.Count > 0 && usuarios[0] != "-1") {
		            operados = new List<string>();
		            for (int i = 0; i < usuarios.Count; i++) {
		                operados.Add("@usuario" + i);
		                operandos.Add(new Parametro(DbType.String, "usuario" + i, usuarios[i]));
		            }

		            sql += " AND subusu in (" + string.Join(",", operados.ToArray()) + ")";
		        }
		    } else {
                throw new ArgumentException("La lista de usuarios no puede incluír el usuario número 0 (Usuario 'virtual' DESPACHO)");
            }

            sql += " ORDER BY startdatetime asc";
            // "Now" is the clock of the process running this code, read at call time.
            operandos.Add(new Parametro(DbType.DateTime, "fechaFin", DateTime.Now));

		    List<string> columnsToConvert = new List<string>();
		    columnsToConvert.Add("eventid");
		    return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}
		/// <summary>
		/// Overdue events of user 0, labelled 'DESPACHO' in the usuario column so the rows line up
		/// with the per-user query when merged.
		/// </summary>
		private DataTable obtenerEventosAtrasadosDESPACHO(string instancia, int numEmpresa)
		{
                    string sql = "SELECT eventid, subject, startdatetime, enddatetime, tipo, clientes.snombrecli as cliente,evts.origen, usuario = 'DESPACHO' FROM events as evts left join dbo.clientes as clientes on evts.inumexp = clientes.icodcli WHERE eventrealizado <> 1 AND enddatetime < @fechaFin AND subusu = 0 ORDER BY startdatetime asc";

			List<Parametro> operandos = new List<Parametro>();            

			operandos.Add(new Parametro(DbType.DateTime, "fechaFin", DateTime.Now));
		    List<string> columnsToConvert = new List<string>();
		    columnsToConvert.Add("eventid");
		    return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}

		/// <summary>
		/// Combines both overdue queries. "0" is taken out and served by the DESPACHO query, and
		/// the remaining codes by the per-user query. List.Remove drops only the first "0", so a
		/// repeated "0" reaches the per-user query, which throws.
		/// </summary>
		public DataTable obtenerActuacionesAtrasadas(string instancia, int numEmpresa, string[] usuarios)
		{
			List<string> lusu = new List<string>(usuarios);
			DataTable total = new DataTable();			
			if (lusu.Contains("0")) {
				lusu.Remove("0");
				DataTable despa = obtenerEventosAtrasadosDESPACHO(instancia, numEmpresa);
				// Merging into an empty DataTable takes on the schema of the first table merged.
				total.Merge(despa);
			}
			if (lusu.Count > 0) {
				var resul = obtenerEventosAtrasadosUsuarios(instancia, numEmpresa, lusu);
				total.Merge(resul);				
			}            
             // The per-query ORDER BY is lost once two results are merged, so the combined rows
             // are sorted again through a DataView and copied into a new table.
             DataView dv = total.DefaultView;
             dv.Sort = "startdatetime asc";
             DataTable sortasDT = dv.ToTable();
            return sortasDT;
		}

		/// <summary>
		/// Events with reminder 1 or -1 whose reminderdate is before fechaLocalUsuario, named after
		/// the client (origen 5) or the case description (origen 1). With añadirFormatoWeb two text
		/// columns are added: formatteddatetime and diff.
		/// </summary>
		public DataTable obtenerAvisosAtrasados(string instancia, int numEmpresa, string usuarios, DateTime fechaLocalUsuario, bool añadirFormatoWeb = false)	{
		    // formatteddatetime joins style 103 (dd/mm/yyyy), the first five characters of style
		    // 108 (hh:mi) and the first five of endtime; SUBSTRING from 0 with length 6 returns
		    // five characters. diff takes d = datediff(minute, start, now) with integer division.
		    // A start 90 minutes ahead gives -90 / -60 = 1, so ' En 1 horas'; a start 3060 minutes
		    // ago gives 3060 / 1440 = 2, so ' Hace 2 dias'.
		    var datetimeNuevaColumnaFormateada = !añadirFormatoWeb ? string.Empty : $@", convert(nvarchar(MAX), startdatetime, 103) + ' ' + substring(convert(nvarchar(MAX), startdatetime, 108), 0, 6) +  ' - ' + substring(endtime, 0, 6) as formatteddatetime
					, CAST( 
						CASE 
							WHEN((datediff(minute, startdatetime, GETDATE()) <= -1440) and(startdatetime >= GETDATE())) 
								THEN ' En ' + convert(varchar(MAX), datediff(minute, startdatetime, GETDATE()) / -1440) + ' días' 
							WHEN((datediff(minute, startdatetime, GETDATE()) <= -60) and(datediff(minute, startdatetime, GETDATE()) > -1440) and(startdatetime >= GETDATE())) 
								THEN ' En ' + convert(varchar(MAX), datediff(minute, startdatetime, GETDATE()) / -60) + ' horas' 
							WHEN((datediff(minute, startdatetime, GETDATE()) <= 0) and(datediff(minute, startdatetime, GETDATE()) > -60)  and(startdatetime >= GETDATE())) 
								THEN ' En ' + convert(varchar(MAX), ABS(datediff(minute, startdatetime, GETDATE()))) + ' minutos' 
							WHEN((datediff(minute, startdatetime, GETDATE()) >= 1440) and(startdatetime < GETDATE())) 
								THEN ' Hace ' + convert(varchar(MAX), datediff(minute, startdatetime, GETDATE()) / 1440) + ' dias' 
							WHEN((datediff(minute, startdatetime, GETDATE()) >= 60) and(datediff(minute, startdatetime, GETDATE()) < 1440)  and(startdatetime < GETDATE())) 
								THEN ' Hace ' + convert(varchar(MAX), datediff(minute, startdatetime, GETDATE()) / 60) + ' horas' 
							WHEN((datediff(minute, startdatetime, GETDATE()) > 0) and(datediff(minute, startdatetime, GETDATE()) < 60)  and(startdatetime < GETDATE())) 
								THEN ' Hace ' + convert(varchar(MAX), datediff(minute, startdatetime, GETDATE())) + ' minutos' 
					END AS Varchar(20)) as diff ";
		    // string.Format runs over the already interpolated text, so a brace inside the added
		    // SQL would be read as a format item.
		    var sql = string.Format($"SELECT e.eventid,e.tipo,e.subject,e.startdatetime, e.subusu,e.reminder,e.reminderdate,e.origen,e.inumexp,e.iyear,ISNULL(c.snombrecli, ex.descripcion) as nombre" +
		                            $@"{datetimeNuevaColumnaFormateada}	
							FROM events e
							LEFT JOIN clientes c ON e.origen = 5 AND e.inumexp = c.icodcli
							LEFT JOIN expedien ex ON e.origen = 1 AND e.inumexp = ex.inumexp AND e.iyear = ex.iyear
							WHERE reminder IN (1, -1) 
							AND reminderdate < @fecha ");
			
			// Empty or "-1" leaves out the user filter.
			if (!string.IsNullOrEmpty(usuarios) && usuarios != "-1")
			{
				sql += " AND subusu in (" + filtrarCodigos(usuarios) + ")";
			}
			
		    var operandos = new List<Parametro> {
				new Parametro(DbType.DateTime, "fecha", fechaLocalUsuario)
			};
		    sql += " ORDER BY startdatetime asc";
		    List<string> columnsToConvert = new List<string>();
		    columnsToConvert.Add("eventid");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, columnsToConvert);
		}

		/// <summary>
		/// All tasks, optionally for the listed users, oldest date first; no parameters are bound.
		/// </summary>
		public DataTable obtenerTareas(string instancia, int numEmpresa, string usuario)
		{
            string sql = "select tarea,fecha,linea,fechaaviso,tipoaviso,codsubusu,completada,hora,fechaal,horaal,alarma,notas,id from tareas ";
            if (!string.IsNullOrEmpty(usuario) && usuario != "-1")
            {
                sql += " WHERE CodSubUsu in (" + filtrarCodigos(usuario) + ")";
            }

            sql += " ORDER BY Fecha asc";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, null); 
		}

        /// <summary>
        /// Tasks changed after fecha, including the app and device fields that crearTareaServicio
        /// stores.
        /// </summary>
        public DataTable obtenerTareasServicio(string instancia, int numEmpresa, string usuario, DateTime fecha)
        {
            var sql = "select tarea,fecha,linea,fechaaviso,tipoaviso,codsubusu,completada,hora,fechaal,horaal,alarma,notas, modified_on,backcolor, uuidrecordatorio, id, ident_app, iddispositivo from tareas WHERE modified_on > @fecha ";
            if (!string.IsNullOrEmpty(usuario) && usuario != "-1") {
                sql += " AND  CodSubUsu in (" + filtrarCodigos(usuario) + ")";
            }

            sql += " ORDER BY Fecha asc";

            var operandos = new List<Parametro>
					{
						new Parametro(DbType.DateTime, "fecha", fecha)
					};

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
        }

        /// <summary>
        /// Named parameters for the task statements. id is included for the WHERE clause of
        /// actualizarTarea; the insert statements do not reference it.
        /// </summary>
        public List<Parametro> crearParametrosTarea(tareas tarea) {
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.DateTime, "fecha", tarea.fecha));
			operandos.Add(new Parametro(DbType.DateTime, "hora", tarea.hora));
			operandos.Add(new Parametro(DbType.Int32, "linea", tarea.linea));
			operandos.Add(new Parametro(DbType.Int32, "id", tarea.id));
			operandos.Add(new Parametro(DbType.String, "tarea", tarea.tarea));
			operandos.Add(new Parametro(DbType.Int32, "codsubusu", tarea.codsubusu));
			operandos.Add(new Parametro(DbType.Int32, "completada", tarea.completada));
			operandos.Add(new Parametro(DbType.DateTime, "fechaaviso", tarea.fechaaviso));
			operandos.Add(new Parametro(DbType.String, "notas", tarea.notas));
			operandos.Add(new Parametro(DbType.String, "tipoaviso", tarea.tipoaviso));
            operandos.Add(new Parametro(DbType.Decimal, "backcolor", tarea.backcolor));
            return operandos;
		}

		public int crearTarea(string instancia, int numEmpresa, tareas tarea) {
			string sql = "SELECT MAX(linea) as 'maxcodigo' FROM tareas WHERE fecha = @fecha AND hora = @hora";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.DateTime, "fecha", tarea.fecha));
			operandos.Add(new Parametro(DbType.DateTime, "hora", tarea.hora));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			// MAX over no rows still returns one row holding NULL, so Rows[0] exists and DBNull
			// means the numbering starts at 1.
			tarea.linea = ((tabla.Rows[0]["maxcodigo"]is System.DBNull) ? 0 : (int) tabla.Rows[0]["maxcodigo"]) + 1;

			sql = "INSERT INTO tareas (fecha, hora, linea, tarea, codsubusu, completada, fechaaviso, notas, tipoaviso, alarma, horaal, backcolor)" 
				+ "VALUES (@fecha, @hora, @linea, @tarea, @codsubusu, @completada, @fechaaviso, @notas, @tipoaviso, 0, '1899-12-30T08:00:00', @backcolor)";
			operandos = crearParametrosTarea(tarea);
			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			return tarea.linea;
		}

		/// <summary>
		/// Returns the id of the task at fecha and linea, or -1 when id is NULL. This query returns
		/// no row at all when nothing matches, and Rows[0] then throws.
		/// </summary>
		public int obtenerIdNota(string instancia, int numEmpresa, DateTime fecha, int linea) {
			string sql = "SELECT id FROM tareas WHERE fecha = @fecha AND linea = @linea ";
			
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.DateTime, "fecha", fecha));
			operandos.Add(new Parametro(DbType.Int32, "linea", linea));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			int id = (tabla.Rows[0]["id"]is System.DBNull) ? -1 : (int) tabla.Rows[0]["id"];

			return id;
		}

		/// <summary>
		/// Returns MAX(linea) + 1 for the given id, so 1 when no task has that id: the next free
		/// line, not the stored one.
		/// </summary>
		public int obtenerLineaPorId(string instancia, int numEmpresa, int id) {
			string sql = "SELECT MAX(linea) as 'maxcodigo' FROM tareas WHERE id = @id";
			
			List<Parametro> operandos = new List<Parametro>();
            operandos.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			int linea = ((tabla.Rows[0]["maxcodigo"]is System.DBNull) ? 0 : (int) tabla.Rows[0]["maxcodigo"]) + 1;

			return linea;
		}
		public int crearTareaServicio(string instancia, int numEmpresa, tareas tarea, int ident, string idDispo)
		{
            string sql = "SELECT MAX(linea) as 'maxcodigo' FROM tareas WHERE fecha = @fecha AND hora = @hora";
            List<Parametro> operandos = new List<Parametro>();
            operandos.Add(new Parametro(DbType.DateTime, "fecha", tarea.fecha));
            operandos.Add(new Parametro(DbType.DateTime, "hora", tarea.hora));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

            tarea.linea = ((tabla.Rows[0]["maxcodigo"] is System.DBNull) ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;

            sql = "INSERT INTO tareas (fecha, hora, linea, tarea, codsubusu, completada, fechaaviso, notas, tipoaviso, alarma, horaal, backcolor, ident_app, idDispositivo, uuidRecordatorio)" 
				+ "VALUES (@fecha, @hora, @linea, @tarea, @codsubusu, @completada, @fechaaviso, @notas, @tipoaviso, 0, '1899-12-30T08:00:00', @backcolor, @ident, @idDispo, @uuidRecordatorio) SET @idRetorno = SCOPE_IDENTITY()";

            operandos = crearParametrosTarea(tarea);
            operandos.Add(new Parametro(DbType.Int32, "ident", ident));
            operandos.Add(new Parametro(DbType.String, "idDispo", idDispo));
            operandos.Add(new Parametro(DbType.String, "uuidRecordatorio", tarea.uuidRecordatorio));

            // The output parameter is built directly as a SqlParameter and passed beside the
            // Parametro list.
            SqlParameter param = new SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "@idRetorno";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;

            int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos, param);
            // The helper has run the batch, so Value now holds the identity set by
            // SCOPE_IDENTITY().
            return Convert.ToInt32(param.Value);
        }

		/// <summary>
		/// Returns the id of a task already stored for this app record and device. It returns -1
		/// when the query throws or its result cannot be cast to int.
		/// </summary>
		public int comprobarNoCreadaTarea(string instancia, int numEmpresa, int ident, string idDispo)
		{
			string sql = "SELECT id FROM tareas WHERE ident_app IS NOT NULL AND idDispositivo IS NOT NULL AND ident_app = @ident AND idDispositivo = @idDispo ";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "ident", ident));
			operandos.Add(new Parametro(DbType.String, "idDispo", idDispo));

			int tareaId = -1;
			try {
				tareaId = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			}
			catch (Exception) {
                //ignorada a proposito
			}

			return tareaId;
		}

		/// <summary>
		/// Updates every editable task column by id, including linea, which is written as given
		/// rather than recalculated. Fewer than one affected row throws.
		/// </summary>
		public void actualizarTarea(string instancia, int numEmpresa, tareas tarea)
		{
			string sql = "UPDATE tareas SET fecha = @fecha, hora = @hora, linea = @linea, tarea = @tarea, codsubusu = @codsubusu, completada = @completada, "
				+ " fechaaviso = @fechaaviso, notas = @notas, tipoaviso = @tipoaviso, backcolor = @backcolor WHERE id = @id";

			List<Parametro> operandos = crearParametrosTarea(tarea);
			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException("id: " + tarea.id + " tareas");
		}

		/// <summary>
		/// Deletes one task by id; a missing id throws InstanceNotFoundException.
		/// </summary>
		public void eliminarTarea(string instancia, int numEmpresa, int id)
		{
			string sql = "DELETE TAREAS WHERE id = @id";

			List<Parametro> operandos = new List<Parametro>();
            operandos.Add(new Parametro(DbType.Int32, "id", id));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException("id: " + id + " tareas");
		}

		/// <summary>
		/// Loads a task by id. fecha, hora and linea are cast directly and must not be NULL; text
		/// columns use + "" so NULL becomes an empty string.
		/// </summary>
		public tareas buscarTarea(string instancia, int numEmpresa, int id)
		{
			string sql = "SELECT fecha, hora, linea, tarea, codsubusu, completada, fechaaviso, notas, tipoaviso, backcolor, id " +
					" FROM tareas " +
					" WHERE id = @id";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				tareas tarea = new tareas();
				tarea.id = id;
				tarea.fecha = (DateTime) fila["fecha"];
				tarea.hora = (DateTime) fila["hora"];
				tarea.linea = (int) fila["linea"];
				tarea.tarea = fila["tarea"] + "";
				tarea.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
				tarea.completada = FactoriaConexionSqlServer.getNullableInt(fila["completada"]);
				tarea.fechaaviso = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaaviso"]);
				tarea.notas = fila["notas"] + "";
				tarea.tipoaviso = fila["tipoaviso"] + "";
                tarea.backcolor = FactoriaConexionSqlServer.getNullableDecimal(fila["backcolor"]);
				return tarea;
			}
			else throw new InstanceNotFoundException("Tarea con id: " + id);
		}

		/// <summary>
		/// Sets reminder to 0, which keeps the event out of obtenerAvisosAtrasados because that
		/// query only takes 1 or -1. The row count is not checked.
		/// </summary>
		public void descartarAviso(string instancia, int numEmpresa, string eventid)
		{
			string sql = "UPDATE events SET reminder = 0 WHERE eventid = @eventid";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}

		/// <summary>
		/// Moves the reminder: the full DateTime goes into reminderdate and its 24-hour clock text
		/// into remindertime, e.g. 14:05:00.
		/// </summary>
		public void cambiarFechaAviso(string instancia, int numEmpresa, string eventid, DateTime fecha)
		{
			string sql = "UPDATE events SET reminderdate = @reminderdate, remindertime = @remindertime WHERE eventid = @eventid";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));
			operandos.Add(new Parametro(DbType.DateTime, "reminderdate", fecha));
            operandos.Add(new Parametro(DbType.String, "remindertime", fecha.ToString("HH:mm:ss")));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException("Evento no encontrado " + eventid);
		}

		/// <summary>
		/// Sets an explicit colour. Unlike setBackcolorEvento there is no default, and a missing
		/// event throws.
		/// </summary>
		public void cambiarBackColor(string instancia, int numEmpresa, string eventid, decimal backcolor)
		{
			string sql = "UPDATE events SET backcolor = @backcolor WHERE eventid = @eventid";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));
			operandos.Add(new Parametro(DbType.Decimal, "backcolor", backcolor));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException("Evento no encontrado " + eventid);
		}

		/// <summary>
		/// Toggles eventrealizado: 1 becomes 0, while 0, NULL or any other value becomes 1.
		/// </summary>
		public void cambiarEstadoRealizacionEvento(string instancia, int numEmpresa, string eventid)
		{
			string sql = "UPDATE events SET eventrealizado = CASE eventrealizado WHEN 1 THEN 0 ELSE 1 END WHERE eventid = @eventid";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.String, "eventid", eventid));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException("Evento no encontrado " + eventid);
		}

		/// <summary>
		/// Start times of online-booking slots: segcli rows whose subject matches
		/// asuntoHuecoCitaOnline, dated within desde and hasta, optionally for the listed users.
		/// Each start is date plus time through SumarCampoFechaConCampoHora, and DISTINCT merges
		/// equal starts offered by several users.
		/// </summary>
		public List<DateTime> obtenerHuecosCitaOnline(string instancia, int numEmpresa, string usuario, DateTime desde, DateTime hasta)
		{
			string sql = string.Format("SELECT DISTINCT fechaHoraInicio = {0} ", SumarCampoFechaConCampoHora("dfechaact", "horainiact")) +
				" FROM segcli " +
				" WHERE sactuacion LIKE @asunto " +
				" AND dfechaact >= @desde AND dfechaact <= @hasta ";

			if (!string.IsNullOrEmpty(usuario) && usuario != "-1")
			{
				sql += " AND subusu in (" + filtrarCodigos(usuario) + ") ";
			}

			sql += " ORDER BY fechaHoraInicio ASC";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.DateTime, "desde", desde));
			operandos.Add(new Parametro(DbType.DateTime, "hasta", hasta));
			operandos.Add(new Parametro(DbType.String, "asunto", asuntoHuecoCitaOnline));

			DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			var huecos = new List<DateTime>();
			foreach (DataRow fila in datos.Rows)
			{
				huecos.Add(Convert.ToDateTime(fila["fechaHoraInicio"]));
			}
			return huecos;
		}

		/// <summary>
		/// Lists what a client can book, as a map from description to the users who offer it. For
		/// origin Actuacion it reads segcli (sactuacion, subusu), otherwise oporcli (oportunidad,
		/// codsubusu). Rows with a blank description or a non-numeric user are skipped.
		/// </summary>
		public Dictionary<string, List<int>> ObtenerServiciosCitaOnline(string instancia, int numEmpresa, int codCliente, Cita_Online.ConfigCitaOnline.OrigenCita origen )
		{
			string tabla = origen == Cita_Online.ConfigCitaOnline.OrigenCita.Actuacion ? "segcli" : "oporcli";
			string campoDescr = origen == Cita_Online.ConfigCitaOnline.OrigenCita.Actuacion ? "sactuacion" : "oportunidad";
			string campoSubUSuario = origen == Cita_Online.ConfigCitaOnline.OrigenCita.Actuacion ? "subusu" : "codsubusu";
			string sql = string.Format("SELECT DISTINCT {0} as descripcion, {1} as subusu ", campoDescr, campoSubUSuario)+
				string.Format(" FROM {0} ", tabla)+
				" WHERE icodcli = @icodcli ORDER BY descripcion ASC";

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "icodcli", codCliente));
			DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			Dictionary<string, List<int>> servicios = new Dictionary<string, List<int>>();
			foreach (DataRow fila in datos.Rows)
			{
				string desc = fila["descripcion"]?.ToString();
				string subusuStr = fila["subusu"]?.ToString();
				int subUSu = -1;
				if (!string.IsNullOrWhiteSpace(desc) && int.TryParse(subusuStr, out subUSu))
				{
					// SELECT DISTINCT keeps each description and user pair once, so the else
					// branch is reached only for a description not yet in the dictionary.
					if (servicios.ContainsKey(desc) && !servicios[desc].Contains(subUSu))
						servicios[desc].Add(subUSu);
					else
						servicios.Add(desc, new List<int> { subUSu });
				}
			}
			return servicios;
		}

		/// <summary>
		/// Slot start times for one client and one exact description, read from segcli or oporcli
		/// depending on origen, within desde and hasta.
		/// </summary>
		public List<DateTime> ObtenerHuecosCitaOnline(string instancia, int numEmpresa, int codCliente, int? subusu, string descripcion, DateTime desde, DateTime hasta, Cita_Online.ConfigCitaOnline.OrigenCita origen = Cita_Online.ConfigCitaOnline.OrigenCita.Actuacion)
		{
			string tabla = origen == Cita_Online.ConfigCitaOnline.OrigenCita.Actuacion ? "segcli" : "oporcli";
			string campoDescr = origen == Cita_Online.ConfigCitaOnline.OrigenCita.Actuacion ? "sactuacion" : "oportunidad";
			string sql = string.Format("SELECT DISTINCT fechaHoraInicio = {0} ", SumarCampoFechaConCampoHora("dfechaact", "horainiact"))+
				string.Format(" FROM {0} ", tabla)+
				string.Format(" WHERE icodcli = @icodcli AND {0} = @desc", campoDescr) +
				" AND dfechaact >= @desde AND dfechaact <= @hasta ";

			List<Parametro> operandos = new List<Parametro>();

			// A null subusu makes this lifted comparison false, so null or a negative value means
			// any user; 4 adds AND subusu in (@subusu).
			if (subusu >= 0){
            	sql = sql + " AND subusu in (@subusu) ";
				operandos.Add(new Parametro(DbType.Int32, "subusu", subusu));
			}
			sql = sql + " ORDER BY fechaHoraInicio ASC";

		    operandos.Add(new Parametro(DbType.DateTime, "desde", desde));
		    operandos.Add(new Parametro(DbType.DateTime, "hasta", hasta));
		    operandos.Add(new Parametro(DbType.Int32, "icodcli", codCliente));
		    operandos.Add(new Parametro(DbType.String, "desc", descripcion));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			var huecos = new List<DateTime>();
			foreach (DataRow fila in datos.Rows)
			{
				huecos.Add(Convert.ToDateTime(fila["fechaHoraInicio"]));
			}
			return huecos;
		}

		/// <summary>
		/// Finds the slot action of one user at an exact start time and loads it in full through
		/// ServicioHistorial.buscarActuacionCliente. Returns null when there is no such slot.
		/// </summary>
		public segcli obtenerActuacionHuecoCitaOnline(string instancia, int numEmpresa, int usuario, DateTime fecha)
		{
			string sql = "SELECT TOP 1 dfechaact, icodcli, linea " +
				" FROM segcli " +
				string.Format(" WHERE sactuacion LIKE @asunto AND subusu = @subusu AND {0} = @fecha", SumarCampoFechaConCampoHora("dfechaact", "horainiact"));

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.DateTime, "fecha", fecha));
			operandos.Add(new Parametro(DbType.Int32, "subusu", usuario));
			operandos.Add(new Parametro(DbType.String, "asunto", asuntoHuecoCitaOnline));

		    DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			if (datos.Rows.Count > 0) {
                return Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, Convert.ToInt32(datos.Rows[0]["icodcli"]), Convert.ToDateTime(datos.Rows[0]["dfechaact"]), Convert.ToInt32(datos.Rows[0]["linea"]), true, false);
            }
			return null;
		}

		/// <summary>
		/// Returns every event whose four *_per fields match the given periodic source, parsed with
		/// parsearEvento, or an empty list when none match.
		/// </summary>
		public List<events> obtenerEventosPeriodicos(string instancia, int numEmpresa, int inumexp_per, int iyear_per, DateTime dfechaact_per, int linea_per)
		{
			string sql = @" SELECT * "
				+" FROM events "
				+" WHERE      inumexp_per = @inumexp_per AND      iyear_per = @iyear_per AND      dfechaact_per = @dfechaact_per AND      linea_per = @linea_per ";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "inumexp_per", inumexp_per));
			operandos.Add(new Parametro(DbType.Int32, "iyear_per", iyear_per));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact_per", dfechaact_per));
			operandos.Add(new Parametro(DbType.Int32, "linea_per", linea_per));
 

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);

			List<Modelo.Entidades.events> eventos = new List<Modelo.Entidades.events>();
			foreach (DataRow fila in tabla.Rows)
			{
				eventos.Add(parsearEvento(fila));
			}
			return eventos;
		}

		/// <summary>
		/// Copies segcli.acturealizada into the mirrored events rows (origen 5, same client, date
		/// and line): 1 stays 1, and anything else, NULL included, becomes 0.
		/// </summary>
		public void SincronizarEventrealizadoConSegcli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
		{
			string sql = @"UPDATE E
					SET eventrealizado = CASE WHEN S.acturealizada = 1 THEN 1 ELSE 0 END
				FROM events E 
					JOIN segcli S 
					ON E.origen = 5 AND E.inumexp = S.icodcli AND E.dfechaact = S.dfechaact AND E.lineaact = S.linea
				WHERE S.icodcli = @icodcli AND S.dfechaact = @dfechaact AND S.linea = @linea";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			operandos.Add(new Parametro(DbType.Int32, "linea", linea));

			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}
		/// <summary>
		/// Case counterpart: copies segexp.acturealizada into events rows with origen 1 and the
		/// same case, year, date and line.
		/// </summary>
		public void SincronizarEventrealizadoConSegexp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			string sql = @"UPDATE E
					SET eventrealizado = CASE WHEN S.acturealizada = 1 THEN 1 ELSE 0 END
				FROM events E 
					JOIN segexp S 
					ON E.origen = 1 AND E.inumexp = S.inumexp AND E.iyear = S.iyear AND E.dfechaact = S.dfechaact AND E.lineaact = S.linea
				WHERE S.inumexp = @inumexp AND S.iyear = @iyear AND S.dfechaact = @dfechaact AND S.linea = @linea";
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			operandos.Add(new Parametro(DbType.Int32, "iyear", iyear));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			operandos.Add(new Parametro(DbType.Int32, "linea", linea));
			int resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}

		/// <summary>
		/// Reassigns the user of an action's events and eventsit rows. A null or non-positive iyear
		/// means a client action: null becomes -1 and the filter is AND origen = 5. A positive year
		/// filters on iyear instead, without an origen test.
		/// </summary>
		public void ActualizarUsuarioEventosActu(string instancia, int numEmpresa, int inumexp, int? iyear, DateTime dfechaact, int linea, int codsubusu)
		{
			bool origenCliente = (iyear ?? -1) <= 0;
			// The inner Format fills the WHERE tail first; the outer Format below then puts in the
			// table name.
			string sqlBase = "UPDATE {0} SET subusu = @subusu " +
				string.Format("WHERE inumexp = @inumexp AND lineaact = @linea AND dfechaact = @dfechaact {0}", origenCliente ? "AND origen = 5" : "AND iyear = @iyear");
			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			if (!origenCliente) operandos.Add(new Parametro(DbType.Int32, "iyear", iyear));
			operandos.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			operandos.Add(new Parametro(DbType.Int32, "linea", linea));
			operandos.Add(new Parametro(DbType.Int32, "subusu", codsubusu));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), string.Format(sqlBase, "events"), operandos);
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), string.Format(sqlBase, "eventsit"), operandos);
		}

		/// <summary>
		/// Agenda actions (agenda = 1) of the given users across several company databases, in one
		/// statement. Within each company the segcli and segexp halves are joined with UNION ALL;
		/// companies are joined with UNION, which also drops identical rows. soloModificados
		/// filters on modified_on &gt; fechaInicio and ignores fechaFin. Otherwise dfechaact is
		/// bounded by fechaInicio and, when given, by fechaFin.
		/// </summary>
		public DataTable ObtenerActuacionesSincronizadas(string instancia, int[] numsEmpresa, int[] codsSubUsu, DateTime fechaInicio, DateTime? fechaFin = null, bool soloModificados = false)
		{
			string rangoFechas;
			if (soloModificados) rangoFechas = " AND act.modified_on > @fechaInicio";
			else {
				rangoFechas = "AND act.dfechaact >= @fechaInicio ";
				if (fechaFin != null) rangoFechas += "AND act.dfechaact <= @fechaFin";
			}

			string sqlBase = @"SELECT act.id, act.icodcli as codigo, act.tipo, act.acturealizada, act.agenda, act.tiempo, act.horainiact, act.horafinact, act.dfechanotificacion, act.fecharealizacion, 
				act.publicar, act.alarmaven, act.indexalven, act.dfechaavi, act.notas, act.notas2, act.notas3, act.notas4, act.notas5, act.notas6, 
				(CAST(act.icodcli as varchar) + '-' + CAST(act.dfechaact as varchar) + '-' + CAST(act.linea as varchar)) as idAct,
				act.dfechaact, act.linea, act.icodcli, act.icodcli as inumexp, null as iyear, act.sactuacion, act.subusu, cli.snombrecli,
				cli.stelefonocli, cli.smovilcli, sub.nombre as nomsubusu, null as descripcion, act.tipo as tipoactu, act.backcolor, 
				{1} as empresaBD, cli.tipoFichero, null as tipoexp,  act.indexalven, act.googleId, act.googleDate, act.modified_on, act.googleLoc,
				act.officeId, act.officeDate, act.officeLoc, null as inumexp_per, act.icodcli_per, act.dfechaact_per, act.linea_per, 'segcli' as tipoTabla,
				    CASE
				        WHEN (((act.numfactura is not null) AND (act.numfactura != 0)) OR ((act.idprevcobros != -1) AND (act.idprevcobros is not null)) OR ((act.idlineprevcobros != -1) AND (act.idlineprevcobros is not null))) THEN 1	
				        WHEN (((act.idcontrolmutua is not null) AND (act.idcontrolmutua != 0)) OR ((act.facturado != -1) and (act.facturado is not null))) THEN 1
				    ELSE 0
				    END AS marcacobrado
				FROM {0}segcli act
				inner join {0}clientes cli on act.icodcli = cli.icodcli
				left join {0}subusu sub on act.subusu = sub.icodsubusu
				WHERE act.agenda = 1 and act.subusu IN ({2}) {3}
				union all
				SELECT act.id, act.inumexp as codigo, act.tipo, act.acturealizada, act.agenda, act.tiempo, act.horainiact, act.horafinact, act.dfechanotificacion, act.fecharealizacion, 
				act.publicar, act.alarmaven, act.indexalven, act.dfechaavi, act.notas, act.notas2, act.notas3, act.notas4, act.notas5, act.notas6,
				(CAST(act.inumexp as varchar) + '-' + CAST(act.iyear as varchar) + '-' + CAST(act.dfechaact as varchar) + '-' + CAST(act.linea as varchar)) as idAct,
				act.dfechaact, act.linea, cli.icodcli, act.inumexp, act.iyear, act.sactuacion, act.subusu, cli.snombrecli, 
				cli.stelefonocli, cli.smovilcli, sub.nombre as nomsubusu, exp.descripcion, act.tipo as tipoactu, act.backcolor, 
				{1} as empresaBD, null as tipoFichero, texp.tipoexp, act.indexalven, act.googleId, act.googleDate, act.modified_on, act.googleLoc,
				act.officeId, act.officeDate, act.officeLoc, null as icodcli_per, act.inumexp_per, act.dfechaact_per, act.linea_per, 'segexp' as tipoTabla,
				    CASE
				        WHEN (((act.numfactura is not null) AND (act.numfactura != 0)) OR ((act.facturado != -1) AND (act.facturado is not null))) THEN 1
				    ELSE 0
				    END AS marcacobrado
				FROM {0}segexp act
				inner join {0}expedien exp on act.iyear = exp.iyear and act.inumexp = exp.inumexp
				left join {0}clientes cli on exp.codcliente = cli.icodcli
				left join {0}subusu sub on act.subusu = sub.icodsubusu
				left join {0}tipoexp texp on texp.codigo = exp.itipoexp
				WHERE act.agenda = 1 and act.subusu IN ({2}) {3}";

			string sql = null;
			foreach (var numEmpresa in numsEmpresa) {
				// ] is doubled so the instance name can sit inside [ ] quoting. Company 0 gets no
				// prefix and uses the connection's own database. Company n is read from
				// [<instance>advAboUsun].dbo., e.g. instance X and company 3 give
				// [XadvAboUsu3].dbo.segcli.
				string instanceSecurized = string.IsNullOrEmpty(instancia) ? string.Empty : string.Format("{0}", instancia.Replace("]", "]]"));
				string tabla = numEmpresa == 0 ? string.Empty : string.Format("[{0}advAboUsu{1}].dbo.", instanceSecurized, numEmpresa);
				// codsSubUsu are ints, so joining them into the IN list needs no escaping; an
				// empty array yields IN ().
				string subSql = string.Format(sqlBase, tabla, numEmpresa, string.Join(",", codsSubUsu), rangoFechas);
				if (sql != null)
					sql = string.Format("{0} UNION {1}", sql, subSql);
				else
					sql = subSql;
			}

			List<Parametro> operandos = new List<Parametro>();
			operandos.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
			// fechaFin is bound even when it is null or the text does not use it.
			operandos.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin));

			// The connection comes from the first company, so numsEmpresa must not be empty; the
			// other companies are reached through the prefixes.
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numsEmpresa[0]), sql, operandos);
		}

        /// <summary>
        /// Finds the action whose googleID matches, limited to the given users, or any user when
        /// the array is empty. segcli rows are tagged origen 1 and segexp rows 2, and the first row
        /// decides which DAO loads the full action by id. Returns null when neither table matches.
        /// </summary>
        public Entidades.IActuacion obtenerActuacionGoogleCalendar(string instancia, int numEmpresa, int[] subusus, string googleID) {

            string subusuFiltro = subusus.Length > 0 ? string.Format(" AND subusu in ({0})", string.Join(",", subusus)) : "";

            var sql = string.Format( "SELECT id, 1 as origen\r\n" +
                                     "\t\t\t\t  FROM segcli WHERE googleID = @googleID {0}\r\n" +
                                     "\t\t\t\t  UNION ALL \r\n" +
                                     "\t\t\t\t  SELECT id, 2 as origen\r\n" +
                                     "\t\t\t\t  FROM segexp WHERE googleID = @googleID {1}", subusuFiltro, subusuFiltro);

            List<Parametro> operandos = new List<Parametro> {
                new Parametro(DbType.String, "googleID", googleID)
            };
            
            var tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, operandos);
            
            if(tabla.Rows.Count < 1) return null;
            
            int rowOrigen = -1;
            // origen is read through its text form; if parsing fails it stays -1, which falls
            // through to the segexp DAO.
            int.TryParse(tabla.Rows[0]["origen"] + "",out rowOrigen);

            var returnId = Convert.ToInt32(tabla.Rows[0]["id"]);

            return rowOrigen == 1 ? (Entidades.IActuacion) FactoriaDAOs.HistorialClientesDAO.buscar(instancia, numEmpresa, returnId) : FactoriaDAOs.HistorialExpedientesDAO.buscar(instancia, numEmpresa, returnId);
        
        }
        
        /// <summary>
        /// Office counterpart of the Google lookup. COLLATE Modern_Spanish_CS_AS makes the officeID
        /// comparison case- and accent-sensitive, so ids that differ only in letter case count as
        /// different.
        /// </summary>
        public Entidades.IActuacion obtenerActuacionOfficeCalendar(string instancia, int numEmpresa, int[] subusus, string officeID) {

            string subusuFiltro = subusus.Length > 0 ? string.Format(" AND subusu in ({0})", string.Join(",", subusus)) : "";

            var sql = string.Format( "SELECT id, 1 as origen\r\n" +
                                     "\t\t\t\t  FROM segcli WHERE officeID = @officeID COLLATE Modern_Spanish_CS_AS {0}\r\n" +
                                     "\t\t\t\t  UNION ALL \r\n" +
                                     "\t\t\t\t  SELECT id, 2 as origen\r\n" +
                                     "\t\t\t\t  FROM segexp WHERE officeID = @officeID COLLATE Modern_Spanish_CS_AS {1}", subusuFiltro, subusuFiltro);

            List<Parametro> operandos = new List<Parametro> {
                new Parametro(DbType.String, "officeID", officeID)
            };
            
            var tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, operandos);
            
            if(tabla.Rows.Count < 1) return null;
            
            int rowOrigen = -1;
            int.TryParse(tabla.Rows[0]["origen"] + "",out rowOrigen);

            var returnId = Convert.ToInt32(tabla.Rows[0]["id"]);

            return rowOrigen == 1 ? (Entidades.IActuacion) FactoriaDAOs.HistorialClientesDAO.buscar(instancia, numEmpresa, returnId) : FactoriaDAOs.HistorialExpedientesDAO.buscar(instancia, numEmpresa, returnId);
        
        }

		/// <summary>
		/// Applies an Office calendar item to an action and saves it through ServicioHistorial with
		/// the agenda flag true. The action object is changed in place: hours, time, user, done
		/// flag, notes, alarm index and, when the colour parses as an int, the colour.
		/// </summary>
		public void actualizarActuacionOffice(string instancia, int numEmpresa, Entidades.IActuacion actuacion, DateTime startTime, DateTime endTime, DateTime createdOn, int subusu, bool realizada, bool privada, string notas, string descripcion, string ubicacion, int? indiceAlarma, decimal? backcolor, bool eliminarDatosPeriodica, DateTime? fechaOffice) {

            bool agenda = true;
            var servicioAgenda = Modelo.Factorias.Servicios.ServicioAgenda;
            var servicioHistorial = Modelo.Factorias.Servicios.ServicioHistorial;

            // Nothing is saved for an action with a non-positive id or a linea of -1.
            if(actuacion.id <= 0 || actuacion.linea == -1)
                return;

            // A case action needs positive iyear and inumexp, and a client action a positive
            // icodcli. && binds tighter than ||, so each type is checked only against its own
            // fields.
            if(actuacion is segexp && (((segexp) actuacion).iyear <= 0 || ((segexp) actuacion).inumexp <= 0) || actuacion is segcli && ((segcli) actuacion).icodcli <= 0)
                return;
            var horaInicioActuacion = Conversores.Fechas.obtenerHoraEnDateTime(startTime);
            var horaFinActuacion = Conversores.Fechas.obtenerHoraEnDateTime(endTime);

            var fechaActuacion = startTime.Date;
            // Passed to the save call as its date argument: null when the start date equals
            // dfechaact, otherwise the new start date with the time cleared.
            var fechaActAnterior = actuacion.dfechaact == fechaActuacion ? (DateTime?) null : new DateTime(fechaActuacion.Year, fechaActuacion.Month, fechaActuacion.Day);
            var tiempoActuacion = Conversores.Fechas.calcularTiempo(horaInicioActuacion, horaFinActuacion);

            int icolor = -1;
            // backcolor goes through its text form. 16777215 parses, but a value with decimals
            // such as 1.5, or null (empty text), does not, and the colour is then left unchanged.
            if(int.TryParse(backcolor + "", out icolor))
                actuacion.backcolor = icolor;

            actuacion.sactuacion = descripcion;

            actuacion.horainiact = horaInicioActuacion;
            actuacion.horafinact = horaFinActuacion;
            actuacion.tiempo = tiempoActuacion;
            actuacion.subusu = subusu;
            actuacion.acturealizada = (short)(realizada ? 1 : 0);
            actuacion.notas = notas;
            actuacion.AsignarIndiceAlarma(indiceAlarma);

            if(actuacion is segexp && ((segexp) actuacion).iyear > 0 && ((segexp) actuacion).inumexp > 0 ) {
                segexp segExp = ((segexp) actuacion);
			    // eliminarDatosPeriodica detaches the action from its periodic source by clearing
			    // the *_per fields.
			    if (eliminarDatosPeriodica) {
                    segExp.inumexp_per = null;
                    segExp.iyear_per = null;
                    segExp.dfechaact_per = null;
                    segExp.linea_per = null;
                }
                servicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, segExp, fechaActAnterior, agenda);
			}else if(actuacion is segcli && ((segcli) actuacion).icodcli > 0) {
                segcli segcli = (segcli) actuacion;
			    if (eliminarDatosPeriodica) {
                    segcli.icodcli_per = null;
                    segcli.dfechaact_per = null;
                    segcli.linea_per = null;
                }
                servicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, segcli , fechaActAnterior, agenda);
            }

		}

		/// <summary>
		/// Google counterpart of actualizarActuacionOffice. The hours go through their HH:mm:ss
		/// text, the date through a short-date text round trip, and the duration is computed here
		/// in seconds. It saves with the agenda flag false.
		/// </summary>
		public void actualizarActuacionGoogle(string instancia, int numEmpresa, Entidades.IActuacion actuacion, DateTime startTime, DateTime endTime, DateTime createdOn, int subusu, bool realizada, bool privada, string notas, string descripcion, string ubicacion, int indiceAlarma, decimal? backcolor, bool eliminarDatosPeriodica, DateTime? fechaGoogle) {

            var servicioAgenda = Modelo.Factorias.Servicios.ServicioAgenda;
            var servicioHistorial = Modelo.Factorias.Servicios.ServicioHistorial;
            
            if(actuacion.id <= 0 || actuacion.linea == -1)
                return;

            if(actuacion is segexp && (((segexp) actuacion).iyear <= 0 || ((segexp) actuacion).inumexp <= 0) || actuacion is segcli && ((segcli) actuacion).icodcli <= 0)
                return;

            var horaInicioActuacion = Conversores.Fechas.obtenerHoraEnDateTime(startTime.ToString("HH:mm:ss"));
            var horaFinActuacion = Conversores.Fechas.obtenerHoraEnDateTime(endTime.ToString("HH:mm:ss"));

            var fechaActuacion = Convert.ToDateTime(startTime.ToShortDateString());
            var fechaActAnterior = actuacion.dfechaact == fechaActuacion ? (DateTime?) null : new DateTime(fechaActuacion.Year, fechaActuacion.Month, fechaActuacion.Day);

            TimeSpan diff = endTime.Subtract(startTime);

            var diffdays = diff.Days;
            var horatime = diff.Hours;
            var dtmins = diff.Minutes;
            var dtsecs = diff.Seconds;

            var horastotes = (diffdays * 24) + horatime;

            // Duration in whole seconds: 09:00 to 10:30 is 1 h 30 min, so 1*3600 + 30*60 = 5400.
            // Each day counts as 24 hours, and milliseconds are dropped.
            var tiempoActuacion = (horastotes * 3600) + (dtmins * 60) + dtsecs;
         
            int icolor = -1;
            if(int.TryParse(backcolor + "", out icolor))
                actuacion.backcolor = icolor;

            actuacion.sactuacion = descripcion;

            actuacion.horainiact = horaInicioActuacion;
            actuacion.horafinact = horaFinActuacion;
            actuacion.tiempo = tiempoActuacion;
            actuacion.subusu = subusu;
            actuacion.acturealizada = (short)(realizada ? 1 : 0);
            actuacion.notas = notas;
            actuacion.AsignarIndiceAlarma(indiceAlarma);
            
            if(actuacion is segexp && ((segexp) actuacion).iyear > 0 && ((segexp) actuacion).inumexp > 0 ) {
                segexp segExp = ((segexp) actuacion);
			    if (eliminarDatosPeriodica) {
                    segExp.inumexp_per = null;
                    segExp.iyear_per = null;
                    segExp.dfechaact_per = null;
                    segExp.linea_per = null;
                }
                servicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, segExp, fechaActAnterior, false);
			}else if(actuacion is segcli && ((segcli) actuacion).icodcli > 0) {
                segcli segcli = (segcli) actuacion;
			    if (eliminarDatosPeriodica) {
                    segcli.icodcli_per = null;
                    segcli.dfechaact_per = null;
                    segcli.linea_per = null;
                }
                servicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, segcli, fechaActAnterior, false);
            }

		}

        /// <summary>
        /// Stores a Google id and date on the action's own table, chosen by runtime type (segcli,
        /// otherwise segexp), inside the CONTEXT_INFO wrapper. A null action does nothing, and no
        /// updated row throws.
        /// </summary>
        public void SetGoogleID(string instancia, int numEmpresa, int codusu, Entidades.IActuacion actuacion, string googleid, DateTime updated) {
		    if (actuacion == null) return;
		    string tabla = actuacion is segcli ? "segcli" : "segexp";
		    var sql = avoidTrigger(string.Format("UPDATE {0} SET googleid = @googleid, googleDate = @fechaGoogle WHERE id = @id", tabla));
            var operandos = new List<Parametro> {
                new Parametro(DbType.Int32, "id", actuacion.id),
                new Parametro(DbType.String, "googleid", googleid),
                new Parametro(DbType.DateTime, "fechaGoogle", updated)
			};

            var resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException(string.Format("Evento de Google Calendar no encontrado. ID: {0} GOOGLE_ID: {1}", actuacion.id, googleid));
		}

		/// <summary>
		/// Looks up the action by this googleid for user codusu and, if found, rewrites its
		/// googleid and date; a miss returns without doing anything.
		/// </summary>
		public void CambiarGoogleID(string instancia, int numEmpresa, int codusu, int id, string googleid, DateTime updated) {
            Entidades.IActuacion actuacion = obtenerActuacionGoogleCalendar(instancia, numEmpresa, new [] {codusu}, googleid);
            if (actuacion == null) return;
		    SetGoogleID(instancia, numEmpresa, codusu, actuacion, googleid, updated);
		}

        /// <summary>
        /// The lookup only chooses the table: a segcli result picks segcli, and anything else, null
        /// included, picks segexp. The row updated is the one with the id argument, not the id of
        /// the action found.
        /// </summary>
        public void CambiarOfficeID(string instancia, int numEmpresa, int codusu, int id, string officeid, DateTime updated) {
            Entidades.IActuacion actuacion = obtenerActuacionOfficeCalendar(instancia, numEmpresa, new [] {codusu}, officeid);
            
            var sql = avoidTrigger(string.Format("UPDATE {0} SET officeID = @officeid, officeDate = @updated WHERE id = @id", actuacion is segcli ? "segcli" : "segexp"));
            
            var operandos = new List<Parametro>();
            operandos.Add(new Parametro(DbType.Int32, "id", id));
            operandos.Add(new Parametro(DbType.String, "officeid", officeid));
            operandos.Add(new Parametro(DbType.DateTime, "updated", updated));
            
            var resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException(string.Format("Evento de Outlook no encontrado. ID: {0} OFFICE_ID: {1}", id, officeid));
		}
		/// <summary>
		/// Same update on a table named by the caller. Because tabla2 is pasted into the SQL text,
		/// it may hold only letters, digits, underscores and dots (e.g. dbo.segcli); anything else
		/// throws ArgumentException.
		/// </summary>
		public void CambiarOfficeID(string instancia, int numEmpresa, int codusu, int id, string officeid, DateTime updated, string tabla2) {
            Entidades.IActuacion actuacion = obtenerActuacionOfficeCalendar(instancia, numEmpresa, new [] {codusu}, officeid);

            if (string.IsNullOrEmpty(tabla2) || !System.Text.RegularExpressions.Regex.IsMatch(tabla2, @"^[\w\.]+$"))
                throw new ArgumentException("Tabla no válida: " + tabla2);
            var sql = avoidTrigger(string.Format("UPDATE {0} SET officeID = @officeid, officeDate = @updated WHERE id = @id", tabla2));
            
            var operandos = new List<Parametro>();
            operandos.Add(new Parametro(DbType.Int32, "id", id));
            operandos.Add(new Parametro(DbType.String, "officeid", officeid));
            operandos.Add(new Parametro(DbType.DateTime, "updated", updated));
            
            var resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
			if (resCod < 1) throw new InstanceNotFoundException(string.Format("Evento de Outlook no encontrado. ID: {0} OFFICE_ID: {1}", id, officeid));
		}

        /// <summary>
        /// Writes the action's modified_on back to its table by id inside the CONTEXT_INFO wrapper;
        /// the row count is not checked.
        /// </summary>
        public void ActualizarModifiedOn(string instancia, int numEmpresa, Entidades.IActuacion actuacion) {
		    var sql = avoidTrigger(string.Format("UPDATE {0} SET modified_on = @modifiedon WHERE id = @id", actuacion is segcli ? "segcli" : "segexp"));
		    var operandos = new List<Parametro>();
		    operandos.Add(new Parametro(DbType.Int32, "id", actuacion.id));
		    operandos.Add(new Parametro(DbType.DateTime, "modifiedon", actuacion.modified_on));
		    var resCod = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, operandos);
		}
    }
}
