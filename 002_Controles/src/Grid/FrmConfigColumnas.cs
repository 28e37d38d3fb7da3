using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Controles.Grid
{
    public partial class frmConfigColumnas : Form
    {
        #region Constantes

        public const string IDM_COLUMNAS = "Columnas";
        public const string IDM_COLUMNAS_BTNSUBIR = "Subir";
        public const string IDM_COLUMNAS_BTNBAJAR = "Bajar";
        public const string IDM_COLUMNAS_BTNDER = "Añadir columna";
        public const string IDM_COLUMNAS_BTNIZQ = "Quitar columna";
        public const string IDM_COLUMNAS_BTNDERTODOS = "Añadir todas las columnas";
        public const string IDM_COLUMNAS_BTNIZQTODOS = "Quitar todas las columnas";

        #endregion Constantes
        #region Variables

        private DataGridView grid;
        /// <summary>
        /// Counts every frozen column, hidden or visible. Aceptar uses it as the first DisplayIndex
        /// for the visible list, so frozen columns keep the leading positions.
        /// </summary>
        int columnasFijas = 0;

        #endregion Variables
        #region Constructores

        /// <summary>
        /// The grid must not be null: the Load handler reads its Columns and Aceptar writes back to
        /// the same column objects.
        /// </summary>
        public frmConfigColumnas(DataGridView grid)
        {
            InitializeComponent();
            // The list items are the grid's DataGridViewColumn objects, shown by HeaderText. That
            // is why Aceptar can cast them back and change the grid directly.
            lbxDisponibles.DisplayMember = lbxSeleccionadas.DisplayMember = "HeaderText";
            this.grid = grid;

            this.ConfiguraIdioma();
        }

        #endregion Constructores

        #region Métodos

        public void ConfiguraIdioma()
        {
            ToolTip t = new ToolTip();
            t.SetToolTip(btnSubir, IDM_COLUMNAS_BTNSUBIR);
            t.SetToolTip(btnBajar, IDM_COLUMNAS_BTNBAJAR);
            t.SetToolTip(btnDer, IDM_COLUMNAS_BTNDER);
            t.SetToolTip(btnIzq, IDM_COLUMNAS_BTNIZQ);
            t.SetToolTip(btnDerTodos, IDM_COLUMNAS_BTNDERTODOS);
            t.SetToolTip(btnIzqTodos, IDM_COLUMNAS_BTNIZQTODOS);
            
        }


        /// <summary>
        /// Frozen columns go into neither list, so this dialog never shows, hides or moves them.
        /// Hidden columns with an empty header are also left out and stay hidden.
        /// </summary>
        private void frmConfigColumnas_Load(object sender, EventArgs e)
        {
            List<DataGridViewColumn> columnas = new List<DataGridViewColumn>();

            //  Recorremos las columnas de la grid para determinar si son visibles o no
            foreach (DataGridViewColumn col in grid.Columns)
            {
                //  Si no es visible y es fija, la contamos como fija. Si no, y tiene cabecera, la añadimos a las disponibles
                if (!col.Visible)
                {
                    // Hidden frozen columns are counted as well, so the visible ones start after
                    // every frozen slot.
                    if (col.Frozen)
                        columnasFijas++;
                    else if (!String.IsNullOrEmpty(col.HeaderText))
                        lbxDisponibles.Items.Add(col);
                }

                //  Si es visibles, la añadimos a esta lista para ordenarla y mirar cuales son fijas
                else
                {
                    // Visible columns are collected first and then sorted, because grid.Columns is
                    // in creation order, not on-screen order.
                    columnas.Add(col);
                }
            }

            //  Recorremos cada columna visible en orden para añadirla a las fijas si la es y 
            //  a las seleccionables si no.
            foreach (DataGridViewColumn col in columnas.OrderBy(x => x.DisplayIndex))
            {
                // Frozen columns take the leading display positions, so they are only counted and
                // never listed.
                if (col.Frozen)
                {
                    columnasFijas++;
                }
                else
                {
                    lbxSeleccionadas.Items.Add(col);
                }
            }
        }

        /// <summary>
        /// Items are appended in their current order, or placed by text if the visible list has
        /// been sorted. The source list is cleared only after the loop, because changing a
        /// collection while looping over it throws.
        /// </summary>
        private void btnDerTodos_Click(object sender, EventArgs e)
        {
            //  Movemos todas las columnas disponibles a las seleccionables
            foreach (object o in lbxDisponibles.Items)
                lbxSeleccionadas.Items.Add(o);

            //  Vaciamos las disponibles
            lbxDisponibles.Items.Clear();
        }

        private void btnIzqTodos_Click(object sender, EventArgs e)
        {
            //  Movemos todas las columnas seleccionadas a las disponibles
            foreach (object o in lbxSeleccionadas.Items)
                lbxDisponibles.Items.Add(o);

            //  Vaciamos las seleccionadas
            lbxSeleccionadas.Items.Clear();
        }

        private void btnDer_Click(object sender, EventArgs e)
        {
            // Appends the column to the end of the visible list and keeps that list's current
            // selection rather than selecting the moved item.
            MoverBotonDerecha();
        }

        private void btnIzq_Click(object sender, EventArgs e)
        {
            MoverBotonIzq();
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            // The check for > 0 excludes both "no selection" (-1) and the first item, which cannot
            // move up.
            if (lbxSeleccionadas.SelectedIndex > 0)
            {
                // Al insertar con ListBox.Sorted habilitado la insercion no se realiza.
                // De esta manera nos nos va a afectar a la ordenacion e igualmente puedo insertar el campo en la posicion deseada.
                lbxSeleccionadas.Sorted = false;

                // Obtenemos el indice seleccionado
                int temp = lbxSeleccionadas.SelectedIndex;

                // Capturamos el item que vamos a subir
                var item = lbxSeleccionadas.SelectedItem;

                // Removemos el campo seleccionado
                lbxSeleccionadas.Items.Remove(item);

                //Insertar el elemento en una posicion anterior
                lbxSeleccionadas.Items.Insert(temp - 1, item);

                // Seleccionamos el campo que subimos
                lbxSeleccionadas.SelectedIndex = (temp - 1);
            }
        }

        /// <summary>
        /// Moves the selected item one place down. The last item and "no selection" are ignored.
        /// </summary>
        private void btnBajar_Click(object sender, EventArgs e)
        {
            //  Obtenemos el indice de item seleccionado
            int temp = lbxSeleccionadas.SelectedIndex;

            //  Comprobamos que no sea el ultimo item de la lista, y lo bajamos si no
            //  es.
            if (temp >= 0 && temp < (lbxSeleccionadas.Items.Count - 1))
            {
                //  Antes de cambiar de posición debemos deshabilitar la opcion
                //  de ordenacion en el ListBox.
                lbxSeleccionadas.Sorted = false;

                //  Guardamos el item que vamos a bajar
                object item = lbxSeleccionadas.SelectedItem;

                //  Eliminamos el item
                lbxSeleccionadas.Items.Remove(item);

                //  Insertamos el item en la posción inferior
                lbxSeleccionadas.Items.Insert(temp + 1, item);

                //  Seleccionamos el item que movimos
                lbxSeleccionadas.SelectedIndex = (temp + 1);
            }
        }

        private void lbxDisponibles_DoubleClick(object sender, EventArgs e)
        {
            MoverBotonDerecha();
        }

        private void lbxSeleccionadas_DoubleClick(object sender, EventArgs e)
        {
            MoverBotonIzq();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.Aceptar();
        }


        private void btnOrdAlfabDisp_Click(object sender, EventArgs e)
        {
            this.OrdenarAlfabeticamente(lbxDisponibles);
        }

        private void btnOrdAlfabSel_Click(object sender, EventArgs e)
        {
            this.OrdenarAlfabeticamente(lbxSeleccionadas);
        }

        /// <summary>
        /// Mueve el item seleccionado desde la lista "Columnas disponibles" 
        /// a la lista "Columnas visibles"
        /// </summary>
        private void MoverBotonDerecha()
        {
            //  Comprobamos que hay un item seleccionado
            if (lbxDisponibles.SelectedItem == null)
                return;

            //  Guardamos la posición del item seleccionado en la nueva lista
            int temp = lbxSeleccionadas.SelectedIndex;

            //  Guardamos el item seleccionado en la lista antigua
            object o = lbxDisponibles.SelectedItem;

            //  Eliminamos el item seleccionado de la lista antigua
            lbxDisponibles.Items.Remove(o);

            //  Ponemos el item seleccionado en la nueva lista
            lbxSeleccionadas.Items.Add(o);

            //  Restauramos la selección en la posición guardada
            if (temp < lbxSeleccionadas.Items.Count)
                lbxSeleccionadas.SelectedIndex = temp;
        }

        /// <summary>
        /// Mueve el item seleccionado desde la lista "Columnas visibles"
        /// a la lista "Columnas disponibles"
        /// </summary>
        private void MoverBotonIzq()
        {
            //  Comprobamos que hay un item seleccionado
            if (lbxSeleccionadas.SelectedItem == null)
                return;

            //  Guardamos la posición del item seleccionado en la lista antigua
            int temp = lbxSeleccionadas.SelectedIndex;

            //  Guardamos el item seleccionado en la lista antigua
            object o = lbxSeleccionadas.SelectedItem;

            //  Eliminamos el item seleccionado de la lista antigua
            lbxSeleccionadas.Items.Remove(o);

            //  Ponemos el item seleccionado en la nueva lista
            lbxDisponibles.Items.Add(o);

            //  Restauramos la selección en la posición guardada
            if (temp < lbxSeleccionadas.Items.Count)
                lbxSeleccionadas.SelectedIndex = temp;
        }


        private void Aceptar()
        {
            //  Comprobamos que al menos hay una columna en la 
            //  lista de columnas visibles
            if (lbxSeleccionadas.Items.Count == 0)
            {
                MessageBox.Show("Debe haber al menos una columna visible", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // btnAceptar's own DialogResult is Cancel. This handler therefore sets the result
                // itself: None keeps the dialog open, and OK below replaces the Cancel.
                DialogResult = DialogResult.None;
            }

            //  Aceptamos los cambios
            else
            {
                // Layout is suspended while many Visible and DisplayIndex values change, so the
                // grid updates once at the end.
                grid.SuspendLayout();

                //  Recorremos la lista de columnas seleccionada actualizando
                //  visualizaciones y posiciones a continuación de las fijas
                int i = columnasFijas;
                // List order becomes display order after the frozen columns. For example, with 2
                // frozen columns and three visible ones, the DisplayIndex values are 2, 3 and 4.
                foreach (DataGridViewColumn col in lbxSeleccionadas.Items)
                {
                    col.Visible = true;
                    col.DisplayIndex = i++;
                }

                //  Recorremos la lista de columnas disponibles ocultándolas
                foreach (DataGridViewColumn col in lbxDisponibles.Items)
                {
                    // Only listed columns are hidden. Frozen columns and hidden columns without a
                    // header keep their state.
                    col.Visible = false;
                }

                grid.ResumeLayout();

                //  Guardamos el resultado del dialogo
                DialogResult = DialogResult.OK;
            }
        }


        /// <summary>
        /// Sorts by the displayed HeaderText. Sorted stays on, so later additions to this list land
        /// in alphabetical order until a move button turns it off.
        /// </summary>
        private void OrdenarAlfabeticamente(ListBox lb)
        {
            lb.Sorted = true;
        }

        #endregion

        /// <summary>
        /// Moves the selected item to the top. Nothing happens if the item is already first or
        /// nothing is selected.
        /// </summary>
        private void btnSubirTodo_Click(object sender, EventArgs e)
        {
            if (lbxSeleccionadas.SelectedIndex > 0)
            {
                // Al insertar con ListBox.Sorted habilitado la insercion no se realiza.
                // De esta manera nos nos va a afectar a la ordenacion e igualmente puedo insertar el campo en la posicion deseada.
                lbxSeleccionadas.Sorted = false;

                // Obtenemos el indice seleccionado
                int temp = lbxSeleccionadas.SelectedIndex;

                // Capturamos el item que vamos a subir
                var item = lbxSeleccionadas.Items[temp];

                // Removemos el campo seleccionado
                lbxSeleccionadas.Items.Remove(item);

                //Insertar el elemento al principio
                lbxSeleccionadas.Items.Insert(0, item);

                // Seleccionamos el campo que subimos
                lbxSeleccionadas.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Moves the selected item to the end. Sorted is off before Add, so Add returns the last
        /// index and the item is selected there.
        /// </summary>
        private void btnBajarTodo_Click(object sender, EventArgs e)
        {
            if (lbxSeleccionadas.SelectedIndex >= 0 && lbxSeleccionadas.SelectedIndex < (lbxSeleccionadas.Items.Count - 1))
            {
                // Al insertar con ListBox.Sorted habilitado la insercion no se realiza.
                // De esta manera nos nos va a afectar a la ordenacion e igualmente puedo insertar el campo en la posicion deseada.
                lbxSeleccionadas.Sorted = false;

                // Obtenemos el indice seleccionado
                int temp = lbxSeleccionadas.SelectedIndex;

                // Capturamos el item que vamos a bajar
                var item = lbxSeleccionadas.Items[temp];

                // Removemos el campo del listbox ListBox
                lbxSeleccionadas.Items.Remove(item);

                //Insertar el elemento seleccionado al final
                lbxSeleccionadas.SelectedIndex = lbxSeleccionadas.Items.Add(item);
            }

        }
    }
}
