/*
 * Client service record keyed by icodcli. Amounts, units and dates are nullable so that unset
 * values stay null instead of zero or a default date. Unlike its neighbours, it does not implement
 * IGenericEntity.
 */
using System;

namespace Modelo.Entidades.Generic.UsuX
{
    /// <summary>
    /// Servicio periódico contratado por un cliente.
    /// </summary>
    public class serviciosCli
    {
        public int id { get; set; }
        public int icodcli { get; set; }
        public string descripcion { get; set; }
        public int? unidades { get; set; }
        public decimal? preciounitario { get; set; }
        /// <summary>
        /// Nothing here derives importe from unidades times preciounitario, so each of the three is
        /// stored and set on its own.
        /// </summary>
        public decimal? importe { get; set; }
        public string formapago { get; set; }
        public DateTime? fecha { get; set; }
        public DateTime? fechainivencimiento { get; set; }
        public DateTime? fechavencimiento { get; set; }
        public DateTime? fechabaja { get; set; }
        public int? CodSubUsu { get; set; }
        public string notas { get; set; }
    }
}
