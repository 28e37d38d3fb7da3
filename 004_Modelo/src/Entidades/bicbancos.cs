/*
 * Holds one entry made of an int id and three strings, with no behavior.
 */
using System;

namespace Modelo.Entidades
{
    public class bicbancos
    {
        public int id { get; set; }
        public string bicswift { get; set; }
        public string banco { get; set; }
        public string nrbe { get; set; }
    }
}
