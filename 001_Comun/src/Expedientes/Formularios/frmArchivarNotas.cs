/*
 * Dialog that turns the notes text into a completed action in the case history. The caller must
 * call Inicializar before showing it, because Aceptar uses the stored connection data, notes, user
 * and case number and year exactly as they are. On Aceptar it checks the description, builds a
 * segexp from the service defaults, fills it in and saves it, and only then returns OK; Cancelar
 * closes without saving.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Expedientes
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Archiva las notas del expediente en su historial: crea una actuación realizada con el texto de las notas. El que llama
    /// vacía las notas cuando se acepta.
    /// </summary>
    public class frmArchivarNotas : Controles.IxraLix.BeltaLia
    {
        /// <summary>
        /// These fields are set only by Inicializar; until it is called they keep their default
        /// values of null or 0.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private string textoNotas;
        private int? codsubusu;
        private int inumexp;
        private int iyear;

        private readonly TextBox txtDescripcion = new TextBox();
        private readonly DateTimePicker dtFecha = new DateTimePicker();

        public frmArchivarNotas()
        {
            Text = "Archivar notas";
            ClientSize = new System.Drawing.Size(380, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            Label lblDescripcion = new Label() { Text = "Actuación:", AutoSize = true, Location = new System.Drawing.Point(10, 14) };
            txtDescripcion.SetBounds(90, 10, 280, 22);
            txtDescripcion.Text = "Notas archivadas";
            Label lblFecha = new Label() { Text = "Fecha:", AutoSize = true, Location = new System.Drawing.Point(10, 46) };
            dtFecha.SetBounds(90, 42, 120, 22);
            dtFecha.Format = DateTimePickerFormat.Short;
            dtFecha.Value = DateTime.Today;

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(210, 95) };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(295, 95), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblDescripcion, txtDescripcion, lblFecha, dtFecha, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        public void Inicializar(string instancia, int numEmpresa, string textoNotas, int? codsubusu, int inumexp, int iyear)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.textoNotas = textoNotas;
            this.codsubusu = codsubusu;
            this.inumexp = inumexp;
            this.iyear = iyear;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only description shows a warning, keeps the dialog open and
            // writes nothing.
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Indica la descripción de la actuación.");
                return;
            }

            segexp actuacion = new segexp();
            // Defaults are applied first so that the assignments below override them.
            ServicioHistorial.ColocarValoresPredeterminados(actuacion);
            actuacion.inumexp = inumexp;
            actuacion.iyear = iyear;
            // The action date and the completion date take only the chosen day, while the
            // creation, start and end times all use the current moment, so start and end are
            // equal.
            actuacion.dfechaact = dtFecha.Value.Date;
            actuacion.fechaaltar = DateTime.Now;
            actuacion.fecharealizacion = dtFecha.Value.Date;
            actuacion.horainiact = DateTime.Now;
            actuacion.horafinact = DateTime.Now;
            actuacion.sactuacion = txtDescripcion.Text.Trim();
            actuacion.notas = textoNotas;
            actuacion.acturealizada = 1;
            actuacion.agenda = 0;
            // A null user is stored as 0.
            actuacion.subusu = codsubusu ?? 0;
            ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion);

            // This is set only after the save returns; if crearActuacionExpediente throws, OK is
            // never set.
            DialogResult = DialogResult.OK;
        }
    }
}
