/*
 * Plain record holding descriptive text, account strings, an importe and category fields. indice
 * and orden are its only non-nullable numbers.
 */
using System;

namespace Modelo.Entidades
{
    public class derechos
    {
        /// <summary>
        /// bmodifimporte and origenimporte are stored as short? rather than bool or enum, so
        /// callers compare them as numbers and must allow for null.
        /// </summary>
        public short? bmodifimporte { get; set; }
        public string campo { get; set; }
        public string ctairpf { get; set; }
        public string ctaiva { get; set; }
        public string ctapreser { get; set; }
        public string descripcion { get; set; }
        public DateTime? fecha { get; set; }
        public int? idPestana { get; set; }
        public decimal? importe { get; set; }
        public int indice { get; set; }
        public string notas { get; set; }
        public int orden { get; set; }
        public short? origenimporte { get; set; }
        public string referencia { get; set; }
        public string tipo { get; set; }
        public string tipounidad { get; set; }
        public string area { get; set; }
        public string capituloconcepto { get; set; }
        public string subcapitulo { get; set; }
    }
}
