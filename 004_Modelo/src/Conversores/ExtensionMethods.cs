/*
 * Converts values to text and back and adds helpers for WinForms controls, DataTables, WebForms
 * pages and child processes. ToPropertiesString and auxObtenerValor call each other recursively to
 * dump an object graph as text, and share a per-thread list of the objects being expanded so that
 * cycles stop. ToDescription maps an enum value to its Description attribute, and
 * DataSourceFromEnum and EnumInfo both build on it. The grid colouring overloads all funnel into
 * one method that hooks a CellPainting handler, so each call adds one more handler to the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using Modelo.DAOs.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System.Data;

namespace Modelo.Conversores
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Builds "(Type)[...]". Strings, value types, arrays and generic types are printed
		/// directly inside the brackets; any other object lists its public properties. For example,
		/// an object of a class Punto with X = 1 and a null int? Y gives "(Punto)[(Int32)X = 1,
		/// (Int32?)Y = &lt;null&gt;]".
		/// </summary>
		public static string ToPropertiesString(this object objeto)
		{
			string resultado = string.Format("({0})[", obtenerTextoTipo(objeto.GetType()));
			string separador = "";
			Type tipoObjeto = objeto.GetType();

            if (objeto is string || tipoObjeto.IsValueType || tipoObjeto.IsArray || tipoObjeto.IsGenericType)
                resultado += auxObtenerValor(objeto);
            else
            {
                // Obtenemos todas las propiedades
                foreach (MemberInfo member in objeto.GetType().GetMembers())
                {
                    // Properties whose getter throws are skipped silently, as are indexers,
                    // because GetValue with no index arguments throws for them.
                    if (member.MemberType == MemberTypes.Property)
                    {
                        try
                        {
                            PropertyInfo prop = (PropertyInfo) member;
                            object valor = prop.GetValue(objeto, null);
                            string textoValor = auxObtenerValor(valor);

                            resultado += string.Format("{0}({1}){2} = {3}", separador, obtenerTextoTipo(prop.PropertyType), prop.Name, textoValor);
                            separador = ", ";
                        }
                        catch (Exception) { }
                    }
                }
            }

            resultado += "]";
			return resultado;
		}

		/// <summary>
		/// Nullable&lt;T&gt; is shown as the underlying name plus "?", so int? prints as "Int32?";
		/// every other type prints its bare Name, such as "List`1".
		/// </summary>
		private static string obtenerTextoTipo(Type tipo)
		{
			if (tipo.IsGenericType && (tipo.GetGenericTypeDefinition() == typeof(Nullable<>)))
				return string.Format("{0}?", obtenerTextoTipo(Nullable.GetUnderlyingType(tipo)));
			else
				return tipo.Name;
		}


		/// <summary>
		/// This holds the reference objects currently being expanded on this thread, and it works
		/// as a stack. Because it is ThreadStatic, it starts null on every thread, so it is created
		/// lazily on first use.
		/// </summary>
		[ThreadStatic]
		private static List<object> objetosEnCurso;

		/// <summary>
		/// Renders one value and never throws. Null becomes "&lt;null&gt;", arrays become "{a, b}"
		/// with each element rendered recursively, and generic objects show only their open
		/// definition. Any other object is expanded through ToPropertiesString, and an exception
		/// becomes "&lt;Error: message&gt;".
		/// </summary>
		private static string auxObtenerValor(object valor)
		{
			string textoValor;
			try
			{
				if (valor != null)
				{
					Type tipo = valor.GetType();
					if (valor is String || tipo.IsValueType)
						textoValor = valor.ToString();
					else
					if (tipo.IsArray)
					{
						textoValor = "{";
						string separador = "";
						Array array = (Array)valor;
						foreach (object objetoArray in array)
						{
							textoValor += separador + auxObtenerValor(objetoArray);
							separador = ", ";
						}
						textoValor += "}";
					}
					else
						if (tipo.IsGenericType)
						{
							textoValor = string.Format("<{0}>", tipo.GetGenericTypeDefinition());
						}
						else
						{
							if (objetosEnCurso == null)
								objetosEnCurso = new List<object>();
							// If A has a property pointing back to A, the inner visit finds A
							// already on the stack and prints "<...>" instead of recursing
							// forever.
							if (objetosEnCurso.Any(o => ReferenceEquals(o, valor)))
								textoValor = "<...>";
							else
							{
								objetosEnCurso.Add(valor);
								try
								{
									textoValor = valor.ToPropertiesString();
								}
								finally
								{
									// The entry is popped in finally so the stack stays balanced
									// even if the expansion throws.
									objetosEnCurso.RemoveAt(objetosEnCurso.Count - 1);
								}
							}
						}
				}
				else
					textoValor = "<null>";
			}
			catch (Exception ex)
			{
				textoValor = "<Error: " + ex.Message + ">";
			}
			return textoValor;
		}

		public static string ToDescription(this Enum en)
		{
			Type type = en.GetType();

			// Flag combinations or undefined values produce a ToString with no matching member,
			// such as "A, B" or "7", and those fall through to the plain ToString.
			MemberInfo[] memInfo = type.GetMember(en.ToString());

			if (memInfo != null && memInfo.Length > 0)
			{
				object[] attrs = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

				if (attrs != null && attrs.Length > 0)
					return ((System.ComponentModel.DescriptionAttribute)attrs[0]).Description;
			}

			return en.ToString();
		}

		/// <summary>
		/// This searches every public field of T for a Description attribute equal to the text. The
		/// match is case-sensitive. If no field matches, defaultValue is returned. If two fields
		/// share the description, SingleOrDefault throws InvalidOperationException.
		/// </summary>
		public static T EnumFromDescription<T>(this string description, T defaultValue) 
		{
			var type = typeof(T);
			var fields = type.GetFields();
			var field = fields
				.SelectMany(f => f.GetCustomAttributes(
					typeof(System.ComponentModel.DescriptionAttribute), false), (
						f, a) => new { Field = f, Att = a })
				.SingleOrDefault(a => ((System.ComponentModel.DescriptionAttribute)a.Att)
					.Description == description);
			return field == null ? defaultValue : (T)field.Field.GetRawConstantValue();
		}

		public static T EnumFromInt<T>(this int valor, T defaultValue) 
		{
			// Enum.Parse accepts numeric strings even for values the enum does not define, so 99
			// yields an enum holding 99 rather than defaultValue.
			return EnumFromString<T>(valor.ToString(), defaultValue);
		}

		public static T EnumFromString<T>(this string valor, T defaultValue) {
			T resultado;
            try
            {
				// Parsing ignores case. Any failure, such as a null, empty or unknown name, or T
				// not being an enum, returns defaultValue.
				resultado = (T)Enum.Parse(typeof(T), valor, true);
			} catch {
				resultado = defaultValue;
			}
			return resultado;
		}

		public static string[] ToStringArray(this List<int> list)
		{
			string[] retVal = new string[list.Count];

			for (int i = 0; i < list.Count; i++)
				retVal[i] = list[i].ToString();

			return retVal;
		}

		public static string ToJSON<T>(this T obj) where T : class
		{
			// The serializer is built for the static type T, so a derived instance is written as
			// its declared type. The JSON bytes are decoded as UTF-8 text.
			DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.WriteObject(stream, obj);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public static T FromJSON<T>(string json) where T : class
		{
			using (MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(json)))
			{
				DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));

				return serializer.ReadObject(stream) as T;
			}
		}

    /// <summary>
    /// Flattens every node in the tree into a dictionary keyed by Name. Union keeps two distinct
    /// nodes that share a name, and ToDictionary then throws ArgumentException on the repeated key.
    /// </summary>
    public static Dictionary<string, TreeNode> TodosLosNodos(this TreeView arbol)
    {
      Dictionary<string, TreeNode> result = new Dictionary<string, TreeNode>();
      foreach (TreeNode nodo in arbol.Nodes)
        result = result.Union(nodo.TodosLosNodos()).ToDictionary(a => a.Key, b => b.Value);

      return result;
    }
    
    /// <summary>
    /// This works depth-first: the node itself is added first, then each child subtree is merged.
    /// The dictionary is rebuilt on each merge.
    /// </summary>
    public static Dictionary<string,TreeNode> TodosLosNodos(this TreeNode nodo)
    {
      Dictionary<string, TreeNode> result = new Dictionary<string,TreeNode>();
      result.Add(nodo.Name, nodo);
      foreach (TreeNode hijo in nodo.Nodes)
        result = result.Union(hijo.TodosLosNodos()).ToDictionary(a => a.Key, b => b.Value);

      return result;
    }

		/// <summary>
		/// If campoBackcolor is empty, nothing is hooked. Otherwise every call adds one
		/// CellPainting handler. The handler reads the row's colour field and, if
		/// campoActuRealizada is given, treats a value of 1 as done. It then picks between a
		/// hatched overlay, the fixed done or pending colours, and the row's own colour.
		/// </summary>
		public static void ActivarColoreadoFilas(this System.Windows.Forms.DataGridView grid, string campoBackcolor, bool modificarSiempre, string campoActuRealizada = null, bool mostrarColoresActu = false, bool mostrarTramado = false, string colorearActuRzda = "", string colorearActuPend = "")
		{
			if (string.IsNullOrEmpty(campoBackcolor))
				return;

			grid.CellPainting += (sender, e) =>
			{
				// Header rows arrive with RowIndex -1 and are ignored.
				if ((e.RowIndex < 0) || !(e.RowIndex < grid.Rows.Count))
					return;

				try
				{
					DataGridViewRow row = grid.Rows[e.RowIndex];
					if (!row.Visible)
						return;

					// This requires rows bound to a DataView. Any other bound item makes the cast
					// throw, and the catch below leaves default painting.
					DataRowView data = (DataRowView)row.DataBoundItem;

					if (data.DataView.Table.Columns.Contains(campoBackcolor))
					{
						int? backcolorDelphi = data[campoBackcolor].getNullableInt();
						// The value is null when no done-field is configured, and false when the
						// field is not 1. Both cases take the pending branch.
						bool? actuRealizada = !string.IsNullOrEmpty(campoActuRealizada) ? data[campoActuRealizada].getNullableInt() == 1 : (bool?)null;
						Color backColorColorActu = Colores.DelphiIntColorToColor(backcolorDelphi);

						if (actuRealizada == true)
						{
							if (!string.IsNullOrEmpty(colorearActuRzda) || (mostrarTramado  && !string.IsNullOrEmpty(campoActuRealizada)) || mostrarColoresActu)
							{
								// Hatching paints the cell by hand. It draws the background, then
								// a gray backward-diagonal pattern over a backing colour at alpha
								// 200, then the content. Setting Handled stops the grid repainting
								// over it.
								if (mostrarTramado)
								{
									Color tramadoColor = Color.FromArgb(255, 192, 192, 192);

									Rectangle cellBounds = e.CellBounds;
									e.PaintBackground(cellBounds, true);

									// The row colour backs the hatch only when mostrarColoresActu
									// is set and the colour differs from the hatch gray. Otherwise
									// the cell style's colour is used.
									Color backColor = Color.FromArgb(200, backColorColorActu != tramadoColor && mostrarColoresActu != false ? backColorColorActu : e.CellStyle.BackColor);
									using (HatchBrush brush =
														 new HatchBrush(HatchStyle.BackwardDiagonal, tramadoColor, backColor))
									{
										e.Graphics.FillRectangle(brush, cellBounds);
									}

									e.PaintContent(e.ClipBounds);
									e.Handled = true;
								}
								else
								if (!string.IsNullOrEmpty(colorearActuRzda))
									e.CellStyle.BackColor = Colores.DelphiColorToColor(colorearActuRzda);
								else
								if (mostrarColoresActu && !Colores.EsColorNeutro(backcolorDelphi))
									e.CellStyle.BackColor = backColorColorActu;
							}
						}
						else
						{
							// For pending rows, a fixed pending colour wins. Otherwise the row
							// colour is applied when it is non-neutral and colours are enabled, or
							// always when modificarSiempre is true.
							if (!string.IsNullOrEmpty(colorearActuPend))
								e.CellStyle.BackColor = Colores.DelphiColorToColor(colorearActuPend);
							else
							if ((mostrarColoresActu && !Colores.EsColorNeutro(backcolorDelphi)) || modificarSiempre)
								e.CellStyle.BackColor = backColorColorActu;
						}
					}
				}
				catch (Exception) { }
			};
		}
		public static void ActivarColoreadoFilas(this System.Windows.Forms.DataGridView grid, string campoBackcolor, bool modificarSiempre, bool mostrarColoresActu) {
			ActivarColoreadoFilas(grid, campoBackcolor, modificarSiempre, null, mostrarColoresActu);
		}

		public static void ActivarColoreadoFilas(this System.Windows.Forms.DataGridView grid, string campoBackColor, bool modificarSiempre)
		{
			// The null argument cannot bind to the bool overload, so this resolves to the full
			// method with all remaining options at their defaults.
			ActivarColoreadoFilas(grid, campoBackColor, modificarSiempre, null);
		}

		public static void ActivarColoreadoFilas(this System.Windows.Forms.DataGridView grid, string campoBackcolor)
		{
			ActivarColoreadoFilas(grid, campoBackcolor, false, null);
		}
		
		/// <summary>
		/// Carga un enumerado en un combo, sustituyendo el nombre del enumerado por la descripción, si existe. En caso
		/// contrario se mostrará el propio nombre del enumerado.
		/// </summary>
		/// <param name="self"></param>
		/// <param name="enumType"></param>
		public static void DataSourceFromEnum(this ComboBox self, Type enumType) {
			// With T as int, each enum value is unboxed to int. This requires an enum whose
			// underlying type is int; otherwise the cast throws InvalidCastException.
			self.DataSourceFromEnum<int>(enumType);
		}
		/// <summary>
		/// Carga un enumerado en un combo, sustituyendo el nombre del enumerado por la descripción, si existe. En caso
		/// contrario se mostrará el propio nombre del enumerado.
		/// </summary>
		/// <param name="self"></param>
		/// <param name="enumType"></param>
		public static void DataSourceFromEnum<T>(this ComboBox self, Type enumType, T[] Exclusiones = null) {
			if (!enumType.IsEnum)
				throw new ArgumentException("No se ha proporcionado un tipo enumerado");

			self.DisplayMember = "DisplayMember";
			self.ValueMember = "ValueMember";

			// Each item exposes DisplayMember, which is the Description text or the name, and
			// ValueMember, which is the value cast to T. Values found in Exclusiones are left out.
			self.DataSource = (from object value in Enum.GetValues(enumType)
												 where Exclusiones == null || !Exclusiones.Contains((T)value)
												 select new { DisplayMember = ((Enum)Enum.Parse(enumType, Enum.GetName(enumType, value))).ToDescription(), ValueMember = (T)value }).ToList();
		}

		/// <summary>
		/// coge de la tabla de sincronización del servidor el .
		/// select query from sincronizacion where tabla='' and instancia='' and frm = ''
		/// </summary>		
		/// <param name="self"></param>
		/// <param name="instancia"></param>
		/// <param name="frmname"></param>
		/// <param name="tabla"></param>
		public static void FillComboQueryPerso(this System.Windows.Forms.ComboBox self, string instancia, string frmname, string tabla) {

			// The current text is saved before Clear so the same entry can be reselected after
			// reloading.
			string elementoSeleccionado = self.Text;
			self.Items.Clear();
			self.Items.AddRange(ServicioComun.obtenerItemsCombo(instancia, frmname, tabla));
			
			// When the text was empty, the first item is selected. Otherwise the item equal to the
			// old text is selected, or none (-1) if it is gone.
			if (string.IsNullOrEmpty(elementoSeleccionado) && self.Items.Count > 0)
				self.SelectedIndex = 0;
			else
				self.SelectedIndex = self.Items.IndexOf(elementoSeleccionado);
		}


		/// <summary>
		/// Convertir una lista a un "datatable"
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="data"></param>
		/// <returns></returns>
		public static DataTable ToDataTable<T>(this IList<T> data) {
			// Columns come from the properties of the declared T, not of each item's runtime type.
			// Nullable types are unwrapped, because DataColumn does not accept Nullable<T>. An
			// empty list yields a table with columns and no rows.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
			DataTable table = new DataTable();
			//inicializar las columnas del datatable
			foreach (PropertyDescriptor prop in props)
				table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
			foreach (T item in data) {
				DataRow row = table.NewRow();
				foreach (PropertyDescriptor prop in props) {
					//Verificar caso de error SQL que no permitia null valores si es nulo en base de datos, aunque este definida la columna como nullable
					row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
				}
				table.Rows.Add(row);
			}
			return table;
		}

		/// <summary>
		/// Uniendo dos datatables innerjoin
		/// </summary>
		/// <param name="joinOn">Condición del join</param>
		public static DataTable Join(this DataTable t1, DataTable t2, Func<DataRow, DataRow, bool> joinOn) {
			// This is a nested-loop inner join: every t1 row is tested against every t2 row, so
			// the cost is rows(t1) × rows(t2). A t1 row with no match produces no output.
			var dataTable = new DataTable();

			// ADD THE COLUMNS
			foreach (DataColumn column in t1.Columns)
				dataTable.Columns.Add(column.ColumnName, column.DataType);

			//Add columns that are not in the first table
			foreach (DataColumn column in t2.Columns) {
				// A shared column name keeps t1's column and data type.
				if (dataTable.Columns[column.ColumnName] == null)
					dataTable.Columns.Add(column.ColumnName, column.DataType);
			}


			//Join Column Data
			foreach (var row1 in t1.Rows) {
				var matches = from t in t2.AsEnumerable()
											where joinOn((DataRow)row1, t)
											select t;

				foreach (var row2 in matches) {
					var row = dataTable.NewRow();
					//First Table
					foreach (DataColumn column in t1.Columns)
						row[column.ColumnName] = ((DataRow)row1)[column.ColumnName];
					//Second Table
					foreach (DataColumn column in t2.Columns)
						row[column.ColumnName] = ((DataRow)row2)[column.ColumnName];

					dataTable.Rows.Add(row);
				}
			}
			return dataTable;
		}

    /// <summary>
    /// Método auxiliar que permite mostrar cuadros de alerta Javascript desde un ascx
    /// </summary>
    /// <param name="pagina"></param>
    /// <param name="mensaje"></param>
    /// <param name="mostrarEnPadre"></param>
    /// <param name="ex"></param>
    public static void MostrarAlerta(this Page pagina, string mensaje, bool mostrarEnPadre, Exception ex)
    {
      if (string.IsNullOrEmpty(mensaje))
        return;
      
      if (ex != null)
      {
        mensaje = string.Format("{0}: {1}{2}", mensaje, Environment.NewLine, ex.Message);
        LogManager.RecordError(ex.ToString());
      }

      // Single quotes become double quotes, and the text is then JavaScript-encoded, so it can sit
      // inside the single-quoted alert('...') literal.
      mensaje = mensaje.Replace("'", "\"");
      mensaje = System.Web.HttpUtility.JavaScriptStringEncode(mensaje);
      if (mostrarEnPadre)
        mensaje = string.Format("if (window.opener) {{ window.opener.alert('{0}'); }}", mensaje);
      else
        mensaje = string.Format("alert('{0}');", mensaje);
      // ClientScriptManager registers one script per type and key pair, so with this fixed key
      // only the first alert registered on a page in a request is emitted.
      pagina.ClientScript.RegisterStartupScript(pagina.GetType(), "nadie_va_a_usar_este_nombre_de_script",
                                                mensaje, true);
    }

		/// <summary>
		/// Transforma una cadena en otra en Title case, asumiendo la cadena de entrada como en minúscula
		/// </summary>
		/// <param name="cadena">Cadena a transformar</param>
		/// <returns>String en camel case primera mayúscula</returns>
		public static void InputAndOutputToEnd(this System.Diagnostics.Process proceso, string entrada, ref string salida, ref string salidaError) {
			// Both reads start before any input is written. This stops the child blocking on a
			// full output pipe while this side is still writing. The process must already be
			// started with all three streams redirected.
			var tareaSalida = proceso.StandardOutput.ReadToEndAsync();
			var tareaError = proceso.StandardError.ReadToEndAsync();
			if (entrada != null) proceso.StandardInput.Write(entrada);
			// Closing stdin sends end-of-file, which lets the child finish, and Result then blocks
			// until both streams reach their end.
			proceso.StandardInput.Close();
			salida = tareaSalida.Result;
			salidaError = tareaError.Result;
		}

		public static string ToTitleCase(this string cadena) {
			// TextInfo.ToTitleCase leaves all-caps words unchanged, so the text is lowercased
			// first. For example, "HOLA MUNDO" becomes "Hola Mundo" under the current culture.
			return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cadena.ToLower());
		}

	}


	public static class EnumInfo
	{
		/// <summary>
		/// Holds one Dictionary&lt;TEnum, string&gt; per enum type, stored as object and cast back
		/// on read.
		/// </summary>
		private static Dictionary<Type, object> EnumDescriptionCache = new Dictionary<Type, object>();

		public static Dictionary<TEnum, string> GetDescriptionList<TEnum>() where TEnum : struct
		{
			Type enumType = typeof(TEnum);
			if (!enumType.IsEnum)
				throw new Exception("El tipo tiene que ser Enum");

			// Checking and filling happen under the same lock, so each enum type is built once.
			// Every caller receives the same dictionary instance, so a change by one caller is
			// seen by all.
			lock (EnumDescriptionCache)
			{
			if (EnumDescriptionCache.ContainsKey(enumType))
				return (Dictionary<TEnum, string>)EnumDescriptionCache[enumType];
			else
			{
				Dictionary<TEnum, string> result = new Dictionary<TEnum, string>();
				foreach (TEnum item in Enum.GetValues(enumType))
					result.Add(item, ((Enum)(object)item).ToDescription());

				EnumDescriptionCache[enumType] = result;
				return result;
			}
			}
		}
	}
}
