/*
 * Code half of an editing dialog; InitializeComponent in the designer half builds all its panels,
 * fields, tabs and buttons, and wires the Aceptar and Cancelar buttons and one field's Load event
 * to the handlers here.
 */
using System;
using System.Windows.Forms;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Microsoft.Win32;
using Comun.Expedientes;
using static Modelo.Expedientes;
using DevExpress.XtraTab;
using Comun.Expedientes.Pestañas;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace Comun.Historial
{
    public partial class frmEditarActuacion2 : Controles.IxraLix.LorreVik, IRefrescable
    {
        #region Constructor

        public frmEditarActuacion2()
        {
            // Must run before any other member, so that every field control exists when it is
            // touched.
            InitializeComponent();
        }

        public void Refrescar()
        {

        }

        #endregion


        /// <summary>
        /// btnCancelar carries DialogResult.Cancel, so a click closes a modal showing of the form
        /// without any code here.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// btnAceptar sets no DialogResult, so the form stays open after a click unless this
        /// handler closes it.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Attached to mnHoraAviso's Load event.
        /// </summary>
        private void mnCampo3_Load(object sender, EventArgs e)
        {

        }
    }
}
