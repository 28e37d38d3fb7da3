/*
 * A custom field whose width spans Proporcion columns of its parent, plus the margins between
 * those columns.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace Controles
{
    public partial class MNCampoPersonalizable : MNCampo
    {

        public MNCampoPersonalizable()
            : base()
        {
            InitializeComponent();
        }

        [Category("Campo Personalizable")]
        public int? IdCampo { get; set; }

        private int _Proporcion;
        [Category("Campo Personalizable")]
        public int Proporcion { get { return _Proporcion; } set { _Proporcion = value; } }
        private const int MARGEN_COMPONENTE = 6;

        /// <summary>
        /// Example: a 612 px parent with 3 columns gives 204 − 12 = 192 per column, and Proporcion
        /// 2 gives 192·2 + 6 = 390. It does nothing when Proporcion ≤ 0 or there is no parent.
        /// </summary>
        public void SetAncho(int numColumnas = 3)
        {
            if (Proporcion <= 0 || this.Parent == null) return;

            int ancho = (this.Parent.Width / numColumnas) - 12;
            this.Width = (ancho * Proporcion) + ((Proporcion - 1) * MARGEN_COMPONENTE);
        }

    }
}
