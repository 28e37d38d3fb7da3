/*
 * Plain property holder with no behaviour and no database mapping of its own. idarticulo, fecha
 * and linea are the only non-nullable members, so an unset instance carries 0, DateTime.MinValue
 * and 0 there, while every other member starts as null. unidades is double? while precioUni is
 * decimal?, so arithmetic that combines them needs an explicit conversion.
 */
using System;

namespace Modelo.Entidades
{
    public class movstock
    {
        public int idarticulo { get; set; }

        public DateTime fecha { get; set; }

        public int linea { get; set; }

        public string tipo { get; set; }

        public double? unidades { get; set; }

        public Decimal? precioUni { get; set; }

        public string numfactura { get; set; }

        public int? yearfact { get; set; }

        public int? codsubusufact { get; set; }

        public int? OrFactProf { get; set; }

        public string serie { get; set; }

        public int? cliprov { get; set; }

        public int? idalmacen { get; set; }

        public DateTime? fechacaducidad { get; set; }

        public string lote { get; set; }

        public int? idlineprevcobros { get; set; }

        public int? icodcliact { get; set; }

        public DateTime? dfechaact { get; set; }

        public int? ilineaact { get; set; }

        public short? istockMed { get; set; }

        public int? idsegclider { get; set; }

        public int? icodclioporcuen { get; set; }

        public DateTime? dfechaoporcuen { get; set; }

        public int? lineaoporcuen { get; set; }
    }
}
