/*
 * Creates or edits a client's personal objective: a required description and an optional date. A
 * positive id loads the stored objective. Otherwise, or when the id is not found, a new objective
 * for icodcli dated today is prepared. The picker's check box stands for whether a date exists.
 * Accept saves the trimmed description and the date without its time, choosing create or update
 * from the flag set in the constructor.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta (id -1) o edición de un objetivo personal del cliente: descripción y fecha.
    /// </summary>
    public class frmObjetivosPersonales : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        /// <summary>
        /// Never null after construction; edits are written into this same object.
        /// </summary>
        private readonly objetivosPersonales objetivo;
        private readonly bool nuevo;

        private readonly TextBox txtDescripcion = new TextBox();
        private readonly DateTimePicker dtFecha = new DateTimePicker();

        /// <summary>
        /// icodcli is used only for a new objective; an existing one keeps its stored client.
        /// </summary>
        public frmObjetivosPersonales(string instancia, int numEmpresa, int icodcli, int id = -1)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            objetivo = id > 0 ? ServicioEvaluaciones.buscarobjetivosPersonales(instancia, numEmpresa, id) : null;
            nuevo = objetivo == null;
            // A new objective starts dated today, so its check box starts ticked.
            if (nuevo) objetivo = new objetivosPersonales() { icodcli = icodcli, fecha = DateTime.Today };

            Text = nuevo ? "Nuevo objetivo" : "Editar objetivo";
            ClientSize = new System.Drawing.Size(400, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            Controls.Add(new Label() { Text = "Descripción", AutoSize = true, Location = new System.Drawing.Point(10, 13) });
            txtDescripcion.SetBounds(100, 10, 290, 22);
            Controls.Add(new Label() { Text = "Fecha", AutoSize = true, Location = new System.Drawing.Point(10, 43) });
            dtFecha.SetBounds(100, 40, 120, 22);
            dtFecha.Format = DateTimePickerFormat.Short;
            dtFecha.ShowCheckBox = true;
            txtDescripcion.Text = objetivo.descripcion;
            // The check box follows the stored date. The picker value is assigned only when a date
            // exists, so without one the picker keeps its own default, unchecked.
            dtFecha.Checked = objetivo.fecha.HasValue;
            if (objetivo.fecha.HasValue) dtFecha.Value = objetivo.fecha.Value;

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(230, 85) };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(315, 85), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtDescripcion, dtFecha, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Whitespace-only descriptions are rejected and the dialog stays open.
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Indica la descripción.");
                return;
            }
            objetivo.descripcion = txtDescripcion.Text.Trim();
            // An unticked box clears the date; a ticked one keeps only the day part.
            objetivo.fecha = dtFecha.Checked ? (DateTime?)dtFecha.Value.Date : null;
            if (nuevo)
                ServicioEvaluaciones.crearobjetivosPersonales(instancia, numEmpresa, objetivo);
            else
                ServicioEvaluaciones.actualizarobjetivosPersonales(instancia, numEmpresa, objetivo);
            DialogResult = DialogResult.OK;
        }
    }
}
