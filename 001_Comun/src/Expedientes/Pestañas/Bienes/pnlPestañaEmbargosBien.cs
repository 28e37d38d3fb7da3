/*
 * Lists the embargo rows of one asset in a grid and lets the user add, delete or edit them through
 * a modal form. CargarDatos must run first: it stores the instance, company, asset id and asset
 * type that every later query, delete and form creation reads, builds the columns once and loads
 * the rows. Subclasses change what is listed by overriding ClaveRegistro, AñadirColumnasEmbargo,
 * ObtenerTabla, Eliminar and CrearFormulario, while the add, delete and edit flow stays shared.
 * After any confirmed change the whole table is fetched again and rebound rather than edited in
 * place.
 */
using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas.Bienes
{
    /// <summary>
    /// Embargos de un bien (bienesembargos), editados con frmEditarEmbargo. pnlPestañaProrrogasEmbargo lista
    /// con este mismo panel las prórrogas de un embargo.
    /// </summary>
    public partial class pnlPestañaEmbargosBien : UserControl
    {
        #region CAMPOS
        /// <summary>
        /// These fields keep their defaults until CargarDatos sets them, and ObtenerTabla, Eliminar
        /// and CrearFormulario all read them, so CargarDatos has to come before any button action.
        /// </summary>
        protected string _instancia;
        protected int _numEmpresa;
        protected int _idBien;
        protected string _tipoBien;
        private DataTable _tabla;
        /// <summary>
        /// Lets CargarDatos be called again for another asset without adding the columns a second
        /// time.
        /// </summary>
        private bool _rejillaInicializada = false;
        #endregion

        #region Propiedades del control
        private Disenho.EstiloBotones _estiloBotonesGrid = Disenho.EstiloBotones.SoloTexto;
        public Disenho.EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Reapplies the current visibility under the new style, so switching to
                    // SoloImagen with MostrarBotonesGrid true shows the icon panel and hides the
                    // text panel.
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
                // Only one of the two button panels is ever visible; any style other than
                // SoloImagen falls back to the text buttons.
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
        public pnlPestañaEmbargosBien()
        {
            InitializeComponent();
        }
        #endregion

        #region MÉTODOS
        private int GetIdSeleccionado()
        {
            // Returns -1 when nothing is selected, and callers treat any id of 0 or less as no
            // selection.
            if (grid.SelectedRows.Count == 0) return -1;
            // Reads the "id" column, which CrearRejilla always adds first whatever columns a
            // subclass contributes.
            return Convert.ToInt32(grid.Rows[grid.SelectedRows[0].Index].Cells["id"].Value);
        }

        /// <summary>
        /// tipoBien es la descripción del tipo del bien (TipoBien), que decide los plazos de
        /// caducidad del embargo.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, int idBien, string tipoBien)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idBien = idBien;
            _tipoBien = tipoBien;
            CrearRejilla();
            CargarTabla();
        }

        private void CrearRejilla()
        {
            if (_rejillaInicializada) return;
            // Takes the key from the overridable ClaveRegistro, so each subclass's grid gets its
            // own key instead of the one set at design time.
            grid.ClaveRegistro = ClaveRegistro;

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridNumero("", "id", 50, false));
            // Subclass columns go between the id column and the shared letter and date columns.
            AñadirColumnasEmbargo(columnas);
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Letra", "letra", 150));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Anotación", "fechaAnotacion", 90, true));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Caducidad", "fechaCaducidad", 90, true));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Petición", "fechaPeticion", 90, true));
            grid.añadirColumnas(columnas);

            // Set only after the columns exist, because it names one of them.
            grid.NombreColumnaPrincipal = "letra";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            _rejillaInicializada = true;
        }

        /// <summary>
        /// Subclasses override this so their grid does not share this key.
        /// </summary>
        protected virtual string ClaveRegistro => @"Comun\Expedientes\EditarEmbargos\Embargos\grid";

        protected virtual void AñadirColumnasEmbargo(List<Controles.Grid.IColumnaGrid> columnas)
        {
            columnas.Add(new Controles.Grid.ColumnaGridImagen("Embargado", "embargado", 35,
                new Dictionary<object, Image>() { { true, Properties.Resources.Realizada } },
                Properties.Resources.NoRealizada, true));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Embargo", "fecha", 90, true));
        }

        protected virtual DataTable ObtenerTabla()
        {
            return Modelo.Factorias.Servicios.ServicioBienesInmuebles.ObtenerBienesembargos(_instancia, _numEmpresa, _idBien);
        }

        protected virtual void Eliminar(int id)
        {
            Modelo.Factorias.Servicios.ServicioBienesInmuebles.EliminarBienesembargos(_instancia, _numEmpresa, id);
        }

        protected virtual Form CrearFormulario(int? id)
        {
            return new frmEditarEmbargo(_instancia, _numEmpresa, _idBien, _tipoBien, id);
        }

        private void CargarTabla()
        {
            _tabla = ObtenerTabla();
            grid.DataSource = _tabla;
        }

        private void Altas()
        {
            Form formulario = CrearFormulario(null);
            // Reloads only when the form returns OK; a cancelled form leaves the grid as it was.
            if (formulario.ShowDialog() == DialogResult.OK)
                CargarTabla();
        }

        private void Bajas()
        {
            int idSeleccionado = GetIdSeleccionado();
            if (idSeleccionado <= 0)
            {
                MessageBoxHelper.ShowInfo("No hay elementos seleccionados");
                return;
            }

            // Nothing is deleted unless the user answers Yes, and the table is reloaded only after
            // Eliminar returns.
            if (MessageBoxHelper.ShowQuestion("¿Está seguro de que desea eliminar el elemento seleccionado?") != DialogResult.Yes)
                return;

            Eliminar(idSeleccionado);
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
            Form formulario = CrearFormulario(idSeleccionado);
            if (formulario.ShowDialog() == DialogResult.OK)
                CargarTabla();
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

        private void pnlPestañaEmbargosBien_Resize(object sender, EventArgs e)
        {
            // Passes the icon panel's width along with the current style so the button strip is
            // laid out for whichever panel is in use.
            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Works on the selected row, not e.RowIndex, so a double-click on a column header
            // opens whichever row is currently selected.
            Modificar();
        }
        #endregion
    }
}
