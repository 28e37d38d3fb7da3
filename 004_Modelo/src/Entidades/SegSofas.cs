/*
 * Adds four sofa fields to ISegCamaSofa: idsofa is a nullable int, and the other three are
 * strings.
 */
using System;

namespace Modelo.Entidades
{
    public class SegSofas : ISegCamaSofa
    {
        public Nullable<int> idsofa { get; set; }
        public string numsofa { get; set; }
        public string tiposofa { get; set; }
        public string tipohabitacion { get; set; }
    }
}
