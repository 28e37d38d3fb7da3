/*
 * Asks the user, when saving a template, whether to overwrite the current one or save it as a new
 * template under another name. It checks the new name before letting the dialog close with OK. The
 * caller reads Sobreescribir and Nombre after an OK result.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Al guardar una plantilla nueva ya guardada: sobrescribirla o guardarla como otra con un nombre nuevo.
    /// </summary>
    public class frmGuardarPlantilla : Controles.IxraLix.BeltaLia
    {
        /// <summary>
        /// The table, instance and operator are kept only for the duplicate-name lookup on Aceptar.
        /// </summary>
        private readonly string tabla;
        private readonly string instancia;
        private readonly Operador oper;
        private readonly RadioButton rbSobreescribir = new RadioButton();
        private readonly RadioButton rbNueva = new RadioButton();
        private readonly TextBox txtNombre = new TextBox();

        /// <summary>
        /// Always false when the dialog was opened with modificar false, since that radio then
        /// starts unchecked and disabled.
        /// </summary>
        public bool Sobreescribir { get { return rbSobreescribir.Checked; } }
        /// <summary>
        /// Trimmed, so a name of only spaces counts as empty.
        /// </summary>
        public string Nombre { get { return txtNombre.Text.Trim(); } }

        public frmGuardarPlantilla(bool modificar, string tabla, string instancia, Operador oper)
        {
            this.tabla = tabla;
            this.instancia = instancia;
            this.oper = oper;

            Text = "Guardar plantilla";
            ClientSize = new System.Drawing.Size(360, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            rbSobreescribir.Text = "Sobrescribir la plantilla";
            rbSobreescribir.SetBounds(10, 10, 330, 22);
            // With nothing to overwrite, the overwrite option is disabled and saving as new is
            // preselected.
            rbSobreescribir.Enabled = modificar;
            rbSobreescribir.Checked = modificar;
            rbNueva.Text = "Guardar como una plantilla nueva:";
            rbNueva.SetBounds(10, 40, 330, 22);
            rbNueva.Checked = !modificar;
            txtNombre.SetBounds(30, 66, 310, 22);
            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(180, 110) };
            btnAceptar.Click += btnAceptar_Click;
            // Cancel closes the dialog through its DialogResult. Aceptar has none, so its handler
            // decides whether to close.
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(265, 110), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { rbSobreescribir, rbNueva, txtNombre, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Overwriting skips both name checks; the text box is ignored.
            if (!Sobreescribir)
            {
                if (Nombre.Length == 0)
                {
                    MessageBoxHelper.ShowWarning("Indica el nombre de la plantilla.");
                    return;
                }
                // The duplicate check is scoped to instance, table and operator code, so the same
                // name saved by another operator does not block it.
                if (ServicioGestorConsultas.buscarPlantilla(instancia, tabla, oper.CodOpe, Nombre) != null)
                {
                    MessageBoxHelper.ShowWarning("Ya existe una plantilla con ese nombre.");
                    return;
                }
            }
            // Setting DialogResult closes the modal dialog with OK; each failed check returned
            // earlier and left it open.
            DialogResult = DialogResult.OK;
        }
    }
}
