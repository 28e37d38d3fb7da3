/*
 * Renders one chat message as a bubble. Setting Datasource to a Mensaje fills in the text, time,
 * sender and read icon, aligns and colours the bubble by whether the message is the user's own,
 * and sets its width from the measured text. The static text field holds the TextBox of the most
 * recently constructed instance, so the static CalcularAltoTexto needs at least one control to
 * have been constructed.
 */
using Comun;
using Modelo.FenbeNor.Entidades;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.BrimeTia.Auxiliar
{
    public partial class ControlMensajeChat : UserControl, ICloneable
    {
        private object _datasource;
        public object Datasource { get { return _datasource; } set { _datasource = value; CargarDatos(); } }

        /// <summary>
        /// Reassigned by every constructor call, so measurements use the Font of the latest
        /// instance's txt.
        /// </summary>
        static TextBox text = null;
        private void CargarDatos()
        {
            // Anything that is not a Mensaje, including null, leaves the controls unchanged.
            var data = Datasource as Mensaje;
            if (data == null)
                return;
            txt.Text = data.TextoMensaje;
            lblFecha.Text = data.Fecha.ToLongTimeString();



            this.txt.TextAlign = data.MensajePropio ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            // The sender row shows only for other people's messages in a group, so one-to-one
            // chats and own messages hide it.
            pnlRemitente.Visible = !data.MensajePropio && data.Grupo;
            if (!data.MensajePropio && data.Grupo)
            {
                lblRemitente.Text = data.RemitenteMensaje;
                lblRemitente.ForeColor = Color.Gray;
            }


            // Own messages dock right and others dock left, which puts the bubble on the matching
            // side of pnlFill.
            pnlDocking.Dock = data.MensajePropio ? DockStyle.Right : DockStyle.Left;
            pnlVisto.Visible = data.MensajePropio;
            visto.Visible = data.MensajePropio;

            visto.BackgroundImage = data.Leido ? Properties.Resources.ChatLeido : Properties.Resources.ChatNoLeido;
            // This runs after lblRemitente is set because its width is measured too, even when its
            // panel is hidden.
            CalcularAnchoPanelFill(data.MensajePropio);
            var color = data.MensajePropio ? Color.FromArgb(238, 238, 238) : Color.FromArgb(242, 240, 227);
            pnlVisto.BackColor = color;
            txt.BackColor = color;
            pnlDocking.BackColor = color;
            lblFecha.BackColor = color;
        }


        /// <summary>
        /// The width is capped at 380. The result is the text height plus 20, plus 14 for the
        /// sender row. For example, text measuring 32 high with the sender row shown gives 32 + 20
        /// + 14 = 66.
        /// </summary>
        public static int CalcularAltoTexto(string texto, bool mostrarRemitente, int width)
        {
            if (width > 380)
                width = 380;
            SizeF stringSize = text.CreateGraphics().MeasureString(texto, text.Font, width, new StringFormat());

            int alto = 20;
            if (mostrarRemitente)
            {
                alto += 14;
            }

            return stringSize.ToSize().Height + alto;
        }

        private void CalcularAnchoPanelFill(bool propio)
        {
            // The spare width is 80 for own messages and 55 for others. For example, text 100 wide
            // and a sender 60 wide gives an own bubble of 180. pnlDocking's MaximumSize keeps the
            // width at 450 or less.
            int separacion;
            if (propio)
                separacion = 80;
            else
                separacion = 55;

            Size mensajeSize = TextRenderer.MeasureText(txt.Text, txt.Font);
            Size remitenteSize = TextRenderer.MeasureText(lblRemitente.Text, lblRemitente.Font);
            int widthText = Math.Max(mensajeSize.Width, remitenteSize.Width);
            pnlDocking.Width = widthText + separacion;
        }

        public ControlMensajeChat()
        {
            InitializeComponent();
            text = this.txt;
        }

        public object Clone()
        {
            // Returns a new empty control, and Datasource is not carried over.
            return new ControlMensajeChat();
        }
    }
}
