/*
 * Adapts grid data for the inherited Excel export. It builds export column descriptions from a
 * grid's visible columns, maps grid column classes to export column types, and classifies a
 * history table by the origins of its rows.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Auxiliar;
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Auxiliar.ExcelExport;

namespace Comun.Auxiliar
{
	/// <summary>
	/// Implementaciones propias para la exportación a Excel
	/// </summary>
	public class AuxExportadorExcel : Modelo.Auxiliar.ExportadorExcel
	{
		public static bool Exportar(GarraNix grid, DataTable datos = null)
		{
			// Without an explicit table the grid must be bound to a DataTable; otherwise nothing
			// is exported and false is returned.
			if (datos == null && (grid.DataSource == null || !(grid.DataSource is DataTable)))
				return false;

			if (datos == null)
				datos = (DataTable)grid.DataSource;

			List<Columna> columnas = new List<Columna>();

			foreach (IColumnaGrid columna in grid.Columnas) {
				if (!columna.Visible)
					continue;
				// Hidden columns are skipped, and the index is -1 when the column's Campo does not
				// exist in the table.
				var megustaexportar = new Columna() {
					ancho = columna.Ancho,
					cabecera = columna.Cabecera.ToString(),
					indice = datos.Columns.IndexOf(columna.Campo)
				};
				columnas.Add(megustaexportar);
			}

			return Exportar(datos, columnas, false);
		}

		/// <summary>
		/// Obtiene el tipo de datos según las URL de los adjuntos
		/// </summary>
		public static TipoExportacion ObtenerTipoExportacionHistorial(DataTable datos)
		{
			TipoExportacion tipoExportacion = TipoExportacion.NOS3;
			HashSet<string> origenes = new HashSet<string>();
			// DefaultView is used, so only rows passing the view's current filter count.
			foreach (DataRowView row in datos.DefaultView)
				origenes.Add("" + row["origen"]);

			// Example: origins {"1","0"} give Mix, {"1"} gives URL, and an empty table or one
			// without "1" gives NOS3; a null origen becomes an empty string through the
			// concatenation.
			var hayURL = origenes.Contains("1");
			if (origenes.Count > 1 && hayURL) {
				tipoExportacion = TipoExportacion.Mix;
			} else if (hayURL) {
				tipoExportacion = TipoExportacion.URL;
			} else
				tipoExportacion = TipoExportacion.NOS3;
			return tipoExportacion;
		}

		public static Modelo.Auxiliar.ExcelExport.Columna ObtenerColumnaExcel(IColumnaGrid columna, string tabla = "remesa")
		{
			TipoColumna tipo = TipoColumna.None;
			// The first matching grid column class decides the type; any other class exports as
			// None.
			if (columna is ColumnaGridFecha)
				tipo = TipoColumna.Fecha;
			else if (columna is ColumnaGridImagen)
				tipo = TipoColumna.Imagen;
			else if (columna is ColumnaGridNumero)
				tipo = TipoColumna.Numero;
			else if (columna is ColumnaGridMoneda)
				tipo = TipoColumna.Moneda;
			Modelo.Auxiliar.ExcelExport.Columna col = new Modelo.Auxiliar.ExcelExport.Columna(columna.Campo, columna.Cabecera + "", tabla, tipo);
			col.Visible = columna.Visible;
			return col;
		}
	}
}
