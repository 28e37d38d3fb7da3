using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Colores y botonera superior de las ventanas del estilo MNStyle.
    /// </summary>
    public static class AuxMNStyle
    {
        public static readonly Color AzulW = Color.FromArgb(0, 120, 215);
        public static readonly Color verde = AuxIxraLix.verde;
        public static readonly Color GrisBorde2 = Color.FromArgb(204, 204, 204);

        private const int ALTO_BOTONERA = 40;

        /// <summary>
        /// Como la siguiente, con los paneles a ocultar dados como pnlBotones.
        /// </summary>
        public static Panel CrearBotoneraSuperior(Control contenedor, Control[] botones, Control panelOpciones = null, Panel[] pnlBotones = null)
        {
            return CrearBotoneraSuperior(contenedor, botones, panelOpciones, false, null, pnlBotones ?? new Panel[0]);
        }

        /// <summary>
        /// Crea en la parte superior del contenedor una botonera con los botones dados (y el panel de opciones a continuación)
        /// y oculta los paneles donde estaban. Devuelve la botonera creada.
        /// </summary>
        public static Panel CrearBotoneraSuperior(Control contenedor, Control[] botones, Control panelOpciones = null, bool derecha = false, Control posicionRelativa = null, params Panel[] panelesaOcultar)
        {
            FlowLayoutPanel botonera = new FlowLayoutPanel();
            botonera.Name = "pnlBotoneraSuperior";
            botonera.Dock = DockStyle.Top;
            botonera.Height = ALTO_BOTONERA;
            botonera.WrapContents = false;
            botonera.FlowDirection = derecha ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

            foreach (Control boton in botones.Where(b => b != null))
            {
                boton.Parent?.Controls.Remove(boton);
                botonera.Controls.Add(boton);
            }
            if (panelOpciones != null)
            {
                panelOpciones.Parent?.Controls.Remove(panelOpciones);
                botonera.Controls.Add(panelOpciones);
            }
            foreach (Panel panel in (panelesaOcultar ?? new Panel[0]).Where(p => p != null))
                panel.Visible = false;

            contenedor.Controls.Add(botonera);
            if (posicionRelativa != null && posicionRelativa.Parent == contenedor)
                contenedor.Controls.SetChildIndex(botonera, contenedor.Controls.GetChildIndex(posicionRelativa) + 1);
            else
                botonera.SendToBack();
            return botonera;
        }

        /// <summary>
        /// Con la botonera arriba, lleva los botones (y el panel de opciones) al panel superior y oculta el panel de botones inferior;
        /// si no, el panel superior no se muestra.
        /// </summary>
        public static void CargarBotonesEnPanelSuperior(bool botoneraArriba, FlowLayoutPanel flowBotones, Panel pnlBotoneraSuperior, Control pnlOpciones = null, bool savecontroles = false, Control controlAnadir = null, Panel pnlOcultar = null)
        {
            if (!botoneraArriba)
            {
                pnlBotoneraSuperior.Visible = false;
                return;
            }

            pnlBotoneraSuperior.Visible = true;
            if (pnlOpciones != null)
            {
                pnlOpciones.Parent?.Controls.Remove(pnlOpciones);
                pnlOpciones.Dock = DockStyle.Right;
                pnlBotoneraSuperior.Controls.Add(pnlOpciones);
            }
            if (flowBotones != null && flowBotones.Parent != pnlBotoneraSuperior)
            {
                // An empty flow panel the bar already holds (docked at its top, as high as the bar) would leave the buttons below the bar.
                foreach (FlowLayoutPanel vacio in pnlBotoneraSuperior.Controls.OfType<FlowLayoutPanel>().Where(p => p.Controls.Count == 0))
                    vacio.Visible = false;
                flowBotones.Parent?.Controls.Remove(flowBotones);
                flowBotones.Dock = DockStyle.Fill;
                pnlBotoneraSuperior.Controls.Add(flowBotones);
                flowBotones.BringToFront();
            }
            if (pnlOcultar != null)
                pnlOcultar.Visible = false;
        }
    }
}
