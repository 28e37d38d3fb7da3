/*
 * An empty, fixed-size properties dialog; its designer sets only layout and title.
 */
using System.Windows.Forms;

namespace Comun.DocManager.Forms
{
	public partial class frmPropiedadesDocumento : Form
	{
		public frmPropiedadesDocumento()
		{
			InitializeComponent();
		}

	}
}
