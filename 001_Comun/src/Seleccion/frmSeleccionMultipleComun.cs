/*
 * A modal dialog lets the user tick rows from a SQL query's results and returns the ticked rows.
 * The constructor stores the query and column map and builds the grid columns. A caller may then
 * pass preselected ids through MarcarIds before ShowDialog. On Load, the query runs inside a
 * ProgressForm, the matching rows are pre-ticked and the table is bound to the grid. Every button,
 * double-click and Space press reads or writes the shared "sel" column of the same DataTable.
 * Seleccion reads that column after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    public partial class frmSeleccionMultipleComun : Controles.IxraLix.MNAdjustableForm
    {
        private string campo;
        private DataTable datos;
        private string instancia;
        private string campoId;
        private string consultaSql;
        private Dictionary<string, string> columnas;

        public IEnumerable<DataRow> Seleccion
        {
            // The query is re-evaluated on every enumeration, so it always reflects the current
            // ticks. A row counts only when "sel" reads as the integer 1.
            get { return datos.Rows.Cast<DataRow>().Where(fila => fila.Field<int>("sel") == 1); }
        }
        /// <summary>
        /// Holds the preselected ids until Load runs. It stays null when MarcarIds is never called.
        /// </summary>
        private IEnumerable<int> _ids_selec = null;

        public frmSeleccionMultipleComun(string instancia, string campo, string consultaSql, Dictionary<string, string> columnas)
        {
            InitializeComponent();

            this.instancia = instancia;
            // The same key name fills both campoId and campo. The grid's hidden id column and the
            // pre-ticking in Load both read campoId.
            this.campoId = campo;
            this.consultaSql = consultaSql;
            this.columnas = columnas;
            this.campo = campo;
            // Columns are created before any data exists. They bind later through DataPropertyName
            // once Load sets DataSource.
            CrearColumnas();
        }

        public static IEnumerable<Modelo.Entidades.intranetarbol> SeleccionarNivelesDocs(string instancia, IEnumerable<Modelo.Entidades.intranetarbol> niveles_sel)
        {
            string consultaSql = "select id, nombre from intranetarbol where tipo = 4 and idPadre is null";
            // Las columnas deben tener TODAS un campo 'id'
            Dictionary<string, string> columnas = new Dictionary<string, string>();
            columnas.Add("nombre", "Nombre");
            frmSeleccionMultipleComun selForm = new frmSeleccionMultipleComun(instancia, "id", consultaSql, columnas);
            // This must happen before ShowDialog, because Load reads the stored ids only once.
            selForm.MarcarIds(niveles_sel.Select(x => x.id));
            IEnumerable<Modelo.Entidades.intranetarbol> selecc = null;
            if (selForm.ShowDialog() == DialogResult.OK)
            {
                // Select is deferred, so buscarGrupoIntranet runs only when the caller enumerates
                // the result. The result is null when the user cancels.
                selecc = selForm.Seleccion.Select(fila => Modelo.Factorias.Servicios.ServicioIntranet.buscarGrupoIntranet(instancia, fila.Field<int>("id")));
            }

            return selecc;
        }


        public void CrearColumnas()
        {
            dgvDatos.Columns.Clear();
            // With auto-generation off, only the columns built here appear, even though the table
            // also holds "sel" and every query field.
            dgvDatos.AutoGenerateColumns = false;

            DataGridViewCheckBoxColumn colSel = new DataGridViewCheckBoxColumn();
            colSel.Name = "chkColumn";
            colSel.HeaderText = "Sel";
            colSel.DataPropertyName = "sel";
            colSel.Width = 25;
            dgvDatos.Columns.Add(colSel);

            DataGridViewTextBoxColumn colIdCampo = new DataGridViewTextBoxColumn
            {
                Visible = false,
                Name = campoId,
                HeaderText = campoId,
                DataPropertyName = campoId,
            };
            dgvDatos.Columns.Add(colIdCampo);

            //create columns
            foreach (var columna in columnas.Keys)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = columna;
                col.HeaderText = columnas[columna];
                col.DataPropertyName = columna;// se usa para cargar datos
                // A column whose key equals the id field gets width 100 and every other column
                // gets 300. For example, with campoId "id", the key "nombre" gets 300.
                col.Width = columna == campoId ? 100 : 300;

                dgvDatos.Columns.Add(col);
            }
        }

        public void MarcarIds(IEnumerable<int> ids_selec)
        {
            // Only the reference is stored. The sequence is enumerated later in Load, once per
            // data row.
            this._ids_selec = ids_selec;
        }

        private void CargarDatos()
        {
            try
            {
                string sql = ConstruirConsulta();
                // If this or ConstruirConsulta throws, the message box is shown and datos stays
                // null. Load treats a null datos as a cancel.
                this.datos = Modelo.Factorias.Servicios.ServicioGestorConsultas.obtenerDatos(instancia, true, 0, sql);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private string ConstruirConsulta()
        {
            string sql = consultaSql;
            // The search is case-sensitive, so a query written with "SELECT" throws below.
            int posOriginalSelect = sql.IndexOf("select ");

            if (posOriginalSelect >= 0)
                sql = "select 0 as sel, " + sql.Substring(posOriginalSelect + "select ".Length);
            else
                throw new Exception("La consulta no es válida");

            return sql;
        }

        /// <summary>
        /// Cuando "marcar" es false, se hace un toggle, es decir, si  estaba mardcado se desmarca y viceversa
        /// </summary>
        private void Marcar(int rowindex, bool marcar)
        {
            bool res = false;
            // A negative index comes from the header row, which has no data row behind it.
            if (rowindex < 0)
                return;
            // The top visible row is remembered so the scroll position can be restored after
            // unticking.
            int i = dgvDatos.FirstDisplayedCell.RowIndex;
            DataRow fila = ((DataRowView)dgvDatos.Rows[rowindex].DataBoundItem).Row;

            bool selected = false;
            if (fila["sel"] != null && fila["sel"] != DBNull.Value && (int)fila["sel"] == 1)
                selected = true;

            // With marcar true the row is always ticked. Otherwise the value is inverted: a row
            // with sel 1 becomes false, and any other value, including DBNull, becomes true.
            if (marcar)
                res = marcar;
            else
            {
                if (!selected)
                    res = true;
            }

            object valorIdCampo = dgvDatos.Rows[rowindex].Cells[campoId].Value;
            string valorIdString = valorIdCampo.ToString();
            fila["sel"] = res;

            if (!res) // los dos codigos son para que no se desplace la tabla
            {
                dgvDatos.FirstDisplayedCell = dgvDatos.Rows[i].Cells[0];
                dgvDatos.Rows[rowindex].Cells[0].Selected = true;
            }
        }

        private void DesmarcarTodo()
        {
            // Unlike the select-all path, this writes to the bound table without unbinding the
            // grid.
            foreach (DataRow row in datos.Rows)
                row["sel"] = false;
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            lbSeleccionados.Text = "0";
            this.DialogResult = DialogResult.Cancel;
            // Setting DialogResult ends the modal loop, and the caller can still read the form's
            // properties afterwards.
            Hide();
        }

        private void dgvDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Marcar(e.RowIndex, false);
            actualizar_contador_seleccionados();
        }

        private void frmFiltroMultiple_Load(object sender, EventArgs e)
        {
            ProgressForm pb = new ProgressForm();
            pb.StartPosition = FormStartPosition.CenterParent;
            pb.DoWork += new ProgressForm.DoWorkEventHandler(workCargarDatos);
            // ShowDialog blocks until workCargarDatos finishes, so datos is either loaded or still
            // null below.
            DialogResult resFile = pb.ShowDialog(this);

            if (datos == null)
            {
                // Setting DialogResult during Load closes the modal dialog before it is shown.
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (_ids_selec != null)
            {
                // Field<int> requires the id column to hold non-null ints. Otherwise the cast
                // throws here.
                var resMarcados = from x in datos.AsEnumerable() where _ids_selec.Contains(x.Field<int>(campoId)) select x;
                foreach (var fila in resMarcados)
                    fila["sel"] = true;
            }

            dgvDatos.DataSource = datos;

            actualizar_contador_seleccionados();
        }

        private void btnMarcarTodos_Click(object sender, EventArgs e)
        {
            // The grid is unbound while every row is updated and rebound afterwards.
            this.dgvDatos.DataSource = null;

            ProgressForm pb = new ProgressForm();
            pb.StartPosition = FormStartPosition.CenterParent;
            pb.DoWork += new ProgressForm.DoWorkEventHandler(workMarcar);
            DialogResult resFile = pb.ShowDialog(this);
            this.dgvDatos.DataSource = datos;

            actualizar_contador_seleccionados();
        }

        private void btnMarcar_Click(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so this loop toggles at most one row.
            foreach (DataGridViewRow row in dgvDatos.SelectedRows)
                Marcar(row.Index, false);

            actualizar_contador_seleccionados();
        }

        private void btnDesmarcarTodas_Click(object sender, System.EventArgs e)
        {
            DesmarcarTodo();
            actualizar_contador_seleccionados();
        }

        private void btnSeleccion_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Hide();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);

        }

        private void workMarcar(ProgressForm sender, DoWorkEventArgs e)
        {
            if (datos == null) return;

            foreach (DataRow fila in datos.Rows)
            {
                object valorCampo = fila[campoId];
                string valorCampoStr = valorCampo.ToString();
                fila["sel"] = true;
            }
        }
        private void workDesnmarcar(ProgressForm sender, DoWorkEventArgs e)
        {
            if (datos == null) return;

            foreach (DataRow fila in datos.Rows)
            {
                fila["sel"] = false;
            }
        }
        /// <summary>
        /// CargarDatos already catches its own errors. This handler logs anything that still
        /// escapes and flags the work as cancelled.
        /// </summary>
        private void workCargarDatos(ProgressForm sender, DoWorkEventArgs e)
        {            
            try
            {
                CargarDatos();
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.Message, Modelo.Logs.LogManager.MessageType.Exception);
                MessageBox.Show("Ha ocurrido un error:" + Environment.NewLine + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        private void actualizar_contador_seleccionados()
        {
            // Counting enumerates every row through Seleccion, so the cost grows with the table
            // size.
            lbSeleccionados.Text = Seleccion.Count().ToString();
        }

        private void dgvDatos_KeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the ticked state the same way a double-click does.
            if ((e.KeyCode == Keys.Space) && dgvDatos.SelectedRows.Count == 1)
            {
                Marcar(dgvDatos.SelectedRows[0].Index, false);
                actualizar_contador_seleccionados();
            }
        }
    }
}
