/*
 * Plain record of an optional numeric codigo and its tipoasunto text.
 */
using System;

namespace Modelo.Entidades
{
    public class tipoasun
    {
        public int? codigo { get; set; }
        public string tipoasunto { get; set; }
    }
}
