/*
 * A modal dialog that loads the token panel when it opens. Guardar saves the panel's data and
 * closes with OK, which the configuration form treats as configured. Salir closes with Cancel.
 */
using Comun.AppContext;
using System;
using System.Windows.Forms;

namespace Comun.Agenda.Forms
{
    public partial class frmGoogleAuth : Form
    {
        public frmGoogleAuth()
        {
            InitializeComponent();
        }

        private void frmGoogleAuth_Load(object sender, EventArgs e)
        {
            pnlTokenGoogleCalendar.Inicializar();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            pnlTokenGoogleCalendar.GuardarDatos();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
