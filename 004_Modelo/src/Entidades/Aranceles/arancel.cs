/*
 * Holds one arancel entry, linked to a parent by IdPadre. The nullable fields describe how an
 * amount is obtained, through a fixed value, a Tabla reference, percentages, increments,
 * reductions and limits. EsInformativo tells whether any such rule is set.
 */
using System;

namespace Modelo.Entidades.Aranceles
{
    public class arancel
    {
        public int Id { get; set; }
        public int IdPadre { get; set; }
        public string Descripcion { get; set; }
        public string Articulo { get; set; }
        public string Contenido { get; set; }
        public decimal? Fijo { get; set; }
        public double? Incremento { get; set; }
        public double? Reduccion { get; set; }
        public decimal? IncrementoEuros { get; set; }
        public decimal? ReduccionEuros { get; set; }
        public int? Tabla { get; set; }
        public decimal? MinLibre { get; set; }
        public decimal? MaxLibre { get; set; }
        public string EscalaX { get; set; }
        public double? Porcentaje { get; set; }
        public double? MinPorcentaje { get; set; }
        public double? MaxPorcentaje { get; set; }

        /// <summary>
        /// Arancel sin regla de importe (ni fijo, ni tabla, ni porcentajes, incrementos, reducciones
        /// o límites): solo informa, no da importe.
        /// </summary>
        public bool EsInformativo()
        {
            // MinPorcentaje, MaxPorcentaje and EscalaX are not checked. For example, an entry with
            // only MinPorcentaje set still counts as informative.
            return Fijo == null && Tabla == null && Porcentaje == null && Incremento == null && Reduccion == null
                && IncrementoEuros == null && ReduccionEuros == null && MinLibre == null && MaxLibre == null;
        }
    }
}
