using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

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

        /// <summary>
        /// Formateadores de celdas que añade un MNDataView, para quitarlos juntos.
        /// </summary>
        private readonly List<DataGridViewCellFormattingEventHandler> formateadoresDataView = new List<DataGridViewCellFormattingEventHandler>();

        public static Color colorSeleccionado = Color.FromArgb(179, 215, 243);

        /// <summary>
        /// Tamaño de letra de las rejillas según la configuración; null deja el de cada rejilla.
        /// </summary>
        public static int? FontSize { get; set; }

        /// <summary>
        /// Cabeceras sin bordes ni estilo visual del sistema, como el resto de la rejilla IxraLix.
        /// </summary>
        public static void setHeaderBorderStyle(DataGridView grid)
        {
            grid.EnableHeadersVisualStyles = false;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            grid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
        }

        public void asignarDataViewFormatter(DataGridViewCellFormattingEventHandler formateador)
        {
            formateadoresDataView.Add(formateador);
            CellFormatting += formateador;
        }

        public void clearDataViewFormatters()
        {
            foreach (DataGridViewCellFormattingEventHandler formateador in formateadoresDataView)
                CellFormatting -= formateador;
            formateadoresDataView.Clear();
        }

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
