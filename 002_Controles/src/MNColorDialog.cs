/*
 * Keeps the dialog's custom color slots between uses. The constructor reads them from the registry
 * as comma-separated integers, and both ShowDialog overloads write them back, only when the result
 * is OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Modelo.Configuracion;

namespace Controles {
    public class MNColorDialog : ColorDialog {

        const string CLAVE_REGISTRO = "MNColorDialogRegistro";
        const string CLAVE_CUSTOMCOLORS = "CustomColors";
        public MNColorDialog() {
            ObtenerCustomColors();
        }
        /// <summary>
        /// "new" only hides the base method, so a call through a ColorDialog reference skips the
        /// save.
        /// </summary>
        public new DialogResult ShowDialog() {
            DialogResult res = base.ShowDialog();
            if (res == DialogResult.OK)
                GuardarCustomColors();
            return res;
        }
        public new DialogResult ShowDialog(IWin32Window owner) {
            DialogResult res = base.ShowDialog(owner);
            if (res == DialogResult.OK)
                GuardarCustomColors();
            return res;
        }

        private void ObtenerCustomColors() {
            string colorsString = Registro.leerClave(CLAVE_REGISTRO, CLAVE_CUSTOMCOLORS);
            if (string.IsNullOrEmpty(colorsString))
                return;
            // "255,65280" becomes {255, 65280}; a non-numeric entry makes int.Parse throw from the
            // constructor.
            CustomColors = colorsString.Split(',').Select(x => int.Parse(x)).ToArray<int>();
        }

        private void GuardarCustomColors() {
            // Writes the same comma-separated form that ObtenerCustomColors parses.
            Registro.modificarClave(CLAVE_REGISTRO, CLAVE_CUSTOMCOLORS, string.Join(",", CustomColors));
        }
    }
}
