/*
 * Shows a list of colours in a grid, one row per entry, with the first cell painted in the entry's
 * colour and the name, numeric colour value, field and id in the other cells (the last three
 * hidden). cargarColores fills lstColores from the service and the grid from it, and getNombre,
 * existeColor and existeNombre query that list. With EditOnDbleClick on, a double click or
 * cellEdit unlocks only the description column and records the row and the old name. Leaving the
 * cell then checks the new name against lstColores and lstModificados, records the change in
 * lstModificados and makes the grid read-only again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo;
using System.Drawing;
using System.Text.RegularExpressions;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlColores : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// Set by cargarColores from the colour type it was given.
        /// </summary>
        public string Tabla;
        /// <summary>
        /// Entries as loaded by cargarColores; renames are not written back here, only into
        /// lstModificados.
        /// </summary>
        private IList<combovalores> lstColores = new List<combovalores>();
        /// <summary>
        /// Entries renamed by the user, at most one per id, since an existing entry with that id is
        /// updated in place.
        /// </summary>
        public IList<combovalores> lstModificados = new List<combovalores>();
        /// <summary>
        /// Description of the row being edited, taken at double click; restored when the new name
        /// is empty or a duplicate.
        /// </summary>
        private string _previoValor;
        /// <summary>
        /// Row index of the edit in progress, used by CellLeave instead of the current row.
        /// </summary>
        private int fila;
        private bool _editOnDbleClick;

        private string _instancia = null;

        public pnlColores()
        {
            InitializeComponent();
        }

        public bool EditOnDbleClick
        {
            get { return _editOnDbleClick; }
            set
            {

                _editOnDbleClick = value;
                // Turning the flag off leaves the handlers attached; they do nothing because each
                // one checks _editOnDbleClick first.
                if (!value) return;
                gridColores.SelectionMode = DataGridViewSelectionMode.CellSelect;
                gridColores.DoubleClick += new EventHandler(GridColores_DoubleClick);
                gridColores.CellLeave += new DataGridViewCellEventHandler(GridColores_CellLeave);


            }
        }

        /// <summary>
        /// Reads the current row by column position (1 name, 2 colour value, 3 field, 4 id),
        /// matching the order addRow receives from cargarColores.
        /// </summary>
        public combovalores RowToCColor()
        {
            if (gridColores.CurrentRow == null) return null;

            combovalores combo = new combovalores();
            combo.valor = Convert.ToString(gridColores.CurrentRow.Cells[1].Value);
            combo.color = Convert.ToString(gridColores.CurrentRow.Cells[2].Value);
            combo.campo = Convert.ToString(gridColores.CurrentRow.Cells[3].Value);
            // The id must fit in Int16, or Convert throws OverflowException.
            combo.id = Convert.ToInt16(gridColores.CurrentRow.Cells[4].Value);

            return combo;
        }

        public void cargarColores(string instancia, Modelo.Conversores.Colores.IdTipos idtipo)
        {
            _instancia = instancia;
            Tabla = Modelo.Conversores.Colores.relacionTiposTabla[idtipo];

            lstColores = ServicioComun.GetColores(instancia, idtipo);
            int i = 0;
            // Rows are cleared first so that the counter i equals each new row's index, which
            // addRow relies on to paint the right row.
            gridColores.Rows.Clear();
            foreach (var c in lstColores)
            {
                string[] rows = new string[5] { "", c.valor, c.color, c.campo, c.id.ToString() };
                addRow(rows, i);
                i++;
            }
            gridColores.Refresh();
            // Moves the current cell back to the first row, since gridColores_RowsAdded leaves it
            // on the last row added.
            if (gridColores.Rows.Count > 0)
                gridColores.CurrentCell = gridColores[1, 0];
        }
        private Color getColorDesdeValor(string numColor)
        {
            return Modelo.Conversores.Colores.DelphiIntColorToColor(Convert.ToInt32(numColor), true, true);
        }
        /// <summary>
        /// Returns the hidden colour value of the row of the first selected cell, or null when
        /// nothing is selected.
        /// </summary>
        public int? getColorSeleccionado()
        {
            if (gridColores.SelectedCells.Count > 0)
            {
                int selectedRowIndex = gridColores.SelectedCells[0].RowIndex;
                return Convert.ToInt32(gridColores.Rows[selectedRowIndex].Cells["valorColor"].Value);
            }
            else return null;

        }

        /// <summary>
        /// Nombre por defecto con valor secuencial
        /// </summary>
        public string getNombre()
        {

            string nombreBase = "Nuevo";
            string numero = string.Empty;

            List<int> lst = new List<int>();
            bool cambioNombre = false;

            int numeroOrden = 0;

            // Only the loaded list is scanned, so names pending in lstModificados are not counted.
            foreach (var c in lstColores)
            {
                int num = 0;
                if (c.valor.StartsWith(nombreBase))
                {
                    cambioNombre = true;
                    // Takes the first run of digits anywhere in the name; with none, Value is
                    // empty, TryParse leaves 0 and the number is skipped.
                    numero = Regex.Match(c.valor, @"\d+").Value;
                    int.TryParse(numero != null ? numero.ToString() : null, out num);
                    if (num != 0)
                    {
                        lst.Add(num);
                    }
                }
            }

            // Starts at 1 if any name begins with the base, even a bare "Nuevo" with no number.
            numeroOrden = cambioNombre ? 1 : 0;

            if (lst.Count > 0)
            {
                lst.Sort();
                foreach (int i in lst)
                {
                    // Walks the sorted numbers and goes up by one while the next number is not
                    // above the candidate, so it stops at the first gap: with "Nuevo", "Nuevo(1)"
                    // and "Nuevo(3)", the list [1,3] gives 1, then 2, then stays 2, and the result
                    // is "Nuevo(2)".
                    numeroOrden += numeroOrden < i ? 0 : 1;
                }
            }

            return numeroOrden == 0 ? nombreBase : string.Format("{0}({1})", nombreBase, numeroOrden);
        }

        /// <summary>
        /// comprueba que existe un color con el mismo valor
        /// </summary>
        /// <param name="color"></param>
        /// <returns>Exite, NO existe </returns>
        public bool existeColor(string color)
        {
            return lstColores.Any(x => x.color == color);
        }


        private bool existeNombre(string nombre)
        {
            // A name counts as taken if it is in either list, which covers names given by earlier
            // renames.
            bool colores = lstColores.Where(x => x.valor == nombre).Select(x => x).Count() > 0;
            bool modificados = lstModificados.Where(x => x.valor == nombre).Select(x => x).Count() > 0;
            return colores || modificados;
        }




        #region DGVEvents

        /// <summary>
        /// Añade una fila y pinta la primera celda con su color
        /// </summary>
        /// <param name="valores"></param>
        /// <param name="numFila"></param>
        public void addRow(string[] valores, int numFila)
        {
            gridColores.Rows.Add(valores);
            // numFila must be the index of the row just added; valores[2] must parse as Int32.
            gridColores.Rows[numFila].Cells[0].Style.BackColor = getColorDesdeValor(valores[2]);
            
        }

        private void gridColores_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Fires for every added row during loading, so each Add moves the current cell to that
            // row's description.
            gridColores.CurrentCell = gridColores[1, e.RowIndex];
        }

        public void cellEdit(int rowindex)
        {
            gridColores.CurrentCell = gridColores[1, rowindex];

            // Runs the double-click logic directly so that edit mode can be started from code.
            GridColores_DoubleClick(this.gridColores, new DataGridViewCellEventArgs(gridColores.CurrentCell.ColumnIndex, gridColores.CurrentRow.Index));
        }



        private void GridColores_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (!_editOnDbleClick) return;
            if (gridColores.ReadOnly) return;

            // Commits the pending edit so the cell's Value holds the typed text before it is read.
            gridColores.EndEdit();
            string nuevoValor = "";
            if (!string.IsNullOrEmpty(Convert.ToString(gridColores.Rows[fila].Cells["descripcion"].Value)))
            {
                nuevoValor = gridColores.Rows[fila].Cells["descripcion"].Value.ToString();

                // Keeping the unchanged name is allowed even though it is already in lstColores.
                if (existeNombre(nuevoValor) && nuevoValor != _previoValor)
                {
                    MessageBox.Show("Ya existe un color con el mismo nombre", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    gridColores.Rows[fila].Cells["descripcion"].Value = _previoValor;
                    gridColores.ReadOnly = true;
                    return;
                }
            }
            else
            {
                // An empty description is not accepted; the old name is put back and recorded as
                // the value.
                nuevoValor = _previoValor;
                gridColores.Rows[fila].Cells["descripcion"].Value = _previoValor;
            }
            int id = Convert.ToInt16(gridColores.Rows[fila].Cells[4].Value);

            // Updates the entry already recorded for this id, or adds a copy of the current row
            // the first time it changes.
            combovalores combo = obtieneCbValor(id);
            if (combo != null)
                combo.valor = nuevoValor;
            else
                lstModificados.Add(RowToCColor());
            // Ends edit mode; the next double click unlocks the grid again.
            gridColores.ReadOnly = true;
        }

        private combovalores obtieneCbValor(int id)
        {
            combovalores cbValor = null;
            foreach (combovalores c in lstModificados)
            {
                if (c.id == id)
                {
                    cbValor = c;
                    break;
                }
            }
            return cbValor;
        }

        /// <summary>
        /// Al hacer el doble click permitimos que se pueda editar la columna de descrpción
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void GridColores_DoubleClick(object sender, EventArgs e)
        {
            if (!_editOnDbleClick) return;
            if (gridColores.SelectedCells[0] != descripcion.CellTemplate)
            {
                // Opens the grid for editing but keeps the colour columns read-only, so only the
                // description can change.
                gridColores.ReadOnly = false;
                gridColores.Columns["descripcion"].ReadOnly = false;
                gridColores.Columns["valorColor"].ReadOnly = true;
                gridColores.Columns["color"].ReadOnly = true;
                gridColores.BeginEdit(true);
                // Remembers the row and its name for CellLeave, which may run after the current
                // cell has moved.
                fila = gridColores.SelectedCells[0].RowIndex;
                _previoValor = gridColores.Rows[fila].Cells["descripcion"].Value.ToString();

            }
        }

        #endregion


    }
}
