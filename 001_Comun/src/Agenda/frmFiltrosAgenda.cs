/*
 * Shows a checkable grid over a DataTable so the user can pick rows by an integer key, and keeps
 * the picked keys in _valoresSeleccionados, which is the list ValoresSeleccionados returns. The
 * constructor builds the columns and binds the data and the search-field list, and OnLoad then
 * restores the last selection saved through Registro under ClaveRegistro and the form title, or
 * uses the defaults when nothing is saved. Every mark or unmark goes through Marcar(row, bool), so
 * the checkbox, the key list and the counter label stay in step. Aceptar saves the list as
 * comma-separated text, while Salir clears both the list and the saved text.
 */
using Controles.Auxiliar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Agenda
{
    public class frmFiltrosAgenda : Filtros.FiltroMultipleForm
    {
        DataTable _datos;
        Dictionary<string, string> _columnas;
        string _clave;
        List<Auxiliar.FiltroDataTable> _filtrosBusqueda;
        int[] _valoresSeleccionadosPorDefecto;

        /// <summary>
        /// Clave de registro para opciones del filtro
        /// </summary>
        public string ClaveRegistro { get; set; }

        /// <summary>
        /// Vector de valores seleccionados
        /// </summary>
        public int[] ValoresSeleccionados
        {
            get
            {
                return _valoresSeleccionados.ToArray();
            }
        }
        /// <summary>
        /// Holds each checked key once, including keys of rows that the current search filter
        /// hides.
        /// </summary>
        List<int> _valoresSeleccionados = new List<int>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creador
        /// </summary>
        /// <param name="datos"></param>
        /// <param name="columnas">Diccionario de columnas, clave->texto, valor->nombre</param>
        public frmFiltrosAgenda(string nombre, DataTable datos, Dictionary<string, string> columnas, string clave, int[] valoresSeleccionadosPorDefecto, List<Auxiliar.FiltroDataTable> filtrosBusqueda)
        {
            InitializeComponent();
            dgvDatos.CellContentClick += dgvDatos_CellContentClick;
            // Obtenemos parámetros
            this.Text = nombre;
            _datos = datos;
            _columnas = columnas;
            _clave = clave;
            _valoresSeleccionadosPorDefecto = valoresSeleccionadosPorDefecto;
            _filtrosBusqueda = filtrosBusqueda;
            // Cargamos datos
            CargarDatos();
            CargarFiltrosBusqueda();
        }

        /// <summary>
        /// Al mostrar
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The selection is restored here rather than in the constructor, since ClaveRegistro
            // is a property that callers can only set after construction and must set before the
            // form is shown.
            CargarValoresSeleccionados();
        }

        /// <summary>
        /// Carga datos
        /// </summary>
        void CargarDatos()
        {
            // Columnas
            dgvDatos.AutoGenerateColumns = false;
            var columnaSel = new DataGridViewCheckBoxColumn();
            columnaSel.Name = "sel";
            columnaSel.HeaderText = "Sel";
            columnaSel.DataPropertyName = "sel";
            columnaSel.Width = 25;
            columnaSel.IndeterminateValue = false;
            dgvDatos.Columns.Add(columnaSel);
            // The hidden key column is what Marcar reads, so the key column of the DataTable must
            // hold int values or the casts there fail.
            var columnaClave = new DataGridViewTextBoxColumn();
            columnaClave.Visible = false;
            columnaClave.Name = _clave;
            columnaClave.HeaderText = _clave;
            columnaClave.DataPropertyName = _clave;
            dgvDatos.Columns.Add(columnaClave);
            foreach (string columna in _columnas.Keys)
            {
                var c = new DataGridViewTextBoxColumn();
                // Each dictionary key is the header text and each value is the DataTable column
                // bound to it.
                c.Name = _columnas[columna];
                c.HeaderText = columna;
                c.DataPropertyName = _columnas[columna];
                c.Width = 100;
                dgvDatos.Columns.Add(c);
            }
            dgvDatos.DataSource = _datos;
        }

        /// <summary>
        /// Carga valores seleccionados
        /// </summary>
        void CargarValoresSeleccionados()
        {
            int[] idsSeleccionados;
            // Leemos de opciones
            var opcionesSeleccionadas = Registro.leerClave(ClaveRegistro, this.Text);
            if (!string.IsNullOrEmpty(opcionesSeleccionadas))
                idsSeleccionados = opcionesSeleccionadas.Split(',').Select(v => Convert.ToInt32(v)).ToArray();
            else
                idsSeleccionados = _valoresSeleccionadosPorDefecto;
            // Marcamos
            Marcar(idsSeleccionados);
        }

        /// <summary>
        /// Marca/desmarca filas
        /// </summary>
        /// <param name="valoresSeleccionados"></param>
        void Marcar(int[] valoresSeleccionados)
        {
            foreach (DataGridViewRow fila in dgvDatos.Rows)
                Marcar(fila, valoresSeleccionados.Contains((int)fila.Cells[_clave].Value));
        }

        /// <summary>
        /// Marca o desmarca una fila
        /// </summary>
        /// <param name="row"></param>
        /// <param name="marcar"></param>
        void Marcar(DataGridViewRow row, bool marcar)
        {
            row.Cells["sel"].Value = marcar;
            var clave = (int)row.Cells[_clave].Value;
            if (marcar)
            {
                // The Contains checks keep the list free of duplicates and make repeated marks or
                // unmarks harmless.
                if (!_valoresSeleccionados.Contains(clave))
                    _valoresSeleccionados.Add(clave);
            }
            else
            {
                if (_valoresSeleccionados.Contains(clave))
                    _valoresSeleccionados.Remove(clave);
            }
            lbSeleccionados.Text = _valoresSeleccionados.Count.ToString();
        }

        /// <summary>
        /// Carga filtro de búsqueda
        /// </summary>
        void CargarFiltrosBusqueda()
        {
            cbxBusqueda.DisplayMember = "Texto";
            cbxBusqueda.ValueMember = "ID";
            cbxBusqueda.DataSource = _filtrosBusqueda;
        }

        /// <summary>
        /// Al cambiar la búsqueda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBusqueda_TextChanged(object sender, EventArgs e)
        {
            _datos.CaseSensitive = false;
            // The combo's selected ID names the column to search, and single quotes are doubled to
            // keep the literal valid, so a search for d'a on a column Nombre gives Nombre LIKE
            // '%d''a%'.
            _datos.DefaultView.RowFilter = string.Format("{0} LIKE '%{1}%'", cbxBusqueda.SelectedValue, txtBusqueda.Text.Replace("'", "''"));
            // Passing the copy from ValoresSeleccionados lets Marcar change the list while it
            // reads the keys, and it makes the checkboxes of the newly visible rows match the list
            // again.
            Marcar(ValoresSeleccionados);
        }

        private void btnMarcar1_Click(object sender, EventArgs e)
        {
            // Only the first selected grid row is marked.
            if (dgvDatos.SelectedRows.Count > 0)
                Marcar(dgvDatos.SelectedRows[0], true);
        }

        private void btnMarcarTodos1_Click(object sender, EventArgs e)
        {
            // Marks every row visible under the current filter; hidden rows are left unchanged.
            foreach (DataGridViewRow row in dgvDatos.Rows)
                Marcar(row, true);
        }

        private void btnDesmarcarTodas1_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvDatos.Rows)
                Marcar(row, false);
        }

        void dgvDatos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == dgvDatos.Columns["sel"].Index)
            {
                var row = dgvDatos.Rows[e.RowIndex];
                // EditedFormattedValue is read because the cell's committed Value still holds the
                // state from before the click.
                Marcar(row, (bool)row.Cells["sel"].EditedFormattedValue);
            }
        }

        void btnAceptar_Click(object sender, EventArgs e)
        {
            // The list is stored as text joined by commas, for example 3 and 7 become "3,7", which
            // is the form CargarValoresSeleccionados reads back.
            Registro.modificarClave(ClaveRegistro, this.Text, string.Join(",", _valoresSeleccionados));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            _valoresSeleccionados.Clear();
            // Saving an empty string makes the next load use the default values, and the dialog
            // still returns OK with an empty selection.
            Registro.modificarClave(ClaveRegistro, this.Text, string.Empty);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The controls here are not created in this method, only configured: it attaches the click
        /// and text handlers and hides the negation, empty-values and label7 controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel5.SuspendLayout();
            this.panelEmpresas.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelFiltro.SuspendLayout();
            this.panelRango.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnDesmarcarTodas1
            // 
            this.btnDesmarcarTodas1.Appearance.Options.UseTextOptions = true;
            this.btnDesmarcarTodas1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnDesmarcarTodas1.LookAndFeel.SkinName = "WelleToBotones";
            this.btnDesmarcarTodas1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnDesmarcarTodas1.Click += new System.EventHandler(this.btnDesmarcarTodas1_Click);
            // 
            // btnMarcarTodos1
            // 
            this.btnMarcarTodos1.Appearance.Options.UseTextOptions = true;
            this.btnMarcarTodos1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnMarcarTodos1.LookAndFeel.SkinName = "WelleToBotones";
            this.btnMarcarTodos1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnMarcarTodos1.Click += new System.EventHandler(this.btnMarcarTodos1_Click);
            // 
            // btnMarcar1
            // 
            this.btnMarcar1.Appearance.Options.UseTextOptions = true;
            this.btnMarcar1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnMarcar1.LookAndFeel.SkinName = "WelleToBotones";
            this.btnMarcar1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnMarcar1.Click += new System.EventHandler(this.btnMarcar1_Click);
            // 
            // chkNegacion
            // 
            this.chkNegacion.Visible = false;
            // 
            // chkValoresVacios
            // 
            this.chkValoresVacios.Visible = false;
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.TextChanged += new System.EventHandler(this.txtBusqueda_TextChanged);
            // 
            // label7
            // 
            this.label7.Visible = false;
            // 
            // frmFiltrosAgenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 571);
            this.Name = "frmFiltrosAgenda";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filtros";
            this.panel5.ResumeLayout(false);
            this.panelEmpresas.ResumeLayout(false);
            this.panelEmpresas.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelFiltro.ResumeLayout(false);
            this.panelFiltro.PerformLayout();
            this.panelRango.ResumeLayout(false);
            this.panelRango.PerformLayout();
            this.pnlprincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
