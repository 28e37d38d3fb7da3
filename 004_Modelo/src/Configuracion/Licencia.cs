/*
 * Enforces a limit on how many copies of the program may run at once by counting other processes
 * that have SQL Server sessions open with the same program name. comprobarLicenciaPrograma runs
 * once and must be called first: it reads the allowed count, opens a dedicated connection and
 * throws NoMoreLicensesException if the count is already exceeded. Unless the app setting turns it
 * off, it then starts a stopwatch and subscribes to the connection factory's opened and lost
 * events. Opened events re-check at most every three minutes, while lost events re-check at once.
 * A failed or exceeded check logs, closes connections, shows a message and ends the process with
 * code 1.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System.Threading;
using Modelo.Servicios.ServicioComun.Exceptions;
using System.Windows.Forms;
using System.Configuration;

namespace Modelo.Configuracion
{
	static class Licencia
	{
		const string instancia_licencia = null;
		static int NumLicencias;
		static Stopwatch reloj;
		static long ProximaComprobacionLicencia;
		const int SEGUNDOS_COMPROBACION_LICENCIA = 3 * 60;
		static bool ComprobandoLicencia = false;
		static SynchronizationContext Context = null;

		const string MENSAJE_LICENCIAS_SUPERADAS = "Se ha superado el número de licencias disponibles. La aplicación se cerrará.";
		/// <summary>
		/// Groups the rows by trimmed hostname and appends one line per host. For example, rows
		/// hostA, hostA, hostB give "hostA (2 licencias)" and "hostB". A null table yields an empty
		/// string, so the caller's message gets no host list.
		/// </summary>
		static string construirMensajeLicenciasSuperadas(DataTable conexiones)
		{
			string mensaje = string.Empty;
			if (conexiones == null)
				return mensaje;

			mensaje += Environment.NewLine + Environment.NewLine + "Equipos ocupando licencias de este módulo:" + Environment.NewLine;
			Dictionary<string, int> listadoEquipos = new Dictionary<string, int>();
			foreach (DataRow dr in conexiones.Rows)
			{
				string equipo = dr["hostname"].ToString().Trim();
				if (listadoEquipos.ContainsKey(equipo))
					listadoEquipos[equipo]++;
				else
					listadoEquipos.Add(equipo, 1);
			}
			foreach (KeyValuePair<string, int> item in listadoEquipos)
				mensaje += Environment.NewLine + item.Key + (item.Value == 1 ? "" : string.Format(" ({0} licencias)", item.Value));
			return mensaje;
		}

		static SqlConnection _conexionLicencia = null;
		/// <summary>
		/// Opens the connection on first read. Clear sets the field back to null, so the next read
		/// reopens it.
		/// </summary>
		static SqlConnection conexionLicencia
		{
			get
			{
				if (_conexionLicencia == null)
					AbrirConexionLicencia();
				return _conexionLicencia;
			}
		}
		static void AbrirConexionLicencia()
		{
			var b = new SqlConnectionStringBuilder(ObtenerConfiguracion.getConexionTablaComun(null));
			// With pooling off, this connection is a physical session of its own rather than one
			// borrowed from and returned to the pool.
			b.Pooling = false;
			_conexionLicencia = FactoriaConexionSqlServer.abrirConexion(b.ConnectionString);
		}

		/// <summary>
		/// Debe llamarse desde el UI thread
		/// </summary>
		internal static void comprobarLicenciaPrograma()
		{
			try
			{
				ComprobandoLicencia = true;
				NumLicencias = ServicioComun.obtenerTamanoAvatar();
				if (NumLicencias < 1)
					throw new NoMoreLicensesException("Para usar este programa es necesario estar registrado.");

				AbrirConexionLicencia();

				DataTable conexiones;
				int licenciasActuales = obtenerLicenciasActuales(out conexiones);
				if (licenciasActuales > NumLicencias)
					throw new NoMoreLicensesException(MENSAJE_LICENCIAS_SUPERADAS + construirMensajeLicenciasSuperadas(conexiones));

				// When the setting is "1", only this startup check is made and no event handlers
				// are attached.
				if (ConfigurationManager.AppSettings["DesactivarConexionPerdida"] == "1")
					return;

				reloj = new Stopwatch();
				reloj.Start();
				// The next check becomes due 180000 ms (3 × 60 × 1000) from now.
				ProximaComprobacionLicencia = reloj.ElapsedMilliseconds + (SEGUNDOS_COMPROBACION_LICENCIA * 1000L);

				FactoriaConexionSqlServer.ConexionAbierta += new FactoriaConexionSqlServer.ConexionAbiertaHandler(ComprobacionLicenciaPeriodica);
				FactoriaConexionSqlServer.ConexionPerdida += new FactoriaConexionSqlServer.ConexionPerdidaHandler(ComprobacionLicenciaConexionPerdida);
			}
			finally
			{
				// The flag is reset even when an exception is thrown, so later event-driven checks
				// are not blocked.
				ComprobandoLicencia = false;
			}
		}

		static void MostrarMensajeCierre(string mensaje)
		{
			MessageBox.Show(mensaje, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		public static void Clear()
		{
			SqlConnection.ClearAllPools();
			if (conexionLicencia != null && conexionLicencia.State != ConnectionState.Closed)
				conexionLicencia.Close();
			_conexionLicencia = null;
		}

		static void ExitApplication(string mensajeUsuario, string mensajeLog)
		{
			LogManager.RecordMessage(string.Format("{0}: {1}", mensajeUsuario, mensajeLog, LogManager.MessageType.INFO));
			Clear();
			// Send is synchronous, so the message box is shown and closed before Environment.Exit
			// runs. With no current or saved context, no message is shown.
			if(SynchronizationContext.Current != null)
				MostrarMensajeCierre(mensajeUsuario);
			else if(Context != null)
				Context.Send(s => MostrarMensajeCierre(mensajeUsuario), null);
			Environment.Exit(1);
		}

		/// <summary>
		/// Keeps the first non-null context it sees, so later checks raised on threads without a
		/// context can still show the message there.
		/// </summary>
		static void ActualizarContext()
		{
			if (Context == null)
				Context = SynchronizationContext.Current;
		}

		static void ComprobacionLicenciaPeriodica()
		{
			ComprobarLicencia(true);
		}

		static void ComprobacionLicenciaConexionPerdida()
		{
			ComprobarLicencia(false);
		}

		static void ComprobarLicencia(bool ComprobarFecha)
		{
			// && binds tighter than ||, so this returns while a check is running, or when a timed
			// check is not yet due. Lost-connection checks skip the time test.
			if (ComprobandoLicencia || ComprobarFecha && reloj.ElapsedMilliseconds < ProximaComprobacionLicencia)
				return;

			try
			{
				ComprobandoLicencia = true;
				// The next due time is moved forward before querying, so a slow or failing check
				// still delays the next timed one.
				ProximaComprobacionLicencia = reloj.ElapsedMilliseconds + (SEGUNDOS_COMPROBACION_LICENCIA * 1000L);

				ActualizarContext();
				int licenciasActuales;
				try
				{
					DataTable conexiones;
					licenciasActuales = obtenerLicenciasActuales(out conexiones);
				}
				catch (Exception ex)
				{
					// Any failure of the query is treated as a lost connection.
					ExitApplication("Se ha perdido la conexión con el servidor. La aplicación se cerrará.", ex.Message);
					return;
				}

				if (licenciasActuales > NumLicencias)
				{
					ExitApplication(MENSAJE_LICENCIAS_SUPERADAS, string.Format("actuales: {0} / máximo: {1}", licenciasActuales, NumLicencias));
					return;
				}
			}
			finally
			{
				ComprobandoLicencia = false;
			}
		}

		/// <summary>
		/// Each result row is one other process (host plus host process) in a database whose name
		/// starts with advAbo. Rows from the current process ID are excluded, and 1 is added for
		/// this process. Example: two other processes give 3, which exceeds a limit of 2.
		/// </summary>
		static int obtenerLicenciasActuales(out DataTable conexiones)
		{
			const string SQL = @"SELECT hostname,hostprocess,program_name,COUNT(*) as numeroConexiones
				FROM sys.sysprocesses 
				WHERE DB_NAME(dbid) LIKE 'advAbo%' AND program_name = @nombreProceso AND hostprocess <> @processIdActual
					AND cmd <> 'KILLED/ROLLBACK'
				GROUP BY hostname,hostprocess,program_name
				ORDER BY hostname ASC";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "nombreProceso", ObtenerConfiguracion.NombreProcesoBD));
			parametros.Add(new Parametro(DbType.Int32, "processIdActual", Process.GetCurrentProcess().Id));

			conexiones = FactoriaConexionSqlServer.ejecutarConsultaLectura<DataTable>(conexionLicencia, SQL, parametros);
			//El +1 hace referencia al item actual que se está comprobando su licencia
			return conexiones.Rows.Count + 1;
		}
	}
}
