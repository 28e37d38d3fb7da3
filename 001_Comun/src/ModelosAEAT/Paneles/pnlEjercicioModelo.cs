/*
 * Edits the filing state of a tax model for one fiscal year: period, presented flag, presentation
 * date and locked flag. Inicializar fills the combos and wires their handlers, CargarDatos copies
 * a modelosEAT record into them, and GuardarDatos copies the choices back. Choosing a period turns
 * the combo index into a short period code kept in mnPeriodo2, looks up that period's date range
 * and raises CambioFechas. Choosing the locked option only raises BloquearControles, so the owner
 * decides whether to call BloquearDesbloquearControles.
 */
using static Modelo.Servicios.ServicioModelosEAT.ServicioModeloEAT;
using Controles;
using Controles.IxraLix;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.ModelosAEAT.Paneles {
    using static Modelo.Factorias.Servicios;
    public partial class pnlEjercicioModelo : UserControl, IpanelModelo {
        public delegate void BloqueoControles(bool bloquear);
        public delegate void FechasCambiadas(DateTime fechaInicial, DateTime fechaFinal);

        public event FechasCambiadas CambioFechas;
        public event BloqueoControles BloquearControles;

        private TipoModelosEAT tipo;
        private int ejercicio;
        private DateTime fechaInicial;
        private DateTime fechaFinal;
        /// <summary>
        /// True while CargarDatos runs, so the period handler does not raise CambioFechas for
        /// values that are only being loaded.
        /// </summary>
        private bool cargando;

        public pnlEjercicioModelo(TipoModelosEAT tipo, int ejercicio) {
            this.tipo = tipo;
            this.ejercicio = ejercicio;
            InitializeComponent();
            Inicializar();
        }

        public void CargarDatos(ContextoUsu contexto, TipoModelosEAT tipo, modelosEAT modelo) {
            cargando = true;
            // Presented is set before the date because the Presentado handler clears the date when
            // "No" is chosen; the other order would wipe the loaded date. A null flag counts as 0,
            // which selects "No".
            mnPresentado.CampoCombo.SelectedIndex = (modelo.bpresentado ?? 0) > 0 ? 1 : 0;
            mnFechaPresen.Valor = modelo.fechapresentado;
            // This fires the Bloqueado handler, and cargando does not stop BloquearControles from
            // being raised.
            mnBloqueado.CampoCombo.SelectedIndex = (modelo.bbloqueado ?? 0) > 0 ? 1 : 0;
            int selectedIndex = 0;
            // "1T" to "4T" map to indexes 0 to 3. Any other code is parsed as a month, so "05"
            // gives 5 and index 8. Empty, unparsable or out-of-range codes fall back to index 0.
            if (modelo.periodo == "1T")
                selectedIndex = 0;
            else if (modelo.periodo == "2T")
                selectedIndex = 1;
            else if (modelo.periodo == "3T")
                selectedIndex = 2;
            else if (modelo.periodo == "4T")
                selectedIndex = 3;
            else if (!string.IsNullOrEmpty(modelo.periodo)) {
                int periodo = 0;
                var periodoString = modelo.periodo.StartsWith("1") ? modelo.periodo : modelo.periodo.Substring(0);
                int.TryParse(periodoString, out periodo);
                if (periodo > 0 && periodo < 13)
                    selectedIndex = periodo + 3;
            }
            // Changing the index runs mnPeriodo_SelectedIndexChanged, which refreshes mnPeriodo2
            // and the date fields.
            mnPeriodo.CampoCombo.SelectedIndex = selectedIndex;
            cargando = false;
        }

        public void GuardarDatos(modelosEAT modelo) {
            modelo.bbloqueado = (short)(mnBloqueado.CampoCombo.SelectedIndex > 0 ? 1 : 0);
            modelo.bpresentado = (short)(mnPresentado.CampoCombo.SelectedIndex > 0 ? 1 : 0);
            modelo.fechapresentado = mnFechaPresen.CampoFecha.NullableDateTime;
            // Saves the code text from mnPeriodo2, such as "2T" or "05", rather than the combo
            // index.
            modelo.periodo = mnPeriodo2.Text;
        }

        public void BloquearDesbloquearControles(bool bloquear) {
            mnPeriodo.SoloLectura = mnPresentado.SoloLectura = mnFechaPresen.SoloLectura = bloquear;
            // When unlocking, the date stays read-only while Presentado is "No".
            if(!bloquear)
                mnFechaPresen.SoloLectura = mnPresentado.CampoCombo.SelectedIndex == 0;
        }

        private void Inicializar() {
            this.mnEjercicio.Valor = ejercicio;
            List<string> listaPeriodos = new List<string>() {
                "Primer período",
                "Segundo período",
                "Tercer período",
                "Cuarto período",
            };
            // Only Modelo111 adds the twelve months, at indexes 4 to 15.
            if(tipo == TipoModelosEAT.Modelo111) {
                for(int i = 1; i < 13; i++)
                    listaPeriodos.Add(Fechas.GetNombreMes(i));
            }
            // Periodo
            mnPeriodo.CampoCombo.DataSource = listaPeriodos;
            mnPeriodo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            // The index is set before the handler is attached, so mnPeriodo2 is given "1T" by hand
            // to match.
            mnPeriodo.CampoCombo.SelectedIndex = 0;
            mnPeriodo.CampoCombo.SelectedIndexChanged += mnPeriodo_SelectedIndexChanged;
            mnPeriodo2.Valor = "1T";
            // Presentado
            mnPresentado.CampoCombo.DataSource = new List<string>() { "No", "Sí" };
            mnPresentado.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            mnPresentado.CampoCombo.SelectedIndex = -1;
            mnPresentado.CampoCombo.SelectedIndexChanged += mnPresentado_SelectedIndexChanged;
            // Bloqueado
            mnBloqueado.CampoCombo.DataSource = new List<string>() { "No", "Sí" };
            mnBloqueado.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            // Moving Presentado from -1 to 0 fires its handler, which is already attached, so the
            // date starts empty and read-only. Bloqueado's handler is attached afterwards, so
            // BloquearControles is not raised here.
            mnPresentado.CampoCombo.SelectedIndex = mnBloqueado.CampoCombo.SelectedIndex = 0;
            mnBloqueado.CampoCombo.SelectedIndexChanged += mnBloqueado_SelectedIndexChanged;
        }

        private void mnPeriodo_SelectedIndexChanged(object sender, EventArgs e) {
            int selectedIndex = mnPeriodo.CampoCombo.SelectedIndex;
            string periodo;
            if(selectedIndex == 0)
                periodo = "1T";
            else if(selectedIndex == 1)
                periodo = "2T";
            else if(selectedIndex == 2)
                periodo = "3T";
            else if(selectedIndex == 3)
                periodo = "4T";
            else {
                // A month index becomes a two-digit code: index 8 gives month 5, shown as "05",
                // and index 15 gives "12".
                int MesPeriodo = selectedIndex - 3;
                periodo = (MesPeriodo < 10 ? "0" : "") + MesPeriodo.ToString();
            }
            mnPeriodo2.CampoTexto.Text = periodo;
            // Fills fechaInicial and fechaFinal for the chosen code and year.
            ServicioModeloEAT.ObtenerFechasPeriodo(periodo, ejercicio, out fechaInicial, out fechaFinal);
            if(!cargando)
                CambioFechas?.Invoke(fechaInicial, fechaFinal);
        }

        private void mnPresentado_SelectedIndexChanged(object sender, EventArgs e) {
            if(mnPresentado.CampoCombo.SelectedIndex == 0)
                mnFechaPresen.Valor = null;
            // "Sí" unlocks the date, and "No" clears it and makes it read-only.
            mnFechaPresen.SoloLectura = mnPresentado.CampoCombo.SelectedIndex == 0;
        }

        private void mnBloqueado_SelectedIndexChanged(object sender, EventArgs e) {
            bool bloquear = mnBloqueado.CampoCombo.SelectedIndex > 0;
            BloquearControles?.Invoke(bloquear);
        }
    }
}
