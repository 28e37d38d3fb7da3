/*
 * Builds and runs SQL against the segexp and segcli tables for alerts, agenda entries, unpaid
 * charges and single-field updates. Most methods open the company database that
 * ObtenerConfiguracion resolves from instancia and numEmpresa. The agenda and unpaid queries
 * instead put a [instancia advAboUsuN].dbo. prefix before each table, so one statement can cover
 * several company databases joined by UNION ALL or UNION. That statement runs over the first
 * company's connection. ObtenerConsultaActuacionesAgendadas supplies the template that both
 * ObtenerActuacionesAgendadas overloads fill in with String.Format.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ComponentModel;
using Modelo.Configuracion;


namespace Modelo.DAOs.HistorialExpedientesDao
{
	public partial class HistorialExpedientesDaoSqlServer
	{

        #region variables enum
        /// <summary>
        /// Each member names, in its Description attribute, the segexp column it stands for; Coste
        /// and Gasto both give preciocoste, so their descriptions cannot tell them apart.
        /// </summary>
        public enum TipoDatoTR
        {
            /// <summary>
            /// segexp.precio
            /// </summary>
            [Description("precio")]
            Precio,

            /// <summary>
            /// segexp.tiempo
            /// </summary>
            [Description("tiempo")]
            Tiempo,

            /// <summary>
            /// segexp.preciocoste
            /// </summary>
            [Description("preciocoste")]
            Coste,

            /// <summary>
            /// segexp.preciocoste
            /// </summary>
            [Description("preciocoste")]
            Gasto
        }
        #endregion

        #region metodos

        /// <summary>
        /// Returns the segexp rows of user codUsu that have alarmaven set to 1, are off the agenda,
        /// have an indexalven value and have a dfechaact later than two days before the server's
        /// current time; it returns an empty list when none match.
        /// </summary>
        public List<segexp> obtenerActuacionesExpedienteConAviso(string instancia, int numEmpresa, int codUsu)
        {
            string consultaSql = " select * from segexp "
                + " where alarmaven = 1  AND agenda = 0 AND indexalven is not null AND subusu = @subusu AND dfechaact >  (DATEADD(day, -2, CURRENT_TIMESTAMP))";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", codUsu));

            System.Data.DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql,
                parametros, null);
            if (dt.Rows.Count > 0)
            {
                // parsearSegexp turns each DataRow into a segexp, in the order the DataTable holds
                // them.
                return dt.Rows.Cast<System.Data.DataRow>().Select<System.Data.DataRow, segexp>(fila => parsearSegexp(fila)).ToList();
            }
            else return new List<segexp>();
        }

        public void actualizarCampo(string instancia, int numEmpresa, int id, string campo, object valor, bool esSegCli = true)
        {
            string consultaSql = string.Format("UPDATE {0} SET {1} = @{2} ", (esSegCli ? "segcli" : "segexp"), campo, campo)
                + "WHERE id = @id";

            // An empty name, or one with any character other than a word character, ends the call
            // before the database is touched; campo is pasted into the statement text, so this
            // check is what holds that text to a single column name.
            if (string.IsNullOrEmpty(campo) || !System.Text.RegularExpressions.Regex.IsMatch(campo, @"^\w+$")) return;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // valor must not be null, because GetType on it chooses the DbType.
            var typeDBValor = Conversores.Generales.toDbType(valor.GetType());
            parametros.Add(new Parametro(typeDBValor, campo, valor));

           FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql,
                parametros);
        }
        #region Añadido
		/// <summary>
		/// Returns the highest inumordenseg among the segexp entries of expediente inumexp/iyear
		/// whose tipo matches tipoActuacion through LIKE, so % and _ in the argument act as
		/// wildcards.
		/// </summary>
		public int? ObtenerOrdenPorTipoActuacionYExpediente(string instancia,int numEmpresa,int inumexp,int iyear, string tipoActuacion)
		{
			string consultaSql = @"select max(inumordenseg) as orden from segexp 
								where inumexp = @inumexp and iyear = @iyear
								and tipo like @tipoActuacion";

			List<Parametro> parametros = new List<Parametro>()
				{
					new Parametro(DbType.Int32, "inumexp", inumexp),
					new Parametro(DbType.Int32, "iyear", iyear),
					new Parametro(DbType.String, "tipoActuacion", tipoActuacion)
				};

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
					consultaSql, parametros, null);


			// MAX returns one row even when no entry matches, with orden holding NULL, and that
			// value is passed to getNullableInt.
			return dt.Rows.Count > 0 ? FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["orden"]) : (int?)null;
		}

		/// <summary>
		/// Reads inivelprivacidad of the segexp entry keyed by inumexp, iyear, dfechaact and linea.
		/// It returns null when no row exists; otherwise it returns what getNullableShort makes of
		/// the first row's value.
		/// </summary>
		public short? ObtenerNivelPrivacidad(string instancia,int numEmpresa,int inumexp,int iyear,DateTime dfechaact, int linea)
		{
			short? retorno = null;

			string consultaSql = @"SELECT inivelprivacidad FROM segexp
				WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea ";

			List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
					consultaSql,
					parametros,
					null);

			if (dt.Rows.Count >= 1)
				retorno = FactoriaConexionSqlServer.getNullableShort(dt.Rows[0]["inivelprivacidad"]);

			return retorno;
		}

		#endregion


        /// <summary>
        /// Builds the agenda query template that both ObtenerActuacionesAgendadas overloads fill
        /// in. {0} is the database prefix placed before every table, {1} is the company number
        /// written out as the empresaBD column, and {2} is the user list. The text goes through
        /// String.Format, so any literal brace added to it must be doubled.
        /// </summary>
        private string ObtenerConsultaActuacionesAgendadas(bool porNombreUsuario)
        {
            // With porNombreUsuario the list is compared with the user's name, and entries with no
            // subusu match count as DESPACHO; otherwise it is compared with the act.subusu code.
            string filtroUsuario = porNombreUsuario ? "isnull(sub.nombre, 'DESPACHO') IN ({2})" : "act.subusu IN ({2})";
            // UNION ALL needs both branches to list the same number of columns in the same order.
            // The segcli branch fills the expediente-only columns with NULL, and the segexp branch
            // does the same for the client-only ones. origen is 2 for segcli rows and 1 for segexp
            // rows. idAct joins the row's key columns with dashes. marcacobrado is 1 when any of
            // the checked invoice or charge columns holds a value other than null, 0 or -1, as
            // tested for each one.
            string consultaSql = @"SELECT 2 as origen, cli.codigo as codigoficha, act.icodcli as codigo, act.inivelprivacidad, cli.inivelprivacidad as inivelprivacidadficha, act.alertas, sub.nombre as usuario, subCrea.nombre as usuariocrea,
				act.tipo, act.acturealizada, act.agenda, act.tiempo, act.horainiact, act.horafinact, act.dfechanotificacion, act.fecharealizacion, act.publicar,
				act.dfechaavi, act.facturable, act.numfactura, act.yearfact, act.estratamiento, act.estadoFirma, act.notas, act.notas2, act.notas3, act.notas4,
				act.notas5, act.notas6, (CAST(act.icodcli as varchar) + '-' + CAST(act.dfechaact as varchar) + '-' + CAST(act.linea as varchar)) as idAct,
				act.dfechaact, act.linea, act.icodcli, null as inumexp, null as iyear, act.sactuacion, act.subusu, cli.snombrecli,
				cli.stelefonocli, cli.smovilcli, isnull(sub.nombre, 'DESPACHO') as nomsubusu, null as descripcion, act.tipoactu, act.backcolor, {1} as empresaBD, cli.tipoFichero,
				null as tipoexp, act.preciocoste, act.precio, act.alarmaven, act.indexalven, act.idbono, act.id, act.idactuprincipal, cli.referencia as numero, null as srefabogado, null as procedimiento, null as tipoasunto, act.tipoactu as tipoplazo, null as snombreabo, null as smovilabo, null as stelefonoabo, null as snombrepro, null as icodabo, null as icodpro,
				act.cancelada, act.idEstadoActuacion, act.linea_per,
					CASE
						WHEN (((act.numfactura is not null) AND (act.numfactura != 0)) OR ((act.idprevcobros != -1) AND (act.idprevcobros is not null)) OR ((act.idlineprevcobros != -1) AND (act.idlineprevcobros is not null))) THEN 1	
						WHEN (((act.idcontrolmutua is not null) AND (act.idcontrolmutua != 0)) OR ((act.facturado != -1) and (act.facturado is not null))) THEN 1
					ELSE 0
					END AS marcacobrado, null as codjuzgaexp, null as c_juzgadodesc, cli.telefono2, cli.telefono3, null as snumasunto, null as snombreclicon, cm.snombrecli as snombremutua, cli.tipobd,
				null as nombreprocuradorcontrario, null as movilabogadocontrario,
				null as nombreabogadocontrario, null as telefonoabogadocontrario,
				cli.snombreclicomercial, cli.sdomiciliocli, cli.email, cli.sprovinciacli, cli.spoblacioncli, cli.sfaxcli, null as srefcliente, act.estadocomunicacion, act.idEstadoCita, case when aula is null or aula = '' then 'SIN ASIGNAR' ELSE aula END as aula FROM {0}segcli act
				inner join {0}clientes cli on act.icodcli = cli.icodcli
				left join {0}clientesext cex on cli.icodcli = cex.icodcli
				left join {0}clientes cm on cex.codmutua = cm.icodcli 
				left join {0}subusu sub on act.subusu = sub.icodsubusu
				left join {0}subusu subCrea on act.subusucre = subCrea.icodsubusu
				WHERE act.agenda = 1 and " + filtroUsuario + @" and act.dfechaact >= @fechaInicio and act.dfechaact <= @fechaFin

			UNION ALL

				SELECT 1 as origen, cli.codigo as codigoficha, act.inumexp as codigo, act.inivelprivacidad, exp.inivelprivacidad as inivelprivacidadficha, act.alertas, sub.nombre as usuario, subCrea.nombre as usuariocrea, act.tipo,
				act.acturealizada, act.agenda, act.tiempo, act.horainiact, act.horafinact, act.dfechanotificacion, act.fecharealizacion, act.publicar, act.dfechaavi,
				act.facturable, act.numfactura, act.yearfact, 0 as estratamiento, act.estadoFirma, act.notas, act.notas2, act.notas3, act.notas4, act.notas5, act.notas6,
				(CAST(act.inumexp as varchar) + '-' + CAST(act.iyear as varchar) + '-' + CAST(act.dfechaact as varchar) + '-' + CAST(act.linea as varchar)) as idAct,
				act.dfechaact, act.linea, cli.icodcli, act.inumexp, act.iyear, act.sactuacion, act.subusu, cli.snombrecli, cli.stelefonocli,
				cli.smovilcli, isnull(sub.nombre, 'DESPACHO') as nomsubusu, exp.descripcion, act.tipoactu, act.backcolor, {1} as empresaBD, null as tipoFichero, texp.tipoexp,
				act.preciocoste, act.precio, act.alarmaven, act.indexalven, null as idbono, act.id, act.idactuprincipal, CAST(exp.expediente as varchar) as numero, exp.srefabogado, pro.procedimiento, asu.tipoasunto, act.tipoactu as tipoplazo, abopro.snombreabo, abopro.smovilabo, abopro.stelefonoabo, propro.snombrepro, abopro.icodabo, propro.icodpro,
				act.cancelada, act.idEstadoActuacion, act.linea_per,
					CASE
						WHEN (((act.numfactura is not null) AND (act.numfactura != 0)) OR ((act.facturado != -1) AND (act.facturado is not null))) THEN 1
					ELSE 0
					END AS marcacobrado, exp.codjuzga as codjuzgaexp, juz.juzgado as c_juzgadodesc, cli.telefono2, cli.telefono3, expj.numasunto as snumasunto, con.snombreclicon, null as snombremutua, cli.tipobd,
				procon.snombrepro as nombreprocuradorcontrario, abocon.smovilabo as movilabogadocontrario,
				abocon.snombreabo as nombreabogadocontrario, abocon.stelefonoabo as telefonoabogadocontrario,
				cli.snombreclicomercial, cli.sdomiciliocli, cli.email, cli.sprovinciacli, cli.spoblacioncli, cli.sfaxcli, exp.srefcliente, act.estadocomunicacion, act.idEstadoCita, case when aula is null or aula = '' then 'SIN ASIGNAR' ELSE aula END as aula FROM {0}segexp act
				inner join {0}expedien exp on act.iyear = exp.iyear and act.inumexp = exp.inumexp
				left join {0}clientes cli on exp.codcliente = cli.icodcli
				left join {0}subusu sub on act.subusu = sub.icodsubusu
				left join {0}subusu subCrea on act.subusucre = subCrea.icodsubusu
				left join {0}tipoexp texp on texp.codigo = exp.itipoexp
				left join {0}expjuzga expj on act.codjuzga = expj.codjuzga and act.inumexp = expj.numexp and act.iyear = expj.iyear and act.lineajuzga = expj.linea
				left join {0}juzgado juz on expj.codjuzga = juz.codjuzga
				left join {0}procedi pro on exp.codproce = pro.codproce
				left join {0}tipoasun asu on exp.itipoasunto = asu.codigo
				left join {0}abogados abopro on exp.codpropro = abopro.icodabo
				left join {0}abogados abocon on exp.codabocon = abocon.icodabo
				left join {0}procurad procon on exp.codprocon = procon.icodpro
				left join {0}procurad propro on exp.codabopro = propro.icodpro
				left join {0}cliecont con on exp.codcontrario = con.icodclicon
				WHERE act.agenda = 1 and " + filtroUsuario + @" and act.dfechaact >= @fechaInicio and act.dfechaact <= @fechaFin";

            return consultaSql;
        }

        /// <summary>
        /// Returns one company's agenda entries for users given by code, with dfechaact between
        /// fechaInicio and fechaFin inclusive.
        /// </summary>
        public DataTable ObtenerActuacionesAgendadas(string instancia, int numEmpresa, int[] codsSubUsu, DateTime fechaInicio, DateTime fechaFin)
        {

            string consultaSql = ObtenerConsultaActuacionesAgendadas(false);

            string baseDatosInstancia = String.IsNullOrEmpty(instancia) ? string.Empty : String.Format("{0}", instancia);
            // Company 0 gets no prefix, so tables resolve in the connection's own database; with
            // an empty instancia and numEmpresa 3 the prefix is [advAboUsu3].dbo.
            string referenciaBD = numEmpresa == 0 ? string.Empty : String.Format("[{0}advAboUsu{1}].dbo.", baseDatosInstancia, numEmpresa);

            // The codes are written into the text as a comma list, so {4, 7} becomes IN (4,7); an
            // empty array leaves IN (), which SQL Server does not accept.
            consultaSql = String.Format(consultaSql, referenciaBD, numEmpresa, String.Join(",", codsSubUsu));

            // ORDER BY goes after the whole UNION ALL, so it sorts the rows of both branches
            // together.
            consultaSql += " ORDER BY dfechaact, horainiact ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consultaSql, parametros, null);
        }
		/// <summary>
		/// Has the same result shape as the other overload, but covers several companies and
		/// matches users by name. Each company gets its own copy of the template, and the copies
		/// are joined with UNION ALL. The names are bound as parameters rather than written into
		/// the text.
		/// </summary>
		public DataTable ObtenerActuacionesAgendadas(string instancia, int[] numsEmpresa, string[] nomsSubUsu, DateTime fechaInicio, DateTime fechaFin)
		{
            string consultaSql = ObtenerConsultaActuacionesAgendadas(true);

			string consultaUnionada = null;
			foreach (int numEmpresa in numsEmpresa)
			{
				string baseDatosInstancia = String.IsNullOrEmpty(instancia) ? string.Empty : String.Format("{0}", instancia);
				string referenciaBD = numEmpresa == 0 ? string.Empty : String.Format("[{0}advAboUsu{1}].dbo.", baseDatosInstancia, numEmpresa);

                // Every copy uses the same parameter names, so one parameter list serves all the
                // companies; names {"A", "B"} become @nomSubUsu0,@nomSubUsu1.
                string consulta = String.Format(consultaSql, referenciaBD, numEmpresa, String.Join(",", nomsSubUsu.Select((n, i) => "@nomSubUsu" + i).ToArray()));

				if (consultaUnionada != null)
					consultaUnionada = String.Format("{0} UNION ALL {1}", consultaUnionada, consulta);
				else
					consultaUnionada = consulta;
			}

			// Placed after the last copy, this ORDER BY sorts the combined rows of all the
			// companies.
			consultaUnionada += " ORDER BY dfechaact, horainiact ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
			parametros.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin));
			for (int i = 0; i < nomsSubUsu.Length; i++)
				parametros.Add(new Parametro(DbType.String, "nomSubUsu" + i, nomsSubUsu[i]));

			// The query runs over the first company's connection, and the other companies are
			// reached only through their prefixes. numsEmpresa must therefore hold at least one
			// element.
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numsEmpresa[0]), consultaUnionada, parametros, null);
        }

        /// <summary>
        /// Counts, for each inumexp and company, the prevcobros rows with origen 'cli' where
        /// cobrado is 0 or null, or where impagado is 1 and alcobro is 0 or null. Table names get
        /// the same per-company prefixes as in the agenda query.
        /// </summary>
        public DataTable ObtenerActuacionesImpagadas(string instancia, int[] numsEmpresa)
        {
            string consultaSql = @" SELECT inumexp, count(id) AS totalImpagado, {1} AS empresaBD
				FROM {0}prevcobros prev
				WHERE (isnull(cobrado,0) = 0 OR ((isnull(impagado,0)) = 1 AND isnull(alcobro,0) = 0)) AND origen like 'cli'
				GROUP BY inumexp";

            string consultaUnionada = null;
            foreach (int numEmpresa in numsEmpresa)
            {
                string baseDatosInstancia = String.IsNullOrEmpty(instancia) ? string.Empty : String.Format("{0}", instancia);
                string referenciaBD = numEmpresa == 0 ? string.Empty : String.Format("[{0}advAboUsu{1}].dbo.", baseDatosInstancia, numEmpresa);

                string consulta = String.Format(consultaSql, referenciaBD, numEmpresa);

                // Plain UNION removes duplicate rows, but rows from different companies never
                // coincide, because their empresaBD values differ.
                if (consultaUnionada != null)
                    consultaUnionada = String.Format("{0} UNION {1}", consultaUnionada, consulta);
                else
                    consultaUnionada = consulta;
            }

            // No parameters are bound, and the query runs on the first company's connection, so
            // numsEmpresa must not be empty.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numsEmpresa[0]), consultaUnionada,  null, null);
        }

		/// <summary>
		/// Returns the segcli or segexp row whose idactuprincipal equals the given id; it returns
		/// null both when no row matches and when more than one does.
		/// </summary>
		public DataRow obtenerActuacionDeAvisoRelacionada(string instancia, int numEmpresa, int idActuPrincipal, bool esSegcli)
		{
			string nombredemitabla = esSegcli ? "segcli" : "segexp";
			string consultaSql = "SELECT * FROM " + nombredemitabla + " WHERE idactuprincipal = @idactuprincipal ";

			List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idactuprincipal", idActuPrincipal));

			System.Data.DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros, null);
			if (dt.Rows.Count == 1)
			{
				return dt.Rows[0];
			}
			else
				return null;
		}

		/// <summary>
		/// Writes the dfechaavi, thoraavi and thorafinavi values to the row whose id is
		/// idActuPrincipal, in segcli or, when esSegcli is false, in segexp.
		/// </summary>
		public void ActualizarCamposAviso(string instancia, int numEmpresa, int idActuPrincipal, object dfechaavi, object thoraavi, object thorafinavi, bool esSegcli)
		{
			string nombredemitabla = esSegcli ? "segcli" : "segexp";
			string consultaSql = "UPDATE " + nombredemitabla + " SET dfechaavi = @dfechaavi, thoraavi = @thoraavi, thorafinavi = @thorafinavi WHERE id = @idActuPrincipal ";

			List<Parametro> parametros = new List<Parametro>();

            // Each DbType comes from the value's runtime type, so all three values must be
            // non-null objects.
            parametros.Add(new Parametro(Conversores.Generales.toDbType(dfechaavi.GetType()), "dfechaavi", dfechaavi));
            parametros.Add(new Parametro(Conversores.Generales.toDbType(thoraavi.GetType()), "thoraavi", thoraavi));
            parametros.Add(new Parametro(Conversores.Generales.toDbType(thorafinavi.GetType()), "thorafinavi", thorafinavi));
			parametros.Add(new Parametro(DbType.Int32, "idactuprincipal", idActuPrincipal));
			int affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);

			// The message names the id and the table, as in "id actuación: 42 segexp".
			if (affected == 0)	// Si no encuentra ninguna actuación actualizada, salta excepción
				throw new System.Management.Instrumentation.InstanceNotFoundException("id actuación: " + idActuPrincipal.ToString() + (esSegcli ? " segcli" : " segexp"));
		}

		/// <summary>
		/// Sets agenda to 0 on the listed users' segexp entries that are on the agenda, marked done
		/// and dated on or before fechaHasta; the rows themselves stay in the table.
		/// </summary>
		public void EliminarAgendaRzdAnterioresAFecha(String instancia, int numEmpresa, int[] codsSubUsu, DateTime fechaHasta)
		{
			string consultaSql = @"UPDATE segexp SET agenda = 0
				WHERE agenda = 1 AND acturealizada = 1 AND dfechaact <= @fechaHasta AND subusu IN ({0})";

			// The codes are written into the text as a comma list; an empty array gives IN ().
			consultaSql = String.Format(consultaSql, String.Join(",", codsSubUsu));

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.DateTime, "fechaHasta", fechaHasta));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSql, parametros);
		}
		#endregion

        #region ocupacion
		private string consultaOcupacion = @" LEFT JOIN (select COUNT(*) as ocupacion, inumexp, iyear, dfechaact, linea from 
		(
		SELECT segexpAlumnos.inumexp as inumexp, segexpAlumnos.iyear as iyear, segexpAlumnos.dfechaact as dfechaact, segexpAlumnos.linea as linea 
				FROM segexpAlumnos 
				JOIN expalumnos ON expalumnos.inumexp = segexpAlumnos.inumexp AND expalumnos.iyear = segexpAlumnos.iyear AND expalumnos.icodcli = segexpAlumnos.icodalum 
		
		UNION ALL

		SELECT segexpCLientes.inumexp as inumexp, segexpCLientes.iyear as iyear, segexpCLientes.dfechaact as dfechaact, 
		segexpCLientes.linea as linea 
				FROM segexpCLientes 
				JOIN exclipro ON exclipro.inumexp = segexpCLientes.inumexp AND exclipro.iyear = segexpCLientes.iyear AND exclipro.icodcli = segexpCLientes.icodcli 
		) Derived group by inumexp, iyear, dfechaact, linea )AS tablaocupacion   
		ON segexp.inumexp = tablaocupacion.inumexp 
		AND segexp.iyear = tablaocupacion.iyear 
		AND segexp.dfechaact = tablaocupacion.dfechaact 
		AND segexp.linea = tablaocupacion.linea AND segexp.tipo = @tipoactu ";
    }

    #endregion

}
