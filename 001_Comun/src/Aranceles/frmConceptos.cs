/*
 * Shows a copy of the given concepts in a read-only grid and lets the user remove the current row
 * with Quitar. After Aceptar, the caller reads the reduced list from Conceptos.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Facturas.Clases;
using Controles.IxraLix;

namespace Comun.Aranceles
{
    /// <summary>
    /// Conceptos calculados en la calculadora de aranceles; se pueden quitar y, al aceptar, la
    /// lista resultante queda en Conceptos.
    /// </summary>
    public class frmConceptos : MNAdjustableForm
    {
        private readonly BindingSource origen = new BindingSource();
        private DataGridView dgvConceptos;
        private Panel pnlBotones;
        private Button btnQuitar;
        private Button btnAceptar;
        private Button btnCancelar;

        public List<Concepto> Conceptos { get; private set; }

        public frmConceptos(List<Concepto> conceptos)
        {
            // Works on a copy, so removals never touch the caller's list. A null argument gives an
            // empty list.
            Conceptos = new List<Concepto>(conceptos ?? new List<Concepto>());
            InitializeComponent();
            Text = "Conceptos";
            CargarRejilla();
        }

        private void CargarRejilla()
        {
            // Property names of the anonymous rows become the column headers. Rebuilding from
            // Conceptos after each removal keeps grid row i equal to list element i, which Quitar
            // relies on.
            origen.DataSource = Conceptos.Select(c => new { c.Articulo, Descripción = c.descripcion, Unidades = c.unidades, Importe = c.precioTotal }).ToList();
            dgvConceptos.DataSource = origen;
        }

        private void InitializeComponent()
        {
            dgvConceptos = new DataGridView();
            pnlBotones = new Panel();
            btnQuitar = new Button();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            dgvConceptos.Dock = DockStyle.Fill;
            dgvConceptos.Name = "dgvConceptos";
            dgvConceptos.ReadOnly = true;
            dgvConceptos.AllowUserToAddRows = false;
            dgvConceptos.AllowUserToDeleteRows = false;
            dgvConceptos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvConceptos.RowHeadersVisible = false;
            dgvConceptos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            btnQuitar.Location = new Point(8, 8);
            btnQuitar.Size = new Size(100, 25);
            btnQuitar.Text = "Quitar";
            btnQuitar.Click += (s, e) =>
            {
                if (dgvConceptos.CurrentRow == null) return;
                Conceptos.RemoveAt(dgvConceptos.CurrentRow.Index);
                CargarRejilla();
            };

            btnAceptar.Location = new Point(378, 8);
            btnAceptar.Size = new Size(100, 25);
            btnAceptar.Text = "Aceptar";
            btnAceptar.DialogResult = DialogResult.OK;

            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(484, 8);
            btnCancelar.Size = new Size(100, 25);
            btnCancelar.Text = "Cancelar";

            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Height = 41;
            pnlBotones.Controls.Add(btnQuitar);
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Controls.Add(btnCancelar);

            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(593, 320);
            Controls.Add(dgvConceptos);
            Controls.Add(pnlBotones);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
