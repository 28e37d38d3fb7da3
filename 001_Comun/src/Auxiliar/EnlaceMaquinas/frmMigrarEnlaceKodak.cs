/*
 * Shows a dialog with the current and conflicting directory paths and lets the user pick how to
 * resolve the conflict. After ShowDialog, the caller reads Seleccion; Migrar returns OK, while
 * Posponer or Escape returns Cancel.
 */
using Modelo.Conversores;
using System;
using System.Windows.Forms;

namespace Comun.Auxiliar.EnlaceMaquinas {
	public partial class frmMigrarEnlaceKodak : Form {

		private string _directorioActual;
		private string _directorioAntiguo;

		public enum valorSeleccion { RenombrarNuevos, RenombrarAntiguos, Ignorar }

		public valorSeleccion Seleccion {
			get {
				// Options are checked in order, so Ignorar is returned whenever neither rename
				// option is checked.
				if(radRenameDir1.Checked) return valorSeleccion.RenombrarNuevos;
				else if(radRenameDir2.Checked) return valorSeleccion.RenombrarAntiguos;
				else return valorSeleccion.Ignorar;
			}
		}

		public frmMigrarEnlaceKodak(string directorioActual, string directorioAntiguo) {

			InitializeComponent();

			this._directorioActual = directorioActual;
			this._directorioAntiguo = directorioAntiguo;

		}

		private void frmMigrarEnlaceKodak_Load(object sender, EventArgs e) {
			// The labels are filled on Load, after the constructor has stored both paths.
			lblDir1.Text = string.Format("Directorio Actual:\t   {0}", Cadenas.truncarReverse(this._directorioActual, 100));
			lblDir2.Text = string.Format("Directorio Conflicto: {0}", Cadenas.truncarReverse(this._directorioAntiguo, 100));
		}

		private void btnMigrar_Click(object sender, EventArgs e) {
			// Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
			this.DialogResult = DialogResult.OK;
		}

	}
}
