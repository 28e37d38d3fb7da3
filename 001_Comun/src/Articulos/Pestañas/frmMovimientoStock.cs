/*
 * Wraps pnlDatosMovStock to create or edit one stock movement of an article. The first constructor
 * opens an empty entry; the second loads the movement given by date and line. Both buttons save
 * through the panel and close with OK only when the panel reports success. GrabarYSeguir then
 * tells the caller whether to open another entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Articulos.Paneles;
using Controles.IxraLix;
using Modelo.Contexto;

namespace Comun.Articulos.Pestañas
{
    /// <summary>
    /// Alta o modificación de un movimiento de stock del artículo con pnlDatosMovStock; "Grabar y
    /// seguir" guarda y pide abrir otro alta.
    /// </summary>
    public class frmMovimientoStock : MNAdjustableForm
    {
        private pnlDatosMovStock pnlDatos;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnGrabarYSeguir;
        private Button btnCancelar;

        /// <summary>
        /// Se ha guardado con "Grabar y seguir".
        /// </summary>
        public bool GrabarYSeguir { get; private set; }

        public frmMovimientoStock(ContextoUsu contexto, int idArticulo)
        {
            InitializeComponent();
            Text = "Alta de movimiento de stock";
            pnlDatos.Inicializar(contexto, idArticulo);
        }

        public frmMovimientoStock(ContextoUsu contexto, int idArticulo, DateTime fecha, int linea)
        {
            InitializeComponent();
            Text = "Movimiento de stock";
            // Editing an existing movement hides "Grabar y seguir", so GrabarYSeguir stays false
            // in this mode.
            btnGrabarYSeguir.Visible = false;
            pnlDatos.Inicializar(contexto, idArticulo, fecha, linea);
        }

        private void InitializeComponent()
        {
            pnlDatos = new pnlDatosMovStock();
            pnlBotones = new Panel();
            btnAceptar = new Button();
            btnGrabarYSeguir = new Button();
            btnCancelar = new Button();
            SuspendLayout();

            pnlDatos.Dock = DockStyle.Fill;
            pnlDatos.Name = "pnlDatos";

            btnGrabarYSeguir.Location = new Point(262, 8);
            btnGrabarYSeguir.Size = new Size(110, 25);
            btnGrabarYSeguir.Text = "Grabar y seguir";
            btnGrabarYSeguir.Click += (s, e) => Guardar(true);

            btnAceptar.Location = new Point(378, 8);
            btnAceptar.Size = new Size(100, 25);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += (s, e) => Guardar(false);

            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(484, 8);
            btnCancelar.Size = new Size(100, 25);
            btnCancelar.Text = "Cancelar";

            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.Height = 41;
            pnlBotones.Controls.Add(btnGrabarYSeguir);
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Controls.Add(btnCancelar);

            CancelButton = btnCancelar;
            ClientSize = new Size(593, 191);
            Controls.Add(pnlDatos);
            Controls.Add(pnlBotones);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void Guardar(bool seguir)
        {
            // When the panel reports failure, the dialog stays open with the data entered.
            if (!pnlDatos.GuardarMovimiento()) return;
            GrabarYSeguir = seguir;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
