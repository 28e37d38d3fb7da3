/*
 * Plain record with 22 free text fields, eight optional dates, five optional numbers,
 * classification strings, prices and six notes fields. It has no behavior; icodproducto is the
 * only non-nullable number and reads 0 until assigned.
 */
using System;

namespace Modelo.Entidades
{
    public class productos
    {
        /// <summary>
        /// campo1 to campo22 are declared in string-sort order (campo1, campo10, campo11 and so
        /// on), so source position does not follow the number; all start null.
        /// </summary>
        public string campo1 { get; set; }
        public string campo10 { get; set; }
        public string campo11 { get; set; }
        public string campo12 { get; set; }
        public string campo13 { get; set; }
        public string campo14 { get; set; }
        public string campo15 { get; set; }
        public string campo16 { get; set; }
        public string campo17 { get; set; }
        public string campo18 { get; set; }
        public string campo19 { get; set; }
        public string campo2 { get; set; }
        public string campo20 { get; set; }
        public string campo21 { get; set; }
        public string campo22 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public string campo5 { get; set; }
        public string campo6 { get; set; }
        public string campo7 { get; set; }
        public string campo8 { get; set; }
        public string campo9 { get; set; }
        /// <summary>
        /// campoFecha1 to campoFecha8 are nullable DateTime values that stay null when unset.
        /// </summary>
        public DateTime? campoFecha1 { get; set; }
        public DateTime? campoFecha2 { get; set; }
        public DateTime? campoFecha3 { get; set; }
        public DateTime? campoFecha4 { get; set; }
        public DateTime? campoFecha5 { get; set; }
        public DateTime? campoFecha6 { get; set; }
        public DateTime? campoFecha7 { get; set; }
        public DateTime? campoFecha8 { get; set; }
        /// <summary>
        /// campoNum1 to campoNum5 use double?, while precio, precioventa, comision, dcto and puntos
        /// use decimal?; moving a value between the two kinds needs an explicit cast.
        /// </summary>
        public double? campoNum1 { get; set; }
        public double? campoNum2 { get; set; }
        public double? campoNum3 { get; set; }
        public double? campoNum4 { get; set; }
        public double? campoNum5 { get; set; }
        public string caracteristicas { get; set; }
        public string categoria { get; set; }
        public string codigo { get; set; }
        public decimal? comision { get; set; }
        public decimal? dcto { get; set; }
        /// <summary>
        /// deshabilitado is a nullable bool, so code reading it has to handle null apart from
        /// false.
        /// </summary>
        public bool? deshabilitado { get; set; }
        public string estado { get; set; }
        public string etapa { get; set; }
        public string familia { get; set; }
        public DateTime? fechaalta { get; set; }
        public DateTime? fechacompra { get; set; }
        public decimal? fpreciotarifa { get; set; }
        public string fuente { get; set; }
        public string gama { get; set; }
        public int icodproducto { get; set; }
        public int? indice { get; set; }
        public string nombre { get; set; }
        public string notas { get; set; }
        public string notas2 { get; set; }
        public string notas3 { get; set; }
        public string notas4 { get; set; }
        public string notas5 { get; set; }
        public string notas6 { get; set; }
        public int? orden { get; set; }
        public decimal? precio { get; set; }
        public decimal? precioventa { get; set; }
        public decimal? puntos { get; set; }
        public string referencia { get; set; }
        public string subcategoria { get; set; }
        public int? subusu { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// backcolor is an int? here, while tareas declares its backcolor as decimal?.
        /// </summary>
        public int? backcolor { get; set; }
        public int? tiempoPrevisto { get; set; }
        public int? tipooportunidad { get; set; }
        public string ubicacion { get; set; }
        public int? unidades { get; set; }
    }
}
