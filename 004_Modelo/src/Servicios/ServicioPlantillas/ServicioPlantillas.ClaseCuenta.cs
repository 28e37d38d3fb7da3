/*
 * Maps a billing document class, ClaseCuenta, to a template type in two families, tipoPlantilla
 * and tipoPlantillaPredef. The esCliente flag chooses between the client variant and the
 * expediente variant.
 */
using Modelo.Plantillas;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Servicios.ServicioPlantillas
{
    public partial class ServicioPlantillas
    {
        /// <summary>
        /// Tipo de plantilla de un documento de facturación, de cliente o de expediente.
        /// </summary>
        public tipoPlantilla GetTipoPlantillaFromClaseCuenta(ClaseCuenta tipo, bool esCliente)
        {
            // Each of the six classes has both a client and an expediente variant; for example,
            // ALBARAN with esCliente false gives AlbaranExpedientes. Any other ClaseCuenta value
            // gives tipoPlantilla.Ninguna instead of throwing.
            switch (tipo)
            {
                case ClaseCuenta.OFICIAL: return esCliente ? tipoPlantilla.OficialClientes : tipoPlantilla.OficialExpedientes;
                case ClaseCuenta.PROFORMA: return esCliente ? tipoPlantilla.ProformasClientes : tipoPlantilla.ProformasExpedientes;
                case ClaseCuenta.PRESUPUESTO: return esCliente ? tipoPlantilla.PresupuestosClientes : tipoPlantilla.PresupuestosExpedientes;
                case ClaseCuenta.ALBARAN: return esCliente ? tipoPlantilla.AlbaranClientes : tipoPlantilla.AlbaranExpedientes;
                case ClaseCuenta.PEDIDO: return esCliente ? tipoPlantilla.PedidosClientes : tipoPlantilla.PedidosExpedientes;
                case ClaseCuenta.PARTE_TRABAJO: return esCliente ? tipoPlantilla.OrdenTrabajoClientes : tipoPlantilla.OrdenTrabajoExpedientes;
                default: return tipoPlantilla.Ninguna;
            }
        }

        /// <summary>
        /// Tipo de plantilla predefinida del documento; los de expediente sólo existen para
        /// facturas y proformas, el resto usa la de cliente.
        /// </summary>
        public tipoPlantillaPredef GetTipoPlantillaPredefFromClaseCuenta(ClaseCuenta tipo, bool esCliente)
        {
            switch (tipo)
            {
                case ClaseCuenta.OFICIAL: return esCliente ? tipoPlantillaPredef.FactCli : tipoPlantillaPredef.FactExp;
                case ClaseCuenta.PROFORMA: return esCliente ? tipoPlantillaPredef.ProfCli : tipoPlantillaPredef.ProfExp;
                // From here on esCliente is ignored, so PRESUPUESTO gives PresuCli even for an
                // expediente. Unknown classes fall through to Ninguno.
                case ClaseCuenta.PRESUPUESTO: return tipoPlantillaPredef.PresuCli;
                case ClaseCuenta.ALBARAN: return tipoPlantillaPredef.AlbCli;
                case ClaseCuenta.PEDIDO: return tipoPlantillaPredef.PedidoCli;
                case ClaseCuenta.PARTE_TRABAJO: return tipoPlantillaPredef.OrdenTraCli;
                default: return tipoPlantillaPredef.Ninguno;
            }
        }
    }
}
