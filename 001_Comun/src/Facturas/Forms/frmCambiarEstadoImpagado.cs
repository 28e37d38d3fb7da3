/*
 * Lets the user move a collection forecast (prevcobros) between three unpaid states and saves the
 * change through a service call. The constructor hooks the combo events before filling the combos,
 * so loading the initial state runs CambioEstadoChange, which shows or hides the payment-method
 * combo and the cash/bank account panel and resizes the form. On accept, the chosen state id
 * becomes a tipoimpago text and is checked. It is then copied with amount, date and account into a
 * PrevcobrosImpagado and passed to CambiarEstadoCobroImpagado, after which the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.AppContext;
using Modelo.Servicios.ServicioCobros;
using Controles;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Facturas.Forms
{
    public partial class frmCambiarEstadoImpagado : Controles.IxraLix.MNAdjustableForm
    {
        string _instancia;
        int _numEmpresa;
        Modelo.Entidades.config _configuracion;
        Modelo.Entidades.prevcobros _prevision;
        Modelo.Entidades.prevcobros _previsionvieja;

        public frmCambiarEstadoImpagado(string instancia, int numEmpresa, Modelo.Entidades.config configuracion,Modelo.Entidades.prevcobros prevision)
        {
            InitializeComponent();
            _prevision = new Modelo.Entidades.prevcobros();
            // Both fields end up referring to the same prevision object passed in; the freshly
            // created instances are replaced at once.
            _prevision = prevision;
            _previsionvieja = new Modelo.Entidades.prevcobros();
            _previsionvieja = prevision;
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _configuracion = configuracion;
            // Events must be attached before CargarValoresCombo, so that setting the initial state
            // fires CambioEstadoChange and the layout matches the loaded state.
            CargarEventos();
            CargarValoresCombo();
            InicializarCtaCobro();
        }

        void InicializarCtaCobro()
        {
            // The selector has to be initialised with instance and company before a Cuenta is
            // assigned to it.
            ctrlCuentaCobro.inicializar(_instancia, _numEmpresa);
            // Para el caso normal de la seleccion no usamos el valor de la columna ctaimpagado pues no la actualizamos al modificar desde el explorador de cobros.
            if (!_configuracion.bselcaja && !string.IsNullOrEmpty(_prevision.ctaimpagado))
                ctrlCuentaCobro.Cuenta = _prevision.ctaimpagado.Trim();
        }

        /// <summary>
        /// The account panel is shown only when bverContPGC is 1 and either state 1 is chosen, or
        /// state 0 is chosen on a forecast whose impagado is not 1. For example, seleccion 2 always
        /// gives false, and seleccion 0 with impagado 1 gives false. A null forecast gives false.
        /// </summary>
        private bool MostrarCtaCobro(int seleccion)
        {
            if (_prevision == null)
                return false;

            bool ventaso = seleccion == 1;
            bool efecto = (seleccion == 0 && _prevision?.impagado != 1);
            return _configuracion.bverContPGC == 1 && (ventaso || efecto);
        }

        private void CargarValoresCombo()
        {
            var data = new Dictionary<string, int>()
            {
                {"Impagado", 0 },
                {"Vuelto a cobrar", 1 },
                {"Perdido definitivo", 2 }
            };

            this.mnCmbEstImpagado.CampoCombo.ValueMember = "Value";
            this.mnCmbEstImpagado.CampoCombo.DisplayMember = "Key";
            this.mnCmbEstImpagado.CampoCombo.DataSource = new BindingSource(data, null);
            ((ComboBox)this.mnCmbEstImpagado.CampoCombo).SelectedValue = _previsionvieja.tipoimpago == "Perdido definitivo" ? 2 : _previsionvieja.tipoimpago == "Vuelto a cobrar" ? 1 : 0;

            // The payment-method combo is filled only at run time, and its first item is selected
            // if nothing is.
            if (!Disenho.IsInDesignMode())
                MNComboBoxEditable.crearComboBoxEditable(AppContext.AppContext.instancia, 0, this.mnCmbFormaCobro, "formacobro", "formacobro", null, TipoComboEditable.ComboValores, null, null);
            if (this.mnCmbFormaCobro.CampoCombo.Items.Count > 0 && this.mnCmbFormaCobro.CampoCombo.SelectedIndex == -1)
                this.mnCmbFormaCobro.CampoCombo.SelectedIndex = 0;
        }

        private void CargarEventos()
        {
            this.mnCmbEstImpagado.CampoCombo.SelectedValueChanged += CambioEstadoChange;
            this.mnCmbFormaCobro.CampoCombo.SelectedValueChanged += CambioFormaCobroChange;
        }

        private bool EsFormaCobroRecibo()
        {
            // IndexOf gives -1 when there is no "Recibo" item, which also matches an empty
            // selection (-1).
            return this.mnCmbFormaCobro.CampoCombo.SelectedIndex == this.mnCmbFormaCobro.CampoCombo.Items.IndexOf("Recibo");
        }

        private void CambioFormaCobroChange(object sender, EventArgs e)
        {
            // The label only switches while the combo is visible, that is, while state 1 is
            // chosen.
            if (this.mnCmbFormaCobro.Visible)
            {
                if (EsFormaCobroRecibo())
                    this.mnFecha.Etiqueta = "Fecha Vencimiento";
                else
                    this.mnFecha.Etiqueta = "Fecha Cobro";
            }
        }

        private void CambioEstadoChange(object sender, EventArgs e)
        {
            int separacion = 4;
            int idEstadoSeleccionado = Convert.ToInt32(this.mnCmbEstImpagado.CampoCombo.SelectedValue);
            mnCmbFormaCobro.Visible = idEstadoSeleccionado == 1; // SI ES vueltoCobrar aparece el combo con la forma de cobro.
            this.mnFecha.Etiqueta = $"Fecha {(idEstadoSeleccionado == 1 ? "Cobro" : "Impagado")}";
            this.txtImporte.Etiqueta = $"Importe {(idEstadoSeleccionado == 1 ? "" : "Impagado")}";
            this.pnlCuentaCobro.Visible = MostrarCtaCobro(idEstadoSeleccionado);
            
            // Restablezco el valor porque cuando se cambia de vuelto a cobrar a impagado sólo te muestra la fecha pero no cambia el importe con el que había cuando lo abrió
            if (_previsionvieja.importeimpagado.HasValue)
                txtImporte.Text = _previsionvieja.importeimpagado.Value.ToString();

            // Every state change resets the date to today.
            this.mnFecha.CampoFecha.DateTime = DateTime.Today;

            // Worked example with the designer sizes: the panel starts at 116 and the combo is 50
            // high. Choosing state 0 shrinks the panel to 116 - (50 + 4) = 62. Choosing 1 grows it
            // back to 116. The 100 threshold stops repeated choices from growing or shrinking it
            // twice.
            if (idEstadoSeleccionado == 1)
            {
                if (this.pnlVueltoACobrar.Height < 100)
                    this.pnlVueltoACobrar.Height += mnCmbFormaCobro.Height + separacion;
                if (this.mnCmbFormaCobro.CampoCombo.Items.Count > 0)
                    this.mnCmbFormaCobro.CampoCombo.SelectedIndex = 0;
            }
            else
            {
                if (this.pnlVueltoACobrar.Height > 100)
                    this.pnlVueltoACobrar.Height -= mnCmbFormaCobro.Height + separacion;
            }
            // The content panel auto-sizes, so the form height follows it.
            this.Height = this.pnlContenido.Height;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            var servicioCobros = new ServicioCobros();
            int estadoSeleccionado = Convert.ToInt32(this.mnCmbEstImpagado.CampoCombo.SelectedValue);
            string tipoImpago = "";
            switch (estadoSeleccionado)
            {
                case 1: // Vuelto a cobrar
                    tipoImpago = "Vuelto a cobrar";
                    // A forecast with impdef 1 cannot return to collection; the form stays open.
                    if (_prevision?.impdef == 1)
                    {
                        MessageBoxHelper.ShowInfo("No se puede volver a cobrar esta devolución porque ya ha sido marcada como impagada");
                        return;
                    }
                    // Only null is rejected here. A blank account passes, and the code below then
                    // falls back to the stored ctaimpagado.
                    if (MostrarCtaCobro(estadoSeleccionado) && ctrlCuentaCobro.Cuenta == null)
                    {
                        MessageBoxHelper.ShowInfo("No se puede dejar la cuenta de cliente en blanco.");
                        return;
                    }
                    break;
                case 0:
                    tipoImpago = "Impagado";
                    break;
                default:
                    tipoImpago = "Perdido definitivo";
                    break;
            }

            // Cambio la previsión de cobro a estado impagado.
            var prevCobrosImpagado = new ServicioCobros.PrevcobrosImpagado();
            prevCobrosImpagado.tipoimpago = tipoImpago;
            prevCobrosImpagado.importeimpagado = Convert.ToDecimal(txtImporte.CampoMoney.ValorInterno);
            prevCobrosImpagado.fechaimpagado = Convert.ToDateTime(mnFecha.CampoFecha.DateTime);
            // The stored account is the default; it is replaced by the selector value only when
            // the panel applies and that value is not blank.
            prevCobrosImpagado.ctacajbanimpagado = _prevision.ctaimpagado;
            prevCobrosImpagado.conceptoimpagado = _prevision.concepto;
            prevCobrosImpagado.comprobarimpagado = false;

            if (MostrarCtaCobro(estadoSeleccionado) && ctrlCuentaCobro.Cuenta != null && !string.IsNullOrEmpty(ctrlCuentaCobro.Cuenta.Trim()))
                prevCobrosImpagado.ctacajbanimpagado = ctrlCuentaCobro.Cuenta.Trim();

            var error = "";
            // The payment-method text is passed even when its combo is hidden. The company context
            // comes from AppContext rather than the constructor fields.
            if (!Modelo.Factorias.Servicios.ServicioCobros.CambiarEstadoCobroImpagado(AppContext.AppContext.instancia,
                AppContext.AppContext.numEmpresa,
                AppContext.AppContext.configuracion,
                _prevision,
                prevCobrosImpagado,
                this.mnCmbFormaCobro.CampoCombo.Text,
                out error))
            {
                // A failure with an empty message is silent.
                if (!string.IsNullOrWhiteSpace(error))
                    MessageBoxHelper.ShowError(error);
            }

            // The form closes after the call whether it succeeded or not.
            this.Close();
        }
    }
}
