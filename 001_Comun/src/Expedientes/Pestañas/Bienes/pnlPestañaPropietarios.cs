/*
 * Shows, in a grid of id, name and percentage columns, the rows the item service returns for one
 * item id, and lets the user add, edit or delete them. CargarDatos must run first: it stores the
 * context and item id that every other step reads, builds the grid columns once and loads the
 * table. The text buttons, the image buttons and a cell double-click all go to the same Altas,
 * Bajas and Modificar methods. Each of these ends by reloading the whole table after a confirmed
 * dialog or a delete.
 */
using Comun.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas.Bienes
{
    public partial class pnlPestañaPropietarios : UserControl
    {

        #region CAMPOS
        private ContextoUsu contexto;
        private int _idBien;
        private DataTable _tabla;
        private bool _rejillaInicializada = false;
        #endregion

        #region Propiedades del control
        /// <summary>
        /// These read through contexto, so they need CargarDatos to have stored a context before
        /// any service call.
        /// </summary>
        string _instancia{get { return contexto.instancia; } }
        int _numEmpresa{get { return contexto.numEmpresa; } }
        Operador _operador{get { return contexto.operador; } }
        config _configuracion{get { return contexto.configuracion; } }

        private Disenho.EstiloBotones _estiloBotonesGrid = Disenho.EstiloBotones.SoloTexto;
        public Disenho.EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Setting MostrarBotonesGrid again with its own value re-runs its switch, so
                    // the new style takes effect at once.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        private bool _mostrarBotonesGrid = true;
        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // At most one of the two button panels is visible. Any style other than SoloImagen
                // falls to the text panel.
                switch (_estiloBotonesGrid)
                {
                    case Disenho.EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    case Disenho.EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }
        #endregion

        #region CONSTRUCTOR
        public pnlPestañaPropietarios()
        {
            InitializeComponent();
        }
        #endregion

        #region MÉTODOS
        /// <summary>
        /// Returns -1 when nothing is selected. Otherwise it reads the "id" cell of the first
        /// selected row; with MultiSelect off there is at most one.
        /// </summary>
        private int GetIdSeleccionado()
        {
            if (grid.SelectedRows.Count == 0) return -1;
            return Convert.ToInt32(grid.Rows[grid.SelectedRows[0].Index].Cells["id"].Value);
        }

        public void CargarDatos(ContextoUsu contexto, int idBien)
        {
            this.contexto = contexto;
            _idBien = idBien;
            CrearRejilla();
            CargarTabla();
        }

        private void CrearRejilla()
        {
            // The guard keeps repeated CargarDatos calls, such as switching to another item, from
            // adding the columns a second time.
            if (_rejillaInicializada) return;
            grid.ClaveRegistro = @"Comun\Expedientes\EditarEmbargos\Propietarios\grid";
            grid.ReadOnly = false;

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridNumero("", "id", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 250));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Porcentaje", "porcentaje", 80));
            grid.añadirColumnas(columnas);

            grid.NombreColumnaPrincipal = "nombre";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            _rejillaInicializada = true;
        }

        private void CargarTabla(bool forzarRecarga = true)
        {
            // The default is true, so every call in this class refetches. Only an explicit false
            // with a table already loaded skips the service.
            if (_tabla != null && !forzarRecarga) return;
            _tabla = Modelo.Factorias.Servicios.ServicioBienesInmuebles.ObtenerBienespropietarios(_instancia, _numEmpresa, _idBien);
            grid.DataSource = _tabla;
        }

        private void Altas()
        {
            frmEditarPropietario formulario = new frmEditarPropietario(contexto, _idBien);
            if (formulario.ShowDialog() == DialogResult.OK)
            {
                CargarTabla();
            }
        }

        private void Bajas()
        {
            int idSeleccionado = GetIdSeleccionado();
            // Both the -1 for no selection and any id of zero or less are treated as "nothing
            // selected".
            if (idSeleccionado <= 0)
            {
                MessageBoxHelper.ShowInfo("No hay elementos seleccionados");
                return;
            }

            if (MessageBoxHelper.ShowQuestion("¿Está seguro de que desea eliminar el elemento seleccionado?") != DialogResult.Yes)
                return;

            // The delete is keyed on the selected row's id alone, not on _idBien.
            Modelo.Factorias.Servicios.ServicioBienesInmuebles.EliminarBienespropietarios(_instancia, _numEmpresa, idSeleccionado);
            CargarTabla();
        }

        private void Modificar()
        {
            int idSeleccionado = GetIdSeleccionado();
            if (idSeleccionado <= 0)
            {
                MessageBoxHelper.ShowInfo("No hay elementos seleccionados");
                return;
            }
            // Unlike Altas, the dialog gets the selected id as well, so it opens on the existing
            // row. The grid reloads only if the dialog returns OK.
            frmEditarPropietario formulario = new frmEditarPropietario(contexto, _idBien, idSeleccionado);
            if (formulario.ShowDialog() == DialogResult.OK)
            {
                CargarTabla();
            }
        }
        #endregion

        #region EVENTOS
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void pnlPestañaPropietarios_Resize(object sender, EventArgs e)
        {
            // Re-lays out the button panel for the current style, passing the image panel's width.
            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The double-click edits whatever row is currently selected, not the row index carried
            // in e.
            Modificar();
        }
        #endregion


    }
}
