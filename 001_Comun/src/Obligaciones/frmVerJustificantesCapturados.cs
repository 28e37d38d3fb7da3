/*
 * Shows, read-only, the rows of a clientesoblig table whose id is in a comma-separated id string,
 * listing client, NIF, model and date through a filtered DataView. Both buttons close the dialog
 * with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Comun.Obligaciones
{
    /// <summary>
    /// Muestra las obligaciones a las que se les ha capturado justificante: las filas de clientesoblig cuyo id está en
    /// idsDetalles (lista de ids separados por comas).
    /// </summary>
    public class frmVerJustificantesCapturados : Controles.IxraLix.BeltaLia
    {
        /// <summary>
        /// Single grid that shows the filtered view. It is built in code, not by a designer.
        /// </summary>
        private readonly DataGridView grid = new DataGridView();

        public frmVerJustificantesCapturados(DataTable clientesoblig, string idsDetalles)
        {
            Text = "Justificantes capturados";
            ClientSize = new System.Drawing.Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            DataView vista = new DataView(clientesoblig);
            // An empty or blank id string turns into "1 = 0", which matches no row, so there is
            // never an empty IN list. The ids are pasted into the expression as they are: "3,7,12"
            // becomes "id IN (3,7,12)". The string must therefore already be a valid list of ids.
            vista.RowFilter = string.IsNullOrWhiteSpace(idsDetalles) ? "1 = 0" : "id IN (" + idsDetalles + ")";

            grid.SetBounds(10, 10, 540, 265);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With auto-generation off, only the four columns below appear, whatever other columns
            // clientesoblig has.
            grid.AutoGenerateColumns = false;
            grid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Cliente", DataPropertyName = "icodcli", Width = 70 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "NIF", DataPropertyName = "dni", Width = 100 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Modelo", DataPropertyName = "ModOblig", Width = 100 });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { HeaderText = "Fecha", DataPropertyName = "fecha", Width = 100 });
            grid.DataSource = vista;

            // The one button carries DialogResult.OK, so clicking it closes the form with no
            // handler.
            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(475, 285), DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.AddRange(new Control[] { grid, btnAceptar });
            // The same button is both accept and cancel, so Enter and Esc both close the dialog
            // with OK.
            AcceptButton = btnAceptar;
            CancelButton = btnAceptar;
        }
    }
}
