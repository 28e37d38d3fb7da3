/*
 * Creates a new power of attorney from a number, a date and a notarial flag, and links it to the
 * record it was opened from when icod is positive. With automatic counters, the number comes from
 * the configuration's INumPoder and cannot be edited. After a successful create, that counter is
 * increased both in the configuration object and in the stored company configuration. The new
 * number is left in inumpoder and the form closes with OK; any failure shows a warning and leaves
 * the form open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;

namespace Comun.Poderes
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta de un poder: pide el número (con contadores automáticos lo da el contador INumPoder de la configuración,
    /// que avanza), la fecha y si es notarial, lo crea y lo asocia a la ficha que lo pide (cliente, abogado o
    /// procurador icod) como principal. El poder creado queda en inumpoder para abrirlo después en frmEditarPoder.
    /// </summary>
    public class frmAltaPoder : Controles.IxraLix.LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly config configuracion;
        private readonly int icod;

        private Label lblNumPoder;
        private TextBox txtNumPoder;
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private CheckBox chkNotarial;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary> Ficha desde la que se da de alta el poder (abogados, procuradores o clientes) </summary>
        public TipoFichero? TipoFicheroQueHaceLaPeticion { get; set; }

        /// <summary> Número interno del poder creado </summary>
        public int inumpoder { get; private set; } = -1;

        /// <summary>
        /// A null ContadoresAuto counts as 1, so counters are automatic unless the value is
        /// explicitly 0.
        /// </summary>
        private bool ContadorAutomatico => (configuracion.ContadoresAuto ?? 1) != 0;

        public frmAltaPoder(string instancia, int numEmpresa, config configuracion, Operador operador, int icod)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            // Falls back to the company configuration when none is passed. The same object later
            // receives the next counter value.
            this.configuracion = configuracion ?? ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            this.icod = icod;
            InitializeComponent();

            if (ContadorAutomatico)
            {
                // A null counter starts at 1. The box is read-only so the number always matches
                // the counter.
                txtNumPoder.Text = (this.configuracion.INumPoder ?? 1).ToString();
                txtNumPoder.ReadOnly = true;
            }
        }

        private void InitializeComponent()
        {
            this.lblNumPoder = new Label();
            this.txtNumPoder = new TextBox();
            this.lblFecha = new Label();
            this.dtpFecha = new DateTimePicker();
            this.chkNotarial = new CheckBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblNumPoder
            // 
            this.lblNumPoder.Location = new Point(12, 15);
            this.lblNumPoder.Name = "lblNumPoder";
            this.lblNumPoder.Size = new Size(100, 20);
            this.lblNumPoder.Text = "Núm. Poder";
            // 
            // txtNumPoder
            // 
            this.txtNumPoder.Location = new Point(118, 12);
            this.txtNumPoder.Name = "txtNumPoder";
            this.txtNumPoder.Size = new Size(190, 20);
            // 
            // lblFecha
            // 
            this.lblFecha.Location = new Point(12, 45);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new Size(100, 20);
            this.lblFecha.Text = "Fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = DateTimePickerFormat.Short;
            this.dtpFecha.Location = new Point(118, 42);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new Size(190, 20);
            this.dtpFecha.Value = DateTime.Today;
            // 
            // chkNotarial
            // 
            this.chkNotarial.Checked = true;
            this.chkNotarial.Location = new Point(118, 72);
            this.chkNotarial.Name = "chkNotarial";
            this.chkNotarial.Size = new Size(190, 20);
            this.chkNotarial.Text = "Notarial";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(152, 108);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(233, 108);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmAltaPoder
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(320, 145);
            this.Controls.Add(this.lblNumPoder);
            this.Controls.Add(this.txtNumPoder);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.chkNotarial);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAltaPoder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nuevo Poder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNumPoder.Text))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Indica el número del poder");
                return;
            }

            poderes poder = new poderes();
            poder.codigo = txtNumPoder.Text.Trim();
            poder.dfechapoder = dtpFecha.Value.Date;
            poder.notarial = (short)(chkNotarial.Checked ? 1 : 0);

            // The owner field depends on TipoFicheroQueHaceLaPeticion. Any value other than
            // Abogados or Procuradores, including null, stores icod as a client.
            if (icod > 0)
            {
                if (TipoFicheroQueHaceLaPeticion == TipoFichero.Abogados)
                    poder.icodabo = icod;
                else if (TipoFicheroQueHaceLaPeticion == TipoFichero.Procuradores)
                    poder.icodpro = icod;
                else
                    poder.icodcli = icod;
            }

            int numero = ServicioPoderes.crearPoder(instancia, numEmpresa, poder, configuracion);
            // A non-positive return counts as failure: nothing is linked and the counter is not
            // advanced.
            if (numero <= 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("No se ha podido crear el poder");
                return;
            }
            inumpoder = numero;

            if (ContadorAutomatico)
            {
                // Advances the counter only after a successful create; for example 7 becomes 8, so
                // the next poder gets 8. It is also written to the INumPoder field so later reads
                // of the company configuration see the new value.
                configuracion.INumPoder = (configuracion.INumPoder ?? 1) + 1;
                FactoriaDAOs.ComunDAO.actualizarCampoIntegerConfEmpresa(instancia, numEmpresa, "INumPoder", (int)configuracion.INumPoder);
            }

            // Links the new poder to the same record whose icod was stored on it, choosing the
            // link by the same file-type rule.
            if (icod > 0)
            {
                if (TipoFicheroQueHaceLaPeticion == TipoFichero.Abogados)
                    ServicioPoderes.anhadirAbogadoAPoder(instancia, numEmpresa, inumpoder, icod);
                else if (TipoFicheroQueHaceLaPeticion == TipoFichero.Procuradores)
                    ServicioPoderes.anhadirProcuradorAPoder(instancia, numEmpresa, inumpoder, icod);
                else
                    ServicioPoderes.anhadirPoderACliente(instancia, numEmpresa, inumpoder, icod);
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
