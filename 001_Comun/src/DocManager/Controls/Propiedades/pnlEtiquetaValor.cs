/*
 * Builds one white property row, a bold 120-pixel name label beside a 240-pixel value label whose
 * overflow ends in an ellipsis, and fills both from the constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Comun.DocManager.Controls.Propiedades
{
    /// <summary> Fila de propiedades: etiqueta en negrita y su valor </summary>
    public class pnlEtiquetaValor : UserControl
    {
        private Label lblEtiqueta;
        private Label lblValor;

        public pnlEtiquetaValor(string etiqueta, string valor)
        {
            InitializeComponent();
            lblEtiqueta.Text = etiqueta;
            lblValor.Text = valor;
        }

        private void InitializeComponent()
        {
            this.lblEtiqueta = new Label();
            this.lblValor = new Label();
            this.SuspendLayout();
            // 
            // lblEtiqueta
            // 
            this.lblEtiqueta.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblEtiqueta.Location = new Point(0, 3);
            this.lblEtiqueta.Name = "lblEtiqueta";
            this.lblEtiqueta.Size = new Size(120, 17);
            // 
            // lblValor
            // 
            this.lblValor.AutoEllipsis = true;
            this.lblValor.Location = new Point(124, 3);
            this.lblValor.Name = "lblValor";
            this.lblValor.Size = new Size(240, 17);
            // 
            // pnlEtiquetaValor
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.lblEtiqueta);
            this.Controls.Add(this.lblValor);
            this.Margin = new Padding(0);
            this.Name = "pnlEtiquetaValor";
            this.Size = new Size(366, 23);
            this.ResumeLayout(false);
        }
    }
}
