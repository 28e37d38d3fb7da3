/*
 * Shows one importable entry as a checkbox labelled with its file name and checked from the start;
 * each click passes the new checked state to the parent form's CambiarchkTodos.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.DocManager.Controls
{
	public partial class listaArchivosImportar : UserControl
	{
		frmPopUpNuevoDocumento _padre = null;


		[DefaultValue((string)null)]
		public string Path { get; set; } = null;
		[DefaultValue(false)]
		public bool EsArchivo { get; set; } = false;

		[DefaultValue(false)]
		public bool IsImportedFile
		{
			// Reads and writes the checkbox directly, so the value always matches what the user
			// sees.
			get { return chkArchivo.Checked; }
			set { chkArchivo.Checked = value; }
		}

		public listaArchivosImportar(string filename, string path, bool esArchivo, frmPopUpNuevoDocumento frm)
		{
			InitializeComponent();
			this.Path = path;
			this.EsArchivo = esArchivo;
			this._padre = frm;
			chkArchivo.Text = filename;
			chkArchivo.Checked = true;
		}


		private void chkArchivo_CheckedChanged(object sender, EventArgs e)
		{
			_padre.CambiarchkTodos(chkArchivo.Checked);
		}
	}
}
