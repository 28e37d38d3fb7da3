/*
 * Shows the URL rows returned by ServicioOneToOne.ObtenerUrls in a grid and works in one of two
 * modes fixed at construction. In edit mode the grid accepts new, changed and deleted rows, and
 * the save button walks the bound DataTable and sends each pending change to the service according
 * to its RowState. In selection mode the grid is read-only and the same button stores the current
 * row's id in idSeleccionado. Both modes close the form through DialogResult.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Entidades.Generic.Comun;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.OneToOne
{
    /// <summary>
    /// Lista de las URLs One to One activas. Sin selección, la lista se edita en la rejilla y
    /// Guardar graba las altas, cambios y bajas; con selección, Aceptar deja el id elegido.
    /// </summary>
    public class frmSelOneToOne : LorreVik
    {
        private DataGridView dgvUrls;
        private MNPanel pnlBotones;
        private DaltaVia_WinForms btnSalir;
        private DaltaVia_WinForms btnGuardar;

        private readonly bool _seleccionar;
        private DataTable _tablaUrls;

        private string _instancia => AppContext.AppContext.instancia;

        public int? idSeleccionado { get; private set; }

        public frmSelOneToOne(bool seleccionar)
        {
            _seleccionar = seleccionar;
            InitializeComponent();
        }

        private void frmSelOneToOne_Load(object sender, EventArgs e)
        {
            // The table is kept in _tablaUrls because the save handler reads each row's RowState
            // from it. Only descripcion and url are shown, while id stays bound but hidden so it
            // can be read back.
            _tablaUrls = Modelo.Factorias.Servicios.ServicioOneToOne.ObtenerUrls(_instancia, true);
            dgvUrls.DataSource = _tablaUrls;
            foreach (DataGridViewColumn columna in dgvUrls.Columns)
                columna.Visible = columna.DataPropertyName == "descripcion" || columna.DataPropertyName == "url";
            if (dgvUrls.Columns.Contains("descripcion"))
                dgvUrls.Columns["descripcion"].HeaderText = "Descripción";
            if (dgvUrls.Columns.Contains("url"))
                dgvUrls.Columns["url"].HeaderText = "URL";

            // In selection mode the grid takes no edits, additions or deletions, and the button
            // label becomes Aceptar.
            dgvUrls.ReadOnly = _seleccionar;
            dgvUrls.AllowUserToAddRows = !_seleccionar;
            dgvUrls.AllowUserToDeleteRows = !_seleccionar;
            btnGuardar.Text = _seleccionar ? "&Aceptar" : "&Guardar";
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (_seleccionar)
            {
                // With no current row nothing is stored and the form stays open.
                if (dgvUrls.CurrentRow?.DataBoundItem is DataRowView fila)
                {
                    idSeleccionado = Convert.ToInt32(fila["id"]);
                    this.DialogResult = DialogResult.OK;
                }
                return;
            }

            // Both calls first push the edit still open in the grid into the DataTable. Without
            // them the last typed cell would not show in RowState and would not be saved.
            dgvUrls.EndEdit();
            this.BindingContext[_tablaUrls].EndCurrentEdit();
            foreach (DataRow fila in _tablaUrls.Rows)
            {
                if (fila.RowState == DataRowState.Deleted)
                {
                    // A deleted row's current values can no longer be read, so its id comes from
                    // the Original version.
                    Modelo.Factorias.Servicios.ServicioOneToOne.EliminarOnetooneurl(_instancia, Convert.ToInt32(fila["id", DataRowVersion.Original]));
                    continue;
                }
                if (fila.RowState != DataRowState.Added && fila.RowState != DataRowState.Modified)
                    continue;

                // An empty description or URL stops the loop with a warning and keeps the form
                // open. Rows handled earlier in this pass have already been sent to the service.
                if (string.IsNullOrWhiteSpace(Convert.ToString(fila["descripcion"])) || string.IsNullOrWhiteSpace(Convert.ToString(fila["url"])))
                {
                    MessageBoxHelper.ShowWarning("La descripción y la URL son obligatorias.");
                    return;
                }

                onetooneurl oneToOne = new onetooneurl();
                oneToOne.descripcion = Convert.ToString(fila["descripcion"]);
                oneToOne.url = Convert.ToString(fila["url"]);
                oneToOne.activa = true;
                if (fila.RowState == DataRowState.Added)
                    Modelo.Factorias.Servicios.ServicioOneToOne.CrearOnetooneurl(_instancia, oneToOne);
                else
                {
                    oneToOne.id = Convert.ToInt32(fila["id"]);
                    Modelo.Factorias.Servicios.ServicioOneToOne.ActualizarOnetooneurl(_instancia, oneToOne);
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            dgvUrls = new DataGridView();
            pnlBotones = new MNPanel();
            btnSalir = new DaltaVia_WinForms();
            btnGuardar = new DaltaVia_WinForms();
            ((System.ComponentModel.ISupportInitialize)(dgvUrls)).BeginInit();
            pnlBotones.SuspendLayout();
            SuspendLayout();
            // 
            // dgvUrls
            // 
            dgvUrls.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvUrls.BackgroundColor = SystemColors.Window;
            dgvUrls.Dock = DockStyle.Fill;
            dgvUrls.MultiSelect = false;
            dgvUrls.Name = "dgvUrls";
            dgvUrls.RowHeadersVisible = false;
            dgvUrls.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvUrls.TabIndex = 0;
            // 
            // pnlBotones
            // 
            pnlBotones.Controls.Add(btnSalir);
            pnlBotones.Controls.Add(btnGuardar);
            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Name = "pnlBotones";
            pnlBotones.Size = new Size(500, 53);
            pnlBotones.TabIndex = 1;
            // 
            // btnSalir
            // 
            btnSalir.BackColor = Color.FromArgb(102, 102, 102);
            btnSalir.FlatAppearance.BorderSize = 0;
            btnSalir.FlatStyle = FlatStyle.Flat;
            btnSalir.ForeColor = Color.White;
            btnSalir.Location = new Point(254, 6);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new Size(90, 40);
            btnSalir.TabIndex = 1;
            btnSalir.Text = "&Salir";
            btnSalir.UseVisualStyleBackColor = false;
            btnSalir.Click += btnSalir_Click;
            // 
            // btnGuardar
            // 
            btnGuardar.BackColor = Color.FromArgb(102, 102, 102);
            btnGuardar.FlatAppearance.BorderSize = 0;
            btnGuardar.FlatStyle = FlatStyle.Flat;
            btnGuardar.ForeColor = Color.White;
            btnGuardar.Location = new Point(156, 6);
            btnGuardar.Name = "btnGuardar";
            btnGuardar.Size = new Size(90, 40);
            btnGuardar.TabIndex = 0;
            btnGuardar.Text = "&Guardar";
            btnGuardar.UseVisualStyleBackColor = false;
            btnGuardar.Click += btnGuardar_Click;
            // 
            // frmSelOneToOne
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ClientSize = new Size(500, 320);
            Controls.Add(dgvUrls);
            Controls.Add(pnlBotones);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSelOneToOne";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "URLs One to One";
            Load += frmSelOneToOne_Load;
            ((System.ComponentModel.ISupportInitialize)(dgvUrls)).EndInit();
            pnlBotones.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
