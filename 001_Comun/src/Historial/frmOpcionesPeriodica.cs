/*
 * Asks whether a change or deletion of a periodic actuación applies only to the selected one or to
 * the whole series, and can also collect a date range. The constructor adjusts the wording to the
 * tipo and shows the date panel only when the configuration's bverrangoactuper flag is true. The
 * date editors are enabled only while "Toda la serie" is checked. After an OK close, the caller
 * reads resultado and the two date properties.
 */
using Controles;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Historial
{
    public partial class frmOpcionesPeriodica : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Resultado según la opción elegida por el usuario.
        /// </summary>
        public enum eResultado
        {
            todaSerie,
            soloActuacionSeleccionada
        }

        public enum tipo
        {
            Modificación,
            Eliminación
        }

        public eResultado resultado { get; set; }

        public DateTime? fechaDesde
        {
            get
            {
                DateTime fecha = DateDesde.DateTime;
                // A year of 1, the DateTime default, is reported as null, meaning no date was
                // given.
                if (fecha.Year == 1) return null;
                else return fecha;
            }
            set
            {
                // A null value leaves the editor's current date unchanged.
                if (value == null) return;
                DateDesde.DateTime = value.Value;
            }
        }

        public DateTime? fechaHasta
        {
            get
            {
                DateTime fecha = DateHasta.DateTime;
                if (fecha.Year == 1) return null;
                else return fecha;
            }
            set
            {
                if (value == null) return;
                DateHasta.DateTime = value.Value;
            }
        }


        private tipo Tipo { get; set; }

        public frmOpcionesPeriodica() : this(tipo.Modificación)
        {

        }
        public frmOpcionesPeriodica(tipo Tipo) : this(Tipo, null)
        {

        }

        public frmOpcionesPeriodica(Modelo.Entidades.config configuracion) : this(tipo.Modificación, configuracion)
        {
        }

        public frmOpcionesPeriodica(tipo Tipo, Modelo.Entidades.config configuracion )
        {
            InitializeComponent();
            this.Tipo = Tipo;

            if (Tipo == tipo.Eliminación)
            {
                // Only the lowercase word is replaced, so the question asks about deleting instead
                // of modifying.
                lblTexto.Text = lblTexto.Text.Replace("modificar", "eliminar");
            }

            bool verFechas = configuracion?.bverrangoactuper ?? false;

            pnlFechas.Visible = verFechas;
            if (!verFechas)
            {
                // With the 37-pixel date panel hidden, the content panel shrinks from 105 to 73
                // and the form shrinks by 32.
                pnlContenido.Size = new Size(pnlContenido.Size.Width, pnlContenido.Size.Height - pnlFechas.Height + 5);
                Size = new Size(Size.Width, Size.Height - pnlFechas.Height + 5); 
            }
        }



        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (radTodaSerie.Checked) resultado = eResultado.todaSerie;
            else if (radActuacionSeleccionada.Checked) resultado = eResultado.soloActuacionSeleccionada;

            // The designer gives this button DialogResult.Cancel, so the dialog reports OK only
            // once this line sets it.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }



        private void radTodaSerie_CheckedChanged(object sender, EventArgs e)
        {
            // The sender is radTodaSerie, so checking the other option disables both date editors
            // again.
            DateDesde.Enabled = DateHasta.Enabled = ((RadioButton)sender).Checked;
        }
    }
}
