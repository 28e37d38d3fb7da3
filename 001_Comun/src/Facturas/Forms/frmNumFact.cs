/*
 * Shows a dialog for choosing one of five invoice counters and editing that counter's number. On
 * load it reads the five counters from the company configuration and fills the boxes. Each radio
 * button sets ContadorSeleccionado and unlocks only its own box. The textoSalvado field keeps the
 * last accepted text of the box being edited, and Contador parses that text. The cargando flag
 * turns off validation while the code itself sets text.
 */
using System;
using System.Windows.Forms;
using Comun.Facturas.Paneles;
using Modelo.Factorias;
using Modelo.Entidades;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmNumFact : Controles.IxraLix.MNAdjustableForm 
    {
        private string instancia;
        private int numEmpresa;

        /// <summary>
        /// Set to counter 1 on load and replaced whenever a radio button becomes checked.
        /// </summary>
        public pnlNumeroFactura.EContadorSeleccionado ContadorSeleccionado { get; set; }

        public int Contador
        {
            get
            {
                // Empty text gives 0. Otherwise the text came from the loaded numbers or passed
                // the TryParse check in txtContador_TextChanged.
                if (textoSalvado == "") return 0;
                else
                    return int.Parse(textoSalvado);
            }
        }

        public frmNumFact(string instancia, int numEmpresa)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
        }

        /// <summary>
        /// Restored into a box when invalid text is typed, so it acts as the last valid value.
        /// </summary>
        string textoSalvado = "";
        bool cargando = false;

        /// <summary>
        /// Locks all five boxes, then unlocks the chosen one. It also saves that box's text, so
        /// Contador follows the newly selected counter.
        /// </summary>
        private void habilitarTextBox(TextBox txt)
        {
            txtContador1.ReadOnly = true;
            txtContador2.ReadOnly = true;
            txtContador3.ReadOnly = true;
            txtContador4.ReadOnly = true;
            txtContador5.ReadOnly = true;
            txt.ReadOnly = false;
            textoSalvado = txt.Text;
        }

        private void frmNumFact_Load(object sender, EventArgs e)
        {
            int[] numFactura = obtenerNumFactura();
            cargando = true;
            txtContador1.Text = numFactura[0].ToString();
            txtContador2.Text = numFactura[1].ToString();
            txtContador3.Text = numFactura[2].ToString();
            txtContador4.Text = numFactura[3].ToString();
            txtContador5.Text = numFactura[4].ToString();
            cargando = false;

            // Needed because TextChanged still updates textoSalvado while loading, which leaves it
            // holding counter 5's text.
            textoSalvado = txtContador1.Text;

            ContadorSeleccionado = pnlNumeroFactura.EContadorSeleccionado.ContadorFacturas1;
        }

        /// <summary>
        /// A null configuration field defaults to 1. Array index 0 to 4 maps to counters 1 to 5.
        /// </summary>
        public int[] obtenerNumFactura()
        {
            int[] vNumFacturas = new int[5];
            config vc = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            vNumFacturas[0] = vc.INumFactura ?? 1;
            vNumFacturas[1] = vc.INumFactura2 ?? 1;
            vNumFacturas[2] = vc.INumFactura3 ?? 1;
            vNumFacturas[3] = vc.INumFactura4 ?? 1;
            vNumFacturas[4] = vc.INumFactura5 ?? 1;
            return vNumFacturas;
        }

       

        /// <summary>
        /// CheckedChanged fires on both the button being cleared and the one being set, so the
        /// Checked test acts only on the new selection.
        /// </summary>
        private void rbnContador1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnContador1.Checked)
            {
                ContadorSeleccionado = pnlNumeroFactura.EContadorSeleccionado.ContadorFacturas1;

                habilitarTextBox(txtContador1);
            }
        }

        private void rbnContador2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnContador2.Checked)
            {
                ContadorSeleccionado = pnlNumeroFactura.EContadorSeleccionado.ContadorFacturas2;
                habilitarTextBox(txtContador2);
            }
        }

        private void rbnContador3_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnContador3.Checked)
            {
                ContadorSeleccionado = pnlNumeroFactura.EContadorSeleccionado.ContadorFacturas3;
                habilitarTextBox(txtContador3);
            }
        }

        private void rbnContador4_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnContador4.Checked)
            {
                ContadorSeleccionado = pnlNumeroFactura.EContadorSeleccionado.ContadorFacturas4;
                habilitarTextBox(txtContador4);
            }
        }

        private void rbnContador5_CheckedChanged(object sender, EventArgs e)
        {
            if (rbnContador5.Checked)
            {
                ContadorSeleccionado = pnlNumeroFactura.EContadorSeleccionado.ContadorFacturas5;
                habilitarTextBox(txtContador5);
            }
        }

        /// <summary>
        /// Shared by all five boxes. Non-empty text that is not an int, such as "12a", is replaced
        /// by textoSalvado. cargando is raised around that replacement so the reentrant TextChanged
        /// skips validation. Empty text is allowed and makes Contador return 0.
        /// </summary>
        private void txtContador_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;

            int nN = 0;

            if (!cargando)
            {
                if (txt.Text != "")
                {
                    if (!int.TryParse(txt.Text, out nN))
                    {
                        cargando = true;
                        txt.Text = textoSalvado;
                        cargando = false;
                    }
                }
            }

            // Runs even while cargando is set, so it tracks whichever box changed last.
            if (textoSalvado != txt.Text) textoSalvado = txt.Text;
        }
    }
}
