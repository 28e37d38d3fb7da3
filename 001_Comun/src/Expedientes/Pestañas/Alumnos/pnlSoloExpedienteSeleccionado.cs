/*
 * Offers a two-choice student filter in a drop-down and keeps the choice in the registry between
 * sessions. The constructor fills the list from the enum descriptions, selects the first entry,
 * then restores the saved text; callers attach a handler through SeleccionCambiada and call
 * GuardarFiltroAlumnosRegistro to store the current choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo.Configuracion;
using System.Resources;

namespace Comun.Expedientes.Pestañas.Alumnos
{
    public partial class pnlSoloExpedienteSeleccionado : DevExpress.XtraEditors.XtraUserControl
    {
        private const string CLAVE_FILTRO_ALUMNOS = "cmbFiltroAlumnos";
        private const string ClaveRegistro = "Comun\\frmSeleccionarFicha\\pnlSoloExpedienteSeleccionado";

        public pnlSoloExpedienteSeleccionado()
        {
            InitializeComponent();
            Inicializar();
        }
        
        /// <summary>
        /// Write-only and additive: each assignment subscribes one more handler, and none fires for
        /// the selection made during construction.
        /// </summary>
        public System.EventHandler SeleccionCambiada
        {
            set { cmbFiltroAlumnos.SelectedIndexChanged += value; }
        }

        private void Inicializar()
		{
			cmbFiltroAlumnos.Items.Add(SeleccionAlumnos.Todos.ToDescription());
			cmbFiltroAlumnos.Items.Add(SeleccionAlumnos.SoloLosDelCurso.ToDescription());
            

			if(cmbFiltroAlumnos.Items.Count>0)
				cmbFiltroAlumnos.SelectedIndex = 0;

			CargarFiltroAlumnosRegistro();
		}

		/// <summary>
		/// Returns the shown description text, not the enum value.
		/// </summary>
		public string seleccionActual
		{
			get { return cmbFiltroAlumnos.Text; }
		}

		

		public enum SeleccionAlumnos
		{
			[Description("Todos")]
			Todos,
			[Description("Sólo los del curso")]
			SoloLosDelCurso
		}


		public void GuardarFiltroAlumnosRegistro()
		{
			if (String.IsNullOrEmpty(ClaveRegistro))
				return;
			if (seleccionActual != null)
			{
				Registro.modificarClave(ClaveRegistro, CLAVE_FILTRO_ALUMNOS, seleccionActual);
			}
		}

		private void CargarFiltroAlumnosRegistro()
		{
			string cantidadString = Registro.leerClave(ClaveRegistro, CLAVE_FILTRO_ALUMNOS);
			if (!String.IsNullOrEmpty(cantidadString))
			{
				// If the stored text matches no item, the first entry stays selected.
				foreach (string temp in cmbFiltroAlumnos.Items)
				{
					if (temp == cantidadString)
					{
						cmbFiltroAlumnos.SelectedItem = temp;
					}
				}
			}
		}
    }
}
