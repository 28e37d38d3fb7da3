using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas.Bienes
{
    /// <summary>
    /// Prórrogas de un embargo (bienembargosprorrogas), editadas con frmEditarProrrogasEmbargos.
    /// </summary>
    public partial class pnlPestañaProrrogasEmbargo : UserControl
    {
        #region CAMPOS
        private string _instancia;
        private int _numEmpresa;
        private int _idEmbargo;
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
        public pnlPestañaProrrogasEmbargo()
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

        public void CargarDatos(string instancia, int numEmpresa, int idEmbargo, string tipoBien)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idEmbargo = idEmbargo;
            _tipoBien = tipoBien;
            CrearRejilla();
            CargarTabla();
        }

        private void CrearRejilla()
        {
            if (_rejillaInicializada) return;
            grid.ClaveRegistro = @"Comun\Expedientes\EditarEmbargos\Prorrogas\grid";

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridNumero("", "id", 50, false));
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
            _tabla = Modelo.Factorias.Servicios.ServicioBienesInmuebles.ObtenerBienembargosprorrogas(_instancia, _numEmpresa, _idEmbargo);
            grid.DataSource = _tabla;
        }

        private void Altas()
        {
            frmEditarProrrogasEmbargos formulario = new frmEditarProrrogasEmbargos(_instancia, _numEmpresa, _idEmbargo, _tipoBien);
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

            Modelo.Factorias.Servicios.ServicioBienesInmuebles.EliminarBienembargosprorrogas(_instancia, _numEmpresa, idSeleccionado);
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
            frmEditarProrrogasEmbargos formulario = new frmEditarProrrogasEmbargos(_instancia, _numEmpresa, _idEmbargo, _tipoBien, idSeleccionado);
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

        private void pnlPestañaProrrogasEmbargo_Resize(object sender, EventArgs e)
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
