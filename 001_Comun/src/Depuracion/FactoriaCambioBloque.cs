/*
 * Maps a requested kind of change to the CambioEnBloque subclass that performs it, passing each
 * subclass only the arguments its constructor takes.
 */
using Modelo.Entidades;

namespace Comun.Depuracion
{
    public class FactoriaCambioBloque
    {
        /// <summary>
        /// Identifies the kind of rows being changed. The centres and user changes switch on it,
        /// and rows of a table they do not handle are left untouched.
        /// </summary>
        public enum TablaDepuracion
        {
            Clientes,
            Expedientes,
            ClientesObligDetalles,
            Historial,
            ColorPotenciales,
            Oportunidades,
            Tareas,
            Documentacion,
            PrevCobros,
            Facturas,
            Proformas,
            Tratamientos,
            Comisiones,
            Pedidos,
            Recobros,
            Recursos,
            Diario
        }
        public enum TipoCambio
        {
            Estado,
            Centros,
            Usuario,
            Color,
            TipoDeFactura,
            TipoDeRectificacion,
            TipoComision
        }

        public static CambioEnBloque ObtenerCambioEnBloque(string instancia, int numEmpresa, TablaDepuracion tabla, TipoCambio tipo, Modelo.Gestor.ModulosControl modulo, config config)
        {
            // Estado and any unlisted value fall to the default branch. modulo is passed only to
            // the colour change, and config only to the user, commission-type and status changes.
            switch (tipo)
            {
                case TipoCambio.Centros:
                    return new CambioBloqueCentros(instancia, numEmpresa, tabla);
                case TipoCambio.Usuario:
                    return new CambioBloqueUsuario(instancia, numEmpresa, tabla, config);
                case TipoCambio.Color:
                    return new CambioBloqueColor(instancia, numEmpresa, tabla, modulo);
                case TipoCambio.TipoDeFactura:
                    return new CambioBloqueTipoDeFactura(instancia, numEmpresa, tabla);
                case TipoCambio.TipoDeRectificacion:
                    return new CambioBloqueTipoDeRectificacion(instancia, numEmpresa, tabla);
                case TipoCambio.TipoComision:
                    return new CambioBloqueTipoComision(instancia, numEmpresa, tabla, config);
                default:
                    return new CambioBloqueEstado(instancia, numEmpresa, tabla, config);
            }
        }
    }
}
