/*
 * Reads and updates rows of the segcli activity table and of the segleido read-marks in one
 * company database, picked on each call from instancia and numEmpresa. Each method builds a SQL
 * string with named Parametro values and passes it to FactoriaConexionSqlServer, either for a read
 * that returns a DataTable or for a write. Apart from the fixed consultaSegcli text, no state is
 * kept between calls. The totals sum a column over one client's completed rows, optionally
 * narrowed by a SqlFilter whose WHERE text and parameters are appended together. The segleido
 * methods add, find or remove read-marks, and SincronizarSegLeido then copies whether any mark
 * exists into the leido flag of the matching segcli or segexp row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using System.Web.UI;
using ICSharpCode.SharpZipLib.Zip;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace Modelo.DAOs.HistorialClientesDao
{
	public partial class HistorialClientesDaoSqlServer
	{
		/// <summary>
		/// Lists clients with tipobd 1 and estadoCli 'Alta' that have no 'Control Horario' segcli
		/// entry on fechaFiltro, joined with that weekday's TimeEmployed row and the clientesext
		/// department. The returned fecha column is the server's current date, not fechaFiltro.
		/// </summary>
		public DataTable ObtenerAusenciasDia(string instancia, int numEmpresa, DateTime? fecha = null)
		{
			DateTime fechaFiltro = fecha ?? DateTime.Today;
			// DayOfWeek numbers Sunday as 0, and this maps it to 7, giving Monday 1 through Sunday
			// 7. For example, a Sunday yields idia 7 and a Wednesday yields 3.
			int diaSemana = (int)fechaFiltro.DayOfWeek == 0 ? 7 : (int)fechaFiltro.DayOfWeek;
			double horaIni = Modelo.Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultIni(instancia, numEmpresa).TimeOfDay.TotalMinutes;
			string sqlQuery = $@"
			select CAST(GETDATE() AS DATE) as fecha, c.icodcli,c.snombrecli, c.email, cx.dpto, te.*
			from clientes  c
			left join TimeEmployed te on c.icodcli = te.icodcli and te.idia = @dia
			left join clientesext cx on cx.icodcli = c.icodcli
			where c.tipobd = 1 and c.estadoCli = 'Alta' and (SELECT COUNT(*) FROM segcli 
			where icodcli = c.icodcli and tipo = '{"Control Horario"}' and dfechaact >= @fechaact and dfechaact <= @fechaact) = 0
			";
			List<Parametro> parametrosQuery = new List<Parametro>
			{
				new Parametro(DbType.DateTime, "fechaact", fechaFiltro),
				new Parametro(DbType.Int16, "dia", diaSemana),
			};
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, parametrosQuery);
		}

		/// <summary>
		/// Sums preciocoste over the client's completed rows (acturealizada = 1) whose tipohistotr
		/// equals tipoTR, which defaults to TiempoTR.
		/// </summary>
		public decimal obtenerTotalesTR(string instancia, int numEmpresa, int icodcli, IActuacion.TipoHistoTR tipoTR = IActuacion.TipoHistoTR.TiempoTR, SqlFilter filtro = null)
		{
			// The enum's integer value is written straight into the SQL text rather than bound as
			// a parameter.
			string sqlQuery = $"SELECT SUM(preciocoste) AS total FROM segcli WHERE acturealizada = 1 AND icodcli = @icodcli AND tipohistotr = {(int)tipoTR}";
			List<Parametro> parametrosQuery = new List<Parametro>();
			parametrosQuery.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			if (filtro != null)
			{
				// The filter's WHERE text is ANDed after the fixed conditions. Its parameters must
				// be added alongside it so that every placeholder it emits is bound.
				sqlQuery += $" AND {filtro.CreateWhere()}";
				parametrosQuery.AddRange(filtro.CreateParams());
			}
			decimal out_total = 0;
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sqlQuery, parametrosQuery);
			// An aggregate without GROUP BY returns one row even when nothing matches, and its
			// total is then NULL. The ?? turns that into 0.
			if(tabla.Rows.Count > 0)
			{
				out_total = FactoriaConexionSqlServer.getNullableDecimal(tabla.Rows[0]["total"]) ?? decimal.Zero;
			}
			return out_total;
		}

		/// <summary>
		/// Totals the tiempo column over completed rows of types 1 and 2, returning 0 when the sum
		/// is NULL.
		/// </summary>
		public int obtenerTotalTiempoTR(string instancia, int numEmpresa, int icodcli, SqlFilter filtro)
		{
			return FactoriaConexionSqlServer.getNullableInt(obtenerDatoTotalTR(instancia, numEmpresa, icodcli, "tiempo", filtro)) ?? 0;
		}

		public object obtenerDatoTotalTR(string instancia, int numEmpresa, int icodcli, string campo, SqlFilter filtro)
		{
			// The interpolated {1} and {2} are constants, so the text reads tipohistotr IN (1, 2).
			// The campo value is inserted as written, so it must be a column name of segcli.
			string sqlQuery = $"SELECT SUM({campo}) AS total FROM segcli WHERE acturealizada = 1 AND icodcli = @icodcli AND tipohistotr IN ({1}, {2})";
			List<Parametro> parametrosQuery = new List<Parametro>();
			parametrosQuery.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			if (filtro != null)
			{
				sqlQuery += $" AND {filtro.CreateWhere()}";
				parametrosQuery.AddRange(filtro.CreateParams());
			}
			// Returns the raw cell: the summed value, DBNull when no rows match, or null if the
			// table comes back empty.
			object resultado = null;
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sqlQuery, parametrosQuery);
			if (tabla.Rows.Count > 0)
				resultado = tabla.Rows[0]["total"];
			return resultado;
		}

        #region agenda 

        /// <summary>
        /// Holds an event id paired with its type text.
        /// </summary>
        public struct TuplaEventos
        {
            public int idEvento;
            public string tipoEvento;
            public TuplaEventos(int idEvento, string tipoEvento)
            {
                this.idEvento = idEvento;
                this.tipoEvento = tipoEvento;
            }
        }

        /// <summary>
        /// Clears the agenda flag on completed rows dated on or before fechaHasta that belong to
        /// any of the listed sub-users.
        /// </summary>
        public void EliminarAgendaRzdAnterioresAFecha(string instancia, int numEmpresa, int[] codsSubUsu, DateTime fechaHasta)
        {
            string sqlQuery = @"UPDATE segcli SET agenda = 0
				WHERE agenda = 1 AND acturealizada = 1 AND dfechaact <= @fechaHasta AND subusu IN ({0})";
            // The ids are joined with commas into the IN list. For example, {3, 7} gives IN (3,7);
            // an empty array leaves the list empty, so codsSubUsu needs at least one element.
            string sqlFinal = string.Format(sqlQuery, string.Join(",", codsSubUsu));

            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.DateTime, "fechaHasta", fechaHasta));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlFinal, param);
        }

        #endregion

        /// <summary>
        /// A base SELECT over segcli with a trailing space, so that a WHERE clause can be appended
        /// directly.
        /// </summary>
        private string consultaSegcli = "SELECT * from segcli ";

        /// <summary>
        /// Maps one DataRow to a segcli entity through the generic helper;
        /// ObtenerActuacionesPorFecha uses it for each result row.
        /// </summary>
        public segcli parsearSegcli(DataRow fila)
        {
            return Modelo.Entidades.Generic.GenericEntityHelper.FromDataRow<segcli>(fila);
        }


        /// <summary>
        /// Sets idcontrolmutua on the single row keyed by icodcli, dfechaact and linea. The same
        /// statement also nulls its dfechaact_per, linea_per and icodcli_per columns.
        /// </summary>
        public void ActualizarIdCobroMutuaActuacionCliente(string instancia, int numEmpresa,int icodcli,DateTime dfechaact, int linea, int idcontrolmutua)
        {
            string sqlQuery = @" update segcli set idcontrolmutua= @idcontrolmutua, dfechaact_per = null,linea_per=null,icodcli_per=null 
						         where icodcli= @icodcli and  dfechaact= @dfechaact and linea= @linea ";
            List<Parametro> param = new List<Parametro>();
            param.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            param.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            param.Add(new Parametro(DbType.Int32, "linea", linea));
            param.Add(new Parametro(DbType.Int32, "idcontrolmutua", idcontrolmutua));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, param);
        }


        /// <summary>
        /// Finds segcli rows on the given date whose sactuacion equals telefonoDestino and whose
        /// horainiact falls within one minute either side of horaActuacion.
        /// </summary>
        public List<Modelo.Entidades.segcli> ObtenerActuacionesPorFecha(string instancia, int numEmpresa,string fechaActuacion,string horaActuacion,string telefonoDestino)
        {
            List<Modelo.Entidades.segcli> segclis = new List<Modelo.Entidades.segcli>();
         
            // For example, "10:30" gives the bounds 10:29 and 10:31, formatted in the current
            // culture. DateTime.Parse throws FormatException when horaActuacion cannot be parsed.
            string HoraInicioIgual = DateTime.Parse(horaActuacion).AddMinutes(-1).ToShortTimeString(),
                  HoraFinIgual = DateTime.Parse(horaActuacion).AddMinutes(1).ToShortTimeString(); // +1 -1 para que no de problemas por milisegundos
            string SQLquery = @"SELECT * 
								FROM segcli  
								WHERE dfechaact = @fechaActuacion AND 
									  horainiact BETWEEN @horaInicio AND @horaFin AND
									  sactuacion = @telefonoDestino";

            List<Parametro> Params = new List<Parametro>();
            Params.Add(new Parametro(DbType.DateTime, "fechaActuacion", fechaActuacion));
            Params.Add(new Parametro(DbType.Time, "horaInicio", HoraInicioIgual));
            Params.Add(new Parametro(DbType.Time, "horaFin", HoraFinIgual));
            Params.Add(new Parametro(DbType.AnsiString, "telefonoDestino", telefonoDestino));

            DataTable dtResultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQLquery, Params);

            // When nothing matches, the method returns an empty list rather than null.
            if (dtResultado.Rows.Count > 0)
                segclis = dtResultado.Rows.Cast<DataRow>().Select(fila => parsearSegcli(fila)).ToList();

            return segclis;
        }



        #region SegLeido
        public void CrearSegleido(string instancia, int numEmpresa, segleido segleido) {
            GenericDao.Crear<segleido>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), segleido, false);
        }

        public void ActualizarSegleido(string instancia, int numEmpresa, segleido segleido) {
            GenericDao.Actualizar<segleido>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), segleido);
        }

        /// <summary>
        /// Elimina los segleido para marcar la actuacion como no leida de los sub-usuarios
        /// </summary>
        public void EliminarSegleido(string instancia, int numEmpresa, IActuacion actuacion, int subusu) {
            // The expediente parameter is true only for a segexp, so the same id in segcli and in
            // segexp is kept apart.
            string sqlQuery = "DELETE FROM segleido WHERE idactuacion = @idactuacion AND expediente = @expediente AND icodsubusu = @icodsubusu";
            List<Parametro> parametrosQuery = new List<Parametro>() {
                new Parametro(DbType.Boolean, "expediente", actuacion is segexp),
                new Parametro(DbType.Int32, "idactuacion", actuacion.id),
                new Parametro(DbType.Int32, "icodsubusu", subusu)
            };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, parametrosQuery);
        }

        public void EliminarSegleido(string instancia, int numEmpresa, int id) {
            GenericDao.Eliminar<segleido>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        public segleido BuscarSegleido(string instancia, int numEmpresa, int id) {
            // Filters on id alone; GetFirst returns the first row that matches.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<segleido>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Looks up one sub-user's mark on one activity. With the default esExpediente of false,
        /// the lookup targets segcli activities.
        /// </summary>
        public segleido BuscarSegleido(string instancia, int numEmpresa, int idactuacion, int icodsubusu, bool esExpediente = false) {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("icodsubusu", TipoComparacion.EQ, icodsubusu, DbType.Int32);
            filtro.Add("idactuacion", TipoComparacion.EQ, idactuacion, DbType.Int32);
            filtro.Add("expediente", TipoComparacion.EQ, esExpediente, DbType.Boolean);
            return GenericDao.GetFirst<segleido>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Recupera los codigos y nombres de los usuarios que constan en la tabla segleido para la actuacion.
        /// </summary>
        public Dictionary<int, string> ObtenerUsuariosMarcaLeidoActuacion(string instancia, int numEmpresa, IActuacion actuacion) {
            Dictionary<int, string> usuariosNoLeido = new Dictionary<int, string>();
            // The UNION adds a pseudo-user 0 named 'DESPACHO' so that marks stored with icodsubusu
            // 0 get a name. The WHERE tests segleido columns, so only users who have a mark for
            // this activity come back.
            string consulta = $@"SELECT s.icodsubusu as codigo,s.nombre
				FROM (select icodsubusu,nombre from subusu UNION select 0,'DESPACHO') as s
				LEFT JOIN segleido l ON s.icodsubusu = l.icodsubusu
				WHERE idactuacion = @idactuacion AND expediente = @expediente";
            List<Parametro> parametrosConsulta = new List<Parametro>() {
                new Parametro(DbType.Boolean, "expediente", actuacion is segexp),
                new Parametro(DbType.Int32, "idactuacion", actuacion.id)
            };
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametrosConsulta);
            if (resultado.Rows.Count > 0) {
                foreach (DataRow fila in resultado.Rows) {
                    int codigo = -1;
                    // Rows whose codigo does not parse as an int are skipped. Dictionary.Add
                    // throws ArgumentException if the same code appears twice in the result.
                    if (int.TryParse(fila["codigo"]?.ToString(), out codigo))
                        usuariosNoLeido.Add(codigo, fila["nombre"]?.ToString());
                }
            }
            return usuariosNoLeido;
        }

        /// <summary>
		/// A partir del idactuacion sincroniza la actuacion <see cref="segcli"/> o <see cref="segexp"/> referente a segleido
		/// </summary>
		/// <param name="instancia">Instancia con el que se trabaja</param>
		/// <param name="numEmpresa">Numero empresa con el que se trabaja</param>
		/// <param name="actuacion">Actuacion a sincronizar</param>
		public void SincronizarSegLeido(string instancia, int numEmpresa, IActuacion actuacion) {
            // The target table is chosen from the runtime type: segexp for a segexp, segcli for
            // anything else.
            string tabla = actuacion is segexp ? "segexp" : "segcli";
            // The subquery yields 1 when at least one segleido row matches the id and the
            // expediente flag, and NULL otherwise; ISNULL turns the NULL into 0. DISTINCT
            // collapses several marks into a single row, so leido ends up 1 exactly when some
            // sub-user holds a mark.
            string sqlQuery = $@"UPDATE seg SET leido = ISNULL((SELECT DISTINCT 1 FROM segleido WHERE idactuacion = seg.id AND expediente = @expediente),0)" +
                $" FROM {tabla} seg " +
                $"WHERE seg.id = @idactuacion";
            List<Parametro> parametrosConsulta = new List<Parametro>() {
                new Parametro(DbType.Boolean, "expediente", actuacion is segexp),
                new Parametro(DbType.Int32, "idactuacion", actuacion.id)
            };

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlQuery, parametrosConsulta);
        }

        #endregion
    }
}
