/*
 * Edits how one worker's commissions are calculated for the element type in TipoElemento: no
 * commission, a fixed amount or percentage, or per-type commissions in an embedded panel.
 * CargarDatos first saves any pending change for the previous worker, then swaps in the new
 * context and worker. It shows the editor only when a worker id is given and fills the controls
 * from that worker's stored configuration. The cargando flag mutes the change handlers while the
 * controls are filled. valorCambiado records user edits, so a save happens only after a real
 * change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using ModoComisionOpor = Modelo.Servicios.ServicioComisiones.ServicioComisiones.ModoComisionOpor;
using TipoElementoComision = Modelo.Servicios.ServicioComisiones.ServicioComisiones.TipoElementoComision;

namespace Comun.Comisiones.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlConfigCalculoComisiones : UserControl
    {
        private ContextoUsu contexto;
        /// <summary>
        /// Null means no worker: the editor stays hidden and nothing is loaded or saved.
        /// </summary>
        private int? icodcliTrabajador;
        /// <summary>
        /// Loaded per worker and element type, overwritten field by field on save and sent back; it
        /// is cleared only after the pending save in LimpiarDatos.
        /// </summary>
        private Modelo.Entidades.Generic.UsuX.clientescomisionconfig comisionconfig;
        private bool cargando;
        private bool valorCambiado;

        public TipoElementoComision TipoElemento { get; set; }

        public pnlConfigCalculoComisiones()
        {
            InitializeComponent();
            Inicializar();
        }

        public void CargarDatos(ContextoUsu contexto, int? icodcli)
        {
            // Runs before the fields are replaced, so a pending save still targets the previous
            // worker and its loaded configuration.
            LimpiarDatos();

            this.contexto = contexto;
            this.icodcliTrabajador = icodcli;

            ConfigurarPaneles();
            ConfigurarPorTipoElemento();
            CargarConfiguracionTrabajador();
        }

        public void GuardarDatos()
        {
            GuardarConfiguracionElementoActual();
        }

        #region Privados

        private void Inicializar()
        {
            // The order fixes the indexes used elsewhere: 0 is the fixed amount and 1 is the fixed
            // percentage. The save compares the selected item against the second text.
            List<string> opcionesFijoOpor = new List<string>() { "Importe Fijo", "Porcentaje Fijo" };
            mnComboFijoOpor.CampoCombo.AsignarDataSource(opcionesFijoOpor);
            mnComboFijoOpor.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            mnComboFijoOpor.CampoCombo.SetAsDropDownListWithWhiteBackGround();

            mnComboFijoOpor.CampoCombo.SelectedIndexChanged += ValorCambiado; ;
            rbComisionFija.CheckedChanged += ValorCambiado;
            rbComisionOporTipos.CheckedChanged += ValorCambiado;
            mnValorFijo.CampoNumeroNoEntero.TextChanged += ValorCambiado;
            mnPorCoste.CampoNumeroNoEntero.TextChanged += ValorCambiado;
        }

        private void LimpiarDatos()
        {
            GuardarConfiguracionElementoActual();

            valorCambiado = false;
            comisionconfig = null;
        }
        private void GuardarConfiguracionElementoActual()
        {
            if (icodcliTrabajador.HasValue && valorCambiado) GuardarDatosConfigOportunidades();
        }

        private void ConfigurarPaneles()
        {
            pnlComisionesOpor.Visible = icodcliTrabajador.HasValue;
        }

        private bool tipoElementoAdaptado;
        private void ConfigurarPorTipoElemento()
        {
            // Each run appends to the radio text, so the flag limits this to the first
            // CargarDatos. TipoElemento must be set before that call.
            if (tipoElementoAdaptado) return;
            switch (TipoElemento)
            {
                case TipoElementoComision.Oportunidad:
                    rbComisionOporTipos.Text += "Oportunidad";
                    break;
                case TipoElementoComision.Servicio:
                    rbComisionOporTipos.Text += "Tratamiento";
                    break;
                case TipoElementoComision.Postventa:
                    rbComisionOporTipos.Text += "Actuación";
                    break;
                default:
                    break;
            }
            tipoElementoAdaptado = true;
        }
       
        private void CargarConfiguracionTrabajador()
        {
            if (!icodcliTrabajador.HasValue) return;
            
            cargando = true;

            comisionconfig = ServicioComisiones.BuscarConfiguracionComisionCliente(contexto, icodcliTrabajador.Value, TipoElemento);
            // Both fixed modes check the same radio; the combo index below tells amount from
            // percentage.
            if (comisionconfig.ModoComision == ModoComisionOpor.OportunidadCerradaFija || comisionconfig.ModoComision == ModoComisionOpor.OportunidadCerradaPorcenTB)
                rbComisionFija.Checked = true;
            else if (comisionconfig.ModoComision == ModoComisionOpor.OportunidadPorTipos)
                rbComisionOporTipos.Checked = true;
            else
                rbSinComision.Checked = true;

            mnComboFijoOpor.CampoCombo.SelectedIndex = (comisionconfig.ModoComision == ModoComisionOpor.OportunidadCerradaPorcenTB ? 1 : 0);
            mnValorFijo.Valor = comisionconfig.fijoComision;

            // Same rule as in ValorCambiado: for Servicio with the fixed radio checked, index 1
            // shows the profit and cost options and index 0 hides them.
            bool visible = TipoElemento == TipoElementoComision.Servicio && rbComisionFija.Checked && mnComboFijoOpor.CampoCombo.SelectedIndex == 1;
            chkBeneficio.Visible = chkPorCoste.Visible = mnPorCoste.Visible = visible;
            if (TipoElemento == TipoElementoComision.Servicio)
            {
                chkBeneficio.Checked = comisionconfig.sobreBeneficio ?? false;
                // A stored profit flag wins over the cost flag, so the two boxes load as mutually
                // exclusive.
                chkPorCoste.Checked = !chkBeneficio.Checked ? comisionconfig.restarPorCoste ?? false : false;
                mnPorCoste.Valor = comisionconfig.porcenCoste;
            }

            // Called explicitly because the radio handlers are muted while cargando is true.
            CambioSeleccionRadioButton();

            cargando = false;
        }

        private void CambioSeleccionRadioButton()
        {
            mnComboFijoOpor.Enabled = mnValorFijo.Visible = rbComisionFija.Checked;
            pnlComisionesUsuario1.Visible = rbComisionOporTipos.Checked;
            if (rbComisionOporTipos.Checked)
                pnlComisionesUsuario1.CargarDatos(contexto, TipoElemento, icodcliTrabajador);
        }
        private void GuardarDatosConfigOportunidades()
        {
            ModoComisionOpor modoComision;
            // Any selected item other than the percentage text, including none, maps to the
            // fixed-amount mode.
            if (rbComisionFija.Checked)
                modoComision = Convert.ToString(mnComboFijoOpor.CampoCombo.SelectedItem) == "Porcentaje Fijo" ? ModoComisionOpor.OportunidadCerradaPorcenTB : ModoComisionOpor.OportunidadCerradaFija;
            else if (rbComisionOporTipos.Checked)
                modoComision = ModoComisionOpor.OportunidadPorTipos;
            else
                modoComision = ModoComisionOpor.SinComision;

            comisionconfig.modoComision = (short)modoComision;

            object valor = mnValorFijo.Valor;
            decimal importe;
            // Empty or non-numeric input is stored as null; a null Valor becomes an empty string
            // and fails the parse.
            comisionconfig.fijoComision = !Decimal.TryParse(Convert.ToString(valor), out importe) ? null : (decimal?)importe;

            // Cleared first so that non-service types store nulls. For services the percentage is
            // kept only when profit is off and the cost box is on; profit on leaves restarPorCoste
            // and porcenCoste null.
            comisionconfig.sobreBeneficio = null;
            comisionconfig.restarPorCoste = null;
            comisionconfig.porcenCoste = null;
            if (TipoElemento == TipoElementoComision.Servicio)
            {
                comisionconfig.sobreBeneficio = chkBeneficio.Checked;
                if (!chkBeneficio.Checked)
                {
                    comisionconfig.restarPorCoste = chkPorCoste.Checked;
                    if (chkPorCoste.Checked)
                    {
                        valor = mnPorCoste.Valor;
                        comisionconfig.porcenCoste = !Decimal.TryParse(Convert.ToString(valor), out importe) ? null : (decimal?)importe;
                    }
                }
            }

            ServicioComisiones.ActualizarConfiguracionComisionCliente(contexto, comisionconfig);
        }
        
        private void ValorCambiado(object sender, EventArgs e)
        {
            if (cargando) return;

            valorCambiado = true;

            // Recomputed on every change, because the combo and radio state decide whether the
            // service-only options show.
            bool visible = TipoElemento == TipoElementoComision.Servicio && rbComisionFija.Checked && mnComboFijoOpor.CampoCombo.SelectedIndex == 1;
            chkBeneficio.Visible = chkPorCoste.Visible = mnPorCoste.Visible = visible;
        }
              
        private void rbComisionOpor_CheckedChanged(object sender, EventArgs e)
        {
            // Only updates the layout; the same radios also fire ValorCambiado, which sets
            // valorCambiado.
            if (cargando) return;
            CambioSeleccionRadioButton();

        }

        private void chkBeneficio_CheckedChanged(object sender, EventArgs e)
        {
            if (cargando) return;

            valorCambiado = true;
            if (chkBeneficio.Checked && chkPorCoste.Checked)
            {
                // The other box's handler is detached while that box is unchecked from code, so
                // this programmatic change does not run it. The two boxes never stay checked
                // together.
                chkPorCoste.CheckedChanged -= chkPorCoste_CheckedChanged;
                chkPorCoste.Checked = false;
                chkPorCoste.CheckedChanged += chkPorCoste_CheckedChanged;
            }
        }

        private void chkPorCoste_CheckedChanged(object sender, EventArgs e)
        {
            if (cargando) return;

            valorCambiado = true;
            if (chkPorCoste.Checked && chkBeneficio.Checked)
            {
                chkBeneficio.CheckedChanged -= chkBeneficio_CheckedChanged;
                chkBeneficio.Checked = false;
                chkBeneficio.CheckedChanged += chkBeneficio_CheckedChanged;
            }
        }

        #endregion



    }
}
