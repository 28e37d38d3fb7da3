/*
 * Declares static caches, all starting as null and shared by every instance of the form: actuaci
 * entries keyed by text, an autocomplete string collection, and actuaci entries keyed by number.
 */
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.HistorialCampos
{
	public partial class frmConfigModuloHistorialCambios : LorreVik
	{
		private static Dictionary<string, Modelo.Entidades.actuaci> _DescripcionesAutocompletado = null;
		private static AutoCompleteStringCollection _TextosBusquedaDescripcion = null;
		private static Dictionary<int, Modelo.Entidades.actuaci> _ActuacionesPredefinidas = null;
	}
}
