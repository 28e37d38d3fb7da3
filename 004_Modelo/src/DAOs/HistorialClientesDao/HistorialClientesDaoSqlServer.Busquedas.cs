/*
 * Reads and updates `segcli` rows in a company database, with one query that also reads `segexp`.
 * Each method builds SQL text and a list of `Parametro` values, resolves the connection with
 * `ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa)`, and runs it through
 * `FactoriaConexionSqlServer`. The lookups that return one `segcli` convert the first returned row
 * with `parsearSegcli`. On no match they either return null or throw `InstanceNotFoundException`,
 * depending on the method and its flag. Many queries start from the `consultaSegcli` prefix, so
 * the text appended to it must open with `WHERE` or `JOIN`. The opportunity listings share the
 * SELECT from `ObtenerConsultaBaseActucionesOportunidad`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Configuracion;
using Modelo.Conversores;
using static Modelo.Servicios.ServicioHistorial.ServicioHistorial;

namespace Modelo.DAOs.HistorialClientesDao
{
    public partial class HistorialClientesDaoSqlServer
    {

        /// <summary>
        /// Maps each non-null `officeid` of one user's rows in `segcli` and `segexp` to the row id
        /// and the name of the table it came from.
        /// </summary>
        public Dictionary<String, TuplaEventos> ListarEventosOffice(
            String instancia,
            Int32 numEmpresa,
            Int32 subUsu
            )
        {
            Dictionary<String, TuplaEventos> toret = null;

            // `subUsu` is an `Int32` formatted into both halves of the UNION, so the text can only
            // hold a number. `UNION ALL` keeps duplicates, which are handled by the key check
            // below.
            String consulta = String.Format(@"select id, officeid, 'segcli' as tipo from segcli Where officeID is not null and subUsu = {0}
								 Union ALL
							     select id, officeid, 'segexp' as tipo from segexp Where officeID is not null and subUsu = {1}", subUsu, subUsu);
            System.Data.DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null);
            toret = new Dictionary<String, TuplaEventos>();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow fila in dt.Rows)
                {
                    // The SQL filter excludes null `officeid` values, so this cast does not meet
                    // `DBNull` for that column.
                    String officeid = (String)fila["officeid"];
                    Int32 id = (Int32)fila["id"];
                    // `tipo` is the literal 'segcli' or 'segexp' selected in each half of the
                    // UNION. It tells the caller which table `id` belongs to.
                    String tipo = (String)fila["tipo"];
                    // When the same `officeid` appears more than once, only the first row returned
                    // is kept and later ones are silently skipped. With no ORDER BY, which one
                    // comes first is up to the server.
                    if (!toret.ContainsKey(officeid))
                        toret.Add(officeid, new TuplaEventos(id, tipo));
                }

            }

            return toret;
        }


        /// <summary>
        /// Sets the state of the `segcli` row identified by (`icodcli`, `dfechaact`, `linea`) and
        /// stamps the date column that belongs to that state.
        /// </summary>
        public void cambiarEstadoActuacion(
            String instancia,
            Int32 numEmpresa,
            Int32 icodcli,
            DateTime dfechaact,
            Int32 linea,
            EstadoActuacion nuevoEstado,
            DateTime fechaNuevoEstado)
        {
            // Holds the name of the date column for the target state, then becomes the extra SET
            // clause fragment.
            String campoFechaAct = "";
            // For example, CANCELADA selects `fechaCancelacion`, and REALIZADA selects
            // `fecharealizacion`.
            switch (nuevoEstado)
            {
                case EstadoActuacion.PENDIENTE: campoFechaAct = "dfechanotificacion"; break;
                case EstadoActuacion.CANCELADA: campoFechaAct = "fechaCancelacion"; break;
                case EstadoActuacion.CONFIRMADA: campoFechaAct = "fechaConfirmacion"; break;
                case EstadoActuacion.REALIZADA: campoFechaAct = "fecharealizacion"; break;
                // DESCONOCIDO and EN_CURSO have no date column here, so the method refuses them
                // before any SQL is run.
                case EstadoActuacion.DESCONOCIDO:
                case EstadoActuacion.EN_CURSO: throw new Exception("Este método no se puede usar para hacer este cambio");
            }
            // The trailing space lets the fragment join directly onto "WHERE". For CANCELADA it
            // yields ", fechaCancelacion = @fechaNuevoEstado ".
            campoFechaAct = String.Format(", {0} = @fechaNuevoEstado ", campoFechaAct);

            // For CANCELADA the statement reads `SET idEstadoActuacion = @nuevoEstado,
            // fechaCancelacion = @fechaNuevoEstado WHERE icodcli = ... AND dfechaact = ... AND
            // linea = ...`.
            String consulta = @"UPDATE segcli 
								SET idEstadoActuacion = @nuevoEstado" + campoFechaAct + @"WHERE icodcli = @icodcli
									AND dfechaact = @dfechaact
									AND linea = @linea";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // The enum is stored as its integer value, so the database numbering must stay in step
            // with `EstadoActuacion`.
            listaParametros.Add(new Parametro(DbType.Int32, "nuevoEstado", (int)nuevoEstado));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaNuevoEstado", fechaNuevoEstado));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }


        /// <summary>
        /// Overwrites only `estadocomunicacion` on the row with the same three-part key used by
        /// `cambiarEstadoActuacion`. No state check is done.
        /// </summary>
        public void cambiarEstadoComunicacion(
            String instancia,
            Int32 numEmpresa,
            Int32 icodcli,
            DateTime dfechaact,
            Int32 linea,
            String nuevoEstadoComunicacion)
        {
            String consulta = @"UPDATE segcli 
								SET estadocomunicacion = @nuevoEstadoComunicacion
								WHERE icodcli = @icodcli
								AND dfechaact = @dfechaact
								AND linea = @linea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
            listaParametros.Add(new Parametro(DbType.String, "nuevoEstadoComunicacion", nuevoEstadoComunicacion));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        /// <summary>
        /// Loads one row by its key (`icodcli`, `dfechaact`, `linea`). When nothing matches, it
        /// throws unless `throwIfNotExists` is false, in which case it returns null.
        /// </summary>
        public segcli buscar(String instancia, Int32 numEmpresa, Int32 icodcli, DateTime dfechaact, Int32 linea, bool throwIfNotExists = true)
        {
            String consulta = consultaSegcli + @"WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND linea = @linea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {
                return parsearSegcli(dt.Rows[0]);
            }
            else
            {
                // The exception message lists the key parts and "segcli", for example "15 <short
                // date> 2 segcli". It is built with the current culture's short date format.
                if (throwIfNotExists)
                    throw new InstanceNotFoundException(icodcli.ToString() + " " +
                        dfechaact.ToShortDateString() + " " +
                        linea.ToString() + " segcli");
                else return null;
            }
        }

        /// <summary>
        /// Same lookup, but the client is reached through the opportunity: the JOIN to `oporcli` on
        /// `icodopor` matches on the expediente number and year instead of `icodcli`.
        /// </summary>
        public segcli buscar(String instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear, DateTime dfechaact, Int32 linea, bool throwIfNotExists = true)
        {
            // Columns are qualified with `segcli.` here because `oporcli` is joined in and may
            // have columns with the same names.
            String consulta = consultaSegcli + @"JOIN oporcli ON oporcli.icodopor = segcli.icodopor WHERE oporcli.inumexp = @inumexp AND oporcli.iyear = @iyear AND segcli.dfechaact = @dfechaact AND segcli.linea = @linea";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {
                return parsearSegcli(dt.Rows[0]);
            }
            else
            {
                // Mirrors the message of the three-key overload, with `inumexp` and `iyear` in
                // place of `icodcli`.
                if (throwIfNotExists)
                    throw new InstanceNotFoundException(inumexp.ToString() + " " +
                        iyear.ToString() + " " +
                        dfechaact.ToShortDateString() + " " +
                        linea.ToString() + " segcli");
                else return null;
            }
        }

        /// <summary>
        /// Finds a row by its id column with a plain `SELECT *` rather than the `consultaSegcli`
        /// prefix. It returns null, never throws, when the id does not exist.
        /// </summary>
        public segcli buscar(String instancia, Int32 numEmpresa, Int32 id)
        {

            String consulta = @"SELECT * FROM segcli WHERE id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
                return parsearSegcli(dt.Rows[0]);
            else return null;
        }

        /// <summary>
        /// Finds the row for a client, day, type and start time. The `ORDER BY linea desc` means
        /// that when several rows share those values, the one with the highest `linea` is returned.
        /// </summary>
        public segcli buscar(String instancia, Int32 numEmpresa, Int32 icodcli, DateTime dfechaact, DateTime horaIni, String tipo)
        {
            String consulta = consultaSegcli + @"WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND tipo = @tipo and horainiAct = @horaIni ORDER BY linea desc";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            listaParametros.Add(new Parametro(DbType.String, "tipo", tipo));
            listaParametros.Add(new Parametro(DbType.DateTime, "horaIni", horaIni));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {
                return parsearSegcli(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns every row of the client for one day as a raw DataTable, without conversion. An
        /// empty table means there were none.
        /// </summary>
        public DataTable buscarHistorialEnfecha(String instancia, Int32 numEmpresa, int icodcli, DateTime dfechaact)
        {
            String consulta = consultaSegcli + @"WHERE icodcli = @icodcli AND dfechaact = @dfechaact";

            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));

            return (FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros));
        }
        /// <summary>
        /// Returns the client's most recent row that is completed, or not completed, according to
        /// `realizada`. If there is none, it throws `InstanceNotFoundException` with the message
        /// "&lt;icodcli&gt; segcli".
        /// </summary>
        public segcli buscarUltima(String instancia, Int32 numEmpresa, Int32 icodcli, Boolean realizada)
        {
            // With realizada false, the filter treats a NULL acturealizada as not completed.
            String condicion = (realizada)?"acturealizada=1":"ISNULL(acturealizada, 0)<>1";
            // Sorting by the hour, minute and second of `horainiact` after `dfechaact` uses only
            // the time of day from that column. Any date stored in it does not affect the order.
            String consulta = consultaSegcli + @"WHERE icodcli = @icodcli AND " + condicion + @" ORDER BY dfechaact DESC, DATEPART(HOUR, horainiact) DESC, DATEPART(MINUTE, horainiact) DESC, DATEPART(SECOND, horainiact) DESC ";
            

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {
                return parsearSegcli(dt.Rows[0]);
            }
            else throw new InstanceNotFoundException(icodcli.ToString() + " segcli");
        }


        /// <summary>
        /// Returns the largest `contador` among the client's rows. The `isnull` in the query makes
        /// it 0 when the client has no rows, so the cast never receives `DBNull`.
        /// </summary>
        public Int32 buscarMaxContador(String instancia, Int32 numEmpresa, Int32 icodcli)
        {
            String consulta = @"SELECT isnull(max(contador), 0)
								FROM segcli
								WHERE icodcli = @icodcli ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));


            return (Int32)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        /// <summary>
        /// Same id lookup as the single-id `buscar`, but it goes through the `consultaSegcli`
        /// prefix, so the row has whatever columns that prefix selects.
        /// `ObtenerProximaActuacionOportunidad` relies on it to load the full row.
        /// </summary>
        public segcli buscarActuacionPorIDActuacion(String instancia, Int32 numEmpresa, Int32 id)
        {
            // The prefix and the WHERE clause are joined with a space by the format string.
            String consulta = String.Format("{0} WHERE id = @id", this.consultaSegcli);

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {
                return parsearSegcli(dt.Rows[0]);
            }
            else return null;
        }

        /// <summary>
        /// Reports whether any row on the given day overlaps the time span `horaini` to `horafin`.
        /// An optional resource filter and an optional row to ignore narrow the search.
        /// </summary>
        public bool hayActuacionesEnHora(
            String instancia,
            Int32 numEmpresa,
            DateTime dfechaact,
            DateTime horaini,
            DateTime horafin,
            String aulaOrecurso,
            Int32? linea,
            Int32? codigo)
        {
            // Times are compared as 'hh:mm:ss' text, with style 108 on the stored values. The
            // three ORed tests catch a new start inside an existing span, a new end inside one,
            // and a new span that covers one.
            String consulta = @"SELECT icodcli, sactuacion FROM segcli
				WHERE dfechaact = @dfechaact AND 
				((@horaini >= CONVERT(VARCHAR(8),horainiact,108) AND @horaini <= CONVERT(VARCHAR(8),horafinact,108))
				OR (@horafin >= CONVERT(VARCHAR(8),horainiact,108) AND @horafin <= CONVERT(VARCHAR(8),horafinact,108)) 
				OR (@horaini <= CONVERT(VARCHAR(8),horainiact,108) AND @horafin >= CONVERT(VARCHAR(8),horafinact,108)))";

            List<Parametro> listaParametros = new List<Parametro>();
            // Only the date part is sent, so `dfechaact` is matched on a time-free value.
            listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact.Date));
            // Start is pushed one minute later and end one minute earlier so that back-to-back
            // spans do not count as clashes. For a new 11:00-12:00 against an existing
            // 10:00-11:00, the values become "11:01:00" and "11:59:00", and none of the three
            // tests holds.
            listaParametros.Add(new Parametro(DbType.String, "horaini", horaini.AddMinutes(1).TimeOfDay.ToString()));
            listaParametros.Add(new Parametro(DbType.String, "horafin", horafin.AddMinutes(-1).TimeOfDay.ToString()));

            // The exclusion applies only when both values are given. It drops the row being
            // edited, with `codigo` compared to `icodcli`, so it is not reported as clashing with
            // itself.
            if (linea != null && codigo != null)
            {
                // This text follows the closing parenthesis of the time test, and the trailing
                // space separates it from the resource filter.
                consulta += "AND (linea <> @linea OR icodcli <> @codigo) ";
                listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
                listaParametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            }

            // A null or empty `aulaOrecurso` checks clashes across all resources of that day.
            if (aulaOrecurso != null && aulaOrecurso != "")
            {
                consulta += "AND aula = @recursoOaula";
                listaParametros.Add(new Parametro(DbType.String, "recursoOaula", aulaOrecurso));
            }

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);

            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Lists the rows booked in one `aula` between two dates, both inclusive. They are ordered
        /// chronologically by day, start time and end time.
        /// </summary>
        public DataTable obtenerActuacionesPorAula(String instancia,
            Int32 numEmpresa,
            DateTime fechaInicio,
            DateTime fechaFin,
            String aula)
        {
            // `dfechaact` is compared with the full `DateTime` values passed in, so any time part
            // in `fechaFin` affects which rows on the last day are included.
            String consulta = @"SELECT icodcli, dfechaact, linea, horainiact, horafinact
				FROM segcli 
				WHERE dfechaact >= @fechaInicio AND dfechaact <= @fechaFin AND aula = @aula
				ORDER BY dfechaact ASC, horainiact ASC, horafinact ASC";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechafin", fechaFin));
            listaParametros.Add(new Parametro(DbType.String, "aula", aula));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);

            return dt;
        }


        /// <summary>
        /// Finds the client's row linked to a collection-forecast line through `idlineprevcobros`,
        /// or returns null. If several rows match, the first one the server returns is used.
        /// </summary>
        public segcli buscarActuacionClienteLineaPrevisionCobro(String instancia, Int32 numEmpresa, Int32 icodcli, Int32 idlineprevcobros)
        {
            String consulta = consultaSegcli + @"WHERE icodcli = @icodcli AND idlineprevcobros = @idlineprevcobros";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprevcobros));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {
                return parsearSegcli(dt.Rows[0]);
            }
            else return null;
        }


        /// <summary>
        /// Finds the client's row whose `facturado` column equals `lineacuenta` and whose
        /// `fechacuentas` equals `fechacuenta`, or returns null.
        /// </summary>
        public segcli buscarActuacionClienteCuentaCliente(String instancia, Int32 numEmpresa, Int32 icodcli, Int32 lineacuenta, DateTime fechacuenta)
        {
            String consulta = consultaSegcli + @"WHERE icodcli = @icodcli AND facturado = @lineacuenta and fechacuentas = @fechacuenta";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            listaParametros.Add(new Parametro(DbType.Int32, "lineacuenta", lineacuenta));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechacuenta", fechacuenta));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {
                return parsearSegcli(dt.Rows[0]);
            }
            else return null;
        }

        /// <summary>
        /// Returns the shared SELECT, with no WHERE clause, used by the opportunity listings. It
        /// ends with a space so callers can append "where ...".
        /// </summary>
        public String ObtenerConsultaBaseActucionesOportunidad()
        {
            // The LEFT JOINs add user name, recovery balance, points and task type without
            // dropping rows that lack a matching user or opportunity. Any WHERE condition on
            // `oporcli` columns still removes rows with no match there.
            return "select id, " +
					"segcli.icodcli, " +
					"segcli.linea, " +
					"dfechaact, " +
					"sactuacion, " +
					"fecharealizacion, " +
					"segcli.precio, " +
					"preciocoste, " +
					"subusu, " +
					"oporResumen.saldorecobros as saldoRecobros, " +
					"oporcli.puntos as puntos, " +
					"segcli.tiempo, " +
					"horainiact, " +
					"horafinact, " +
					"acturealizada, " +
					"segcli.notas, " +
					"segcli.notas2, " +
					"segcli.notas3, " +
					"segcli.notas4, " +
					"segcli.notas5, " +
					"segcli.notas6, " +
					"tipoactu, " +
					"agenda, " +
					"subusu.nombre as usuario, " +
					"segcli.tipo, " +
					"dfechanotificacion, " +
					"linea_per, " +
					"dfechaact_per, " +
					"icodcli_per, " +
					"inivelprivacidad, " +
					"tipohistotr, " +
					"segcli.alertas, " +
					"oporcli.tipo as tipoTarea," +
					"segcli.leido " +
			 "from segcli " +
			 "left join subusu on segcli.subusu = subusu.icodsubusu " +
			 "left join oporResumen on segcli.icodopor = oporResumen.icodopor " +
			 "left join oporcli on segcli.icodopor = oporcli.icodopor ";
        }

        /// <summary>
        /// Lists the rows of one opportunity, leaving out those whose `tipoactu` is 'Aviso'. Rows
        /// with a null `tipoactu` are also left out, because the `!=` test is not true for null.
        /// </summary>
        public DataTable obtenerActuacionesPorOportunidad(String instancia, Int32 numEmpresa, Int32 icodopor, Boolean soloRecobros, Orden orden = Orden.Descendente)
        {
            // The description of `orden` is placed after each sort column, so it must be a valid
            // SQL sort direction.
            String sOrden = orden.ToDescription();
            // `like 'Recobro'` has no wildcards, so with `soloRecobros` it matches the single
            // value 'Recobro' under the column's collation rules.
            String consulta = ObtenerConsultaBaseActucionesOportunidad() +
				              "where segcli.icodopor = @icodopor and tipoactu != 'Aviso' " +
				              ((soloRecobros) ? " and segcli.tipo like 'Recobro' " : " ") +
				              $"order by segcli.dfechaact {sOrden}, segcli.horainiact {sOrden}, segcli.linea {sOrden}";
				

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        /// <summary>
        /// Lists the rows of every opportunity tied to an expediente number and year. Filtering on
        /// `oporcli` columns keeps only rows whose opportunity exists in `oporcli`.
        /// </summary>
        public DataTable obtenerActuacionesOportunidadPorExpRelacionado(String instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear, Orden orden = Orden.Descendente)
        {
            String sOrden = orden.ToDescription();
            String consulta = ObtenerConsultaBaseActucionesOportunidad() + 
                              "where oporcli.inumexp = @inumexp and oporcli.iyear = @iyear " +
					          $"order by segcli.dfechaact {sOrden}, segcli.horainiact {sOrden}, segcli.linea {sOrden}";


            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        /// <summary>
        /// Returns the next pending scheduled row of an opportunity: one that is not completed, has
        /// `agenda` set to 1, and starts after the server's current time. If none exists, it
        /// returns null.
        /// </summary>
        public IActuacion ObtenerProximaActuacionOportunidad(String instancia, Int32 numEmpresa, Int32 icodopor)
        {
            // The start moment is rebuilt from `dfechaact` plus the hour and minute of
            // `horainiact`, so seconds are ignored. It is compared with the database server's
            // clock, not the caller's.
            String consulta = "select id from segcli where icodopor = @icodopor " +
                              "and ISNULL(acturealizada, 0) = 0 and ISNULL(agenda, 0) = 1 and DATEADD(MINUTE, DATEPART(minute, horainiact), DATEADD(HOUR, DATEPART(HOUR, horainiact), dfechaact)) > GETDATE() " +
                              "order by dfechaact, DATEPART(HOUR, horainiact), DATEPART(MINUTE, horainiact)";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
            if (dt.Rows.Count > 0)
            {

                // Only the id is read here. The full row is then loaded with a second query, which
                // returns null if the row has been deleted in between.
                Int32 id = Convert.ToInt32(dt.Rows[0]["id"]);
                return this.buscarActuacionPorIDActuacion(instancia, numEmpresa, id);
            }
            else return null;
        }

        /// <summary>
        /// Lists the rows of a project for the project's own client, with display fields and the
        /// background colour from a matching events row.
        /// </summary>
        public DataTable obtenerActuacionesPorProyecto(String instancia, Int32 numEmpresa, Int32 idproyecto) {
            // `rownumber` counts rows oldest first by notification date and start time, while the
            // final sort is descending. So the newest row comes first and carries the highest
            // number. `clave` joins `icodcli`, `linea` and the date as dd/mm/yyyy (style 103), for
            // example "15|2|dd/mm/yyyy". `textofecha` uses dd/mm/yy (style 3) and `textohora` uses
            // hh:mi:ss (style 8). The condition `proyecto.icodcli = segcli.icodcli` drops rows of
            // other clients and makes the project join behave as an inner join. `backcolor` is
            // null when no events row matches.
            String consulta = @"select Convert(int, ROW_NUMBER() OVER(ORDER BY segcli.dfechanotificacion ASC, segcli.horainicio ASC )) as rownumber, 
								convert(varchar, segcli.icodcli) + '|' + convert(varchar, segcli.linea) + '|' + convert(varchar, segcli.dfechaact, 103) as clave,
								segcli.icodcli, segcli.linea, segcli.dfechaact, sactuacion, fecharealizacion, 
								tiempo, tiempoprevisto, horainiact, horafinact, acturealizada, 
								segcli.notas, segcli.notas2, segcli.notas3, segcli.notas4, segcli.notas5, segcli.notas6, 
								agenda, subusu.nombre as usuario, segcli.tipo, dfechanotificacion, contacto.nombre as nombrecontacto, estadoactu,
								convert(varchar, segcli.dfechaact, 3) as textofecha, convert(varchar, horainiact, 8) as textohora,
								idproyecto, segcli.subusu, segcli.horainicio, segcli.modusu, usu2.nombre as ultimousuario, segcli.automatica, segcli.respusu, usu3.nombre as responsable,
								E.backcolor

								from segcli 
								left join proyecto on proyecto.id = idproyecto
								left join subusu on segcli.subusu = subusu.icodsubusu 
								left join subusu usu2 on segcli.modusu = usu2.icodsubusu 
								left join subusu usu3 on segcli.respusu = usu3.icodsubusu 
								left join contacto on segcli.iCodContacto = contacto.codcontacto 
								left join events E ON E.origen = 5 AND segcli.icodcli = E.inumexp AND segcli.dfechaact = E.dfechaact AND segcli.linea = E.lineaact
								where proyecto.icodcli = segcli.icodcli and idproyecto is not null and idproyecto = @idproyecto
								order by rownumber desc";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idproyecto", idproyecto));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }
    }
}
