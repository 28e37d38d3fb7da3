/*
 * Form that passes instancia, numEmpresa and ejercicio to its grid panel at construction and
 * routes the Excel button to that panel's export.
 */
using System;
using System.Windows.Forms;

namespace Comun.HerramientasChequeo
{
    public partial class frmChequeoDescuadreTotalesFE : Form
    {
        private string instancia;
        private int numEmpresa;
        private int ejercicio;

        public frmChequeoDescuadreTotalesFE(string instancia, int numEmpresa, int ejercicio)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.ejercicio = ejercicio;
            InitializeComponent();
            // Must follow InitializeComponent, which creates the panel this call uses.
            CargarDatos();
        }

        private void CargarDatos()
        {
            pnlGridDescuadreTot.Inicializar(instancia, numEmpresa, ejercicio);
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            pnlGridDescuadreTot.exportarExcel();
        }
    }
}
