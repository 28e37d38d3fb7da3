/*
 * Groups a date, an amount, an accounting account string and a payment-form string into one
 * object; the constructor fills all four, and the public setters leave them writable afterwards.
 */
using System;

namespace Modelo.Servicios.ServicioBonos
{
    public class datosbonocobro
    {
        public DateTime fecha { get; set; }
        public decimal importe { get; set; }
        public string cuentacontable { get; set; }
        public string formacobro { get; set; }

        public datosbonocobro(DateTime fecha, decimal importe, string cuentacontable, string formacobro)
        {
            this.fecha = fecha;
            this.importe = importe;
            this.cuentacontable = cuentacontable;
            this.formacobro = formacobro;
        }
    }
}
