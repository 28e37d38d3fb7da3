/*
 * Dialog for choosing an install folder and an association mode. On Load it fills its controls
 * from values read with Registro.leerClave under "Plugin", and when closed with OK it checks those
 * values. The caller reads the choices through the ruta, modoAsociacion and rutaSave properties.
 * The save-folder panel is usable only while the first mode button is checked, and unchecking the
 * checkbox empties the save path.
 */
using System;
using System.Windows.Forms;
using Modelo.Configuracion;
using System.IO;

namespace Comun.Seleccion
{
    public partial class frmSeleccionarRutaPlan : Controles.IxraLix.MNAdjustableForm
    {
        public string ruta {
            get { return txtRuta.Text; }
            set { txtRuta.Text = value; }
        }

        public int modoAsociacion {
            // Reads the radio buttons as 0, 1 or 2 and returns 0 when none is checked; the setter
            // also treats any value outside 0–2 as 0.
            get { return rdBorrarYAcceso.Checked ? 0 : (rdBorrar.Checked ? 1 : (rdLink.Checked ? 2 : 0)); }
            set {
                switch (value) {
                    case 0:
                        rdBorrarYAcceso.Checked = true;
                        break;
                    case 1:
                        rdBorrar.Checked = true;
                        break;
                    case 2:
                        rdLink.Checked = true;
                        break;
                    default:
                        rdBorrarYAcceso.Checked = true;
                        break;
                }
            }
        }

        public string rutaSave {
            get { return txtRutaSave.Text; }
            set { txtRutaSave.Text = value; }
        }

        public frmSeleccionarRutaPlan(bool habilitarAsociacion) {
            InitializeComponent();

            // With false, the whole mode group is disabled, but Load still sets the mode from the
            // stored value.
            grpModo.Enabled = habilitarAsociacion;
        }

        private void frmSeleccionarRutaPlan_Load(object sender, EventArgs e) {
            ruta = Registro.leerClave("Plugin", "InstallFolder");
            try {
                // Text that is not a number makes Convert.ToInt16 throw, and the catch falls back
                // to mode 0. The designer checks no radio button, so choosing mode 1 or 2 does not
                // raise rdBorrarYAcceso's CheckedChanged; DesHabilitarRutaSave is therefore called
                // here directly.
                modoAsociacion = Convert.ToInt16(Registro.leerClave("Plugin", "ModoAsociacion"));
                if (modoAsociacion != 0) DesHabilitarRutaSave();
            }
            catch {
                modoAsociacion = 0;
            }
            rutaSave = Registro.leerClave("Plugin", "SaveFolder");
            // The checkbox is ticked only when a save folder was stored, and the text box and
            // button follow its state.
            chkRutaSave.Checked = !string.IsNullOrEmpty(rutaSave);
            txtRutaSave.Enabled = chkRutaSave.Checked;
            btnSaveFolder.Enabled = chkRutaSave.Checked;
        }

        private void frmSeleccionarRutaPlan_FormClosing(object sender, FormClosingEventArgs e) {
            // Checks run only when the dialog closes with OK, and a failed check keeps it open.
            // The install path is tested only for being empty; the save path must be an existing
            // directory, but only while the checkbox is ticked.
            if (DialogResult == DialogResult.OK) {
                if(string.IsNullOrEmpty(txtRuta.Text)) {
                    MessageBox.Show("Debe seleccionar la ruta de instalación de WelleTo.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                } else if(chkRutaSave.Checked && !Directory.Exists(txtRutaSave.Text)) {
                    MessageBox.Show("Debe seleccionar una ruta válida para guardar los acessos directos.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }

        private void btnFolderDialog_Click(object sender, EventArgs e) {
            FolderBrowserDialog dlgFolder = new FolderBrowserDialog();

            if (dlgFolder.ShowDialog() == DialogResult.OK) {
                txtRuta.Text = dlgFolder.SelectedPath;
            }
        }

        private void btnSaveFolder_Click(object sender, EventArgs e) {
            FolderBrowserDialog dlgFolder = new FolderBrowserDialog();

            if (dlgFolder.ShowDialog() == DialogResult.OK) {
                txtRutaSave.Text = dlgFolder.SelectedPath;
            }
        }

        private void rdBorrarYAcceso_CheckedChanged(object sender, EventArgs e) {
            if (rdBorrarYAcceso.Checked) HabilitarRutaSave();
            else DesHabilitarRutaSave();
        }

        private void chkRutaSave_CheckedChanged(object sender, EventArgs e) {
            txtRutaSave.Enabled = chkRutaSave.Checked;
            btnSaveFolder.Enabled = chkRutaSave.Checked;

            // Emptying the text means rutaSave returns an empty string whenever the option is off.
            if (!chkRutaSave.Checked) txtRutaSave.Text = "";
        }

        private void DesHabilitarRutaSave() {
            pnlRutaSave.Enabled = false;
            // Unchecking the box raises chkRutaSave_CheckedChanged, which disables the text box
            // and button.
            chkRutaSave.Checked = false;
            txtRutaSave.Text = "";
        }

        private void HabilitarRutaSave() {
            pnlRutaSave.Enabled = true;
        }
    }
}
