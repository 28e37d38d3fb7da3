/*
 * Edits the account number, IBAN and BIC/SWIFT of a clibancos record and saves it through
 * ServicioClientes. The constructor that takes icodcli builds a new record flagged as a new entry,
 * while the one that takes a clibancos edits that object in place. Leaving the account box
 * proposes an IBAN when the IBAN box is empty. Accept validates the fields, copies them into the
 * record, then calls crearBanco or actualizarBanco, and closes with OK only after that call
 * returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.CuentaBanco
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta o modificación de una cuenta bancaria de una ficha.
    /// </summary>
    public class frmEditarCuentaBanco : LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly clibancos banco;
        /// <summary>
        /// Chooses both the title and whether the save calls crearBanco or actualizarBanco.
        /// </summary>
        private readonly bool esAlta;

        private Label lblCuenta;
        private Label lblIban;
        private Label lblBic;
        private TextBox txtCuenta;
        private TextBox txtIban;
        private TextBox txtBic;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmEditarCuentaBanco(string instancia, int numEmpresa, int icodcli)
            : this(instancia, numEmpresa, new clibancos { icodcli = icodcli }, true) { }

        public frmEditarCuentaBanco(string instancia, int numEmpresa, clibancos banco)
            : this(instancia, numEmpresa, banco, false) { }

        private frmEditarCuentaBanco(string instancia, int numEmpresa, clibancos banco, bool esAlta)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.banco = banco;
            this.esAlta = esAlta;
            // The controls exist only after InitializeComponent, so it must run before the text
            // boxes are filled.
            InitializeComponent();
            Text = esAlta ? "Nueva cuenta bancaria" : "Cuenta bancaria";
            txtCuenta.Text = banco.CuentaBanco;
            txtIban.Text = banco.IBAN;
            txtBic.Text = banco.BicSwift;
        }

        private void txtCuenta_Leave(object sender, EventArgs e)
        {
            // Con una cuenta de 20 dígitos y sin IBAN, se propone el IBAN calculado.
            string cuenta = txtCuenta.Text.Replace(" ", "");
            // Spaces are removed first, so a 24-character entry with four spaces gives 20
            // characters. The digits are checked as two halves of 10 because 20 digits do not fit
            // in a long.
            if (string.IsNullOrEmpty(txtIban.Text) && cuenta.Length == 20 && long.TryParse(cuenta.Substring(0, 10), out _) && long.TryParse(cuenta.Substring(10), out _))
                txtIban.Text = Modelo.Conversores.Contabilidad.calcularIban(cuenta);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The text is uppercased here as well, so text set from code also comes out in
            // capitals.
            string iban = txtIban.Text.Replace(" ", "").ToUpper();
            // Either field is enough on its own; an account without an IBAN is saved with an empty
            // IBAN.
            if (string.IsNullOrEmpty(iban) && string.IsNullOrEmpty(txtCuenta.Text))
            {
                MessageBoxHelper.ShowInfo("Debe indicar la cuenta bancaria o el IBAN.");
                return;
            }
            // Only a non-empty IBAN is checked, and any state other than IBANCorrecto blocks the
            // save.
            if (!string.IsNullOrEmpty(iban) && Modelo.Conversores.Contabilidad.ValidarIBAN(iban) != Modelo.Conversores.Contabilidad.EstadoIBAN.IBANCorrecto)
            {
                MessageBoxHelper.ShowWarning("El IBAN no es correcto.");
                return;
            }

            // The caller's clibancos object takes the new values before the service call, so it
            // already holds them even if that call throws.
            banco.CuentaBanco = txtCuenta.Text.Replace(" ", "");
            banco.IBAN = iban;
            banco.BicSwift = txtBic.Text.Trim().ToUpper();
            if (esAlta)
                ServicioClientes.crearBanco(instancia, numEmpresa, banco);
            else
                ServicioClientes.actualizarBanco(instancia, numEmpresa, banco);

            // OK is reached only after the create or update call returns.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblCuenta = new Label();
            this.lblIban = new Label();
            this.lblBic = new Label();
            this.txtCuenta = new TextBox();
            this.txtIban = new TextBox();
            this.txtBic = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblCuenta
            // 
            this.lblCuenta.Location = new Point(12, 15);
            this.lblCuenta.Name = "lblCuenta";
            this.lblCuenta.Size = new Size(100, 20);
            this.lblCuenta.Text = "Cuenta:";
            // 
            // txtCuenta
            // 
            this.txtCuenta.Location = new Point(118, 12);
            this.txtCuenta.MaxLength = 24;
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new Size(260, 20);
            this.txtCuenta.Leave += new EventHandler(this.txtCuenta_Leave);
            // 
            // lblIban
            // 
            this.lblIban.Location = new Point(12, 41);
            this.lblIban.Name = "lblIban";
            this.lblIban.Size = new Size(100, 20);
            this.lblIban.Text = "IBAN:";
            // 
            // txtIban
            // 
            this.txtIban.CharacterCasing = CharacterCasing.Upper;
            this.txtIban.Location = new Point(118, 38);
            this.txtIban.MaxLength = 34;
            this.txtIban.Name = "txtIban";
            this.txtIban.Size = new Size(260, 20);
            // 
            // lblBic
            // 
            this.lblBic.Location = new Point(12, 67);
            this.lblBic.Name = "lblBic";
            this.lblBic.Size = new Size(100, 20);
            this.lblBic.Text = "BIC/SWIFT:";
            // 
            // txtBic
            // 
            this.txtBic.CharacterCasing = CharacterCasing.Upper;
            this.txtBic.Location = new Point(118, 64);
            this.txtBic.MaxLength = 11;
            this.txtBic.Name = "txtBic";
            this.txtBic.Size = new Size(140, 20);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(222, 100);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(303, 100);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmEditarCuentaBanco
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(390, 137);
            this.Controls.Add(this.lblCuenta);
            this.Controls.Add(this.txtCuenta);
            this.Controls.Add(this.lblIban);
            this.Controls.Add(this.txtIban);
            this.Controls.Add(this.lblBic);
            this.Controls.Add(this.txtBic);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarCuentaBanco";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
