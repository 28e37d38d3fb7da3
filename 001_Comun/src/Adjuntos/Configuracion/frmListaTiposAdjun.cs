/*
 * Edits the list of attachment types in a grid and writes changes only when Aceptar is pressed.
 * Cargar fills the grid from the service on Load and keeps each stored id in a hidden column.
 * Eliminar removes rows from the grid and queues the ids of stored ones. Guardar first deletes the
 * queued ids, then sends every remaining row that has a name to the service. Cancelar closes
 * without any service call, so removals and edits made in the grid are dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.Entidades.Generic.Adjuntos;

namespace Comun.Adjuntos.Configuracion
{
    /// <summary>
    /// Mantenimiento de los tipos de adjunto: nombre y, si se muestra, la subcarpeta donde se guardan los adjuntos del tipo.
    /// Con Aceptar se guardan los cambios.
    /// </summary>
    public class frmListaTiposAdjun : Form
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Button btnEliminar = new Button();
        private readonly Button btnAceptar = new Button();
        private readonly Button btnCancelar = new Button();
        /// <summary>
        /// Ids of stored types removed in the grid. They are deleted only when Guardar runs.
        /// </summary>
        private readonly List<int> eliminados = new List<int>();

        /// <summary>
        /// Both values are read once, when the form is created, and every service call uses them.
        /// </summary>
        private string instancia = AppContext.AppContext.instancia;
        private int numEmpresa = AppContext.AppContext.numEmpresa;

        /// <summary> Muestra la columna de la subcarpeta de cada tipo </summary>
        public bool MostrarRutaTipo { get; set; } = true;

        public frmListaTiposAdjun()
        {
            Text = "Tipos de adjunto";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 320);

            grid.SetBounds(8, 8, 404, 268);
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = true;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "id", Visible = false });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "nombre", HeaderText = "Nombre" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ruta", HeaderText = "Subcarpeta" });

            btnEliminar.Text = "&Eliminar";
            btnEliminar.SetBounds(8, 284, 90, 28);
            btnEliminar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnEliminar.Click += (s, e) => Eliminar();
            btnAceptar.Text = "&Aceptar";
            btnAceptar.SetBounds(226, 284, 90, 28);
            btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAceptar.Click += (s, e) => Guardar();
            btnCancelar.Text = "&Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.SetBounds(322, 284, 90, 28);
            btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton = btnCancelar;
            Controls.AddRange(new Control[] { grid, btnEliminar, btnAceptar, btnCancelar });

            Load += (s, e) => Cargar();
        }

        private void Cargar()
        {
            // Hiding the column keeps its cell values, so each loaded subfolder is still saved
            // back unchanged.
            grid.Columns["ruta"].Visible = MostrarRutaTipo;
            grid.Rows.Clear();
            foreach (tiposAdjun tipo in Modelo.Factorias.Servicios.ServicioAdjuntos.ObtenerTiposAdjun(instancia, numEmpresa))
                grid.Rows.Add(tipo.id, tipo.nombre, tipo.ruta);
        }

        private void Eliminar()
        {
            DataGridViewRow fila = grid.CurrentRow;
            // Does nothing when there is no current row or when the current row is the empty
            // add-row.
            if (fila == null || fila.IsNewRow) return;
            if (!MessageBoxHelper.Confirm(string.Format("¿Eliminar el tipo de adjunto {0}?", fila.Cells["nombre"].Value)))
                return;
            // Rows typed in by the user have no id, so removing them only drops the grid row.
            if (fila.Cells["id"].Value != null)
                eliminados.Add(Convert.ToInt32(fila.Cells["id"].Value));
            grid.Rows.Remove(fila);
        }

        private void Guardar()
        {
            // Queued deletions are sent first, then each remaining row is saved.
            foreach (int id in eliminados)
                Modelo.Factorias.Servicios.ServicioAdjuntos.EliminarTipoAdjun(instancia, numEmpresa, id);
            foreach (DataGridViewRow fila in grid.Rows)
            {
                // Rows with a blank name are skipped: they are neither saved nor deleted, so
                // blanking the name of a stored type leaves it as stored.
                if (fila.IsNewRow || string.IsNullOrWhiteSpace(Convert.ToString(fila.Cells["nombre"].Value)))
                    continue;
                tiposAdjun tipo = new tiposAdjun();
                // Rows that were not loaded from storage are sent with id 0.
                tipo.id = fila.Cells["id"].Value == null ? 0 : Convert.ToInt32(fila.Cells["id"].Value);
                // The name is trimmed before saving; the subfolder is sent exactly as typed.
                tipo.nombre = Convert.ToString(fila.Cells["nombre"].Value).Trim();
                tipo.ruta = Convert.ToString(fila.Cells["ruta"].Value);
                Modelo.Factorias.Servicios.ServicioAdjuntos.GuardarTipoAdjun(instancia, numEmpresa, tipo);
            }
            // Setting DialogResult closes a form opened with ShowDialog and tells the caller the
            // changes were saved.
            DialogResult = DialogResult.OK;
        }
    }
}
