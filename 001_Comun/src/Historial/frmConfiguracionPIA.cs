/*
 * Dialog for choosing a start and end month, prefilled from the constructor. Guardar copies both
 * combo box texts into mesIniPIA and mesFinPIA and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.Historial {
    public partial class frmConfiguracionPIA : Form {
        private string _mesIniPIA = "";
        private string _mesFinPIA = "";

        [DefaultValue("")]
        public string mesIniPIA {
            get { return _mesIniPIA; }
            set { _mesIniPIA = value; }
        }

        [DefaultValue("")]
        public string mesFinPIA {
            get { return _mesFinPIA; }
            set { _mesFinPIA = value; }
        }

        public frmConfiguracionPIA(string mesInicio, string mesFin) {
            InitializeComponent();
            if (!string.IsNullOrEmpty(mesInicio)) cmbInicial.Text = mesInicio;
            if (!string.IsNullOrEmpty(mesFin)) cmbFinal.Text = mesFin;
        }

        private void btnGuardar_Click(object sender, EventArgs e) {
            // Only this handler sets the properties, so after Cancelar they stay empty rather than
            // holding the constructor values.
            _mesIniPIA = cmbInicial.Text;
            _mesFinPIA = cmbFinal.Text;
        }
    }
}
