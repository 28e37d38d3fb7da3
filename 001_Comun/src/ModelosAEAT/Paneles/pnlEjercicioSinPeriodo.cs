/*
 * Shows the year passed to the constructor (read-only), Yes/No combos for presented and locked,
 * and a presentation date for a modelosEAT record. Inicializar fills both combos with "No"/"Sí"
 * and hooks their change handlers. CargarDatos and GuardarDatos map combo index 0/1 to and from
 * the record's short flags. Choosing No in the presented combo clears the date and makes it
 * read-only. Changing the locked combo raises BloquearControles with true when Sí is chosen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.ModelosAEAT.Paneles
{
    public partial class pnlEjercicioSinPeriodo : UserControl,IpanelModelo
    {
        /// <summary>
        /// Signature of the BloquearControles event; the argument is true when the locked combo
        /// shows Sí.
        /// </summary>
        public delegate void BloqueoControles(bool bloquear);

        public event BloqueoControles BloquearControles;

        private int ejercicio;

        public pnlEjercicioSinPeriodo(int ejercicio)
        {
            this.ejercicio = ejercicio;
            InitializeComponent();
            // Inicializar runs after InitializeComponent because it works on the designer-created
            // combos.
            Inicializar();
        }

        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, Modelo.Servicios.ServicioModelosEAT.ServicioModeloEAT.TipoModelosEAT tipo, Modelo.Entidades.Generic.UsuX.modelosEAT modelo)
        {
            // Any positive flag maps to index 1 (Sí) and zero maps to 0. When the index changes,
            // the handlers hooked in Inicializar fire. So loading bbloqueado = 1 raises
            // BloquearControles(true), and mnFecha is set after mnPresentado so the handler's
            // clearing doesn't wipe the loaded date.
            mnPresentado.CampoCombo.SelectedIndex = Convert.ToInt32(modelo.bpresentado) > 0 ? 1 : 0;
            mnFecha.Valor = modelo.fechapresentado;
            mnBloqueado.CampoCombo.SelectedIndex = Convert.ToInt32(modelo.bbloqueado) > 0 ? 1 : 0;
        }

        public void GuardarDatos(Modelo.Entidades.Generic.UsuX.modelosEAT modelo)
        {
            modelo.bbloqueado = (short)(mnBloqueado.CampoCombo.SelectedIndex > 0 ? 1 : 0);
            modelo.bpresentado = (short)(mnPresentado.CampoCombo.SelectedIndex > 0 ? 1 : 0);            
            modelo.fechapresentado = mnFecha.CampoFecha.NullableDateTime;
        }

        public void BloquearDesbloquearControles(bool bloquear)
        {            
            mnFecha.SoloLectura = mnPresentado.SoloLectura = bloquear;
            txtImporte.Enabled = !bloquear;
            // When unlocking, the date stays read-only while presented is No, matching
            // mnPresentado_SelectedIndexChanged. When locking, both fields become read-only.
            if (!bloquear) mnFecha.SoloLectura = mnPresentado.CampoCombo.SelectedIndex == 0;
        }

        private void Inicializar()
        {
            mnEjercicio.Valor = ejercicio;            
            mnPresentado.CampoCombo.DataSource = new List<string>
            {
                "No",
                "Sí"
            };
            mnPresentado.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            mnPresentado.CampoCombo.SelectedIndex = -1;
            mnPresentado.CampoCombo.SelectedIndexChanged += new EventHandler(mnPresentado_SelectedIndexChanged);

            mnBloqueado.CampoCombo.DataSource = new List<string>
            {
                "No",
                "Sí"
            };
            mnBloqueado.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            // mnPresentado went from -1 to 0 after its handler was attached, so the handler runs
            // once and the date starts cleared and read-only. mnBloqueado is set before its
            // handler is hooked, so no event is raised here.
            mnPresentado.CampoCombo.SelectedIndex = mnBloqueado.CampoCombo.SelectedIndex = 0;
            mnBloqueado.CampoCombo.SelectedIndexChanged += new EventHandler(mnBloqueado_SelectedIndexChanged);
        }

        private void mnPresentado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching to "No" clears the date, which then turns read-only.
            if (mnPresentado.CampoCombo.SelectedIndex == 0)
                mnFecha.Valor = null;

            mnFecha.SoloLectura = mnPresentado.CampoCombo.SelectedIndex == 0;
        }

        private void mnBloqueado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index above 0 (Sí) counts as locked. If nothing has subscribed, nothing is
            // invoked.
            bool bloquear = mnBloqueado.CampoCombo.SelectedIndex > 0;
            this.BloquearControles?.Invoke(bloquear);        
        }
    }
}
