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
    /// Embargos de un bien (bienesembargos), editados con frmEditarEmbargo.
    /// </summary>
    public partial class pnlPestañaEmbargosBien : UserControl
    {
        #region CAMPOS
        private string _instancia;
        private int _numEmpresa;
        private int _idBien;
        private string _tipoBien;
        private DataTable _tabla;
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
            if (grid.SelectedRows.Count == 0) return -1;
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
            grid.ClaveRegistro = @"Comun\Expedientes\EditarEmbargos\Embargos\grid";

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridNumero("", "id", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridImagen("Embargado", "embargado", 35,
                new Dictionary<object, Image>() { { true, Properties.Resources.Realizada } },
                Properties.Resources.NoRealizada, true));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Embargo", "fecha", 90, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Letra", "letra", 150));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Anotación", "fechaAnotacion", 90, true));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Caducidad", "fechaCaducidad", 90, true));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Petición", "fechaPeticion", 90, true));
            grid.añadirColumnas(columnas);

            grid.NombreColumnaPrincipal = "letra";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            _rejillaInicializada = true;
        }

        private void CargarTabla()
        {
            _tabla = Modelo.Factorias.Servicios.ServicioBienesInmuebles.ObtenerBienesembargos(_instancia, _numEmpresa, _idBien);
            grid.DataSource = _tabla;
        }

        private void Altas()
        {
            frmEditarEmbargo formulario = new frmEditarEmbargo(_instancia, _numEmpresa, _idBien, _tipoBien);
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

            if (MessageBoxHelper.ShowQuestion("¿Está seguro de que desea eliminar el elemento seleccionado?") != DialogResult.Yes)
                return;

            Modelo.Factorias.Servicios.ServicioBienesInmuebles.EliminarBienesembargos(_instancia, _numEmpresa, idSeleccionado);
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
            frmEditarEmbargo formulario = new frmEditarEmbargo(_instancia, _numEmpresa, _idBien, _tipoBien, idSeleccionado);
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
            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Modificar();
        }
        #endregion
    }
}
