/*
 * Lets the user set which indicator queries (OKR) belong to a dashboard report. The queries appear
 * in a read-only grid with add, remove, move-up and move-down buttons. Inicializar must run first:
 * it stores the instance and report, builds the columns and loads the queries into
 * _backupInformes, which the grid's BindingList wraps. Adds and removes change that list in memory
 * and are queued in _informesAñadidos and _informesEliminados until the host calls GuardarDatos.
 * Moving a row instead renumbers Orden on every row and writes each row through the service at
 * once.
 */
using Comun.Gestor.Informes_Cuadro_Mandos.Formularios;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades.Generic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Gestor.Informes_Cuadro_Mandos.Paneles
{
    using static Modelo.Factorias.Servicios;
    public class pnlConfigIndicadoresInformes : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Queries as loaded from the service, kept sorted by Orden; the grid shows this list
        /// because _informesConfigurados wraps it rather than copying it, and its index is used as
        /// the row position.
        /// </summary>
        private List<gestorcuadroinformesConsultas> _backupInformes;
        /// <summary>
        /// View over _backupInformes bound to the grid; items added to or removed from the
        /// underlying list only appear after ResetBindings in SortBindingList.
        /// </summary>
        private BindingList<gestorcuadroinformesConsultas> _informesConfigurados;
        /// <summary>
        /// Pending inserts, created by GuardarDatos.
        /// </summary>
        private readonly List<gestorcuadroinformesConsultas> _informesAñadidos = new List<gestorcuadroinformesConsultas>();
        /// <summary>
        /// Pending deletions, removed by id in GuardarDatos.
        /// </summary>
        private readonly List<gestorcuadroinformesConsultas> _informesEliminados = new List<gestorcuadroinformesConsultas>();
        /// <summary>
        /// Row being moved by the up and down buttons; each click overwrites it with the current
        /// selection, which may be null.
        /// </summary>
        private gestorcuadroinformesConsultas _consultaOrdenar = new gestorcuadroinformesConsultas();

        private string _instancia;

        private gestorcuadroinformes _informe;

        private DaltaVia_WinForms btnAltaOKR;
        private DaltaVia_WinForms btnBajaOKR;
        private GarraNix gridInformes;
        private MNFlowLayoutPanel pnlBotones;
        private DaltaVia_WinForms btnUp;
        private DaltaVia_WinForms btnDown;

        private IContainer components = null;

        /// <summary>
        /// Panel visible de los botones
        /// </summary>
        public bool MostrarPanelBotones
        {
            get
            {
                return _mostrarPanelBotones;
            }
            // Hides or shows the side column of add, remove and reorder buttons.
            set
            {
                _mostrarPanelBotones = value;
                pnlBotones.Visible = _mostrarPanelBotones;
            }
        }
        private bool _mostrarPanelBotones;

        /// <summary>
        /// Indicador de empresa (okr) seleccionado en la rejilla.
        /// </summary>
        [Browsable(false)]
        public gestorcuadroinformesConsultas InformeSeleccionado
        {
            get
            {
                // Null when no row is selected; MultiSelect is off, so at most one row is read.
                if (gridInformes.SelectedRows.Count == 0) return null;
                return (gestorcuadroinformesConsultas)gridInformes.SelectedRows[0].DataBoundItem;
            }
        }

        public pnlConfigIndicadoresInformes()
        {
            InitializeComponent();
        }

        #region Métodos Públicos
        /// <summary>
        /// Inicializar la rejilla y  almacenar el id del informe al que se referencian las consultas.
        /// </summary>
        /// <param name="instancia">BBDD en la que se realizarán las operaciones.</param>
        /// <param name="informe">Informe del Gestor de Cuadros al que se referenciarán las consultas.</param>
        public void Inicializar(string instancia, gestorcuadroinformes informe)
        {
            // Both values are used by CargarDatos and by every later service call, so they are set
            // before it runs.
            _instancia = instancia;
            _informe = informe;
            CrearRejilla();
            CargarDatos();
        }

        /// <summary>
        /// Guurdar las consultas configuradas en el Informe configurado.
        /// </summary>
        /// <param name="idInforme">Id del informe sobre el que se guardaría la configuración.</param>
        public void GuardarDatos(int idInforme)
        {
            // Añadir nuevos indicadores
            foreach (var item in _informesAñadidos)
            {
                // Each pending query is pointed at the report id passed here, which replaces the
                // id set when it was added.
                item.IdGestorCuadroInformes = idInforme;
                ServicioGestorConsultas.CrearGestorcuadroinformesconsultas(_instancia, item);
            }
            // Eliminar otrs que han sido quitados
            foreach (var item in _informesEliminados)
            {
                // Deletions are only sent when the report id is positive.
                if (idInforme > 0)
                    ServicioGestorConsultas.EliminarGestorcuadroinformesconsultas(_instancia, item.id);
            }
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Rellena la rejilla con el contenido obtenido de BBDD.
        /// </summary>
        private void CargarDatos()
        {
            // The report's id selects which queries are loaded, so _informe must already be set by
            // Inicializar.
            _backupInformes = ServicioGestorConsultas.ObtenerConsultasEnvioInformes(_instancia, _informe.id);

            _informesConfigurados = new BindingList<gestorcuadroinformesConsultas>(_backupInformes)
            {
                AllowRemove = true
            };

            gridInformes.DataSource = _informesConfigurados;
        }

        /// <summary>
        /// Configurar la rejilla con sus respectivas columnas.
        /// </summary>
        private void CrearRejilla()
        {
            // Two read-only text columns bound to the nombrePestaña and nombreconsulta properties,
            // with starting widths 150 and 200; the next line turns on fitting them to the grid
            // width.
            var columnas = new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Pestaña", "nombrePestaña", 150),
                new ColumnaGridTexto("Indicador de Empresa (OKR)", "nombreconsulta", 200),
            };

            gridInformes.AutoAdjustColumnsWidthToGridWidth = true;
            gridInformes.añadirColumnas(columnas);
            gridInformes.BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// Obtener los indicadores añadidos que no están presentes en la base de datos.
        /// </summary>
        private void AñadirIndicadores()
        {
            int idInforme = _informe.id;

            var frmConsultas = new frmSeleccionarIndicadoresCuadroMandos(_instancia);
            // Cancelling the selection dialog leaves the list unchanged.
            if (frmConsultas.ShowDialog() != DialogResult.OK) return;

            var seleccionados = frmConsultas.Seleccionados;
            int ordenMax = 0;

            // New rows go after the current highest Orden: with existing orders 0, 1, 2, two new
            // picks get 3 and 4, and an empty list starts at 0.
            if (_informesConfigurados.Count > 0)
                ordenMax = _informesConfigurados.Max(item => item.Orden) + 1;

            foreach (var nuevo in seleccionados)
            {
                nuevo.IdGestorCuadroInformes = idInforme;
                // A query whose IdConsulta is already configured is skipped, so picking it again
                // adds no duplicate.
                if (_backupInformes.Any(item => item.IdConsulta == nuevo.IdConsulta))
                    continue;

                nuevo.Orden = ordenMax++;
                // Added to the underlying list, not the BindingList, so the reset in
                // SortBindingList is what makes it appear in the grid.
                _backupInformes.Add(nuevo);
                _informesAñadidos.Add(nuevo);
            }

            SortBindingList();
            gridInformes.Refresh();
        }

        /// <summary>
        /// Eliminar los indicadores de la rejilla seleccionados.
        /// </summary>
        private void EliminarIndicadores()
        {
            if (InformeSeleccionado != null)
            {
                // InformeSeleccionado is read again on each line; the grid is not reset until
                // SortBindingList, so it still returns the same row.
                _informesEliminados.Add(InformeSeleccionado);
                _informesAñadidos.Remove(InformeSeleccionado);
                _backupInformes.Remove(InformeSeleccionado);
                SortBindingList();
            }

            // If rows remain, the selection moves to the last row; on an empty list nothing is
            // selected.
            if (_backupInformes.Count > 0)
                gridInformes.SeleccionarUltimaFila(true);
        }
        #endregion

        #region Eventos

        #region BtnIndicadores
        private void btnAltaOKR_Click(object sender, EventArgs e)
        {
            AñadirIndicadores();
        }

        private void btnBajaOKR_Click(object sender, EventArgs e)
        {
            EliminarIndicadores();
        }
        #endregion

        #region Ordenación

        /// <summary>
        /// Reordena las consultas dependiendo del nuevo orden establecido en la rejilla.
        /// </summary>
        /// <param name="consultaSel">Consulta seleccionada en la rejilla.</param>
        /// <param name="nuevoOrden">Nuevo orden en la rejilla que va a tener la consulta seleccionada.</param>
        private void ReordenarConsultas(gestorcuadroinformesConsultas consultaSel, int nuevoOrden)
        {
            if (consultaSel == null) return;

            // Out-of-range targets are clamped to Count, which places the row last.
            if (nuevoOrden < 0)
                nuevoOrden = _informesConfigurados.Count;

            if (nuevoOrden > _informesConfigurados.Count)
                nuevoOrden = _informesConfigurados.Count;

            int orden = 0;

            // Tratamos los elementos afectados
            foreach (var item in _informesConfigurados)
            {
                if (item == consultaSel)
                    item.Orden = nuevoOrden;
                else
                {
                    if (nuevoOrden == orden)
                        orden++;

                    item.Orden = orden;
                    orden++;
                }
                // Every row is written back through the service as it is renumbered, unlike adds
                // and removals, which wait for GuardarDatos.
                ServicioGestorConsultas.ActualizarGestorcuadroinformesconsultas(_instancia, item);
            }
            SortBindingList();
        }

        /// <summary>
        /// Ordena la lista por su campo Orden.
        /// </summary>
        private void SortBindingList()
        {
            // Sorts the underlying list in place, then ResetBindings makes the grid re-read the
            // whole list, including rows added to or removed from _backupInformes directly.
            _backupInformes.Sort((x, y) => x.Orden.CompareTo(y.Orden));
            _informesConfigurados.ResetBindings();
            gridInformes.Refresh();
        }

        private void btnBajarConsulta_Click(object sender, EventArgs e)
        {
            _consultaOrdenar = InformeSeleccionado;
            // The row position in the sorted list is used, so Count - 1 means the row is already
            // last even when Orden has gaps.
            if (_consultaOrdenar == null
                || _backupInformes.IndexOf(_consultaOrdenar) == _backupInformes.Count - 1) return;

            // The target is the next position, so ReordenarConsultas swaps the row with the one
            // now below it.
            int nuevoOrden = _backupInformes.IndexOf(_consultaOrdenar) + 1;
            ReordenarConsultas(_consultaOrdenar, nuevoOrden);
        }

        private void btnSubirConsultas_Click(object sender, EventArgs e)
        {
            _consultaOrdenar = InformeSeleccionado;
            // The first row, at index 0, cannot move up.
            if (_consultaOrdenar == null
                || _backupInformes.IndexOf(_consultaOrdenar) == 0) return;

            int nuevoOrden = _backupInformes.IndexOf(_consultaOrdenar) - 1;
            ReordenarConsultas(_consultaOrdenar, nuevoOrden);
        }
        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid (read-only, single full-row selection, no user adds or deletes) and the
        /// right-docked column of four 40-pixel buttons, and wires each button's Click to its
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloFilasAlternas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabeceras = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloFilas = new DataGridViewCellStyle();
            this.gridInformes = new GarraNix();
            this.btnAltaOKR = new DaltaVia_WinForms();
            this.btnBajaOKR = new DaltaVia_WinForms();
            this.pnlBotones = new MNFlowLayoutPanel();
            this.btnUp = new DaltaVia_WinForms();
            this.btnDown = new DaltaVia_WinForms();
            ((ISupportInitialize)this.gridInformes).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridInformes
            // 
            this.gridInformes.AllowUserToAddRows = false;
            this.gridInformes.AllowUserToDeleteRows = false;
            this.gridInformes.AllowUserToOrderColumns = true;
            this.gridInformes.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.White;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridInformes.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.gridInformes.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridInformes.BackgroundColor = System.Drawing.Color.White;
            this.gridInformes.BorderStyle = BorderStyle.None;
            this.gridInformes.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridInformes.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridInformes.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.gridInformes.Columnas = null;
            this.gridInformes.ColumnasPersonalizables = default(GarraNix.ePersonalizacionColumnas);
            estiloCabeceras.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = DataGridViewTriState.False;
            this.gridInformes.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.gridInformes.Dock = DockStyle.Fill;
            this.gridInformes.Location = new System.Drawing.Point(0, 0);
            this.gridInformes.MultiSelect = false;
            this.gridInformes.Name = "gridInformes";
            this.gridInformes.NombreColumnaPrincipal = "";
            this.gridInformes.ReadOnly = true;
            this.gridInformes.RowHeadersVisible = false;
            this.gridInformes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridInformes.RowsDefaultCellStyle = estiloFilas;
            this.gridInformes.RowTemplate.Height = 30;
            this.gridInformes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridInformes.Size = new System.Drawing.Size(567, 286);
            this.gridInformes.StandardTab = true;
            this.gridInformes.TabIndex = 0;
            // 
            // btnAltaOKR
            // 
            this.btnAltaOKR.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltaOKR.BackgroundImage = Properties.Resources.btn_altas;
            this.btnAltaOKR.BackgroundImageLayout = ImageLayout.Center;
            this.btnAltaOKR.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaOKR.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltaOKR.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltaOKR.FlatStyle = FlatStyle.Flat;
            this.btnAltaOKR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaOKR.ForeColor = System.Drawing.Color.White;
            this.btnAltaOKR.Location = new System.Drawing.Point(3, 3);
            this.btnAltaOKR.Name = "btnAltaOKR";
            this.btnAltaOKR.Size = new System.Drawing.Size(40, 40);
            this.btnAltaOKR.TabIndex = 0;
            this.btnAltaOKR.UseVisualStyleBackColor = false;
            this.btnAltaOKR.Click += new EventHandler(this.btnAltaOKR_Click);
            // 
            // btnBajaOKR
            // 
            this.btnBajaOKR.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajaOKR.BackgroundImage = Properties.Resources.btn_bajas;
            this.btnBajaOKR.BackgroundImageLayout = ImageLayout.Center;
            this.btnBajaOKR.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajaOKR.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajaOKR.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajaOKR.FlatStyle = FlatStyle.Flat;
            this.btnBajaOKR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajaOKR.ForeColor = System.Drawing.Color.White;
            this.btnBajaOKR.Location = new System.Drawing.Point(3, 49);
            this.btnBajaOKR.Name = "btnBajaOKR";
            this.btnBajaOKR.Size = new System.Drawing.Size(40, 40);
            this.btnBajaOKR.TabIndex = 1;
            this.btnBajaOKR.UseVisualStyleBackColor = false;
            this.btnBajaOKR.Click += new EventHandler(this.btnBajaOKR_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.AutoAjustarAnchoCampos = true;
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.Controls.Add(this.btnAltaOKR);
            this.pnlBotones.Controls.Add(this.btnBajaOKR);
            this.pnlBotones.Controls.Add(this.btnUp);
            this.pnlBotones.Controls.Add(this.btnDown);
            this.pnlBotones.Dock = DockStyle.Right;
            this.pnlBotones.FlowDirection = FlowDirection.TopDown;
            this.pnlBotones.Location = new System.Drawing.Point(567, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(46, 286);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnUp.BackgroundImage = Properties.Resources.mover_arriba;
            this.btnUp.BackgroundImageLayout = ImageLayout.Center;
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnUp.FlatStyle = FlatStyle.Flat;
            this.btnUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUp.ForeColor = System.Drawing.Color.White;
            this.btnUp.Location = new System.Drawing.Point(3, 95);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(40, 40);
            this.btnUp.TabIndex = 2;
            this.btnUp.UseVisualStyleBackColor = false;
            this.btnUp.Click += new EventHandler(this.btnSubirConsultas_Click);
            // 
            // btnDown
            // 
            this.btnDown.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnDown.BackgroundImage = Properties.Resources.mover_abajo;
            this.btnDown.BackgroundImageLayout = ImageLayout.Center;
            this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnDown.FlatStyle = FlatStyle.Flat;
            this.btnDown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDown.ForeColor = System.Drawing.Color.White;
            this.btnDown.Location = new System.Drawing.Point(3, 141);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(40, 40);
            this.btnDown.TabIndex = 3;
            this.btnDown.UseVisualStyleBackColor = false;
            this.btnDown.Click += new EventHandler(this.btnBajarConsulta_Click);
            // 
            // pnlConfigIndicadoresInformes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridInformes);
            this.Controls.Add(this.pnlBotones);
            this.Name = "pnlConfigIndicadoresInformes";
            this.Size = new System.Drawing.Size(613, 286);
            ((ISupportInitialize)this.gridInformes).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
