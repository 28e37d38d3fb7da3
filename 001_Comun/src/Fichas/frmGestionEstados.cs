/*
 * A dialog that lists the states of the entity picked in a combo, lets the user add, edit or
 * delete them, and toggles the activo and alerta flags by double-click. The constructor builds the
 * grid columns, fills the combo and loads the table, in that order. Every change goes through
 * servicioEstados and is followed by cargarDatos, which reloads the grid for the combo's current
 * text. Deleting and editing first pass EstadoActualizable, which refuses fixed states and states
 * the service reports as in use.
 */
using Comun.Fichas.Formularios;
using Modelo;
using Modelo.Servicios.ServicioEstados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;

namespace Comun.Fichas
{
    public partial class frmGestionEstados : Form
    {
        private string instancia;
        private int numEmpresa;
        private string entidad;
        private bool rejillaInicializada = false;
        private bool verAlerta = false; //Sólo si programcrm
        private DataTable tabla;

        private const string campoActivo = "activo";
        private const string campoClave = "id";
        private const string campoAlerta = "alerta";
        private ServicioEstados servicioEstados = new ServicioEstados();

        public frmGestionEstados(string instancia, int numEmpresa, string entidad)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.entidad = entidad;
            // verAlerta must be set before crearRejilla, because it decides whether the alerta
            // column exists; CellFormatting relies on the same flag.
            this.verAlerta = Configuracion.ObtenerConfiguracion.WelleToCRM && this.entidad == ServicioEstados.Entidades.Empresas.ToString();
            crearRejilla();
            // cargarDatos reads cboEntidades.Text, so the combo must be filled first.
            cargarEntidades();
            cargarDatos();
        }

        private void crearRejilla()
        {
            // Guard so a second call cannot add the columns twice.
            if (rejillaInicializada) return;
            gridEstados.ClaveRegistro = @"Comun\Fichas\Estados";
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 300, true));
            columnas.Add(new ColumnaGridCheckBox("Activo", campoActivo, 50, false));
            if (verAlerta) columnas.Add(new ColumnaGridCheckBox("Alerta", campoAlerta, 50, false));
            // The id column supplies the value read by obtenerIdSeleccionado and used by
            // SeleccionarFila to restore the selection.
            columnas.Add(new ColumnaGridTexto("", campoClave, 10, false)); //Clave fantasma
            gridEstados.añadirColumnas(columnas);
            gridEstados.NombreColumnaPrincipal = "estado"; //es necesario para la personalización
            rejillaInicializada = true;
        }

        private void cargarEntidades()
        {
            string[] entidades = servicioEstados.ObtenerListaEntidadesEstados(instancia, numEmpresa);
            // An entity missing from the service list is appended so the combo can still show it;
            // for example, list {A, B} with entidad C becomes {A, B, C}.
            if (!entidades.Contains(entidad))
            {
                Array.Resize(ref entidades, entidades.Length+1);
                entidades[entidades.Length - 1] = entidad;
            }
            this.cboEntidades.DataSource = entidades;
            // Setting Text picks the constructor's entity as the current one.
            this.cboEntidades.Text = entidad;
        }

        private void cargarDatos()
        {
            // The table is always fetched for the combo text, so the grid follows whatever entity
            // is shown there.
            tabla = servicioEstados.ObtenerTablaEstados(instancia, numEmpresa, this.cboEntidades.Text);
            gridEstados.DataSource = tabla;
        }

        private void salir()
        {
            Close();
        }

        private int obtenerIdSeleccionado()
        {
            // Expects at least one selected row, bound to a DataRowView of the DataTable set in
            // cargarDatos.
            DataRow d = ((DataRowView)gridEstados.SelectedRows[0].DataBoundItem).Row;
            return Convert.ToInt32(d[campoClave]);
        }

        private string ObtenerEstadoSeleccionado()
        {
            DataRow d = ((DataRowView)gridEstados.SelectedRows[0].DataBoundItem).Row;
            string estado = d["estado"].ToString();
            return estado;
        }

        private void baja()
        {
            // SelectedRows is checked here because obtenerIdSeleccionado reads index 0 without
            // checking.
            if (gridEstados.SelectedRows.Count < 1) return; //No hay seleccionado
            if (!EstadoActualizable("borrar")) return;
            if (MessageBox.Show("¿Borrar el Estado?", "Confirmación", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                servicioEstados.EliminarEstado(instancia, numEmpresa, obtenerIdSeleccionado());
            // Runs whether or not the deletion was confirmed.
            cargarDatos();
        }

        private void alta()
        {
            // Needs no selection; the new state belongs to the entity shown in the combo.
            frmEditarEstado frmFicha = new frmEditarEstado(instancia, numEmpresa, this.cboEntidades.Text, frmEditarEstado.acciones.alta);
            if (frmFicha.ShowDialog() == DialogResult.OK)
            {
                cargarDatos();
            }
        }

        private void modificar()
        {
            if (gridEstados.SelectedRows.Count < 1) return; //No hay seleccionado
            if (!EstadoActualizable("modificar")) return;
            // The grid reloads only if the edit dialog returns OK.
            frmEditarEstado frmFicha = new frmEditarEstado(instancia, numEmpresa, this.cboEntidades.Text, obtenerIdSeleccionado(), frmEditarEstado.acciones.modificar);
            if (frmFicha.ShowDialog() == DialogResult.OK)
            {
                cargarDatos();
            }
        }

        private bool EstadoActualizable(string operacion)
        {
            string estado = ObtenerEstadoSeleccionado();
            string entidadSeleccionada = this.cboEntidades.Text;
            ServicioEstados.Entidades entidad;
            // If the text does not parse, entidad keeps the enum's default value and the switch
            // uses that.
            Enum.TryParse<ServicioEstados.Entidades>(entidadSeleccionada, out entidad);
            switch (entidad)
            {
                case ServicioEstados.Entidades.Empresas:
                    // For example, deleting "Baja" under Empresas shows "No se puede borrar el
                    // estado Baja" and stops.
                    if (estado == "Alta" || estado == "Baja")
                    {
                        MessageBox.Show(string.Format("No se puede {0} el estado {1}", operacion, estado), "Aviso Estado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;
                case ServicioEstados.Entidades.Ofertas:
                    if (estado == "Abierto" || estado == "Cerrado")
                    {
                        MessageBox.Show(string.Format("No se puede {0} el estado {1}", operacion, estado), "Aviso Estado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;
            }
            // The in-use check applies to every entity, after the fixed-state checks pass.
            if (servicioEstados.EstadoEnUso(instancia, numEmpresa, entidadSeleccionada, estado))
            {
                MessageBox.Show(string.Format("No se puede {0} el estado {1} porque está en uso.", operacion, estado), "Aviso Estado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            alta();
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            baja();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            modificar();
        }

        private void cboEntidades_SelectedIndexChanged(object sender, EventArgs e)
        {
            cargarDatos();
        }

        private void gridEstados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            int id = obtenerIdSeleccionado();
            // Maps the clicked column to its data field; only the activo and alerta fields are
            // toggled.
            string campo = gridEstados.Columnas[e.ColumnIndex].Campo;
            if (campo != campoActivo && campo != campoAlerta) return;  //Nos preocupamos sólo por las columnas activo y alerta

            // Saves the opposite of the shown value, so a checked cell (true) is stored as false.
            bool valor = !Convert.ToBoolean(gridEstados[e.ColumnIndex, e.RowIndex].Value);
            servicioEstados.actualizarEstado(instancia, numEmpresa, id, campo, valor);
            // Reloading replaces the DataSource and loses the selection, so the row is reselected
            // by its id.
            cargarDatos();
            gridEstados.SeleccionarFila(campoClave, id);
        }

        /// <summary>
        /// Runs for each formatted cell; the verAlerta test keeps the alerta column from being
        /// looked up when crearRejilla did not add it.
        /// </summary>
        private void gridEstados_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //Solo ponemos tooltip en las celdas activo y alerta
            if (e.ColumnIndex == gridEstados.Columns[campoActivo].Index || (verAlerta && e.ColumnIndex == gridEstados.Columns[campoAlerta].Index))
            {
                DataGridViewCell c = gridEstados[e.ColumnIndex, e.RowIndex];
                c.ToolTipText = "Haga doble click para marcar/desmarcar el estado como activo";
            }
        }
    }
}
