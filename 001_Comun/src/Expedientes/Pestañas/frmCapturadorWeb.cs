/*
 * Dialog that turns pasted web addresses, one per line, into new link entities of the kind the
 * caller asked for. If the clipboard holds a single well-formed absolute URI, that address is
 * filled in. On OK every distinct address becomes one link in seleccionados.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
    /// <summary>
    /// Recoge direcciones web (una por línea, pegadas desde el navegador) y las devuelve como
    /// links web del tipo que corresponde a la ficha: expediente o cliente, con o sin actuación.
    /// </summary>
    public class frmCapturadorWeb : LorreVik
    {
        private readonly bool esExpediente;
        private readonly bool esActuacion;

        private Label lblDirecciones;
        private TextBox txtDirecciones;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Links creados al aceptar, sin la clave de la ficha, que pone quien los guarda.
        /// </summary>
        public List<ILinks> seleccionados { get; private set; } = new List<ILinks>();

        public frmCapturadorWeb(bool esExpediente, bool esActuacion)
        {
            this.esExpediente = esExpediente;
            this.esActuacion = esActuacion;
            InitializeComponent();
            // Text is copied in only if, after trimming, it parses as one absolute URI, so several
            // lines or plain text leave the box empty.
            if (Clipboard.ContainsText())
            {
                string texto = Clipboard.GetText();
                if (Uri.IsWellFormedUriString(texto.Trim(), UriKind.Absolute))
                    txtDirecciones.Text = texto.Trim();
            }
        }

        private ILinks NuevoLink()
        {
            // The two flags pick one of four entity types. All of them are returned as ILinks, so
            // btnAceptar_Click can fill them the same way.
            if (esExpediente)
                return esActuacion ? (ILinks)new expLink() : new expprallink();
            return esActuacion ? (ILinks)new clilink() : new cliprallink();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Lines are trimmed, blanks are dropped and exact duplicates are removed, so " a " and
            // "a" become one address. The comparison is case-sensitive.
            List<string> direcciones = txtDirecciones.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct().ToList();
            if (direcciones.Count == 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Pega al menos una dirección web.");
                return;
            }

            // All links from one capture share the same timestamp. Each address also serves as its
            // title, with no folder and no sync.
            DateTime ahora = DateTime.Now;
            foreach (string direccion in direcciones)
            {
                ILinks link = NuevoLink();
                link.fechaLink = ahora;
                link.nombreLink = direccion;
                link.titulo = direccion;
                link.beslinkcarpeta = null;
                link.sincronizar = 0;
                seleccionados.Add(link);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblDirecciones = new Label();
            this.txtDirecciones = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblDirecciones
            // 
            this.lblDirecciones.AutoSize = true;
            this.lblDirecciones.Location = new Point(12, 12);
            this.lblDirecciones.Name = "lblDirecciones";
            this.lblDirecciones.Text = "Direcciones web (una por línea):";
            // 
            // txtDirecciones
            // 
            this.txtDirecciones.Location = new Point(12, 32);
            this.txtDirecciones.Multiline = true;
            this.txtDirecciones.Name = "txtDirecciones";
            this.txtDirecciones.ScrollBars = ScrollBars.Vertical;
            this.txtDirecciones.Size = new Size(460, 150);
            this.txtDirecciones.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(316, 192);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(397, 192);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmCapturadorWeb
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(484, 227);
            this.Controls.Add(this.lblDirecciones);
            this.Controls.Add(this.txtDirecciones);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCapturadorWeb";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Capturar links web";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
