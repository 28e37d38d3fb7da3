/*
 * Edits the families of articles, or the subfamilies of one family when idFamilia has a value, in
 * an editable grid bound to a DataTable. Additions, edits and deletions are tracked by the table's
 * row states. They are sent to the service in one call when the user accepts; Cancelar closes
 * without saving. modificado holds what the service returned.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Logs;

namespace Comun.Articulos
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Mantenimiento de las familias de artículos o, si se indica la familia, de sus subfamilias:
    /// se añaden, renombran y borran filas en la rejilla y se guardan al aceptar.
    /// </summary>
    public class frmFamiliasArticulo : MNAdjustableForm
    {
        private readonly ContextoUsu contextoUsu;
        private readonly int? idFamilia;
        private DataTable tabla;

        private DataGridView dgvFamilias;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Se han guardado cambios.
        /// </summary>
        public bool modificado { get; private set; }

        public frmFamiliasArticulo(ContextoUsu contextoUsu, int? idFamilia, string nombreFamilia)
        {
            this.contextoUsu = contextoUsu;
            this.idFamilia = idFamilia;
            InitializeComponent();
            Text = idFamilia.HasValue ? $"Subfamilias de {nombreFamilia}" : "Familias de artículos";
            CargarDatos();
        }

        private void CargarDatos()
        {
            // The table must contain id and nombre columns, since they are looked up by name
            // below.
            tabla = idFamilia.HasValue ? ServicioArticulos.ObtenerSubfamiliasArticulos(contextoUsu, idFamilia.Value)
                                       : ServicioArticulos.ObtenerFamiliasArticulos(contextoUsu);
            // Marks the loaded rows as unchanged. Only the user's edits then show as Added,
            // Modified or Deleted when the table is saved.
            tabla.AcceptChanges();
            dgvFamilias.DataSource = tabla;
            dgvFamilias.Columns["id"].Visible = false;
            dgvFamilias.Columns["nombre"].HeaderText = "Nombre";
            dgvFamilias.Columns["nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void InitializeComponent()
        {
            dgvFamilias = new DataGridView();
            pnlBotones = new Panel();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            dgvFamilias.Dock = DockStyle.Fill;
            dgvFamilias.Name = "dgvFamilias";
            dgvFamilias.AllowUserToAddRows = true;
            dgvFamilias.AllowUserToDeleteRows = true;
            dgvFamilias.RowHeadersWidth = 24;

            btnAceptar.Location = new Point(178, 8);
            btnAceptar.Size = new Size(100, 25);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += btnAceptar_Click;

            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(284, 8);
            btnCancelar.Size = new Size(100, 25);
            btnCancelar.Text = "Cancelar";

            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Height = 41;
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Controls.Add(btnCancelar);

            CancelButton = btnCancelar;
            ClientSize = new Size(393, 320);
            Controls.Add(dgvFamilias);
            Controls.Add(pnlBotones);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited so its value is in the table before checking and
            // saving.
            dgvFamilias.EndEdit();
            foreach (DataRow fila in tabla.Rows)
            {
                // Deleted rows are skipped because their values can no longer be read. A remaining
                // row whose name is null, empty or only spaces stops the save.
                if (fila.RowState != DataRowState.Deleted && string.IsNullOrWhiteSpace(Convert.ToString(fila["nombre"])))
                {
                    MessageBoxHelper.ShowInfo("El nombre no puede quedar en blanco");
                    return;
                }
            }
            try
            {
                // A null idFamilia saves families, otherwise subfamilies of that family. If the
                // call throws, the error is shown and logged, and the form stays open with the
                // user's edits.
                modificado = ServicioArticulos.GuardarFamiliasArticulos(contextoUsu, idFamilia, tabla);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar las familias");
                LogManager.RecordError(ex.ToString());
            }
        }
    }
}
