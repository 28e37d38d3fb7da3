/*
 * Edits the delegation, the administration name and the administration code of a modelosEAT record
 * through three MNCampo fields. CargarDatos copies the record into the fields and remembers the
 * delegation and administration text it loaded. GuardarDatos writes those two back only when the
 * field text differs from what was remembered, so it compares against whatever CargarDatos last
 * saw.
 */
using System;
using System.Windows.Forms;

namespace Comun.ModelosAEAT.Paneles
{
    public partial class pnlDelegacionModelo : UserControl,IpanelModelo
    {
        /// <summary>
        /// Holds the text loaded by CargarDatos. It stays empty when the record's value was null or
        /// empty.
        /// </summary>
        private string adminIni = "";
        private string delegacionIni = "";

        public pnlDelegacionModelo()
        {
            InitializeComponent();
        }

        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, Modelo.Servicios.ServicioModelosEAT.ServicioModeloEAT.TipoModelosEAT tipo, Modelo.Entidades.Generic.UsuX.modelosEAT modelo)
        {
            if (!string.IsNullOrEmpty(modelo.delegacion))
            {
                mnDelegacion.Valor = modelo.delegacion;                
                delegacionIni = modelo.delegacion;
            }

            if (!string.IsNullOrEmpty(modelo.administracion))
            {
                mnAdministracion.Valor = modelo.administracion;                
                adminIni = modelo.administracion;
            }

            // A null code leaves the field at its designer value.
            if (modelo.codadministracion.HasValue)
                mnCodigoAdm.Valor = modelo.codadministracion.Value;
        }

        public void GuardarDatos(Modelo.Entidades.Generic.UsuX.modelosEAT modelo)
        {
            // If "Madrid" was loaded and the field still shows "Madrid", modelo.delegacion is left
            // as it is. If the field is cleared, an empty string is written.
            if (delegacionIni != mnDelegacion.Text)
                modelo.delegacion = mnDelegacion.Text;

            if (adminIni != mnAdministracion.Text)
                modelo.administracion = mnAdministracion.Text;

            // An empty code field stores null. Otherwise Valor is converted to an int.
            if (!string.IsNullOrEmpty(mnCodigoAdm.Text))
                modelo.codadministracion = Convert.ToInt32(mnCodigoAdm.Valor);
            else
                modelo.codadministracion = null;
        }

        public void BloquearDesbloquearControles(bool bloquear)
        {            
            mnAdministracion.SoloLectura = mnCodigoAdm.SoloLectura = mnDelegacion.SoloLectura = bloquear;
        }
    }
}
