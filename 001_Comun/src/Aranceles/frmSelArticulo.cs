/*
 * Resolves the ids in SeleccionAranceles to aranceles through the service and lists them by
 * description. On Aceptar or a double click it stores the highlighted one in ArancelSeleccionado
 * and closes with OK. SeleccionAranceles must be set before the form is shown, because it is read
 * only when the form loads.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades.Aranceles;

namespace Comun.Aranceles
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Elección de uno de los aranceles relacionados (SeleccionAranceles); el elegido queda en
    /// ArancelSeleccionado.
    /// </summary>
    public class frmSelArticulo : MNAdjustableForm
    {
        private List<arancel> aranceles;
        private ListBox lstAranceles;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        public List<int> SeleccionAranceles { get; set; }
        public arancel ArancelSeleccionado { get; private set; }

        public frmSelArticulo()
        {
            InitializeComponent();
            Text = "Seleccionar artículo";
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // A null list is treated as empty, and ids for which the service returns null are
            // dropped.
            aranceles = (SeleccionAranceles ?? new List<int>())
                .Select(id => ServicioAranceles.BuscarArancel(AppContext.AppContext.instancia, id))
                .Where(a => a != null).ToList();
            lstAranceles.DataSource = aranceles;
            lstAranceles.DisplayMember = "Descripcion";
        }

        private void InitializeComponent()
        {
            lstAranceles = new ListBox();
            pnlBotones = new Panel();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            lstAranceles.Dock = DockStyle.Fill;
            lstAranceles.Name = "lstAranceles";
            lstAranceles.DoubleClick += (s, e) => Aceptar();

            btnAceptar.Location = new Point(178, 8);
            btnAceptar.Size = new Size(100, 25);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += (s, e) => Aceptar();

            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(284, 8);
            btnCancelar.Size = new Size(100, 25);
            btnCancelar.Text = "Cancelar";

            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Height = 41;
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Controls.Add(btnCancelar);

            CancelButton = btnCancelar;
            ClientSize = new Size(393, 260);
            Controls.Add(lstAranceles);
            Controls.Add(pnlBotones);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void Aceptar()
        {
            // Is null when the list is empty; the dialog still closes with OK, so callers must
            // check ArancelSeleccionado.
            ArancelSeleccionado = lstAranceles.SelectedItem as arancel;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
