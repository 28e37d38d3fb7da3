namespace Comun.OpcionesRaton
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Clase que contiene las opciones para personalizar una tecla del raton
    /// </summary>
    public partial class frmConfigOpcionesRaton : Controles.IxraLix.MNAdjustableForm
    {
        private const int MAX_OPCIONES_SELECCIONADAS = 5;
        private OpcionesRaton _opcionesRaton;

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        public frmConfigOpcionesRaton(OpcionesRaton opcionesRaton)
        {
            this._opcionesRaton = opcionesRaton;
            this.InitializeComponent();
            // InitializeComponent must run first, because CargarListas fills list boxes that only
            // exist after it.
            this.CargarListas();
        }

        /// <summary>
        /// Carga los listbox
        /// </summary>
        private void CargarListas()
        {
            this.lbxDisponibles.DisplayMember = this.lbxSeleccionadas.DisplayMember = "Texto";
            this.lbxDisponibles.ValueMember = this.lbxSeleccionadas.ValueMember = "Nombre";

            // Añadimos las opciones seleccionadas
            List<OpcionRaton> opcionesSeleccionados = this._opcionesRaton.ObtenerListaOpcionesSeleccionadas();
            foreach (OpcionRaton opcion in opcionesSeleccionados)
                this.lbxSeleccionadas.Items.Add(opcion);

            // Del total, sacamos las que estan seleccionadas, para obtener la lista de disponibles y añadimos
            IEnumerable<OpcionRaton> resultado = this._opcionesRaton.Opciones.Except(opcionesSeleccionados);
            // Except compares with OpcionRaton's equality and also removes duplicates, so an
            // option shown as selected never appears here too.
            foreach (OpcionRaton opcion in resultado)
                this.lbxDisponibles.Items.Add(opcion);
        }

        /// <summary>
        /// Mueve a seleccionados
        /// </summary>
        private void btnDer_Click(object sender, EventArgs e)
        {
            // SelectedItem is null when a double-click lands on an empty list, since DoubleClick
            // is wired to this handler too.
            if (this.lbxDisponibles.SelectedItem != null && this.lbxSeleccionadas.Items.Count < MAX_OPCIONES_SELECCIONADAS)
            {
                OpcionRaton opcion = (OpcionRaton)this.lbxDisponibles.SelectedItem;
                this.lbxDisponibles.Items.Remove(opcion);
                this.lbxSeleccionadas.Items.Add(opcion);
                // Selecting the moved item lets Subir or Bajar act on it at once.
                this.lbxSeleccionadas.SelectedIndex = this.lbxSeleccionadas.Items.Count - 1;
                this.lbxSeleccionadas.Focus();
            }
        }

        /// <summary>
        /// Eliminar de seleccionados
        /// </summary>
        private void btnIzq_Click(object sender, EventArgs e)
        {
            if (this.lbxSeleccionadas.SelectedItem != null)
            {
                OpcionRaton opcion = (OpcionRaton)this.lbxSeleccionadas.SelectedItem;
                this.lbxSeleccionadas.Items.Remove(opcion);
                this.lbxDisponibles.Items.Add(opcion);
                this.lbxDisponibles.SelectedIndex = this.lbxDisponibles.Items.Count - 1;
                this.lbxDisponibles.Focus();
            }
        }

        /// <summary>
        /// Intercepta pulsaciones de teclas
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
            }
            if (keyData == Keys.Enter)
            {
                this.Aceptar();
            }

            // The key is still passed to the base, so Escape and Enter are not marked as handled
            // here.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Sube el elemento seleccionado 1 posición en el listbox de seleccionados
        /// </summary>
        private void btnSubir_Click(object sender, EventArgs e)
        {
            // Index 0 cannot move up, and -1 means nothing is selected.
            if (this.lbxSeleccionadas.SelectedIndex > 0)
            {
                // The index is captured before Remove, which shifts or clears the selection. For
                // example, an item at 2 is removed and reinserted at 1.
                int posicion = this.lbxSeleccionadas.SelectedIndex;

                // Guardamos elemento
                OpcionRaton opcion = (OpcionRaton)this.lbxSeleccionadas.SelectedItem;

                // Eliminamos elemento
                this.lbxSeleccionadas.Items.Remove(opcion);

                // Lo volvemos a añadir en su nueva posición
                this.lbxSeleccionadas.Items.Insert(posicion - 1, opcion);

                // Lo volvemos a seleccionar
                this.lbxSeleccionadas.SelectedIndex = posicion - 1;
            }
        }

        /// <summary>
        /// Baja el elemento seleccionado 1 posición en el listado de seleccionados
        /// </summary>
        private void btnBajar_Click(object sender, EventArgs e)
        {
            // The last item cannot move down, and -1 means nothing is selected. For example, with
            // 4 items, removing index 1 leaves 3, and inserting at 2 puts it after its old
            // neighbour.
            if (this.lbxSeleccionadas.SelectedIndex >= 0 && this.lbxSeleccionadas.SelectedIndex < this.lbxSeleccionadas.Items.Count - 1)
            {
                int posicion = this.lbxSeleccionadas.SelectedIndex;

                // Guardamos elemento
                OpcionRaton opcion = (OpcionRaton)this.lbxSeleccionadas.SelectedItem;

                // Eliminamos elemento
                this.lbxSeleccionadas.Items.Remove(opcion);

                // Lo volvemos a añadir en su nueva posición
                this.lbxSeleccionadas.Items.Insert(posicion + 1, opcion);

                // Lo volvemos a seleccionar
                this.lbxSeleccionadas.SelectedIndex = posicion + 1;
            }
        }

        /// <summary>
        /// Salva la lista de opciones de ratón seleccionadas
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.Aceptar();
        }

        /// <summary>
        /// Guarda las opciones seleccionadas
        /// </summary>
        private void Aceptar()
        {
            // The list box is passed as is, so the order the user left is what gets saved.
            this._opcionesRaton.GuardarOpcionesSeleccionadas(this.lbxSeleccionadas);
        }

        /// <summary>
        /// Ordena disponibles alfabéticamente
        /// </summary>
        private void btnOrdAlfabDisp_Click(object sender, EventArgs e)
        {
            this.OrdenarAlfabeticamente(this.lbxDisponibles);
        }

        /// <summary>
        /// Ordena seleccionadas alfabéticamente
        /// </summary>
        private void btnOrdAlfabSel_Click(object sender, EventArgs e)
        {
            this.OrdenarAlfabeticamente(this.lbxSeleccionadas);
        }

        /// <summary>
        /// Ordena alfabeticamente y vuelve a asignar al listbox
        /// </summary>
        private void OrdenarAlfabeticamente(ListBox lb)
        {
            // ToArray copies the items before Clear empties the source; a deferred query would
            // then enumerate an empty list. OrderBy is stable, so items with equal Texto keep
            // their relative order.
            OpcionRaton[] opcs = lb.Items.Cast<OpcionRaton>().OrderBy(i => i.Texto).ToArray();
            lb.Items.Clear();
            lb.Items.AddRange(opcs);
        }
    }
}
