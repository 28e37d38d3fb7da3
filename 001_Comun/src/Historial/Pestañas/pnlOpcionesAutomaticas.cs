namespace Comun.Historial.Pestañas
{
    using Modelo.Contexto;
    using Modelo.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Opciones automáticas de la actuación predefinida: importe automático (autoimporte) y su origen
    /// (origenimporte: 0 importe fijo, 1 honorario por hora del usuario, 2 porcentaje sobre el campo),
    /// fechas de vencimiento y de aviso a N días (confechaven/diasfechaven, confechaavi/diasfechaavi) y
    /// envío automático a cuentas (autoimportecuentas). Trabaja sobre la predefinida dada en CargarDatos.
    /// </summary>
    public partial class pnlOpcionesAutomaticas : UserControl
    {
        private const int ORIGEN_IMPORTE_FIJO = 0;
        private const int ORIGEN_HONORARIO_USUARIO = 1;
        private const int ORIGEN_PORCENTAJE_CAMPO = 2;

        private ContextoUsu contexto;
        private actuaci predefinida;
        private bool cargando;

        /// <summary>
        /// Cambio del origen del importe: sender es una List&lt;object&gt; con el combo del origen y la caja del importe.
        /// </summary>
        public event EventHandler CambioComboPrecio;

        /// <summary>
        /// Cambio del importe: sender es la caja del importe.
        /// </summary>
        public event EventHandler CambioTextPrecio;

        public pnlOpcionesAutomaticas()
        {
            InitializeComponent();
            cmbOrigenImporte.Items.AddRange(new object[] { "Importe fijo", "Honorario por hora del usuario", "Porcentaje sobre campo" });
        }

        public decimal Precio
        {
            get { return predefinida?.importe ?? 0; }
            set { if (predefinida != null) predefinida.importe = value; }
        }

        public short autoimporte
        {
            get { return predefinida?.autoimporte ?? 0; }
            set { if (predefinida != null) predefinida.autoimporte = value; }
        }

        public void CargarDatos(ContextoUsu contexto, actuaci predefinida)
        {
            this.contexto = contexto;
            this.predefinida = predefinida;
            if (predefinida == null) return;

            cargando = true;
            chkAutoImporte.Checked = predefinida.autoimporte == 1;
            cmbOrigenImporte.SelectedIndex = predefinida.origenimporte >= 0 && predefinida.origenimporte < cmbOrigenImporte.Items.Count ? predefinida.origenimporte : ORIGEN_IMPORTE_FIJO;
            txtImporte.Text = Convert.ToString(predefinida.importe ?? 0);
            txtCampo.Text = predefinida.campo;
            chkFechaVen.Checked = predefinida.confechaven == 1;
            numDiasVen.Value = Math.Max(numDiasVen.Minimum, Math.Min(numDiasVen.Maximum, predefinida.diasfechaven));
            chkFechaAvi.Checked = predefinida.confechaavi == 1;
            numDiasAvi.Value = Math.Max(numDiasAvi.Minimum, Math.Min(numDiasAvi.Maximum, predefinida.diasfechaavi));
            chkCuentas.Checked = predefinida.autoimportecuentas == 1;
            cargando = false;
            HabilitarCampos();
        }

        public void GuardarDatos(actuaci predefinida)
        {
            predefinida.autoimporte = (short)(chkAutoImporte.Checked ? 1 : 0);
            predefinida.origenimporte = (short)Math.Max(cmbOrigenImporte.SelectedIndex, ORIGEN_IMPORTE_FIJO);
            decimal importe;
            if (decimal.TryParse(txtImporte.Text, out importe))
                predefinida.importe = importe;
            predefinida.campo = predefinida.origenimporte == ORIGEN_PORCENTAJE_CAMPO ? txtCampo.Text : null;
            predefinida.confechaven = (short)(chkFechaVen.Checked ? 1 : 0);
            predefinida.diasfechaven = (int)numDiasVen.Value;
            predefinida.confechaavi = (short)(chkFechaAvi.Checked ? 1 : 0);
            predefinida.diasfechaavi = (int)numDiasAvi.Value;
            predefinida.autoimportecuentas = (short)(chkCuentas.Checked ? 1 : 0);
        }

        /// <summary>
        /// Con importe automático del honorario por hora, el importe pasa a ser el del usuario dado.
        /// </summary>
        public void ActualizarPrecioImporte(int usuario)
        {
            if (contexto == null || !chkAutoImporte.Checked || cmbOrigenImporte.SelectedIndex != ORIGEN_HONORARIO_USUARIO) return;
            decimal honorario = Modelo.Factorias.Servicios.ServicioHistorial.obtenerHonorarioHoraAplicable(contexto.instancia, contexto.numEmpresa, contexto.configuracion, usuario, -1, -1);
            txtImporte.Text = Convert.ToString(honorario);
        }

        private void HabilitarCampos()
        {
            cmbOrigenImporte.Enabled = txtImporte.Enabled = chkAutoImporte.Checked;
            lblCampo.Visible = txtCampo.Visible = cmbOrigenImporte.SelectedIndex == ORIGEN_PORCENTAJE_CAMPO;
            numDiasVen.Enabled = chkFechaVen.Checked;
            numDiasAvi.Enabled = chkFechaAvi.Checked;
        }

        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            HabilitarCampos();
        }

        private void cmbOrigenImporte_SelectedIndexChanged(object sender, EventArgs e)
        {
            HabilitarCampos();
            if (!cargando) CambioComboPrecio?.Invoke(new List<object>() { cmbOrigenImporte, txtImporte }, e);
        }

        private void txtImporte_TextChanged(object sender, EventArgs e)
        {
            if (!cargando) CambioTextPrecio?.Invoke(txtImporte, e);
        }
    }
}
