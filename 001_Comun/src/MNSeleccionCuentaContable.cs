using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Cuentas.Auxiliar;
using Comun.Seleccion;
using Controles;
using Modelo.Entidades;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Control de selección de cuentas contables.
    /// </summary>
    public partial class MNSeleccionCuentaContable : UserControl
    {
        #region Eventos
        /// <summary>
        /// Raised only after a dialog selection that changes the number. Typing in the field does
        /// not raise it.
        /// </summary>
        public event EventHandler CuentaModificada;
        #endregion

        #region Parámetros
        private string _instancia;
        private int _numEmpresa;
        private int _ejercicio;
        private bool _readOnly;
        #endregion

        #region Propiedades
        /// <summary>
        /// Etiqueta del control que mostrará el número de cuenta.
        /// </summary>
        [DefaultValue("Cuenta Contable")]
        public string Etiqueta
        {
            get { return txtNumero.Etiqueta; }
            set { txtNumero.Etiqueta = value; }
        }

        /// <summary>
        /// Número de cuenta.
        /// </summary>
        [DefaultValue("")]
        public string NumeroCuenta
        {
            get { return txtNumero.Text; }
            set { txtNumero.Text = value; }
        }

        /// <summary>
        /// Indica si se muestra la descripción de la cuenta.
        /// </summary>
        [DefaultValue(true)]
        public bool MostrarDescripcion
        {
            get { return txtDescripcion.Visible; }
            set
            {
                txtDescripcion.Visible = value;
                // With the description hidden, the number field takes the full width.
                txtNumero.Dock = value ? DockStyle.Left : DockStyle.Fill;
            }
        }

        /// <summary>
        /// Control de solo lectura.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readOnly; }
            set { txtNumero.Enabled = !value; txtDescripcion.Enabled = !value; _readOnly = value; }
        }

        [Browsable(true)]
        public string Prefijo
        {
            get { return PrefijoMenor; }
            // Clears the upper prefix so that a single prefix is not bounded by a stale upper one.
            set { PrefijoMenor = value; PrefijoMayor = null; }
        }

        [Browsable(true)]
        public string PrefijoMenor { get; set; }

        [Browsable(true)]
        public string PrefijoMayor { get; set; }
        #endregion

        #region Atributos
        private clientes cli = new clientes();
        private bool mantenerPrefijo = true;
        private bool comprobarEjercicioCerrado = false;
        private cuentas _cuenta = null;
        #endregion

        public MNSeleccionCuentaContable()
        {
            InitializeComponent();

            // Desactiva el campo de texto de la descripción.
            txtDescripcion.CampoTexto.Enabled = false;
            txtDescripcion.CampoTexto.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Inicializa el control.
        /// </summary>
        /// <param name="cli">Cliente seleccionado</param>
        /// <param name="mantenerPrefijo">Indica si se mantendrá el prefijo de la cuenta contable.</param>
        public void Inicializar(string instancia, int numEmpresa, int ejercicio, clientes cli = null, bool mantenerPrefijo = true, bool comprobarEjercicioCerrado = false)
        {
            // Asigna los parámetros.
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _ejercicio = ejercicio;
            // A null client skips the choice between the supplier and creditor ranges.
            this.cli = cli;
            this.mantenerPrefijo = mantenerPrefijo;
            this.comprobarEjercicioCerrado = comprobarEjercicioCerrado;

            // Suscribe el control a los eventos.
            txtNumero.CampoTexto.TextChanged -= ActualizarDescripcionCuenta;
            // Removing the handler before adding it keeps a single subscription when Inicializar
            // runs more than once.
            txtNumero.CampoTexto.TextChanged += ActualizarDescripcionCuenta;
            txtNumero.CampoBoton.Click -= btnSeleccionar_Click;
            txtNumero.CampoBoton.Click += btnSeleccionar_Click;

            // Establece las propiedades del control.
            txtNumero.CampoTexto.Enabled = !comprobarEjercicioCerrado || !ServicioComun.esEjercicioCerrado(_instancia, _numEmpresa, _ejercicio);
            txtDescripcion.CampoTexto.Enabled = false;
            txtDescripcion.CampoTexto.BackColor = Color.LightGray;
        }

        #region Métodos privados
        /// <summary>
        /// Actualiza la descripción de la cuenta.
        /// </summary>
        private void ActualizarDescripcionCuenta(object sender, EventArgs e)
        {
            // Only non-empty, all-digit text is looked up. Any other text clears the stored
            // account and blanks the description.
            if (!String.IsNullOrWhiteSpace(txtNumero.Text) && txtNumero.Text.All(Char.IsDigit))
            {
                // Realiza la consulta en un hilo independiente.
                string numero = txtNumero.Text;
                Task<cuentas> tarea = Task.Factory.StartNew(() => _cuenta = ServicioContabilidad.ObtenerCuentaContable(_instancia, _numEmpresa, numero, _ejercicio));
                // Waits for the lookup so that _cuenta is set before the description is assigned
                // below.
                tarea.Wait();
            }
            else
            {
                _cuenta = null;
            }

            txtDescripcion.Text = _cuenta?.descripcion;
        }
        #endregion

        /// <summary>
        /// Muestra un cuadro de diálogo para que el usuario seleccione una cuenta contable.
        /// </summary>
        public void seleccionar()
        {
            // A read-only control ignores the request without any message.
            if (ReadOnly) return;

            // A company number of zero or less means Inicializar has not been given a valid
            // company.
            if (_numEmpresa <= 0)
            {
                MessageBoxHelper.ShowError("La empresa seleccionada no es correcta.");
                return;
            }

            // The closed-year check runs only when Inicializar asked for it.
            if (comprobarEjercicioCerrado && AuxContabilidad.EjercicioCerrado(_instancia, _numEmpresa, _ejercicio)) return;

            // The prefixes are passed to frmSeleccionCuenta, so they must be settled before it
            // opens.
            SeleccionarPrefijoMenor();

            // Solicita el número de cuenta.
            using (var frm = new frmSeleccionCuenta(_instancia, _numEmpresa, _ejercicio, PrefijoMenor, PrefijoMayor, cli, mantenerPrefijo))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Picking the account already shown does not raise CuentaModificada.
                    if (NumeroCuenta != frm.CuentaSeleccionada)
                    {
                        NumeroCuenta = frm.CuentaSeleccionada;
                        CuentaModificada?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Solicita el prefijo de la cuenta (menor) al usuario.
        /// </summary>
        private void SeleccionarPrefijoMenor()
        {
            // Si no se ha seleccionado ningún cliente, sale.
            if (cli == null) return;

            // Determina si el cliente seleccionado es un proveedor.
            if (ServicioClientes.obtenerTipoCliente(cli) != Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor)
                return;

            // Determina el tipo de cuenta.
            bool? tipoCuenta = null;
            using (var frm = new frmElegirOpcion("Tipo de Cuenta Contable", "Selecciona el Tipo de Cuenta Contable", $"Cta. Contable Proveedor ({"400"})",
                $"Cta. Contable Acreedor ({"410"})"))
            {
                // A true value selects the supplier (400) range and any other option the creditor
                // (410) range. If the dialog is cancelled, the value stays null.
                if (frm.ShowDialog() == DialogResult.OK) tipoCuenta = frm.OpcionSeleccionada == frmElegirOpcion.Opcion.SoloSeleccionada;
            }
            // When the choice is cancelled, the previous prefixes stay in place for the selection
            // dialog.
            if (!tipoCuenta.HasValue) return;

            // Comprueba el tipo de cuenta: si es true, es la seleccionada.
            if (tipoCuenta.Value)
            {
                PrefijoMenor = "400";
                // Supplier range: lower prefix 400 and upper prefix 409 (410 - 1), so the range
                // ends just below the creditor accounts.
                PrefijoMayor = Convert.ToString((Convert.ToInt32("410") - 1));
            }
            else
            {
                PrefijoMenor = "410";
                // Creditor range: lower prefix 410 and upper prefix 411 (410 + 1).
                PrefijoMayor = Convert.ToString((Convert.ToInt32("410") + 1));
            }
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }
    }
}
