/*
 * Shows a modal grid where the user checks one row from the result of a SQL query and returns that
 * row to the caller. The caller builds the form with a query and a column map, may call MarcarId
 * with field/value conditions, then calls ShowDialog. On Load, a ProgressForm runs CargarDatos,
 * which adds a "sel" column to the query, fetches the table and pre-checks the rows that meet
 * every condition. Double-click or Space goes through Marcar, and checking a row that way unchecks
 * every other row. After OK, Seleccion gives the first checked row, and SeleccionarCuentaCorreo
 * applies all of this to mail accounts.
 */
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar.Extensiones;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    public class frmSeleccionUnica : MNAdjustableForm
    {
        private string campo;
        private DataTable datos;
        private string instancia;
        private string campoId;
        private string consultaSql;
        private Dictionary<string, ColumnDef> columnas;
        private Object[] _id_selec;
        private Marco3D marco3DInterno;
        private Marco3D marco3DExterno;
        private Marco3D marco3D3;
        private DataGridView dgvDatos;
        private Button btnSeleccion;
        private Button btnSalir;
        private ProgressBar progressBar1;
        private IContainer components = null;

        public class ColumnDef
        {
            public string Nombre;
            public int Ancho;
        }

        /// <summary>
        /// Returns the first row whose sel equals 1, or null when none is checked or no data was
        /// loaded.
        /// </summary>
        public DataRow Seleccion
        {
            get 
            {
                DataRow[] rows = datos == null ? new DataRow[0] : datos.Select("sel = 1");
                if(rows.Count() == 0)
                {
                    return null;
                }
                else
                {
                    return rows.First();
                }
            }
        }
                
        /// <summary>
        /// campo is stored as both campoId and campo. The columns are built here, so columnas must
        /// not be null, but the query runs only when the form loads.
        /// </summary>
        public frmSeleccionUnica(string instancia, string campo, string consultaSql, Dictionary<string,ColumnDef> columnas)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.campoId = campo;
            this.consultaSql = consultaSql;
            this.columnas = columnas;
            this.campo = campo;
            CrearColumnas();
        }

        /// <summary>
        /// Selecciona una cuenta de correo de entre las existentes, de forma que coincida con el código y linea recibidos como parámetro. Devuelve la cuenta seleccionada por el usuario.
        /// </summary>
        public static cuencorreo SeleccionarCuentaCorreo(string instancia, cuencorreo seleccion)
        {
            string consultaSql = "select iCodOpe, iLinea, NombreMail, CuentaMail, Preterminada from cuencorreo";
            Dictionary<string, ColumnDef> columnas = new Dictionary<string, ColumnDef>();
            columnas.Add("NombreMail", new ColumnDef { Nombre = "Nombre", Ancho = 200 });
            columnas.Add("CuentaMail", new ColumnDef { Nombre = "Dirección de correo", Ancho = 200 });


            frmSeleccionUnica frmSeleccion = new frmSeleccionUnica(instancia, "id", consultaSql, columnas);
            // For an existing account, pre-check the row whose iCodOpe and iLinea both match;
            // otherwise pre-check the rows with Preterminada = 1.
            if(seleccion != null)
                frmSeleccion.MarcarId(new object[] {new al<string, int>("iCodOpe", seleccion.iCodOpe), new al<string, int>("iLinea", seleccion.iLinea)});
            else
                frmSeleccion.MarcarId(new object[] { new al<string, int>("Preterminada", 1)});
            cuencorreo origenCorreo = null;
            if (frmSeleccion.ShowDialog() == DialogResult.OK)
            {
                if (frmSeleccion.Seleccion != null)
                {
                    // Only the two key fields of the checked row are used, and the full account is
                    // fetched again. The method returns null on Cancel or when no row is checked.
                    origenCorreo = ServicioCorreo.buscarCuentaCorreo(instancia, frmSeleccion.Seleccion.Field<int>("iCodOpe"), frmSeleccion.Seleccion.Field<int>("iLinea"));
                }
            }

            return origenCorreo;

        }
        
        /// <summary>
        /// Crea las columnas del grid de datos
        /// </summary>
        public void CrearColumnas()
        {
            // With auto-generation off, only the check column and the mapped columns appear, so
            // query fields such as iCodOpe and iLinea stay hidden while remaining in the rows.
            dgvDatos.Columns.Clear();
            dgvDatos.AutoGenerateColumns = false;

            /// Creamos la columna con el check
            DataGridViewCheckBoxColumn chkSel = new DataGridViewCheckBoxColumn();
            chkSel.Name = "chkColumn";
            chkSel.HeaderText = "Sel";
            // Binds to the sel column that ConstruirConsulta adds to the query.
            chkSel.DataPropertyName = "sel";
            chkSel.Width = 25;
            dgvDatos.Columns.Add(chkSel);

            /// Creamos el resto de columnas
            foreach (string key in columnas.Keys)
            {
                //Creamos la columna en cuestión
                DataGridViewTextBoxColumn txtCol = new DataGridViewTextBoxColumn();
                txtCol.Name = key;
                txtCol.HeaderText = columnas[key].Nombre;
                txtCol.DataPropertyName = key;
                txtCol.Width = columnas[key].Ancho;
                dgvDatos.Columns.Add(txtCol);
            }
        }

        /// <summary>
        /// Only stores the conditions, which CargarDatos applies at Load, so this must be called
        /// before ShowDialog.
        /// </summary>
        public void MarcarId(Object[] id_selec)
        {
            _id_selec = id_selec;
        }


        /// <summary>
        /// Carga los datos
        /// </summary>
        private void CargarDatos()
        {
            try
            {
                // A failure is shown in a message box and swallowed here, so datos can stay null
                // and the grid then binds to nothing.
                string consulta = ConstruirConsulta();
                datos = ServicioGestorConsultas.obtenerDatos(instancia, true, 0, consulta);
                if (_id_selec != null)
                {
                    // A row is pre-checked only when it matches every condition, so several rows
                    // can start checked.
                    var seleccionadas = datos.Rows.Cast<DataRow>().Where(fila => CumpleCondicionSelec(fila));
                    seleccionadas.ForEach(x => x["sel"] = true);
                    // Sorting by sel descending puts the pre-checked rows at the top.
                    datos.DefaultView.Sort = "sel desc";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Values are compared as strings, so an int 3 in the row and a condition value of 3 both
        /// become "3" and match. An empty condition array leaves cumple true, which marks every
        /// row.
        /// </summary>
        private bool CumpleCondicionSelec(DataRow fila)
        {
            bool cumple = true;
            foreach(var condicion in _id_selec)
            {
                string valorCampo = fila[condicion.GetProp<string>("Campo")].ToString();
                string valorSeleccion = condicion.GetProp<object>("Valor").ToString();
                if (!valorCampo.Equals(valorSeleccion)) cumple = false;
            }
            return cumple;
        }

        /// <summary>
        /// Keeps only the text after the first "select " (lowercase) and prefixes "select 0 as sel,
        /// ". For example, "select a, b from t" becomes "select 0 as sel, a, b from t". Any text
        /// before "select " is dropped, and a query without it, such as "SELECT ...", throws.
        /// </summary>
        private string ConstruirConsulta()
        {
            string consulta = consultaSql;
            int index = consulta.IndexOf("select ");
            if (index >= 0)
                consulta = "select 0 as sel, " + consulta.Substring(index + "select ".Length);
            else
                throw new Exception("La consulta no es válida");

            return consulta;
        }

        /// <summary>
        /// With marcar true the row is forced to checked; with false its state toggles. Checking
        /// first clears every row, so only this row stays checked, while unchecking leaves the
        /// others as they are.
        /// </summary>
        private void Marcar(int rowindex, bool marcar)
        {
            bool nuevoSel = false;
            // Double-clicking a column header reports row index -1.
            if (rowindex < 0) return;

            // Saves the top visible row so the scroll position can be restored after an uncheck.
            int ultimaFila = dgvDatos.FirstDisplayedCell.RowIndex;
            DataRow rowDB = ((DataRowView)dgvDatos.Rows[rowindex].DataBoundItem).Row;
            bool seleccionado = false;
            if (rowDB["sel"] != null && rowDB["sel"] != DBNull.Value && (int)rowDB["sel"] == 1) seleccionado = true;

            if (marcar)
            {
                nuevoSel = marcar;
            }
            else
            {
                if (!seleccionado) nuevoSel = true;
            }

            if (nuevoSel)
            {
                //Limpiamos el resto
                foreach (DataRow row in ((DataTable)datos).Rows)
                    row["sel"] = false;
            }
            rowDB["sel"] = nuevoSel;

            //Algo que parece tonto, pero es necesario para actualizar el pulsado de la celda
            //Ni actualizando el grid se consigue que lo desmarque visualmente
            if (!nuevoSel)
            {
                dgvDatos.FirstDisplayedCell = dgvDatos.Rows[ultimaFila].Cells[0];
                dgvDatos.Rows[rowindex].Cells[0].Selected = true;
            }
        }


        /// <summary>
        /// Setting DialogResult to Cancel ends ShowDialog, and SeleccionarCuentaCorreo then returns
        /// null.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        private void dgvDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Marcar(e.RowIndex, false);
        }

        /// <summary>
        /// Loading runs inside the ProgressForm dialog. Binding happens only after that dialog
        /// closes, whatever its result, so a failed load leaves the grid empty.
        /// </summary>
        private void frmFiltroMultiple_Load(object sender, EventArgs e)
        {
            ProgressForm fp = new ProgressForm();
            fp.StartPosition = FormStartPosition.CenterParent;
            fp.DoWork += workCargarDatos;
            DialogResult result = fp.ShowDialog(this);
            dgvDatos.DataSource = datos;

        }

        private void btnSeleccion_Click(object sender, EventArgs e)
        {
            // OK ends ShowDialog, and the caller then reads Seleccion.
            DialogResult = DialogResult.OK;
            Hide();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region THREADS
        /// <summary>
        /// Logs the error, warns the user and sets e.Cancel so the ProgressForm knows the work
        /// failed.
        /// </summary>
        private void workCargarDatos(ProgressForm sender, DoWorkEventArgs e)
        {
            try
            {
                //Consultamos los datos
                CargarDatos();
            }
            catch (Exception excp)
            {
                LogManager.RecordMessage(excp.Message, LogManager.MessageType.Error);
                MessageBox.Show("Ha ocurrido un error:" + Environment.NewLine + excp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }
        #endregion

        private void dgvDatos_KeyDown(object sender, KeyEventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected, and Space toggles it like a
            // double-click.
            if (e.KeyCode == Keys.Space && dgvDatos.SelectedRows.Count == 1)
            {
                Marcar((int)dgvDatos.SelectedRows[0].Index, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only with full-row single selection, so checks change only through
        /// Marcar.
        /// </summary>
        private void InitializeComponent()
        {
            this.marco3DInterno = new Marco3D();
            this.marco3DExterno = new Marco3D();
            this.marco3D3 = new Marco3D();
            this.dgvDatos = new DataGridView();
            this.progressBar1 = new ProgressBar();
            this.btnSalir = new Button();
            this.btnSeleccion = new Button();
            ((ISupportInitialize)(this.dgvDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // marco3DInterno
            // 
            this.marco3DInterno.Location = new Point(10, 9);
            this.marco3DInterno.Name = "marco3DInterno";
            this.marco3DInterno.Size = new Size(496, 387);
            this.marco3DInterno.Style = BevelStyle.Raised;
            this.marco3DInterno.TabIndex = 27;
            this.marco3DInterno.TabStop = false;
            this.marco3DInterno.Text = "marco3DInterno";
            // 
            // marco3DExterno
            // 
            this.marco3DExterno.Location = new Point(5, 4);
            this.marco3DExterno.Name = "marco3DExterno";
            this.marco3DExterno.Size = new Size(508, 397);
            this.marco3DExterno.TabIndex = 26;
            this.marco3DExterno.TabStop = false;
            this.marco3DExterno.Text = "marco3DExterno";
            // 
            // marco3D3
            // 
            this.marco3D3.Location = new Point(5, 406);
            this.marco3D3.Name = "marco3D3";
            this.marco3D3.Size = new Size(508, 42);
            this.marco3D3.TabIndex = 30;
            this.marco3D3.TabStop = false;
            this.marco3D3.Text = "marco3D3";
            // 
            // dgvDatos
            // 
            this.dgvDatos.AllowUserToAddRows = false;
            this.dgvDatos.AllowUserToDeleteRows = false;
            this.dgvDatos.AllowUserToResizeRows = false;
            this.dgvDatos.BackgroundColor = Color.White;
            this.dgvDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDatos.Location = new Point(17, 15);
            this.dgvDatos.MultiSelect = false;
            this.dgvDatos.Name = "dgvDatos";
            this.dgvDatos.ReadOnly = true;
            this.dgvDatos.RowHeadersVisible = false;
            this.dgvDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatos.Size = new Size(481, 374);
            this.dgvDatos.TabIndex = 10;
            this.dgvDatos.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvDatos_CellDoubleClick);
            this.dgvDatos.KeyDown += new KeyEventHandler(this.dgvDatos_KeyDown);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(130, 187);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(250, 30);
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 42;
            this.progressBar1.Visible = false;
            // 
            // btnSalir
            // 
            this.btnSalir.Image = Properties.Resources.salir_24x24;
            this.btnSalir.Location = new Point(421, 409);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(86, 35);
            this.btnSalir.TabIndex = 9;
            this.btnSalir.Text = "Cancelar";
            this.btnSalir.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);
            // 
            // btnSeleccion
            // 
            this.btnSeleccion.Image = Properties.Resources.boton_aceptar_24x24;
            this.btnSeleccion.Location = new Point(332, 409);
            this.btnSeleccion.Name = "btnSeleccion";
            this.btnSeleccion.Size = new Size(86, 35);
            this.btnSeleccion.TabIndex = 8;
            this.btnSeleccion.Text = "Aceptar";
            this.btnSeleccion.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnSeleccion.UseVisualStyleBackColor = true;
            this.btnSeleccion.Click += new EventHandler(this.btnSeleccion_Click);
            // 
            // frmSeleccionUnica
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(517, 453);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnSeleccion);
            this.Controls.Add(this.dgvDatos);
            this.Controls.Add(this.marco3D3);
            this.Controls.Add(this.marco3DInterno);
            this.Controls.Add(this.marco3DExterno);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmSeleccionUnica";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cuentas de correo electrónico";
            this.Load += new EventHandler(this.frmFiltroMultiple_Load);
            ((ISupportInitialize)(this.dgvDatos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
