/*
 * Plain price row holding id and idarticulo, with nullable Decimal prices and Double margins; its
 * only logic is an alias property.
 */
using System;

namespace Modelo.Entidades {//no cambiar por  Modelo.DAOs.Entidades!!!
    public class preciosart
    {
        public int id { get; set; }
        public int idarticulo { get; set; }
        public decimal? preciovenSI { get; set; }
        public decimal? preciovenI { get; set; }
        public decimal? preciocoste { get; set; }
        public int? tipomargen { get; set; }
        public double? pormargen { get; set; }
        public double? margen { get; set; }
        public string descripcion { get; set; }
        public Int16? principal { get; set; }
        public String tipocliente { get; set; }
        public Int32? Icodprov { get; set; }
        /// <summary>
        /// Alias of Icodprov with no storage of its own: setting icodprov to 7 makes Icodprov read
        /// 7, and the reverse.
        /// </summary>
        public Int32? icodprov { get { return Icodprov; } set { Icodprov = value; } }
    }
}
