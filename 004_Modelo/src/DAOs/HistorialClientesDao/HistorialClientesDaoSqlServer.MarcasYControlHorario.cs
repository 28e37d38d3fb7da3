/*
 * Reads and updates client history entries in the segcli table, with a few queries that also touch
 * segexp, predefined bonus actions, clients and images, for bonuses, realized and billable flags,
 * colors, messages and time tracking. Every method follows the same pattern: it builds SQL text
 * and a list of Parametro values, resolves the company connection with
 * getConexionEmpresa(instancia, numEmpresa), and runs it through FactoriaConexionSqlServer as a
 * read, write or single-value query. Most entries are addressed by the triple icodcli, dfechaact
 * and linea, and some by the id column. The methods share no state, and the only call that depends
 * on another is setBackcolorActuacion, which reads the entry with buscar before writing.
 */
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Modelo.DAOs.HistorialClientesDao
{
    public partial class HistorialClientesDaoSqlServer
    {
        /// <summary>
        /// Returns the actions linked to one predefined bonus. The left join keeps rows of
        /// BonosOporPredefActu with no matching actuaci code, and their act columns come back null.
        /// </summary>
        public DataTable obtenerActuacionesOporPredef(string instancia, int numEmpresa, int icodoporpredef)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodoporpredef));

            string sql = "select actopor.*,act.* from BonosOporPredefActu actopor left join actuaci act on actopor.icodactu=act.codigo where actopor.icodopor=@icodopor ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Parses every segcli row tied to the bonus. When no row matches it returns null rather
        /// than an empty list, so callers must check for null before iterating.
        /// </summary>
        public List<segcli> obtenerActuacionesBonos(string instancia, int numEmpresa, int idBono)
        {
            string sql = "select * from segcli where idbono= @idbono";

            List<Parametro> parametros = new List<Parametro>();
           
            parametros.Add(new Parametro(DbType.Int32, "idbono", idBono));
            
            DataTable actuaciones = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (actuaciones.Rows.Count > 0)
            {
                List<segcli> res = new List<segcli>();
                foreach (DataRow fila in actuaciones.Rows)
                {
                    res.Add(parsearSegcli(fila));
                }
                return res;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Links one entry, found by client, date and line, to a bonus by writing its id into
        /// segcli.idBono. If no row matches the triple, nothing changes and no error is raised
        /// here.
        /// </summary>
        public void asociarBono(string instancia, int numEmpresa, int icodcli,DateTime dfechaact, int linea, int idBono)
        {
            string sql = "update segcli set idBono=@idbono where icodcli=@icodcli and dfechaact=@dfechaact and linea=@linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int64, "idbono", idBono));
            
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), sql, parametros);
        }

        //metodo que desasocia una actuacion a un bono, poniendo a null el campo idBono
        public void quitarAsociacionBono(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Uses the same three-column match as asociarBono, so an entry linked by that method
            // is unlinked by passing the same client, date and line.
            string sql = "update segcli set idBono=null where icodcli=@icodcli and dfechaact=@dfechaact and linea=@linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
          
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa),
                sql, 
                parametros
            );
        }

        /// <summary>
        /// Tells whether an order number is already taken, summing its counts in segcli and segexp
        /// and returning true when the total exceeds zero. With balta true every row counts. With
        /// balta false the row being edited is left out, so a record keeping its own number isn't
        /// reported as a clash.
        /// </summary>
        public bool ExisteNumOrdenSeg(string instancia, int numEmpresa, int inumorden, int inumexp, int iyear, DateTime fechaActuacion, int linea, bool balta)
        {
            // The two placeholders {0} and {1} receive the optional exclusion conditions for
            // segcli and segexp. They stay empty strings when nothing is excluded.
            string sql = @"select sum(numordenseg) as numordenseg from 
							( 
								select count(inumordenseg) as numordenseg from segcli 
								where inumordenseg = @inumordenseg
								{0}
								union all 
								select count(inumordenseg) as numordenseg from segexp 
								where inumordenseg = @inumordenseg
								{1}
							) tbl ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumordenseg", inumorden));

            string condSegCli = "";
            string condSegExp = "";
            if (!balta)
            {
                if (iyear == -1)
                {
                    condSegCli = " and (icodcli<>@inumexp or linea<>@linea or dfechaact<>@fechaActuacion) ";
                    parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                    parametros.Add(new Parametro(DbType.Int32, "linea", linea));
                    parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fechaActuacion));
                }
                else
                {
                    condSegExp = " and (inumexp<>@inumexp or iyear<>@iyear or linea<>@linea or dfechaact<>@fechaActuacion) ";
                    parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                    parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
                    parametros.Add(new Parametro(DbType.Int32, "linea", linea));
                    parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fechaActuacion));
                }
            }

            sql = string.Format(sql, condSegCli, condSegExp);

            // Both branches of the union yield a COUNT, so the outer SUM over those two rows is
            // cast to int and compared with zero.
            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros) > 0;
        }

		public void ActualizarCampoHistorial(string instancia, int numEmpresa, int id, string campo, object valor)
		{
			// The column name in campo is written straight into the statement text rather than
			// passed as a parameter, so it must be a valid segcli column name. A null valor is
			// sent as DBNull.Value, which stores SQL NULL.
			string sentenciaSql = string.Format(" UPDATE [segcli] SET {0} = @valor WHERE id = @id", campo);
			var parametros = new List<Parametro>
			{
				new Parametro("valor", valor ?? DBNull.Value),
				new Parametro(DbType.Int32, "id", id)
			};
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, parametros);
		}

		/// <summary>
		/// Returns false and writes nothing when the entry is already marked realized. Otherwise it
		/// sets the color, which may be null, and returns true.
		/// </summary>
		public bool setBackcolorActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int? backcolor) {
			string sql = "\r\n" +
				"UPDATE [segcli]\r\n" +
				"SET \r\n" +
				"\tbackcolor = @backcolor \r\n" +
				"WHERE\r\n" +
				"\ticodcli = @icodcli\r\n" +
				"\tAND dfechaact = @dfechaact\r\n" +
				"\tAND linea = @linea";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			parametros.Add(new Parametro(DbType.Int32, "backcolor", backcolor));			

			// The entry is read before the update so that its realized and agenda flags can decide
			// whether to write at all and whether to cascade.
			segcli segcliAux = this.buscar(instancia, numEmpresa, icodcli, dfechaact, linea, true);
            if((int?)segcliAux.acturealizada == 1)
            {
                return false;
            }
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			//Si la actuación es de tipo evento debe actualizarse el color de su evento en la agenda
			if ((int?)segcliAux.agenda == 1) {
				Modelo.Factorias.Servicios.ServicioAgenda.setBackcolorEvento(instancia, numEmpresa, icodcli, null, dfechaact, linea, (segcliAux.acturealizada != null && (int?)segcliAux.acturealizada == 1), backcolor);
			}
            return true;
		}

        public void marcarEsFacturable(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Toggles the flag: a stored 1 becomes 0, while 0 or NULL becomes 1.
            string sql = @"UPDATE segcli SET 
				facturable = CASE WHEN facturable = 1 THEN 0 ELSE 1 END 				
				WHERE icodcli = @icodcli and dfechaact = @dfechaact and linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
       
        /// <summary>
        /// Toggles the realized state and returns the value the write call reports. A 0 or NULL
        /// entry becomes 1 with fecharealizacion set to today, and a 1 becomes 0 with the date
        /// cleared.
        /// </summary>
        public int marcarRealizadaNoRealizada(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Both CASE expressions see the row's values from before the update, so
            // fecharealizacion follows the old acturealizada. An old value of 1 gives NULL, and
            // anything else gives @hoy.
            string sql = @"UPDATE segcli SET 
				acturealizada = CASE WHEN acturealizada = 1 THEN 0 ELSE 1 END,
				fecharealizacion = CASE WHEN acturealizada = 1 THEN NULL ELSE @hoy END
				WHERE icodcli = @icodcli and dfechaact = @dfechaact and linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "hoy", DateTime.Today));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return result;
        }

		/// <summary>
		/// Obtiene el Id de una actuación
		/// </summary>
		/// <param name="numEmpresa"></param>
		/// <param name="icodcli"></param>
		/// <param name="dfechaact"></param>
		/// <param name="linea"></param>
		/// <returns></returns>
		public int ObtenerIdActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
		{
			string query = @"SELECT id FROM segcli
				WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND linea = @linea ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // Returns the id of the first matching row, or -1 when the triple matches nothing.
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
			if (resultado.Rows.Count > 0) {
				return Convert.ToInt32(resultado.Rows[0]["id"]);
			} else {
				return -1;
			}
		}

        /// <summary>
        /// Obtiene las actuaciones del subusuario para mostrar su aviso, todas aquellas con aviso activado, que no sean de agenda, que tengan un indice y de los dos ultimos dias.
        /// </summary>
        /// <param name="numEmpresa"></param>
        /// <param name="codUsu">Código de Subusuario</param>
        /// <returns></returns>
        public List<segcli> obtenerActuacionesClienteConAviso(string instancia, int numEmpresa, int codUsu)
        {
            // The window is rolling and keeps the time of day. A call at 10:00 on the 10th keeps
            // entries dated after 10:00 on the 8th.
            string query = @" select * from segcli 
                            where alarmaven = 1 
                            AND agenda = 0
                            AND indexalven is not null
                            AND subusu = @subusu
                            AND dfechaact >  (DATEADD(day, -2, CURRENT_TIMESTAMP))";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", codUsu));
            
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            // Unlike obtenerActuacionesBonos, this returns an empty list when nothing matches.
            if (resultado.Rows.Count > 0) {
                return resultado.Rows.Cast<DataRow>().Select(fila => parsearSegcli(fila)).ToList();
            } else {
                return new List<segcli>();
            }

        }

        /// <summary>
        /// Builds the message list of one client, or with soloTotalNoLeidas just the ids of unread
        /// messages. A rowLimit above zero adds TOP n, and orden supplies the sort direction text
        /// through ToDescription for both the date and the start time.
        /// </summary>
        public DataTable obtenerComunicaciones(string instancia, int numEmpresa, int codCliente, bool notificaciones = false, int rowLimit = 0, 
            Servicios.ServicioHistorial.ServicioHistorial.Orden orden = Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente, bool soloTotalNoLeidas = false)
        {
            string ordenSql = orden.ToDescription();
            string soloMensajesConAlertas = "";

            AccesoCliente.configACWrp config = new AccesoCliente.configACWrp(instancia);

            // The instance setting comSActPrio restricts results to rows with alertas set.
            // Otherwise the filter keeps only rows whose mensajeAlumno is 0 or 1, which leaves out
            // NULL.
            if (config.comSActPrio)
                soloMensajesConAlertas = " and alertas=1";
            else
                soloMensajesConAlertas = " and (mensajeAlumno = 1 OR mensajeAlumno = 0) ";

            // Unread means acturealizada = 0, which is the state that
            // marcarTodasNotificacionesLeidas and marcarRealizadaNoRealizada change.
            if (soloTotalNoLeidas)
                soloMensajesConAlertas += " and segcli.acturealizada = 0 ";

            // When mensajeAlumno is 1 the row's own client (c1) is the sender and the subuser's
            // client record (c2) is the recipient, and when it is 0 the roles swap. The image
            // subquery takes at most one image for the entry and is added in both select modes.
            string sql = "select " + (rowLimit > 0 ? " TOP " + rowLimit + " " : " ")  + (soloTotalNoLeidas ? "segcli.id " : @"segcli.icodcli as codigo, segcli.tipo, segcli.sactuacion, segcli.dfechaact, segcli.linea, segcli.notas, segcli.publicar, segcli.acturealizada, segcli.subusu, segcli.fecharealizacion, segcli.horainiact, segcli.alertas, segcli.horafinact, segcli.id, 
 CASE WHEN (mensajeAlumno = 1) THEN c1.snombrecli ELSE c2.snombrecli END AS nombreDe, 
 CASE WHEN (mensajeAlumno = 1) THEN c2.snombrecli ELSE c1.snombrecli END AS nombrepara, 
 CASE WHEN (mensajeAlumno = 1) THEN c1.icodcli ELSE c2.icodcli END AS icodclirem, 
 CASE WHEN (mensajeAlumno = 1) THEN c2.icodcli ELSE c1.icodcli END AS icodclipara ") 
 + @" ,(SELECT TOP 1 imagen FROM cliimage WHERE segcli.icodcli=cliimage.icodcli AND segcli.linea=cliimage.lineaactu AND segcli.dfechaact=cliimage.dfechaactuacion) AS imagen "
 + @" from segcli 
LEFT JOIN clientes c1 ON segcli.icodcli=c1.icodcli
LEFT JOIN clientes c2 ON segcli.subusu=c2.CodSubUSu AND c2.tipobd=1
where segcli.icodcli = @icodcli and publicar=1 " + soloMensajesConAlertas + " " + 
$@"order by segcli.dfechaact {ordenSql}, segcli.horainiact {ordenSql}";

            // The finished text is handed to ServicioPerso.IncluirConsultaPerso before execution,
            // so the statement that runs may differ from the one built above.
            sql = Modelo.Factorias.Servicios.ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, sql, 1);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codCliente));


            // The column names dfechaact and linea are passed to the read call along with the
            // query.
            List<string> pk = new List<string>();
            pk.Add("dfechaact");
            pk.Add("linea");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, pk);
        }

        public void marcarTodasNotificacionesLeidas(string instancia, int numEmpresa, int codCliente)
        {
            // Marks every message row of the client as read with today's date. Rows whose
            // mensajeAlumno is NULL are left untouched.
            string sql = @"UPDATE segcli SET 
				acturealizada = 1,
				fecharealizacion = @hoy
				WHERE icodcli = @icodcli
				AND mensajeAlumno is not null";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codCliente));
            parametros.Add(new Parametro(DbType.DateTime, "hoy", DateTime.Today));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Obtiene el nivel de privacidad de una actuación
        /// </summary>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="dfechaact"></param>
        /// <param name="linea"></param>
        /// <returns></returns>
        public short? ObtenerNivelPrivacidad(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Stays null when no row matches. Otherwise the first row's value goes through
            // getNullableShort.
            short? result = null;
            string query = @"SELECT inivelprivacidad FROM segcli
				WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            if (resultado.Rows.Count >= 1)
            {
                result = FactoriaConexionSqlServer.getNullableShort(resultado.Rows[0]["inivelprivacidad"]);
            }

            return result;
        }

        /// <summary>
        /// Finds one time-tracking entry for a client on a day, defaulting to today's date when no
        /// date is given. It returns null when nothing matches, and the first matching row
        /// otherwise.
        /// </summary>
        public segcli ObtenerActuacionControlHorario(string instancia, int numEmpresa, int icodcli, Servicios.ServicioControlHorario.ServicioControlHorario.tRegistroHorario tipoRegistro, DateTime? fechaRegistro = null, bool realizada = false)
        {
            fechaRegistro = fechaRegistro ?? DateTime.Now.Date;
            // The ISNULL in the query treats a NULL acturealizada as not realized, so realizada =
            // false also finds entries whose flag was never set.
            string query = @"
				SELECT * FROM segcli
				WHERE icodcli = @icodcli AND tipo = @tipo AND sactuacion = @sactuacion
				AND dfechaact = @fechaact AND ISNULL(acturealizada,0) = @realizada
				ORDER BY dfechaact DESC";

            // InicioJornada looks up the "Jornada Laboral" entry, and every other registration
            // type looks up "Descanso".
            string descripcion = tipoRegistro == Servicios.ServicioControlHorario.ServicioControlHorario.tRegistroHorario.InicioJornada ? "Jornada Laboral" : "Descanso";

            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.Int16, "realizada", realizada ? 1 : 0),
                new Parametro(DbType.DateTime, "fechaact", fechaRegistro),
                new Parametro(DbType.String, "sactuacion", descripcion),
                new Parametro(DbType.String, "tipo", "Control Horario")
            };
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (resultado.Rows.Count == 0)
                return null;

            return parsearSegcli(resultado.Rows[0]);
        }


        /// <summary>
        /// Lists today's and any later-dated work or break entries, depending on descanso, with the
        /// optional filter of realized entries only. Times are cut to HH:MM, and an entry with no
        /// end time shows its start time as its end.
        /// </summary>
        public DataTable ObtenerResumenDiarioControlHorario(string instancia, int numEmpresa, int icodcli, bool soloRealizadas = false, bool descanso = false)
        {
            // tiempo is treated as seconds added to the zero date, and style 114 cut to eight
            // characters prints hh:mi:ss. For example, 3725 seconds becomes 01:02:05.
            string query = $@"
				SELECT sactuacion as [Descripción], CONVERT(varchar(5), horainiact, 8) as [Hora Inicio], CONVERT(varchar(5), 
				ISNULL(horafinact,horainiact),8) as [Hora Fin], CONVERT(char(8), dateadd(second, ISNULL(tiempo,0), ''),114) as Tiempo 
				FROM segcli s
				WHERE s.icodcli = @icodcli AND s.tipo = @tipo AND sactuacion = @sactuacion
				AND dfechaact >= @fechaact {(soloRealizadas ? "AND ISNULL(acturealizada,0) = 1" : "")}
				ORDER BY dfechaact ASC";

            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "fechaact", DateTime.Today),
                new Parametro(DbType.String, "tipo", "Control Horario"),
                new Parametro(DbType.String, "sactuacion", descanso ? "Descanso" : "Jornada Laboral")
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Sums the "Jornada Laboral" seconds for one client on one exact date.
        /// </summary>
        public int ObtenerTotalJornadaLaboral(string instancia, int numEmpresa, int icodcli, DateTime fechaRegistro)
        {
            string query = $@"
				SELECT SUM(ISNULL(tiempo,0)) as totaltiempo
				FROM segcli s
				WHERE s.icodcli = @icodcli AND s.tipo = @tipo AND sactuacion = @sactuacion
				AND dfechaact = @fechaact";

            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
                new Parametro(DbType.DateTime, "fechaact", fechaRegistro),
                new Parametro(DbType.String, "tipo", "Control Horario"),
                new Parametro(DbType.String, "sactuacion", "Jornada Laboral")
            };

            int totalJornadaLaboral = 0;
            // An aggregate query always returns a single row. When no entry matches, SUM yields
            // NULL, its text is empty and TryParse fails, so -1 means no entries, while 0 means
            // entries with no time recorded.
            object res = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros)?.Rows[0]?["totaltiempo"];
            if (res != null && Int32.TryParse(res.ToString(), out totalJornadaLaboral))
                return totalJornadaLaboral;
            else
                return -1;
        }

        /// <summary>
        /// Builds today's time summary for one subuser from both segcli and segexp, taking only
        /// rows flagged tipohistotr = 1 and leaving out "Control Horario" entries. The date window
        /// is half-open, from today up to but not including tomorrow.
        /// </summary>
        public DataTable ObtenerResumenDiarioTR(string instancia, int numEmpresa, int codsubusu)
        {
            // segcli rows are labelled with the client name. segexp rows use the case description,
            // with the client name added in parentheses when the case has a positive client code.
            string query = $@"
			SELECT sactuacion as [Descripción], c.snombrecli as Nombre, 
			CONVERT(char(8), dateadd(second, ISNULL(s.tiempo,0), ''),114) as Tiempo 
			FROM segcli s
			LEFT JOIN clientes c ON s.icodcli = c.icodcli
			WHERE s.tipohistotr = 1 AND s.subusu = @subusu AND s.tipo <> 'Control Horario' AND dfechaact >= @fechaact AND dfechaact < @fechafin
			UNION ALL
			SELECT sactuacion as [Descripción], 
			CASE WHEN ISNULL(e.codcliente, 0) > 0 THEN e.descripcion + '  (' + c.snombrecli + ')' ELSE e.descripcion END as Nombre, 
			CONVERT(char(8), dateadd(second, ISNULL(s.tiempo,0), ''),114) as Tiempo 
			FROM segexp s
			LEFT JOIN expedien e ON e.inumexp = s.inumexp AND e.iyear = s.iyear
			LEFT JOIN clientes c ON e.codcliente = c.icodcli
			WHERE s.tipohistotr = 1 AND s.subusu = @subusu AND s.tipo <> 'Control Horario' AND dfechaact >= @fechaact AND dfechaact < @fechafin
			";

            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "subusu", codsubusu),
                new Parametro(DbType.DateTime, "fechaact", DateTime.Today),
                new Parametro(DbType.DateTime, "fechafin", DateTime.Today.AddDays(1))
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        
    }
}
