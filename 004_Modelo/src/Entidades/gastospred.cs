/*
 * Property-only record with an id, optional indice and orden, a descripcion, an optional decimal
 * importe, ctagasto, ctaiva and ctairpf texts, and optional fecha, referencia, area, tipo and
 * iprorrata fields.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class gastospred
    {
        public int id { get; set; }
        public int? indice { get; set; }
        public int? orden { get; set; }
        public string descripcion { get; set; }
        public decimal? importe { get; set; }
        public string notas { get; set; }
        public string ctagasto { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        public DateTime? fecha { get; set; }
        public string referencia { get; set; }
        public string area { get; set; }
        public string tipo { get; set; }
        public short? iprorrata { get; set; }
    }
}
