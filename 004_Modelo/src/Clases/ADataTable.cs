using System.Linq;
using System.Data;

namespace Modelo.Clases {
    /*
    * Clase para romper el problema de FillSchema de DataTable en el cliente.
    * http://msdn.microsoft.com/en-us/library/13y13ht8%28vs.90%29.aspx
    * Debido a que al rellenar un DataTable no tipado con FillSchema, este conversor de tipo de
    *   la columna no los respeta, se da la posibilidad de seleccionar un registro del DataTable.
    * Funciona porque FillSchema no vacia la table, por lo que pueden existir varios registros de
    *   la tabla y se referencian por medio de un Índice, que puede evolucionar dentro de la tabla.
    */
    public class ADataTable : DataTable {
		
		private int index = 0;
		
		/// <summary>
		/// Returns null when the table is empty or rows were removed so that the index now points
		/// past the end; the index itself is not reset here.
		/// </summary>
		public DataRow CurrentRow { 
			get { 
				if (Rows.Count > 0 && index < Rows.Count)
					return Rows[index];
				return null;
			} 
		}
		
		public bool PriorRow() {
			if (index == 0)
				return false;
			index--;
			return true;
		}
		
		public bool NextRow() {
			// On an empty table Count-1 is -1, so index 0 passes this check and moves to 1, past
			// the last row; CurrentRow then returns null.
			if (index == Rows.Count-1)
				return false;
			index++;
			return true;
		}
		
		public bool FirstRow() {
			if (index == 0)
				return false;
			index = 0;
			return true;
		}
		
		public bool LastRow() {
			if (Rows.Count == 0 || index == Rows.Count-1)
				return false;
			index = Rows.Count - 1;
			return true;
		}
		
		public void SelectRow(DataRow fila) {
			// A row that does not belong to this table falls back to the first row instead of
			// leaving the index at -1.
			index = Rows.IndexOf(fila);
			if (index == -1)
				index = 0;
		}
		
		/*
		 * SelectRow en que los parámetros los formamos como una serie de pares de campo valor.
		 * Me sirve por ejemplo porque en algunas tablas no he definidio las PrimaryKey.
		 * Por ejemplo: SelectRow("codEma", "EMP01", "CodDet", "1741450");
		 */ 
		public void SelectRow(params object[] pairs) {
			// Empty input, an odd number of arguments or a non-string field name leave the
			// selection unchanged.
			if (pairs.Count() == 0)
				return;
			if (pairs.Count() % 2 != 0)
				return;
			string filter = "";
			for(int i=0; i<pairs.Count(); i += 2) {
				if (pairs[i].GetType() != typeof(string))
					return;
				if (!string.IsNullOrEmpty(filter))
					filter += " AND ";
				string valor = System.Convert.ToString(pairs[i+1]) ?? "";
				// Single quotes in the value are doubled so the DataTable filter expression stays
				// valid, e.g. O'Neil becomes 'O''Neil'.
				filter += string.Format("{0} = '{1}'", (string)pairs[i], valor.Replace("'", "''"));
			}
			DataRow[] findRows = Select(filter);
			// With several matches the first one found by Select is chosen; with none the
			// selection is unchanged.
			if (findRows.Count() > 0) SelectRow(findRows[0]);
		}
    }
}
