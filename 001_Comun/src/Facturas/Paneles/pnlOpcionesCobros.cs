/*
 * Asks what to do with collections tied to an invoice being credited; both properties read and set
 * the check boxes directly, with no stored copy.
 */
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlOpcionesCobros : MNUserControl
    {
        public bool eliminarCobros { get => chkEliminarCobro.Checked; set => chkEliminarCobro.Checked = value; }
        public bool generarCobros { get => chkGenerarCobro.Checked; set => chkGenerarCobro.Checked = value; }

        public pnlOpcionesCobros()
        {
            InitializeComponent();
        }
    }
}
