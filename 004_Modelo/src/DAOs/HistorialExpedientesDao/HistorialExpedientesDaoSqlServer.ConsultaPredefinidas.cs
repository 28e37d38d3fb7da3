/*
 * Reads case-history data from SQL Server and returns it as DataTables or as actuaci entities.
 * Mail lookups use the common-table connection, with the company number stored in the usuario
 * column. Document, attachment, link, bono and predefined-actuación lookups use the per-company
 * connection. The predefined-actuación lists work in three steps: a public wrapper picks one of
 * the filter constants, a private builder wraps that filter in a WHERE clause, and
 * completarConsultaActuacionesPredefinidas appends optional AND conditions and their parameters.
 * Single-record lookups return an actuaci only when exactly one row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.DAOs.Factorias;
using System.Data;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Configuracion;
using static Modelo.Factorias.Servicios;



namespace Modelo.DAOs.HistorialExpedientesDao
{
	public partial class HistorialExpedientesDaoSqlServer
    {
		#region  Constantes

		/// <summary>
		/// Keeps predefined actuaciones whose codigo appears as idactuacion in recordatorio. All
		/// four filters use the alias a, so they only work inside queries that alias actuaci as a,
		/// as both builders do.
		/// </summary>
		private const string FILTRO_RECORDATORIO = "a.codigo IN (SELECT r.idactuacion FROM recordatorio r WHERE r.idactuacion = a.codigo)";
		/// <summary>
		/// Matches when any of the listed email flags equals 1. The builders wrap each filter in
		/// parentheses, so these ORs cannot escape the AND chain added later.
		/// </summary>
		private const string FILTRO_INFORME_AUTOMATICO = "a.infconemailcli = 1 OR a.conemail = 1 OR a.infemailusu = 1 OR a.concodopeemail = 1 OR a.concodopeemail = 1";
		/// <summary>
		/// COALESCE makes a NULL conactuenlace or conlink count as 0. condcto and autoimporte are
		/// compared directly, so a NULL there never matches.
		/// </summary>
		private const string FILTRO_OPCIONES_AUTOMATICAS = "a.condcto = 1 OR COALESCE(a.conactuenlace, 0) = 1 OR COALESCE(a.conlink, 0) = 1 OR a.autoimporte = 1";
		/// <summary>
		/// Both conditions must hold: the flag is set and a template id is positive. A NULL
		/// template id becomes 0 and excludes the row.
		/// </summary>
		private const string FILTRO_VALORACIONES = "COALESCE(a.emailCliRealizarActuacion, 0) = 1 AND COALESCE(a.emailCliRealizarActuacionPlantillaID, 0) > 0";

		#endregion

		#region  Seccion de Correos

		/// <summary>
		/// Returns mail ids linked to one case (inumexp, iyear) for the company, keeping only mail
		/// rows whose origen equals the number formatted into the query. Rows carry tipo 0 and the
		/// same column names as the other id queries here (id, dfechaact, linea, inumexp, iyear).
		/// </summary>
		public DataTable ObtenerIdsMensajesInternos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = string.Format(@"SELECT A.idmail as id, 0 as tipo, A.fechaseg as dfechaact, A.lineaseg as linea, A.dcto as inumexp, A.ano as iyear  
				FROM mailasociacion A
				JOIN mail M ON A.idmail = M.id
				WHERE A.origen = 1 AND A.usuario = @usuario AND A.dcto = @dcto AND A.ano = @ano AND M.origen = {0}", 100);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            // The company number is matched against the usuario column of the common mail tables.
            parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

		/// <summary>
		/// Lists every mail association of the company regardless of case. The first branch reads
		/// mailasociacion (tipo 0) and the second reads mailemailer (tipo 1). UNION removes
		/// duplicate rows, but the differing tipo column keeps rows from the two tables apart. Both
		/// branches must keep the same column count and order.
		/// </summary>
		public DataTable obtenerIdsCorreos(string instancia, int numEmpresa)
		{
			string consulta = "SELECT idmail as id, dcto as inumexp, ano as iyear, 0 as tipo, fechaseg as dfechaact, lineaseg as linea FROM mailasociacion WHERE origen = 1 AND usuario = @usuario UNION SELECT id as id, dcto as inumexp, ano as iyear, 1 as tipo, fechaseg as dfechaact, lineaseg as linea FROM mailemailer WHERE origen = 1 AND usuario = @usuario ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
		}

		#endregion 

        #region  Seccion de documentos, adjuntos y links del expediente 
        
        /// <summary>
        /// Returns the googledocs ids, dates and lines for one case from the company database,
        /// restricted to origen 1.
        /// </summary>
        public DataTable obtenerIdsGoogleDocs(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = "SELECT id as id, dfechaact, linea FROM googledocs WHERE origen = " + 1 + " AND dcto = @dcto AND ano = @ano ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Same shape as the Google Docs query, but reads skydrivedocs.
        /// </summary>
        public DataTable obtenerIdsSkydriveDocs(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = "SELECT id as id, dfechaact, linea FROM skydrivedocs WHERE origen = " + 1 + " AND dcto = @dcto AND ano = @ano ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// UNION ALL keeps every row from both tables. Rows from docs use inumexp as their id. The
        /// linea IS NOT NULL condition drops docs rows that are not tied to an actuación line.
        /// </summary>
        public DataTable obtenerIdsDocumentosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string select =  "SELECT lineadcto as id, fechaactuacion as dfechaact, linea, inumexp, iyear FROM expedcto WHERE inumexp = @dcto AND iyear = @ano " +
                            " union all " +
                            " select inumexp as id, fecha as dfechaact, linea, inumexp, iyear from docs WHERE inumexp = @dcto AND iyear = @ano and linea is not null";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), select, parametros);
        }

        /// <summary>
        /// linea is the attachment's own id. lineaactu is returned as linea so that callers can
        /// match attachments against the actuación key (dfechaact, linea).
        /// </summary>
        public DataTable obtenerIdsAdjuntosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = "SELECT linea as id, dfechaactuacion as dfechaact, lineaactu as linea, inumexp, iyear FROM expimage WHERE inumexp = @dcto AND iyear = @ano ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// linealink becomes id and lineaactuacion becomes linea, following the same key convention
        /// as the attachment query.
        /// </summary>
        public DataTable obtenerIdsLinksExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = "SELECT linealink as id, dfechaactuacion as dfechaact, lineaactuacion as linea, inumexp, iyear FROM explink WHERE inumexp = @dcto AND iyear = @ano ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        #endregion       
	
		/// <summary>
		/// Lists the emails linked to one actuación, identified by case, year, date and line. The
		/// first branch joins mailasociacion to mail and the second reads mailemailer. A correlated
		/// subquery counts the attachments whose oculto is 0 or NULL. The emailer column is 0 or 1
		/// to mark the source, and the mailemailer branch supplies marca 0 and origen NULL so the
		/// columns line up.
		/// </summary>
		public DataTable obtenerCorreosActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			string consulta = "(SELECT (select count(id) from adjuntos where adjuntos.id = M2.id and (oculto = 0 OR oculto IS NULL)) as adjuntos, M2.id as id, 0 as emailer, M2.leido, M2.remitente,M2.tipo,M2.prioridad,M2.destinatario,M2.asunto,M2.fechadescarga as fecha,M2.marca, M2.origen FROM mailasociacion M1 JOIN mail M2 ON M1.idmail = M2.id WHERE M1.origen = 1 AND M1.usuario = @usuario AND M1.dcto = @dcto AND M1.ano = @ano AND M1.fechaseg = @fechaseg AND M1.lineaseg = @lineaseg) UNION (SELECT (select count(id) from adjuntosemailer where adjuntosemailer.id = mailemailer.id and (oculto = 0 OR oculto IS NULL)) as adjuntos, id as id, 1 as emailer, leido, remitente,tipo,prioridad,destinatario,asunto,fechadescarga as fecha,0 as marca, null as origen FROM mailemailer WHERE origen = 1 AND usuario = @usuario AND dcto = @dcto AND ano = @ano AND fechaseg = @fechaseg AND lineaseg = @lineaseg) ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
			parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
			// fechaseg is compared with =, so dfechaact must carry exactly the stored date and
			// time for a row to match.
			parametros.Add(new Parametro(DbType.DateTime, "fechaseg", dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "lineaseg", linea));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
		}


		/// <summary>
		/// Returns true only when the record returned by buscar has publicar equal to 1. Any other
		/// value gives false.
		/// </summary>
		public bool visibleWeb(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
			return buscar(instancia, numEmpresa, inumexp, iyear, fechaActuacion, linea, true).publicar == 1;
        }

		/// <summary>
		/// Returns true when segexp_cuencli holds at least one row for the actuación's four-part
		/// key (inumexp, iyear, dfechaact, linea). Only the row count is used.
		/// </summary>
		public bool EsActuacionExpedienteEnCuencli(string instancia, int numEmpresa, segexp actuacion)
        {
			string consulta = " select id from segexp_cuencli \twhere inumexp_segexp = @inumexp_segexp and iyear_segexp = @iyear_segexp  and dfechaact_segexp = @dfechaact_segexp and linea_segexp = @linea_segexp ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp_segexp", actuacion.inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear_segexp", actuacion.iyear));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact_segexp", actuacion.dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea_segexp", actuacion.linea));

			DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			return ds.Rows.Count > 0;
        }

		#region  Actuaciones predefinidas        

		/// <summary>
		/// Passes no tab filter, so the builder uses 1 = 1 and only the optional conditions
		/// restrict the list.
		/// </summary>
		public DataTable obtenerActuacionesPredefinidas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, string tipoActu = "")
        {
			return ObtenerActuPredefinidasConDatosEnPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, tipoActu);
        }

		/// <summary>
		/// Each wrapper below differs only in the filter constant it passes. A codsubusu of -1 and
		/// an empty tipoActu mean no filter on those columns.
		/// </summary>
		public DataTable obtenerActuacionesPredefinidasConRecordatorio(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu = -1, string tipoActu = ""
            )
        {
			return ObtenerActuPredefinidasConDatosEnPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, tipoActu, FILTRO_RECORDATORIO);
        }

		public DataTable obtenerActuacionesPredefinidasConInformeAutomatico(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu = -1, string tipoActu = "")
        {
			return ObtenerActuPredefinidasConDatosEnPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, tipoActu, FILTRO_INFORME_AUTOMATICO);
        }

		public DataTable obtenerActuacionesPredefinidasConOpcionesAutomaticas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu = -1, string tipoActu = "")
        {
			return ObtenerActuPredefinidasConDatosEnPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, tipoActu, FILTRO_OPCIONES_AUTOMATICAS);
        }

		public DataTable obtenerActuacionesPredefinidasConValoraciones(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu = -1, string tipoActu = "")
        {
			return ObtenerActuPredefinidasConDatosEnPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, tipoActu, FILTRO_VALORACIONES);
        }

		private DataTable ObtenerActuPredefinidasConDatosEnPestana(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu 
			= -1, string tipoActu = "", string filtroPestana = "")
        {
			string consulta = string.Format(@"SELECT * FROM actuaci a WHERE ({0})", Cadenas.strVacio(filtroPestana) ? "1 = 1" : filtroPestana);

			List<Parametro> parametros = new List<Parametro>();
			// Appends the optional conditions and their parameters to consulta and parametros.
			completarConsultaActuacionesPredefinidas(ref consulta, ref parametros, tipo, numPestana, itabClase, codsubusu, tipoActu);

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
		}

		/// <summary>
		/// Passes null as the filter, so only the bono authorization restricts the list.
		/// </summary>
		public DataTable obtenerActuacionesPredefinidasAutorizadas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
            return ObtenerActuacionesPredefinidasAutorizadasConFiltroPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono, null);
        }

		public DataTable obtenerActuacionesPredefinidasAutorizadasConRecordatorio(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
            return ObtenerActuacionesPredefinidasAutorizadasConFiltroPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono, FILTRO_RECORDATORIO);
        }

		public DataTable obtenerActuacionesPredefinidasAutorizadasConInformeAutomatico(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
			return ObtenerActuacionesPredefinidasAutorizadasConFiltroPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono, FILTRO_INFORME_AUTOMATICO);
        }

		public DataTable obtenerActuPredefinidasAutorizadasConOpcionesAutomaticas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
			return ObtenerActuacionesPredefinidasAutorizadasConFiltroPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono, FILTRO_OPCIONES_AUTOMATICAS);
        }

		public DataTable obtenerActuPredefinidasAutorizadasConValoracion(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
			return ObtenerActuacionesPredefinidasAutorizadasConFiltroPestana(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono, FILTRO_VALORACIONES);
        }
		
		/// <summary>
		/// When the bono has authorized units, a code is kept only if its units minus its consumed
		/// uses is greater than zero. Consumed uses are the segcli rows counted per
		/// icodigoactupredef for that bono. Example: 5 units and 3 uses leave 2, so the code is
		/// kept. 5 units and 5 uses leave 0, so it is dropped. With no uses, COALESCE gives 0 and
		/// all 5 remain. A NULL unidades makes the difference NULL, and the row is dropped.
		/// Otherwise any code authorized for the bono is returned.
		/// </summary>
		private DataTable ObtenerActuacionesPredefinidasAutorizadasConFiltroPestana(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono, string filtroPestana)
		{
	        string consulta;

	        //SUB CONSULTA PARA CONTAR BONOS CONSUMIDOS POR CADA ACTUACIÓN AUTORIZADA
	        if (Modelo.Factorias.Servicios.ServicioBonos.tieneUnidadesBonosAutorizados(instancia, numEmpresa, idBono))
	        {
		        consulta =
			        "SELECT a.* from actuaci a left join ( \t\tselect count(icodcli) as total, icodigoactupredef \t\tfrom segcli \t\twhere idbono = @idbono \t\tgroup by icodigoactupredef \t\t) hist on a.codigo = hist.icodigoactupredef left join (select codigo, unidades from bonosActuAutorizadas where idbono=@idbono) bonoauto on a.codigo=bonoauto.codigo where a.codigo in (select codigo from bonosActuAutorizadas where idbono = @idbono) and((bonoauto.unidades - coalesce(hist.total, 0)) > 0) ";
	        }
	        else
	        {
		        consulta =
			        @"select a.* from actuaci a where a.codigo in (select codigo from bonosActuAutorizadas where bonosActuAutorizadas.idbono = @idbono) ";
	        }

			// A null or empty filter adds nothing. Any other filter is appended in parentheses and
			// ANDed with the bono condition.
			if(!Cadenas.strVacio(filtroPestana)) consulta = string.Format("{0} AND ({1})", consulta, filtroPestana);

	        List<Parametro> parametros = new List<Parametro>();
	        // The first query uses @idbono three times; a single parameter serves all of them.
	        parametros.Add(new Parametro(DbType.Int32, "idbono", idBono));
	        // tipoActu is not passed here, so it takes its default "" and authorized lists are
	        // never filtered by the tipo column.
	        completarConsultaActuacionesPredefinidas(ref consulta, ref parametros, tipo, numPestana, itabClase, codsubusu);
	        return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
			
		}

		/// <summary>
		/// Appends one AND condition per active argument. -1 switches off each integer filter and
		/// "" switches off tipoActu. Every clause starts with AND, so consulta must already end in
		/// a WHERE condition. Parameter names are fixed, so the caller must not already have added
		/// tipo, numPestana, itabClase, codsubusu or tipoActu.
		/// </summary>
		private void completarConsultaActuacionesPredefinidas(ref string consulta, ref List<Parametro> parametros, int tipo, int numPestana, int itabClase, int codsubusu, string tipoActu = "")
        {
            if (tipo != -1)
            {
                // ISNULL makes rows with a NULL tipoactu match when tipo is 0.
                consulta += " AND ISNULL(tipoactu, 0) = @tipo ";
                parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            }

            if (numPestana != -1)
            {
                // numPestana is compared against the indice column.
                consulta += " AND indice = @numPestana ";
                parametros.Add(new Parametro(DbType.Int32, "numPestana", numPestana));
            }

            if (itabClase != -1)
            {
                consulta += " AND itabClase = @itabClase ";
                parametros.Add(new Parametro(DbType.Int32, "itabClase", itabClase));
            }

            if (codsubusu != -1)
            {
                consulta += " AND codsubusu = @codsubusu ";
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            }

            if (tipoActu != "")
            {
                // tipoActu is compared against the tipo column, which is separate from the
                // tipoactu column filtered by the tipo argument above.
                consulta += " AND tipo = @tipoActu ";
                parametros.Add(new Parametro(DbType.String, "tipoActu", tipoActu));
            }
        }

		/// <summary>
		/// Delegates to the shared filter helper, passing the table name actuaci.
		/// </summary>
		public DataTable obtenerActuacionesPredefinidasFiltro(string instancia, int numEmpresa, SqlFilter filtro)
        {
            return FactoriaConexionSqlServer.obtenerTablaFiltro(instancia, numEmpresa, "actuaci", filtro);
        }

		/// <summary>
		/// LIKE treats % and _ in referencia as patterns. An actuaci is built only when exactly one
		/// row matches; zero or several matches return null.
		/// </summary>
		public actuaci buscarActuacionPredefinidaPorReferencia(string instancia, int numEmpresa, string referencia)
        {
            string consulta = "SELECT * FROM actuaci WHERE referencia like @referencia";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "referencia", referencia));
            DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (ds.Rows.Count == 1)
                return obtenerInstanciaActuacionPredefinida(ds.Rows[0]);
            else return null;
        }

		/// <summary>
		/// Returns null unless exactly one row comes back.
		/// </summary>
		public actuaci buscarActuacionPredefinidaPorCodigo(string instancia, int numEmpresa, int codigo)
        {
            string consulta = "SELECT * FROM actuaci WHERE codigo like @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (ds.Rows.Count == 1)
                return obtenerInstanciaActuacionPredefinida(ds.Rows[0]);
            else return null;
        }

		/// <summary>
		/// No parameters are needed, so null is passed as the parameter list.
		/// </summary>
		public DataTable obtenerTodasLasActuacionesPredefinidas(string instancia, int numEmpresa)
        {
            string consulta = "SELECT * FROM actuaci ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null);
        }

		/// <summary>
		/// Matches indice, orden and descripcion exactly. The result is null when none or several
		/// rows match.
		/// </summary>
		public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, int indice, string orden, string descripcion)
        {
            string consulta = "SELECT * FROM actuaci WHERE indice = @indice AND orden = @orden AND descripcion = @descripcion";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            parametros.Add(new Parametro(DbType.String, "orden", orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (ds.Rows.Count == 1)
                return obtenerInstanciaActuacionPredefinida(ds.Rows[0]);
            else return null;
        }

		/// <summary>
		/// descripcion is matched with LIKE, so a pattern that matches several rows returns null
		/// rather than the first row.
		/// </summary>
		public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, string descripcion)
        {
            string consulta = "SELECT * FROM actuaci WHERE descripcion like @descripcion";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (ds.Rows.Count == 1)
                return obtenerInstanciaActuacionPredefinida(ds.Rows[0]);
            else return null;
        }

		/// <summary>
		/// Both descripcion and tipo use LIKE. The result is returned only when exactly one row
		/// satisfies both patterns.
		/// </summary>
		public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, string descripcion, string tipo)
        {
            string consulta = "SELECT * FROM actuaci WHERE descripcion like @descripcion and tipo like @tipo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (ds.Rows.Count == 1)
                return obtenerInstanciaActuacionPredefinida(ds.Rows[0]);
            else return null;
        }

		/// <summary>
		/// Looks up the actuación by codigo with =. The result is null unless exactly one row comes
		/// back.
		/// </summary>
		public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, int codigoactuaci)
        {
            string consulta = "SELECT * FROM actuaci WHERE codigo = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "codigo", codigoactuaci));
            DataTable ds = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (ds.Rows.Count == 1)
                return obtenerInstanciaActuacionPredefinida(ds.Rows[0]);
            else return null;
        }

        /// <summary>
        /// Returns the first row's values in the same order as campos, or null when no row has that
        /// codigo. The field names are joined into the select list as given. This method obtains
        /// its connection through getCadenaConexion.
        /// </summary>
        internal object[] buscarActuacionPredefinidaCampos(string instancia, int numEmpresa, int codigo, string[] campos)
        {
            var sql = $"SELECT {string.Join(",", campos)} FROM actuaci WHERE codigo = @codigo";
            var parametros = new List<Parametro> {new Parametro() {nombre = "codigo", valor = codigo}};
            var dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
            if (dataTable.Rows.Count > 0) return dataTable.Rows[0].ItemArray;
            return null;
        }

        #endregion
	}
}
