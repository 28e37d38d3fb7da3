using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Entidades
{
    public abstract partial class ICuenta
    {
        /// <summary>
        /// Kind of entry read from stipo and the flags, without the subtype: a requested advance
        /// reads as VARIOS, so callers check isubtipo themselves.
        /// </summary>
        public TipoCuenta TipoCuenta => Factorias.Servicios.ServicioFacturacion.getTipoCuenta(this);
    }
}
