/*
 * Lets the user pick one of the passed-in print styles and, for the daily style only, a
 * time-of-day range, then hands the choice to the aplicarInforme callback and closes. On load it
 * restores the last style index and the Desde/Hasta times from the configuration registry, falling
 * back to the times given to the constructor. Changing the selected style shows or hides the time
 * fields. Pressing Aceptar with a valid choice saves the settings back before closing.
 */
using Comun.Auxiliar;
using Modelo.Configuracion;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Agenda.Imprimir
{
    public partial class frmConfigurarFormatoImpresion : Controles.IxraLix.LorreVik
    {
        public delegate void AplicarInformeHandle(string styleName, DevExpress.XtraScheduler.TimeOfDayInterval interval = null);
        /// <summary>
        /// Set by the caller; Aplicar invokes it only when assigned, and passes an interval only
        /// for the daily style.
        /// </summary>
        public AplicarInformeHandle aplicarInforme;

        DateTime _horaini;
        DateTime _horafin;

        /// <summary>
        /// Each style name must match an EstiloVista member, because the selected text is later
        /// read with Enum.Parse, which throws for unknown names.
        /// </summary>
        public frmConfigurarFormatoImpresion(List<string> styleNames, DateTime horaini, DateTime horafin)
        {
            InitializeComponent();
            styleNames.ForEach(nombre => mnComboEstiloImprimir.CampoCombo.Items.Add(nombre));
            mnTiempoDesde.CampoTiempo.MaximoHoras = 24;
            mnTiempoHasta.CampoTiempo.MaximoHoras = 24;
            _horaini = horaini;
            _horafin = horafin;
            // This handler also runs when InicializarRegistros sets SelectedIndex on load, so the
            // time fields' visibility matches the restored style.
            mnComboEstiloImprimir.CampoCombo.SelectedValueChanged += CampoCombo_SelectedValueChanged;
        }

        private void InicializarRegistros()
        {
            // A missing value gives 0, which selects the first style.
            int i = Modelo.Configuracion.Registro.leerClave<int>("Agenda\\frmConfigurarFormatoImpresion", "EstiloImpresion", 0);
            mnComboEstiloImprimir.CampoCombo.SelectedIndex = i;
            // Times are stored as DateTime ticks; a missing or non-numeric value falls back to the
            // constructor's start time.
            if (Int64.TryParse(Modelo.Configuracion.Registro.leerClave("Agenda\\frmConfigurarFormatoImpresion", "Desde"), out long f))
            {
                mnTiempoDesde.CampoTiempo.Value = new DateTime(f);
            }
            else
            {
                mnTiempoDesde.CampoTiempo.Value = _horaini;
            }

            if (Int64.TryParse(Modelo.Configuracion.Registro.leerClave("Agenda\\frmConfigurarFormatoImpresion", "Hasta"), out long f2))
            {
                mnTiempoHasta.CampoTiempo.Value = new DateTime(f2);
            }
            else
            {
                mnTiempoHasta.CampoTiempo.Value = _horafin;
            }
        }
        private void GuardarRegistros()
        {
            Modelo.Configuracion.Registro.modificarClave("Agenda\\frmConfigurarFormatoImpresion", "EstiloImpresion", mnComboEstiloImprimir.CampoCombo.SelectedIndex);
            // A cleared time field is saved as 0 ticks, which is later read back as
            // DateTime.MinValue instead of the fallback.
            DateTime hi = mnTiempoDesde.CampoTiempo.Value ?? default(DateTime);
            DateTime hf = mnTiempoHasta.CampoTiempo.Value ?? default(DateTime);
            Modelo.Configuracion.Registro.modificarClave("Agenda\\frmConfigurarFormatoImpresion", "Desde", hi.Ticks);
            Modelo.Configuracion.Registro.modificarClave("Agenda\\frmConfigurarFormatoImpresion", "Hasta", hf.Ticks);
        }

        private void MostrarRangoTiempo(bool value)
        {
            mnTiempoDesde.Visible = value;
            mnTiempoHasta.Visible = value;
        }

        private void Aplicar()
        {
            string e = (string)mnComboEstiloImprimir.CampoCombo.SelectedItem;
            if (String.IsNullOrEmpty(e)) return;
            if ((EstiloVista)Enum.Parse(typeof(EstiloVista), e) == EstiloVista.Diaria)
            {
                DateTime hi = mnTiempoDesde.CampoTiempo.Value ?? default(DateTime);
                DateTime hf = mnTiempoHasta.CampoTiempo.Value ?? default(DateTime);
                if (hi > hf)
                {
                    // Returning here keeps the dialog open and saves nothing, so the user can
                    // correct the range.
                    MessageBoxHelper.ShowInfo("Desde no puede ser mayor que Hasta");
                    return;
                }
                // Each bound keeps only its time of day, with the minute raised by one and capped
                // at 59. For example, 08:30 becomes 08:31, and 08:59 stays 08:59.
                aplicarInforme?.Invoke(e, new DevExpress.XtraScheduler.TimeOfDayInterval(new TimeSpan(hi.Hour, Auxiliar.Clamp(hi.Minute + 1, 00, 59), hi.Second), new TimeSpan(hf.Hour, Auxiliar.Clamp(hf.Minute + 1, 00, 59), hf.Second)));
            }
            else
            {
                aplicarInforme?.Invoke(e);
            }
            // Settings are saved only on this path; closing the window any other way skips
            // GuardarRegistros.
            Cerrar();
        }

        private void Cerrar()
        {
            GuardarRegistros();
            Close();
        }

        private void frmConfigurarFormatoImpresion_Load(object sender, EventArgs e)
        {
            InicializarRegistros();
        }

        private void CampoCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            string estilo = (string)mnComboEstiloImprimir.CampoCombo.SelectedItem;
            if (String.IsNullOrEmpty(estilo)) return;
            switch ((EstiloVista)Enum.Parse(typeof(EstiloVista), estilo))
            {
                case EstiloVista.Diaria:
                    MostrarRangoTiempo(true);
                    break;
                default:
                    MostrarRangoTiempo(false);
                    break;
            }
        }

        private void mnBtnAceptar_Click(object sender, EventArgs e)
        {
            Aplicar();
        }
    }
}
