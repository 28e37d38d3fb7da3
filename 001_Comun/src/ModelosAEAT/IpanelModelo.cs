using Modelo.Contexto;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Servicios.ServicioModelosEAT;

namespace Comun.ModelosAEAT
{
    /// <summary>
    /// Panel de una parte de la declaración de un modelo de la AEAT.
    /// </summary>
    public interface IpanelModelo
    {
        void CargarDatos(ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, modelosEAT modelo);

        void GuardarDatos(modelosEAT modelo);

        void BloquearDesbloquearControles(bool bloquear);
    }
}
