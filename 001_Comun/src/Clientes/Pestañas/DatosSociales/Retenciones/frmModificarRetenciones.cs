/*
 * Edits one sociereten record in a dialog. With no line it builds a new record for the client,
 * dated with the given date or today; otherwise it loads the stored one through buscarRetencion.
 * Guardar copies date and description into Elemento, calls crearRetencion or actualizarRetencion
 * with the date the record had on opening, and closes with OK so the caller can read the key from
 * Elemento.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosSociales.Retenciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta o modificación de una retención de la sociedad. Sin línea es un alta. La fecha es parte
    /// de la clave: si se cambia al modificar, el servicio borra la anterior y la crea de nuevo.
    /// </summary>
    public class frmModificarRetenciones : Form
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly bool _contrario;
        private readonly bool _esAlta;
        /// <summary>
        /// Original date of the record; actualizarRetencion uses it to locate the stored record
        /// when the user has changed fecha.
        /// </summary>
        private readonly DateTime _fechaAnterior;

        private readonly DateTimePicker dtpFecha = new DateTimePicker();
        private readonly TextBox txtDescripcion = new TextBox();
        private readonly Button btnGuardar = new Button();
        private readonly Button btnCancelar = new Button();

        public sociereten Elemento { get; private set; }

        public frmModificarRetenciones(string instancia, int numEmpresa, int icodcli, int? linea, DateTime? fecha, bool contrario = false)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _contrario = contrario;
            _esAlta = !linea.HasValue;
            _fechaAnterior = fecha ?? DateTime.Today;
            InitializeComponent();

            if (_esAlta)
                Elemento = new sociereten { icodcli = icodcli, fecha = _fechaAnterior };
            else
                Elemento = ServicioDatosSociales.buscarRetencion(instancia, numEmpresa, icodcli, _fechaAnterior, linea.Value, contrario);

            Text = _esAlta ? "Nueva retención" : "Modificar retención";
            dtpFecha.Value = Elemento.fecha;
            txtDescripcion.Text = Elemento.descripcion;
        }

        /// <summary>
        /// Only the date and a multiline, vertically scrolling description are edited; Escape maps
        /// to Cancel through CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 190);

            Label lblFecha = new Label { Text = "Fecha", AutoSize = true, Location = new Point(12, 15) };
            dtpFecha.Format = DateTimePickerFormat.Short;
            dtpFecha.SetBounds(110, 12, 120, 22);
            Label lblDescripcion = new Label { Text = "Descripción", AutoSize = true, Location = new Point(12, 49) };
            txtDescripcion.Multiline = true;
            txtDescripcion.ScrollBars = ScrollBars.Vertical;
            txtDescripcion.SetBounds(110, 46, 298, 90);

            btnGuardar.Text = "Guardar";
            btnGuardar.SetBounds(222, 150, 90, 28);
            btnGuardar.Click += (s, e) => Guardar();
            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(318, 150, 90, 28);
            btnCancelar.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { lblFecha, dtpFecha, lblDescripcion, txtDescripcion, btnGuardar, btnCancelar });
            CancelButton = btnCancelar;
        }

        private void Guardar()
        {
            // Keeps only the date part so the stored key carries no time of day.
            Elemento.fecha = dtpFecha.Value.Date;
            Elemento.descripcion = txtDescripcion.Text;

            if (_esAlta)
                ServicioDatosSociales.crearRetencion(_instancia, _numEmpresa, Elemento, _contrario);
            else
                ServicioDatosSociales.actualizarRetencion(_instancia, _numEmpresa, _fechaAnterior, Elemento, _contrario);

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
