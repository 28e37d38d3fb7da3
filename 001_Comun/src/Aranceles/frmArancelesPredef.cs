using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Aranceles
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Listado de los aranceles; en modo selección, aceptar (o doble clic) devuelve el elegido en
    /// IdArancelSeleccionado.
    /// </summary>
    public class frmArancelesPredef : MNAdjustableForm
    {
        /// <summary>
        /// Tablas de cuantías (Id de ArancelesTablas).
        /// </summary>
        public const int TABLA1 = 1;
        public const int TABLA4 = 4;

        private readonly bool seleccion;
        private DataGridView dgvAranceles;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        public int? IdArancelSeleccionado { get; private set; }

        public frmArancelesPredef(bool seleccion)
        {
            this.seleccion = seleccion;
            InitializeComponent();
            Text = "Aranceles";
            btnAceptar.Visible = seleccion;
            dgvAranceles.DataSource = ServicioAranceles.ObtenerListadoAranceles(AppContext.AppContext.instancia);
            if (dgvAranceles.Columns.Contains("Id")) dgvAranceles.Columns["Id"].Visible = false;
            if (dgvAranceles.Columns.Contains("Descripcion"))
            {
                dgvAranceles.Columns["Descripcion"].HeaderText = "Descripción";
                dgvAranceles.Columns["Descripcion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        private void InitializeComponent()
        {
            dgvAranceles = new DataGridView();
            pnlBotones = new Panel();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            dgvAranceles.Dock = DockStyle.Fill;
            dgvAranceles.Name = "dgvAranceles";
            dgvAranceles.ReadOnly = true;
            dgvAranceles.AllowUserToAddRows = false;
            dgvAranceles.AllowUserToDeleteRows = false;
            dgvAranceles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAranceles.MultiSelect = false;
            dgvAranceles.RowHeadersVisible = false;
            dgvAranceles.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Aceptar(); };

            btnAceptar.Location = new Point(378, 8);
            btnAceptar.Size = new Size(100, 25);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += (s, e) => Aceptar();

            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(484, 8);
            btnCancelar.Size = new Size(100, 25);
            btnCancelar.Text = "Cancelar";

            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Height = 41;
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Controls.Add(btnCancelar);

            CancelButton = btnCancelar;
            ClientSize = new Size(593, 450);
            Controls.Add(dgvAranceles);
            Controls.Add(pnlBotones);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void Aceptar()
        {
            if (!seleccion || dgvAranceles.CurrentRow == null) return;
            IdArancelSeleccionado = Convert.ToInt32(((DataRowView)dgvAranceles.CurrentRow.DataBoundItem)["Id"]);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
