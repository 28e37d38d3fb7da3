/*
 * Record with a nombre, an optional idConsulta, filter values (filtroCampo, filtroValor and
 * nullable filtroRealizada), an importar flag and optional iyear and inumexp.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorlistatareas
    {
        public string filtroCampo { get; set; }
        public int? filtroRealizada { get; set; }
        public string filtroValor { get; set; }
        public int id { get; set; }
        public int? idConsulta { get; set; }
        public bool importar { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public string nombre { get; set; }
    }
}
