/*
 * Dialog asking which appointment state to apply. It lists the states from the table that matches
 * the actuation and returns the choice in EstadoSeleccionado. Aceptar, the Enter key or a
 * double-click accepts only when an item is selected. Cancelar closes with Cancel.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Servicios.ServicioEstadosCita;

namespace Comun
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Al marcar una actuación como realizada, pregunta el estado de la cita entre los estados
    /// activos de su tabla (segexp o segcli).
    /// </summary>
    public class frmEstadosCitaRealizada : Controles.IxraLix.LorreVik
    {
        private readonly ListBox lstEstados = new ListBox();

        public estadosCita EstadoSeleccionado { get; private set; }

        public frmEstadosCitaRealizada(IActuacion actuacion)
        {
            Text = "Estado de la cita";
            ClientSize = new System.Drawing.Size(320, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            // A segexp reads the segexp states. Any other IActuacion reads the segcli states.
            ServicioEstadosCita.TipoTablaEstados tabla = actuacion is segexp ? ServicioEstadosCita.TipoTablaEstados.segexp : ServicioEstadosCita.TipoTablaEstados.segcli;
            lstEstados.SetBounds(10, 10, 300, 200);
            lstEstados.DisplayMember = "descripcion";
            // Instance and company come from AppContext, not from the caller.
            lstEstados.DataSource = Modelo.Factorias.Servicios.ServicioEstadosCita.ObtenerListaEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, tabla, true);
            // Binding selects the first item, so the selection is cleared to make the user choose.
            lstEstados.SelectedIndex = -1;
            // A double-click with nothing selected does nothing, because the accept handler
            // returns early.
            lstEstados.DoubleClick += btnAceptar_Click;

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(150, 225) };
            btnAceptar.Click += btnAceptar_Click;
            // Setting DialogResult on the button closes the form without a handler, leaving
            // EstadoSeleccionado null.
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(235, 225), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstEstados, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            EstadoSeleccionado = lstEstados.SelectedItem as estadosCita;
            // With no selection the dialog stays open, and EstadoSeleccionado is left null.
            if (EstadoSeleccionado == null) return;
            DialogResult = DialogResult.OK;
        }
    }
}
