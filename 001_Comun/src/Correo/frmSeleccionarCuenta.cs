/*
 * Shows the operator's mail accounts in a list box and returns the one the user picks. On Load the
 * form calls cargarCuentas(null), which asks ServicioCorreo for the accounts only when cuentas is
 * still null. A caller can therefore assign cuentas before showing the form and skip that call.
 * Accept, Enter or a double click stores the marked item in CuentaSeleccionada and closes with OK,
 * and Cancel closes through the button's own DialogResult.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Correo
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una de las cuentas de correo del operador. Al aceptar, CuentaSeleccionada es la
    /// cuenta marcada en la lista.
    /// </summary>
    public class frmSeleccionarCuenta : Form
    {
        private string instancia;
        private int codOpe;
        private ListBox lstCuentas;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Set this before showing the form to supply the accounts yourself; cargarCuentas only
        /// fetches them while it is null.
        /// </summary>
        public List<cuencorreo> cuentas { get; set; }

        public cuencorreo CuentaSeleccionada { get; private set; }

        public frmSeleccionarCuenta(string instancia, int codOpe)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.codOpe = codOpe;
        }

        /// <summary>
        /// Vuelve a pintar la lista; las cuentas se leen solo si cuentas es null. Deja marcada la
        /// cuenta indicada, si está.
        /// </summary>
        public void cargarCuentas(cuencorreo seleccionar)
        {
            if (this.cuentas == null) this.cuentas = ServicioCorreo.obtenerCuentasCorreo(instancia, codOpe);
            lstCuentas.DisplayMember = nameof(cuencorreo.NombreMail);
            // Clearing DataSource first makes the list box rebind even when the same list object
            // is assigned again, so changes made to that list are shown.
            lstCuentas.DataSource = null;
            lstCuentas.DataSource = this.cuentas;
            if (seleccionar != null)
                lstCuentas.SelectedItem = this.cuentas.FirstOrDefault(c => c.iLinea == seleccionar.iLinea);
        }

        private void frmSeleccionarCuenta_Load(object sender, EventArgs e)
        {
            cargarCuentas(null);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // An empty list or a double click with nothing marked leaves the dialog open.
            if (lstCuentas.SelectedItem == null) return;
            CuentaSeleccionada = (cuencorreo)lstCuentas.SelectedItem;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lstCuentas = new ListBox();
            this.pnlBotones = new Panel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstCuentas
            // 
            this.lstCuentas.Dock = DockStyle.Fill;
            this.lstCuentas.Name = "lstCuentas";
            this.lstCuentas.TabIndex = 0;
            this.lstCuentas.DoubleClick += new EventHandler(this.btnAceptar_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(334, 40);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new System.Drawing.Point(166, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 25);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(247, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 25);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarCuenta
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(334, 261);
            this.Controls.Add(this.lstCuentas);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmSeleccionarCuenta";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar cuenta de correo";
            this.Load += new EventHandler(this.frmSeleccionarCuenta_Load);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
