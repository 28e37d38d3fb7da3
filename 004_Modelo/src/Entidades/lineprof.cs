/*
 * Adds a tipoprof value and six fields suffixed facturada to ILinefact; every suffixed field is
 * nullable or a string, so it stays null until assigned.
 */
using System;
namespace Modelo.Entidades
{
    public class lineprof : ILinefact
    {
        public int tipoprof { get; set; }
        public Nullable<short> facturada { get; set; }
        public Nullable<int> tipofactfacturada { get; set; }
        public Nullable<int> inumfacturada { get; set; }
        public Nullable<int> yearfacturada { get; set; }
        public Nullable<int> codsubusufacturada { get; set; }
        public String seriefacturada { get; set; }
    }
}
