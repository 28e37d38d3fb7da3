/*
 * Splits a caller's list of column visibility entities into two list boxes by their verPlantilla
 * flag and lets the user move entries between them with buttons or double-clicks. Each move flips
 * the entity's flag and records it in columnasActualizar. Guardar then sends every recorded entity
 * to ServicioComun.actualizarEtiexcelVisibilidad, while Cancelar closes without sending anything.
 * Both list boxes hold the entity objects themselves, so a move changes the same instance that
 * appears in columnas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Comun.Auxiliar.Excel
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigColumnasExcel : Form
    {
        #region constantes
        public const string IDM_COLUMNAS = "Columnas";                              //IDIOMA
        public const string IDM_COLUMNAS_BTNDER = "Añadir columna";                 //IDIOMA
        public const string IDM_COLUMNAS_BTNIZQ = "Quitar columna";                 //IDIOMA
        public const string IDM_COLUMNAS_BTNDERTODOS = "Añadir todas las columnas"; //IDIOMA
        public const string IDM_COLUMNAS_BTNIZQTODOS = "Quitar todas las columnas"; //IDIOMA
        public const string TITULO_VENTANA_DESGLOSE = "Seleccionar campos para la exportación"; //IDIOMA
        #endregion constantes

        /// <summary>
        /// The caller's list, kept by reference and read only when the list boxes are filled.
        /// </summary>
        List<Modelo.Entidades.etiexcelVisibilidad> columnas;
        /// <summary>
        /// Pending changes, with at most one entry per tabla and campo pair; it starts empty, so
        /// saving with no moves calls the service zero times.
        /// </summary>
        List<Modelo.Entidades.etiexcelVisibilidad> columnasActualizar = new List<Modelo.Entidades.etiexcelVisibilidad>();

        /// <summary>
        /// InitializeComponent must run first because the later steps use the designer's controls
        /// and the designer's lblDescripcion text.
        /// </summary>
        public frmConfigColumnasExcel(List<Modelo.Entidades.etiexcelVisibilidad> columnas, string baseDatos)
        {
            InitializeComponent();

            this.Text = TITULO_VENTANA_DESGLOSE;
            // The designer text holds a {0} placeholder, which is replaced here by the database
            // name.
            this.lblDescripcion.Text = string.Format(lblDescripcion.Text, baseDatos);
            // Both boxes display the texto property of each entity, and this is set before
            // RellenarListas adds any items.
            lbxDisponibles.DisplayMember = lbxSeleccionadas.DisplayMember = "texto";
            lbxDisponibles.ValueMember = lbxSeleccionadas.ValueMember = "idcolumna";
            this.columnas = columnas;
            RellenarListas();

            ConfiguraIdioma();

            CargarImagenes();
        }
        private void CargarImagenes()
        {
            btnIzqTodos.Image = Comun.Properties.Resources.todo_izquierda;
            btnDerTodos.Image = Comun.Properties.Resources.todo_derecha;
            btnIzq.Image = Comun.Properties.Resources.izquierda;
            btnDer.Image = Comun.Properties.Resources.derecha;
        }
        public void ConfiguraIdioma()
        {
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.btnDer, IDM_COLUMNAS_BTNDER);
            toolTip1.SetToolTip(this.btnIzq, IDM_COLUMNAS_BTNIZQ);
            toolTip1.SetToolTip(this.btnDerTodos, IDM_COLUMNAS_BTNDERTODOS);
            toolTip1.SetToolTip(this.btnIzqTodos, IDM_COLUMNAS_BTNIZQTODOS);
        }

        private void RellenarListas()
        {
            foreach (var item in this.columnas)
            {
                // verPlantilla is nullable and .Value is read directly, so an entry with no value
                // throws here; true goes to the visible list and false to the available list.
                if (item.verPlantilla.Value)
                    lbxSeleccionadas.Items.Add(item);
                else
                    lbxDisponibles.Items.Add(item);
            }
        }
        private void MoverBotonDerecha()
        {
            // With no selection the move does nothing and nothing is recorded.
            if (lbxDisponibles.SelectedItem == null) return;
            var eVisibilidad = (Modelo.Entidades.etiexcelVisibilidad)lbxDisponibles.SelectedItem;
            lbxDisponibles.Items.Remove(eVisibilidad);
            eVisibilidad.verPlantilla = true;
            insertarOactualizarVisibilidad(eVisibilidad);
            lbxSeleccionadas.Items.Add(eVisibilidad);
            // The moved item is appended at the end, so selecting the last index highlights it in
            // its new box.
            lbxSeleccionadas.SelectedIndex = lbxSeleccionadas.Items.Count - 1;
            lbxSeleccionadas.Focus();
        }
        private void MoverBotonIzq()
        {
            if (lbxSeleccionadas.SelectedItem == null) return;
            var eVisibilidad = (Modelo.Entidades.etiexcelVisibilidad)lbxSeleccionadas.SelectedItem;
            lbxSeleccionadas.Items.Remove(eVisibilidad);
            eVisibilidad.verPlantilla = false;
            insertarOactualizarVisibilidad(eVisibilidad);
            lbxDisponibles.Items.Add(eVisibilidad);
            lbxDisponibles.SelectedIndex = lbxDisponibles.Items.Count - 1;
            lbxDisponibles.Focus();
        }
        private void MoverTodoDer()
        {
            // The loop only reads lbxDisponibles.Items; the box is cleared after the loop because
            // removing items while iterating would break the enumeration.
            foreach (Modelo.Entidades.etiexcelVisibilidad eVisibilidad in lbxDisponibles.Items)
            {
                eVisibilidad.verPlantilla = true;
                lbxSeleccionadas.Items.Add(eVisibilidad);
                insertarOactualizarVisibilidad(eVisibilidad);
            }
            lbxDisponibles.Items.Clear();
        }
        private void MoverTodoIzq()
        {
            foreach (Modelo.Entidades.etiexcelVisibilidad eVisibilidad in lbxSeleccionadas.Items)
            {
                eVisibilidad.verPlantilla = false;
                insertarOactualizarVisibilidad(eVisibilidad);
                lbxDisponibles.Items.Add(eVisibilidad);
            }
            lbxSeleccionadas.Items.Clear();
        }


        /// <summary>
        /// Records a changed entity for saving, replacing any earlier entry for the same column.
        /// </summary>
        private void insertarOactualizarVisibilidad(Modelo.Entidades.etiexcelVisibilidad eVisibilidad)
        {
            // The match uses tabla and campo rather than reference, so moving a column right and
            // then left leaves a single entry whose flag is false.
            var encontrado = columnasActualizar.FirstOrDefault(x => x.tabla == eVisibilidad.tabla && x.campo == eVisibilidad.campo);
            if (encontrado != null)
            {
                // Remove then Add puts the latest instance at the end of the list.
                columnasActualizar.Remove(encontrado);
                columnasActualizar.Add(eVisibilidad);
            }
            else
            {
                columnasActualizar.Add(eVisibilidad);
            }
        }

        private void OrdenarAlfabeticamente(System.Windows.Forms.ListBox lb)
        {
            // Sorts by texto with leading spaces ignored, so " Zona" sorts as "Zona"; ToArray
            // copies the items before Clear empties the box.
            var listb = lb.Items.Cast<Modelo.Entidades.etiexcelVisibilidad>().OrderBy(item => (item.texto).TrimStart()).ToArray();

            lb.Items.Clear();
            lb.Items.AddRange(listb);
        }

        #region Eventos
        #region Botones y otros botones
        private void lbxDisponibles_DoubleClick(object sender, EventArgs e)
        {
            MoverBotonDerecha();
        }
        private void lbxSeleccionadas_DoubleClick(object sender, EventArgs e)
        {
            MoverBotonIzq();
        }
        private void btnDerTodos_Click(object sender, EventArgs e)
        {
            MoverTodoDer();
        }
        private void btnIzqTodos_Click(object sender, EventArgs e)
        {
            MoverTodoIzq();
        }
        private void btnDer_Click(object sender, EventArgs e)
        {
            MoverBotonDerecha();
        }
        private void btnIzq_Click(object sender, EventArgs e)
        {
            MoverBotonIzq();
        }
        private void btnOrdAlfabDisp_Click(object sender, EventArgs e)
        {
            OrdenarAlfabeticamente(lbxDisponibles);
        }
        private void btnOrdAlfabSel_Click(object sender, EventArgs e)
        {
            OrdenarAlfabeticamente(lbxSeleccionadas);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Changes are saved before DialogResult is set and the form closes, so a service
            // exception stops the form from closing.
            guardarCambios();
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void guardarCambios()
        {
            // One service call is made per recorded column, including a column that was moved back
            // to its starting side.
            foreach(var item in columnasActualizar)
            {
                ServicioComun.actualizarEtiexcelVisibilidad(Comun.AppContext.AppContext.instancia, item);
            }
        }

        /// <summary>
        /// btnSalir has DialogResult Cancel in the designer, so closing here reports Cancel and
        /// columnasActualizar is never saved.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        #endregion Botones y otros botones
        #endregion Eventos
    }
}
