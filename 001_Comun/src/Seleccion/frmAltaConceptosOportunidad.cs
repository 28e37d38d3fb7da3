/*
 * Creates a predefined opportunity concept for one company, index and field. The constructor only
 * stores those keys. The Aceptar click sends them, with the text typed in the dialog, to the
 * opportunities service and then closes with OK.
 */
using System;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;

namespace Comun
{
    /// <summary>
    /// Alta de un concepto predefinido de oportunidad (actuopor) de la lista campo en la pestaña indice.
    /// </summary>
    public partial class frmAltaConceptosOportunidad : LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int indice;
        private readonly int campo;

        public frmAltaConceptosOportunidad(string instancia, int numEmpresa, int indice, int campo, TipoPredefinido tipo)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.indice = indice;
            this.campo = campo;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The description is trimmed before it is saved, so "  abc " is stored as "abc" and a
            // blank box is sent as an empty string.
            Modelo.Factorias.Servicios.ServicioOportunidades.crearConceptoPredefinido(instancia, numEmpresa, indice, campo, txtDescripcion.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
