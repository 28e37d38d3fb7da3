/*
 * Reads and writes user-defined custom fields, their tabs and their stored values in SQL Server.
 * Field definitions (PersoCampos) and tabs (PersoPestanas) use the common connection for
 * instancia, while values use the per-company connection for instancia and numEmpresa. Each method
 * builds SQL text and a list of Parametro and passes them to FactoriaConexionSqlServer's read,
 * write or scalar helpers. Rows come back through the Cargar/cargar mappers as persoCampos,
 * persoValores or persoPestanas. Value methods pick PersoValores or PersoValoresMul from an
 * esMultiple flag, and creation methods read the new identity back through an output parameter
 * filled by SCOPE_IDENTITY().
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPerso;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Conversores;

namespace Modelo.DAOs.PersoDao
{
	/// <summary>
	/// The class has no fields, so each call depends only on its arguments and on the connection
	/// strings the configuration returns for them.
	/// </summary>
	public class PersoDaoSqlServer
	{
		#region persoCampos

		/// <summary>
		/// Needs the id, idPestaña, columna, tipoCampo, etiqueta and visualizar columns. id,
		/// columna and tipoCampo go through .Value, so a null in any of them throws
		/// InvalidOperationException, while idPestana and visualizar fall back to 0. The remaining
		/// columns are read only when the table has them, which lets the same mapper handle both
		/// SELECT * results and the narrower join in the three-argument ObtenerPersoValores, which
		/// has valor but no marcaControl.
		/// </summary>
		public persoCampos CargarPersoCamposFromDataRow(DataRow fila)
		{
			persoCampos persoCampos = new persoCampos();
			persoCampos.id = FactoriaConexionSqlServer.getNullableInt(fila["id"]).Value;
			// The source column is spelled idPestaña, with ñ, but the property is idPestana.
			persoCampos.idPestana = FactoriaConexionSqlServer.getNullableInt(fila["idPestaña"]) ?? 0;
			persoCampos.columna = FactoriaConexionSqlServer.getNullableInt(fila["columna"]).Value;
			persoCampos.tipoCampo = FactoriaConexionSqlServer.getNullableInt(fila["tipoCampo"]).Value;
			persoCampos.etiqueta = FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
			persoCampos.visualizar = FactoriaConexionSqlServer.getNullableShort(fila["visualizar"]) ?? 0;

			if (fila.Table.Columns.Contains("info")) persoCampos.info = FactoriaConexionSqlServer.getNullableString(fila["info"]);
			if (fila.Table.Columns.Contains("valor")) persoCampos.valor = FactoriaConexionSqlServer.getNullableString(fila["valor"]);
			if (fila.Table.Columns.Contains("marcaControl")) persoCampos.marcaControl = FactoriaConexionSqlServer.getNullableShort(fila["marcaControl"]);
			// Defaults to 1 only when the column exists but holds null. When the column is absent,
			// orden keeps the entity's own default.
			if (fila.Table.Columns.Contains("orden")) persoCampos.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]) ?? 1;
			// Unlike the other columns, this one is converted directly, so a DBNull here throws
			// InvalidCastException instead of falling back to a default.
			if (fila.Table.Columns.Contains("esCampoFijo")) persoCampos.esCampoFijo = Convert.ToInt32(fila["esCampoFijo"]);

			return persoCampos;
		}

		private List<Parametro> crearParametrosCampo(persoCampos campo)
		{
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "id", campo.id));
			listaParametros.Add(new Parametro(DbType.Int32, "idPestana", campo.idPestana));
			listaParametros.Add(new Parametro(DbType.Int32, "tipoCampo", campo.tipoCampo));
			listaParametros.Add(new Parametro(DbType.String, "etiqueta", campo.etiqueta));
			listaParametros.Add(new Parametro(DbType.Int32, "columna", campo.columna));
			listaParametros.Add(new Parametro(DbType.Int16, "visualizar", campo.visualizar));
			listaParametros.Add(new Parametro(DbType.String, "info", campo.info));
			listaParametros.Add(new Parametro(DbType.Int16, "orden", campo.orden));
			listaParametros.Add(new Parametro(DbType.Int32, "esCampoFijo", campo.esCampoFijo));

			return listaParametros;
		}

		public int CrearCampo(string instancia, persoCampos campo)
		{
			string sql = @" INSERT INTO [PersoCampos]  (      idPestaña,      tipoCampo,      etiqueta,      columna,      visualizar,      marcaControl,      info,      orden,      esCampoFijo  )  VALUES  (      @idPestana,      @tipoCampo,      @etiqueta,      @columna,      @visualizar,      0,      @info,      @orden,      @esCampoFijo  )  SET @idRetorno = SCOPE_IDENTITY() ";

			// The initial 0 is overwritten by the statement. What the method returns is whatever
			// the command writes back into this output parameter.
			SqlParameter parOut = new SqlParameter();
			parOut.DbType = DbType.Int32;
			parOut.ParameterName = "@idRetorno";
			parOut.Value = 0;
			parOut.Direction = ParameterDirection.Output;

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosCampo(campo), parOut);
			return Convert.ToInt32(parOut.Value);
		}

		/// <summary>
		/// Setting marca to null hides the field from every filtered listing: ObtenerPersoCampos
		/// without obtenerTodos, ObtenerCampos without marcaControl, and the joined
		/// ObtenerPersoValores. The row itself is not deleted.
		/// </summary>
		public void MarcarCampo(string instancia, int idcampo, int? marca)
		{
			string sql = @"UPDATE PersoCampos SET marcaControl = @marca WHERE id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", idcampo));
			parametros.Add(new Parametro(DbType.Int32, "marca", marca));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
		}

		/// <summary>
		/// Moving a field to another tab is not possible here, since idPestana and marcaControl are
		/// not in the SET list even though the shared parameter list carries idPestana.
		/// </summary>
		public void ActualizarCampo(string instancia, persoCampos campo)
		{
			string sql = @"UPDATE PersoCampos SET tipoCampo = @tipoCampo, etiqueta = @etiqueta, columna = @columna, 
				visualizar = @visualizar, info = @info, orden = @orden, esCampoFijo = @esCampoFijo WHERE id = @id ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosCampo(campo));
		}

		/// <summary>
		/// Removes only the definition in the common database. Values stored under this idcampo in
		/// company databases are left untouched, and TieneValoresAsociados reports whether any
		/// exist.
		/// </summary>
		public void EliminarCampo(string instancia, int id)
		{
			string sql = @"DELETE FROM PersoCampos WHERE id = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
		}

		public DataTable ObtenerPersoCampos(string instancia, int idpestana = -1, bool procesarDatos = false, bool obtenerTodos = false)
		{
			List<Parametro> parametros = new List<Parametro>();
			string colsselect = "SELECT *";
			// A blank string in the obtenerTodos case lets the tab filter below start its own
			// WHERE instead of appending AND.
			string filtrowhere = obtenerTodos ? " " : " WHERE marcaControl is not null";

			if (idpestana != -1)
			{
				filtrowhere += (obtenerTodos ? " WHERE " : " AND ") + " idpestaña = @idpestana ";
				parametros.Add(new Parametro(DbType.Int32, "idpestana", idpestana));
			}

			if (procesarDatos)
			{
				// NOTA: este string proviene del ExtensionMethods type que se usa abajo para recrear los campos tipo id->descripción		
				string c6 = string.Format("(CASE WHEN tipoCampo = 1 THEN '{0}' ELSE '{1}' END)", ServicioPerso.TipoPersoCampo.Desplegable.ToDescription(), ServicioPerso.TipoPersoCampo.Texto.ToDescription());
				// The CASE is built from the inside out. c6 separates code 1 from everything else,
				// and each outer layer tests one more code. Tracing tipoCampo 2: c1 fails on 6, c2
				// on 5, c3 on 4, c4 on 3, and c5 matches, giving Fecha's description. A code
				// outside 1–6, such as 0, falls through to c6's ELSE and gets Texto's description.
				string c5 = string.Format("(CASE WHEN tipoCampo = 2 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Fecha.ToDescription(), c6);
				string c4 = string.Format("(CASE WHEN tipoCampo = 3 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Multiple.ToDescription(), c5);
				string c3 = string.Format("(CASE WHEN tipoCampo = 4 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.DesplegableSoloLectura.ToDescription(), c4);
				string c2 = string.Format("(CASE WHEN tipoCampo = 5 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Notas.ToDescription(), c3);
				string c1 = string.Format("(CASE WHEN tipoCampo = 6 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Decimal.ToDescription(), c2);

				// columna 1 maps to COMBO_COLUMNAS[1], 2 to COMBO_COLUMNAS[2], and any other
				// value, including null, to COMBO_COLUMNAS[0].
				string c0 = string.Format("(CASE WHEN columna = 1 THEN '{0}' ELSE '{1}' END)", ServicioPerso.COMBO_COLUMNAS[1], ServicioPerso.COMBO_COLUMNAS[0]);
				string z1 = string.Format("(CASE WHEN columna = 2 THEN '{0}' ELSE {1} END)", ServicioPerso.COMBO_COLUMNAS[2], c0);
				// In this shape tipoCampo and columna hold display text rather than numeric codes,
				// and a constant control column of 0 is added, so callers get a table ready for
				// display rather than raw codes.
				colsselect = string.Format("SELECT id, idpestaña, etiqueta, visualizar, cast({0} as varchar) as tipoCampo, cast({1} as varchar) as columna, 0 as control, marcaControl, info, orden, esCampoFijo ", c1, z1);
			}

			// id is the last sort key, so rows with equal orden and columna still come back in a
			// fixed order.
			string sql = string.Format(" {0} FROM PersoCampos {1} order by orden, columna, id ", colsselect, filtrowhere);
			DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
			return datos;
		}

		/// <summary>
		/// Tab ids are joined with "','" so that each sits inside its own quotes. For example, {3,
		/// 5} becomes "3','5" and then WHERE idpestaña in ('3','5'), which the server compares
		/// against the numeric column. The filters change with marcaControl: true also admits rows
		/// with no tab and skips the marcaControl test, while false keeps only rows whose
		/// marcaControl is set.
		/// </summary>
		public DataTable ObtenerCampos(string instancia, int[] idpestanas, bool soloVisibiles = false, bool marcaControl = false, bool procesarDatos = false)
		{
			string ids = String.Join("','", idpestanas.Select(x => x.ToString()).ToArray());

			string colsselect = "SELECT *";
			string filtrowhere = String.Format("WHERE idpestaña in ('{0}')", ids);

			if (marcaControl)
			{
				filtrowhere += " OR idpestaña is null";
			}
			else
				filtrowhere += " AND marcaControl is not null";

			filtrowhere += (soloVisibiles ? " AND visualizar = 1" : string.Empty);

			// This projection repeats the one in ObtenerPersoCampos, so a new tipoCampo code or
			// column label has to be added in both places.
			if (procesarDatos)
			{
				// NOTA: este string proviene del ExtensionMethods type que se usa abajo para recrear los campos tipo id->descripción		
				string c6 = string.Format("(CASE WHEN tipoCampo = 1 THEN '{0}' ELSE '{1}' END)", ServicioPerso.TipoPersoCampo.Desplegable.ToDescription(), ServicioPerso.TipoPersoCampo.Texto.ToDescription());
				string c5 = string.Format("(CASE WHEN tipoCampo = 2 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Fecha.ToDescription(), c6);
				string c4 = string.Format("(CASE WHEN tipoCampo = 3 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Multiple.ToDescription(), c5);
				string c3 = string.Format("(CASE WHEN tipoCampo = 4 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.DesplegableSoloLectura.ToDescription(), c4);
				string c2 = string.Format("(CASE WHEN tipoCampo = 5 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Notas.ToDescription(), c3);
				string c1 = string.Format("(CASE WHEN tipoCampo = 6 THEN '{0}' ELSE {1} END)", ServicioPerso.TipoPersoCampo.Decimal.ToDescription(), c2);

				string c0 = string.Format("(CASE WHEN columna = 1 THEN '{0}' ELSE '{1}' END)", ServicioPerso.COMBO_COLUMNAS[1], ServicioPerso.COMBO_COLUMNAS[0]);
				string z1 = string.Format("(CASE WHEN columna = 2 THEN '{0}' ELSE {1} END)", ServicioPerso.COMBO_COLUMNAS[2], c0);
				colsselect = string.Format("SELECT id, idpestaña, etiqueta, visualizar, cast({0} as varchar) as tipoCampo, cast({1} as varchar) as columna, 0 as control, marcaControl, info, orden, esCampoFijo ", c1, z1);
			}

			string sql = string.Format(" {0} FROM PersoCampos {1} order by orden, columna, id ", colsselect, filtrowhere);
			// No parameters are passed because every value is already written into the SQL text.
			DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, null, null);
			return datos;
		}

		/// <summary>
		/// Returns the first row matching id, or null when no row matches.
		/// </summary>
		public persoCampos buscarCampo(string instancia, int id)
		{
			string sql = @" SELECT * FROM [PersoCampos]  WHERE      id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);

			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				return CargarPersoCamposFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Selects the fields whose esCampoFijo value appears in persoCampos.PERSOCAMPOS_CONTRATOS,
		/// which is joined into an unquoted numeric IN list. For example, a list holding 1 and 2
		/// gives "esCampoFijo in (1,2)".
		/// </summary>
		public List<persoCampos> buscarCamposPersoContratos(string instancia)
		{
			string ids = string.Join(",", persoCampos.PERSOCAMPOS_CONTRATOS);
			string sql = string.Format("SELECT * FROM PersoCampos WHERE esCampoFijo in ({0})", ids);
			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, null, null);

			List<persoCampos> lista = new List<persoCampos>();
			foreach (DataRow fila in dt.Rows)
				lista.Add(CargarPersoCamposFromDataRow(fila));

			return lista;
		}
        #endregion

        #region perso Valores

        /// <summary>
        /// Every query in this file that feeds this mapper selects idCampo, codigo and valor. A
        /// null idCampo or codigo throws from .Value, while valor may be null.
        /// </summary>
        public persoValores CargarPersoValoresFromDataRow(DataRow fila)
		{
			persoValores p = new persoValores();
			p.idCampo = FactoriaConexionSqlServer.getNullableInt(fila["idCampo"]).Value;
			p.codigo = FactoriaConexionSqlServer.getNullableInt(fila["codigo"]).Value;
			p.valor = FactoriaConexionSqlServer.getNullableString(fila["valor"]);
			return p;
		}

		/// <summary>
		/// Used only by ActualizarValores, whose UPDATE binds all three names.
		/// </summary>
		private List<Parametro> crearParametrosValor(persoValores campo)
		{
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "idCampo", campo.idCampo));
			listaParametros.Add(new Parametro(DbType.Int32, "codigo", campo.codigo));
			listaParametros.Add(new Parametro(DbType.String, "valor", campo.valor));

			return listaParametros;
		}

		/// <summary>
		/// Obtiene totos los resultados de una vez, no usar para listados
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="codigo"></param>
		/// <returns></returns>
		public List<persoValores> ObtenerPersoValores(string instancia, int numEmpresa, long codigo, bool esMultiple = false)
		{
			// Returns every value stored for one record code across all fields. When esMultiple is
			// set, a single field can contribute several rows. An empty list means the record has
			// no values.
			string tablaValor = esMultiple ? "PersoValoresMul" : "PersoValores";
			List<persoValores> lista = new List<persoValores>();
			string sql = string.Format("SELECT idCampo, codigo, valor FROM {0} WHERE codigo = @codigo", tablaValor);
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "codigo", codigo));
			DataTable valores = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (valores.Rows.Count > 0)
			{
				foreach (DataRow filaValor in valores.Rows)
				{
					lista.Add(CargarPersoValoresFromDataRow(filaValor));
				}
			}
			return lista;
		}

		/// <summary>
		/// Obtiene totos los resultados de una vez, no usar para listados
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="codigo"></param>
		/// <returns></returns>
		public List<persoValores> ObtenerPersoValores(string instancia, int numEmpresa, long[] codigo, bool esMultiple = false)
		{
			string tablaValor = esMultiple ? "PersoValoresMul" : "PersoValores";
			List<persoValores> lista = new List<persoValores>();
			// The codes are written into the IN list as plain numbers, so {10, 20} becomes "codigo
			// IN (10,20)". That is why the parameter list stays empty.
			string sql = string.Format("SELECT idCampo, codigo, valor FROM {0} WHERE codigo IN ({1})", tablaValor, string.Join(",", codigo));
			List<Parametro> parametros = new List<Parametro>();
			DataTable valores = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (valores.Rows.Count > 0)
			{
				foreach (DataRow filaValor in valores.Rows)
				{
					lista.Add(CargarPersoValoresFromDataRow(filaValor));
				}
			}
			return lista;
		}

		/// <summary>
		/// Obtiene totos los resultados de una vez, no usar para listados
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="idpestana"></param>
		/// <param name="codigo"></param>
		/// <returns></returns>
		public List<persoCampos> ObtenerPersoValores(string instancia, int numEmpresa, int idpestana, long codigo, bool esMultiple = false)
		{
			// Returns definitions rather than persoValores. Every visible, marked field of the tab
			// is left-joined to its value for the code, so fields without a value still appear
			// with a null valor. With esMultiple, only type-3 fields are paired with
			// PersoValoresMul, and without it every other type is paired with PersoValores.
			string tablaValor = esMultiple ? "PersoValoresMul" : "PersoValores";
			string tipoCampo = " AND " + (esMultiple ? "tipoCampo = 3" : "tipoCampo != 3");

			List<persoCampos> lista = new List<persoCampos>();
			// The common database is addressed by name from the company connection. For example,
			// instancia "X" gives [XadvAboCom].[dbo].[PersoCampos].
			string bdCom = instancia + "advAboCom";
			string sql = string.Format(@"SELECT pC.id, idPestaña, tipoCampo, etiqueta, columna, visualizar, valor, info, orden, esCampoFijo 
					FROM [{0}].[dbo].[PersoCampos] pC
					LEFT JOIN {1} pV on pV.idCampo = pC.id AND pV.codigo = @codigo
					WHERE pC.idPestaña = @idpestana AND pC.visualizar = 1 AND pC.marcaControl is not null {2}
					ORDER BY orden ", bdCom.Replace("]", "]]"), tablaValor, tipoCampo);
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idpestana", idpestana));
			parametros.Add(new Parametro(DbType.Int64, "codigo", codigo));
			DataTable campos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
			if (campos.Rows.Count > 0)
			{
				foreach (DataRow filaCampo in campos.Rows)
				{
					// The joined row has valor but no marcaControl column, so the mapper fills
					// valor and leaves marcaControl unset.
					lista.Add(CargarPersoCamposFromDataRow(filaCampo));
				}
			}
			return lista;
		}

		/// <summary>
		/// Crea un registro de valor de campo personalizado en la tabla PersoValores para una empresa.
		/// Éste irá asociado a el id del campo, a el id del registro (formalizacion, expediente...) y al valor que escoja el usuario en su respectivo tipo de control, 
		/// puede ser una simple caja de texto o un combo.
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="idcampo"></param>
		/// <param name="codigo"></param>
		/// <param name="valor"></param>
		/// <param name="esMultiple"></param>
		public void CrearValor(string instancia, int numEmpresa, int idcampo, long codigo, string valor, bool esMultiple)
		{
			// Writes one row per call. BuscarValores reads several rows for the same idcampo and
			// codigo in PersoValoresMul back as a single string.
			string tablaValor = esMultiple ? "PersoValoresMul" : "PersoValores";
			string sql = string.Format(@" INSERT INTO [{0}] ", tablaValor) + @" (      idcampo,      codigo,      valor  )  VALUES  (      @idcampo,      @codigo,      @valor  ) ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idcampo", idcampo));
			parametros.Add(new Parametro(DbType.Int64, "codigo", codigo));
			parametros.Add(new Parametro(DbType.String, "valor", valor));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Returns null when no row matches. Without esMultiple only the first row is used; with
		/// it, every row's valor is joined with ';'. For example, rows "A", "B" and "C" give
		/// "A;B;C". Since the query has no ORDER BY, the parts follow the order the server returns.
		/// </summary>
		public persoValores BuscarValores(string instancia, int numEmpresa, int idcampo, long codigo, bool esMultiple)
		{
			string tablaValor = esMultiple ? "PersoValoresMul" : "PersoValores";
			string sql = string.Format(@" SELECT * FROM [{0}] WHERE idcampo = @idcampo AND codigo = @codigo ", tablaValor);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idcampo", idcampo));
			parametros.Add(new Parametro(DbType.Int64, "codigo", codigo));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			persoValores res = null;

			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				res = CargarPersoValoresFromDataRow(fila);

				// caso multiple
				if (esMultiple)
				{
					for (int i = 1; i < tabla.Rows.Count; i++)
					{
						// Convert.ToString turns a DBNull valor into an empty string, so rows "A",
						// null and "C" give "A;;C".
						res.valor = string.Format("{0};{1}", res.valor, Convert.ToString(tabla.Rows[i]["valor"]));
					}
				}
			}

			return res;
		}

		/// <summary>
		/// There is no esMultiple switch, so this always targets PersoValores. If no row exists for
		/// the idcampo and codigo pair, the UPDATE changes nothing and nothing is inserted.
		/// </summary>
		public void ActualizarValores(string instancia, int numEmpresa, persoValores pvalor)
		{
			string sql = @" UPDATE PersoValores SET valor = @valor WHERE idcampo = @idcampo AND codigo = @codigo ";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosValor(pvalor));
		}

		/// <summary>
		/// Removes every row for the pair. In PersoValoresMul, that clears all of a field's
		/// selected entries in one call.
		/// </summary>
		public void EliminarValores(string instancia, int numEmpresa, int idcampo, long codigo, bool esMultiple)
		{
			string tablaValor = esMultiple ? "PersoValoresMul" : "PersoValores";
			string sql = string.Format(@" DELETE FROM {0} WHERE idcampo = @idcampo AND codigo = @codigo ", tablaValor);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idcampo", idcampo));
			parametros.Add(new Parametro(DbType.Int64, "codigo", codigo));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

		/// <summary>
		/// Adds the row counts from both value tables for one field in the current company. For
		/// example, 2 rows in PersoValores and 0 in PersoValoresMul sum to 2, which returns true.
		/// </summary>
		public Boolean TieneValoresAsociados(string instancia, int numEmpresa, int idcampo)
		{
			string sql = @"SELECT SUM(C1) as res FROM 
					(
						SELECT COUNT(*) AS C1 FROM PersoValores WHERE idcampo = @idcampo
						UNION ALL
						SELECT COUNT(*) AS C1 FROM PersoValoresMul WHERE idcampo = @idcampo
					) as p1";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idcampo", idcampo));

			object cantidad = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

			// COUNT yields int and the SUM of ints stays int, so unboxing with (int) matches the
			// returned type. The DBNull check guards the case where the scalar helper returns no
			// number.
			return !(cantidad is DBNull) && ((int)cantidad > 0);
		}
		#endregion

		#region perso Pestanas

		/// <summary>
		/// id, entidad and tipopestana go through .Value and throw on null. The other columns are
		/// read only when present, which covers both SELECT * and the fixed column list of
		/// obtenerListaPestanasPerso.
		/// </summary>
		public persoPestanas cargarPersoPestanasDesdeDataRow(DataRow fila)
		{
			persoPestanas persoPestanas = new persoPestanas();
			persoPestanas.id = FactoriaConexionSqlServer.getNullableInt(fila["id"]).Value;
			persoPestanas.entidad = FactoriaConexionSqlServer.getNullableInt(fila["entidad"]).Value;
			persoPestanas.etiqueta = FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
			persoPestanas.tipoPestaña = FactoriaConexionSqlServer.getNullableInt(fila["tipopestana"]).Value;

			if (fila.Table.Columns.Contains("verEtiqColumnas")) persoPestanas.verEtiqColumnas = FactoriaConexionSqlServer.getNullableShort(fila["verEtiqColumnas"]);
			if (fila.Table.Columns.Contains("columna1")) persoPestanas.columna1 = FactoriaConexionSqlServer.getNullableString(fila["columna1"]);
			if (fila.Table.Columns.Contains("columna2")) persoPestanas.columna2 = FactoriaConexionSqlServer.getNullableString(fila["columna2"]);
			if (fila.Table.Columns.Contains("columna3")) persoPestanas.columna3 = FactoriaConexionSqlServer.getNullableString(fila["columna3"]);
			if (fila.Table.Columns.Contains("visualizar")) persoPestanas.visualizar = FactoriaConexionSqlServer.getNullableShort(fila["visualizar"]);
			// Falls back to 0 when the column exists but is null.
			if (fila.Table.Columns.Contains("columnas")) persoPestanas.columnas = FactoriaConexionSqlServer.getNullableInt(fila["columnas"]) ?? 0;
			return persoPestanas;
		}

		/// <summary>
		/// Feeds ActualizarPestana, whose UPDATE references every name in this list, including id
		/// and entidad in its WHERE.
		/// </summary>
		private List<Parametro> crearParametrosPestana(persoPestanas pestana)
		{
			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "id", pestana.id));
			listaParametros.Add(new Parametro(DbType.Int32, "entidad", pestana.entidad));
			listaParametros.Add(new Parametro(DbType.String, "etiqueta", pestana.etiqueta));
			listaParametros.Add(new Parametro(DbType.Int16, "verEtiqColumnas", pestana.verEtiqColumnas));
			listaParametros.Add(new Parametro(DbType.String, "columna1", pestana.columna1));
			listaParametros.Add(new Parametro(DbType.String, "columna2", pestana.columna2));
			listaParametros.Add(new Parametro(DbType.String, "columna3", pestana.columna3));
			listaParametros.Add(new Parametro(DbType.Int16, "visualizar", pestana.visualizar));
			listaParametros.Add(new Parametro(DbType.Int16, "tipopestana", pestana.tipoPestaña));

			return listaParametros;
		}

		/// <summary>
		/// Inserts only entidad, tipopestana and etiqueta, leaving every other column to the
		/// table's defaults. Instead of returning the new identity, it writes it into pestana.id,
		/// so the caller's object holds the id afterwards.
		/// </summary>
		public void CrearPestana(string instancia, persoPestanas pestana)
		{
			string sql = @" INSERT INTO [PersoPestanas]  (      entidad,      tipopestana,      etiqueta  )  VALUES  (      @entidad,      @tipopestana,      @etiqueta  )  SET @idRetorno = SCOPE_IDENTITY() ";

			List<Parametro> listaParam = new List<Parametro>();
			listaParam.Add(new Parametro(DbType.Int32, "entidad", pestana.entidad));
			listaParam.Add(new Parametro(DbType.String, "etiqueta", pestana.etiqueta));
			listaParam.Add(new Parametro(DbType.String, "tipopestana", pestana.tipoPestaña));

			SqlParameter parOut = new SqlParameter();
			parOut.DbType = DbType.Int32;
			parOut.ParameterName = "@idRetorno";
			parOut.Value = 0;
			parOut.Direction = ParameterDirection.Output;

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, listaParam, parOut);
			pestana.id = Convert.ToInt32(parOut.Value);
		}

		/// <summary>
		/// Both id and entidad must match, so a pestana whose entidad differs from the stored one
		/// updates no row.
		/// </summary>
		public void ActualizarPestana(string instancia, persoPestanas pestana)
		{
			string sql = @"UPDATE PersoPestanas SET verEtiqColumnas = @verEtiqColumnas, etiqueta = @etiqueta, columna1 = @columna1, columna2 = @columna2, 
				columna3 = @columna3, visualizar = @visualizar, tipopestana = @tipopestana WHERE id = @id AND entidad = @entidad";

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosPestana(pestana));
		}

		public void ActualizarPestana(string instancia, string listaIDs, short visibilidad)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int16, "visualizar", visibilidad));

			string[] idsLista = (listaIDs ?? string.Empty).Split(',');
			List<string> nombresParametros = new List<string>();
			for (int i = 0; i < idsLista.Length; i++)
			{
				nombresParametros.Add("@idLista" + i);
				parametros.Add(new Parametro(DbType.String, "idLista" + i, idsLista[i].Trim(' ', '\'')));
			}

			string sql = string.Format("UPDATE PersoPestanas SET visualizar = @visualizar WHERE id in ({0})", string.Join(", ", nombresParametros));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
		}

		public void EliminarPestana(string instancia, int idPestana)
		{
			string sql = @"DELETE FROM PersoPestanas WHERE id = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", idPestana));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
		}

        /// <summary>
        /// One pair of a record code and a tab id for which at least one value is stored.
        /// </summary>
        public class TieneDatosPersoDTO
        {
			public int codigo { get; set; }
			public int idPestana { get; set; }
		}

		/// <summary>
		/// Devuelve para que registros y en qué pestañas de la entidad (ej. facturas) hay datos en perso
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="ids"></param>
		/// <param name="codigo"></param>
		/// <returns></returns>
		public List<TieneDatosPersoDTO> obtenerPestanaTieneDatos(string instancia, int numEmpresa, List<int> ids, long codigo)
        {
			string sql = string.Format(@"SELECT P.codigo, T.idpestaña FROM [{0}advAboUsu{1}].dbo.persovalores P
									INNER JOIN
									(SELECT id, idpestaña FROM Persocampos WHERE idpestaña IN ({2})) T
									ON P.idcampo = T.id
									WHERE P.codigo = {3}
									GROUP BY P.codigo, T.idpestaña", (instancia ?? string.Empty).Replace("]", "]]"), numEmpresa, string.Join(" , ", ids), codigo);

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, null, null);

			List<TieneDatosPersoDTO> datos = new List<TieneDatosPersoDTO>();

			foreach(DataRow fila in dt.Rows)
            {
				TieneDatosPersoDTO d = new TieneDatosPersoDTO();
				d.codigo = Convert.ToInt32(fila["codigo"]);
				d.idPestana = Convert.ToInt32(fila["idpestaña"]);
				datos.Add(d);
            }

			return datos;
        }

		/// <summary>
		/// Uses the same quoted IN list as ObtenerCampos, so {1, 4} gives "entidad in ('1','4')".
		/// The fixed column list matches what cargarPersoPestanasDesdeDataRow reads, apart from
		/// columnas.
		/// </summary>
		public DataTable obtenerListaPestanasPerso(string instancia, int[] entidades)
		{
			string ids = String.Join("','", entidades.Select(x => x.ToString()).ToArray());
			string sql = string.Format(@"SELECT id, entidad, etiqueta, verEtiqColumnas, columna1, columna2, columna3, visualizar, tipopestana FROM PersoPestanas WHERE entidad in ('{0}') ", ids);
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, null, null);
		}

		/// <summary>
		/// Returns the tab with this id, or null when none exists.
		/// </summary>
		public persoPestanas buscarPestana(string instancia, int id)
		{
			string sql = @" SELECT * FROM [PersoPestanas]  WHERE      id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros, null);

			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				return cargarPersoPestanasDesdeDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Matches on both entidad and the exact etiqueta. When several tabs share the pair, the
		/// first row returned is used; when none match, the result is null.
		/// </summary>
		public persoPestanas buscarPestana(string instancia, int entidad, string etiqueta)
		{
			string sql = @" SELECT * FROM [PersoPestanas]  WHERE      entidad = @entidad and etiqueta=@etiqueta ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "entidad", entidad));
			parametros.Add(new Parametro(DbType.String, "etiqueta", etiqueta));
			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];
				return cargarPersoPestanasDesdeDataRow(fila);
			}
			else
				return null;
		}
        #endregion

        /// <summary>
        /// Maintains a counter field (idContador) holding, for every record of the named table, how
        /// many of the fields in idsFechas have a non-empty value. Only "clientes", "expedien" and
        /// "oporcli" are mapped to an alias and a code expression. An empty tabla returns before
        /// anything runs.
        /// </summary>
        public void CrearContador(string instancia, int numEmpresa, string tabla, int idContador, List<int> idsFechas, int tipoBD)
        {
            if (string.IsNullOrEmpty(tabla))
                return;

            string codigo = "", filtro = "";
            switch (tabla)
            {
                case "clientes":
                    tabla = "clientes C";
                    codigo = "C.icodcli";
					// For clients, only rows whose tipobd matches tipoBD are seeded and counted.
					// The same filter text is appended inside the counting subquery as well.
					filtro = " AND C.tipobd IN (" + tipoBD + ")";
					break;

                case "expedien":
                    tabla = "expedien E";
                    // Composite code for records in this table. For example, inumexp 12 and iyear
                    // 5 give 12 * 1000 + 5 = 12005, which must match how the value rows store
                    // codigo for this table.
                    codigo = "(E.inumexp * 1000 + E.iyear)";
                    break;

                case "oporcli":
                    tabla = "oporcli O";
                    codigo = "O.icodopor";
                    break;
            }

            // Step one seeds a counter row with valor 0 for every record that has none yet. The
            // LEFT JOIN with "PV.idCampo IS NULL" keeps only the missing ones, so repeated calls
            // add no duplicates.
            string sql1 = @"INSERT PersoValores(idCampo, codigo, valor) 
									SELECT @idContador, " + codigo + @", 0
									FROM " + tabla + " LEFT JOIN PersoValores PV ON " + codigo + @" = PV.codigo AND PV.idcampo = @idContador
									WHERE PV.idCampo IS NULL" + filtro;

            // Step two overwrites each counter row with a count of that record's value rows in
            // idsFechas whose valor is neither null nor empty. For example, if record 12005 has
            // non-empty values in fields 4 and 9 and idsFechas is {4, 9, 11}, its valor becomes 2.
            string sql2 = string.Format(@"UPDATE PV SET valor = 
													(
														SELECT COUNT(*) 
														FROM PersoValores PV2 LEFT JOIN " + tabla + @" ON PV2.codigo = " + codigo + @" 
														WHERE ISNULL(PV2.valor, '') <> '' AND PV2.idCampo IN ({0}) AND PV.codigo = " + codigo + filtro + @"
													) 
													FROM PersoValores PV
													WHERE idCampo = @idContador", String.Join(", ", idsFechas.ToStringArray()));

            if (!string.IsNullOrEmpty(sql1) && !string.IsNullOrEmpty(sql2))
            {
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "idContador", idContador));

                // The insert has to run before the update, because the update only rewrites
                // counter rows that already exist. Records without a seeded row would otherwise
                // get no counter.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql1, parametros);
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql2, parametros);
            }
        }

		/// <summary>
		/// Changes only the orden value. Because orden is the first sort key of the definition
		/// listings, this decides where the field appears in them.
		/// </summary>
		public void ActualizarOrden(string instancia, int idcampo, int orden)
		{
			string sql = @"UPDATE PersoCampos SET orden = @orden WHERE id = @id ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", idcampo));
			parametros.Add(new Parametro(DbType.Int32, "orden", orden));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
		}
	}
}
