/*
 * Edits one user's agenda slots in a grid, where each slot is a time and the number of
 * appointments it takes. The user combo is filled from ServicioUsuarios. Each change of selection
 * reloads that user's slots into a new DataTable bound to the grid. Guardar sends every complete
 * row for the user that was loaded, then reloads from the service. Closing reports OK if any save
 * happened while the form was open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Disponibilidad de la agenda de cada usuario: las horas en las que admite citas y cuántas a
    /// la vez. OK cuando se ha guardado algún cambio.
    /// </summary>
    public class frmConfigDisponibilidad : LorreVik
    {
        private const string COLUMNA_HORA = "hora";
        private const string COLUMNA_TOTAL = "totalcitas";

        private readonly string _instancia;
        private readonly int _numEmpresa;
        private DataTable _huecos;
        /// <summary>
        /// Set by CargarHuecos and read by Guardar, so a save always goes to the user whose rows
        /// are in the grid. A value of -1 means no user.
        /// </summary>
        private int _subusuCargado = -1;
        /// <summary>
        /// Stays true after the first save, even if later edits are left unsaved.
        /// </summary>
        private bool _guardado;

        private Panel pnlSuperior;
        private Label lblUsuario;
        private ComboBox cboUsuario;
        private DataGridView gridHuecos;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnGuardar;
        private DaltaVia_WinForms btnCerrar;
        private System.ComponentModel.IContainer components = null;

        public frmConfigDisponibilidad(string instancia, int numEmpresa)
        {
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;

            cboUsuario.DisplayMember = "nombre";
            cboUsuario.ValueMember = "icodsubusu";
            cboUsuario.DataSource = ServicioUsuarios.obtenerListaUsuarios(_instancia, _numEmpresa);
            // The handler is attached after DataSource is set, so binding the list does not
            // trigger a load. The next line does the first load explicitly.
            cboUsuario.SelectedIndexChanged += (s, e) => CargarHuecos();
            CargarHuecos();
        }

        /// <summary>
        /// Gives -1 when nothing is selected or the value is not an int.
        /// </summary>
        private int SubusuSeleccionado => cboUsuario.SelectedValue is int codigo ? codigo : -1;

        private void CargarHuecos()
        {
            _subusuCargado = SubusuSeleccionado;
            // A new table on every load drops unsaved edits when the user changes in the combo.
            _huecos = new DataTable();
            _huecos.Columns.Add(COLUMNA_HORA, typeof(DateTime));
            _huecos.Columns.Add(COLUMNA_TOTAL, typeof(int));
            // With no user, the grid still gets the two empty columns, so the header setup below
            // finds them.
            if (_subusuCargado >= 0)
            {
                foreach (disponibilidadUsuarios hueco in ServicioDisponibilidadUsuarios.obtenerListadoDisponibilidad(_instancia, _numEmpresa, _subusuCargado))
                    _huecos.Rows.Add(hueco.hora, hueco.totalcitas);
            }
            gridHuecos.DataSource = _huecos;
            // The grid creates its columns from the DataTable by name, so these lookups depend on
            // the COLUMNA_ constants.
            gridHuecos.Columns[COLUMNA_HORA].HeaderText = "Hora";
            gridHuecos.Columns[COLUMNA_HORA].DefaultCellStyle.Format = "HH:mm";
            gridHuecos.Columns[COLUMNA_TOTAL].HeaderText = "Citas";
        }

        private void Guardar()
        {
            if (_subusuCargado < 0) return;
            // Commits the cell still being edited so its value is in _huecos before the rows are
            // read.
            gridHuecos.EndEdit();
            // Skips deleted rows, since reading their fields throws, and rows with an empty time
            // or count.
            List<disponibilidadUsuarios> huecos = _huecos.AsEnumerable()
                .Where(f => f.RowState != DataRowState.Deleted && f[COLUMNA_HORA] != DBNull.Value && f[COLUMNA_TOTAL] != DBNull.Value)
                .Select(f => new disponibilidadUsuarios() { hora = f.Field<DateTime>(COLUMNA_HORA), totalcitas = f.Field<int>(COLUMNA_TOTAL) })
                .ToList();
            ServicioDisponibilidadUsuarios.guardarDisponibilidad(_instancia, _numEmpresa, _subusuCargado, huecos);
            _guardado = true;
            // Reloading shows the values as stored and resets the row states.
            CargarHuecos();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            // The result is OK if any Guardar ran during the form's life, otherwise Cancel.
            DialogResult = _guardado ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private void gridHuecos_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Replaces the grid's default error dialog with this warning when a cell value cannot
            // be converted, for example text in the count column.
            MessageBox.Show(this, "El valor introducido no es válido.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
            this.pnlSuperior = new Panel();
            this.lblUsuario = new Label();
            this.cboUsuario = new ComboBox();
            this.gridHuecos = new DataGridView();
            this.pnlInferior = new Panel();
            this.btnGuardar = new DaltaVia_WinForms();
            this.btnCerrar = new DaltaVia_WinForms();
            this.pnlSuperior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHuecos)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.BackColor = SystemColors.Window;
            this.pnlSuperior.Controls.Add(this.lblUsuario);
            this.pnlSuperior.Controls.Add(this.cboUsuario);
            this.pnlSuperior.Dock = DockStyle.Top;
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new Size(400, 45);
            this.pnlSuperior.TabIndex = 0;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Location = new Point(10, 15);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Text = "Usuario";
            // 
            // cboUsuario
            // 
            this.cboUsuario.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUsuario.Location = new Point(70, 11);
            this.cboUsuario.Name = "cboUsuario";
            this.cboUsuario.Size = new Size(250, 21);
            this.cboUsuario.TabIndex = 0;
            // 
            // gridHuecos
            // 
            this.gridHuecos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridHuecos.BackgroundColor = SystemColors.Window;
            this.gridHuecos.Dock = DockStyle.Fill;
            this.gridHuecos.Name = "gridHuecos";
            this.gridHuecos.RowHeadersVisible = false;
            this.gridHuecos.TabIndex = 1;
            this.gridHuecos.DataError += new DataGridViewDataErrorEventHandler(this.gridHuecos_DataError);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = AnchorStyles.Bottom;
            this.btnGuardar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatStyle = FlatStyle.Flat;
            this.btnGuardar.ForeColor = Color.White;
            this.btnGuardar.Location = new Point(105, 8);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = AnchorStyles.Bottom;
            this.btnCerrar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCerrar.FlatAppearance.BorderSize = 0;
            this.btnCerrar.FlatStyle = FlatStyle.Flat;
            this.btnCerrar.ForeColor = Color.White;
            this.btnCerrar.Location = new Point(201, 8);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(90, 40);
            this.btnCerrar.TabIndex = 3;
            this.btnCerrar.Text = "&Cerrar";
            this.btnCerrar.Click += new EventHandler(this.btnCerrar_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnGuardar);
            this.pnlInferior.Controls.Add(this.btnCerrar);
            this.pnlInferior.Dock = DockStyle.Bottom;
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new Size(400, 55);
            this.pnlInferior.TabIndex = 2;
            // 
            // frmConfigDisponibilidad
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(400, 350);
            this.Controls.Add(this.gridHuecos);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlInferior);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigDisponibilidad";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Disponibilidad de la agenda";
            this.pnlSuperior.ResumeLayout(false);
            this.pnlSuperior.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHuecos)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
