/*
 * Lists every type of previa, sorted by description, and lets the user add, edit or delete types
 * through frmEditarTipoPrevias and ServicioFacturacion. Fixed types (esFijo) can be neither edited
 * nor deleted: their buttons are disabled and each handler checks again. After any successful
 * change the list is reloaded and Recargar becomes true, so the caller knows to refresh its own
 * data.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Previas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Mantenimiento de los tipos de previas
    /// </summary>
    public class frmListadoTipoPrevias : LorreVik
    {
        private readonly string instancia;
        private ListBox lstTipos;
        private Button btnAlta;
        private Button btnModificar;
        private Button btnBaja;
        private Button btnCerrar;

        public frmListadoTipoPrevias(string instancia)
        {
            InitializeComponent();
            this.instancia = instancia;
            CargarLista();
        }

        /// <summary>
        /// Indica si se ha dado de alta, modificado o eliminado algún tipo
        /// </summary>
        public bool Recargar { get; private set; }

        private tipoPrevias TipoSeleccionado
        {
            get { return lstTipos.SelectedItem as tipoPrevias; }
        }

        private void CargarLista()
        {
            // Replacing the DataSource changes the selection, so the buttons are re-evaluated
            // right after.
            lstTipos.DataSource = ServicioFacturacion.buscarTodosTipoprevias(instancia).OrderBy(t => t.descripcion).ToList();
            lstTipos.DisplayMember = "descripcion";
            HabilitarBotones();
        }

        private void HabilitarBotones()
        {
            btnModificar.Enabled = btnBaja.Enabled = TipoSeleccionado != null && !TipoSeleccionado.esFijo;
        }

        /// <summary>
        /// A null id opens the editor for a new type. The list is reloaded only when the editor
        /// returns OK.
        /// </summary>
        private void Editar(int? id)
        {
            using (frmEditarTipoPrevias frm = new frmEditarTipoPrevias(instancia, id))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Recargar = true;
                    CargarLista();
                }
            }
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            Editar(null);
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            // Repeats the esFijo check because a double-click on the list also lands here,
            // whatever the button state.
            if (TipoSeleccionado != null && !TipoSeleccionado.esFijo)
                Editar(TipoSeleccionado.id);
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            if (TipoSeleccionado == null || TipoSeleccionado.esFijo) return;
            if (!MessageBoxHelper.Confirm("¿Desea eliminar el tipo de previa '{0}'?", TipoSeleccionado.descripcion)) return;
            // If the deletion throws, only the error is shown; Recargar and the list stay as they
            // were.
            try
            {
                ServicioFacturacion.eliminarTipoprevias(instancia, TipoSeleccionado.id);
                Recargar = true;
                CargarLista();
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(ex.Message);
            }
        }

        private void lstTipos_SelectedIndexChanged(object sender, EventArgs e)
        {
            HabilitarBotones();
        }

        private void lstTipos_DoubleClick(object sender, EventArgs e)
        {
            btnModificar_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.lstTipos = new ListBox();
            this.btnAlta = new Button();
            this.btnModificar = new Button();
            this.btnBaja = new Button();
            this.btnCerrar = new Button();
            this.SuspendLayout();
            // 
            // lstTipos
            // 
            this.lstTipos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstTipos.Location = new Point(12, 12);
            this.lstTipos.Name = "lstTipos";
            this.lstTipos.Size = new Size(280, 238);
            this.lstTipos.TabIndex = 0;
            this.lstTipos.SelectedIndexChanged += new EventHandler(this.lstTipos_SelectedIndexChanged);
            this.lstTipos.DoubleClick += new EventHandler(this.lstTipos_DoubleClick);
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAlta.Location = new Point(302, 12);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new Size(80, 23);
            this.btnAlta.TabIndex = 1;
            this.btnAlta.Text = "Alta";
            this.btnAlta.Click += new EventHandler(this.btnAlta_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnModificar.Location = new Point(302, 41);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new Size(80, 23);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "Modificar";
            this.btnModificar.Click += new EventHandler(this.btnModificar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBaja.Location = new Point(302, 70);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new Size(80, 23);
            this.btnBaja.TabIndex = 3;
            this.btnBaja.Text = "Baja";
            this.btnBaja.Click += new EventHandler(this.btnBaja_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCerrar.DialogResult = DialogResult.Cancel;
            this.btnCerrar.Location = new Point(302, 227);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(80, 23);
            this.btnCerrar.TabIndex = 4;
            this.btnCerrar.Text = "Cerrar";
            // 
            // frmListadoTipoPrevias
            // 
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(394, 262);
            this.Controls.Add(this.lstTipos);
            this.Controls.Add(this.btnAlta);
            this.Controls.Add(this.btnModificar);
            this.Controls.Add(this.btnBaja);
            this.Controls.Add(this.btnCerrar);
            this.MinimizeBox = false;
            this.Name = "frmListadoTipoPrevias";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tipos de previas";
            this.ResumeLayout(false);
        }
    }
}
