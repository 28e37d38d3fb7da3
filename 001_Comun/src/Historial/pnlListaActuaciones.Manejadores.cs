/*
 * Event handlers that connect the list panel's buttons, grid, tabs and filters to its operations.
 * Buttons call the panel's actions directly, and the grid handlers keep the notes, tooltips and
 * date ordering in step with the rows. Tab and filter changes follow FiltrarEnSql: when it is true
 * they reload from the service, otherwise they filter the table already loaded.
 */
using System;
using System.Windows.Forms;
using Controles.IxraLix;
using DevExpress.XtraTab;

namespace Comun.Historial
{
    public partial class pnlListaActuaciones : MNUserControl
    {
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Nueva(null, null);
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void btnDocumentos_Click(object sender, EventArgs e)
        {
            AbrirDocumentos(false);
        }

        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            AbrirAdjuntos(false);
        }

        private void btnLinks_Click(object sender, EventArgs e)
        {
            AbrirLinks();
        }

        /// <summary>
        /// Muestra u oculta el panel de filtros.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            pnlFiltros.Visible = !pnlFiltros.Visible;
        }

        /// <summary>
        /// Does the same toggle as the filter button, so both stay consistent whichever one the
        /// user presses.
        /// </summary>
        private void mnuBuscar_Click(object sender, EventArgs e)
        {
            pnlFiltros.Visible = !pnlFiltros.Visible;
        }

        private void gridActuaciones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double clicks arrive with RowIndex -1 and are ignored.
            if (e.RowIndex >= 0)
                Modificar();
        }

        private void gridActuaciones_SelectionChanged(object sender, EventArgs e)
        {
            // Notes are refreshed first, then any SelectionChanged subscribers receive the current
            // grid's selected rows; the null check skips the call when nobody subscribed.
            CargarNotas();
            if (SelectionChanged != null)
                SelectionChanged(getCurrentGrid().SelectedRows);
        }

        /// <summary>
        /// El texto completo de la descripción se ve como ayuda de la celda.
        /// </summary>
        private void gridActuaciones_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // Only cells of the description column get a tooltip; a null value leaves the tooltip
            // empty.
            if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex].DataPropertyName == COLUMNA_DESCRIPCION)
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = e.Value?.ToString();
        }

        /// <summary>
        /// Ordenar por la fecha en el sentido contrario al de los datos cargados vuelve a cargarlos en ese orden,
        /// para que el límite de actuaciones mostradas se aplique a las primeras.
        /// </summary>
        private void grid_Sorted(object sender, EventArgs e)
        {
            // CampoOrdenacion gives the sorted column and its direction. For example, data loaded
            // by date descending and then sorted ascending by date triggers a reload, while
            // sorting any other column only reorders the rows in the grid.
            var ordenadoActual = CampoOrdenacion;
            if (ordenadoActual.Item1 == COLUMNA_DFECHAACT && ordenadoActual.Item2 != OrdenDfechaactDatosCargados)
                CargarActuaciones(true, true);
        }

        private void tabPestaña_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // With no page selected there is nothing to reload or filter.
            if (e.Page == null) return;
            // The tab's filters are set before reloading or filtering, so the result reflects the
            // newly selected tab.
            RecargarFiltrosPorTab(e.Page.Text);
            if (FiltrarEnSql)
                CargarActuaciones(true, true);
            else
                FiltrarTabla();
        }

        private void pnlFiltro1_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            if (FiltrarEnSql)
                CargarActuaciones(true, true);
            else
                FiltrarTabla();
        }

        /// <summary>
        /// A column shown or hidden changes the space the rest need, so the grid is readjusted.
        /// </summary>
        private void OnChangeVisibilidadColumnas(object sender, EventArgs e)
        {
            ReajustarRejilla();
        }
    }
}
