/*
 * Dialog that lists the intranet access levels returned by ServicioIntranet for the instance and
 * lets the user add a level or rename the selected one. Selecting a list item copies its name into
 * the text box. Both actions validate that name with NombreValido, call the service, and then
 * reload the list with CargarNiveles, reselecting the affected level by id. Enter triggers Añadir;
 * Escape or Cerrar closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Clientes.Paneles
{
    /// <summary>
    /// Mantenimiento de los niveles de acceso de las fichas a la intranet (carpetas de fichas del
    /// árbol de la intranet): alta y cambio de nombre. Lo abre el menú "Modificar Selección" del combo
    /// de nivel de la ficha (pnlDatosGenerales), que recarga la lista al cerrarse.
    /// </summary>
    public class frmSeleccionarNivelesFicha : Form
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly ListBox lstNiveles = new ListBox();
        private readonly TextBox txtNombre = new TextBox();
        private readonly Button btnAnhadir = new Button();
        private readonly Button btnRenombrar = new Button();
        private readonly Button btnCerrar = new Button();

        public frmSeleccionarNivelesFicha(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            InitializeComponent();
            // The dialog opens with no level preselected.
            CargarNiveles(null);
        }

        private void InitializeComponent()
        {
            Text = "Niveles de acceso de fichas";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 330);

            lstNiveles.SetBounds(12, 12, 336, 220);
            lstNiveles.DisplayMember = "nombre";
            lstNiveles.ValueMember = "id";
            lstNiveles.SelectedIndexChanged += (s, e) =>
            {
                intranetarbol nivel = lstNiveles.SelectedItem as intranetarbol;
                if (nivel != null) txtNombre.Text = nivel.nombre;
            };

            txtNombre.SetBounds(12, 242, 336, 22);
            txtNombre.MaxLength = 100;

            btnAnhadir.Text = "Añadir";
            btnAnhadir.SetBounds(12, 280, 100, 28);
            btnAnhadir.Click += (s, e) => Anhadir();

            btnRenombrar.Text = "Renombrar";
            btnRenombrar.SetBounds(118, 280, 100, 28);
            btnRenombrar.Click += (s, e) => Renombrar();

            btnCerrar.Text = "Cerrar";
            btnCerrar.SetBounds(248, 280, 100, 28);
            btnCerrar.DialogResult = DialogResult.OK;

            Controls.AddRange(new Control[] { lstNiveles, txtNombre, btnAnhadir, btnRenombrar, btnCerrar });
            AcceptButton = btnAnhadir;
            CancelButton = btnCerrar;
        }

        /// <summary>
        /// Rebinds the whole list from the service after each change; if the id has no match in the
        /// new list, nothing is selected.
        /// </summary>
        private void CargarNiveles(int? idSeleccionar)
        {
            List<intranetarbol> niveles = Modelo.Factorias.Servicios.ServicioIntranet.ObtenerNivelesAccesoClientes(instancia);
            lstNiveles.DataSource = niveles;
            if (idSeleccionar.HasValue)
                lstNiveles.SelectedItem = niveles.FirstOrDefault(n => n.id == idSeleccionar.Value);
        }

        /// <summary>
        /// Returns the trimmed name, or null after telling the user why. A name clashes when
        /// another level already has it, ignoring case; the selected level is excluded, so renaming
        /// "ventas" to "Ventas" is allowed.
        /// </summary>
        private string NombreValido()
        {
            string nombre = txtNombre.Text.Trim();
            if (nombre.Length == 0)
            {
                MessageBox.Show("Escriba el nombre del nivel.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            List<intranetarbol> niveles = lstNiveles.DataSource as List<intranetarbol>;
            intranetarbol seleccionado = lstNiveles.SelectedItem as intranetarbol;
            if (niveles != null && niveles.Any(n => string.Equals(n.nombre, nombre, StringComparison.CurrentCultureIgnoreCase)
                                                    && (seleccionado == null || n.id != seleccionado.id)))
            {
                MessageBox.Show("Ya existe un nivel con ese nombre.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            return nombre;
        }

        private void Anhadir()
        {
            // Clearing the selection first makes every existing level count as a clash in
            // NombreValido, and the typed text is left as it is.
            lstNiveles.ClearSelected();
            string nombre = NombreValido();
            if (nombre == null) return;
            int id = Modelo.Factorias.Servicios.ServicioIntranet.CrearNivelAccesoClientes(instancia, nombre);
            CargarNiveles(id);
        }

        private void Renombrar()
        {
            intranetarbol nivel = lstNiveles.SelectedItem as intranetarbol;
            if (nivel == null)
            {
                MessageBox.Show("Seleccione el nivel a renombrar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string nombre = NombreValido();
            // An exactly unchanged name makes no service call.
            if (nombre == null || nombre == nivel.nombre) return;
            Modelo.Factorias.Servicios.ServicioIntranet.RenombrarNivelAccesoClientes(instancia, nivel.id, nombre);
            CargarNiveles(nivel.id);
        }
    }
}
