using System.Data;
using System.Drawing;

namespace Controles.IxraLix
{
    /// <summary>
    /// Rejilla con el estilo IxraLix y la columna de selección múltiple de los datos ("mnsel" o
    /// "selec").
    /// </summary>
    public class GarraNix : ExtendedDataGridView
    {
        public enum ETipoGrid
        {
            Clasico,
            DataGridView
        }

        public enum ETipoSeleccion
        {
            Simple,
            Multiple,
            MultipleImagenes
        }

        public static Color colorSeleccionado = Color.FromArgb(179, 215, 243);

        /// <summary>
        /// Tamaño de letra de las rejillas según la configuración; null deja el de cada rejilla.
        /// </summary>
        public static int? FontSize { get; set; }

        /// <summary>
        /// Añade a la tabla la columna booleana de selección ("selec" si así se indica, si no
        /// "mnsel") cuando es selección múltiple y la tabla aún no la tiene. Las filas que ya
        /// existen toman el valor por defecto.
        /// </summary>
        public static void AñadirColumnaSeleccionMultipleDataTable(DataTable tabla, bool esSeleccionMultiple = true, bool esColumnaSelec = false, bool valorDefecto = false)
        {
            if (tabla == null || !esSeleccionMultiple) return;
            string columna = esColumnaSelec ? "selec" : "mnsel";
            if (!tabla.Columns.Contains(columna))
                tabla.Columns.Add(new DataColumn(columna, typeof(bool)) { DefaultValue = valorDefecto });
        }
    }
}
