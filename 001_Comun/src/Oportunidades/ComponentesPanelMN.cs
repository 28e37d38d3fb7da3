using Modelo.Entidades;
using System.Windows.Forms;

namespace Comun.Oportunidades
{
	/// <summary>
	/// Clase que contiene los controles de los paneles específicos de la modalidad. Existe esta clase para poder reutilazar esos paneles 
	/// tanto en en la Venta normal y corriente como en la Versión Rápida de la Venta
	/// </summary>
	public class ComponentesPanelMN
	{
		#region Campos

		/// <summary>
		/// Every field stays null until code outside this class assigns it, since this class never
		/// creates any controls, so check for null before using one.
		/// </summary>
		public ComboBox cbxColectivo;
		public ComboBox cbxColectivo2;
		public ComboBox cbxSoftwareCompetencia;
		public ComboBox cbxLicencias;
		public ComboBox cbxTamaño;
		public Label lblSoftware;
		public Label lblProfesionales;
		public Label lblFechaRenovComp;
		public Label lblColectivo;
		public Label lblColectivo2;
		public Label lblFechaVto;
		public Label lblTamaño;
		public DevExpress.XtraEditors.DateEdit dtFechaRenovComp;
		public DevExpress.XtraEditors.DateEdit dtFechaVto;
		#endregion
		
	}
}
