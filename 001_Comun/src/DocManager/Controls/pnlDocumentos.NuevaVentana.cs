/*
 * Part of the document panel user control that turns menu clicks, scanner callbacks and grid mouse
 * events into calls to the panel's other methods. Imported files become attachments of either a
 * case file or a client, and the list is reloaded after each attachment is created. Excel export
 * sends the loaded data, plus the columns visible in the favourites grid, to a template form.
 * Mouse down, move and up on the grids share the fields dragBoxFromMouseDown, filasPrevias,
 * filasActuales and dragDropIniciado to decide between starting a drag of the selected rows and
 * restoring a multi-row selection.
 */
using Comun.Auxiliar;
using Modelo;
using Modelo.Auxiliar;
using static Modelo.Auxiliar.ExcelExport;
using ModeloCloudClienteServidor;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.DocManager.Controls
{
    public partial class pnlDocumentos : UserControl
    {
        /// <summary>
        /// Takes one or more paths, so a single scanned file can pass through the same route as a
        /// multi-file import. The esExpediente flag decides which record owns the attachments.
        /// </summary>
        void AceptarImportacion(params String[] ficheros)
        {
            if (esExpediente)
            {
                // The callback runs when an attachment is created and reloads the case file's
                // list, so new documents appear without a manual refresh.
                AdjuntoHelper.RealizarImportacionFicha(contexto, _inumexp, _iyear, ficheros, (object sender, AdjuntoHelper.AdjuntoCreadoParams args) =>
                {
                    Cargar(_inumexp, _iyear);
                }, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente, 
                false, null, _configuracion.bimpdocmuestracarpeta, null, true, null, false, false, null, false, false);
            }
            else
            {
                // For a client the year argument is -1, and the client code takes the place of the
                // case number.
                AdjuntoHelper.RealizarImportacionFicha(contexto, _icodcli, -1, ficheros, (object sender, AdjuntoHelper.AdjuntoCreadoParams args) =>
                {
                    Cargar(_icodcli);
                }, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, false, null, _configuracion.bimpdocmuestracarpeta, null, true, null, false, false, null, false, false);
            }
        }
        private void mnuFavorito_Click(object sender, EventArgs e)
        {
            MarcarFavorito();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ImprimirAction.Invoke();
        }

        private void mnuPropiedades_Click(object sender, EventArgs e)
        {
            modificarPropiedades();
        }

        private void copiarAFichaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopiarAFicha(false, null);
        }

        private void gridTodos_MouseClick(object sender, MouseEventArgs e)
        {
            // Cursor.Position is in screen coordinates, which is what ContextMenuStrip.Show
            // expects here.
            if (e.Button == MouseButtons.Right)
                menuContextualRejilla.Show(Cursor.Position);
        }

        void form_DocumentoEscaneado(object sender, string ruta)
        {
            AceptarImportacion(ruta);
        }

        private void menuContextualRejilla_Opening(object sender, CancelEventArgs e)
        {
            // Button states are worked out first, then the menu items are shown or hidden, each
            // time the menu is about to open.
            HabilitarBotones();
            MostrarOcultarOpcionesMenu();
        }

        private void mnuImportarAdjunto_Click(object sender, EventArgs e)
        {
            ImportarFichero();
        }

        private void mnuImportarCarpeta_Click(object sender, EventArgs e)
        {
            ImportarCarpeta();
        }

        private void mnuEscanear_Click(object sender, EventArgs e)
        {
            EscanearDocumento();
        }

        private void mnuIrAFicha_Click(object sender, EventArgs e)
        {
            IrAFicha(false, false);
        }

        private void mnuIrAHistorial_Click(object sender, EventArgs e)
        {
            IrAFicha(true, false);
        }

        private void mnuIrAEconomico_Click(object sender, EventArgs e)
        {
            IrAFicha(false, true);
        }

        private void mnuAsignarColor_Click(object sender, EventArgs e)
        {
            ModificarColorEnBloque();
        }

        public void ExportarAExcelPlantilla()
        {
            // The visible columns always come from gridFavoritos, whichever grid has focus.
            var columnasMostradas = frmExcelplantillas.ObtenerColumnasRejilla(gridFavoritos);

            var columnas = Columnas.Select(x => AuxExportadorExcel.ObtenerColumnaExcel(x, "controladjuntos")).ToList();

            // Nothing is exported when no column is visible or when neither data set is loaded.
            // When both exist, datos is chosen over datosBusqueda.
            if (columnasMostradas.Count() == 0 || (datos == null && datosBusqueda == null)) return;

            var datosExportar = datos == null ? datosBusqueda : datos;

            // The using block disposes the template form once its modal dialog closes.
            using (var form = new frmExcelplantillas(contexto, datosExportar, frmExcelplantillas.ModulosPerso.ControlAdjuntos, TipoExportacion.Datos, columnasMostradas, columnas))
            {
                if (form != null)
                    form.ShowDialog();
            }
        }

        private void gridDocumentos_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var hit = ((DataGridView)ultimoGridConFoco).HitTest(e.X, e.Y);


                // A press outside any row, such as on a header or empty space, clears the drag box
                // so no drag can start.
                if (hit.RowIndex != -1)
                {

                    // The drag box is centred on the press point. With a 4x4 DragSize and a press
                    // at (100,50), it spans (98,48) to (102,52).
                    var dragSize = SystemInformation.DragSize;
                    dragBoxFromMouseDown = new System.Drawing.Rectangle(new System.Drawing.Point(e.X - (dragSize.Width / 2),
                                                               e.Y - (dragSize.Height / 2)),
                                        dragSize);

                    // A press on a row that is already part of a multi-row selection keeps that
                    // selection in filasPrevias.
                    if (((DataGridView)ultimoGridConFoco).SelectedRows.Count > 1 && ((DataGridView)ultimoGridConFoco).SelectedRows.Contains(((DataGridView)ultimoGridConFoco).Rows[hit.RowIndex]))
                        filasPrevias = ((DataGridView)ultimoGridConFoco).SelectedRows;

                }
                else
                    dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        private void gridDocumentos_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // A drag starts only once the pointer leaves the box set on mouse down, so small
                // movements during a click are ignored.
                if (dragBoxFromMouseDown != Rectangle.Empty &&
                    !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // DoDragDrop blocks until the drop ends, so the flag stays true for the whole
                    // drag. The previous and current selections are discarded at this point.
                    dragDropIniciado = true;
                    filasActuales = null;
                    filasPrevias = null;
                    // The source grid and its ClaveRegistro are recorded before dragging starts,
                    // so the target can tell where the rows came from.
                    SetgridProcedenciaDragDrop(sender, ultimoGridConFoco.ClaveRegistro);
                    var dropEffect = ((DataGridView)ultimoGridConFoco).DoDragDrop(((DataGridView)ultimoGridConFoco).SelectedRows,
                                    DragDropEffects.Move);
                }
            }
            // The flag is cleared after every move, whether or not a drag took place.
            dragDropIniciado = false;
        }

        private void gridDocumentos_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var grid = (Controles.IxraLix.GarraNix)sender;
                var hit = grid.HitTest(e.X, e.Y);

                // If the right-clicked row is not selected, the selection is moved to that row
                // alone. The menu event then acts on the row under the cursor, and it fires only
                // when the click lands on a row.
                if (hit.RowIndex >= 0)
                {

                    var filaSeleccionada = grid.Rows[hit.RowIndex];
                    if (!filaSeleccionada.Selected)
                    {
                        foreach (DataGridViewRow row in grid.SelectedRows)
                        {
                            row.Selected = false;
                        }
                        grid.Focus();
                        filaSeleccionada.Selected = true;
                    }
                    if (filaSeleccionada.Selected)
                    {
                        if (RightClickMenu != null)
                            RightClickMenu(sender, e);
                    }
                }
            }
            else
            {
                // When a press ends without a drag and filasActuales is set, the old selection is
                // cleared while selectionchangedhabilitado is false, and then the rows in
                // filasActuales are selected again.
                if (!dragDropIniciado)
                {
                    if (filasActuales != null)
                    {
                        selectionchangedhabilitado = false;
                        foreach (DataGridViewRow row in filasPrevias)
                        {
                            row.Selected = false;
                        }
                        selectionchangedhabilitado = true;
                        filasPrevias = null;
                        foreach (DataGridViewRow row in filasActuales)
                        {
                            row.Selected = true;
                        }
                    }
                }
                // All drag and selection state is reset on every non-right release, so the next
                // press starts fresh.
                filasActuales = null;
                filasPrevias = null;
                dragDropIniciado = false;
            }
        }

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
