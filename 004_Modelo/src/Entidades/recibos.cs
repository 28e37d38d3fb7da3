/*
 * Plain class of four nullable properties that also implements IRecibo, so it can be passed
 * wherever that interface is expected.
 */
using System;

namespace Modelo.Entidades
{
    public class recibos : IRecibo
    {
        public DateTime? flibramiento { get; set; }
        public DateTime? fvencimiento { get; set; }
        public int? numfactura { get; set; }
        public short? remesar { get; set; }
    }
}
