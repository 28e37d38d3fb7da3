/*
 * Plain record of an optional numeric codproce and its procedimiento text.
 */
using System;

namespace Modelo.Entidades
{
    public class procedi
    {
        public int? codproce { get; set; }
        public string procedimiento { get; set; }
    }
}
