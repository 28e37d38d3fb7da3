/*
 * Data access for the segclider, LinePrevSegCliDer, CuencliSegclider and actuPredefServicios
 * tables, with one read that joins into cuencli. Methods build a parameterized SQL string, get the
 * connection for the given instancia and numEmpresa from
 * Configuracion.ObtenerConfiguracion.getConexionEmpresa, and pass both to
 * FactoriaConexionSqlServer. Its write call returns a row count and its read call returns a
 * DataTable. Inserts hand back the new identity through an output parameter. The two
 * crearServiciosActuacion overloads copy the actuPredefServicios rows of one template code into
 * segclider, stamping each copy with either a client key or an inumexp/iyear key.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Modelo.DAOs.SegCliDerDao
{
	/// <summary>
	/// The class has no fields, so it keeps nothing between calls. The instancia and numEmpresa
	/// pair that every public method takes picks the database connection for that call.
	/// </summary>
	public class SegCliDerDaoSqlServer
	{
		#region Métodos SegClider

		public int crearSegclider(string instancia, int numEmpresa, segclider segclider)
		{
			String query = 
			" INSERT INTO [segclider] " +
			"  (" +
			"      icodcli," +
			"      dfechaact," +
			"      linea," +
			"      unidades," +
			"      descripcion," +
			"      fecha," +
			"      tipounidad," +
			"      preciounidad," +
			"      dcto," +
			"      notas," +
			"      campo1," +
			"      campo2," +
			"      campo3," +
			"      campo4," +
			"      campo5," +
			"      campo6," +
			"      referencia," +
			"      facturar," +
			"      ctaingreso," +
			"      ctaiva," +
			"      ctairpf," +
			"      fimporte," +
			"      idcontrolmutua," +
			"      idlineprevcobros," +
			"      indicehono," +
			"      ordenhono," +
			"      descriphono," +
			"      idarticulo," +
			"      bhonoarticulo," +
			"      bhonoactu," +
			"      icodigoactupredef," +
			"      inumexp," +
			"      iyear," +
			"      dfechaactexp," +
			"      lineaexp," +
			"      bselloteauto," +
			"      lote," +
			"      bmovstock," +
			"      idalmacen " +
			"  ) " +
			"  VALUES " +
			"  (" +
			"      @icodcli," +
			"      @dfechaact," +
			"      @linea," +
			"      @unidades," +
			"      @descripcion," +
			"      @fecha," +
			"      @tipounidad," +
			"      @preciounidad," +
			"      @dcto," +
			"      @notas," +
			"      @campo1," +
			"      @campo2," +
			"      @campo3," +
			"      @campo4," +
			"      @campo5," +
			"      @campo6," +
			"      @referencia," +
			"      @facturar," +
			"      @ctaingreso," +
			"      @ctaiva," +
			"      @ctairpf," +
			"      @fimporte," +
			"      @idcontrolmutua," +
			"      @idlineprevcobros," +
			"      @indicehono," +
			"      @ordenhono," +
			"      @descriphono," +
			"      @idarticulo," +
			"      @bhonoarticulo," +
			"      @bhonoactu," +
			"      @icodigoactupredef," +
			"      @inumexp," +
			"      @iyear," +
			"      @dfechaactexp," +
			"      @lineaexp," +
			"      @bselloteauto," +
			"      @lote," +
			"      @bmovstock," +
			"      @idalmacen " +
			"  )" +

			" SET @idRetorno = SCOPE_IDENTITY() ";

            // SET @idRetorno = SCOPE_IDENTITY() runs in the same batch as the INSERT, so it reads
            // the identity made by this insert and not one made by a trigger or another session.
            // The output parameter starts at 0 and is overwritten once the batch has run.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, segclider.crearParametros(), idRetorno);
            // Converts the identity that came back into an int. For example, a new row given
            // identity 1520 makes the method return 1520.
            return Convert.ToInt32(idRetorno.Value);
		}

		
		
		public void actualizarSegclider(string instancia, int numEmpresa, segclider segclider)
		{
			String query = 
			" UPDATE [segclider] SET" +
			"      icodcli = @icodcli," +
			"      dfechaact = @dfechaact," +
			"      linea = @linea," +
			"      unidades = @unidades," +
			"      descripcion = @descripcion," +
			"      fecha = @fecha," +
			"      tipounidad = @tipounidad," +
			"      preciounidad = @preciounidad," +
			"      dcto = @dcto," +
			"      notas = @notas," +
			"      campo1 = @campo1," +
			"      campo2 = @campo2," +
			"      campo3 = @campo3," +
			"      campo4 = @campo4," +
			"      campo5 = @campo5," +
			"      campo6 = @campo6," +
			"      referencia = @referencia," +
			"      facturar = @facturar," +
			"      ctaingreso = @ctaingreso," +
			"      ctaiva = @ctaiva," +
			"      ctairpf = @ctairpf," +
			"      fimporte = @fimporte," +
			"      idcontrolmutua = @idcontrolmutua," +
			"      idlineprevcobros = @idlineprevcobros," +
			"      indicehono = @indicehono," +
			"      ordenhono = @ordenhono," +
			"      descriphono = @descriphono," +
			"      idarticulo = @idarticulo," +
			"      bhonoarticulo = @bhonoarticulo," +
			"      bhonoactu = @bhonoactu," +
			"      icodigoactupredef = @icodigoactupredef," +
			"      inumexp = @inumexp," +
			"      iyear = @iyear," +
			"      dfechaactexp = @dfechaactexp," +
			"      lineaexp = @lineaexp," +
			"      bselloteauto = @bselloteauto," +
			"      lote = @lote," +
			"      bmovstock = @bmovstock," +
			"      idalmacen = @idalmacen " +
			"  WHERE" +
			"      id = @id ";

			
			int numeroFilasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, segclider.crearParametros());
		}

		/// <summary>
		/// Deletes one segclider row by id. This method sends no delete to LinePrevSegCliDer or
		/// CuencliSegclider rows that point at that id.
		/// </summary>
		public void eliminarSegclider(string instancia, int numEmpresa, int id)
		{
			String query = 			" DELETE [segclider] " +			" WHERE" +			"      id = @id ";

			var parametros = new List<Parametro>();parametros.Add(new Parametro(DbType.Int32,"id",id));
			int numeroFilasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
		}

		/// <summary>
		/// Reads by id and turns the first returned row into an entity with segclider.FromDataRow.
		/// Returns null when no row has that id.
		/// </summary>
		public segclider buscarSegclider(string instancia, int numEmpresa, int id)
		{
            String query = " SELECT * FROM [segclider] " + " WHERE" + "      id = @id ";

			List<Parametro> parametros = new List<Parametro>();parametros.Add(new Parametro(DbType.Int32,"id",id));
			DataTable resultadoConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

			if (resultadoConsulta.Rows.Count>0)
			{				DataRow registro = resultadoConsulta.Rows[0];				return segclider.FromDataRow(registro);
			}			else return null;
		}

		/// <summary>
		/// Lists the segclider rows attached to one client line, keyed by icodcli, dfechaact and
		/// linea. The date is compared with =, so the time part of dfechaact must match the stored
		/// value exactly. The result is a DataTable, possibly empty, not a list of entities.
		/// </summary>
		public DataTable getServiciosActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
		{
			String query =  "select * from segclider where icodcli = @icodcli and dfechaact = @dfechaact and linea = @linea ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli",  icodcli));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact",  dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea",  linea));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, null);
		}

		/// <summary>
		/// Same lookup, keyed by inumexp, iyear, dfechaactexp and lineaexp. These are the columns
		/// filled when services are created through the inumexp/iyear overload of
		/// crearServiciosActuacion.
		/// </summary>
		public DataTable getServiciosActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaactexp, int lineaexp)
		{
			String query = "select * from segclider where inumexp = @inumexp and iyear = @iyear and dfechaactexp = @dfechaactexp and lineaexp = @lineaexp ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaactexp", dfechaactexp));
			parametros.Add(new Parametro(DbType.Int32, "lineaexp", lineaexp));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, null);
		}
		
		/// <summary>
		/// Like the icodcli overload of getServiciosActuacion, but keeps only rows with facturar =
		/// 1.
		/// </summary>
		public DataTable getServiciosActuacionMarcaCobro(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
		{
			String query = "select * from segclider where icodcli = @icodcli and dfechaact = @dfechaact and linea = @linea and facturar = 1 ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, null);
		}

		/// <summary>
		/// Same filter as the case overload of getServiciosActuacion, limited to lines marked
		/// facturar = 1.
		/// </summary>
		public DataTable getServiciosActuacionMarcaCobro(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaactexp, int lineaexp)
		{
			String query = "select * from segclider where inumexp = @inumexp and iyear = @iyear and dfechaactexp = @dfechaactexp and lineaexp = @lineaexp and facturar = 1 ";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			parametros.Add(new Parametro(DbType.DateTime, "dfechaactexp", dfechaactexp));
			parametros.Add(new Parametro(DbType.Int32, "lineaexp", lineaexp));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, null);
		}

		public DataTable getServiciosActuPredef(string instancia, int numEmpresa, int icodigoactupredef)
		{
			String query = "select * from actuPredefServicios where icodactu=@icodactu ";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodactu", icodigoactupredef));
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, null);

		}

		/// <summary>
		/// Client-side entry point. It passes null for inumexp and iyear, so only the icodcli,
		/// dfechaact and linea columns get values in the copied rows.
		/// </summary>
		public void crearServiciosActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, int icodigoactupredef)
		{
			crearServiciosDesdeActuacionPredefinida(instancia, numEmpresa, icodcli, null, null, dfechaact, linea, icodigoactupredef);
		}

		/// <summary>
		/// Entry point for the inumexp/iyear key. icodcli is passed as null, and dfechaact and
		/// linea end up in dfechaactexp and lineaexp instead.
		/// </summary>
		public void crearServiciosActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int icodigoactupredef)
		{
			crearServiciosDesdeActuacionPredefinida(instancia, numEmpresa, null, inumexp, iyear, dfechaact, linea, icodigoactupredef);
		}
		
		/// <summary>
		/// Copies each template row of icodigoactupredef into segclider. When the read returns null
		/// or no rows, nothing is written. Columns left out of the INSERT list get no value from
		/// here, among them icodigoactupredef, idcontrolmutua, idarticulo and the hono and stock
		/// columns, so they take whatever the table defines for omitted columns.
		/// </summary>
		private void crearServiciosDesdeActuacionPredefinida(string instancia, int numEmpresa, int? icodcli, int? inumexp, int? iyear, DateTime? dfechaact, int? linea, int icodigoactupredef)
		{
			DataTable servicios = getServiciosActuPredef(instancia, numEmpresa, icodigoactupredef);
			if (servicios != null && servicios.Rows.Count > 0)
			{
				foreach (DataRow row in servicios.Rows)
				{
					// The statement text is the same on every pass; only the parameter values
					// change from one template row to the next.
					string query = "INSERT INTO segclider (icodcli, dfechaact, linea, unidades, descripcion, fecha, tipounidad, preciounidad, dcto, notas, campo1, campo2, campo3, campo4, campo5, campo6, referencia, facturar, ctaingreso, ctaiva, ctairpf, fimporte, inumexp, iyear, dfechaactexp, lineaexp) "
						+ "VALUES (@icodcli, @dfechaact, @linea, @unidades, @descripcion, @fecha, @tipounidad, @preciounidad, @dcto, @notas, @campo1, @campo2, @campo3, @campo4, @campo5, @campo6, @referencia, @facturar, @ctaingreso, @ctaiva, @ctairpf, @fimporte, @inumexp, @iyear, @dfechaactexp, @lineaexp)";

					List<Parametro> parametros = new List<Parametro>();
					// Key columns come in two groups. The client group (icodcli, dfechaact, linea)
					// is filled only when icodcli has a value. The other group (inumexp, iyear,
					// dfechaactexp, lineaexp) is filled only when both inumexp and iyear have
					// values, and it reuses dfechaact and linea. Example: icodcli 12 with linea 3
					// gives icodcli 12 and linea 3, with all four other keys null; inumexp 40 with
					// a year and a null icodcli gives the reverse.
					parametros.Add(new Parametro(DbType.Int32, "icodcli", (icodcli.HasValue? icodcli : null)));
					parametros.Add(new Parametro(DbType.DateTime, "dfechaact", (icodcli.HasValue? dfechaact : null)));
					parametros.Add(new Parametro(DbType.Int32, "linea", (icodcli.HasValue? linea : null)));
					parametros.Add(new Parametro(DbType.Int32, "inumexp", (inumexp.HasValue && iyear.HasValue) ? inumexp : null));
					parametros.Add(new Parametro(DbType.Int32, "iyear", (inumexp.HasValue && iyear.HasValue) ? iyear : null));
					parametros.Add(new Parametro(DbType.DateTime, "dfechaactexp", (inumexp.HasValue && iyear.HasValue) ? dfechaact : null));
					parametros.Add(new Parametro(DbType.Int32, "lineaexp", (inumexp.HasValue && iyear.HasValue) ? linea : null));
					// Value columns are copied from the template row through the
					// FactoriaConexionSqlServer getNullable helpers, typed column by column. The
					// exception is fecha, which is set to today's date with the time cut off by
					// DateTime.Now.Date, so all copies made on the same day share one fecha. Each
					// row is written by its own call to ejecutarConsultaEscritura.
					parametros.Add(new Parametro(DbType.Decimal, "unidades",  FactoriaConexionSqlServer.getNullableDecimal(row["unidades"])));					parametros.Add(new Parametro(DbType.String, "descripcion",  FactoriaConexionSqlServer.getNullableString(row["descripcion"])));					parametros.Add(new Parametro(DbType.DateTime, "fecha",  DateTime.Now.Date));					parametros.Add(new Parametro(DbType.String, "tipounidad",  FactoriaConexionSqlServer.getNullableString(row["tipounidad"])));					parametros.Add(new Parametro(DbType.Double, "preciounidad",  FactoriaConexionSqlServer.getNullableDouble(row["preciounidad"])));					parametros.Add(new Parametro(DbType.Double, "dcto",  FactoriaConexionSqlServer.getNullableDouble(row["dcto"])));					parametros.Add(new Parametro(DbType.String, "notas",  FactoriaConexionSqlServer.getNullableString(row["notas"])));					parametros.Add(new Parametro(DbType.String, "campo1",  FactoriaConexionSqlServer.getNullableString(row["campo1"])));					parametros.Add(new Parametro(DbType.String, "campo2",  FactoriaConexionSqlServer.getNullableString(row["campo2"])));					parametros.Add(new Parametro(DbType.String, "campo3",  FactoriaConexionSqlServer.getNullableString(row["campo3"])));					parametros.Add(new Parametro(DbType.String, "campo4",  FactoriaConexionSqlServer.getNullableString(row["campo4"])));					parametros.Add(new Parametro(DbType.DateTime, "campo5",  FactoriaConexionSqlServer.getNullableDateTime(row["campo5"])));					parametros.Add(new Parametro(DbType.DateTime, "campo6",  FactoriaConexionSqlServer.getNullableDateTime(row["campo6"])));					parametros.Add(new Parametro(DbType.String, "referencia",  FactoriaConexionSqlServer.getNullableString(row["referencia"])));					parametros.Add(new Parametro(DbType.Int16, "facturar",  FactoriaConexionSqlServer.getNullableShort(row["facturar"])));					parametros.Add(new Parametro(DbType.String, "ctaingreso",  FactoriaConexionSqlServer.getNullableString(row["ctaingreso"])));					parametros.Add(new Parametro(DbType.String, "ctaiva",  FactoriaConexionSqlServer.getNullableString(row["ctaiva"])));					parametros.Add(new Parametro(DbType.String, "ctairpf",  FactoriaConexionSqlServer.getNullableString(row["ctairpf"])));					parametros.Add(new Parametro(DbType.Double, "fimporte",  FactoriaConexionSqlServer.getNullableDouble(row["fimporte"])));					int numeroFilasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
				}
			}
		}
		
	#endregion
	#region Métodos LinePrevSegClider
	
		/// <summary>
		/// Inserts one link between a segclider row and an idlineprevcobros value and returns the
		/// link's identity, using the same SCOPE_IDENTITY output pattern as crearSegclider. The
		/// values are wrapped in a LinePrevSegCliDer so that its static crearParametros can build
		/// the parameter list.
		/// </summary>
		public int crearLinePrevSegclider(string instancia, int numEmpresa, int idsegclider, int idlineprevcobros)
		{
			String query = 
			" INSERT INTO [LinePrevSegCliDer] " +
			"  (" +
			"      idlineprevcobros," +
			"      idsegclider " +
			"  ) " +
			"  VALUES " +
			"  (" +
			"      @idlineprevcobros," +
			"      @idsegclider " +
			"  )" +

			" SET @idRetorno = SCOPE_IDENTITY() ";

            // Same output-parameter setup as in crearSegclider, starting at 0 and filled in after
            // the batch runs.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            LinePrevSegCliDer lineaPrev = new LinePrevSegCliDer();
            lineaPrev.idlineprevcobros = idlineprevcobros;
            lineaPrev.idsegclider = idsegclider;
            
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, LinePrevSegCliDer.crearParametros(lineaPrev), idRetorno);
            return Convert.ToInt32(idRetorno.Value);
		}

		
		
		/// <summary>
		/// The WHERE filters on idsegclider, not on id, so every link row of that segclider gets
		/// the new idlineprevcobros. idsegclider is written back with the value it already holds.
		/// When nothing matches, no row is created.
		/// </summary>
		public void actualizarLinePrevSegclider(string instancia, int numEmpresa, int idsegclider, int idlineprevcobros)
		{
			String query = 
			" UPDATE [LinePrevSegCliDer] SET" +
			"      idlineprevcobros = @idlineprevcobros," +
			"      idsegclider = @idsegclider " +
			"  WHERE" +
			"      idsegclider = @idsegclider ";

            LinePrevSegCliDer lineaPrev = new LinePrevSegCliDer();
            lineaPrev.idlineprevcobros = idlineprevcobros;
            lineaPrev.idsegclider = idsegclider;
            List<Parametro> parametros = LinePrevSegCliDer.crearParametros(lineaPrev);
			
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

        }

		/// <summary>
		/// The argument id is bound to idsegclider. The query returns only the id column of the
		/// matching link rows: one row per link, or an empty table when there are none.
		/// </summary>
		public DataTable buscarLinePrevSegclider(string instancia, int numEmpresa, int id)
		{

            String query = " SELECT id FROM [lineprevsegclider] " + " WHERE idsegclider = @idsegclider ";

			List<Parametro> parametros = new List<Parametro>();parametros.Add(new Parametro(DbType.Int32,"idsegclider",id));
			DataTable resultadoConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

			return resultadoConsulta;
		}

		/// <summary>
		/// Follows the CuencliSegCliDer link from a segclider id to cuencli, matching on the three
		/// columns icodcli, linea and dfecha. Returns facturado, inumfactura and yearfact for every
		/// linked cuencli row. A segclider with no link gives an empty table; several links give
		/// several rows.
		/// </summary>
		public DataTable buscarFacturaSegclider(string instancia, int numEmpresa, int id)
		{
			string query = "SELECT c.facturado,c.inumfactura,c.yearfact FROM cuencli c INNER JOIN CuencliSegCliDer cs ON " +
						   "c.icodcli = cs.icodclicuencli AND c.linea = cs.lineacuencli AND c.dfecha = cs.dfechacuencli " +
						   "WHERE cs.idsegclider = @idsegclider";

			List<Parametro> parametros = new List<Parametro>();parametros.Add(new Parametro(DbType.Int32,"idsegclider",id));
			DataTable resultadoConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
			
			return resultadoConsulta;
		}

		/// <summary>
		/// Returns the ids of the CuencliSegclider link rows for a segclider id. An empty table
		/// means no link row exists for it.
		/// </summary>
		public DataTable buscarCuencliSegclider(string instancia, int numEmpresa, int id)
		{

            String query = " SELECT id FROM [cuenclisegclider] " + " WHERE idsegclider = @idsegclider ";

			List<Parametro> parametros = new List<Parametro>();parametros.Add(new Parametro(DbType.Int32,"idsegclider",id));
			DataTable resultadoConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

			return resultadoConsulta;
		}
		
		/// <summary>
		/// Records that a segclider row belongs to the cuencli line identified by icodclicuencli,
		/// dfechacuencli and lineacuencli, the same three columns that buscarFacturaSegclider joins
		/// on. Returns the new link id through the SCOPE_IDENTITY output parameter.
		/// </summary>
		public int crearCuencliSegclider(string instancia, int numEmpresa, int idsegclider, int icodclicuencli, DateTime dfechacuencli, int lineacuencli)
		{
			String query = 
			" INSERT INTO [CuencliSegclider] " +
			"  (" +
			"      icodclicuencli," +
			"      dfechacuencli," +
			"      lineacuencli," +
			"      idsegclider " +
			"  ) " +
			"  VALUES " +
			"  (" +
			"      @icodclicuencli," +
			"      @dfechacuencli," +
			"      @lineacuencli," +
			"      @idsegclider " +
			"  )" +

			" SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

			// The values are wrapped in a CuencliSegCliDer so that its static crearParametros
			// names the parameters to match the VALUES list.
			CuencliSegCliDer cuenclisegclider = new CuencliSegCliDer();
			cuenclisegclider.idsegclider = idsegclider;
            cuenclisegclider.icodclicuencli = icodclicuencli;
            cuenclisegclider.dfechacuencli = dfechacuencli;
            cuenclisegclider.lineacuencli = lineacuencli;
            
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, CuencliSegCliDer.crearParametros(cuenclisegclider), idRetorno);
            return Convert.ToInt32(idRetorno.Value);
		}
	#endregion

		/// <summary>
		/// Sets only idcontrolmutua on one segclider row, where idconcepto is the row's id. Every
		/// other column keeps its value, unlike actualizarSegclider, which rewrites them all.
		/// </summary>
		public void ActualizarIdCobroMutuaSegclider(string instancia, int numEmpresa, int idconcepto, int idcontrolmutua)
		{
			String query = "UPDATE segclider SET idcontrolmutua = @idcontrolmutua WHERE id = @id";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idcontrolmutua", idcontrolmutua));
			parametros.Add(new Parametro(DbType.Int32, "id", idconcepto));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, null);
		}

		#region Métodos ActuPredefServicios

		/// <summary>
		/// Inserts a template service row under the code in icodActu and returns its identity with
		/// the same output-parameter pattern. crearServiciosActuacion later copies rows like this
		/// into segclider.
		/// </summary>
		public int crearActupredefservicios(string instancia, int numEmpresa, actuPredefServicios actuPredefServicios)
		{
			String query = 
			" INSERT INTO [actuPredefServicios] " +
			"  (" +
			"      icodActu," +
			"      unidades," +
			"      descripcion," +
			"      tipounidad," +
			"      preciounidad," +
			"      dcto," +
			"      notas," +
			"      campo1," +
			"      campo2," +
			"      campo3," +
			"      campo4," +
			"      campo5," +
			"      campo6," +
			"      referencia," +
			"      facturar," +
			"      ctaingreso," +
			"      ctaiva," +
			"      ctairpf," +
			"      fimporte," +
			"      indicehono," +
			"      ordenhono," +
			"      descriphono," +
			"      bhonoarticulo," +
			"      idArticulo " +
			"  ) " +
			"  VALUES " +
			"  (" +
			"      @icodActu," +
			"      @unidades," +
			"      @descripcion," +
			"      @tipounidad," +
			"      @preciounidad," +
			"      @dcto," +
			"      @notas," +
			"      @campo1," +
			"      @campo2," +
			"      @campo3," +
			"      @campo4," +
			"      @campo5," +
			"      @campo6," +
			"      @referencia," +
			"      @facturar," +
			"      @ctaingreso," +
			"      @ctaiva," +
			"      @ctairpf," +
			"      @fimporte," +
			"      @indicehono," +
			"      @ordenhono," +
			"      @descriphono," +
			"      @bhonoarticulo," +
			"      @idArticulo " +
			"  )" +

			" SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, actuPredefServicios.crearParametros(), idRetorno);
            return Convert.ToInt32(idRetorno.Value);
		}

		
		
		public void actualizarActupredefservicios(string instancia, int numEmpresa, actuPredefServicios actuPredefServicios)
		{
			String query = 
			" UPDATE [actuPredefServicios] SET" +
			"      icodActu = @icodActu," +
			"      unidades = @unidades," +
			"      descripcion = @descripcion," +
			"      tipounidad = @tipounidad," +
			"      preciounidad = @preciounidad," +
			"      dcto = @dcto," +
			"      notas = @notas," +
			"      campo1 = @campo1," +
			"      campo2 = @campo2," +
			"      campo3 = @campo3," +
			"      campo4 = @campo4," +
			"      campo5 = @campo5," +
			"      campo6 = @campo6," +
			"      referencia = @referencia," +
			"      facturar = @facturar," +
			"      ctaingreso = @ctaingreso," +
			"      ctaiva = @ctaiva," +
			"      ctairpf = @ctairpf," +
			"      fimporte = @fimporte," +
			"      indicehono = @indicehono," +
			"      ordenhono = @ordenhono," +
			"      descriphono = @descriphono," +
			"      bhonoarticulo = @bhonoarticulo," +
			"      idArticulo = @idArticulo " +
			"  WHERE" +
			"      id = @id ";

			
			int numeroFilasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, actuPredefServicios.crearParametros());
		}

		/// <summary>
		/// Deletes one template row by id. segclider rows already copied from it hold no reference
		/// to that id, so this statement leaves them as they are.
		/// </summary>
		public void eliminarActupredefservicios(string instancia, int numEmpresa, int id)
		{
			String query = 			" DELETE [actuPredefServicios] " +			" WHERE" +			"      id = @id ";

			var parametros = new List<Parametro>();parametros.Add(new Parametro(DbType.Int32,"id",id));
			int numeroFilasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
		}

		/// <summary>
		/// Turns the row with that id into an entity with actuPredefServicios.FromDataRow, or
		/// returns null when the id is absent.
		/// </summary>
		public actuPredefServicios buscarActupredefservicios(string instancia, int numEmpresa, int id)
		{
            String query = " SELECT * FROM [actuPredefServicios] " + " WHERE" + "      id = @id ";

			List<Parametro> parametros = new List<Parametro>();parametros.Add(new Parametro(DbType.Int32,"id",id));
			DataTable resultadoConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

			if (resultadoConsulta.Rows.Count>0)
			{				DataRow registro = resultadoConsulta.Rows[0];				return actuPredefServicios.FromDataRow(registro);
			}			else return null;
        }

        /// <summary>
        /// Lists every template row of one icodActu as a DataTable, which is empty when the code
        /// has no rows. It uses the same filter as getServiciosActuPredef but calls the read helper
        /// without the trailing null argument.
        /// </summary>
        public DataTable obtenerServiciosActuacionPredefinida(string instancia, int numEmpresa, int icodActu)
        {
            String query = @"select * from actuPredefServicios
								where icodActu = @icodActu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodActu", icodActu));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion
    }
}
