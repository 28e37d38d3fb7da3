/*
 * Lets the user edit a document's title, date and colour, then hands the values to whoever handles
 * PropiedadesModificadas. The constructor fills the fields, with -1 meaning no colour, which
 * leaves the button's default background. btnColor_Click keeps the chosen colour as an ARGB
 * integer. btnAceptar_Click raises the event with date, colour and title, then sets the host
 * form's DialogResult to OK and takes the panel out of that form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.DocManager.Controls
{
    /// <summary> Propiedades de un documento del gestor: título, fecha y color </summary>
    public class pnlPropiedades : UserControl
    {
        /// <summary>
        /// color is an ARGB integer from Color.ToArgb, or -1 when none was ever chosen.
        /// </summary>
        public delegate void PropiedadesModificadasHandler(object sender, DateTime fechaHora, int color, string titulo);
        public event PropiedadesModificadasHandler PropiedadesModificadas;

        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Stays -1 unless the seven-argument constructor is used.
        /// </summary>
        private int idAdjun = -1;
        private int color;

        public string ruta { get; set; }

        private Label lblTitulo;
        private TextBox txtTitulo;
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Button btnColor;
        private Button btnAceptar;

        public pnlPropiedades(string instancia, int numEmpresa, string ruta, string titulo, DateTime? fechaHora, int color)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.ruta = ruta;
            this.color = color;
            txtTitulo.Text = titulo;
            // A null date shows the current date and time.
            dtpFecha.Value = fechaHora ?? DateTime.Now;
            // -1 leaves the default button colour; any other value, e.g. -65536 (0xFFFF0000,
            // opaque red), goes through Color.FromArgb.
            if (color != -1) btnColor.BackColor = Color.FromArgb(color);
        }

        /// <summary>
        /// Chains to the first constructor, so every field is set before idAdjun.
        /// </summary>
        public pnlPropiedades(string instancia, int numEmpresa, string ruta, string titulo, DateTime? fechaHora, int color, int idAdjun)
            : this(instancia, numEmpresa, ruta, titulo, fechaHora, color)
        {
            this.idAdjun = idAdjun;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                // Opens the dialog on the current colour when one exists.
                if (color != -1) dlg.Color = Color.FromArgb(color);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Only OK changes the colour; cancelling keeps the previous value, including
                    // -1.
                    color = dlg.Color.ToArgb();
                    btnColor.BackColor = dlg.Color;
                }
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (PropiedadesModificadas != null)
                PropiedadesModificadas(this, dtpFecha.Value, color, txtTitulo.Text);
            // FindForm returns null when the panel has no parent form; then only the event is
            // raised.
            Form frm = this.FindForm();
            if (frm != null)
            {
                // Setting DialogResult on a modal form closes it.
                frm.DialogResult = DialogResult.OK;
                // Removing the panel from Controls means disposing the form does not also dispose
                // this panel.
                frm.Controls.Remove(this);
            }
        }

        /// <summary>
        /// Fixed pixel layout; dtpFecha uses a custom day/month/year hour:minute format, so the
        /// time can be edited along with the date.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitulo = new Label();
            this.txtTitulo = new TextBox();
            this.lblFecha = new Label();
            this.dtpFecha = new DateTimePicker();
            this.btnColor = new Button();
            this.btnAceptar = new Button();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Location = new Point(8, 11);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(60, 17);
            this.lblTitulo.Text = "Título";
            // 
            // txtTitulo
            // 
            this.txtTitulo.Location = new Point(72, 8);
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new Size(420, 20);
            // 
            // lblFecha
            // 
            this.lblFecha.Location = new Point(8, 43);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new Size(60, 17);
            this.lblFecha.Text = "Fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtpFecha.Format = DateTimePickerFormat.Custom;
            this.dtpFecha.Location = new Point(72, 40);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new Size(150, 20);
            // 
            // btnColor
            // 
            this.btnColor.Location = new Point(240, 38);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new Size(90, 24);
            this.btnColor.Text = "Color";
            this.btnColor.Click += new EventHandler(this.btnColor_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(402, 84);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 28);
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // pnlPropiedades
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.txtTitulo);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.btnAceptar);
            this.Name = "pnlPropiedades";
            this.Size = new Size(505, 122);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
