/*
 * Lets users rename grid column headers, keyed by a grid key. Stored campo/valor pairs are loaded
 * and copied onto the columns whose Campo matches. A double-click on a header then opens a dialog,
 * and the new text is saved and shown at once. A static map from each grid's ClaveRegistro to its
 * key is filled when labels are assigned and read by the double-click handler. Only grids that
 * have been through AsignarValoresEtiquetas can have header edits saved.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.AuxEtiquetas
{
    using static Modelo.Factorias.Servicios;
    public class AuxEtiquetasGarraNix
    {
        /// <summary>
        /// Shared by all grids for the life of the process and created on first use. The first key
        /// stored for a ClaveRegistro is kept, even if later calls pass a different claveGrid.
        /// </summary>
        private static Dictionary<string, string> clavesGrid;
        public static void AsignarValoresEtiquetas(string instancia, int numEmpresa, GarraNix grid, string claveGrid, List<IColumnaGrid> columnas)
        {
            //Comunes
            DataTable dt = ServicioComun.obtenerDatosComboValores(instancia, numEmpresa, claveGrid);
            Dictionary<string, string> listaEtiquetas = new Dictionary<string, string>();
            foreach (DataRow rowValores in dt.Rows)
            {
                string campo = Convert.ToString(rowValores["campo"]);
                string valor = Convert.ToString(rowValores["valor"]);
                // When campo repeats, the later row's valor wins: rows (nombre, "A") then (nombre,
                // "B") leave "B".
                if (!listaEtiquetas.ContainsKey(campo))
                    listaEtiquetas.Add(campo, string.Empty);
                listaEtiquetas[campo] = valor;
            }
            if (listaEtiquetas.Count > 0)
            {
                foreach (IColumnaGrid columna in columnas)
                {
                    // Columns with no Campo are skipped, and columns whose Campo has no stored
                    // label keep their current header.
                    if (Cadenas.strVacio(columna.Campo))
                        continue;
                    if (listaEtiquetas.ContainsKey(columna.Campo))
                        columna.Cabecera = listaEtiquetas[columna.Campo];
                }
            }
            AgregarEventoCambioEtiquetas(grid, claveGrid);
        }

        private static void AgregarEventoCambioEtiquetas(GarraNix grid, string claveGrid)
        {
            if (clavesGrid == null)
                clavesGrid = new Dictionary<string, string>();
            if (!clavesGrid.ContainsKey(grid.ClaveRegistro))
                clavesGrid.Add(grid.ClaveRegistro, claveGrid);
            // Removing the handler before adding it keeps a single subscription when this runs
            // again for the same grid, so one double-click opens one dialog.
            grid.ColumnHeaderMouseDoubleClick -= HeaderDobleClick;
            grid.ColumnHeaderMouseDoubleClick += HeaderDobleClick;
        }

        private static void HeaderDobleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int columnIndex = e.ColumnIndex;
            GarraNix grid = (GarraNix)sender;
            if (grid == null)
                return;
            // A ColumnIndex of -1 (the row-header cell) or any index beyond the columns is
            // ignored.
            if (columnIndex < 0 || columnIndex >= grid.Columns.Count)
                return;
            DataGridViewColumn columnError = grid.Columns[columnIndex];
            MostrarFormularioCambioEtiqueta(grid.ClaveRegistro, columnError);
        }

        private static void MostrarFormularioCambioEtiqueta(string claveRegistro, DataGridViewColumn columna)
        {
            // A grid whose ClaveRegistro was never registered here gets no dialog.
            if (claveRegistro == null || !clavesGrid.ContainsKey(claveRegistro))
                return;
            string claveGrid = clavesGrid[claveRegistro];
            using (var f = new Controles.frmCambiarLabel(columna.HeaderText))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The label is saved under the column's DataPropertyName, which is what is
                    // matched against campo on the next load. Instance and company come from
                    // AppContext, not from the values passed at load time. The header changes only
                    // after the save call returns.
                    ServicioComun.setComboValoresUsu(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, claveGrid, columna.DataPropertyName, f.Texto);
                    columna.HeaderText = f.Texto;
                }
            }
        }
    }
}
