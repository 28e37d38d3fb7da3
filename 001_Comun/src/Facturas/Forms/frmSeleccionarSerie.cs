/*
 * Dialog listing the billing series with their counters from ServicioFacturacion.obtenerSeries, in
 * a read-only grid that selects one full row at a time. Aceptar, or a double click on a data row,
 * copies the selected series and counter into Serie and Contador and closes with OK. Cancelar
 * closes with Cancel and leaves both properties unset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.Grid;
using Controles.IxraLix;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una serie de facturación y su contador.
    /// </summary>
    public class frmSeleccionarSerie : LorreVik
    {
        private const string COL_SERIE = "serie";
        private const string COL_CONTADOR = "contador";

        private GarraNix grid;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Serie elegida.
        /// </summary>
        public string Serie { get; private set; }

        /// <summary>
        /// Contador de la serie elegida.
        /// </summary>
        public int Contador { get; private set; }

        public frmSeleccionarSerie(string instancia, int numEmpresa)
        {
            InitializeComponent();
            grid.añadirColumnas(new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Serie", COL_SERIE, 150),
                new ColumnaGridNumero("Contador", COL_CONTADOR, 100, true)
            });
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.DataSource = ServicioFacturacion.obtenerSeries(instancia, numEmpresa);
        }

        private void Aceptar(object sender, EventArgs e)
        {
            // A negative index means no row is selected; the click is ignored and the dialog stays
            // open.
            int fila = grid.GetFilaSeleccionada();
            if (fila < 0) return;
            DataRowView datos = (DataRowView)grid.Rows[fila].DataBoundItem;
            Serie = Convert.ToString(datos[COL_SERIE]);
            // A series without a stored counter (DBNull) is reported as 0 rather than making
            // Convert.ToInt32 throw.
            Contador = datos[COL_CONTADOR] == DBNull.Value ? 0 : Convert.ToInt32(datos[COL_CONTADOR]);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The double-click handler checks RowIndex &gt;= 0, so clicking the column header
        /// (RowIndex -1) does not accept.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new GarraNix();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.Location = new Point(12, 12);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(316, 240);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler((s, e) => { if (e.RowIndex >= 0) Aceptar(s, e); });
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(172, 260);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.Aceptar);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(253, 260);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarSerie
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(340, 297);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarSerie";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Series de facturación";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
