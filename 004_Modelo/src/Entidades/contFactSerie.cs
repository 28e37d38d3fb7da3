/*
 * Row with an integer contador for a serie, plus nullable icodEmisor and icodproveedor.
 */
using System;

namespace Modelo.Entidades
{
    public class contFactSerie
    {
        public int contador { get; set; }
        public int? icodEmisor { get; set; }
        public int? icodproveedor { get; set; }
        public int id { get; set; }
        public string serie { get; set; }
    }
}
