/*
 * Lets the user choose one centre from a filterable grid and returns it in Centro with OK. On
 * load, the filter handler is attached first, then the columns, then the table chosen by icodcli
 * and soloCentrosCliente, and last any initial filter text, so that text filters rows already
 * bound. Seleccionar, reached by the button, Enter or a double-click, builds Centro from the
 * single selected row.
 */
using Comun.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selector modal de un centro. Con icodcli mayor que 0 lista los centros del cliente
    /// (soloCentrosCliente) o los que aún no tiene asociados; sin cliente, todos. Centro solo tiene
    /// valor tras DialogResult.OK.
    /// </summary>
    public class frmSeleccionarCentro : LorreVik
    {
        private string _instancia;
        private int _numEmpresa;
        private string _filtroInicial;
        /// <summary>
        /// A value of 0 or less, including the default -1, means no client, so every centre is
        /// listed.
        /// </summary>
        private int _icodcli;
        private bool _soloCentrosCliente;
        private DataTable tabla;

        private System.Windows.Forms.Panel pnlBotones;
        private System.Windows.Forms.Panel pnlGrid;
        private GarraNix gridCentros;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnSeleccionar;
        private pnlFiltro pnlFiltro;
        private System.ComponentModel.IContainer components = null;

        public centrospredef Centro { get; private set; }

        public frmSeleccionarCentro(string instancia, int numEmpresa, string filtro = "", bool soloSeleccion = true, int icodcli = -1, bool soloCentrosCliente = false)
        {
            InitializeComponent();

            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _filtroInicial = filtro;
            _icodcli = icodcli;
            _soloCentrosCliente = soloCentrosCliente;

            GuardarEstadoVentana = eGuardarEstado.onClose;
            ClaveRegistro = @"Comun\frmSeleccionarCentro";
        }

        private void inicializarFiltros()
        {
            // The filter panel searches the sdescripcion column, and each change writes its
            // NuevoFiltro straight into the table's RowFilter.
            pnlFiltro.FiltrosBuscar = new List<FiltroDataTable>()
            {
                new FiltroDataTable(@"Descripción", @"sdescripcion")
            };
            pnlFiltro.FiltroCambiado +=
                (object sender, FiltroEventArgs args) =>
                {
                    // Changes that arrive before cargarTabla find tabla null and are dropped,
                    // which is why the initial filter is set only after loading.
                    if (tabla != null) tabla.DefaultView.RowFilter = args.NuevoFiltro;
                };
        }

        private void crearRejilla()
        {
            gridCentros.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.añadidasPorPrograma;
            // Relies on ClaveRegistro set in the constructor, which runs before Load, giving the
            // grid the key Comun\frmSeleccionarCentro\grid.
            gridCentros.ClaveRegistro = ClaveRegistro + @"\grid";

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", "id", 50, false));
            columnas.Add(new ColumnaGridTexto("Descripción", "sdescripcion", 300));
            gridCentros.añadirColumnas(columnas);
        }

        private void cargarTabla()
        {
            // A client above 0 with soloCentrosCliente lists that client's centres. A client above
            // 0 without it lists the centres not yet linked to the client. Otherwise every centre
            // is listed.
            if (_icodcli > 0 && _soloCentrosCliente)
                tabla = ServicioCentros.ObtenerCentrosCliente(_instancia, _numEmpresa, _icodcli);
            else if (_icodcli > 0)
                tabla = ServicioCentros.ObtenerCentrosNoRelacionadosClientes(_instancia, _numEmpresa, _icodcli);
            else
                tabla = ServicioCentros.obtenerCentros(_instancia, _numEmpresa);
            gridCentros.DataSource = tabla;
        }

        private void Seleccionar()
        {
            // With no selection the dialog stays open and Centro keeps its previous value.
            if (gridCentros.SelectedRows.Count == 0)
            {
                DialogResult = DialogResult.None;
                return;
            }
            // The grid allows a single selection, so the first selected row is the chosen one. Its
            // bound item must be a DataRowView, or the cast throws.
            DataRowView fila = (DataRowView)gridCentros.SelectedRows[0].DataBoundItem;
            Centro = centrospredef.FromDataRow(fila.Row);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmSeleccionarCentro_Load(object sender, EventArgs e)
        {
            inicializarFiltros();
            crearRejilla();
            cargarTabla();
            if (!string.IsNullOrEmpty(_filtroInicial)) pnlFiltro.TextoFiltro = _filtroInicial;
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void gridCentros_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row are ignored.
            if (e.RowIndex == -1) return;
            Seleccionar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.gridCentros = new Controles.IxraLix.GarraNix();
            this.pnlFiltro = new pnlFiltro();
            this.pnlBotones.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCentros)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnSeleccionar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 352);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(430, 56);
            this.pnlBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(218, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Salir";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSeleccionar.Location = new System.Drawing.Point(122, 8);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 0;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridCentros);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(10, 53);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(430, 299);
            this.pnlGrid.TabIndex = 1;
            // 
            // gridCentros
            // 
            this.gridCentros.AllowUserToAddRows = false;
            this.gridCentros.AllowUserToDeleteRows = false;
            this.gridCentros.AllowUserToResizeRows = false;
            this.gridCentros.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridCentros.BackgroundColor = System.Drawing.Color.White;
            this.gridCentros.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridCentros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCentros.MultiSelect = false;
            this.gridCentros.Name = "gridCentros";
            this.gridCentros.ReadOnly = true;
            this.gridCentros.RowHeadersVisible = false;
            this.gridCentros.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCentros.TabIndex = 0;
            this.gridCentros.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCentros_CellDoubleClick);
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.Location = new System.Drawing.Point(10, 10);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.Size = new System.Drawing.Size(430, 43);
            this.pnlFiltro.TabIndex = 0;
            // 
            // frmSeleccionarCentro
            // 
            this.AcceptButton = this.btnSeleccionar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(450, 418);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.pnlFiltro);
            this.Controls.Add(this.pnlBotones);
            this.KeyPreview = true;
            this.Name = "frmSeleccionarCentro";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Selecciona un Centro";
            this.Load += new System.EventHandler(this.frmSeleccionarCentro_Load);
            this.pnlBotones.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCentros)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
