/*
 * Edits one oporcobros record in a small dialog. The first constructor prepares a new payment
 * carrying the given opportunity's keys; the second loads an existing one by id.
 * InitializeComponent copies the record into the controls. btnAceptar_Click writes them back and,
 * depending on _esNuevo, either creates or updates the record through ServicioOportunidades.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Oportunidades
{
    /// <summary>
    /// Alta o modificación de una previsión de cobro de la oportunidad (oporcobros): fecha, importe y
    /// si está aceptada.
    /// </summary>
    public class frmCobroOportunidad : Controles.IxraLix.LorreVik
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly oporcobros _cobro;
        private readonly bool _esNuevo;

        private DateTimePicker dtFecha;
        private NumericUpDown numImporte;
        private CheckBox chkAceptada;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmCobroOportunidad(string instancia, int numEmpresa, oporcli oportunidad)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _esNuevo = true;
            _cobro = new oporcobros
            {
                icodopor = oportunidad.icodopor,
                icodcliopor = oportunidad.icodcli,
                lineaopor = oportunidad.linea,
                dfechaopor = oportunidad.dfecha,
                dfecha = DateTime.Today,
                aceptada = 0
            };
            InitializeComponent();
            Text = "Nuevo cobro";
        }

        public frmCobroOportunidad(string instancia, int numEmpresa, int id)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            // _esNuevo stays false here, so saving updates. If this leaves _cobro null, the
            // controls keep their defaults and Aceptar closes with Cancel.
            _cobro = Modelo.Factorias.Servicios.ServicioOportunidades.buscarCobro(instancia, numEmpresa, id);
            InitializeComponent();
            Text = "Modificar cobro";
        }

        private void InitializeComponent()
        {
            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, Padding = new Padding(8) };
            dtFecha = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 120 };
            numImporte = new NumericUpDown { DecimalPlaces = 2, Maximum = 999999999, Minimum = -999999999, Width = 120, TextAlign = HorizontalAlignment.Right };
            chkAceptada = new CheckBox { Text = "Aceptada", AutoSize = true };
            tabla.Controls.Add(new Label { Text = "Fecha", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            tabla.Controls.Add(dtFecha, 1, 0);
            tabla.Controls.Add(new Label { Text = "Importe", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            tabla.Controls.Add(numImporte, 1, 1);
            tabla.Controls.Add(chkAceptada, 1, 2);

            btnAceptar = new Button { Text = "Aceptar", Width = 90 };
            btnAceptar.Click += btnAceptar_Click;
            btnCancelar = new Button { Text = "Cancelar", Width = 90, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel pnlBotones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);

            Controls.Add(tabla);
            Controls.Add(pnlBotones);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(300, 150);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;

            if (_cobro != null)
            {
                dtFecha.Value = _cobro.dfecha ?? DateTime.Today;
                numImporte.Value = Convert.ToDecimal(_cobro.importe ?? 0d);
                chkAceptada.Checked = _cobro.aceptada == 1;
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (_cobro == null)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            // Only the date part is stored, the decimal importe becomes a double, and the checkbox
            // is stored as 1 or 0 in aceptada.
            _cobro.dfecha = dtFecha.Value.Date;
            _cobro.importe = Convert.ToDouble(numImporte.Value);
            _cobro.aceptada = (short)(chkAceptada.Checked ? 1 : 0);

            if (_esNuevo)
                Modelo.Factorias.Servicios.ServicioOportunidades.crearCobro(_instancia, _numEmpresa, _cobro);
            else
                Modelo.Factorias.Servicios.ServicioOportunidades.actualizarCobro(_instancia, _numEmpresa, _cobro);

            DialogResult = DialogResult.OK;
        }
    }
}
