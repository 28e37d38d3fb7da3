/*
 * Shows the stock movements for one article in a grid. A caller passes the article's identifiers
 * to CargarDatos, which stores them in fields, builds the grid columns the first time and then
 * fetches and binds the movements table. The fetched table is cached, and RecargarSiempre decides
 * whether later CargarDatos calls fetch it again.
 */
using Comun.Properties;
using Controles.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Stock
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestañaMovimientoStock : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// When false, only the first CargarDatos call fetches data, and later calls reuse the
        /// cached table.
        /// </summary>
        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        private string instancia;
        private int numEmpresa;
        private int icod;

        /// <summary>
        /// Null means nothing has been fetched yet, and CargarTabla treats a non-null value as the
        /// cache.
        /// </summary>
        private DataTable tabla = null;

        private bool rejillaInicializada = false;

        private System.Windows.Forms.Panel pnlGrid;
        private Controles.IxraLix.GarraNix grid;
        private System.Windows.Forms.ToolTip ToolTip;
        private System.ComponentModel.IContainer components = null;

        public pnlPestañaMovimientoStock()
        {
            InitializeComponent();
        }

        private void CrearRejilla()
        {
            // Columns are built only once; later calls keep the existing layout.
            if (rejillaInicializada) return;

            // Replaces the designer's key before the columns are added.
            grid.ClaveRegistro = "Comun\\EditarStock\\gridMovimientosStock";

            // Overrides the designer's ReadOnly = true.
            grid.ReadOnly = false;

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            columnas.Add(new ColumnaGridTexto("Tipo movimiento", "tipo", 150));
            columnas.Add(new ColumnaGridTexto("Almacén", "almacen", 150));
            columnas.Add(new ColumnaGridTexto("Proveedor movimiento", "proveedor", 150));
            columnas.Add(new ColumnaGridTexto("Cliente movimiento", "cliente", 150));
            columnas.Add(new ColumnaGridTexto("Unidades", "unidades", 150));
            columnas.Add(new ColumnaGridMoneda("Precio Unitario", "precioUni", 150, true));
            columnas.Add(new ColumnaGridMoneda("Precio Total", "precioTotal", 150, true));

            // The last column has an empty header and is bound to the linea field.
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));

            grid.añadirColumnas(columnas);

            // This is the field name of the first column, not its header text.
            grid.NombreColumnaPrincipal = "fecha";

            // Overrides the designer's false now that the columns exist.
            grid.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;
        }

        private void CargarTabla(bool forzarRecarga)
        {
            // Once a table is loaded it is kept unless forzarRecarga is true, even when the
            // identifiers passed to CargarDatos change.
            if (tabla != null && !forzarRecarga) return;

            // Uses the fields set by CargarDatos, so it must not run before that method stores
            // them.
            tabla = ServicioMovimientosStock.obtenerMovimientosStockArticulo(instancia, numEmpresa, icod);

            grid.DataSource = tabla;
        }

        public void CargarDatos(string instancia, int numEmpresa, int icod)
        {
            // The identifiers are stored first because CargarTabla reads these fields rather than
            // taking parameters.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.icod = icod;

            // The grid must have its columns before the table is bound as DataSource.
            CrearRejilla();
            // With RecargarSiempre false, a call for icod 5 followed by a call for icod 6 still
            // shows the rows fetched for icod 5.
            CargarTabla(RecargarSiempre);
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the ToolTip, so disposing it also releases the ToolTip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// CrearRejilla later replaces ClaveRegistro, ReadOnly and
        /// AutoAdjustColumnsWidthToGridWidth, so the values set here last only until the first
        /// CargarDatos call.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.grid);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(3, 3);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(778, 241);
            this.pnlGrid.TabIndex = 5;
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.White;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\grid";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Todas;
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = estiloFilas;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(778, 241);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 0;
            // 
            // pnlPestañaMovimientoStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGrid);
            this.Name = "pnlPestañaMovimientoStock";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(784, 247);
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
