/*
 * Shows a mail's body read-only: as HTML when correo.html is 1, otherwise as plain text. The
 * caller must assign correo before calling cargar, and each call appends the chosen mode to Text.
 */
using Controles.IxraLix;
using Modelo.Entidades;
using System.Net;
using System.Windows.Forms;

namespace Comun.Correo {
    public partial class pnlCuerpoEmail : UserControl {
        public string cuerpo { get; set; }
        public mail correo { get; set; }

        public pnlCuerpoEmail() {
            InitializeComponent();
        }

        public void cargar() {
            cuerpo = correo.texto ?? "";
            if (correo.html == 1) {
                panel1.Visible = true;
                panel1.AutoSize = true;
                panel1.BorderStyle = BorderStyle.FixedSingle;
                txtHTML.DocumentText = cuerpo;
                Text = Text + " (Texto con formato html)";
            } else {
                txtPlano.Visible = true;
                panel1.Visible = true;
                panel1.BorderStyle = BorderStyle.None;

                txtPlano.BringToFront();

                txtPlano.Text = cuerpo;
                // The plain body also goes to txtHTML, with markup characters escaped and each
                // CRLF turned into <br>, while txtPlano is brought to the front.
                txtHTML.DocumentText = WebUtility.HtmlEncode(cuerpo).Replace("\r\n", "<br>");
                Text = Text + " (Texto sin formato)";
            }
        }
    }
}
