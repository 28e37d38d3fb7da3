/*
 * Edits one sociecue record in a dialog. With no line it builds a new record for the client, dated
 * with the given date or today; otherwise it loads the stored one through buscarCuenta. Guardar
 * copies the controls into Elemento, calls crearCuenta or actualizarCuenta with the date the
 * record had on opening, and closes with OK. The caller then reads the saved key back from
 * Elemento.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosSociales.CuentasAnuales
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta o modificación de unas cuentas anuales de la sociedad. Sin línea es un alta. La fecha es
    /// parte de la clave: si se cambia al modificar, el servicio borra la anterior y la crea de nuevo.
    /// </summary>
    public class frmModificarCuentasAnuales : Form
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        /// <summary>
        /// Passed unchanged to every ServicioDatosSociales call.
        /// </summary>
        private readonly bool _contrario;
        private readonly bool _esAlta;
        /// <summary>
        /// The date the record had when the dialog opened. actualizarCuenta needs it to find the
        /// stored record even if the user changes fecha.
        /// </summary>
        private readonly DateTime _fechaAnterior;

        private readonly DateTimePicker dtpFecha = new DateTimePicker();
        private readonly TextBox txtCuentas = new TextBox();
        private readonly TextBox txtPresentado = new TextBox();
        private readonly Button btnGuardar = new Button();
        private readonly Button btnCancelar = new Button();

        /// <summary>
        /// The record being edited; after Guardar it holds the values as sent to the service.
        /// </summary>
        public sociecue Elemento { get; private set; }

        public frmModificarCuentasAnuales(string instancia, int numEmpresa, int icodcli, int? linea, DateTime? fecha, bool contrario = false)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _contrario = contrario;
            _esAlta = !linea.HasValue;
            _fechaAnterior = fecha ?? DateTime.Today;
            InitializeComponent();

            if (_esAlta)
                Elemento = new sociecue { icodcli = icodcli, fecha = _fechaAnterior };
            else
                Elemento = ServicioDatosSociales.buscarCuenta(instancia, numEmpresa, icodcli, _fechaAnterior, linea.Value, contrario);

            Text = _esAlta ? "Nuevas cuentas anuales" : "Modificar cuentas anuales";
            dtpFecha.Value = Elemento.fecha;
            txtCuentas.Text = Elemento.cuentas;
            txtPresentado.Text = Elemento.presentado;
        }

        private void InitializeComponent()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 170);

            Label lblFecha = new Label { Text = "Fecha", AutoSize = true, Location = new Point(12, 15) };
            dtpFecha.Format = DateTimePickerFormat.Short;
            dtpFecha.SetBounds(110, 12, 120, 22);
            Label lblCuentas = new Label { Text = "Cuentas", AutoSize = true, Location = new Point(12, 49) };
            txtCuentas.SetBounds(110, 46, 298, 22);
            Label lblPresentado = new Label { Text = "Presentado", AutoSize = true, Location = new Point(12, 83) };
            txtPresentado.SetBounds(110, 80, 298, 22);

            btnGuardar.Text = "Guardar";
            btnGuardar.SetBounds(222, 128, 90, 28);
            btnGuardar.Click += (s, e) => Guardar();
            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(318, 128, 90, 28);
            btnCancelar.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { lblFecha, dtpFecha, lblCuentas, txtCuentas, lblPresentado, txtPresentado, btnGuardar, btnCancelar });
            AcceptButton = btnGuardar;
            CancelButton = btnCancelar;
        }

        private void Guardar()
        {
            // Only the date part is stored, so a time of day held by the control never becomes
            // part of the key.
            Elemento.fecha = dtpFecha.Value.Date;
            Elemento.cuentas = txtCuentas.Text;
            Elemento.presentado = txtPresentado.Text;

            if (_esAlta)
                ServicioDatosSociales.crearCuenta(_instancia, _numEmpresa, Elemento, _contrario);
            else
                ServicioDatosSociales.actualizarCuenta(_instancia, _numEmpresa, _fechaAnterior, Elemento, _contrario);

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
